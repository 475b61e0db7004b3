/*
 * Builds a new-mail notification from an XML reader that starts on its NewMailEvent element. It
 * walks forward node by node and picks out the watermark, the time stamp, the identifier of the
 * new item or folder, and the parent folder. Parsing stops on the closing or self-closing
 * NewMailEvent tag in the types namespace and leaves the reader on that tag for the caller. The
 * values are then read-only through the properties.
 */
using System;
using System.Xml;

namespace Independentsoft.Exchange
{
	/// <summary>
	/// Represents a new mail event.
	/// </summary>

	public class NewMailEvent : Event
	{
		private DateTime timeStamp;
        /// <summary>
        /// Holds either a FolderId or an ItemId; if both elements occur, the one read last wins.
        /// </summary>
        private Id id;
		private FolderId parentFolderId;

		/// <summary>
		/// Initializes a new instance of the NewMailEvent class.
		/// </summary>

		public NewMailEvent()
		{
		}

		internal NewMailEvent(XmlTextReader reader)
		{	
			Parse(reader);
		}

		private void Parse(XmlTextReader reader)
		{
			do 
			{		
				if (reader.IsStartElement())
				{
					if(reader.LocalName == "Watermark" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
					{
						// Stored in the watermark field inherited from Event, since this class
						// declares none.
						watermark = reader.ReadString();
					}

					else if(reader.LocalName == "TimeStamp" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")	
					{
						string tmp = reader.ReadString();
						timeStamp = Utility.ParseDateTime(tmp);
					}
						    
					else if(reader.LocalName == "FolderId" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
					{
						id = new FolderId(reader, "FolderId");
					}
				    	    
					else if(reader.LocalName == "ItemId" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
					{
						id = new ItemId(reader, "ItemId");
					}
				    	    
					else if(reader.LocalName == "ParentFolderId" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
					{
						parentFolderId = new FolderId(reader, "ParentFolderId");
					}
				}
				
				// An empty wrapper such as <t:NewMailEvent/> ends parsing on the first pass;
				// otherwise the loop runs until the matching end tag.
				if(reader.LocalName == "NewMailEvent" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					if(reader.NodeType == XmlNodeType.EndElement)
					{
						break;
					}
					else if(reader.IsEmptyElement)
					{
						break;
					}
				}
				
				reader.Read();
			}while(true);
		}

		/// <summary>
		/// Gets time stamp.
		/// </summary>
        public DateTime TimeStamp
		{
			get 
			{
				return timeStamp;
			}
		}

		/// <summary>
		/// Gets Id.
		/// </summary>
		public Id Id
		{
			get 
			{
				return id;
			}
		}

		/// <summary>
		/// Gets parent folder Id.
		/// </summary>
		public FolderId ParentFolderId
		{
			get 
			{
				return parentFolderId;
			}
		}
	}
}
