using System.Xml;

namespace Independentsoft.Exchange
{
    /// <summary>
    /// Stores user configuration dictionary entry. 
    /// </summary>
    public class UserConfigurationDictionaryEntry
    {
        private UserConfigurationDictionaryKey key;
        private UserConfigurationDictionaryValue value;

        /// <summary>
        /// Initializes a new instance of the UserConfigurationDictionaryEntry class.
        /// </summary>
        public UserConfigurationDictionaryEntry()
        {

        }

        /// <summary>
        /// Initializes a new instance of the UserConfigurationDictionaryEntry class with the specified parameters.
        /// </summary>
        /// <param name="key">Specifies the dictionary key.</param>
        /// <param name="value">Specifies the dictionary value.</param>
        public UserConfigurationDictionaryEntry(UserConfigurationDictionaryKey key, UserConfigurationDictionaryValue value)
        {
            this.key = key;
            this.value = value;
        }

        internal UserConfigurationDictionaryEntry(XmlTextReader reader)
        {
            Parse(reader);
        }

        internal void Parse(XmlTextReader reader)
        {
            // The loop reads until the closing or empty DictionaryEntry element in the types
            // namespace. A repeated key or value element replaces the earlier one.
            do
            {
                if (reader.IsStartElement() && reader.LocalName == Constants.DictionaryKey && reader.NamespaceURI == Constants.NsTypes)
                {
                    key = new UserConfigurationDictionaryKey(reader);
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.DictionaryValue && reader.NamespaceURI == Constants.NsTypes)
                {
                    value = new UserConfigurationDictionaryValue(reader);
                }

            } while (!(reader.LocalName == Constants.DictionaryEntry && reader.NamespaceURI == Constants.NsTypes && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement)) && reader.Read());
        }

        /// <summary>
        /// A null key or value is left out, so an empty entry writes only the opening and closing
        /// DictionaryEntry tags.
        /// </summary>
        internal string ToXml()
        {
            string xml = "<t:DictionaryEntry>";
            
            if(key != null)
            {
                xml += key.ToXml();
            }

            if (value != null)
            {
                xml += value.ToXml();
            }

            xml += "</t:DictionaryEntry>";

            return xml;
        }

        /// <summary>
        /// Get or sets the dictionary key.
        /// </summary>
        public UserConfigurationDictionaryKey Key
        {
            get { return key; }
            set { key = value; }
        }

        /// <summary>
        /// Gets or sets the dictionary value.
        /// </summary>
        public UserConfigurationDictionaryValue Value
        {
            get { return value; }
            // The field has to be written as this.value, because the setter's implicit value
            // parameter hides the field of the same name.
            set { this.value = value; }
        }
    }
}
