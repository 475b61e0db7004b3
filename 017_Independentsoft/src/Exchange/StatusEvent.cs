using System.Xml;
using Independentsoft.Webdav;

namespace Independentsoft.Exchange
{
	/// <summary>
	/// Represents the initial event that is returned by the server when the client subscribes to a pull or push notification.
	/// </summary>
	public class StatusEvent : Event
	{					
		/// <summary>
		/// Initializes a new instance of the StatusEvent class.
		/// </summary>
		public StatusEvent()
		{
		}

		internal StatusEvent(XmlTextReader reader)
		{
			Parse(reader);
		}
		
		
		/// <summary>
		/// Stores the watermark if one is present. It reads until the end of StatusEvent, so the
		/// reader must start inside or on that element.
		/// </summary>
		private void Parse(XmlTextReader reader)
		{
			while(true)
			{
				if(reader.IsStartElement() && reader.LocalName == "WatermarkValue" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					watermark = reader.ReadString();
				}
				
				if((reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement) && (reader.LocalName == "StatusEvent") && (reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types"))
				{
					break;
				}

				reader.Read();
			}	
		}
	}
}
