using System.Xml;

namespace Independentsoft.Office.Word.CustomMarkup
{ 
    /// <summary>
    /// Represents the data source of the  structured document tag content.
    /// </summary>
    public class DataBinding
    {
        private string   prefixMappings;
        private string   storeItemID;
        private string   xPath;

        public DataBinding()
        {
        }

        internal DataBinding(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            // Attributes are read before the loop, while the reader is still on the start tag;
            // once it moves, GetAttribute would no longer see them. An absent attribute stays null
            // and is then left out by ToString.
            prefixMappings = reader.XmlReader.GetAttribute("prefixMappings", Namespace.W);
            storeItemID = reader.XmlReader.GetAttribute("storeItemID", Namespace.W);
            xPath = reader.XmlReader.GetAttribute("xpath", Namespace.W);

            // Advances until the reader rests on this element's own end tag, or on the element
            // itself when it is self-closing, so the caller continues from a known position.
            while (true)
            {
                if (reader.XmlReader.LocalName == "dataBinding" && reader.XmlReader.NamespaceURI == Namespace.W)
                {
                    if (reader.XmlReader.NodeType == XmlNodeType.EndElement)
                    {
                        break;
                    }
                    else if (reader.XmlReader.IsEmptyElement)
                    {
                        // A self-closing element has no end tag, so waiting for one would run into
                        // the following content.
                        break;
                    }
                }

                // Child nodes are passed over without being stored.
                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Creates a new instance of DataBinding class that is the exact copy of the current object.
        /// </summary>
        /// <returns>A new DataBinding object that is the exact copy of the current object.</returns>
        public DataBinding Clone()
        {
            // All three fields are strings, so copying the references gives an independent copy.
            DataBinding dataBinding = new DataBinding();
            dataBinding.prefixMappings = prefixMappings;
            dataBinding.storeItemID    = storeItemID;
            dataBinding.xPath          = xPath;

            return dataBinding;
        }

        /// <summary>
        /// Returns an XML fragment representing the current object.
        /// </summary>
        /// <returns>An XML fragment representing the current object.</returns>
        public override string ToString()
        {
            // Only non-null fields are written; an empty string is still written as an empty
            // attribute.
            string xml = "";

            if (prefixMappings != null)
            {
                xml = xml + " w:prefixMappings=\"" + Util.EncodeEscapeCharacters(prefixMappings) + "\"";
            }

            if (storeItemID != null)
            {
                xml = xml + " w:storeItemID=\"" + Util.EncodeEscapeCharacters(storeItemID) + "\"";
            }

            if (xPath != null)
            {
                xml = xml + " w:xpath=\"" + Util.EncodeEscapeCharacters(xPath) + "\"";
            }
            
            return "<w:dataBinding" + xml + "/>";
        }

        /// <summary>
        /// Gets or sets a set of XML namespace prefix mappings which are used for XPath resolution.
        /// </summary>
        public string PrefixMappings
        {
            get{return prefixMappings;}
            set{prefixMappings=value;}
        }

        /// <summary>
        /// Gets or sets a GUID which represents the custom XML part which is to be used in data
        /// binding the parent structured document tag contents. 
        /// </summary>
        public string StoreItemID
        {
            get{return storeItemID;}
            set{storeItemID=value;}
        }

        /// <summary>
        /// Gets or sets an XPath expression which determines the data the parent structured document tag 
        /// is to display. 
        /// </summary>
        public string XPath
        {
            get{return xPath;}
            set{xPath=value;}
        }
    }
}
