using System;

namespace Independentsoft.Email.Imap
{
    /// <summary>
    /// Search
    /// </summary>
	public class SearchCriteria
    {
        private System.Globalization.CultureInfo culture = new System.Globalization.CultureInfo("en-US");
        private string criteria = "";
        private string charSet = "UTF-8";

        private bool all;
        private bool answered;
        private string bcc;
        private DateTime before;
        private string body;
        private string cc;
        private bool deleted;
        private bool draft;
        private bool flagged;
        private string from;
        private string header;
        private string keyword;
        private int larger;
        private bool newMails;
        private bool old;
        private DateTime on;
        private bool recent;
        private bool seen;
        private DateTime sentBefore;
        private DateTime sentOn;
        private DateTime sentSince;
        private DateTime since;
        private int smaller;
        private string subject;
        private string text;
        private string to;
        private int uid;
        private bool unanswered;
        private bool undeleted;
        private bool undraft;
        private bool unflagged;
        private string unkeyword;
        private bool unseen;
        
        /// <summary>
        /// Constructs a empty SearchCriteria instance.
        /// </summary>
        public SearchCriteria()
        {
        }

        /// <summary>
        /// Specifies a searching key.
        /// </summary>
        /// <param name="searchKey">A searching key.</param>
        public void Add(string searchKey)
        {
            // Keys that start with SearchKey.NOT are appended like any other key: in IMAP, NOT
            // negates the one key that follows it, so the key to negate is added after the NOT
            // key. Example: with "SEEN " already present, adding "NOT" and then DELETED gives
            // "SEEN NOT DELETED ".
            if (searchKey.StartsWith(SearchKey.NOT))
            {
                criteria = criteria + searchKey + " ";
            }
            else
            {
                // Every key is followed by one space, so the text always ends in whitespace until
                // ToString trims it.
                criteria = criteria + searchKey + " ";
            }
        }

        /// <summary>
        /// Specifies a logical searching operator.
        /// </summary>
        /// <param name="logicalOperator">A logical searching operator.</param>
        public void Add(LogicalOperator logicalOperator)
        {
            // Any LogicalOperator value other than AND or OR falls through the switch and leaves
            // the criteria unchanged.
            switch (logicalOperator)
            {
                case LogicalOperator.AND:
                    {
                        criteria += SearchKey.AND + " ";
                        break;
                    }
                case LogicalOperator.OR:
                    {
                        criteria += SearchKey.OR + " ";
                        break;
                    }
            }
        }

        /// <inheritdoc/>
        public override string ToString()
        {
            // Only leading and trailing whitespace is removed; the double spaces inside, left by
            // setters that add their own trailing space before Add adds another, stay in the
            // result.
            return criteria.Trim();
        }

        /// <summary>
        /// Backslash must be doubled before quotes are escaped; reversing the order would double
        /// the backslash inserted in front of each quote. Example: a"b becomes a\"b, and a\b
        /// becomes a\\b. Carriage returns and line feeds are removed rather than escaped so a value
        /// can never break the command across lines.
        /// </summary>
        private static string Escape(string value)
        {
            return value.Replace("\\", "\\\\").Replace("\"", "\\\"").Replace("\r", "").Replace("\n", "");
        }

        /// <summary>
        /// Gets or sets a server must searching program support the named character set. The default setting is UTF-8.
        /// </summary>
        public string CharSet
        {
            set
            {
                // Null and empty values are ignored, so the default UTF-8 stays in place and no
                // CHARSET key is added.
                if (value == null)
                {
                    return;
                }
                else if (value.Length == 0)
                {
                    return;
                }
                else
                {
                    charSet = value;
                    // The CHARSET key is put in front of the criteria, so it appears before any
                    // keys that were set before it.
                    criteria = SearchKey.CHARSET + " \"" + Escape(value) + "\" " + criteria;
                }
            }
            get
            {
                return charSet;
            }
        }

        /// <summary>
        /// Gets or sets whether all messages in the mailbox are selected. 
        /// </summary>
        /// <remarks>Since all messages satisfy this criteria, this results 
        /// in a list of all messages in the mailbox.  
        /// When evaluated by the server, the keyword ALL means "all messages 
        /// in the mailbox". Other uses of "all" elsewhere in this syntax 
        /// specification refers to all messages in the SEARCH result set.
        /// </remarks>
        public bool All
        {
            // Only true adds a key; setting false does nothing and does not clear a key added
            // earlier, so the getter can stay true once set. The other flag setters follow the
            // same rule.
            set
            {
                if (value == true)
                {
                    all = value;
                    Add(SearchKey.ALL);
                }
            }
            get
            {
                return all;
            }
        }

