/*
 * Models a chart:floor element with a style name and an svg:width size. Parsing reads both
 * attributes, turns a non-empty width into a Size, and moves the reader to the element's end;
 * ToString writes them back as a self-closing tag, and Clone gives the copy its own Size through
 * Size.Clone.
 */
namespace Independentsoft.Office.Odf.Charts
{
    public class Floor : IContentElement
    {
        private Size width;
        private string style;
        private IContentElement parent;
        public Floor()
        {
        }

        internal Floor(InternalXmlReader reader)
        {
            this.Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string localNameString = "floor";
            string nsUri = "urn:oasis:names:tc:opendocument:xmlns:chart:1.0";
            this.style = reader.XmlReader.GetAttribute("style-name", "urn:oasis:names:tc:opendocument:xmlns:chart:1.0");
            string widthString = reader.XmlReader.GetAttribute("width", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
            // A missing or empty width leaves the field null, which ToString then treats as
            // absent.
            if (widthString != null && widthString.Length > 0)
            {
                this.width = new Size(widthString);
            }

            // Child elements are read past and not kept; the reader stops on the floor end tag, or
            // on the start tag if it is self-closing.
            while (true)
            {
                if (reader.XmlReader.LocalName == localNameString && reader.XmlReader.NamespaceURI == nsUri && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Returns a new empty list on each call.
        /// </summary>
        public System.Collections.Generic.IList<IContentElement> GetContentElements()
        {
            return new System.Collections.Generic.List<IContentElement>();
        }

        public IContentElement GetParent()
        {
            return this.parent;
        }

        void IContentElement.SetParent(IContentElement parent)
        {
            this.parent = parent;
        }

        public Floor Clone()
        {
            // The parent link is not copied.
            Floor clone = new Floor();
            if (this.width != null)
            {
                clone.width = this.width.Clone();
            }

            clone.style = this.style;

            return clone;
        }

        public override string ToString()
        {
            string value = "";
            if (this.style != null)
            {
                value += " chart:style-name=\"" + Util.EncodeEscapeCharacters(this.style) + "\"";
            }

            if (this.width != null)
            {
                // The value comes from Size.ToString, without the escaping applied to the style
                // name.
                value += " svg:width=\"" + this.width.ToString() + "\"";
            }

            return "<chart:floor" + value + "/>";
        }

        public Size Width
        {
            get
            {
                return this.width;
            }

            set
            {
                this.width = value;
            }
        }

        public string Style
        {
            get
            {
                return this.style;
            }

            set
            {
                this.style = value;
            }
        }
    }
}
