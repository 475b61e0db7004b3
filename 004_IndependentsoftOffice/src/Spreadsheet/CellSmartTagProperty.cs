/*
 * Holds one key and value pair of a smart tag, read from a cellSmartTagPr element's attributes and
 * written back as a self-closing element.
 */
namespace Independentsoft.Office.Spreadsheet
{
    public class CellSmartTagProperty
    {
        private string key;
        private string val;
       
        public CellSmartTagProperty()
        {

        }

        internal CellSmartTagProperty(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string endElementName = "cellSmartTagPr";

            // An absent attribute leaves the field null, and ToString then leaves that attribute
            // out.
            key = reader.XmlReader.GetAttribute("key");
            val = reader.XmlReader.GetAttribute("val");

            // Skips any content until the element's end tag, or stops at once when the element is
            // empty, so the reader is left where the owning CellSmartTag expects it.
            while(true)
            {
                if (reader.XmlReader.LocalName == endElementName && reader.XmlReader.NamespaceURI == Util.S && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        public CellSmartTagProperty Clone()
        {
            return new CellSmartTagProperty() { key = key, val = val };
        }

        public override string ToString()
        {
            string insert = "";

            if (key != null)
            {
                // Values go through Util.EncodeEscapeCharacters before being placed inside the
                // quotes.
                insert = insert + " key=\"" + Util.EncodeEscapeCharacters(key) + "\"";
            }

            if (val != null)
            {
                insert = insert + " val=\"" + Util.EncodeEscapeCharacters(val) + "\"";
            }

            return "<cellSmartTagPr" + insert + "/>";
        }

        public string Key
        {
            get { return key; }
            set { key = value; }
        }

        public string Value
        {
            get { return val; }
            set { val = value; }
        }
    }
}
