/*
 * Holds a reply's text and optional language tag, and converts them to and from the
 * urn:schemas:httpmail: XML form, in which an element carries xml:lang and its T child holds the
 * text. The internal reader constructor parses that form, and ToXml writes it back under the "a:"
 * prefix.
 */
using System.Xml;

namespace Independentsoft.Exchange
{
	public class ReplyBody
	{
        public ReplyBody()
		{
		}

        public ReplyBody(string message)
		{
            this.message = message;
		}

        public ReplyBody(string message, string language)
        {
            this.message = message;
            this.language = language;
        }

        public string Message
        {
            get
            {
                return message;
            }

            set
            {
                this.message = value;
            }
        }

        public string Language
        {
            get
            {
                return language;
            }

            set
            {
                this.language = value;
            }
        }

		/// <summary>
		/// Reads xml:lang from the current element, then advances until an httpmail end element or
		/// empty element named name; if several T elements appear, the last one's text is kept.
		/// </summary>
		internal ReplyBody(XmlTextReader reader, string name)
		{
            this.language = reader.GetAttribute("xml:lang");

			while(true)
			{
                if (reader.IsStartElement() && reader.LocalName == "T" && reader.NamespaceURI == "urn:schemas:httpmail:")
                {
                    this.message = reader.ReadString();
                }

                if (reader.LocalName == name && reader.NamespaceURI == "urn:schemas:httpmail:" && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                {
                    break;
                }

                reader.Read();
			}
		}

        /// <summary>
        /// The enclosing XML must bind "a" to the httpmail namespace. A null message gives an
        /// element with no T child.
        /// </summary>
        internal string ToXml(string element)
		{
			string xml ="";

            
            if (language != null)
			{
                xml += "<a:" + element + " xml:lang=\"" + Util.EscapeXml(language) + "\">";
			}
			else 
			{
                xml += "<a:" + element + ">";
			}		
		
            if (message != null)
            {
                xml += "<a:T>" + Util.EscapeXml(message) + "</a:T>";
            }

            xml += "</a:" + element + ">";
		
			return xml;
		}

        private string message;
        private string language;
	}
}
