/*
 * Models a chart:grid element: a style name plus a chart:class value held as a GridType. The
 * reader constructor maps the class text through EnumUtil.ParseGridType and advances to the
 * element's end; ToString maps the enum back with the overload of the same name and always writes
 * the class, and Clone copies both values.
 */
namespace Independentsoft.Office.Odf.Charts
{
    public class Grid : IContentElement
    {
        /// <summary>
        /// Major is kept when the class attribute is missing or empty, so such a grid is later
        /// written with the class text EnumUtil gives for Major.
        /// </summary>
        private GridType type = GridType.Major;
        private string style;
        private IContentElement parent;
        public Grid()
        {
        }

        internal Grid(InternalXmlReader reader)
        {
            this.Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string localNameString = "grid";
            string nsUri = "urn:oasis:names:tc:opendocument:xmlns:chart:1.0";
            this.style = reader.XmlReader.GetAttribute("style-name", "urn:oasis:names:tc:opendocument:xmlns:chart:1.0");
            string typeString = reader.XmlReader.GetAttribute("class", "urn:oasis:names:tc:opendocument:xmlns:chart:1.0");
            if (typeString != null && typeString.Length > 0)
            {
                this.type = EnumUtil.ParseGridType(typeString);
            }

            // Any children are passed over without being stored; the loop ends on the grid end tag
            // or on a self-closing start tag.
            while (true)
            {
                if (reader.XmlReader.LocalName == localNameString && reader.XmlReader.NamespaceURI == nsUri && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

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

        public Grid Clone()
        {
            Grid clone = new Grid();
            clone.type = this.type;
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

            // Written even when the value is the default, unlike the optional style name.
            value += " chart:class=\"" + EnumUtil.ParseGridType(this.type) + "\"";

            return "<chart:grid" + value + "/>";
        }

        public GridType Type
        {
            get
            {
                return this.type;
            }

            set
            {
                this.type = value;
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
