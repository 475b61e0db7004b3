using System.Xml;

namespace Independentsoft.Office.Spreadsheet
{
    /// <summary>
    /// Specifies that the glyphs in the text run shall be displayed with underline.
    /// </summary>
    public class Underline
    {
        /// <summary>
        /// NotDefined means no val attribute; the element is then written as a bare u element.
        /// </summary>
        private UnderlineType type = UnderlineType.NotDefined;

        /// <summary>
        /// Creates new underline option.
        /// </summary>
        public Underline()
        {

        }

        /// <summary>
        /// Creates new underline option.
        /// </summary>
        /// <param name="type">Type of underline.</param>
        public Underline(UnderlineType type)
        {
            this.type = type;
        }

        internal Underline(Parameter parameter)
        {
            Parse(parameter);
        }

        private void Parse(Parameter parameter)
        {
            // The attribute is read before the loop, while the reader is still on the u start tag;
            // once the reader moves on it is no longer available.
            string val = parameter.XmlReader.GetAttribute("val");

            // A missing or empty val leaves the type at NotDefined.
            if (val != null && val.Length > 0)
            {
                type = SpreadsheetEnumConverter.gum(val);
            }

            // Everything up to the end of the u element is skipped, so any content inside it is
            // ignored and the reader stops on that element's end.
            while (!parameter.XmlReader.EOF)
            {
                if (parameter.XmlReader.LocalName == Constant.UnderlineElementName && parameter.XmlReader.NamespaceURI == Namespace.Main
                    && (parameter.XmlReader.NodeType == XmlNodeType.EndElement || parameter.XmlReader.IsEmptyElement))
                {
                    break;
                }

                parameter.XmlReader.Read();
            }
        }

        /// <summary>
        /// Creates a copy of Underline.
        /// </summary>
        /// <returns></returns>
        public Underline Clone()
        {
            Underline clone = new Underline();

            clone.type = type;

            return clone;
        }

        /// <summary>
        /// Returns a System.String that represents the Underline.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            string val = "";

            if (type != UnderlineType.NotDefined)
            {
                val = " val=\"" + SpreadsheetEnumConverter.gun(type) + "\"";
            }

            return "<u" + val + "/>";
        }

        /// <summary>
        /// Gets or sets type of underline.
        /// </summary>
        public UnderlineType Type
        {
            get { return type; }
            set { type = value; }
        }
    }
}
