/*
 * Reads and writes the non-visual properties of a drawing object: its id, name, description and
 * hidden flag, held as plain fields. Parse takes the attributes from the cNvPr start element and
 * skips its content. Clone copies the four fields, and ToString writes them back as a self-closing
 * element, so any extension content that was read is not kept.
 */
using System.Text;

namespace Independentsoft.Office.Spreadsheet.Drawing
{
    internal class NonVisualDrawingProperties
    {
        private string id;
        private string name;
        private string description;
        private bool hidden;

        internal NonVisualDrawingProperties()
        {
        }

        internal NonVisualDrawingProperties(XmlParser parser)
        {
            Parse(parser);
        }

        private void Parse(XmlParser parser)
        {
            string localName = "cNvPr";

            // Attributes are kept as raw strings; an absent one leaves its field null, and
            // ToString then omits it.
            id = parser.Reader.GetAttribute("id");
            name = parser.Reader.GetAttribute("name");
            description = parser.Reader.GetAttribute("descr");

            string attributeValue = parser.Reader.GetAttribute("hidden");

            if (attributeValue != null && attributeValue.Length > 0)
            {
                // Only a non-empty value is converted, so a missing hidden attribute leaves the
                // flag false.
                hidden = Conversion.ToBool(attributeValue);
            }

            while (true)
            {
                if (parser.Reader.LocalName == "extLst" && parser.Reader.NamespaceURI == Namespace.Drawing && parser.Reader.IsStartElement())
                {
                    // The extension content is read and discarded, which moves the reader past it.
                    parser.Reader.ReadInnerXml();
                }

                if (parser.Reader.LocalName == localName && parser.Reader.NamespaceURI == Namespace.DrawingTop && parser.Reader.NodeType == System.Xml.XmlNodeType.EndElement)
                {
                    break;
                }
                else if (parser.Reader.LocalName == localName && parser.Reader.NamespaceURI == Namespace.DrawingTop && parser.Reader.IsEmptyElement == true)
                {
                    break;
                }

                parser.Reader.Read();
            }
        }

        internal NonVisualDrawingProperties Clone()
        {
            return new NonVisualDrawingProperties
            {
                description = this.description,
                id = this.id,
                hidden = this.hidden,
                name = this.name
            };
        }

        /// <summary>
        /// An empty but non-null string still produces an attribute such as name="". Values are
        /// escaped before they go inside the quotes, and hidden is written as 1 only when true, so
        /// false is expressed by leaving the attribute out.
        /// </summary>
        public override string ToString()
        {
            StringBuilder stringBuilder = new StringBuilder();

            stringBuilder.Append("<xdr:cNvPr");

            if (id != null)
            {
                stringBuilder.Append(" id=\"" + Util.EncodeEscapeCharacters(id) + "\"");
            }

            if (name != null)
            {
                stringBuilder.Append(" name=\"" + Util.EncodeEscapeCharacters(name) + "\"");
            }

            if (description != null)
            {
                stringBuilder.Append(" descr=\"" + Util.EncodeEscapeCharacters(description) + "\"");
            }

            if (hidden)
            {
                stringBuilder.Append(" hidden=\"1\"");
            }

            stringBuilder.Append("/>");

            return stringBuilder.ToString();
        }

        internal static bool TryParse(string value)
        {
            if (value == "xdr:cNvPr")
            {
                return true;
            }

            return false;
        }

        internal string Id
        {
            get { return id; }
            set { id = value; }
        }

        internal string Name
        {
            get { return name; }
            set { name = value; }
        }

        internal string Description
        {
            get { return description; }
            set { description = value; }
        }

        internal bool Hidden
        {
            get { return hidden; }
            set { hidden = value; }
        }
    }
}
