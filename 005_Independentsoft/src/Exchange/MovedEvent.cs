using System;
using System.Xml;

namespace Independentsoft.Exchange
{
	/// <summary>
	/// Defines MovedEvent for Item or Folder.
	/// </summary>
	public class MovedEvent : Event
	{
		private DateTime timeStamp;
		private Id id;
		private FolderId parentFolderId;
		private Id oldId;
		private FolderId oldParentFolderId;

		/// <summary>
		/// Initializes a new instance of the MovedEvent class.
		/// </summary>
		public MovedEvent()
		{
		}

		internal MovedEvent(XmlTextReader reader)
		{
			ParseXml(reader);
		}

		private void ParseXml(XmlTextReader reader)
		{
			// The loop runs until the reader reaches the closing MovedEvent tag in the types
			// namespace, or a self-closing MovedEvent; the opening tag counts as a start element
			// and does not end it.
			while (reader.IsStartElement() || reader.LocalName != "MovedEvent" || reader.NamespaceURI != "http://schemas.microsoft.com/exchange/services/2006/types")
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
					// A folder move sets id and oldId from the FolderId pair, an item move from
					// the ItemId pair; the last one read wins in each field.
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
                else if (reader.IsStartElement() && reader.LocalName == "OldFolderId" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    // OldFolderId and OldItemId share the oldId field, so callers need a type test
                    // on OldId to tell a folder from an item.
                    oldId = new FolderId(reader, "OldFolderId");
                }
                else if (reader.IsStartElement() && reader.LocalName == "OldItemId" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    oldId = new ItemId(reader, "OldItemId");
                }
				else if (reader.IsStartElement() && reader.LocalName == "OldParentFolderId" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					oldParentFolderId = new FolderId(reader, "OldParentFolderId");
				}

				if(reader.LocalName == "MovedEvent" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					if (reader.NodeType == XmlNodeType.EndElement)
					{
						break;
					}

					// Without this break a self-closing MovedEvent would let the reader run on
					// into the following sibling elements.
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
        /// Gets the old ID of the modified sub-folder.
        /// </summary>
        public Id OldId
        {
            get
            {
                return oldId;
            }
        }

		/// <summary>
		/// Gets the old parent folder ID of the modified sub-folder. 
		/// </summary>
		public FolderId OldParentFolderId
		{
			get
			{
				return oldParentFolderId;
			}
		}
	}
}
