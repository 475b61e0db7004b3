using System;

namespace Independentsoft.Office.Word
{
    /// <summary>   
    /// Represents the type for smart tag.
    /// </summary>
    public class SmartTagType
    {
        private string name = null;
        private string nameSpace = null;
        private string url = null;

        /// <summary>
        /// Initializes a new instance of the SmartTagType class. 
        /// </summary>
        public SmartTagType()
        {
        }

        internal SmartTagType(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string elementName = "smartTagType";

            // Unlike the other classes, these values are stored as read, so a missing attribute
            // becomes null and an empty one stays an empty string.
            name = reader.XmlReader.GetAttribute("name", Independentsoft.Office.Namespace.W);

            nameSpace = reader.XmlReader.GetAttribute("uri", Independentsoft.Office.Namespace.W);

            url = reader.XmlReader.GetAttribute("url", Independentsoft.Office.Namespace.W);    

            // Moves the reader to the end of the element, and stops at once on a self-closing
            // element, which has no end tag.
            while (reader.XmlReader.LocalName != elementName || reader.XmlReader.NamespaceURI != Independentsoft.Office.Namespace.W || reader.XmlReader.NodeType != System.Xml.XmlNodeType.EndElement)
            {
                if (reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == Independentsoft.Office.Namespace.W && reader.XmlReader.IsEmptyElement)
                {
                    break;
                }
                
                reader.XmlReader.Read();
            }
        }
       
        /// <summary>
        /// Returns a deep copy of the SmartTagType object.
        /// </summary>
        /// <returns></returns>
        public SmartTagType Clone()
		{
			return new SmartTagType(){ name = this.name, nameSpace = this.nameSpace, url = this.url};
		}

        /// <summary>        
        /// Convert to string representation for debugging.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
			string element = "";
			
			// The opening "<type" is added only when the namespace is set. With no namespace, name
			// and url are appended without it.
			if (nameSpace != null)
			{
				element = element + "<type namespace=\"" + Util.EncodeEscapeCharacters(nameSpace) + "\"";
			}
			
			if (name != null)
			{
				element = element + " name=\"" + Util.EncodeEscapeCharacters(name) + "\"";
			}
			
			if (url != null)
			{
				element = element + " url=\"" + Util.EncodeEscapeCharacters(url) + "\"";
			}

			// The smart-tag properties element name is placed on both sides of the text, and the
			// opening side has no angle brackets of its own.
			return "smartTagPr" + element + "</" + "smartTagPr" + ">";
        }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }

        /// <summary>
        /// Gets or sets the XML namespace.
        /// </summary>
        public string Namespace
        {
            get
            {
                return nameSpace;
            }
            set
            {
                nameSpace = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the uniform resource identifier.
        /// </summary>
        public string Url
        {
            get
            {
                return url;
            }
            set
            {
                url = value;
            }
        }
    }
}