        /// <summary>
        /// Gets or sets whether messages with the \Answered flag set are selected. 
        /// </summary>
        public bool Answered
        {
            set
            {
                if (value == true)
                {
                    answered = value;
                    Add(SearchKey.ANSWERED);
                }
            }
            get
            {
                return answered;
            }
        }

        /// <summary>
        /// Gets or sets a bcc header contains the specified string; it is a convenient 
        /// in searching only the BCC header.   
        /// </summary>
        public string Bcc
        {
            // Null and empty strings are ignored, leaving both the field and the criteria
            // unchanged; every string setter in this class does the same.
            set
            {
                if (value == null)
                {
                    return;
                }
                else if (value.Length == 0)
                {
                    return;
                }
                else
                {
                    bcc = value;
                    // The value is escaped and quoted so spaces and quotes in it stay inside one
                    // search argument.
                    Add(SearchKey.BCC + " \"" + Escape(value) + "\" ");
                }
            }
            get
            {
                return bcc;
            }
        }

        /// <summary>
        /// Gets or sets the messages which are before the specified date.  
        /// </summary>
        public DateTime Before
        {
            // Every assignment appends a new BEFORE key, so setting the property twice leaves two
            // date conditions in the criteria; only the getter reflects the last value. The other
            // date and size setters behave the same way.
            set
            {
                before = value;
                // The date is formatted with the fixed en-US culture so the month is always an
                // English abbreviation whatever the current culture. Example: 5 March 2024 becomes
                // "05-Mar-2024". The time of day is dropped.
                Add(SearchKey.BEFORE + " " + value.ToString("dd-MMM-yyyy", culture)); ;
            }
            get
            {
                return before;
            }
        }

        /// <summary>
        /// Gets or sets the body contains the specified string.  
        /// </summary>
        public string Body
        {
            set
            {
                if (value == null)
                {
                    return;
                }
                else if (value.Length == 0)
                {
                    return;
                }
                else
                {
                    body = value;
                    Add(SearchKey.BODY + " \"" + Escape(value) + "\" ");
                }
            }
            get
            {
                return body;
            }
        }

        /// <summary>
        /// Gets or sets the Cc header contains the specified string. 
        /// </summary>
        public string Cc
        {
            set
            {
                if (value == null)
                {
                    return;
                }
                else if (value.Length == 0)
                {
                    return;
                }
                else
                {
                    cc = value;
                    Add(SearchKey.CC + " \"" + Escape(value) + "\" ");
                }
            }
            get
            {
                return cc;
            }
        }

        /// <summary>
        /// Gets or sets whether messages with the \Deleted flag set are selected.
        /// </summary>
        public bool Deleted
        {
            set
            {
                if (value == true)
                {
                    deleted = value;
                    Add(SearchKey.DELETED);
                }
            }
            get
            {
                return deleted;
            }
        }

        /// <summary>
        /// Gets or sets whether messages with the \Draft flag set are selected.
        /// </summary>
        public bool Draft
        {
            set
            {
                if (value == true)
                {
                    draft = value;
                    Add(SearchKey.DRAFT);
                }
            }
            get
            {
                return draft;
            }
        }

        /// <summary>
        /// Gets or sets whether messages with the \Flagged flag set are selected.
        /// </summary>
        public bool Flagged
        {
            set
            {
                if (value == true)
                {
                    flagged = value;
                    Add(SearchKey.FLAGGED);
                }
            }
            get
            {
                return flagged;
            }
        }

        /// <summary>
        /// Gets or sets the From header contains the specified string.
        /// </summary>
        public string From
        {
            set
            {
                if (value == null)
                {
                    return;
                }
                else if (value.Length == 0)
                {
                    return;
                }
                else
                {
                    from = value;
                    Add(SearchKey.FROM + " \"" + Escape(value) + "\" ");
                }
            }
            get
            {
                return from;
            }
        }

