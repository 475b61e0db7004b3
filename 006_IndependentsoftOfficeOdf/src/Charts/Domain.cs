/*
 * Models a chart:domain element, whose only data is the table:cell-range-address attribute: the
 * reader constructor takes that attribute and advances to the element's end, ToString writes it
 * back as a self-closing tag, and Clone copies it without the parent link.
 */
namespace Independentsoft.Office.Odf.Charts
{
    public class Domain : IContentElement
    {
        private string cellRange;
        private IContentElement parent;
        public Domain()
        {
        }

        internal Domain(InternalXmlReader reader)
        {
            this.Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string localNameString = "domain";
            string nsUri = "urn:oasis:names:tc:opendocument:xmlns:chart:1.0";
            this.cellRange = reader.XmlReader.GetAttribute("cell-range-address", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");

            // Any child content is read past and not stored, so it is not written out again; the
            // loop stops on the domain end tag or on the start tag when it is self-closing.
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
        /// Always a fresh empty list.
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

        public Domain Clone()
        {
            Domain clone = new Domain();
            clone.cellRange = this.cellRange;

            return clone;
        }

        public override string ToString()
        {
            string value = "";
            // A null range gives a bare <chart:domain/>.
            if (this.cellRange != null)
            {
                value += " table:cell-range-address=\"" + Util.EncodeEscapeCharacters(this.cellRange) + "\"";
            }

            return "<chart:domain" + value + "/>";
        }

        public string CellRange
        {
            get
            {
                return this.cellRange;
            }

            set
            {
                this.cellRange = value;
            }
        }
    }
}
