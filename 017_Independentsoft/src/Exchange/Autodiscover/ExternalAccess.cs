/*
 * Reads the ExternalAccess part of an Autodiscover XML response from a forward-only XmlTextReader
 * and keeps what it finds for callers to read through getters. Parse walks node by node until it
 * reaches the end of ExternalAccess. Along the way it adds each OutlookWebAccessUrl element to a
 * list and turns each Protocol element into one of three protocol objects, chosen by the
 * Protocol's Type child. A Protocol's children are first gathered into locals, and the object is
 * built only after the Protocol ends, so the order of children inside a Protocol does not matter.
 * A Protocol may itself hold an ExternalAccess, which is parsed by recursively constructing this
 * class on the same reader.
 */
using System;
using System.Xml;

using System.Collections.Generic;

namespace Independentsoft.Exchange.Autodiscover
{
	public class ExternalAccess
	{
		/// <summary>
		/// Filled in document order by Parse, one entry per OutlookWebAccessUrl element. It is
		/// initialized here so the getter returns an empty list rather than null when none appear.
		/// </summary>
		private IList<OutlookWebAccessUrl> outlookWebAccessUrls = new List<OutlookWebAccessUrl>();
		/// <summary>
		/// Each of these three stays null unless a Protocol of the matching Type is parsed. When
		/// several Protocols share a Type, the last one read replaces the earlier ones.
		/// </summary>
		private ExchangeProtocol exchangeProtocol;
        private ExchangeProxyProtocol exchangeProxyProtocol;
        private WebProtocol webProtocol;
        
		/// <summary>
		/// Leaves every protocol null and the URL list empty, since no XML is read.
		/// </summary>
		public ExternalAccess()
		{
		}

		/// <summary>
		/// Expects the reader to sit on the ExternalAccess start element. On return the reader
		/// rests on that element's end tag, or on the element itself when it is empty.
		/// </summary>
		internal ExternalAccess(XmlTextReader reader)
		{
			Parse(reader);
		}

