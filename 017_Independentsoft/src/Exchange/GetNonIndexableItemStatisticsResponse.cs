/*
 * Parses an XML response stream into a response object with the server version, result status,
 * message details and a list of non-indexable item statistics. Parse runs once from the internal
 * constructor, scanning forward and filling inherited status fields as their elements appear.
 * Statistic entries are collected only inside the Statistics element, by an inner loop that ends
 * at that element's closing tag.
 */
namespace Independentsoft.Exchange
{
	public class GetNonIndexableItemStatisticsResponse : Response
	{
		internal string messageCode;

		/// <summary>
		/// Starts empty, so Statistics never returns null; a response with no Statistics section
		/// leaves it empty.
		/// </summary>
		private System.Collections.Generic.IList<NonIndexableItemStatistic> statistics = new System.Collections.Generic.List<NonIndexableItemStatistic>();
		
		private GetNonIndexableItemStatisticsResponse()
		{
		}
		
		internal GetNonIndexableItemStatisticsResponse(System.IO.Stream stream)
		{
			Parse(stream);
		}
		
		private void Parse(System.IO.Stream stream)
		{
			System.Xml.XmlTextReader reader = new System.Xml.XmlTextReader(stream);
			// No resolver is set, so the reader does not load external resources the document
			// points to.
			reader.XmlResolver = null;
			
			while (reader.Read())
			{
				if (reader.IsStartElement() && reader.LocalName == "ServerVersionInfo" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					serverVersionInfo = new ServerVersionInfo(reader);
					continue;
				}
				
				if (reader.IsStartElement() && reader.LocalName == "ResponseMessage" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
				{
					string localValue = reader.GetAttribute("ResponseClass");
					
					if (localValue != null && localValue.Length > 0)
					{
						responseClass = Enums.GetResponseClass(localValue);
					}
					
					continue;
				}
				
				if (reader.IsStartElement() && reader.LocalName == "ResponseCode" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
				{
					responseCode = EnumUtil.ParseResponseCode(reader.ReadString());
					continue;
				}
				
				if (reader.IsStartElement() && reader.LocalName == "MessageText" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
				{
					message = reader.ReadString();
					continue;
				}
				
				if (reader.IsStartElement() && reader.LocalName == "MessageXml" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
				{
					string localValue = reader.ReadInnerXml();
					xmlMessage = localValue;
					continue;
				}
				
				if (reader.IsStartElement() && reader.LocalName == "MessageCode" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
				{
					messageCode = reader.ReadString();
					continue;
				}
				
				// The container is matched in the messages namespace while its entries below are
				// matched in the types namespace; an entry in any other namespace is skipped.
				if (reader.IsStartElement() && reader.LocalName == "Statistics" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
				{
					while (true)
					{
						if (reader.IsStartElement() && reader.LocalName == "NonIndexableItemStatistic" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
						{
							NonIndexableItemStatistic element = new NonIndexableItemStatistic(reader);
							statistics.Add(element);
						}
						
						// Ends on the Statistics end tag, or at once for a self-closing
						// <Statistics/>, which leaves the list empty.
						if (reader.LocalName == "Statistics" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages" && (reader.NodeType == System.Xml.XmlNodeType.EndElement || reader.IsEmptyElement))
						{
							break;
						}
						
						reader.Read();
					}
				}
			}
		}
		
		/// <summary>
		/// Returns the stored list itself rather than a copy, so caller edits persist.
		/// </summary>
		public System.Collections.Generic.IList<NonIndexableItemStatistic> Statistics
		{
			get
			{
				return statistics;
			}
		}
	}
}
