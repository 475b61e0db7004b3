using System.Xml;

namespace Independentsoft.Exchange
{
	/// <summary>
	/// Represents mailbox statistics search result.
	/// </summary>
	public class MailboxStatisticsSearchResult
	{
		private UserMailbox userMailbox;
        private KeywordStatisticsSearchResult keywordStatisticsSearchResult;        
        
        /// <summary>
		/// Initializes a new instance of the MailboxStatisticsSearchResult class.
		/// </summary>
		public MailboxStatisticsSearchResult()
		{	
		
		}

        internal MailboxStatisticsSearchResult(XmlTextReader reader)
		{
			Load(reader);
		}

        /// <summary>
        /// Reads until the end of the KeywordStatisticsSearchResult element, although this class is
        /// named MailboxStatisticsSearchResult. The nested readers for Mailbox and KeywordStats
        /// advance the shared reader themselves.
        /// </summary>
        private void Load(XmlTextReader reader)
		{			
			while(true)
			{
				if (reader.IsStartElement() && reader.LocalName == "Mailbox" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{					
					userMailbox = new UserMailbox(reader);
				}				
				else if (reader.IsStartElement() && reader.LocalName == "KeywordStats" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{	
					keywordStatisticsSearchResult = new KeywordStatisticsSearchResult(reader);
				}				

				// An empty KeywordStatisticsSearchResult element ends the loop at once, leaving
				// both properties null.
				if (reader.LocalName == "KeywordStatisticsSearchResult" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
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
		/// Gets the user's properties and search result for a given user. 
		/// </summary>
		public UserMailbox UserMailbox
		{
			get
			{
				return userMailbox;
			}
		}


        /// <summary>
		/// Gets the results of keyword-based search in the specified user's mailbox.
		/// </summary>
		public KeywordStatisticsSearchResult KeywordStatisticsSearchResult
		{
			get
			{
				return keywordStatisticsSearchResult;
			}
		}
	}
}
