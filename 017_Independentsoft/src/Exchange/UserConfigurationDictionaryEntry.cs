using System.Xml;

namespace Independentsoft.Exchange
{
	///<summary>
	/// Represents a user configuration dictionary entry.
	///</summary>
	public class UserConfigurationDictionaryEntry
	{
		private UserConfigurationDictionaryKey key;
		private UserConfigurationDictionaryValue value;

		///<summary>
		/// Constructor for a new UserConfigurationDictionaryEntry object.
		///</summary>
		public UserConfigurationDictionaryEntry()
		{

		}

		///<summary>
		/// Constructor for a new UserConfigurationDictionaryEntry object.
		///</summary>
		///<param name="key">The key of the UserConfigurationDictionaryKey.</param>
		///<param name="value">The value of the UserConfigurationDictionaryValue.</param>
		public UserConfigurationDictionaryEntry(UserConfigurationDictionaryKey key, UserConfigurationDictionaryValue value)
		{
			this.key = key;
			this.value = value;
		}

		internal UserConfigurationDictionaryEntry(XmlTextReader reader)
		{
			Parse(reader);
        }

        /// <summary>
        /// Reads the key and the value from one Entry and stops at that Entry's end tag, or at the
        /// Entry itself when it is empty; the reader is left there for the Dictionary loop.
        /// </summary>
        private void Parse(XmlTextReader reader)
        {
            while (true)
            {
                if (reader.IsStartElement())
                {
                    // The key and value each parse their own element; either stays null when it
                    // does not appear.
                    if (reader.LocalName == "UserConfigurationDictionaryKey" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                    {
                        key = new UserConfigurationDictionaryKey(reader);
                    }
                    else if (reader.LocalName == "UserConfigurationDictionaryValue" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                    {
                        value = new UserConfigurationDictionaryValue(reader);
                    }
                }

                if (reader.LocalName == "Entry" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    if (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement)
                    {
                        break;
                    }
                }

                reader.Read();
            }
        }

		/// <summary>
		/// Writes the key before the value and leaves out whichever is null, so a blank entry
		/// becomes an empty DictionaryEntry element.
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

		///<summary>
		/// Gets or sets the key of the dictionary entry.
		///</summary>
		public UserConfigurationDictionaryKey Key
		{
			get
			{
				return key;
			}
			set
			{
				key = value;
			}
		}

		///<summary>
		/// Gets or sets the value of the dictionary entry.
		///</summary>
		public UserConfigurationDictionaryValue Value
		{
			get
			{
				return value;
			}
			set
			{
				// The this prefix is needed because the setter's parameter has the same name as
				// the field.
				this.value = value;
			}
		}
	}
}
