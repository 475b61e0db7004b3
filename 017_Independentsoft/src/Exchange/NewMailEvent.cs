using System;
using System.Xml;
using Independentsoft.Exchange;

namespace Independentsoft.Exchange
{
	/// <summary>
	/// Represents a new mail event.
	/// </summary>
	public class NewMailEvent : Event
	{
		private DateTime timeStamp;
		private Id itemId;
		private FolderId parentFolderId;

		/// <summary>
		/// Default constructor.
		/// </summary>
		public NewMailEvent()
		{
		}

		internal NewMailEvent(XmlTextReader reader)
		{
			Parse(reader);
		}

		/// <summary>
		/// Reads child elements until the closing NewMailEvent tag or an empty NewMailEvent element; each
		/// ReadString leaves the reader past the element it read, so the tests after it look at the
		/// next node.
		/// </summary>
		private void Parse(XmlTextReader reader)
		{
			string value = null;

			while (reader.IsStartElement())
			{
				// Watermark is stored in the inherited field of Event, not in a field of this
				// class.
				if (reader.LocalName == "Watermark" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					watermark = reader.ReadString();
				}
				else if (reader.IsStartElement())
				{
					if (reader.LocalName == "TimeStamp" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
					{
						value = reader.ReadString();
						timeStamp = Util.ParseDateTime(value);
					}
					else if (reader.IsStartElement())
					{
						if (reader.LocalName == "ItemId" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
						{
							itemId = new ItemId(reader, "ItemId");
						}
						else if (reader.IsStartElement())
						{
							if (reader.LocalName == "FolderId" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
							{
								// A FolderId child is stored in the same field as ItemId, so
								// whichever of the two comes last is what Id returns.
								itemId = new FolderId(reader, "FolderId");
							}
							else if (reader.IsStartElement())
							{
								if (reader.LocalName == "ParentFolderId" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
								{
									parentFolderId = new FolderId(reader, "ParentFolderId");
								}
							}
						}
					}
				}

				// Without this end-tag check the loop would run on into the parent's siblings
				// while they are still start elements.
				if (reader.LocalName == "NewMailEvent" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types" && reader.NodeType == XmlNodeType.EndElement)
				{
					break;
				}
				else if (reader.IsEmptyElement && reader.LocalName == "NewMailEvent" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					break;
				}
				else
				{
					reader.Read();
				}
			}
		}

		/// <summary>
		/// Gets the time stamp.
		/// </summary>
		public DateTime TimeStamp
		{
			get{ return timeStamp; }
		}

		/// <summary>
		/// Gets the item ID.
		/// </summary>
		public Id Id
		{
			get{ return itemId; }
		}

		/// <summary>
		/// Gets the parent folder ID.
		/// </summary>
		public FolderId ParentFolderId
		{
			get{ return parentFolderId; }
		}
	}
}
