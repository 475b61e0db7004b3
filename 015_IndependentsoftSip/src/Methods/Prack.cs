namespace Independentsoft.Sip.Methods
{
	/// <summary>
	/// The PRACK method is an extension to SIP that provides reliability of provisional responses.
	/// </summary>
	public class Prack : Request
	{
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the Prack class.
        /// </summary>
        public Prack() : base()
        {
            // The base constructor used here is given no method, so this line makes the request a
            // PRACK. The dialog and response constructors pass the method to the base.
            sipMethod = SipMethod.Prack;
        }

        /// <summary>
        /// Initializes a new instance of the Prack class.
        /// </summary>
        /// <param name="dialog">Dialog.</param>
        public Prack(Dialog dialog) : base(dialog, SipMethod.Prack)
        {
        }

        /// <summary>
        /// Initializes a new instance of the Prack class.
        /// </summary>
        /// <param name="response">Response.</param>
        public Prack(Response response) : base(response, SipMethod.Prack)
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
        /// Gets contact.
        /// </summary>
        public Contact Contact
        {
            get
            {
                // Contact is get-only on PRACK. This class can read an existing Contact header but
                // offers no way to set or remove it.
                string value = this.Header[StandardHeader.Contact];

                if (value != null)
                {
                    // A new Contact is parsed on every read, so modifying it never changes the
                    // stored header.
                    return new Contact(value);
                }

                return null;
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
        /// Gets or sets record route.
        /// </summary>
        public string RecordRoute
        {
            get
            {
                // Plain text. Multiple route entries have to be combined into one string by the
                // caller.
                return this.Header[StandardHeader.RecordRoute];
            }
            set
            {
                this.Header[StandardHeader.RecordRoute] = value;
            }
        }

        /// <summary>
        /// Gets require.
        /// </summary>
        public string Require
        {
            // Require, Route, Server, Unsupported and Warning have no setter in this class, so
            // these properties only read what is already present.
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
        /// <summary>
        /// Gets or sets r ack.
        /// </summary>
        public string RAck
        {
            get
            {
                return this.Header[StandardHeader.RAck];
            }
            set
            {
                // RAck is stored as raw text. This property does not build or check its parts, so
                // the caller must format the whole value.
                this.Header[StandardHeader.RAck] = value;
            }
        }
        #endregion Properties
    }
}
