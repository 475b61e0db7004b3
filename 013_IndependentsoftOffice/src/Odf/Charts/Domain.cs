/*
 * Represents a chart:domain element that holds only its table:cell-range-address attribute. The
 * reader constructor reads that attribute and then moves to the element's end. ToString writes it
 * back as a self-closing chart:domain, and Clone copies the range string but not the parent.
 */
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Odf.Charts
{
    public class Domain : IContentElement
    {        
        /// <summary>
        /// Null when the attribute is absent or was never set; ToString then writes a bare
        /// chart:domain element.
        /// </summary>
        private string cellRange;        
        private IContentElement parent;

        public Domain()
        {
        }        

        internal Domain(OdfReader reader)
        {
            Parse(reader);
        }

        private void Parse(OdfReader reader)
        {            
            cellRange = reader.XmlReader.GetAttribute("cell-range-address", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");

            // Stops at once when chart:domain is an empty element; otherwise it reads past any
            // content to the domain end tag, so the caller's next Read continues after the
            // element.
            while (true)
            {
                if (reader.XmlReader.LocalName == "domain" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:chart:1.0")
                {
                    if (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement)
                    {
                        break;
                    }
                }

                reader.XmlReader.Read();
            }

        }

        /// <summary>
        /// Gets the content elements (children).
        /// </summary>
        /// <returns>A list of the child content elements.</returns>
        public IList<IContentElement> GetContentElements()
        {
            return new List<IContentElement>();
        }

        /// <summary>
        /// Gets the parent content element.
        /// </summary>
        /// <returns>The parent content element or <c>null</c> if it doesn't exist.</returns>
        public IContentElement GetParent()
        {
            return parent;
        }

        void IContentElement.SetParent(IContentElement parent)
        {
            this.parent = parent;
        }

        /// <summary>
        /// Clone an element.
        /// </summary>
        /// <returns>The cloned element.</returns>
        public Domain Clone()
        {
            Domain clone = new Domain();
            // The parent is not copied, so the clone has no parent until one is set.
            clone.cellRange = cellRange;            

            return clone;
        }

        public override string ToString()
        {
            string attributes = "";

            if (cellRange != null)
            {
                // The range is escaped with EncodeString before it goes into the quoted attribute
                // value.
                attributes = attributes + " table:cell-range-address=\"" + Independentsoft.Office.Odf.Internal.OdfUtils.EncodeString(cellRange) + "\"";
            }            

            return "<chart:domain" + attributes + "/>";
        }

        public string CellRange
        {
            get { return cellRange; }
            set { cellRange = value; }
        }
    }
}
