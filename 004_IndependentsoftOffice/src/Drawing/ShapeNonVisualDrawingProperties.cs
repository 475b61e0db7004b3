/*
 * Reads and writes the cNvSpPr element of DrawingML: a text-box flag from the txBox attribute, an
 * optional spLocks child and an optional extLst child. The reading constructor needs a reader
 * positioned on the cNvSpPr start element. Parse reads the attribute there, then walks nodes until
 * that element's end and hands each recognized child to its own parser. Clone makes a deep copy,
 * and ToString rebuilds the markup whose bare form IsEmpty detects.
 */
using System.Xml;

namespace Independentsoft.Office.Drawing
{
	internal class ShapeNonVisualDrawingProperties
	{
		private bool isTextBox;
		private ShapeLocking locking;
		private ExtensionList extensionList;

		public ShapeNonVisualDrawingProperties()
		{
		}

		internal ShapeNonVisualDrawingProperties(InternalXmlReader reader)
		{
			Parse(reader);
		}

		/// <summary>
		/// Attributes are read first, while the reader still sits on the start element, because
		/// they are out of reach once the loop calls Read. An empty &lt;a:cNvSpPr/&gt; ends the
		/// loop at once, since IsEmptyElement is already true.
		/// </summary>
		private void Parse(InternalXmlReader reader)
		{
			string elementName = "cNvSpPr";

			string attribute = reader.XmlReader.GetAttribute("txBox");
            
        if (attribute != null && attribute.Length > 0)
            {
				isTextBox = DrawingEnumUtil.ParseBoolean(attribute);
			}

			while (!(reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement)))
			{
				if (reader.XmlReader.LocalName == "spLocks" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
				{
					locking = new ShapeLocking(reader);
				}
				else if (reader.XmlReader.LocalName == "extLst" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
				{
					extensionList = new ExtensionList(reader);
				}

				// Child parsers stop on their own end tag, so this Read moves past it.
				// Unrecognized nodes are simply stepped over.
				reader.XmlReader.Read();
			}
		}

		internal ShapeNonVisualDrawingProperties Clone()
		{
			ShapeNonVisualDrawingProperties copy = new ShapeNonVisualDrawingProperties();
			copy.isTextBox = isTextBox;

            if (locking != null)
            {
                copy.locking = locking.Clone();
            }

            if (extensionList != null)
            {
                copy.extensionList = extensionList.Clone();
            }

            return copy;
		}

		public override string ToString()
		{
			string str = "";

            // Only a true flag is written, as txBox="1". False is expressed by leaving the
            // attribute out.
            if (isTextBox)
            {
                str += " txBox=\"1\"";
            }

            string xml = "<a:cNvSpPr" + str + ">";

            if (locking != null)
            {
                xml += locking.ToString();
            }

            if (extensionList != null)
            {
                xml += extensionList.ToXml("a:extLst");
            }

            xml += "</a:cNvSpPr>";

            return xml;
		}

		/// <summary>
		/// True only for the exact markup ToString yields when the flag is false and neither child
		/// is set. Any attribute or child makes it false.
		/// </summary>
		internal static bool IsEmpty(string value)
		{
            if (value == "<a:cNvSpPr></a:cNvSpPr>")
            {
                return true;
            }

            return false;
		}

		internal ExtensionList ExtensionList
		{
			get
			{
				return extensionList;
			}
			set
			{
				extensionList = value;
			}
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

		internal ShapeLocking Locking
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
