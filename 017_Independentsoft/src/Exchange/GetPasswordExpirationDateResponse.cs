/*
 * Turns a GetPasswordExpirationDate reply stream into status fields and an expiration date. The
 * stream constructor runs Parse, which scans the XML for a ServerVersionInfo element and for the
 * response element. From the response element it reads the ResponseClass attribute, then walks the
 * child nodes until the response element closes. The status values (class, code, message text and
 * XML) go into members inherited from Response, while the date and message code are kept here.
 */
namespace Independentsoft.Exchange
{
	public class GetPasswordExpirationDateResponse : Response
	{
		internal string messageCode;

		/// <summary>
		/// Stays at MaxValue unless a non-empty PasswordExpirationDate element is read.
		/// </summary>
		private System.DateTime passwordExpirationDate = System.DateTime.MaxValue;
		
		private GetPasswordExpirationDateResponse()
		{
		}
		
		internal GetPasswordExpirationDateResponse(System.IO.Stream stream)
		{
			Parse(stream);
		}
		
		private void Parse(System.IO.Stream stream)
		{
			string dateTime = null;
			
			System.Xml.XmlTextReader reader = new System.Xml.XmlTextReader(stream);
			// A null resolver keeps the reader from fetching external DTDs or entities.
			reader.XmlResolver = null;
			
			while (reader.Read())
			{
				if (reader.IsStartElement() && reader.LocalName == "ServerVersionInfo" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					serverVersionInfo = new ServerVersionInfo(reader);
					continue;
				}
				
				if (reader.IsStartElement() && reader.LocalName == "GetPasswordExpirationDateResponse" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
				{
					string localValue = reader.GetAttribute("ResponseClass");
					
					if (localValue != null && localValue.Length > 0)
					{
						responseClass = Enums.GetResponseClass(localValue);
					}
					
					// The current node is tested before reading on, so children are matched
					// starting from the response start element itself.
					while (true)
					{
						if (reader.IsStartElement() && reader.LocalName == "ResponseCode" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
						{
							responseCode = EnumUtil.ParseResponseCode(reader.ReadString());
						}
						else if (reader.IsStartElement() && reader.LocalName == "MessageText" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
						{
							message = reader.ReadString();
						}
						else if (reader.IsStartElement() && reader.LocalName == "MessageXml" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
						{
							xmlMessage = reader.ReadInnerXml();
						}
						else if (reader.IsStartElement() && reader.LocalName == "MessageCode" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
						{
							messageCode = reader.ReadString();
						}
						else if (reader.IsStartElement() && reader.LocalName == "PasswordExpirationDate" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
						{
							dateTime = reader.ReadString();
							
							if (dateTime != null && dateTime.Length > 0)
							{
								// Parsed with the invariant culture; text that does not parse
								// throws FormatException out of the constructor.
								passwordExpirationDate = System.DateTime.Parse(dateTime, System.Globalization.CultureInfo.InvariantCulture);
							}
						}
						
						// Stops at the closing tag, or at once when the response element is
						// self-closing and has no children.
						if (reader.LocalName == "GetPasswordExpirationDateResponse" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages" && (reader.NodeType == System.Xml.XmlNodeType.EndElement || reader.IsEmptyElement))
						{
							break;
						}
						
						reader.Read();
					}
				}
			}
		}
		
		/// <summary>
		/// Gives MaxValue when the reply carried no usable date.
		/// </summary>
		public System.DateTime PasswordExpirationDate
		{
			get
			{
				return passwordExpirationDate;
			}
		}
	}
}
