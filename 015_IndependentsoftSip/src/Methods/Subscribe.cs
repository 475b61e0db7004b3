namespace Independentsoft.Sip.Methods
{
    /// <summary>
    /// The subscriber may suggest an expiration interval that indicates the duration of the requested subscription.
    /// </summary>
    public class Subscribe : Request
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public Subscribe()
        {
            // As with the other request types, this constructor leaves all headers empty,
            // including Event and Expires.
            this.sipMethod = SipMethod.Subscribe;
        }
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="dialog">Represents a peer to peer SIP relationship.</param>
        public Subscribe(Dialog dialog) : base(dialog, SipMethod.Subscribe)
        {
            
        }
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="response">Represents a SIP response.</param>
        public Subscribe(Response response) : base(response, SipMethod.Subscribe)
        {
           
        }
        /// <summary>
        /// Indicates how the message body or body part is to be interpreted or displayed by the UAS.
        /// </summary>
        /// <see cref="http://www.ietf.org/rfc/rfc3204.txt"/>
        public string ContentDisposition
        {
            get
            {
                return Header[StandardHeader.ContentDisposition];
            }
            set
            {
                Header[StandardHeader.ContentDisposition] = value;
            }
        }

        /// <summary>
        /// Indicates what decoding mechanisms must be applied in order to get the media type or types referenced by the Content-Type header field, and thus be able to process the message body correctly from a transport perspective. Examples for non-standard encodings are gzip and binary. Commas are used to separate entries.
        /// </summary>
        public string ContentEncoding
        {
            get
            {
                return Header[StandardHeader.ContentEncoding];
            }
            set
            {
                Header[StandardHeader.ContentEncoding] = value;
            }
        }

        /// <summary>
        /// Give the explicit indication of which language the intended user might be expected to understand.
        /// </summary>
        public string ContentLanguage
        {
            get
            {
                return Header[StandardHeader.ContentLanguage];
            }
            set
            {
                Header[StandardHeader.ContentLanguage] = value;
            }
        }

        /// <summary>
        /// Contains a URI that represents where requests to this specific instance of a UA can be sent to, rather than having them go through proxies.
        /// </summary>
        public Contact Contact
        {
            get
            {
                string contactText = Header[StandardHeader.Contact];

                if (contactText != null)
                {
                    // Each read parses a fresh Contact from the header text; edits to the returned
                    // instance have no effect on the request until it is reassigned.
                    return new Contact(contactText);
                }

                // An absent Contact header is reported as null.
                return null;
            }
            set
            {
                // Setting null deletes the header so that a later read returns null again.
                if (value != null)
                {
                    Header[StandardHeader.Contact] = value.ToString();
                }
                else
                {
                    Header.Remove(StandardHeader.Contact);
                }
            }
        }

        /// <summary>
        /// Acceptable body types.
        /// </summary>
        public string Accept
        {
            get
            {
                return Header[StandardHeader.Accept];
            }
            set
            {
                Header[StandardHeader.Accept] = value;
            }
        }
        /// <summary>
        /// Acceptable encodings.
        /// </summary>
        public string AcceptEncoding
        {
            get
            {
                return Header[StandardHeader.AcceptEncoding];
            }
            set
            {
                Header[StandardHeader.AcceptEncoding] = value;
            }
        }
        /// <summary>
        /// Acceptable languages.
        /// </summary>
        public string AcceptLanguage
        {
            get
            {
                return Header[StandardHeader.AcceptLanguage];
            }
            set
            {
                Header[StandardHeader.AcceptLanguage] = value;
            }
        }
        /// <summary>
        /// List of methods supported by the UAS sending this message.
        /// </summary>
        public string Allow
        {
            get
            {
                return Header[StandardHeader.Allow];
            }
            set
            {
                Header[StandardHeader.Allow] = value;
            }
        }
        /// <summary>
        /// Enumerates the events for which this SUBSCRIBE dialog request is allowed.
        /// </summary>
        public string AllowEvents
        {
            get
            {
                // AllowEvents is a plain string; multiple event names must be joined by the caller
                // in the header's own list format.
                return Header[StandardHeader.AllowEvents];
            }
            set
            {
                Header[StandardHeader.AllowEvents] = value;
            }
        }

        /// <summary>
        /// Provides additional information about the caller or callee, depending on whether it is found in a request or response.
        /// </summary>
        public string CallInfo
        {
            get
            {
                return Header[StandardHeader.CallInfo];
            }
            set
            {
                Header[StandardHeader.CallInfo] = value;
            }
        }
        /// <summary>
        /// Pointer to additional information about the error status response.
        /// </summary>
        public string ErrorInfo
        {
            get
            {
                return Header[StandardHeader.ErrorInfo];
            }
            set
            {
                Header[StandardHeader.ErrorInfo] = value;
            }
        }
        /// <summary>
        /// Gives the relative time after which the message expires.
        /// </summary>
        public int Expires
        {
            get
            {
                // Throws if Expires is absent or not an integer; a caller suggesting a
                // subscription duration should set it before reading it back.
                return int.Parse(Header[StandardHeader.Expires]);
            }
            set
            {
                // Zero is a valid value and is written as "0"; the setter applies no range check.
                Header[StandardHeader.Expires] = value.ToString();
            }
        }
        /// <summary>
        /// States the event package name and optional parameters of the state being subscribed to.
        /// </summary>
        public string Event
        {
            get
            {
                // Event is returned as raw text, including any parameters after the package name.
                return Header[StandardHeader.Event];
            }
            set
            {
                Header[StandardHeader.Event] = value;
            }
        }
        /// <summary>
        /// Lists the minimum duration accepted by the registrar.
        /// </summary>
        public int MinExpires
        {
            get
            {
                // Same parsing rule as Expires: int.Parse fails on a missing or non-numeric
                // Min-Expires header instead of yielding zero.
                return int.Parse(Header[StandardHeader.MinExpires]);
            }
            set
            {
                // No check ties MinExpires to Expires; each header is written independently.
                Header[StandardHeader.MinExpires] = value.ToString();
            }
        }
        /// <summary>
        /// Name of the organization to which the element issuing the message belongs.
        /// </summary>
        public string Organization
        {
            get
            {
                return Header[StandardHeader.Organization];
            }
            set
            {
                Header[StandardHeader.Organization] = value;
            }
        }
        /// <summary>
        /// Used by a UAC to tell a UAS about proxies that the UAC expects to be traversed on the way to the UAS.
        /// </summary>
        public string ProxyRequire
        {
            get
            {
                return Header[StandardHeader.ProxyRequire];
            }
            set
            {
                Header[StandardHeader.ProxyRequire] = value;
            }
        }
        /// <summary>
        /// Used to indicate a set of tags specifying behavioral options applicable to UAS request the UAC is including in the request.
        /// </summary>
        public string Require
        {
            get
            {
                // Require is exposed read-only on Subscribe as well.
                return Header[StandardHeader.Require];
            }
        }
        /// <summary>
        /// Contains a pre-existing route set for a dialog.
        /// </summary>
        public string Route
        {
            get
            {
                // Route cannot be set through this property; use the header collection.
                return Header[StandardHeader.Route];
            }
        }
        /// <summary>
        /// Contains the name of the telephony software used in the UAS.
        /// </summary>
        public string Server
        {
            get
            {
                return Header[StandardHeader.Server];
            }
        }

        /// <summary>
        /// Enumerates the extensions supported by the UAS.
        /// </summary>
        public string Supported
        {
            get
            {
                return Header[StandardHeader.Supported];
            }
            set
            {
               Header[StandardHeader.Supported] = value;
            }
        }
        /// <summary>
        /// Used by both UAC and UAS to determine if the other party is still alive.
        /// </summary>
        /// <see cref="http://tools.ietf.org/html/rfc3261#section-8.1.1.4"/>
        public string Timestamp
        {
            get
            {
                return Header[StandardHeader.Timestamp];
            }
            set
            {
                Header[StandardHeader.Timestamp] = value;
            }
        }
        /// <summary>
        /// Lists options that are not supported by the UAS.
        /// </summary>
        public string Unsupported
        {
            get
            {
                return Header[StandardHeader.Unsupported];
            }
        }
        /// <summary>
        /// Carries additional information about the status of the response.
        /// </summary>
        public string Warning
        {
            get
            {
                return Header[StandardHeader.Warning];
            }
        }
    }
}
