using Independentsoft.Webdav;
using System.IO;
using System.Xml;

namespace Independentsoft.Exchange
{
	/// <summary>
	/// Parses a reply to a pending events request; status fields and the notification are read from
	/// inside the GetEventsResponseMessage element.
	/// </summary>
	public class GetEventsResponse : Response
	{
		internal string messageXml;
	
		private Notification notification;
		
		private GetEventsResponse()
		{
		}
		
		internal GetEventsResponse(Stream stream)
		{
			Read(stream);
		}
		
		private void Read (Stream stream)
		{
			XmlTextReader reader = new XmlTextReader(stream);
			reader.XmlResolver = null;

			while (reader.Read())
			{
				if(reader.IsStartElement())
				{		
					if(reader.LocalName == "ServerVersionInfo" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
					{
						// Server version is read from the ServerVersionInfo header element.
						serverVersionInfo = new ServerVersionInfo(reader);
					}
					else if(reader.LocalName == "GetEventsResponseMessage" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
					{
						string responseClass = reader.GetAttribute("ResponseClass");
							
						if (responseClass != null && responseClass.Length > 0)
						{
							this.responseClass = Enums.GetResponseClass(responseClass);
						}

						// Walks every node inside GetEventsResponseMessage, so status elements are picked up
						// whatever their nesting depth.
						while(true)
						{
							if(reader.IsStartElement())
							{
								if(reader.LocalName == "ResponseCode" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
								{
									this.responseCode = EnumUtil.ParseResponseCode(reader.ReadString());
								}
								else if(reader.LocalName == "ResponseMessageText" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
								{
									string messageText = reader.ReadString();
									message = Utility.UnescapeXml(messageText);
								}
								else if(reader.LocalName == "DescriptiveLinkKey" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
								{
									this.descriptiveLinkKey = reader.ReadString();
								}
								else if(reader.LocalName == "ResponseMessageXml" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
								{
									this.messageXml = reader.ReadInnerXml();
								}
								else if(reader.LocalName == "Notification" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
								{
									// Notification stays null when the reply has no
									// Notification element.
									notification = new Notification(reader);
								}
							}

							// Checked before advancing, so a self-closing GetEventsResponseMessage ends the
							// loop at once without reading past it.
							if(reader.LocalName == "GetEventsResponseMessage" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages" && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
							{
								break;
							}

							reader.Read();
						}
					}					
				}
			}
		}
		
		/// <summary>
		/// Gets notification.
		/// </summary>
		public Notification Notification
		{
			get 
			{
				return notification;
			}
		}
	}
}
