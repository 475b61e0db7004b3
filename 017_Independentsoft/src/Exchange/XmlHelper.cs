// Missing in every copy: the field-URI helpers that Property writes its SetItemField XML with
// ("item:Subject" -> element Item, field Subject), written from those callers.
namespace Independentsoft.Exchange
{
	internal static class XmlHelper
	{
		/// <summary>
		/// The item element that holds a field, from the prefix of its field URI.
		/// </summary>
		internal static string GetPrefix(string uri)
		{
			int index = uri.IndexOf(':');
			string prefix = index > 0 ? uri.Substring(0, index) : uri;

			switch (prefix)
			{
				case "message":
					return "Message";
				case "calendar":
					return "CalendarItem";
				case "contacts":
					return "Contact";
				case "task":
					return "Task";
				case "postitem":
					return "PostItem";
				case "meeting":
					return "MeetingMessage";
				case "meetingRequest":
					return "MeetingRequest";
				case "distributionlist":
					return "DistributionList";
				case "folder":
					return "Folder";
				default:
					return "Item";
			}
		}

		/// <summary>
		/// The field element, from the part of the field URI after the prefix.
		/// </summary>
		internal static string GetName(string uri)
		{
			int index = uri.IndexOf(':');
			return index > 0 ? uri.Substring(index + 1) : uri;
		}
	}
}
