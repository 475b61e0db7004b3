// Missing in every copy: written from its callers (FindItem, GetItem, conversations and item
// attachments read it from a MeetingResponse element).
using System.Xml;

namespace Independentsoft.Exchange
{
	/// <summary>
	/// A response (accept, tentative, decline) to a meeting request, read from the service.
	/// </summary>
	public class MeetingResponse : MeetingMessage
	{
		internal MeetingResponse(XmlTextReader reader) : base(reader, "MeetingResponse")
		{
		}
	}
}
