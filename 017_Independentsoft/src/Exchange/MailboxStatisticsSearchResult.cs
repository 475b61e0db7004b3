/*
 * Builds a mailbox statistics search result from an XML reader positioned at a Result element. The
 * internal constructor hands the reader to Parse, which walks forward node by node and passes
 * UserMailbox and KeywordStatisticsSearchResult child elements to those types' own reader
 * constructors. The public constructor leaves both fields null.
 */
using System.Xml;


namespace Independentsoft.Exchange
{	
	///	<summary>	
	///	Represents a mailbox statistics search result.	
	///	</summary>	
	public class MailboxStatisticsSearchResult 
	{	
		UserMailbox userMailbox;
        KeywordStatisticsSearchResult keywordStatisticsSearchResult;

        
        ///	<summary>	
		///	Creates a new MailboxStatisticsSearchResult.	
		///	</summary>	
		public MailboxStatisticsSearchResult()
		{			
		}		

        internal MailboxStatisticsSearchResult(XmlTextReader reader)
		{			
			Parse(reader);
		}

		void Parse( XmlTextReader reader)
		{	
            while (true)
			{				
                if(reader.IsStartElement() && reader.LocalName == Constants.UserMailbox && reader.NamespaceURI == Constants.Types)
                {
                    // If several UserMailbox elements appear, each one overwrites the last, so
                    // only the final one is kept.
                    userMailbox = new UserMailbox(reader);
                }	
                else if(reader.IsStartElement() && reader.LocalName == Constants.KeywordStatisticsSearchResult && reader.NamespaceURI == Constants.Types)
                {
                    keywordStatisticsSearchResult = new KeywordStatisticsSearchResult(reader);
                }

                // This check runs after any child parsing, and it stops on the closing Result tag
                // or at once on an empty Result element.
                if(reader.LocalName == Constants.Result && reader.NamespaceURI == Constants.Types && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                {
                    break;
                }
		
                // Advancing only after the end check leaves the reader on the Result node when the
                // loop exits.
                reader.Read();
			}		
		}        

        ///	<summary>	
        ///	Gets a UserMailbox object specifying the mailbox information.
        ///	</summary>	
        public UserMailbox UserMailbox
        {
            get
            {
                return userMailbox;
            }
        }
        //----------------------------------------------
        ///	<summary>	
        ///	Gets the keyword statistics search result.
        ///	</summary>	
        public KeywordStatisticsSearchResult KeywordStatisticsSearchResult
        {
            get
            {
                return keywordStatisticsSearchResult;
            }
        }
        //----------------------------------------------
    }
}
