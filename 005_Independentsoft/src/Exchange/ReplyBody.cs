/*
 * Holds a reply message and its optional language, read from an Exchange XML reader and written
 * back as an XML fragment. The caller supplies the wrapper element name as `ending`, so one type
 * serves any element of this shape.
 */
using System.Xml;

namespace Independentsoft.Exchange
{
	/// <summary>
	/// Contains the body used when the recipient chooses to reply to a single recipient.
	/// </summary>
	public class ReplyBody
	{
		private string message;
		private string language;

		public ReplyBody()
		{
			
		}

		/// <param name="message">Message</param>
		public ReplyBody(string message)
		{
			this.message = message;
		}

		/// <param name="message">Message</param>
		/// <param name="language">Language</param>
		public ReplyBody(string message, string language)
		{
			this.message = message;
			this.language = language;
		}
	
		internal ReplyBody(XmlTextReader reader, string ending)
		{
			Parse(reader, ending);
		}	

		private void Parse(XmlTextReader reader, string ending)
		{
			// The attribute is read first, while the reader still sits on the wrapper element,
			// because stepping into its children would lose it.
			string lang = reader.GetAttribute("xml:lang");

			while (reader.IsStartElement())
			{
				if (reader.LocalName == "Message" && reader.NamespaceURI == Constants.NamespaceTypes)
				{
					this.message = reader.ReadString();
				}

				if (reader.LocalName == ending && reader.NamespaceURI == Constants.NamespaceTypes)
				{
					// A self-closing wrapper has no children, so parsing stops here.
					if (reader.IsEmptyElement)
					{
						break;
					}
					else
					{		
						if (reader.NodeType == XmlNodeType.EndElement)
						{
							break;
						}
					}
				}

				reader.Read();
			}

			this.language = lang;
		}

		internal string ToXml(string ending)
		{
			// Each part is optional and XML-encoded: message "Hi", no language and ending "X" give
			// <X><t:Message>Hi</t:Message></X>.
			string attributes = "";

			if (language != null)
			{
				attributes = attributes + " xml:lang=\"" + Utility.ConvertToXmlEncode(language) + "\"";
			}

			string xml = "<" + ending + attributes + ">";

			if (message != null)
			{
				xml += "<t:Message>" + Utility.ConvertToXmlEncode(message) + "</t:Message>";
			}

			xml += "</" + ending + ">";

			return xml;
		}

		/// <summary>
		/// Gets or sets the Message.
		/// </summary>
		public string Message
		{
			get{return message;}
			set{message = value;}
		}

		/// <summary>
		/// Gets or sets the Language.
		/// </summary>
		public string Language
		{
			get{return language;}
			set{language = value;}
		}
	}
}
