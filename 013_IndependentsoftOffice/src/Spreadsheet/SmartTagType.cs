/*
 * Holds the name, source id and URL of a spreadsheet labelType element, and writes them back as an
 * x:labelType XML fragment in ToString. The values come either from an XmlStreamReader through the
 * internal constructor or from the properties. Clone produces an independent copy with the same
 * three values.
 */
namespace Independentsoft.Office.Spreadsheet
{
    public class SmartTagType
    {
        private string attribute;
        private string _namespace;
        private string url;

        public SmartTagType()
        {            
        }

        internal SmartTagType(XmlStreamReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Reads the three attributes while the reader sits on the labelType start tag. It then
        /// advances until the reader is on that element's end tag, or stops at once if the element
        /// is empty, and leaves the reader there for the caller.
        /// </summary>
        private void Parse(XmlStreamReader reader)
        {
            string name = reader.GetAttribute("name");
            // The sourceId attribute is stored in the Namespace property and written back under
            // the same attribute name.
            string _namespace = reader.GetAttribute("sourceId");
            string url = reader.GetAttribute("url");

            Name = name;
            Namespace = _namespace;
            Url = url;

            while (!(reader.LocalName == "labelType" && reader.NamespaceURI == Independentsoft.Office.Namespace.Spreadsheet && 
                (reader.NodeType == System.Xml.XmlNodeType.EndElement || reader.IsEmptyElement)))
            {
                reader.Read();
            }
        }

        public SmartTagType Clone()
        {
            SmartTagType newSmartTagType = new SmartTagType();
            newSmartTagType.attribute = attribute;
            newSmartTagType._namespace = _namespace;
            newSmartTagType.url = url;

            return newSmartTagType;
        }

        public override string ToString()
        {
            // Null values are left out entirely, so an object with nothing set writes just the
            // bare element with no attributes.
            string attributesText = "";

            if (attribute != null)
            {
                attributesText += " name=\"" + Util.EncodeXmlAttribute(attribute) + "\"";
            }

            if (_namespace != null)
            {
                attributesText += " sourceId=\"" + Util.EncodeXmlAttribute(_namespace) + "\"";
            }

            if (url != null)
            {
                attributesText += " url=\"" + Util.EncodeXmlAttribute(url) + "\"";
            }

            return "<x:labelType " + attributesText + " />";
        }

        public string Name
        {
            get { return attribute; }
            set { attribute = value; }
        }

        public string Namespace
        {
            get { return _namespace; }
            set { _namespace = value; }
        }

        public string Url
        {
            get { return url; }
            set { url = value; }
        }        
    }
}
