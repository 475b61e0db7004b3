using System;
using System.Collections.Generic;
using System.Security;
using System.Globalization;

namespace Independentsoft.Exchange
{
    /// <summary>
    /// Contains mailbox statistics by keywords.
    /// </summary>
    public class MailboxStatisticsByKeywords
    {
        private IList<UserMailbox> mailboxes = new List<UserMailbox>();
        private IList<string> keywords = new List<string>();
        private string language;
        private IList<string> senders = new List<string>();
        private IList<string> recipients = new List<string>();
        private DateTime fromDate;
        private DateTime toDate;
        private IList<SearchItemKind> messageTypes = new List<SearchItemKind>();
        private bool searchDumpster;
        private bool includePersonalArchive;
        private bool includeUnsearchableItems;

        /// <summary>
        /// Empty constructor of MailboxStatisticsByKeywords class.
        /// </summary>
        public MailboxStatisticsByKeywords()
        {
                
        }

        internal string ToXml()
        {
            string xml = "<tns:MailboxesToSearch>";

            for (int i = 0; i < mailboxes.Count; i++)
            {
                // Each mailbox writes its own element; an empty list gives an empty
                // MailboxesToSearch element.
                xml += mailboxes[i].ToXml();
            }

            xml += "</tns:MailboxesToSearch><tns:SearchQuery><tns:Keywords><tns:KeywordString>";

            for (int i = 0; i < keywords.Count; i++)
            {
                if (keywords[i] != null)
                {
                    // Every keyword is wrapped in escaped double quotes and joined with no
                    // separator, so "a" and "b" give "a""b" inside one KeywordString; null entries
                    // are skipped.
                    xml += "&quot;" + SecurityElement.Escape(keywords[i]) + "&quot;";
                }
            }

            xml += "</tns:KeywordString>";

            if (language != null)
            {
                xml += "<tns:Language>" + SecurityElement.Escape(language) + "</tns:Language>";
            }

            // The null check is for safety only, because the list is never replaced; Senders is
            // written only when the list has entries, even if they are all null.
            if (senders != null && senders.Count > 0)
            {
                xml += "<tns:Senders>";

                for (int i = 0; i < senders.Count; i++)
                {
                    if (senders[i] != null)
                    {
                        xml += "<t:EmailAddressString>" + SecurityElement.Escape(senders[i]) + "</t:EmailAddressString>";
                    }
                }

                xml += "</tns:Senders>";
            }

            if (recipients != null && recipients.Count > 0)
            {
                xml += "<tns:Recipients>";

                for (int i = 0; i < recipients.Count; i++)
                {
                    if (recipients[i] != null)
                    {
                        xml += "<t:EmailAddressString>" + SecurityElement.Escape(recipients[i]) + "</t:EmailAddressString>";
                    }
                }

                xml += "</tns:Recipients>";
            }

            // DateTime.MinValue means unset. The Start element also opens ReceivedDateRange, which
            // only the End branch closes, so a FromDate with no ToDate, or the reverse, gives
            // unbalanced markup.
            if (fromDate.CompareTo(DateTime.MinValue) > 0)
            {
                // Local or unspecified times are converted to UTC and written with milliseconds
                // and a Z suffix, for example 2020-01-02T03:04:05.000Z.
                xml += "<tns:ReceivedDateRange><tns:Start>" + fromDate.ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ss.fffZ", System.Globalization.CultureInfo.InvariantCulture) + "</tns:Start>";
            }

            if (toDate.CompareTo(DateTime.MinValue) > 0)
            {
                xml += "<tns:End>" + toDate.ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ss.fffZ", System.Globalization.CultureInfo.InvariantCulture) + "</tns:End></tns:ReceivedDateRange>";
            }

            if (messageTypes != null && messageTypes.Count > 0)
            {
                xml += "<tns:MessageTypes>";

                for (int i = 0; i < messageTypes.Count; i++)
                {
                    // Item kinds go through the enum converter, which is not escaped.
                    xml = xml + "<tns:MessageType>" + EnumUtil.ToString(messageTypes[i]) + "</tns:MessageType>";
                }

                xml += "</tns:MessageTypes>";
            }

            // False values are left out of the output instead of being written as false.
            if (searchDumpster)
            {
                xml += "<tns:SearchDumpster>true</tns:SearchDumpster>";
            }

            if (includePersonalArchive)
            {
                xml += "<tns:IncludePersonalArchive>true</tns:IncludePersonalArchive>";
            }

            if (includeUnsearchableItems)
            {
                xml += "<tns:IncludeUnsearchableItems>true</tns:IncludeUnsearchableItems>";
            }

            return xml;
        }

        /// <summary>
        /// Gets a list of UserMailbox objects.
        /// </summary>
        public IList<UserMailbox> Mailboxes
        {
            get { return mailboxes; }
        }

        /// <summary>
        /// Gets a list of keywords to use when searching the mailboxes.
        /// </summary>
        public IList<string> Keywords
        {
            get { return keywords; }
        }

        /// <summary>
        /// Gets or sets the language in which keywords must be parsed.
        /// </summary>
        public string Language
        {
            get { return language; }
            set { language = value; }
        }

        /// <summary>
        /// Gets a list of sender of the email messages.
        /// </summary>
        public IList<string> Senders
        {
            get { return senders; }
        }

        /// <summary>
        /// Gets a list of recipiens of the email messages.
        /// </summary>
        public IList<string> Recipients
        {
            get { return recipients; }
        }

        /// <summary>
        /// Gets or sets the start date to search or DateTime.MinValue if this property is not set.
        /// </summary>
        public DateTime FromDate
        {
            get { return fromDate; }
            set { fromDate = value; }
        }

        /// <summary>
        /// Gets or sets the end date to search or DateTime.MinValue if this property is not set.
        /// </summary>
        public DateTime ToDate
        {
            get { return toDate; }
            set { toDate = value; }
        }

        /// <summary>
        /// Gets the list of message types to search.
        /// </summary>
        public IList<SearchItemKind> MessageTypes
        {
            get { return messageTypes; }
        }

        /// <summary>
        /// Gets or sets if also search the recoverable items folder. This property is false if is not set.
        /// </summary>
        public bool SearchDumpster
        {
            get { return searchDumpster; }
            set { searchDumpster = value; }
        }

        /// <summary>
        /// Gets or sets if also search personal arhives. This property is false if is not set.
        /// </summary>
        public bool IncludePersonalArchive
        {
            get { return includePersonalArchive; }
            set { includePersonalArchive = value; }
        }

        /// <summary>
        /// Gets or sets if search discovery should include the search of items that cannot be indexed. This property is false if is not set.
        /// </summary>
        public bool IncludeUnsearchableItems
        {
            get { return includeUnsearchableItems; }
            set { includeUnsearchableItems = value; }
        }
    }
}
