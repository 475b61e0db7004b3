namespace Independentsoft.Sip.Methods
{
    /// <summary>
    /// Indicates to the recipient to contact a third party using the contact information provided in a Refer-To header field value.
    /// </summary>
    public class Refer : Request
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public Refer()
        {
            // The parameterless constructor only sets the method; unlike the dialog and response
            // overloads it copies no headers, so every header must be set by the caller.
            this.sipMethod = SipMethod.Refer;
        }
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="dialog">Represents a peer to peer SIP relationship.</param>
        public Refer(Dialog dialog) : base(dialog, SipMethod.Refer)
        {
            
        }
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="response">Represents a SIP response.</param>
        public Refer(Response response) : base(response, SipMethod.Refer)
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
                // Returns whatever the header collection holds for this name, which may be null
                // when the header was never set; the string is not parsed or validated.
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
                // The header is kept as raw text and a new Contact is parsed on every read, so
                // changes made to the returned object are not written back until it is assigned
                // again.
                string contactText = Header[StandardHeader.Contact];

                // A missing Contact header yields null rather than an empty Contact, so callers
                // must check before use.
                if (contactText != null)
                {
                    return new Contact(contactText);
                }

                return null;
            }
            set
            {
                // Assigning null removes the header instead of storing a null value, keeping the
                // getter's null result consistent with an absent header.
                if (value != null)
                {
                    // The Contact is stored as its string form, so the header holds a snapshot
                    // taken at assignment time.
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
                // int.Parse throws when the header is absent (null input) or not a plain integer,
                // so reading Expires on a request without that header fails rather than returning
                // a default.
                return int.Parse(Header[StandardHeader.Expires]);
            }
            set
            {
                // The value is written in the current culture's number format; for negative
                // numbers this may not round-trip through int.Parse under every culture.
                Header[StandardHeader.Expires] = value.ToString();
            }
        }
        /// <summary>
        /// Inserted by proxies to force future requests in the dialog to be routed through the proxy.
        /// </summary>
        public string RecordRoute
        {
            get
            {
                return Header[StandardHeader.RecordRoute];
            }
            set
            {
                Header[StandardHeader.RecordRoute] = value;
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
                // Require has only a getter here, so it can be read from a request built from a
                // dialog or response but must be set through the header collection directly.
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
                // Route is read-only on this type; the route set comes from whatever the
                // constructors or the header collection put there.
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

        /// <summary>
        /// Contains URI of the resource to be contacted.
        /// </summary>
        public string ReferTo
        {
            get
            {
                // ReferTo is passed through as raw text with no URI parsing, so the caller must
                // supply a correctly formatted header value.
                return Header[StandardHeader.ReferTo];
            }
            set
            {
                Header[StandardHeader.ReferTo] = value;
            }
        }
        /// <summary>
        /// Contains the URI of the referring resource.
        /// </summary>
        public string ReferredBy
        {
            get
            {
                // ReferredBy is likewise stored unparsed; null is returned when the header is
                // absent.
                return Header[StandardHeader.ReferredBy];
            }
            set
            {
                Header[StandardHeader.ReferredBy] = value;
            }
        }
    }
}
