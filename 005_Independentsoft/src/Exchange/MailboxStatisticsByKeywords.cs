/*
 * Holds keyword-search settings and turns them into an XML request fragment of m: and t: prefixed
 * elements. Callers fill the get-only lists in place and set the scalar properties, then call
 * ToString, which reads every field once and appends elements in a fixed order. Mailboxes and the
 * query string are always written. Every other element appears only when its list is non-empty,
 * its string is non-null, its date is past DateTime.MinValue, or its flag is true.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Independentsoft.Exchange
{
	/// <summary>
	/// MailboxStatisticsByKeywords
	/// </summary> 
	public class MailboxStatisticsByKeywords
	{
		/// <summary>
		/// Created once and never replaced, so the list properties below hand out these same
		/// instances.
		/// </summary>
		private IList<UserMailbox> mailboxes = new List<UserMailbox>();
		private IList<string> keywords = new List<string>();
        private string language;
		private IList<string> senders = new List<string>();		
		private IList<string> recipients = new List<string>();
		/// <summary>
		/// The default value equals DateTime.MinValue, which ToString treats as "no bound".
		/// </summary>
		private DateTime fromDate = new DateTime();
		private DateTime toDate = new DateTime();
		private IList<SearchItemKind> messageTypes = new List<SearchItemKind>();
		private bool searchDumpster;
		private bool includeUnsearchableItems;
		private bool includePersonalArchive;

		public MailboxStatisticsByKeywords()
		{
		}

		/// <summary>
		/// Builds the fragment by string concatenation. It is declared internal and without
		/// override, so a call through an object-typed reference runs the base ToString instead.
		/// </summary>
		internal string ToString()
		{
			string val = "";
			
            val += "<m:GetSearchableMailboxes>";
            
            for (int i = 0; i < mailboxes.Count; i++)
            {
                val += mailboxes[i].ToString();
			}

            val += "</m:GetSearchableMailboxes>";
			            
			val += "<t:SearchQueryString>";
			           
			// Each non-null keyword is XML-encoded and put in its own CDATA section, with no
			// separator between them; keywords "a" and "b" give "<![CDATA[a]]><![CDATA[b]]>",
			// which reads as "ab". Null entries are skipped.
			for (int k = 0; k < keywords.Count; k++)
			{
				if (keywords[k] != null)
				{
                    val += "<![CDATA[" + Utils.EncodeXml(keywords[k]) + "]]>";
				}
			}
           
            val += "</t:SearchQueryString>";
           
			if (language != null)
			{
             
                val += "<m:Language>" + Utils.EncodeXml(language) + "</m:Language>";
     
            }

			// The wrapper is written whenever the list has entries, so a list holding only nulls
			// produces an empty SenderQueryStrings element. The recipients block below follows the
			// same rule.
			if (senders != null && senders.Count>0)
			{
                val += "<t:SenderQueryStrings>";

				for (int i = 0; i < senders.Count; i++)
				{
					if (senders[i] != null)
					{
                        val += "<t:SenderQueryString><![CDATA[" + Utils.EncodeXml(senders[i]) + "]]></t:SenderQueryString>";
                    
					}
				}

                val += "</t:SenderQueryStrings>";               
			}

			if (recipients != null && recipients.Count>0)
			{
                
                val += "<t:RecipientQueryStrings>";
               
                for (int i = 0; i < recipients.Count; i++)
				{
					if (recipients[i] != null)
					{
						val += "<t:RecipientQueryString><![CDATA[" + Utils.EncodeXml(recipients[i]) + "]]></t:RecipientQueryString>";
                    }
				}

                val += "</t:RecipientQueryStrings>";
               
            }

			// Converts to UTC before formatting with a literal Z. A value whose Kind is
			// Unspecified is treated as local time by ToUniversalTime.
			if (fromDate.CompareTo(DateTime.MinValue)>0)
			{
				val += "<t:SentDateRangeFrom>" + fromDate.ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ssZ", CultureInfo.InvariantCulture) + "</t:SentDateRangeFrom>";
			}

			if (toDate.CompareTo(DateTime.MinValue)>0)
			{
				val += "<t:SentDateRangeTo>" + toDate.ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ssZ", CultureInfo.InvariantCulture) + "</t:SentDateRangeTo>";
			}	 			

			// Each kind is turned into its element text by EnumValues.GetSearchItemKindValue.
			if(messageTypes != null && messageTypes.Count>0)
			{
                
                val += "<t:ItemTypes>";
               
                for (int i = 0; i < messageTypes.Count; i++)
				{
                    val += "<t:ItemType>" + EnumValues.GetSearchItemKindValue(messageTypes[i]) + "</t:ItemType>";
                   
				}
                
                val += "</t:ItemTypes>";
                               
            }

			// These flags are written only when true, so false and "not set" produce the same
			// output.
			if (searchDumpster)
			{
                val += "<t:SearchDumpsterOnly>true</t:SearchDumpsterOnly>";
               
            }

			if (includePersonalArchive)
			{
                val += "<t:IncludePersonalArchive>true</t:IncludePersonalArchive>";
              
            }

			if (includeUnsearchableItems)
			{
                val += "<t:IncludeUnsearchableItems>true</t:IncludeUnsearchableItems>";
                             
            }
			
			return val;
		}
	
		/// <summary>
		/// This property and the other list properties have no setter; callers change the returned
		/// list, and ToString reads it later.
		/// </summary>
		public IList<UserMailbox> Mailboxes
		{
			get
			{
				return mailboxes;
			}
		}
		
		public IList<string> Keywords
		{
			get
			{
				return keywords;
			}
		}

        public string Language
        {
            get
            {
                return language;
            }
            set
            {
                language = value;
            }
        }
		
		public IList<string> Senders
		{
			get
			{
				return senders;
			}
		}

		public IList<string> Recipients
		{
			get
			{
				return recipients;
			}
		}
		
		public DateTime FromDate
		{
			get
			{
				return fromDate;
			}
			set
			{
				fromDate = value;
			}
		}

		public DateTime ToDate
		{
			get
			{
				return toDate;
			}
			set
			{
				toDate = value;
			}
		}

		public IList<SearchItemKind> MessageTypes
		{
			get
			{
				return messageTypes;
			}
		}

		public bool SearchDumpster
		{
			get
			{
				return searchDumpster;
			}
			set
			{
				searchDumpster = value;
			}
		}
		
		public bool IncludePersonalArchive
		{
			get
			{
				return includePersonalArchive;
			}
			set
			{
				includePersonalArchive = value;
			}
		}

		public bool IncludeUnsearchableItems
		{
			get
			{
				return includeUnsearchableItems;
			}
			set
			{
				includeUnsearchableItems = value;
			}
		}
	}
}
