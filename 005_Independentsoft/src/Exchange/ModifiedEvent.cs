using System;
using System.Xml;

namespace Independentsoft.Exchange
{
	/// <summary>
	/// Defines ModifiedEvent for Item or Folder.
	/// </summary>
	public class ModifiedEvent : Event
	{
		private DateTime timeStamp;
		private Id id;
		private FolderId parentFolderId;
		private int unreadCount;

		/// <summary>
		/// Initializes a new instance of the ModifiedEvent class.
		/// </summary>
		public ModifiedEvent()
		{
		}

		internal ModifiedEvent(XmlTextReader reader)
		{
			ParseXml(reader);
		}

		private void ParseXml(XmlTextReader reader)
		{
			// Each branch below reads one child element and stops at the end of that child, so one
			// pass of Read moves on to the next node. The loop ends on the closing ModifiedEvent
			// tag or on a self-closing ModifiedEvent.
			while (reader.IsStartElement() || reader.LocalName != "ModifiedEvent" || reader.NamespaceURI != "http://schemas.microsoft.com/exchange/services/2006/types")
			{
				if (reader.IsStartElement() && reader.LocalName == "Watermark" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					watermark = reader.ReadString();
				}
				else if (reader.IsStartElement() && reader.LocalName == "TimeStamp" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					string temp = reader.ReadString();

					timeStamp = Util.ParseDateTime(temp);
				}
				else if (reader.IsStartElement() && reader.LocalName == "FolderId" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					// FolderId and ItemId share the id field; whichever appears last in the XML
					// wins.
					id = new FolderId(reader, "FolderId");
				}
                else if (reader.IsStartElement() && reader.LocalName == "ItemId" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    id = new ItemId(reader, "ItemId");
                }
				else if (reader.IsStartElement() && reader.LocalName == "ParentFolderId" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					parentFolderId = new FolderId(reader, "ParentFolderId");
				}
                else if (reader.IsStartElement() && reader.LocalName == "UnreadCount" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    string temp = reader.ReadString();

                    if(temp != null && temp.Length > 0)
                    {
                        // Int32.Parse throws on a non-numeric value; an empty or missing
                        // UnreadCount stays 0, so 0 cannot tell missing from a real zero.
                        unreadCount = Int32.Parse(temp);
                    }
                }

				if(reader.LocalName == "ModifiedEvent" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{	
					if (reader.NodeType == XmlNodeType.EndElement)
					{
						break;
					}

					// A self-closing ModifiedEvent has no end tag, so this break stops the reader
					// from running on into the following event.
					if (reader.IsEmptyElement)
					{
						break;
					}
				}

				reader.Read();
			}
		}

		/// <summary>
		/// Gets the timestamp that indicates when the modification event occurred.
		/// </summary>
		public DateTime TimeStamp
		{
			get
			{
				return timeStamp;
			}
		}

		/// <summary>
		/// Gets the ID of the modified sub-folder. 
		/// </summary>
		public Id Id
		{
			get
			{
				return id;
			}
		}

		/// <summary>
		/// Gets the parent folder ID of the modified sub-folder. 
		/// </summary>
		public FolderId ParentFolderId
		{
			get
			{
				return parentFolderId;
			}
		}

		/// <summary>
		/// Gets the total count of unread messages in the folder.
		/// </summary>
        public int UnreadCount
        {
            get
            {
                return unreadCount;
            }
        }
	}
}
