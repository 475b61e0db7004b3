/*
 * Fills a free/busy change notification from a reader placed inside the event element. Each
 * recognised child sets one field, and the reader is left on the event's closing tag.
 */
using System;
using System.Xml;

namespace Independentsoft.Exchange
{
	public class FreeBusyChangedEvent : Event
	{
		/// <summary>
		/// Stays at MinValue when no TimeStamp child is present.
		/// </summary>
		private DateTime timeStamp = DateTime.MinValue;
		/// <summary>
		/// Holds either a FolderId or an ItemId. If both appear, the one read last wins.
		/// </summary>
		private Id freeBusyViewId;
		private FolderId parentFolderId;

		public FreeBusyChangedEvent()
		{
		}

		internal FreeBusyChangedEvent(XmlTextReader reader)
		{
			Parse(reader);
		}

		/// <summary>
		/// Checks each node against the types namespace. Watermark is stored through the base-class
		/// setter. The loop needs a FreeBusyChangedEvent end tag or an empty element to stop, so it
		/// will keep reading past the event if that tag is missing.
		/// </summary>
		private void Parse(XmlTextReader reader)
		{
			string timeStampString = null;

			while (true)
			{
				if (reader.IsStartElement() && reader.LocalName == "WatermarkDecimalValue" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					Watermark = reader.ReadString();
				}
				else if (reader.IsStartElement() && reader.LocalName == "TimeStamp" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					timeStampString = reader.ReadString();
					timeStamp = DateTimeParser.Parse(timeStampString);
				}
				else if (reader.IsStartElement() && reader.LocalName == "FolderId" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					freeBusyViewId = new FolderId(reader, "FolderId");
				}
				else if (reader.IsStartElement() && reader.LocalName == "ItemId" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					freeBusyViewId = new ItemId(reader, "ItemId");
				}
				else if (reader.IsStartElement() && reader.LocalName == "ParentFolderId" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					parentFolderId = new FolderId(reader, "ParentFolderId");
				}

				// Also stops on an empty start tag, since such an element has no separate end
				// node.
				if (reader.LocalName == "FreeBusyChangedEvent" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types" && (reader.NodeType == System.Xml.XmlNodeType.EndElement || reader.IsEmptyElement))
				{
					break;
				}

				reader.Read();
			}
		}

		public DateTime TimeStamp
		{
			get { return timeStamp; }
		}

		public Id Id
		{
			get { return freeBusyViewId; }
		}

		public FolderId ParentFolderId
		{
			get { return parentFolderId; }
		}
	}
}
