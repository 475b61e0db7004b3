namespace Independentsoft.Sip.Methods
{
	/// <summary>
	/// INVITE request instructs a server to set up a call by creating a new Call-ID, 
	/// containing a new Contact header field, and possibly containing a message body describing the call to be set up.
	/// </summary>
	public class Invite : Request
	{
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the Invite class.
        /// </summary>
        public Invite() : base()
        {
            // The base constructor used here takes no method, so this assignment is what makes the
            // request an INVITE. The other two constructors pass the method to the base instead.
            sipMethod = SipMethod.Invite;
        }

        /// <summary>
        /// Initializes a new instance of the Invite class.
        /// </summary>
        /// <param name="dialog">Dialog.</param>
        public Invite(Dialog dialog) : base(dialog, SipMethod.Invite)
        {
        }

        /// <summary>
        /// Initializes a new instance of the Invite class.
        /// </summary>
        /// <param name="response">Response.</param>
        public Invite(Response response) : base(response, SipMethod.Invite)
        {
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// Indicates how a client can interpret the body of the request. Example: session. Optional parameters are supported ("Content-Disposition", indicating how the body should be interpreted.)
        /// </summary>
        public string ContentDisposition
        {
            get
            {
                return this.Header[StandardHeader.ContentDisposition];
            }
            set
            {
                // The text is stored as given. Nothing here checks that the disposition or its
                // parameters are well formed.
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
        /// Gets or sets allow events.
        /// </summary>
        public string AllowEvents
        {
            get
            {
                return this.Header[StandardHeader.AllowEvents];
            }
            set
            {
                this.Header[StandardHeader.AllowEvents] = value;
            }
        }

        /// <summary>
        /// Gets or sets contact.
        /// </summary>
        public Contact Contact
        {
            get
            {
                // The header holds only text, and a Contact object is built from it on every read.
                string value = this.Header[StandardHeader.Contact];

                if (value != null)
                {
                    // Each read returns a new Contact parsed from the stored string, so changing
                    // the returned object leaves the request unchanged. Assign it back to Contact
                    // to apply the change.
                    return new Contact(value);
                }

                return null;
            }
            set
            {
                // Null removes the Contact header entirely rather than storing an empty value, so
                // a later read returns null again.
                if (value != null)
                {
                    // The object is flattened with ToString(), and that string is what a later
                    // read parses back.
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
        /// Gets or sets alert info.
        /// </summary>
        public string AlertInfo
        {
            get
            {
                return this.Header[StandardHeader.AlertInfo];
            }
            set
            {
                this.Header[StandardHeader.AlertInfo] = value;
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
        /// Gets or sets priority.
        /// </summary>
        public string Priority
        {
            // Priority is plain text in this class, so any token is accepted.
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
        /// Gets or sets record route.
        /// </summary>
        public string RecordRoute
        {
            get
            {
                return this.Header[StandardHeader.RecordRoute];
            }
            set
            {
                this.Header[StandardHeader.RecordRoute] = value;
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
                    // A fresh ContactInfo is built per read, so edits to it only take effect after
                    // it is assigned back to ReplyTo.
                    return new ContactInfo(value);
                }

                return null;
            }
            set
            {
                // As with Contact, null removes the Reply-To header instead of writing it.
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
        /// Gets or sets expires.
        /// </summary>
        public int Expires
        {
            get
            {
                // Throws if the header is absent (ArgumentNullException), not a whole number
                // (FormatException) or outside the int range (OverflowException). There is no
                // default value. For a stored "3600" it returns 3600.
                return int.Parse(this.Header[StandardHeader.Expires]);
            }
            set
            {
                // The number is written in decimal, so 3600 becomes "3600". Zero and negative
                // values are not rejected here.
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
                // Same parse rules as Expires: a missing, non-numeric or out-of-range Min-Expires
                // value throws instead of returning a default.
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
            // Require, Route, Server, Unsupported and Warning have no setter in this class.
            // Through these properties they can only be read as the header collection already
            // holds them.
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
        /// Gets or sets join.
        /// </summary>
        public string Join
        {
            get
            {
                return this.Header[StandardHeader.Join];
            }
            set
            {
                this.Header[StandardHeader.Join] = value;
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

        /// <summary>
        /// Gets or sets referred by.
        /// </summary>
        public string ReferredBy
        {
            get
            {
                return this.Header[StandardHeader.ReferredBy];
            }
            set
            {
                this.Header[StandardHeader.ReferredBy] = value;
            }
        }

        /// <summary>
        /// Gets or sets replaces.
        /// </summary>
        public string Replaces
        {
            get
            {
                return this.Header[StandardHeader.Replaces];
            }
            set
            {
                this.Header[StandardHeader.Replaces] = value;
            }
        }
        #endregion Properties
    }
}
