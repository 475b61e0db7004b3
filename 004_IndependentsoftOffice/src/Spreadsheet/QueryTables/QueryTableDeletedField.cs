/*
 * Holds one deleted-field entry of a query table refresh, a "deletedField" element that has only a
 * name attribute. Parse reads the name and moves the shared reader to the element's end so the
 * caller's loop can go on from there. ToString writes the entry back as a self-closing element.
 */
using System.Xml;

namespace Independentsoft.Office.Spreadsheet.QueryTables
{
    public class QueryTableDeletedField
    {
        private string name;

        public QueryTableDeletedField()
        {
        }

        internal QueryTableDeletedField(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string localName = "deletedField";
            this.name = reader.XmlReader.GetAttribute("name");

            // Stops at once for a self-closing element, and otherwise reads up to the deletedField
            // end tag, passing over any children.
            while (!(reader.XmlReader.LocalName == localName && reader.XmlReader.NamespaceURI == Util.S && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement)))
            {
                reader.XmlReader.Read();
            }
        }

        public QueryTableDeletedField Clone()
        {
            QueryTableDeletedField clone = new QueryTableDeletedField();
            clone.name = this.name;

            return clone;
        }

        public override string ToString()
        {
            string attributes = "";

            if (this.name != null)
            {
                attributes += " name=\"" + Util.EncodeEscapeCharacters(this.name) + "\"";
            }

            return "<deletedField" + attributes + "/>";
        }

        public string Name
        {
            get
            {
                return this.name;
            }

            set
            {
                this.name = value;
            }
        }
    }
}
