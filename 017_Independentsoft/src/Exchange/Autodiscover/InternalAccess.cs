/*
 * Parses an autodiscover InternalAccess XML element into a list of Outlook Web Access URLs and at
 * most one object for each protocol kind. The reading constructor steps the reader forward node by
 * node until it reaches the closing or self-closing InternalAccess element. Url children are
 * handed to OutlookWebAccessUrl. Each Protocol child is read into local variables, then copied
 * into an ExchangeProtocol, ExchangeProxyProtocol or WebProtocol, chosen by its Type value. A
 * WebProtocol can hold nested InternalAccess and ExternalAccess objects, which are parsed by
 * recursive constructors sharing the same reader. The public constructor leaves every protocol
 * null and the URL list empty.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Exchange.Autodiscover
{
	public class InternalAccess
	{
		/// <summary>
		/// Created up front so the property returns an empty list, not null, when no Url element is
		/// seen; Url elements are added in document order.
		/// </summary>
		private IList<OutlookWebAccessUrl> outlookWebAccessUrls = new List<OutlookWebAccessUrl>();

		/// <summary>
		/// Only the last Protocol of each kind is kept, because a later Protocol with the same Type
		/// replaces the object stored here; each of the three stays null when no matching Protocol
		/// appears.
		/// </summary>
		private ExchangeProtocol exchangeProtocol;
		private ExchangeProxyProtocol exchangeProxyProtocol;
		private WebProtocol webProtocol;

		public InternalAccess()
		{
		}

		/// <summary>
		/// The reader is expected to sit on the InternalAccess start element. The current node is
		/// checked before the first Read, so a self-closing InternalAccess ends the loop at once
		/// with nothing parsed. On return the reader sits on the closing InternalAccess node or on
		/// that empty element.
		/// </summary>
		internal InternalAccess(XmlTextReader reader)
		{
			while (true)
			{
				if(reader.IsStartElement() && (reader.LocalName == "Url" && reader.NamespaceURI == Constants.autodiscoverNamespace1))
				{
					OutlookWebAccessUrl owaUrl = new OutlookWebAccessUrl(reader);
					outlookWebAccessUrls.Add(owaUrl);
				}
				else if(reader.IsStartElement() && (reader.LocalName == "Protocol" && reader.NamespaceURI == Constants.autodiscoverNamespace1))
				{
					// Type defaults to Exchange, so a Protocol with no Type element, or an empty
					// one, is stored as an ExchangeProtocol.
					ProtocolType type = ProtocolType.Exchange;

					AuthenticationPackage authentication  = AuthenticationPackage.None;
					string server = null;
					string serverDn = null;
					string serverVersion = null;
					string activeDirectory = null;
					string exchangeWebServiceUrl = null;
					string availabilityServiceUrl = null;
					string outOfOfficeUrl = null;
					string mailboxDatabaseLegacyDn = null;
					string unifiedMessagingServiceUrl = null;
					string exchangeControlPanelUrl = null;
					string exchangeControlPanelRetentionTagsUrl = null;
					string exchangeControlPanelEmailAggregationUrl = null;
					string exchangeControlPanelMessageTrackingUrl = null;
					string exchangeControlPanelTextMessagingUrl = null;
					string exchangeControlPanelUnifiedMessagingUrl = null;
					string offlineAddressBookUrl = null;
					string publicFolderServer = null;
					// SSL stays enabled unless an SSL element turns it off; a missing element
					// leaves it true.
					bool sslEnabled = true;

					ExternalAccess externalAccess = null;
					// Nested access elements are parsed for every protocol type, but only a
					// Web-type protocol keeps them; the Exchange and ExchangeProxy objects drop
					// them.
					InternalAccess externalInternalAccess = null;

					// The first pass sees the Protocol start element itself, so a self-closing
					// Protocol breaks at once and yields an ExchangeProtocol with null strings, no
					// authentication and SSL on.
					while(true)
					{
						if(reader.IsStartElement() && (reader.LocalName == "Type" && reader.NamespaceURI == Constants.autodiscoverNamespace1))
						{
							string typeString	= reader.ReadString();

							// Empty Type text keeps the default instead of passing an empty string
							// to the parser.
							if(typeString != null && typeString.Length > 0)
							{
								type = EnumConverter.ParseProtocolType(typeString);
							}
						}
						else if(reader.IsStartElement() && (reader.LocalName == "AuthPackage" && reader.NamespaceURI == Constants.autodiscoverNamespace1))
						{
							string authenticationString   	= reader.ReadString();

							if(authenticationString != null && authenticationString.Length > 0)
							{
								authentication = EnumConverter.ParseAuthenticationPackage(authenticationString);
							}
						}
						else if(reader.IsStartElement() && (reader.LocalName == "ASUrl" && reader.NamespaceURI == Constants.autodiscoverNamespace1))
						{
							availabilityServiceUrl = reader.ReadString();
						}
						else if(reader.IsStartElement() && (reader.LocalName == "EcpUrl" && reader.NamespaceURI == Constants.autodiscoverNamespace1))
						{
							exchangeControlPanelUrl = reader.ReadString();
						}
						else if(reader.IsStartElement() && (reader.LocalName == "EcpUrl-ret" && reader.NamespaceURI == Constants.autodiscoverNamespace1))
						{
							exchangeControlPanelRetentionTagsUrl = reader.ReadString();
						}
						else if(reader.IsStartElement() && (reader.LocalName == "EcpUrl-aggr" && reader.NamespaceURI == Constants.autodiscoverNamespace1))
						{
							exchangeControlPanelEmailAggregationUrl = reader.ReadString();
						}
						else if(reader.IsStartElement() && (reader.LocalName == "EcpUrl-mt" && reader.NamespaceURI == Constants.autodiscoverNamespace1))
						{
							exchangeControlPanelMessageTrackingUrl = reader.ReadString();
						}
						else if(reader.IsStartElement() && (reader.LocalName == "EcpUrl-tm" && reader.NamespaceURI == Constants.autodiscoverNamespace1))
						{
							exchangeControlPanelTextMessagingUrl = reader.ReadString();
						}
						else if(reader.IsStartElement() && (reader.LocalName == "EcpUrl-um" && reader.NamespaceURI == Constants.autodiscoverNamespace1))
						{
							exchangeControlPanelUnifiedMessagingUrl = reader.ReadString();
						}
						else if(reader.IsStartElement() && (reader.LocalName == "OOFUrl" && reader.NamespaceURI == Constants.autodiscoverNamespace1))
						{
							outOfOfficeUrl = reader.ReadString();
						}
						else if(reader.IsStartElement() && (reader.LocalName == "OABUrl" && reader.NamespaceURI == Constants.autodiscoverNamespace1))
						{
							offlineAddressBookUrl = reader.ReadString();
						}
						else if(reader.IsStartElement() && (reader.LocalName == "UMUrl" && reader.NamespaceURI == Constants.autodiscoverNamespace1))
						{
							unifiedMessagingServiceUrl = reader.ReadString();
						}
						else if(reader.IsStartElement() && (reader.LocalName == "EwsUrl" && reader.NamespaceURI == Constants.autodiscoverNamespace1))
						{
							exchangeWebServiceUrl = reader.ReadString();
						}
						else if(reader.IsStartElement() && (reader.LocalName == "SSL" && reader.NamespaceURI == Constants.autodiscoverNamespace1))
						{
							string sslString = reader.ReadString();
							// Lower-casing makes the comparison case-insensitive, so "OFF" and
							// "No" match as well.
							sslString = sslString.ToLower();

							// No trimming is done, so "off " with a trailing space, "yes", "on" or
							// empty text all leave SSL enabled; "NO" lowers to "no" and turns it
							// off.
							if(sslString == "off" || sslString == "no")
							{
								sslEnabled = false;
							}
						}
						else if(reader.IsStartElement() && (reader.LocalName == "AD" && reader.NamespaceURI == Constants.autodiscoverNamespace1))
						{
							activeDirectory = reader.ReadString();
						}
						else if(reader.IsStartElement() && (reader.LocalName == "Server" && reader.NamespaceURI == Constants.autodiscoverNamespace1))
						{
							server = reader.ReadString();
						}
						else if(reader.IsStartElement() && (reader.LocalName == "ServerDN" && reader.NamespaceURI == Constants.autodiscoverNamespace1))
						{
							serverDn = reader.ReadString();
						}
						else if(reader.IsStartElement() && (reader.LocalName == "ServerVersion" && reader.NamespaceURI == Constants.autodiscoverNamespace1))
						{
							serverVersion = reader.ReadString();
						}
						else if(reader.IsStartElement() && (reader.LocalName == "MdbDN" && reader.NamespaceURI == Constants.autodiscoverNamespace1))
						{
							mailboxDatabaseLegacyDn = reader.ReadString();
						}
						else if(reader.IsStartElement() && (reader.LocalName == "PublicFolderServer" && reader.NamespaceURI == Constants.autodiscoverNamespace1))
						{
							publicFolderServer = reader.ReadString();
						}
						else if(reader.IsStartElement() && (reader.LocalName == "InternalAccess" && reader.NamespaceURI == Constants.autodiscoverNamespace1))
						{
							// The recursive call consumes up to its own InternalAccess end node,
							// and the Read at the end of this pass moves past it. Because this
							// inner loop only watches for the Protocol end, that nested end tag
							// never stops it early.
							externalInternalAccess = new InternalAccess(reader);
						}
						else if(reader.IsStartElement() && (reader.LocalName == "ExternalAccess" && reader.NamespaceURI == Constants.autodiscoverNamespace1))
						{
							externalAccess = new ExternalAccess(reader);
						}

						// Checked after every branch, including right after a ReadString, so the
						// loop stops on the Protocol end tag or a self-closing Protocol and does
						// not read past it.
						if(reader.LocalName == "Protocol" && reader.NamespaceURI == Constants.autodiscoverNamespace1)
						{
							if (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement)
							{
								break;
							}
						}

						reader.Read();
					}

					// Any Type other than Exchange or ExchangeProxy falls to the else branch and
					// builds a WebProtocol, which keeps only the nested access objects; every
					// other value collected above is dropped for that case.
					if(type == ProtocolType.Exchange)
					{
						// A fresh object is created for each Protocol, so values from an earlier
						// Protocol of the same type do not carry over into this one.
						exchangeProtocol = new ExchangeProtocol();
						exchangeProtocol.ExchangeControlPanelEmailAggregationUrl			= exchangeControlPanelEmailAggregationUrl;
						exchangeProtocol.ExchangeControlPanelMessageTrackingUrl				= exchangeControlPanelMessageTrackingUrl;
						exchangeProtocol.ExchangeControlPanelRetentionTagsUrl				= exchangeControlPanelRetentionTagsUrl;
						exchangeProtocol.ExchangeControlPanelTextMessagingUrl				= exchangeControlPanelTextMessagingUrl;
						exchangeProtocol.ExchangeControlPanelUnifiedMessagingUrl			= exchangeControlPanelUnifiedMessagingUrl;
						exchangeProtocol.ExchangeControlPanelUrl							= exchangeControlPanelUrl;
						exchangeProtocol.AuthenticationPackage 								= authentication;
						exchangeProtocol.Server 											= server;
						exchangeProtocol.ServerDN 											= serverDn;
						exchangeProtocol.ServerVersion 										= serverVersion;
						exchangeProtocol.ActiveDirectory 									= activeDirectory;
						exchangeProtocol.AvailabilityServiceUrl 							= availabilityServiceUrl;
						exchangeProtocol.OutOfOfficeUrl 									= outOfOfficeUrl;
						exchangeProtocol.MailboxDatabaseLegacyDN 							= mailboxDatabaseLegacyDn;
						exchangeProtocol.UnifiedMessagingServiceUrl 						= unifiedMessagingServiceUrl;
						exchangeProtocol.ExchangeWebServiceUrl 								= exchangeWebServiceUrl;
						exchangeProtocol.OfflineAddressBookUrl 								= offlineAddressBookUrl;
						exchangeProtocol.PublicFolderServer									= publicFolderServer;
						exchangeProtocol.SslEnabled 										= sslEnabled;
					}
					else if(type == ProtocolType.ExchangeProxy)
					{
						exchangeProxyProtocol = new ExchangeProxyProtocol();
						exchangeProxyProtocol.ExchangeControlPanelEmailAggregationUrl		= exchangeControlPanelEmailAggregationUrl;
						exchangeProxyProtocol.ExchangeControlPanelMessageTrackingUrl		= exchangeControlPanelMessageTrackingUrl;
						exchangeProxyProtocol.ExchangeControlPanelRetentionTagsUrl			= exchangeControlPanelRetentionTagsUrl;
						exchangeProxyProtocol.ExchangeControlPanelTextMessagingUrl			= exchangeControlPanelTextMessagingUrl;
						exchangeProxyProtocol.ExchangeControlPanelUnifiedMessagingUrl		= exchangeControlPanelUnifiedMessagingUrl;
						exchangeProxyProtocol.ExchangeControlPanelUrl						= exchangeControlPanelUrl;
						exchangeProxyProtocol.AuthenticationPackage 						= authentication;
						exchangeProxyProtocol.Server 										= server;
						exchangeProxyProtocol.ServerDN 										= serverDn;
						exchangeProxyProtocol.ServerVersion 								= serverVersion;
						exchangeProxyProtocol.ActiveDirectory 								= activeDirectory;
						exchangeProxyProtocol.AvailabilityServiceUrl 						= availabilityServiceUrl;
						exchangeProxyProtocol.OutOfOfficeUrl 								= outOfOfficeUrl;
						exchangeProxyProtocol.MailboxDatabaseLegacyDN 						= mailboxDatabaseLegacyDn;
						exchangeProxyProtocol.UnifiedMessagingServiceUrl 					= unifiedMessagingServiceUrl;
						exchangeProxyProtocol.ExchangeWebServiceUrl 						= exchangeWebServiceUrl;
						exchangeProxyProtocol.OfflineAddressBookUrl 						= offlineAddressBookUrl;
						exchangeProxyProtocol.PublicFolderServer							= publicFolderServer;
						exchangeProxyProtocol.SslEnabled 									= sslEnabled;
					}
					else
					{
						webProtocol = new WebProtocol();
						webProtocol.InternalAccess  = externalInternalAccess;
						webProtocol.ExternalAccess = externalAccess;
					}
				}

				// Reached after Url and Protocol handling, so the loop stops on the InternalAccess
				// end node. An InternalAccess end tag nested inside a Protocol never reaches this
				// check, because the recursive call has already consumed it.
				if (reader.LocalName == "InternalAccess" && reader.NamespaceURI == Constants.autodiscoverNamespace1)
				{
					if (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement)
					{
						break;
					}
				}

				reader.Read();
			}
		}

		/// <summary>
		/// Returns the list itself rather than a copy, so changes a caller makes to it show up in
		/// this object.
		/// </summary>
		public IList<OutlookWebAccessUrl> OutlookWebAccessUrls
		{
			get { return outlookWebAccessUrls; }
		}

		public ExchangeProtocol ExchangeProtocol
		{
			get { return exchangeProtocol; }
		}

		public ExchangeProxyProtocol ExchangeProxyProtocol
		{
			get { return exchangeProxyProtocol; }
		}

		public WebProtocol WebProtocol
		{
			get { return webProtocol; }
		}
	}
}