        /// <summary>
        /// Gets or sets the message has a header with the specified field-name and the field-value contains the specified string.
        /// </summary>
        public string Header
        {
            set
            {
                if (value == null)
                {
                    return;
                }
                else if (value.Length == 0)
                {
                    return;
                }
                else
                {
                    header = value;
                    // The value is split at the first colon or space, neither of which a field
                    // name may hold, into the field name and the text to search for, sent as two
                    // separate arguments.
                    int split = value.IndexOfAny(new char[] { ':', ' ' });
                    string fieldName = split < 0 ? value : value.Substring(0, split);
                    string fieldValue = split < 0 ? "" : value.Substring(split + 1).Trim();
                    Add(SearchKey.HEADER + " \"" + Escape(fieldName.Trim()) + "\" \"" + Escape(fieldValue) + "\" ");
                }
            }
            get
            {
                return header;
            }
        }

        /// <summary>
        /// Gets or sets the message has the specified keyword set.
        /// </summary>
        public string Keyword
        {
            set
            {
                if (value == null)
                {
                    return;
                }
                else if (value.Length == 0)
                {
                    return;
                }
                else
                {
                    keyword = value;
                    Add(SearchKey.KEYWORD + " \"" + Escape(value) + "\" ");
                }
            }
            get
            {
                return keyword;
            }
        }

        /// <summary>
        /// Gets or sets a messages with an [RFC-2822] size larger than the specified number 
        /// of octets.
        /// </summary>
        public int Larger
        {
            set
            {
                larger = value;
                // The number is written with the current culture's default integer formatting.
                // Negative values are not rejected and are sent as they are.
                Add(SearchKey.LARGER + " " + value);
            }
            get
            {
                return larger;
            }
        }

        /// <summary>
        /// Gets or sets whether (true) the message is "recently" arrived in this mailbox.
        /// </summary>
        public bool New
        {
            set
            {
                if (value == true)
                {
                    newMails = value;
                    Add(SearchKey.NEW);
                }
            }
            get
            {
                return newMails;
            }
        }

        /// <summary>
        /// Gets or sets whether (true) the message is "old"; it does not have the \Recent flag set.
        /// </summary>
        public bool Old
        {
            set
            {
                if (value == true)
                {
                    old = value;
                    Add(SearchKey.OLD);
                }
            }
            get
            {
                return old;
            }
        }

        /// <summary>
        /// Gets or sets the messages that have an internal date within the specified date.
        /// </summary>
        public DateTime On
        {
            set
            {
                on = value;
                // Only the calendar date is sent; two DateTime values on the same day produce the
                // same ON key.
                Add(SearchKey.ON + " " + value.ToString("dd-MMM-yyyy", culture)); ;
            }
            get
            {
                return on;
            }
        }

        /// <summary>
        /// Gets or sets whether (true) the message has the \Recent flag set.
        /// </summary>
        public bool Recent
        {
            set
            {
                if (value == true)
                {
                    recent = value;
                    Add(SearchKey.RECENT);
                }
            }
            get
            {
                return recent;
            }
        }

        /// <summary>
        /// Gets or sets whether messages that have the \Seen flag set are selected.
        /// </summary>
        public bool Seen
        {
            set
            {
                if (value == true)
                {
                    seen = value;
                    Add(SearchKey.SEEN);
                }
            }
            get
            {
                return seen;
            }
        }

        /// <summary>
        /// Gets or sets the messages whose [RFC-2822] Date: header is before the specified date.
        /// </summary>
        public DateTime SentBefore
        {
            set
            {
                sentBefore = value;
                Add(SearchKey.SENTBEFORE + " " + value.ToString("dd-MMM-yyyy", culture)); ;
            }
            get
            {
                return sentBefore;
            }
        }

        /// <summary>
        /// Gets or sets the messages whose [RFC-2822] Date: header is within the specified date.
        /// </summary>
        public DateTime SentOn
        {
            set
            {
                sentOn = value;
                Add(SearchKey.SENTON + " " + value.ToString("dd-MMM-yyyy", culture)); ;
            }
            get
            {
                return sentOn;
            }
        }

        /// <summary>
        /// Gets or sets the messages whose [RFC-2822] Date: header is within or later than the specified date.
        /// </summary>
        public DateTime SentSince
        {
            set
            {
                sentSince = value;
                Add(SearchKey.SENTSINCE + " " + value.ToString("dd-MMM-yyyy", culture)); ;
            }
            get
            {
                return sentSince;
            }
        }

        /// <summary>
        /// Gets or sets messages whose internal date is within or later than the specified date.
        /// </summary>
        public DateTime Since
        {
            set
            {
                since = value;
                Add(SearchKey.SINCE + " " + value.ToString("dd-MMM-yyyy", culture)); ;
            }
            get
            {
                return since;
            }
        }

