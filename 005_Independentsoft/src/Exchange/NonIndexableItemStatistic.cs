/*
 * Reads one NonIndexableItemStatistic element from an XML reader into a mailbox name, a 64-bit
 * item count and an error message, all exposed read-only. The reader advances node by node, child
 * elements are matched by local name in the types namespace, and parsing stops on the closing or
 * self-closing NonIndexableItemStatistic tag.
 */
using System.Xml;

namespace Independentsoft.Exchange
{
	/// <summary>
	/// Represents a non-indexable item statistic.
	/// </summary>

    public class NonIndexableItemStatistic
	{
		private string mailbox;
		private long itemCount;
        private string errorMessage;

		/// <summary>
		/// Initializes a new instance of the NonIndexableItemStatistic class.
		/// </summary>

		public NonIndexableItemStatistic()
		{
		}

		internal NonIndexableItemStatistic(XmlTextReader reader)
		{	
			Parse(reader);
		}

		private void Parse(XmlTextReader reader)
		{
			do 
			{		
				if (reader.IsStartElement())
				{
					if(reader.LocalName == "Mailbox" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")	
					{
						mailbox = reader.ReadString();
					}
					else if(reader.LocalName == "ItemCount" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
					{
						string tmp = reader.ReadString();
						// An empty ItemCount leaves the count at zero; long.Parse throws on
						// non-numeric text or on values past Int64 range.
						if(tmp != null && tmp.Length > 0)
						{
							itemCount = long.Parse(tmp);
						}
					}
					else if(reader.LocalName == "ErrorMessage" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
					{
						errorMessage = reader.ReadString();
					}
				}
						
				// When the reader starts on a self-closing wrapper, the loop ends on its first
				// pass and leaves all three fields at their defaults.
				if(reader.LocalName == "NonIndexableItemStatistic" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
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
		/// Gets mailbox.
		/// </summary>
        public string Mailbox
		{
			get 
			{
				return mailbox;
			}
		}

		/// <summary>
		/// Gets item count.
		/// </summary>
		public long ItemCount
		{
			get 
			{
				return itemCount;
			}
		}

		/// <summary>
		/// Gets error message.
		/// </summary>
		public string ErrorMessage
		{
			get 
			{
				return errorMessage;
			}
		}
	}
}
