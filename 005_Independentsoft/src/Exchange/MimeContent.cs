using System;
using System.Xml;
using System.Text;

namespace Independentsoft.Exchange
{
	/// <summary>
	/// Defines MIME (Multipurpose Internet Mail Extensions) content in an item, such as an email message or contact, that is available in the Exchange store.
	/// </summary>
	public class MimeContent
	{
		private string text;
		private string characterSet = "iso-8859-1";

        /// <summary>
		/// Initializes a new instance of the MimeContent class.
        /// </summary>
        public MimeContent()
        {
        }

        /// <summary>
		/// Initializes a new instance of the MimeContent class.
        /// </summary>
		/// <param name="text">The text value of the MIME content.</param> 
        public MimeContent(string text)
        {
			this.text = text;
        }

		/// <summary>
		/// Initializes a new instance of the MimeContent class.
		/// </summary>
		/// <param name="text">The text value of the MIME content.</param> 
		/// <param name="characterSet">The character set of the MIME content.</param> 
        public MimeContent(string text, string characterSet)
        {
			this.text = text;
			this.characterSet = characterSet;
        }

        internal MimeContent(XmlTextReader reader)
        {
			ParseXml(reader);
        }

		private void ParseXml(XmlTextReader reader)
        {
            // A missing CharacterSet attribute gives null here; SetValue and
            // ToXmlNameNamespaceAsString then fall back to iso-8859-1.
            string characterSet = reader.GetAttribute("CharacterSet");

            this.characterSet = characterSet;

			// ReadString must run before the loop below, since it takes the element text and
			// leaves the reader on the end tag.
			string temp = reader.ReadString();

			SetValue(temp);

			while (reader.LocalName != "MimeContent" || reader.NamespaceURI != "http://schemas.microsoft.com/exchange/services/2006/types" || reader.NodeType != XmlNodeType.EndElement)
            {
				if(reader.LocalName == "MimeContent" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types" && reader.IsEmptyElement)
				{
					break;
				}

                reader.Read();
			}
        }

		private void SetValue(string val)
		{
			if(val != null && val.Length > 0)
			{
				if (this.characterSet == null)
				{
					this.characterSet = "iso-8859-1";
				}

                // The element text is base64; FromBase64String throws on malformed input, and
                // GetEncoding throws on an unknown character set name.
                byte[] data = Convert.FromBase64String(val);
                Encoding encoding = Encoding.GetEncoding(this.characterSet);
                // With empty text the text field is left as it was, which is null for content read
                // from XML.
                this.text = encoding.GetString(data, 0, data.Length);
			}
		}
			
		internal string ToXmlNameNamespaceAsString()
		{
			// Assigning the default here changes the CharacterSet property as a side effect, so
			// the check on the next lines always holds.
			if (characterSet == null)
			{
				characterSet = "iso-8859-1";
			}

			string result = "<t:MimeContent";
			if (characterSet != null)
			{
				result += " CharacterSet=\"";
				result += Util.EncodeEscapeCharacters(characterSet);
				result += "\"";
			}
			result += ">";
			
			Encoding encoding = Encoding.GetEncoding(characterSet);
			// The text is encoded with the stated character set before base64; characters that set
			// cannot represent are replaced by the encoder, so the round trip may not be exact.
			byte[] data = encoding.GetBytes(this.text);
        	string temp = Convert.ToBase64String(data, 0, data.Length);

			result += temp;

			result += "</t:MimeContent>";

			return result;
		}

		/// <summary>
		/// Gets or sets the text value of the MIME content.
		/// </summary>
		public string Text
		{
			set
			{
				text = value;
			}
			get
			{
				return text;
			}
		}

		/// <summary>
		/// Gets or sets the character set of the MIME content.
		/// </summary>
		public string CharacterSet
		{
			set
			{
				characterSet = value;
			}
			get
			{
				return characterSet;
			}
		}
	} 
}
