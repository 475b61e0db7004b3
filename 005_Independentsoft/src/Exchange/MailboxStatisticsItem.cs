using System;
using System.Xml;

namespace Independentsoft.Exchange
{
	/// <summary>
	/// Represents mailbox statistics information.
	/// </summary>
	public class MailboxStatisticsItem
	{
		private string mailboxId;
		private string displayName;
		private int itemCount;
		private long size;
		
		/// <summary>
		/// Initializes a new instance of the MailboxStatisticsItem class.
		/// </summary>
		public MailboxStatisticsItem()
		{
		}

		internal MailboxStatisticsItem(XmlTextReader reader)
		{
			Load(reader);			
		}

		/// <summary>
		/// Reads forward from the current node until the end of the MailboxStatisticsItem element,
		/// or until that element turns out to be empty. Only known child elements in the types
		/// namespace are taken, and all others are passed over.
		/// </summary>
		private void Load(XmlTextReader reader)
		{
			while(true)
			{
				if (reader.IsStartElement() && reader.LocalName == "Id" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{					
					mailboxId= reader.ReadString();
				}
				else if (reader.IsStartElement() && reader.LocalName == "DisplayName" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{	
					displayName = reader.ReadString();

				}
				else if (reader.IsStartElement() && reader.LocalName == "ItemCount" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{	
					string val = reader.ReadString();
					
					if (val != null && val.Length>0)
					{
						// This parse has no culture argument, so it uses the current culture. A
						// value that does not parse, or that exceeds Int32, throws out of the
						// constructor. An empty element leaves the field at 0.
						itemCount = Int32.Parse(val);
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "Size" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{	
					string val = reader.ReadString();
					
					if (val != null && val.Length>0)
					{
						// Size is held as Int64, so a mailbox larger than about 2 GB
						// (Int32.MaxValue bytes) is read as it is.
						size = Int64.Parse(val);
					}
				}
				
				// The end test runs after a child has been read, so the loop stops on the closing
				// tag or on a self-closing item element without reading past it.
				if (reader.LocalName == "MailboxStatisticsItem" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{					
					if(reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement)
					{
						break;
					}
				}

				reader.Read();
			}
		}
		
		/// <summary>
		/// Falls back to the type name when no DisplayName was present in the response.
		/// </summary>
		public override string ToString()
		{
			if (displayName != null)
			{
				return displayName;
			}
			return base.ToString();
		}
		
		/// <summary>
		/// Gets a mailbox identifier.
		/// </summary>
		public string MailboxId
		{
			get
			{
				return mailboxId;
			}
		}

		/// <summary>
		/// Gets a display name of the mailbox.
		/// </summary>
		public string DisplayName
		{
			get
			{
				return displayName;
			}
		}

		/// <summary>
		/// Gets the number of items in the mailbox.
		/// </summary>
		public int ItemCount
		{
			get
			{
				return itemCount;
			}
		}

		/// <summary>
		/// Gets the total size in bytes of all the items in the mailbox.
		/// </summary>
		public long Size
		{
			get
			{
				return size;
			}
		}
	}
}
