using System;

namespace Independentsoft.Sip.Methods
{
    /// <summary>
    /// Allows a client to update parameters of a session (such as the set of media streams and their codec’s), but has no impact on the state of a dialog.
    /// </summary>
    public class Update : Request
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public Update()
        {
            // Only the method is set; session parameters and any body must be added by the caller.
            this.sipMethod = SipMethod.Update;
        }
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="dialog">Represents a peer to peer SIP relationship.</param>
        public Update(Dialog dialog) : base(dialog, SipMethod.Update)
        {
            
        }
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="response">Represents a SIP response.</param>
        public Update(Response response) : base(response, SipMethod.Update)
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
                // Content headers are stored as given; nothing here checks them against the body.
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
                // Contact text is parsed into a new object on each read, so the property never
                // hands out shared state.
                string contactText = Header[StandardHeader.Contact];

                if (contactText != null)
                {
                    // Changes to this returned Contact are lost unless it is assigned back to the
                    // property.
                    return new Contact(contactText);
                }

                // No Contact header means null, not an empty object.
                return null;
            }
            set
            {
                // A null assignment removes the header rather than storing null text.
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
        /// Provides additional information about the caller or callee, depending on whether it is found in a request or response.
        /// </summary>
        public string CallInfo
        {
            get
            {
                // CallInfo is kept as raw header text without parsing.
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
        /// Inserted by proxies to force future requests in the dialog to be routed through the proxy.
        /// </summary>
        public string RecordRoute
        {
            get
            {
                // RecordRoute is settable here, unlike Route, which is read-only.
                return Header[StandardHeader.RecordRoute];
            }
            set
            {
                Header[StandardHeader.RecordRoute] = value;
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
                // Require is read-only on Update; set it through the header collection if needed.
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
                // Route has no setter on this type.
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
                // Timestamp is a free-form string; no numeric format is enforced.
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
                // Warning is read-only and returns null when the header is absent.
                return Header[StandardHeader.Warning];
            }
        }
    }
}
