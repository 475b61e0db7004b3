/*
 * Reads and writes the cNvSpPr element from the spreadsheetDrawing namespace, which holds a txBox
 * flag and an optional spLocks child. The parsing constructor shares the caller's XmlPartReader
 * and moves it forward until this element ends. ToString rebuilds the XML text. IsEmpty lets a
 * parent compare that text with what a default instance produces and leave the element out. Clone
 * copies the flag and makes a deep copy of the locking.
 */
using System.Xml;

namespace Independentsoft.Office.Charts.Drawing
{
	internal class NonVisualDrawingProperties
    {
		private bool isTextBox;
        private Independentsoft.Office.Drawing.ShapeLocking locking;

		public NonVisualDrawingProperties()
		{
			
		}

		internal NonVisualDrawingProperties(XmlPartReader reader)
		{
			Parse(reader);
		}

		private void Parse(XmlPartReader reader)
		{
			// The attribute has to be read here, while the reader still sits on the start tag,
			// because the loop moves it away. A missing or empty value leaves the flag false.
			string isTextBoxString = reader.Reader.GetAttribute("txBox");

			if (isTextBoxString != null && isTextBoxString.Length > 0)
			{
				isTextBox = ValueConverter.ToBoolean(isTextBoxString);
			}

			while(!(reader.Reader.LocalName == "cNvSpPr" && reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing" && reader.Reader.NodeType == XmlNodeType.EndElement))
			{
                if (reader.Reader.LocalName == "spLocks" && reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.Reader.IsStartElement())
				{
                    locking = new Independentsoft.Office.Drawing.ShapeLocking(reader);
				}
                else if (reader.Reader.LocalName == "extLst" && reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main")
                {
                    if (reader.Reader.IsStartElement())
                    {
                        // ReadInnerXml moves the reader past the whole extension list, so its
                        // content is skipped and not kept.
                        reader.Reader.ReadInnerXml();
                    }
                }

				// This check also ends the loop for a self-closing <xdr:cNvSpPr/>. That form has
				// no end tag, so the while condition alone would let the reader run past it.
				if(reader.Reader.LocalName == "cNvSpPr" && reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing" && (reader.Reader.NodeType == XmlNodeType.EndElement || reader.Reader.IsEmptyElement))
				{
					break;
				}

				reader.Reader.Read();
			}
		}

        internal NonVisualDrawingProperties Clone()
        {
            NonVisualDrawingProperties clone = new NonVisualDrawingProperties();

            clone.isTextBox = isTextBox;

            if (locking != null)
            {
                clone.locking = locking.Clone();
            }

            return clone;
        }

		public override string ToString()
		{
			string val =  "";

			// Only true is written, as txBox="1". False is left out, so a parsed txBox="0" comes
			// back without the attribute.
			if(isTextBox)
			{
				val = val + " txBox=\"1\"";
			}

			string xml = "<xdr:cNvSpPr" + val + ">";

            if (locking != null)
            {
                xml += locking.ToString();
            }

			xml += "</xdr:cNvSpPr>";

			return xml;
		}

        internal static bool IsEmpty(string element)
        {
            // This matches exactly what ToString returns when the flag is false and no locking is
            // set.
            if (element == "<xdr:cNvSpPr></xdr:cNvSpPr>")
            {
                return true;
            }

            return false;
        }

        internal bool IsTextBox
        {
            get
            {
                return isTextBox;
            }
            
            set
            {
                isTextBox = value;
            }
        }

        internal Independentsoft.Office.Drawing.ShapeLocking Locking
        {
            get
            {
                return locking;
            }

            set
            {
                locking = value;
            }
        }
	}
}
