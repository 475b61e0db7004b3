namespace Independentsoft.Sip.Methods
{
	/// <summary>
	/// The PUBLISH method is a way for consumers of SIP Events to upload event state to an intermediary. 
	/// Specifically, UAs or other systems, called Publication Clients, may use the PUBLISH method to send event state 
	/// to a Presence Server.
	/// </summary>
	public class Publish : Request
	{
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the Publish class.
        /// </summary>
        public Publish() : base()
        {
            // The base constructor used here takes no method, so this assignment marks the request
            // as PUBLISH. The other constructors pass it to the base.
            sipMethod = SipMethod.Publish;
        }

        /// <summary>
        /// Initializes a new instance of the Publish class.
        /// </summary>
        /// <param name="dialog">Dialog.</param>
        public Publish(Dialog dialog) : base(dialog, SipMethod.Publish)
        {
        }

        /// <summary>
        /// Initializes a new instance of the Publish class.
        /// </summary>
        /// <param name="response">Response.</param>
        public Publish(Response response) : base(response, SipMethod.Publish)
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
                // The header is text, and a Contact object is created from it on each read.
                string value = this.Header[StandardHeader.Contact];

                if (value != null)
                {
                    // The returned Contact is a new object each time. Assign it back to Contact
                    // for edits to take effect.
                    return new Contact(value);
                }

                return null;
            }
            set
            {
                // Null removes the Contact header. Otherwise the object's ToString() text is
                // stored.
                if (value != null)
                {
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
                // Throws if Expires is absent, not a whole number, or out of int range. A stored
                // "3600" gives 3600. Check for the header before reading when it may be missing.
                return int.Parse(this.Header[StandardHeader.Expires]);
            }
            set
            {
                // Written as decimal text, so 3600 becomes "3600". Zero and negative values are
                // not rejected here.
                this.Header[StandardHeader.Expires] = value.ToString();
            }
        }

        /// <summary>
        /// Gets or sets priority.
        /// </summary>
        public string Priority
        {
            // Priority is plain text, as in the other request types, so any token is accepted.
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
        /// Gets or sets minimum expires.
        /// </summary>
        public int MinExpires
        {
            get
            {
                // Same rules as Expires: a missing, malformed or out-of-range Min-Expires value
                // throws instead of returning a default.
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
            // Require, Route, Server, Unsupported and Warning are read-only here. They expose only
            // what the header collection already contains.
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
        /// Gets or sets event type.
        /// </summary>
        public string Event
        {
            get
            {
                return this.Header[StandardHeader.Event];
            }
            set
            {
                // The event name is stored verbatim, and nothing ties it to AllowEvents.
                this.Header[StandardHeader.Event] = value;
            }
        }

        /// <summary>
        /// Gets or sets SIP if match.
        /// </summary>
        public string SipIfMatch
        {
            get
            {
                return this.Header[StandardHeader.SipIfMatch];
            }
            set
            {
                // The entity tag is stored as given. No check is made that it matches an earlier
                // publication.
                this.Header[StandardHeader.SipIfMatch] = value;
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
