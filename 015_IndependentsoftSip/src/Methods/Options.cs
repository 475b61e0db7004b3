namespace Independentsoft.Sip.Methods
{
	/// <summary>
	/// The OPTIONS method queries a server about its capabilities.
	/// </summary>
	public class Options : Request
	{
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the Options class.
        /// </summary>
        public Options() : base()
        {
            // OPTIONS has only this constructor, so it cannot be created from a dialog or a
            // response. The base constructor receives no method, so this assignment sets it.
            sipMethod = SipMethod.Options;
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
                // Stored verbatim, with no check of the disposition syntax or parameters.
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
                // The header holds text only. A Contact is built from it per read, and null is
                // returned when it is missing.
                string value = this.Header[StandardHeader.Contact];

                if (value != null)
                {
                    // Each read yields a new Contact. Changes to that object reach the request
                    // only when it is assigned back.
                    return new Contact(value);
                }

                return null;
            }
            set
            {
                // Null removes the Contact header rather than storing an empty value.
                if (value != null)
                {
                    // The ToString() output is what gets stored and later re-parsed by the getter.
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
                // Record-Route is plain text here. Several route entries must be joined by the
                // caller into one string.
                this.Header[StandardHeader.RecordRoute] = value;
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
            // Require, Route, Server, Unsupported and Warning are read-only in this class. Their
            // values can only come from the header collection as already filled.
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
                // Written as given, with no check that the text is a valid address.
                this.Header[StandardHeader.ReferredBy] = value;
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
