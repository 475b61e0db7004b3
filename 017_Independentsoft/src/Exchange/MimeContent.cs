/*
 * Holds a MIME message as decoded text together with the name of the character set used to turn it
 * into bytes. Parsing reads the CharacterSet attribute, Base64-decodes the element's text with
 * that encoding, and then advances the reader to the end of the MimeContent element. ToXml
 * reverses this: it encodes the text, Base64-encodes the bytes and wraps them in a t:MimeContent
 * element.
 */
using System;
using System.Xml;
using System.Text;

namespace Independentsoft.Exchange
{
    public class MimeContent
    {
        private string text;
        /// <summary>
        /// Defaults to UTF-8, but Parse can overwrite this with null when the attribute is absent.
        /// </summary>
        private string characterSet = "UTF-8";

        public MimeContent()
        {
                     
        }

        public MimeContent(string text)
        {
            this.text = text;
        }

        public MimeContent(string text, string characterSet)
        {
            this.text = text;
            this.characterSet = characterSet;
        }

        /// <summary>
        /// Expects the reader to be positioned on the MimeContent start element, because the
        /// attribute and text are read from the current node.
        /// </summary>
        internal MimeContent(XmlTextReader reader)
        {
            Parse(reader);
        }

        private void Parse(XmlTextReader reader)
        {
            // This overrides the default even when the attribute is missing, leaving null.
            characterSet = reader.GetAttribute("CharacterSet");

            string mimeText = reader.ReadString();

            if (mimeText != null && mimeText.Length > 0)
            {
                // Null is replaced only when there is content, so an empty element without the
                // attribute leaves CharacterSet null.
                if (characterSet == null)
                {
                    characterSet = "UTF-8";
                }

                // Throws FormatException for text that is not valid Base64, and GetEncoding throws
                // for an unknown character set name.
                byte[] bytes = Convert.FromBase64String(mimeText);
                Encoding encoding = Encoding.GetEncoding(characterSet);                               
                text = encoding.GetString(bytes, 0, bytes.Length);
            }

            while (true)
            {
                if (reader.LocalName == "MimeContent" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    if (reader.NodeType == System.Xml.XmlNodeType.EndElement)
                    {
                        break;
                    }

                    if (reader.IsEmptyElement)
                    {
                        break;
                    }
                }

                reader.Read();
            }
        }

        internal string ToXml()
        {
            // If the character set is null, it is set to UTF-8 here, so calling ToXml changes the
            // object's CharacterSet.
            string xml = "";

            if (characterSet == null)
            {
                characterSet = "UTF-8";
            }

            byte[] bytes = Encoding.GetEncoding(characterSet).GetBytes(text);

            // For example, text "Hi" in UTF-8 gives bytes 48 69 and "SGk=". Base64 uses no
            // XML-special characters, so it needs no escaping.
            string mimeText = System.Convert.ToBase64String(bytes, 0, bytes.Length);

            xml += " CharacterSet=\"" + Util.EscapeXml(characterSet) + "\"";
            xml = "<t:MimeContent" + xml + ">" + mimeText + "</t:MimeContent>";

            return xml;
        }

        public string Text
        {
            get
            {
                return text;
            }

            set
            {
                text = value;
            }
        }

        public string CharacterSet
        {
            get
            {
                return characterSet;
            }

            set
            {
                characterSet = value;
            }
        }
    }
}
