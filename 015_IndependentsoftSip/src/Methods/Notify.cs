namespace Independentsoft.Sip.Methods
{
	/// <summary>
	/// The NOTIFY method is used as a general mechanism to deliver information to User Agents (UAs) about 
	/// the state of various SIP events that the UAs have asked to be notified of.
	/// </summary>
	public class Notify : Request
	{
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the Notify class.
        /// </summary>
        public Notify() : base()
        {
            // The parameterless base constructor receives no method, so this line is what marks
            // the request as NOTIFY. The other constructors pass it to the base.
            sipMethod = SipMethod.Notify;
        }

        /// <summary>
        /// Initializes a new instance of the Notify class.
        /// </summary>
        /// <param name="dialog">Dialog.</param>
        public Notify(Dialog dialog) : base(dialog, SipMethod.Notify)
        {
        }

        /// <summary>
        /// Initializes a new instance of the Notify class.
        /// </summary>
        /// <param name="response">Response.</param>
        public Notify(Response response) : base(response, SipMethod.Notify)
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
                // Only text is stored, and a Contact is parsed from it on each read.
                string value = this.Header[StandardHeader.Contact];

                if (value != null)
                {
                    // The returned Contact is a fresh copy. Editing it has no effect until it is
                    // assigned back to Contact.
                    return new Contact(value);
                }

                return null;
            }
            set
            {
                // Null removes the Contact header. A non-null value is stored as its ToString()
                // text.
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
                // The event text is stored as given. Nothing here checks it against AllowEvents or
                // any event package.
                this.Header[StandardHeader.Event] = value;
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
            // Require, Route, Server and Unsupported have no setter here, while Warning does.
            // Unlike the other request types in these files, NOTIFY can write Warning directly.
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
        /// Gets or sets subscription state.
        /// </summary>
        public string SubscriptionState
        {
            get
            {
                return this.Header[StandardHeader.SubscriptionState];
            }
            set
            {
                // Subscription state is free text here. Its state value and any parameters are
                // written exactly as supplied, without parsing.
                this.Header[StandardHeader.SubscriptionState] = value;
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
        /// Gets or sets warning.
        /// </summary>
        public string Warning
        {
            get
            {
                return this.Header[StandardHeader.Warning];
            }
            // The setter passes the value straight to the indexer. What a null does there depends
            // on the header collection, not on this class.
            set
            {
                this.Header[StandardHeader.Warning] = value;
            }
        }
        #endregion Properties
    }
}