		private void Parse(XmlTextReader reader)
		{
			// One pass per node: match a known child, then test for the end of ExternalAccess,
			// then advance. Elements with other names are simply stepped over, along with their
			// descendants, one node at a time.
			while (true)
			{
				if (reader.IsStartElement() && reader.LocalName == "OutlookWebAccessUrl" && reader.NamespaceURI == Constants.AutodiscoverNamespace)
				{
					OutlookWebAccessUrl outlookWebAccessUrl = new OutlookWebAccessUrl(reader);
					this.outlookWebAccessUrls.Add(outlookWebAccessUrl);
				}
				else if (reader.IsStartElement() && reader.LocalName == "Protocol" && reader.NamespaceURI == Constants.AutodiscoverNamespace)
				{
					// These are the defaults used when the Protocol lacks the matching child. For
					// example, an empty <Protocol/> ends the inner loop at once and yields an
					// ExchangeProtocol with None authentication, SSL on and all strings null.
					AuthenticationPackage authenticationPackage = AuthenticationPackage.None;

					string server = null;
					string serverDN = null;
					string serverVersion = null;
					string mailboxDatabaseLegacyDN = null;
					string publicFolderServer = null;
					string offlineAddressBookUrl = null;
					string activeDirectory = null;
					string exchangeWebServiceUrl = null;
					string exchangeControlPanelUrl = null;
					string exchangeControlPanelRetentionTagsUrl = null;
					string exchangeControlPanelEmailAggregationUrl = null;
					string exchangeControlPanelTextMessagingUrl = null;
					string exchangeControlPanelUnifiedMessagingUrl = null;
					string exchangeControlPanelMessageTrackingUrl = null;

					bool sslEnabled = true;

					string outOfOfficeUrl = null;
					string availabilityServiceUrl = null;
					string unifiedMessagingServiceUrl = null;

					InternalAccess internalAccess = null;
					ExternalAccess externalAccess = null;

					// A missing or empty Type keeps this default, so such a Protocol is stored as
					// an ExchangeProtocol.
					ProtocolType protocolType = ProtocolType.Exchange;

					// Inner walk over the Protocol's children. Each matched text branch reads the
					// element with ReadString, which leaves the reader on the child's end tag, and
					// the shared Read below then moves on.
					while (true)
					{
						if (reader.IsStartElement() && reader.LocalName == "Type" && reader.NamespaceURI == Constants.AutodiscoverNamespace)
						{
							string temp = reader.ReadString();
							// Only non-empty text is handed to the converter, so an empty Type or
							// AuthPackage element keeps the default rather than being parsed.
							if (temp != null && temp.Length > 0)
							{
								protocolType = EnumConverter.ParseProtocolType(temp);
							}
						}
						else if (reader.IsStartElement() && reader.LocalName == "AuthPackage" && reader.NamespaceURI == Constants.AutodiscoverNamespace)
						{
							string temp = reader.ReadString();
							if (temp != null && temp.Length > 0)
							{
								authenticationPackage = EnumConverter.ParseAuthenticationPackage(temp);
							}
						}
						else if (reader.IsStartElement() && reader.LocalName == "Server" && reader.NamespaceURI == Constants.AutodiscoverNamespace)
						{
							server = reader.ReadString();
						}
						else if (reader.IsStartElement() && reader.LocalName == "ServerDN" && reader.NamespaceURI == Constants.AutodiscoverNamespace)
						{
							serverDN = reader.ReadString();
						}
						else if (reader.IsStartElement() && reader.LocalName == "ServerVersion" && reader.NamespaceURI == Constants.AutodiscoverNamespace)
						{
							serverVersion = reader.ReadString();
						}
						else if (reader.IsStartElement() && reader.LocalName == "MdbDN" && reader.NamespaceURI == Constants.AutodiscoverNamespace)
						{
							mailboxDatabaseLegacyDN = reader.ReadString();
						}
						else if (reader.IsStartElement() && reader.LocalName == "PublicFolderServer" && reader.NamespaceURI == Constants.AutodiscoverNamespace)
						{
							publicFolderServer = reader.ReadString();
						}
						else if (reader.IsStartElement() && reader.LocalName == "OABUrl" && reader.NamespaceURI == Constants.AutodiscoverNamespace)
						{
							offlineAddressBookUrl = reader.ReadString();
						}
						else if (reader.IsStartElement() && reader.LocalName == "AD" && reader.NamespaceURI == Constants.AutodiscoverNamespace)
						{
							activeDirectory = reader.ReadString();
						}
						else if (reader.IsStartElement() && reader.LocalName == "ASUrl" && reader.NamespaceURI == Constants.AutodiscoverNamespace)
						{
							availabilityServiceUrl = reader.ReadString();
						}
						else if (reader.IsStartElement() && reader.LocalName == "EwsUrl" && reader.NamespaceURI == Constants.AutodiscoverNamespace)
						{
							exchangeWebServiceUrl = reader.ReadString();
						}
						else if (reader.IsStartElement() && reader.LocalName == "EmwsUrl" && reader.NamespaceURI == Constants.AutodiscoverNamespace)
						{
							unifiedMessagingServiceUrl = reader.ReadString();
						}
						else if (reader.IsStartElement() && reader.LocalName == "OOFUrl" && reader.NamespaceURI == Constants.AutodiscoverNamespace)
						{
							outOfOfficeUrl = reader.ReadString();
						}
						else if (reader.IsStartElement() && reader.LocalName == "ECPUrl" && reader.NamespaceURI == Constants.AutodiscoverNamespace)
						{
							exchangeControlPanelUrl = reader.ReadString();
						}
						else if (reader.IsStartElement() && reader.LocalName == "EcpUrl-um" && reader.NamespaceURI == Constants.AutodiscoverNamespace)
						{
							exchangeControlPanelUnifiedMessagingUrl = reader.ReadString();
						}
						else if (reader.IsStartElement() && reader.LocalName == "EcpUrl-aggr" && reader.NamespaceURI == Constants.AutodiscoverNamespace)
						{
							exchangeControlPanelEmailAggregationUrl = reader.ReadString();
						}
						else if (reader.IsStartElement() && reader.LocalName == "EcpUrl-mt" && reader.NamespaceURI == Constants.AutodiscoverNamespace)
						{
							exchangeControlPanelMessageTrackingUrl = reader.ReadString();
						}
						else if (reader.IsStartElement() && reader.LocalName == "EcpUrl-ret" && reader.NamespaceURI == Constants.AutodiscoverNamespace)
						{
							exchangeControlPanelRetentionTagsUrl = reader.ReadString();
						}
						else if (reader.IsStartElement() && reader.LocalName == "EcpUrl-sms" && reader.NamespaceURI == Constants.AutodiscoverNamespace)
						{
							exchangeControlPanelTextMessagingUrl = reader.ReadString();
						}
						else if (reader.IsStartElement() && reader.LocalName == "SSL" && reader.NamespaceURI == Constants.AutodiscoverNamespace)
						{
							// The text is lowercased before comparing, so "OFF", "Off" and "0" all
							// turn SSL off. Any other text, such as "no" or an empty element,
							// leaves it on.
							string temp = reader.ReadString().ToLower();
							if (temp == "off" || temp == "0")
							{
								sslEnabled = false;
							}
						}
						else if (reader.IsStartElement() && reader.LocalName == "InternalAccess" && reader.NamespaceURI == Constants.AutodiscoverNamespace)
						{
							// Both nested access blocks are parsed on the same reader. They are
							// kept only when the Protocol ends up as a WebProtocol and are dropped
							// for the two Exchange types.
							internalAccess = new InternalAccess(reader);
						}
						else if (reader.IsStartElement() && reader.LocalName == "ExternalAccess" && reader.NamespaceURI == Constants.AutodiscoverNamespace)
						{
							// The nested instance consumes input up to its own ExternalAccess end
							// tag. That tag cannot trigger the outer break, because the outer end
							// test runs only after the inner loop has finished the whole Protocol.
							externalAccess = new ExternalAccess(reader);
						}

						// The loop stops either at </Protocol> or, for <Protocol/>, on the start
						// element itself, since an empty element produces no separate end node.
						if (reader.LocalName == "Protocol" && reader.NamespaceURI == Constants.AutodiscoverNamespace)
						{								
							if (reader.NodeType == XmlNodeType.EndElement)
							{
								break;
							}
							else if (reader.IsEmptyElement == true)
							{
								break;
							}
						}
						reader.Read();
					}

					// Any Type other than Exchange and ExchangeProxy falls to the last branch.
					// That branch keeps only the nested access blocks and drops all the collected
					// server and URL values.
					if (protocolType == ProtocolType.Exchange)
					{
                        exchangeProtocol = new ExchangeProtocol();
						exchangeProtocol.ActiveDirectory = activeDirectory;
						exchangeProtocol.AuthenticationPackage = authenticationPackage; 
						exchangeProtocol.AvailabilityServiceUrl = availabilityServiceUrl;
						exchangeProtocol.ExchangeControlPanelUrl = exchangeControlPanelUrl;
						exchangeProtocol.ExchangeControlPanelEmailAggregationUrl = exchangeControlPanelEmailAggregationUrl;
						exchangeProtocol.ExchangeControlPanelMessageTrackingUrl = exchangeControlPanelMessageTrackingUrl;
						exchangeProtocol.ExchangeControlPanelTextMessagingUrl = exchangeControlPanelTextMessagingUrl;						
						exchangeProtocol.ExchangeControlPanelRetentionTagsUrl = exchangeControlPanelRetentionTagsUrl;
						exchangeProtocol.ExchangeControlPanelUnifiedMessagingUrl = exchangeControlPanelUnifiedMessagingUrl;
						exchangeProtocol.ExchangeWebServiceUrl = exchangeWebServiceUrl;
						exchangeProtocol.MailboxDatabaseLegacyDN = mailboxDatabaseLegacyDN;
						exchangeProtocol.OfflineAddressBookUrl = offlineAddressBookUrl;						
						exchangeProtocol.UnifiedMessagingServiceUrl = unifiedMessagingServiceUrl;
						exchangeProtocol.OutOfOfficeUrl = outOfOfficeUrl;
						exchangeProtocol.PublicFolderServer = publicFolderServer;
						exchangeProtocol.Server = server;						
						exchangeProtocol.ServerDN = serverDN;						
						exchangeProtocol.ServerVersion = serverVersion;
						
						exchangeProtocol.SslEnabled = sslEnabled;
					}
					else if (protocolType == ProtocolType.ExchangeProxy)
					{
						exchangeProxyProtocol = new ExchangeProxyProtocol();
						exchangeProxyProtocol.ActiveDirectory = activeDirectory;
						exchangeProxyProtocol.AuthenticationPackage = authenticationPackage; 
						exchangeProxyProtocol.AvailabilityServiceUrl = availabilityServiceUrl;
						exchangeProxyProtocol.ExchangeControlPanelUrl = exchangeControlPanelUrl;
						exchangeProxyProtocol.ExchangeControlPanelTextMessagingUrl = exchangeControlPanelTextMessagingUrl;
						exchangeProxyProtocol.ExchangeControlPanelEmailAggregationUrl = exchangeControlPanelEmailAggregationUrl;
						exchangeProxyProtocol.ExchangeControlPanelMessageTrackingUrl = exchangeControlPanelMessageTrackingUrl;
						exchangeProxyProtocol.ExchangeControlPanelRetentionTagsUrl = exchangeControlPanelRetentionTagsUrl;
						exchangeProxyProtocol.ExchangeControlPanelUnifiedMessagingUrl = exchangeControlPanelUnifiedMessagingUrl;
						exchangeProxyProtocol.ExchangeWebServiceUrl = exchangeWebServiceUrl;
						exchangeProxyProtocol.MailboxDatabaseLegacyDN = mailboxDatabaseLegacyDN;
						exchangeProxyProtocol.OfflineAddressBookUrl = offlineAddressBookUrl;
						exchangeProxyProtocol.OutOfOfficeUrl = outOfOfficeUrl;
						exchangeProxyProtocol.PublicFolderServer = publicFolderServer;
						exchangeProxyProtocol.Server = server;
						exchangeProxyProtocol.ServerDN = serverDN;
						exchangeProxyProtocol.ServerVersion = serverVersion;
						exchangeProxyProtocol.SslEnabled = sslEnabled;
						exchangeProxyProtocol.UnifiedMessagingServiceUrl = unifiedMessagingServiceUrl;
					}
					else 
					{
						webProtocol = new WebProtocol();
						webProtocol.InternalAccess = internalAccess;
						webProtocol.ExternalAccess = externalAccess;
					}
				}
				
				// Uses the same stopping rule as for Protocol. An empty <ExternalAccess/> breaks
				// on the very first iteration, leaving the list empty and every protocol null.
				if (reader.LocalName == "ExternalAccess" && reader.NamespaceURI == Constants.AutodiscoverNamespace)
				{
					if (reader.NodeType == XmlNodeType.EndElement)
					{
						break;
					}
					else if (reader.IsEmptyElement == true)
					{
						break;
					}
				}

				// Advances after every iteration, including after a Protocol or URL element was
				// handled, so the next pass starts past the node the previous step stopped on.
				reader.Read();
			}
		}

		/// <summary>
		/// Returns the stored list itself, so additions or removals made by the caller change what
		/// this object holds.
		/// </summary>
		public IList<OutlookWebAccessUrl> OutlookWebAccessUrls
		{
			get
			{
				return outlookWebAccessUrls;
			}
		}

		/// <summary>
		/// Null unless a Protocol with Type Exchange, or with no usable Type, was parsed.
		/// </summary>
		public ExchangeProtocol ExchangeProtocol
		{
			get 
			{ 
				return exchangeProtocol;
			}
		}

        /// <summary>
        /// Null unless a Protocol with Type ExchangeProxy was parsed.
        /// </summary>
        public ExchangeProxyProtocol ExchangeProxyProtocol
        {
            get
            {
                return exchangeProxyProtocol;
            }
        }

        /// <summary>
        /// Null unless a Protocol with some other Type was parsed. Even then, its access fields may
        /// be null when that Protocol had no InternalAccess or ExternalAccess child.
        /// </summary>
        public WebProtocol WebProtocol
        {
            get 
            {
                return webProtocol;
            }
        }
	}
}
