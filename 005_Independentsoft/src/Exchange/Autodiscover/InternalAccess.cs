/*
 * Builds the internal-network settings of an Autodiscover response by reading forward through an
 * XmlTextReader until the end of the current InternalAccess element. Each OutlookWebAccessUrls
 * child adds one OutlookWebAccessUrl to a list. Each ExchangeProtocol child is read field by field
 * into locals, and its Type then picks whether the values become the ExchangeProtocol, the
 * ExchangeProxyProtocol or the WebProtocol result. A nested InternalAccess or ExternalAccess
 * inside a protocol block is parsed recursively and kept only for the WebProtocol case. The reader
 * is left on the closing InternalAccess tag, or on the self-closing element, for the caller to
 * advance.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Exchange.Autodiscover
{
    /// <summary>
    /// Represents an internal access data associated with a user for internal network access.
    /// </summary>
    public class InternalAccess
    {
        /// <summary>
        /// Starts empty and is never replaced, so callers always get a non-null list; each
        /// OutlookWebAccessUrls element adds one entry, and repeated entries are all kept in
        /// document order.
        /// </summary>
        private IList<OutlookWebAccessUrl> outlookWebAccessUrls = new List<OutlookWebAccessUrl>();
        /// <summary>
        /// Null unless an ExchangeProtocol block with type Exchange, or with no usable Type, was
        /// parsed; a later such block overwrites an earlier one.
        /// </summary>
        private ExchangeProtocol exchangeProtocol;
        /// <summary>
        /// Null unless a block of type ExchangeProxy was parsed; a later such block overwrites an
        /// earlier one.
        /// </summary>
        private ExchangeProxyProtocol exchangeProxyProtocol;
        /// <summary>
        /// Set by any ExchangeProtocol block whose Type converts to neither Exchange nor
        /// ExchangeProxy.
        /// </summary>
        private WebProtocol webProtocol;

        /// <summary>
        /// Gets a list. Each list member provides the URL of a user's mailbox.
        /// </summary>
		public IList<OutlookWebAccessUrl> OutlookWebAccessUrls
		{
			get
			{
				// Returns the field itself, not a copy, so additions made by callers change this
				// object's list.
				return outlookWebAccessUrls;
			}
		}

        /// <summary>
        /// Gets a exchange protocol data.
        /// </summary>
		public ExchangeProtocol ExchangeProtocol
		{
			// Null when no Exchange-type block appeared, including for objects made with the
			// public constructor.
			get
			{
				return exchangeProtocol;
			}
		}

        /// <summary>
        /// Gets a exchange proxy protocol data.
        /// </summary>
        public ExchangeProxyProtocol ExchangeProxyProtocol
        {
            get
            {
                return exchangeProxyProtocol;
            }
        }

        /// <summary>
        /// Gets a web protocol data.
        /// </summary>
        public WebProtocol WebProtocol
        {
            get
            {
                return webProtocol;
            }
        }
        /// <summary>
        /// Initializes a new instance of the InternalAccess class.
        /// </summary>
        public InternalAccess()
        {

        }

        /// <summary>
        /// The reader must be on the InternalAccess start tag or before it inside that element;
        /// parsing stops at the first InternalAccess end tag or empty InternalAccess element it
        /// meets.
        /// </summary>
        internal InternalAccess(XmlTextReader reader)
        {
            ParseResponse(reader);
        }

        private void ParseResponse(XmlTextReader reader)
        {
            // The current node is tested before the first Read, so a reader already on the
            // InternalAccess start tag is handled, and an empty <InternalAccess/> exits at once
            // with all results left null.
            while (true)
            {
                if (reader.IsStartElement() && reader.LocalName == "OutlookWebAccessUrls" && reader.NamespaceURI == Constants.base10)
                {
                    // The OutlookWebAccessUrl constructor reads from the shared reader, so the end
                    // test below sees wherever that constructor leaves the reader.
                    OutlookWebAccessUrl owau = new OutlookWebAccessUrl(reader);
                    outlookWebAccessUrls.Add(owau);
                }
                else if (reader.IsStartElement() && reader.LocalName == "ExchangeProtocol" && reader.NamespaceURI == Constants.base10)
                {
                    // Defaults used when a child is missing: the type is Exchange, so a block
                    // without Type still fills exchangeProtocol; SSL stays enabled; all strings
                    // and nested access objects stay null.
                    ProtocolType protocolType = ProtocolType.Exchange;
                    AuthenticationPackage authenticationPackage = AuthenticationPackage.None;
                    string server = null;
                    string serverDN = null;
                    string serverVersion = null;
                    string activeDirectory = null;
                    string mailboxDatabaseLegacyDN = null;
                    string availabilityServiceUrl = null;
                    string exchangeWebServiceUrl = null;
                    string unifiedMessagingServiceUrl = null;
                    string outOfOfficeUrl = null;
                    string oabUrl = null;
                    bool sslEnabled = true;
                    string exchangeControlPanelUrl = null;
                    string exchangeControlPanelUnifiedMessagingUrl = null;
                    string exchangeControlPanelEmailAggregationUrl = null;
                    string exchangeControlPanelTextMessagingUrl = null;
                    string exchangeControlPanelMessageTrackingUrl = null;
                    string exchangeControlPanelRetentionTagsUrl = null;
                    string publicFolderServer = null;
                    InternalAccess internalAccess = null;
                    ExternalAccess externalAccess = null;

                    // Same pattern as the outer loop: test the current node, check for the block's
                    // end, then Read. Each ReadString leaves the reader on the child's end tag,
                    // and the Read at the bottom moves past it.
                    while (true)
                    {
                        if (reader.IsStartElement() && reader.LocalName == "Type" && reader.NamespaceURI == Constants.base10)
                        {
                            string temp = reader.ReadString();

                            // An empty Type element keeps the Exchange default instead of passing
                            // an empty string to the converter.
                            if (temp != null && temp.Length > 0)
                            {
                                protocolType = Conversions.ToProtocolType(temp);
                            }
                        }
                        else if (reader.IsStartElement() && reader.LocalName == "AuthPackage" && reader.NamespaceURI == Constants.base10)
                        {
                            string temp = reader.ReadString();

                            // An empty AuthPackage keeps AuthenticationPackage.None.
                            if (temp != null && temp.Length > 0)
                            {
                                authenticationPackage = Conversions.ToAuthenticationPackage(temp);
                            }
                        }
                        else if (reader.IsStartElement() && reader.LocalName == "Server" && reader.NamespaceURI == Constants.base10)
                        {
                            server = reader.ReadString();
                        }
                        else if (reader.IsStartElement() && reader.LocalName == "ServerDN" && reader.NamespaceURI == Constants.base10)
                        {
                            serverDN = reader.ReadString();
                        }
                        else if (reader.IsStartElement() && reader.LocalName == "ServerVersion" && reader.NamespaceURI == Constants.base10)
                        {
                            serverVersion = reader.ReadString();
                        }
                        else if (reader.IsStartElement() && reader.LocalName == "MdbDN" && reader.NamespaceURI == Constants.base10)
                        {
                            mailboxDatabaseLegacyDN = reader.ReadString();
                        }
                        else if (reader.IsStartElement() && reader.LocalName == "ASUrl" && reader.NamespaceURI == Constants.base10)
                        {
                            availabilityServiceUrl = reader.ReadString();
                        }
                        else if (reader.IsStartElement() && reader.LocalName == "OOFUrl" && reader.NamespaceURI == Constants.base10)
                        {
                            outOfOfficeUrl = reader.ReadString();
                        }
                        else if (reader.IsStartElement() && reader.LocalName == "OABUrl" && reader.NamespaceURI == Constants.base10)
                        {
                            oabUrl = reader.ReadString();
                        }
                        else if (reader.IsStartElement() && reader.LocalName == "UMUrl" && reader.NamespaceURI == Constants.base10)
                        {
                            unifiedMessagingServiceUrl = reader.ReadString();
                        }
                        else if (reader.IsStartElement() && reader.LocalName == "SSL" && reader.NamespaceURI == Constants.base10)
                        {
                            string temp = reader.ReadString();

                            // The lowercasing makes the test case-insensitive. For example, "OFF"
                            // becomes "off" and disables SSL, while "true", "0" or empty text
                            // leave SSL enabled.
                            temp = temp.ToLower();

                            if (temp == "false" || temp == "off")
                            {
                                sslEnabled = false;
                            }
                        }
                        else if (reader.IsStartElement() && reader.LocalName == "EwsUrl" && reader.NamespaceURI == Constants.base10)
                        {
                            exchangeWebServiceUrl = reader.ReadString();
                        }
                        else if (reader.IsStartElement() && reader.LocalName == "EcpUrl-ret" && reader.NamespaceURI == Constants.base10)
                        {
                            // Local names are compared exactly, so EcpUrl-ret and the other
                            // EcpUrl- variants never match the plain EcpUrl test, whatever their
                            // order.
                            exchangeControlPanelRetentionTagsUrl = reader.ReadString();
                        }
                        else if (reader.IsStartElement() && reader.LocalName == "EcpUrl" && reader.NamespaceURI == Constants.base10)
                        {
                            exchangeControlPanelUrl = reader.ReadString();
                        }
                        else if (reader.IsStartElement() && reader.LocalName == "EcpUrl-um" && reader.NamespaceURI == Constants.base10)
                        {
                            exchangeControlPanelUnifiedMessagingUrl = reader.ReadString();
                        }
                        else if (reader.IsStartElement() && reader.LocalName == "EcpUrl-sms" && reader.NamespaceURI == Constants.base10)
                        {
                            exchangeControlPanelTextMessagingUrl = reader.ReadString();
                        }
                        else if (reader.IsStartElement() && reader.LocalName == "EcpUrl-mt" && reader.NamespaceURI == Constants.base10)
                        {
                            exchangeControlPanelMessageTrackingUrl = reader.ReadString();
                        }
                        else if (reader.IsStartElement() && reader.LocalName == "EcpUrl-aggr" && reader.NamespaceURI == Constants.base10)
                        {
                            exchangeControlPanelEmailAggregationUrl = reader.ReadString();
                        }
                        else if (reader.IsStartElement() && reader.LocalName == "InternalAccess" && reader.NamespaceURI == Constants.base10)
                        {
                            // Recursion: the nested instance reads up to its own InternalAccess
                            // end tag. This loop tests only for ExchangeProtocol and then reads
                            // past that tag, so the outer InternalAccess end test never sees it.
                            internalAccess = new InternalAccess(reader);
                        }
                        else if (reader.IsStartElement() && reader.LocalName == "ExternalAccess" && reader.NamespaceURI == Constants.base10)
                        {
                            // The nested ExternalAccess is parsed from the same reader, so the
                            // next check sees where that constructor stopped.
                            externalAccess = new ExternalAccess(reader);
                        }
                        else if (reader.IsStartElement() && reader.LocalName == "PublicFolderServer" && reader.NamespaceURI == Constants.base10)
                        {
                            publicFolderServer = reader.ReadString();
                        }
                        else if (reader.IsStartElement() && reader.LocalName == "ActiveDirectory" && reader.NamespaceURI == Constants.base10)
                        {
                            activeDirectory = reader.ReadString();
                        }

                        // Ends the block on the closing ExchangeProtocol tag, or on a self-closing
                        // <ExchangeProtocol/>. In the self-closing case no children are read, and
                        // the defaults produce an Exchange protocol with only SslEnabled true.
                        if (reader.LocalName == "ExchangeProtocol" && reader.NamespaceURI == Constants.base10)
                        {
                            if (reader.NodeType == XmlNodeType.EndElement)
                            {
                                break;
                            }
                            if (reader.IsEmptyElement)
                            {
                                break;
                            }
                        }

                        reader.Read();
                    }

                    // Exchange and ExchangeProxy receive the same set of values. For any other
                    // type, the server, URL, SSL and authentication values read above are
                    // discarded.
                    if (protocolType == ProtocolType.Exchange)
                    {
                        this.exchangeProtocol = new ExchangeProtocol();
                        this.exchangeProtocol.AuthenticationPackage = authenticationPackage;
                        this.exchangeProtocol.Server = server;
                        this.exchangeProtocol.ServerDN = serverDN;
                        this.exchangeProtocol.ServerVersion = serverVersion;
                        this.exchangeProtocol.ActiveDirectory = activeDirectory;
                        this.exchangeProtocol.MailboxDatabaseLegacyDN = mailboxDatabaseLegacyDN;
                        this.exchangeProtocol.AvailabilityServiceUrl = availabilityServiceUrl;
                        this.exchangeProtocol.ExchangeWebServiceUrl = exchangeWebServiceUrl;
                        this.exchangeProtocol.UnifiedMessagingServiceUrl = unifiedMessagingServiceUrl;
                        this.exchangeProtocol.OutOfOfficeUrl = outOfOfficeUrl;
                        this.exchangeProtocol.OfflineAddressBookUrl = oabUrl;
                        this.exchangeProtocol.SslEnabled = sslEnabled;
                        this.exchangeProtocol.ExchangeControlPanelUrl = exchangeControlPanelUrl;
                        this.exchangeProtocol.ExchangeControlPanelUnifiedMessagingUrl = exchangeControlPanelUnifiedMessagingUrl;
                        this.exchangeProtocol.ExchangeControlPanelEmailAggregationUrl = exchangeControlPanelEmailAggregationUrl;
                        this.exchangeProtocol.ExchangeControlPanelTextMessagingUrl = exchangeControlPanelTextMessagingUrl;
                        this.exchangeProtocol.ExchangeControlPanelMessageTrackingUrl = exchangeControlPanelMessageTrackingUrl;
                        this.exchangeProtocol.ExchangeControlPanelRetentionTagsUrl = exchangeControlPanelRetentionTagsUrl;
                        this.exchangeProtocol.PublicFolderServer = publicFolderServer;
                    }
                    else if(protocolType == ProtocolType.ExchangeProxy)
                    {
                        this.exchangeProxyProtocol = new ExchangeProxyProtocol();
                        this.exchangeProxyProtocol.AuthenticationPackage = authenticationPackage;
                        this.exchangeProxyProtocol.Server = server;
                        this.exchangeProxyProtocol.ServerDN = serverDN;
                        this.exchangeProxyProtocol.ServerVersion = serverVersion;
                        this.exchangeProxyProtocol.ActiveDirectory = activeDirectory;
                        this.exchangeProxyProtocol.MailboxDatabaseLegacyDN = mailboxDatabaseLegacyDN;
                        this.exchangeProxyProtocol.AvailabilityServiceUrl = availabilityServiceUrl;
                        this.exchangeProxyProtocol.ExchangeWebServiceUrl = exchangeWebServiceUrl;
                        this.exchangeProxyProtocol.UnifiedMessagingServiceUrl = unifiedMessagingServiceUrl;
                        this.exchangeProxyProtocol.OutOfOfficeUrl = outOfOfficeUrl;
                        this.exchangeProxyProtocol.OfflineAddressBookUrl = oabUrl;
                        this.exchangeProxyProtocol.SslEnabled = sslEnabled;
                        this.exchangeProxyProtocol.ExchangeControlPanelUrl = exchangeControlPanelUrl;
                        this.exchangeProxyProtocol.ExchangeControlPanelUnifiedMessagingUrl = exchangeControlPanelUnifiedMessagingUrl;
                        this.exchangeProxyProtocol.ExchangeControlPanelEmailAggregationUrl = exchangeControlPanelEmailAggregationUrl;
                        this.exchangeProxyProtocol.ExchangeControlPanelTextMessagingUrl = exchangeControlPanelTextMessagingUrl;
                        this.exchangeProxyProtocol.ExchangeControlPanelMessageTrackingUrl = exchangeControlPanelMessageTrackingUrl;
                        this.exchangeProxyProtocol.ExchangeControlPanelRetentionTagsUrl = exchangeControlPanelRetentionTagsUrl;
                        this.exchangeProxyProtocol.PublicFolderServer = publicFolderServer;
                    }
                    else
                    {
                        // Only the nested access objects are kept here; either may be null if its
                        // element was absent from the block.
                        this.webProtocol = new WebProtocol();
                        this.webProtocol.InternalAccess = internalAccess;
                        this.webProtocol.ExternalAccess = externalAccess;
                    }
                }

                // Reached after every node, including right after a protocol block ends on its
                // ExchangeProtocol end tag, which does not match here, so the Read below moves
                // past it.
                if (reader.LocalName == "InternalAccess" && reader.NamespaceURI == Constants.base10)
                {
                    if (reader.NodeType == XmlNodeType.EndElement)
                    {
                        break;
                    }
                    if (reader.IsEmptyElement)
                    {
                        break;
                    }
                }

                // No further check on the result of Read, so the loop depends on the
                // InternalAccess end tag appearing in the stream.
                reader.Read();
            }
        }
    }
}
