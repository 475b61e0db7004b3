namespace Independentsoft.Sip.Methods
{
	/// <summary>
	/// The MESSAGE method is an extension to SIP that allows the transfer of instant messages.
	/// </summary>
	public class Message : Request
	{
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the Message class.
        /// </summary>
        public Message() : base()
        {
            // The base constructor used here takes no method, so this assignment is what makes the
            // request a MESSAGE. The dialog and response constructors hand the method to the base.
            sipMethod = SipMethod.Message;
        }

        /// <summary>
        /// Initializes a new instance of the Message class.
        /// </summary>
        /// <param name="dialog">Dialog.</param>
        public Message(Dialog dialog) : base(dialog, SipMethod.Message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the Message class.
        /// </summary>
        /// <param name="response">Response.</param>
        public Message(Response response) : base(response, SipMethod.Message)
        {
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// Gets or sets content disposition.
        /// </summary>
        public string ContentDisposition
        {
            get
            {
                return this.Header[StandardHeader.ContentDisposition];
            }
            set
            {
                // Stored verbatim, with no check of the disposition syntax.
                this.Header[StandardHeader.ContentDisposition] = value;
            }
        }

        /// <summary>
        /// Gets or sets content encoding.
        /// </summary>
        public string ContentEncoding
        {
            get
            {
                return this.Header[StandardHeader.ContentEncoding];
            }
            set
            {
                this.Header[StandardHeader.ContentEncoding] = value;
            }
        }

        /// <summary>
        /// Gets or sets content language.
        /// </summary>
        public string ContentLanguage
        {
            get
            {
                return this.Header[StandardHeader.ContentLanguage];
            }
            set
            {
                this.Header[StandardHeader.ContentLanguage] = value;
            }
        }

        /// <summary>
        /// Gets or sets contact.
        /// </summary>
        public Contact Contact
        {
            get
            {
                // The stored header is text, and the Contact object exists only for the duration
                // of this read.
                string value = this.Header[StandardHeader.Contact];

                if (value != null)
                {
                    // A new Contact is parsed on every read. Mutating it does not update the
                    // request unless it is assigned back to Contact.
                    return new Contact(value);
                }

                return null;
            }
            set
            {
                // A null value removes the header rather than writing an empty one. This differs
                // from the string properties, which pass null straight to the indexer.
                if (value != null)
                {
                    // The header receives the Contact's ToString() output, which is what the
                    // getter later parses.
                    this.Header[StandardHeader.Contact] = value.ToString();
                }
                else
                {
                    this.Header.Remove(StandardHeader.Contact);
                }
            }
        }

        /// <summary>
        /// Gets or sets accept.
        /// </summary>
        public string Accept
        {
            get
            {
                return this.Header[StandardHeader.Accept];
            }
            set
            {
                this.Header[StandardHeader.Accept] = value;
            }
        }

        /// <summary>
        /// Gets or sets accept encoding.
        /// </summary>
        public string AcceptEncoding
        {
            get
            {
                return this.Header[StandardHeader.AcceptEncoding];
            }
            set
            {
                this.Header[StandardHeader.AcceptEncoding] = value;
            }
        }

        /// <summary>
        /// Gets or sets accept language.
        /// </summary>
        public string AcceptLanguage
        {
            get
            {
                return this.Header[StandardHeader.AcceptLanguage];
            }
            set
            {
                this.Header[StandardHeader.AcceptLanguage] = value;
            }
        }

        /// <summary>
        /// Gets or sets allow.
        /// </summary>
        public string Allow
        {
            get
            {
                return this.Header[StandardHeader.Allow];
            }
            set
            {
                this.Header[StandardHeader.Allow] = value;
            }
        }

        /// <summary>
        /// Gets or sets call info.
        /// </summary>
        public string CallInfo
        {
            get
            {
                return this.Header[StandardHeader.CallInfo];
            }
            set
            {
                this.Header[StandardHeader.CallInfo] = value;
            }
        }

        /// <summary>
        /// Gets or sets error info.
        /// </summary>
        public string ErrorInfo
        {
            get
            {
                return this.Header[StandardHeader.ErrorInfo];
            }
            set
            {
                this.Header[StandardHeader.ErrorInfo] = value;
            }
        }

        /// <summary>
        /// Gets or sets in reply to.
        /// </summary>
        public string InReplyTo
        {
            get
            {
                return this.Header[StandardHeader.InReplyTo];
            }
            set
            {
                this.Header[StandardHeader.InReplyTo] = value;
            }
        }

        /// <summary>
        /// Gets or sets reply to.
        /// </summary>
        public ContactInfo ReplyTo
        {
            get
            {
                string value = this.Header[StandardHeader.ReplyTo];

                if (value != null)
                {
                    // ContactInfo is rebuilt from the header text on each read, so changes to it
                    // must be assigned back.
                    return new ContactInfo(value);
                }

                return null;
            }
            set
            {
                // Null removes Reply-To. Any other value is stored through its ToString().
                if (value != null)
                {
                    this.Header[StandardHeader.ReplyTo] = value.ToString();
                }
                else
                {
                    this.Header.Remove(StandardHeader.ReplyTo);
                }
            }
        }

        /// <summary>
        /// Gets or sets subject.
        /// </summary>
        public string Subject
        {
            get
            {
                return this.Header[StandardHeader.Subject];
            }
            set
            {
                this.Header[StandardHeader.Subject] = value;
            }
        }

        /// <summary>
        /// Gets or sets priority.
        /// </summary>
        public string Priority
        {
            get
            {
                return this.Header[StandardHeader.Priority];
            }
            set
            {
                this.Header[StandardHeader.Priority] = value;
            }
        }

        /// <summary>
        /// Gets or sets expires.
        /// </summary>
        public int Expires
        {
            get
            {
                // Throws when Expires is missing, non-numeric or too large for an int. A stored
                // "120" gives 120. Test for the header first if it may be absent.
                return int.Parse(this.Header[StandardHeader.Expires]);
            }
            set
            {
                // Written as decimal text. Negative and zero values pass through unchecked.
                this.Header[StandardHeader.Expires] = value.ToString();
            }
        }

        /// <summary>
        /// Gets or sets minimum expires.
        /// </summary>
        public int MinExpires
        {
            get
            {
                // Same as Expires: a missing or malformed Min-Expires header makes this getter
                // throw.
                return int.Parse(this.Header[StandardHeader.MinExpires]);
            }
            set
            {
                this.Header[StandardHeader.MinExpires] = value.ToString();
            }
        }

        /// <summary>
        /// Gets or sets organization.
        /// </summary>
        public string Organization
        {
            get
            {
                return this.Header[StandardHeader.Organization];
            }
            set
            {
                this.Header[StandardHeader.Organization] = value;
            }
        }

        /// <summary>
        /// Gets or sets proxy require.
        /// </summary>
        public string ProxyRequire
        {
            get
            {
                return this.Header[StandardHeader.ProxyRequire];
            }
            set
            {
                this.Header[StandardHeader.ProxyRequire] = value;
            }
        }

        /// <summary>
        /// Gets require.
        /// </summary>
        public string Require
        {
            // Require, Route, Server, Unsupported and Warning are get-only in this class. Their
            // values can only come from what is already in the header collection.
            get
            {
                return this.Header[StandardHeader.Require];
            }
        }

        /// <summary>
        /// Gets route.
        /// </summary>
        public string Route
        {
            get
            {
                return this.Header[StandardHeader.Route];
            }
        }

        /// <summary>
        /// Gets server.
        /// </summary>
        public string Server
        {
            get
            {
                return this.Header[StandardHeader.Server];
            }
        }

        /// <summary>
        /// Gets or sets supported.
        /// </summary>
        public string Supported
        {
            get
            {
                return this.Header[StandardHeader.Supported];
            }
            set
            {
                this.Header[StandardHeader.Supported] = value;
            }
        }

        /// <summary>
        /// Gets or sets timestamp.
        /// </summary>
        public string Timestamp
        {
            get
            {
                return this.Header[StandardHeader.Timestamp];
            }
            set
            {
                this.Header[StandardHeader.Timestamp] = value;
            }
        }

        /// <summary>
        /// Gets unsupported.
        /// </summary>
        public string Unsupported
        {
            get
            {
                return this.Header[StandardHeader.Unsupported];
            }
        }

        /// <summary>
        /// Gets warning.
        /// </summary>
        public string Warning
        {
            get
            {
                return this.Header[StandardHeader.Warning];
            }
        }
        #endregion Properties
    }
}
