/*
 * Holds the shape-specific non-visual settings of a p:cNvSpPr element: whether the shape is a text
 * box, and its optional a:spLocks locking settings. Parsing reads the txBox attribute, builds the
 * locking object from a:spLocks, discards any a:extLst, and stops on the p:cNvSpPr end tag.
 * ToString writes only the flag and the locking back, so extension content is not kept.
 */
using Independentsoft.Office.Drawing;
using System.Xml;

 namespace Independentsoft.Office.Presentation.Drawing
{
		internal class ShapeNonVisualProperties
		{
			private bool isTextBox;
			/// <summary>
			/// Null until an a:spLocks element is read or a value is set. Null means no locking
			/// element is written.
			/// </summary>
			private ShapeLocking locking;/*a:spLocks*/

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

			/// <summary>
			/// Locking settings of this shape.
			/// </summary>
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

			internal ShapeNonVisualProperties()
			{
	
			}

            internal ShapeNonVisualProperties(InternalXmlReader reader)
            {
                 Parse(reader);
            }

            private void Parse(InternalXmlReader reader)
            {
                string textBoxString = reader.XmlReader.GetAttribute("txBox");

                // A missing or empty txBox leaves the flag false.
                if(textBoxString != null && textBoxString.Length > 0)
                {
                    this.isTextBox = Independentsoft.Office.Util.ParseBoolean(textBoxString);
                }

                while(true)
                {
                    if(reader.XmlReader.LocalName == "spLocks" && reader.XmlReader.NamespaceURI == Namespace.A && reader.XmlReader.IsStartElement())
                    {
                        this.locking = new ShapeLocking(reader);
                    }
                    else if(reader.XmlReader.LocalName == "extLst" && reader.XmlReader.NamespaceURI == Namespace.A && reader.XmlReader.IsStartElement())
                    {
                        // ReadInnerXml consumes the whole extension list and moves the reader past
                        // its end tag, so its contents are neither parsed nor kept.
                        reader.XmlReader.ReadInnerXml();
                    }

                    // Checked before Read, so the loop ends on the p:cNvSpPr end tag, or at once
                    // when the element is self-closing.
                    if(reader.XmlReader.LocalName == "cNvSpPr" && reader.XmlReader.NamespaceURI == Namespace.P && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                    {
                        break;
                    }

                    reader.XmlReader.Read();
                }
            }

            /// <summary>
            /// The flag is copied, and the locking is cloned only when present, so a null stays
            /// null.
            /// </summary>
            internal ShapeNonVisualProperties Clone()
            {
                ShapeNonVisualProperties properties = new ShapeNonVisualProperties();
                properties.isTextBox = this.isTextBox;

                if (locking != null)
                {
                    properties.locking = locking.Clone();
                }

                return properties;
            }

            public override string ToString()
            {
                string value = "";

                if(isTextBox)
                {
                    value = value + " txBox=\"1\"";
                }

                // An explicit end tag is always written, even with no children; this is the form
                // IsEmpty compares against. For example, default settings give
                // <p:cNvSpPr></p:cNvSpPr>.
                string xml = "<p:cNvSpPr" + value + ">";

                if(locking != null)
                {
                    xml = xml + locking.ToString();
                }

                xml = xml + "</p:cNvSpPr>";

                return xml;
            }

            internal static bool IsEmpty(string xml)
            {
                // True only for the default form, with no txBox flag and no locking.
                return xml == "<p:cNvSpPr></p:cNvSpPr>";
            }
		}
}
