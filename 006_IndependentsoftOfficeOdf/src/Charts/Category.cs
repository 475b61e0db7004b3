/*
 * Holds a chart:categories element, which here carries only the table:cell-range-address
 * attribute. Parsing reads that attribute and skips everything up to the end of the element, and
 * ToString writes it back as a self-closing tag.
 */
using System.Collections.Generic;
using System.Xml;
using System.Xml.Schema;

//http://docs.oasis-open.org/office/OpenDocument/v1.3/OpenDocument-v1.3-part3-schema.html

namespace Independentsoft.Office.Odf.Charts
{
    public class Category : IContentElement
    {
        private string cellRange;
        private IContentElement parent;

        public Category()
        {
        }
        
        internal Category(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string endName  = "categories"; 
            string endNamespace = "urn:oasis:names:tc:opendocument:xmlns:chart:1.0";

            // Null when the attribute is missing; ToString then omits it and writes a bare
            // <chart:categories/>.
            cellRange = reader.XmlReader.GetAttribute("cell-range-address", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
            
            // Any child nodes are passed over without being kept, so they are not written on save.
            while (true)
            {
                if (reader.XmlReader.LocalName == endName && reader.XmlReader.NamespaceURI == endNamespace && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            } 
        }

        public IList<IContentElement> GetContentElements()
        {
            return new List<IContentElement>();
        }

        public IContentElement GetParent()
        {
            return parent;
        }

        void IContentElement.SetParent(IContentElement parent)
        {
            this.parent = parent;
        }
        
        public Category Clone()
        {
            // Copies only the range; the parent link is left unset.
            return new Category{ cellRange = this.cellRange };
        }

        public override string ToString()
        {
            string attributes = "";

            if (cellRange != null)
            {
                attributes += " " + "table:cell-range-address=\"" + Util.EncodeEscapeCharacters(cellRange) + "\"";
            }

            string textXml = "<chart:categories" + attributes + "/>";
            
            return textXml;
        }

        public string CellRange
        {
            get { return cellRange; }
            set { cellRange = value; }
        }
    }
}
