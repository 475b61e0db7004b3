/*
 * Parses one DeletedEvent notification entry from an Exchange event stream into its watermark,
 * time stamp, deleted object id and parent folder. The reader must sit on the DeletedEvent start
 * tag, and the loop stops on its end tag or its empty start tag.
 */
using System;
using System.Xml;

namespace Independentsoft.Exchange
{
	public class DeletedEvent : Event
	{	
		private DateTime timestamp;
		/// <summary>
		/// Holds either an ItemId or a FolderId, whichever the event carries; if both appear, the
		/// later element wins.
		/// </summary>
		private Id id;
		private FolderId parentFolderId;	
	
		public DeletedEvent()
		{
		}

		internal DeletedEvent(XmlTextReader reader)
		{
			Parse(reader);
		}		

		private void Parse(XmlTextReader reader)
		{
			string timestampText = null;

			while (true)
			{
				if (reader.IsStartElement() && reader.LocalName == "Watermark" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					watermark = reader.ReadString();
				}
				else if (reader.IsStartElement() && reader.LocalName == "TimeStamp" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					timestampText = reader.ReadString();
					// Text is converted as soon as it is read; if no TimeStamp arrives, the field
					// keeps default(DateTime).
					timestamp = Util.ParseDateTime(timestampText);
				}
				else if (reader.IsStartElement() && reader.LocalName == "ItemId" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					id = new ItemId(reader, "ItemId");
				}
				else if (reader.IsStartElement() && reader.LocalName == "FolderId" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					id = new FolderId(reader, "FolderId");
				}
				else if (reader.IsStartElement() && reader.LocalName == "ParentFolderId" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					parentFolderId = new FolderId(reader, "ParentFolderId");
				}

				// The end check runs after every branch, so an empty DeletedEvent element stops on
				// the first pass before any Read.
				if (reader.LocalName == "DeletedEvent" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					if (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement)
					{
						break;
					}
				}

				reader.Read();
			}
		}

		public DateTime TimeStamp
		{
			get{ return timestamp; }
		}

		public Id Id
		{
			get{ return id; }
		}

		public FolderId ParentFolderId
		{
			get{ return parentFolderId; }
		}
	}
}
