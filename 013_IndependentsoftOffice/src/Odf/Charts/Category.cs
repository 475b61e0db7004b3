/*
 * Models a chart categories element that carries only a table cell range address. It reads that
 * address from an ODF stream and writes it back as a self-closing XML element.
 */
using System.Collections.Generic;

namespace Independentsoft.Office.Odf.Charts
{
    public class Category : IContentElement
    {
        private string cellRange;

        private IContentElement parent;

        public Category()
        {

        }

        internal Category(OdfStreamReader reader)
        {
            Parse(reader);
        }

        private void Parse(OdfStreamReader reader)
        {
            if (reader.XmlReader.HasAttributes)
            {
                cellRange = reader.XmlReader.GetAttribute("cell-range-address", OdfNamespace.TABLE);
            }

            // The loop leaves the reader on the element itself when it is empty, or on its end tag
            // otherwise; any child nodes in between are read past and ignored.
            do
            {
                if (reader.XmlReader.LocalName == "categories" && reader.XmlReader.NamespaceURI == OdfNamespace.CHART && reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement)
                {
                    break;
                }
                else if (reader.XmlReader.LocalName == "categories" && reader.XmlReader.NamespaceURI == OdfNamespace.CHART && reader.XmlReader.IsEmptyElement)
                {
                    break;
                }
            }
            while (reader.XmlReader.Read());
        }

        public IList<IContentElement> GetContentElements()
        {
            // Categories keep no children, so each call returns a new empty list.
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
            // Only the range is copied; the clone's parent stays null until SetParent is called.
            return new Category() { cellRange = this.cellRange };
        }

        public override string ToString()
        {
            string attributes = "";

            if (cellRange != null)
            {
                // The range is written under the same attribute name that Parse reads.
                attributes = attributes + " table:cell-range-address=\"" + OdfEncoder.Encode(cellRange) + "\"";
            }

            // A null range gives "<chart:categories />" with no attributes.
            return "<chart:categories" + attributes + " />";
        }

        public string CellRange
        {
            get { return cellRange; }
            set { cellRange = value; }
        }
    }
}