        /// <summary>
        /// Gets or sets a messages with an [RFC-2822] size smaller than 
        /// the specified number of octets.
        /// </summary>
        public int Smaller
        {
            set
            {
                smaller = value;
                // No check against Larger is made, so contradictory size limits are passed through
                // unchanged.
                Add(SearchKey.SMALLER + " " + value);
            }
            get
            {
                return smaller;
            }
        }

        /// <summary>
        /// Gets or sets the  [RFC-2822] Subject: header contains the specified string.
        /// </summary>
        public string Subject
        {
            set
            {
                if (value == null)
                {
                    return;
                }
                else if (value.Length == 0)
                {
                    return;
                }
                else
                {
                    subject = value;
                    Add(SearchKey.SUBJECT + " \"" + Escape(value) + "\" ");
                }
            }
            get
            {
                return subject;
            }
        }

        /// <summary>
        /// Gets or sets messages that contain the specified string in the header or body 
        /// of the message.
        /// </summary>
        public string Text
        {
            set
            {
                if (value == null)
                {
                    return;
                }
                else if (value.Length == 0)
                {
                    return;
                }
                else
                {
                    text = value;
                    Add(SearchKey.TEXT + " \"" + Escape(value) + "\" ");
                }
            }
            get
            {
                return text;
            }
        }

        /// <summary>
        /// Gets or sets the [RFC-2822] To: header contains the specified string.
        /// </summary>
        public string To
        {
            set
            {
                if (value == null)
                {
                    return;
                }
                else if (value.Length == 0)
                {
                    return;
                }
                else
                {
                    to = value;
                    Add(SearchKey.TO + " \"" + Escape(value) + "\" ");
                }
            }
            get
            {
                return to;
            }
        }

        /// <summary>
        /// Gets or sets messages with unique identifiers corresponding to the specified 
        /// unique identifier set.
        /// </summary>
        public int UID
        {
            set
            {
                uid = value;
                // The identifier is written unquoted, like the numbers used for LARGER and
                // SMALLER.
                Add(SearchKey.UID + " " + value);
            }
            get
            {
                return uid;
            }
        }

        /// <summary>
        /// Gets or sets whether  messages that do not have the \Answered flag set are selected.
        /// </summary>
        public bool Unanswered
        {
            set
            {
                if (value == true)
                {
                    unanswered = value;
                    Add(SearchKey.UNANSWERED);
                }
            }
            get
            {
                return unanswered;
            }
        }

        /// <summary>
        /// Gets or sets whether messages that do not have the \Deleted flag set are selected.
        /// </summary>
        public bool Undeleted
        {
            set
            {
                if (value == true)
                {
                    undeleted = value;
                    Add(SearchKey.UNDELETED);
                }
            }
            get
            {
                return undeleted;
            }
        }

        /// <summary>
        /// Gets or sets whether messages that do not have the \Draft flag set are selected.
        /// </summary>
        public bool Undraft
        {
            set
            {
                if (value == true)
                {
                    undraft = value;
                    Add(SearchKey.UNDRAFT);
                }
            }
            get
            {
                return undraft;
            }
        }

        /// <summary>
        /// Gets or sets whether messages that do not have the \Flagged flag set are selected.
        /// </summary>
        public bool Unflagged
        {
            set
            {
                if (value == true)
                {
                    unflagged = value;
                    Add(SearchKey.UNFLAGGED);
                }
            }
            get
            {
                return unflagged;
            }
        }

        /// <summary>
        /// Gets or sets the messages which do not have the specified keyword.
        /// </summary>
        public string Unkeyword
        {
            set
            {
                if (value == null)
                {
                    return;
                }
                else if (value.Length == 0)
                {
                    return;
                }
                else
                {
                    unkeyword = value;
                    // Like Keyword, the value is quoted and escaped, and the key is appended at
                    // the current position in the criteria.
                    Add(SearchKey.UNKEYWORD + " \"" + Escape(value) + "\" ");
                }
            }
            get
            {
                return unkeyword;
            }
        }

        /// <summary>
        /// Gets or sets whether messages that do not have the \Seen flag set are selected.
        /// </summary>
        public bool Unseen
        {
            set
            {
                if (value == true)
                {
                    unseen = value;
                    Add(SearchKey.UNSEEN);
                }
            }
            get
            {
                return unseen;
            }
        }
    }
}
