/*
 * Reads the external-access part of an Autodiscover XML response from a shared, forward-only
 * XmlTextReader into typed objects. The internal constructor hands the reader to ParseProperties,
 * which walks nodes until the ExternalAccess element in the Autodiscover namespace closes or turns
 * out to be self-closing. OutlookWebAccessUrl elements are gathered into a list, while each
 * Protocol element is read into local values and then turned into an Exchange, Exchange proxy or
 * web protocol object according to its Type. The reader is advanced in place, so it is left on the
 * node that ended the element and the caller continues from there. The properties only expose what
 * parsing produced.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Exchange.Autodiscover
{
	/// <summary>
	/// Describes an Autodiscover external access.
	/// </summary>
	public class ExternalAccess 
	{
        /// <summary>
        /// Set only when a parsed Protocol has type Exchange; a later Protocol of the same type
        /// replaces it, so only the last one is kept, and it stays null when there is none.
        /// </summary>
        private ExchangeProtocol exchangeProtocol;
        private ExchangeProxyProtocol exchangeProxyProtocol;
        private WebProtocol webProtocol;
        /// <summary>
        /// Collects every OutlookWebAccessUrl element in document order; it is never null and stays
        /// empty when the response has none.
        /// </summary>
        private IList<OutlookWebAccessUrl> outlookWebAccessUrls = new List<OutlookWebAccessUrl>();

        /// <summary>
        /// Parsing consumes the reader through the end of this element, so the caller must not
        /// advance the reader between creating this object and reading the siblings that follow it.
        /// </summary>
        internal ExternalAccess(XmlTextReader reader)     
        {
			// The same constructor is also used for an ExternalAccess nested inside a Protocol, so
			// parsing can recurse with the same reader.
			ParseProperties(reader);
        }


        /// <summary>
        /// Each pass checks the current node against the handled elements, then tests for the end
        /// of ExternalAccess, and only then advances. Unmatched nodes such as whitespace, other
        /// elements or the ExternalAccess start tag itself simply fall through to the Read call.
        /// </summary>
        private void ParseProperties(XmlTextReader reader)
        {
            while (true)
            {
                if (reader.IsStartElement() && reader.LocalName == Soap.OutlookWebAccessUrl && reader.NamespaceURI == Soap.Autodiscover)
                {
                    // The child object is given the shared reader, so the node it leaves the
                    // reader on is the one the end test and Read below act upon.
                    OutlookWebAccessUrl outlookWebAccessUrl = new OutlookWebAccessUrl(reader);
                    outlookWebAccessUrls.Add(outlookWebAccessUrl);
                }
                else if (reader.IsStartElement() && reader.LocalName == Soap.Protocol && reader.NamespaceURI == Soap.Autodiscover)
                {
                    // Defaults used when the Protocol lacks a child: a missing or empty Type makes
                    // it an Exchange protocol, AuthPackage falls back to None, and SSL counts as
                    // enabled.
                    ProtocolType protocolType = ProtocolType.Exchange;
                    AuthenticationPackage authenticationPackage = AuthenticationPackage.None;
                    string server = null;
                    string serverDN = null;
                    string serverVersion = null;
                    string mailboxDatabaseLegacyDN = null;
                    string OutOfOfficeUrl = null;
                    string publicFolderServer = null;
                    string exchangeControlPanelEmailAggregationUrl = null;
                    string exchangeControlPanelTextMessagingUrl = null;
                    string exchangeControlPanelUnifiedMessagingUrl = null;
                    string exchangeControlPanelRetentionTagsUrl = null;
                    string exchangeControlPanelMessageTrackingUrl = null;
                    string offlineAddressBookUrl = null;
                    bool sslEnabled = true;
                    string unifiedMessagingServiceUrl = null;
                    string exchangeWebServiceUrl = null;
                    string availabilityServiceUrl = null;
                    string exchangeControlPanelUrl = null;
                    string activeDirectoryServerName = null;
                    InternalAccess internalAccess = null;
                    ExternalAccess externalAccess = null;

                    // Reads the children of one Protocol. On a self-closing Protocol no branch
                    // matches, the end test below breaks at once, and an Exchange protocol is
                    // built from the defaults.
                    while (true)
                    {
                        if (reader.IsStartElement() && reader.LocalName == Soap.TypeTag && reader.NamespaceURI == Soap.Autodiscover)
                        {
                            // ReadString returns the element's text and leaves the reader on its
                            // end tag, which the Read at the bottom of the loop then steps past.
                            string s = reader.ReadString();

                            // An empty Type keeps the Exchange default rather than passing an
                            // empty string to the parser.
                            if (s != null && s.Length > 0)
                            {
                                protocolType = Parser.ParseProtocolType(s);
                            }
                        }
                        else if (reader.IsStartElement() && reader.LocalName == Soap.AuthPackage && reader.NamespaceURI == Soap.Autodiscover)
                        {
                            string s = reader.ReadString();

                            if (s != null && s.Length > 0)
                            {
                                authenticationPackage = Parser.ParseAuthenticationPackage(s);
                            }
                        }
                        else if (reader.IsStartElement() && reader.LocalName == Soap.Server && reader.NamespaceURI == Soap.Autodiscover)
                        {
                            // Plain string values are stored exactly as read, so an empty element
                            // yields an empty string rather than null, and a repeated element
                            // overwrites the earlier value.
                            server = reader.ReadString();
                        }
                        else if (reader.IsStartElement() && reader.LocalName == Soap.ServerDN && reader.NamespaceURI == Soap.Autodiscover)
                        {
                             serverDN = reader.ReadString();
                        }
                        else if (reader.IsStartElement() && reader.LocalName == Soap.ServerVersion && reader.NamespaceURI == Soap.Autodiscover)
                        {
                            serverVersion = reader.ReadString();
                        }
                        else if (reader.IsStartElement() && reader.LocalName == Soap.MdbLegacyDN && reader.NamespaceURI == Soap.Autodiscover)
                        {
                            mailboxDatabaseLegacyDN = reader.ReadString();
                        }
                        else if (reader.IsStartElement() && reader.LocalName == Soap.OofUrl && reader.NamespaceURI == Soap.Autodiscover)
                        {
                            OutOfOfficeUrl = reader.ReadString();
                        }
                        else if (reader.IsStartElement() && reader.LocalName == Soap.PublicFolderServer && reader.NamespaceURI == Soap.Autodiscover)
                        {
                            publicFolderServer = reader.ReadString();
                        }
                        else if (reader.IsStartElement() && reader.LocalName == Soap.EcpEmailAggregationUrl && reader.NamespaceURI == Soap.Autodiscover)
                        {
                            exchangeControlPanelEmailAggregationUrl = reader.ReadString();
                        }
                        else if (reader.IsStartElement() && reader.LocalName == Soap.EcpTextMessagingUrl && reader.NamespaceURI == Soap.Autodiscover)
                        {
                            exchangeControlPanelTextMessagingUrl = reader.ReadString();
                        }
                        else if (reader.IsStartElement() && reader.LocalName == Soap.EcpUmUrl && reader.NamespaceURI == Soap.Autodiscover)
                        {
                            exchangeControlPanelUnifiedMessagingUrl = reader.ReadString();
                        }
                        else if (reader.IsStartElement() && reader.LocalName == Soap.EcpDeliveryReportUrl && reader.NamespaceURI == Soap.Autodiscover)
                        {
                            exchangeControlPanelMessageTrackingUrl = reader.ReadString();
                        }
                        else if (reader.IsStartElement() && reader.LocalName == Soap.EcpRetentionPolicyTagsUrl && reader.NamespaceURI == Soap.Autodiscover)
                        {
                            exchangeControlPanelRetentionTagsUrl = reader.ReadString();
                        }
                        else if (reader.IsStartElement() && reader.LocalName == Soap.OabUrl && reader.NamespaceURI == Soap.Autodiscover)
                        {
                            offlineAddressBookUrl = reader.ReadString();
                        }
                        else if (reader.IsStartElement() && reader.LocalName == Soap.Ssl && reader.NamespaceURI == Soap.Autodiscover)
                        {								
							// Lower-casing first means differently cased forms of the Soap.False
							// or Soap.No text also switch SSL off. Any other text, including an
							// empty element, keeps the default of true.
							string text = reader.ReadString().ToLower();

                            if (text == Soap.False || text == Soap.No)
							{
								sslEnabled = false;
							}
                        }
                        else if (reader.IsStartElement() && reader.LocalName == Soap.UmUrl && reader.NamespaceURI == Soap.Autodiscover)
                        {
                            unifiedMessagingServiceUrl = reader.ReadString();
                        }
                        else if (reader.IsStartElement() && reader.LocalName == Soap.EwsUrl && reader.NamespaceURI == Soap.Autodiscover)
                        {
                            exchangeWebServiceUrl = reader.ReadString();
                        }
                        else if (reader.IsStartElement() && reader.LocalName == "ASUrl" && reader.NamespaceURI == Soap.Autodiscover)
                        {
                            // This element is matched by a literal name rather than a Soap
                            // constant.
                            availabilityServiceUrl = reader.ReadString();
                        }
                        else if (reader.IsStartElement() && reader.LocalName == Soap.EcpUrl && reader.NamespaceURI == Soap.Autodiscover)
                        {
                            exchangeControlPanelUrl = reader.ReadString();
                        }
                        else if (reader.IsStartElement() && reader.LocalName == Soap.AD && reader.NamespaceURI == Soap.Autodiscover)
                        {
                            activeDirectoryServerName = reader.ReadString();
                        }
                        else if (reader.IsStartElement() && reader.LocalName == Soap.InternalAccess && reader.NamespaceURI == Soap.Autodiscover)
                        {
                            // InternalAccess and a nested ExternalAccess are parsed whatever the
                            // protocol type, but they are used only when a web protocol is built
                            // and are dropped for Exchange and proxy types.
                            internalAccess = new InternalAccess(reader);
                        }
                        else if (reader.IsStartElement() && reader.LocalName == Soap.ExternalAccess && reader.NamespaceURI == Soap.Autodiscover)
                        {
                            // The nested instance stops on its own ExternalAccess end tag. The
                            // test below ignores it because it only looks for Protocol, and Read
                            // then moves past it, so the outer end test never sees that nested end
                            // tag.
                            externalAccess = new ExternalAccess(reader);
                        }

                        // Runs after the handlers so that the closing Protocol tag, or a
                        // self-closing Protocol start tag, ends the inner loop before the reader
                        // moves past it.
                        if (reader.LocalName == Soap.Protocol && reader.NamespaceURI == Soap.Autodiscover)
                        {
                            if (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement)
                            {
                                break;
                            }
                        }

                        // Advances to the next node. After a ReadString handler this steps off the
                        // child's end tag.
                        reader.Read();
                    }

                    // The Type decides which single field receives this Protocol. Exchange and
                    // ExchangeProxy receive the same set of values.
                    if (protocolType == ProtocolType.Exchange)
                    {
                        exchangeProtocol = new ExchangeProtocol();
                        exchangeProtocol.AuthenticationPackage = authenticationPackage;
                        exchangeProtocol.Server = server;
                        exchangeProtocol.ServerDN = serverDN;
                        exchangeProtocol.ServerVersion = serverVersion;
                        exchangeProtocol.MailboxDatabaseLegacyDN = mailboxDatabaseLegacyDN;
                        exchangeProtocol.OutOfOfficeUrl = OutOfOfficeUrl;
                        exchangeProtocol.PublicFolderServer = publicFolderServer;
                        exchangeProtocol.ExchangeControlPanelEmailAggregationUrl = exchangeControlPanelEmailAggregationUrl;
                        exchangeProtocol.ExchangeControlPanelTextMessagingUrl = exchangeControlPanelTextMessagingUrl;
                        exchangeProtocol.ExchangeControlPanelUnifiedMessagingUrl = exchangeControlPanelUnifiedMessagingUrl;
                        exchangeProtocol.ExchangeControlPanelRetentionTagsUrl = exchangeControlPanelRetentionTagsUrl;
                        exchangeProtocol.ExchangeControlPanelMessageTrackingUrl = exchangeControlPanelMessageTrackingUrl;
                        exchangeProtocol.OfflineAddressBookUrl = offlineAddressBookUrl;
                        exchangeProtocol.SslEnabled = sslEnabled;
                        exchangeProtocol.UnifiedMessagingServiceUrl = unifiedMessagingServiceUrl;
                        exchangeProtocol.ExchangeWebServiceUrl = exchangeWebServiceUrl;
                        exchangeProtocol.AvailabilityServiceUrl = availabilityServiceUrl;
                        exchangeProtocol.ExchangeControlPanelUrl = exchangeControlPanelUrl;
                        exchangeProtocol.ActiveDirectory = activeDirectoryServerName;
                    }
                    else if (protocolType == ProtocolType.ExchangeProxy)
                    {
                        exchangeProxyProtocol = new ExchangeProxyProtocol();
                        exchangeProxyProtocol.AuthenticationPackage = authenticationPackage;
                        exchangeProxyProtocol.Server = server;
                        exchangeProxyProtocol.ServerDN = serverDN;
                        exchangeProxyProtocol.ServerVersion = serverVersion;
                        exchangeProxyProtocol.MailboxDatabaseLegacyDN = mailboxDatabaseLegacyDN;
                        exchangeProxyProtocol.OutOfOfficeUrl = OutOfOfficeUrl;
                        exchangeProxyProtocol.PublicFolderServer = publicFolderServer;
                        exchangeProxyProtocol.ExchangeControlPanelEmailAggregationUrl = exchangeControlPanelEmailAggregationUrl;
                        exchangeProxyProtocol.ExchangeControlPanelTextMessagingUrl = exchangeControlPanelTextMessagingUrl;
                        exchangeProxyProtocol.ExchangeControlPanelUnifiedMessagingUrl = exchangeControlPanelUnifiedMessagingUrl;
                        exchangeProxyProtocol.ExchangeControlPanelRetentionTagsUrl = exchangeControlPanelRetentionTagsUrl;
                        exchangeProxyProtocol.ExchangeControlPanelMessageTrackingUrl = exchangeControlPanelMessageTrackingUrl;
                        exchangeProxyProtocol.OfflineAddressBookUrl = offlineAddressBookUrl;
                        exchangeProxyProtocol.SslEnabled = sslEnabled;
                        exchangeProxyProtocol.UnifiedMessagingServiceUrl = unifiedMessagingServiceUrl;
                        exchangeProxyProtocol.ExchangeWebServiceUrl = exchangeWebServiceUrl;
                        exchangeProxyProtocol.AvailabilityServiceUrl = availabilityServiceUrl;
                        exchangeProxyProtocol.ExchangeControlPanelUrl = exchangeControlPanelUrl;
                        exchangeProxyProtocol.ActiveDirectory = activeDirectoryServerName;
                    }
                    else
                    {
                        // Any type other than Exchange or ExchangeProxy lands here. Only the
                        // internal and external access objects are kept, and the server, URL, SSL
                        // and authentication values read above are discarded.
                        webProtocol = new WebProtocol(); 
                        webProtocol.InternalAccess = internalAccess;
                        webProtocol.ExternalAccess = externalAccess;
                    }
                }

                // Matches both the closing ExternalAccess tag and a self-closing ExternalAccess
                // start tag. In the latter case the first pass breaks, leaving the list empty and
                // all protocols null.
                if (reader.LocalName == Soap.ExternalAccess && reader.NamespaceURI == Soap.Autodiscover)
                {
                    if (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement)
                    {
                        break;
                    }
                }

                // The reader is advanced only after the end test, so on return it still rests on
                // the node that ended this element.
                reader.Read();
            }    
        }

        /// <summary>
        /// Gets list of Outlook web access URLs.
        /// </summary>
        public IList<OutlookWebAccessUrl> OutlookWebAccessUrls
        {
            // Returns the internal list itself, so changes a caller makes to it are seen by this
            // instance.
            get { return outlookWebAccessUrls; }
        }

        /// <summary>
        /// Gets the Exchange protocol.
        /// </summary>
        public ExchangeProtocol ExchangeProtocol
        {            
            // Null unless a Protocol of type Exchange was parsed.
            get { return exchangeProtocol; }        
        }

        /// <summary>
        /// Gets the Exchange proxy protocol.
        /// </summary>
        public ExchangeProxyProtocol ExchangeProxyProtocol
        {            
            // Null unless a Protocol of type ExchangeProxy was parsed.
            get { return exchangeProxyProtocol; }        
        }

        /// <summary>
        /// Gets the web protocol.
        /// </summary>
        public WebProtocol WebProtocol
        {            
            // Null unless a Protocol whose type is neither Exchange nor ExchangeProxy was parsed.
            get { return webProtocol; }        
        }

        /// <summary>
        /// Creates new instance of ExternalAccess class.
        /// </summary>
	    public ExternalAccess()
	    {
	    }
    }
}
