using System.Xml;
using Independentsoft.Exchange;

namespace Independentsoft.Exchange
{
	/// <summary>
	/// Provides an element to count the number of non-indexable items found for a given mailbox, as well as the error messages associated with those items.
	/// </summary>
	public class NonIndexableItemStatistic
	{
		private string mailbox;
		private long itemCount;
		private string errorMessage;

		/// <summary>
		/// Default constructor.
		/// </summary>
		public NonIndexableItemStatistic()
		{
		}

		internal NonIndexableItemStatistic(XmlTextReader reader)
		{
			Parse(reader);
		}

		/// <summary>
		/// Reads child elements until the closing NonIndexableItemStatistic tag or an empty
		/// element.
		/// </summary>
		private void Parse(XmlTextReader reader)
		{
			while (reader.IsStartElement())
			{
				if (reader.LocalName == "Mailbox" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					mailbox = reader.ReadString();
				}			
				else if (reader.IsStartElement())
				{
					if (reader.LocalName == "ItemCount" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
					{
						string value = reader.ReadString();

						// A missing or empty ItemCount leaves the count at zero; long.Parse uses
						// the current culture and throws on non-numeric or out-of-range text.
						if(value != null && value.Length > 0)
						{
							itemCount = long.Parse(value);
						}
					}
					else if (reader.IsStartElement())
					{
						if (reader.LocalName == "ErrorMessage" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
						{
							errorMessage = reader.ReadString();
						}
					}
				}


				// Stops at this element's own end tag so the caller can carry on with the next
				// sibling.
				if (reader.LocalName == "NonIndexableItemStatistic" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types" && reader.NodeType == XmlNodeType.EndElement)
				{
					break;
				}
				else if (reader.IsEmptyElement)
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
		/// Gets the mailbox.
		/// </summary>
		public string Mailbox
		{
			get{ return mailbox; }
		}

		/// <summary>
		/// Gets the item count.
		/// </summary>
		public long ItemCount
		{
			get{ return itemCount; }
		}

		/// <summary>
		/// Gets the error message.
		/// </summary>
		public string ErrorMessage
		{
			get{ return errorMessage; }
		}
	}
}
