/*
 * Builds a read-only view of one autodiscover Account element by walking an XmlTextReader forward.
 * The internal constructor hands the reader to Parse. Parse matches each start element in the
 * autodiscover namespace against names from Index.Account and stores simple text values in fields.
 * For nested elements it passes the same reader to the Error, InternalAccess and ExternalAccess
 * constructors. Each Protocol element is gathered into locals and then turned into an
 * ExchangeProtocol, ExchangeProxyProtocol or WebProtocol according to its Type. The public
 * properties only expose what Parse stored, so on an Account made with the default constructor
 * every string property returns null.
 */
using System;
using System.Xml;

namespace Independentsoft.Exchange.Autodiscover
{
	/// <summary>
	/// Describes an Exchange autodiscover account.
	/// </summary>
	public class Account
	{
		/// <summary>
		/// Text of the account type element; like the other string fields below, it stays null when
		/// its element is absent from the XML.
		/// </summary>
		private string type; 
		private string action;
		private string redirectUrl;
		private string redirectEmailAddress;
		private string imagePath;
		private string serviceHomeUrl;
		/// <summary>
		/// Each Protocol element fills exactly one of these three protocol objects, chosen by that
		/// element's Type; a later Protocol of the same kind replaces the object built for an
		/// earlier one.
		/// </summary>
		private ExchangeProtocol exchangeProtocol;
		private ExchangeProxyProtocol exchangeProxyProtocol;
		private WebProtocol webProtocol;
		/// <summary>
		/// Set only when an Error element appears inside the account.
		/// </summary>
		private Error error;

		/// <summary>
		/// Default constructor.
		/// </summary>
		public Account()
		{
		
		}

		/// <summary>
		/// Consumes the reader from its current position and stops on the end tag of the Account
		/// element, or on the element itself when it is empty, so the caller resumes reading from
		/// that node.
		/// </summary>
		internal Account(XmlTextReader reader)
		{
			Parse(reader);	
		}

		/// <summary>
		/// Forward-only scan: each pass examines the current node, dispatches on its local name and
		/// namespace, then advances one node. Unknown names, and known names in another namespace,
		/// are passed over node by node without being stored.
		/// </summary>
		private void Parse(XmlTextReader reader)
		{
			while(true)
			{
				// IsStartElement also moves the reader to the next content node, skipping
				// whitespace and comments, so every check in this chain runs on a content node.
				if(reader.IsStartElement() && reader.LocalName == Index.Account.AccountType && reader.NamespaceURI == Namespace.Autodiscover)
				{
					// ReadString collects the element's text and leaves the reader on its end tag;
					// the Read at the bottom of the loop then steps past it.
					type = reader.ReadString();
				}
				else if(reader.IsStartElement() && reader.LocalName == Index.Account.Action && reader.NamespaceURI == Namespace.Autodiscover)
				{
					action = reader.ReadString();
				}
				else if(reader.IsStartElement() && reader.LocalName == Index.Account.RedirectUrl && reader.NamespaceURI == Namespace.Autodiscover)
				{
					redirectUrl = reader.ReadString();
				}
				else if(reader.IsStartElement() && reader.LocalName == Index.Account.RedirectEmailAddress && reader.NamespaceURI == Namespace.Autodiscover)
				{
					redirectEmailAddress = reader.ReadString();
				}
				else if(reader.IsStartElement() && reader.LocalName == Index.Account.ImagePath && reader.NamespaceURI == Namespace.Autodiscover)
				{
					imagePath = reader.ReadString();
				}
                else if (reader.IsStartElement() && reader.LocalName == Index.Account.ServiceHomeUrl && reader.NamespaceURI == Namespace.Autodiscover)
                {
                    serviceHomeUrl = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == Index.Account.Error && reader.NamespaceURI == Namespace.Autodiscover)
                {
                    // The same reader is handed to the Error constructor, and the scan continues
                    // from wherever that constructor leaves it.
                    error = new Error(reader);
                }
				else if(reader.IsStartElement() && reader.LocalName == Index.Account.Protocol && reader.NamespaceURI == Namespace.Autodiscover)
				{
					// Defaults used when a Protocol element omits Type, AuthPackage or SSL: the
					// protocol is treated as Exchange, with no authentication package and SSL on.
					ProtocolType protocolType = ProtocolType.Exchange;

					AuthenticationPackage authenticationPackage = AuthenticationPackage.None;
					ExternalAccess externalAccess = null;
					InternalAccess internalAccess = null;			
					string offlineAddressBookUrl = null;
					string exchangeControlPanelRetentionTagsUrl = null;
					string publicFolderServer = null;
					string mailboxDatabaseLegacyDN = null;
					string exchangeControlPanelEmailAggregationUrl = null;
					string exchangeControlPanelTextMessagingUrl = null;
					string avaliabilityServiceUrl = null;
					string unifiedMessagingServiceUrl = null;
					string exchangeControlPanelMessageTrackingUrl = null;
					string exchangeControlPanelUrl = null;
					string exchangeControlPanelUnifiedMessagingUrl = null;
					string activeDirectory = null;
					string serverDN = null;
					string server = null;
					string serverVersion = null;
					string outOfOfficeUrl = null;
					string exchangeWebServiceUrl = null;
					bool sslEnabled = true;

					// Mirrors the outer loop but is bounded by the Protocol element; it breaks on
					// the Protocol end tag or on an empty Protocol element and leaves the reader
					// there, so the outer loop's own Read moves past it.
					while(true)
					{
						if(reader.IsStartElement() && reader.LocalName == Index.Account.Type && reader.NamespaceURI == Namespace.Autodiscover)
						{
							string tempString = reader.ReadString();

							// An empty Type keeps the Exchange default instead of passing an empty
							// string to the converter.
							if(tempString != null && tempString.Length > 0)
							{
								protocolType = EnumConverter.ParseProtocolType(tempString);							
							}
						}
						else if(reader.IsStartElement() && reader.LocalName == Index.Account.AuthPackage && reader.NamespaceURI == Namespace.Autodiscover)
						{
							string tempString = reader.ReadString();

							// Same guard for AuthPackage: an empty value leaves
							// AuthenticationPackage.None in place.
							if(tempString != null && tempString.Length > 0)
							{
								authenticationPackage = EnumConverter.ParseAuthenticationPackage(tempString);							
							}
						}
						else if(reader.IsStartElement() && reader.LocalName == Index.Account.ASUrl && reader.NamespaceURI == Namespace.Autodiscover)
						{
							avaliabilityServiceUrl = reader.ReadString();
						}
						else if(reader.IsStartElement() && reader.LocalName == Index.Account.ActiveDirectory && reader.NamespaceURI == Namespace.Autodiscover)
						{
							activeDirectory = reader.ReadString();
						}
						else if(reader.IsStartElement() && reader.LocalName == Index.Account.EcpUrlProcessing && reader.NamespaceURI == Namespace.Autodiscover)
						{
							exchangeControlPanelRetentionTagsUrl = reader.ReadString();
						}
						else if(reader.IsStartElement() && reader.LocalName == Index.Account.EcpUrlTextMessaging && reader.NamespaceURI == Namespace.Autodiscover)
						{
							exchangeControlPanelTextMessagingUrl = reader.ReadString();
						}
						else if(reader.IsStartElement() && reader.LocalName == Index.Account.EcpUrlAggr && reader.NamespaceURI == Namespace.Autodiscover)
						{
							exchangeControlPanelEmailAggregationUrl = reader.ReadString();
						}
						else if(reader.IsStartElement() && reader.LocalName == Index.Account.EcpUrlUM && reader.NamespaceURI == Namespace.Autodiscover)
						{
							exchangeControlPanelUnifiedMessagingUrl = reader.ReadString();
						}
						else if(reader.IsStartElement() && reader.LocalName == Index.Account.EcpUrl && reader.NamespaceURI == Namespace.Autodiscover)
						{
							exchangeControlPanelUrl = reader.ReadString();
						}
						else if(reader.IsStartElement() && reader.LocalName == Index.Account.EcpUrlMt && reader.NamespaceURI == Namespace.Autodiscover)
						{
							exchangeControlPanelMessageTrackingUrl = reader.ReadString();
						}
						else if(reader.IsStartElement() && reader.LocalName == Index.Account.EmwsUrl && reader.NamespaceURI == Namespace.Autodiscover)
						{
							exchangeWebServiceUrl = reader.ReadString();
						}
						else if(reader.IsStartElement() && reader.LocalName == Index.Account.MdbDN && reader.NamespaceURI == Namespace.Autodiscover)
						{
							mailboxDatabaseLegacyDN = reader.ReadString();
						}
						else if(reader.IsStartElement() && reader.LocalName == Index.Account.OabUrl && reader.NamespaceURI == Namespace.Autodiscover)
						{
							offlineAddressBookUrl = reader.ReadString();
						}
						else if(reader.IsStartElement() && reader.LocalName == Index.Account.OofUrl && reader.NamespaceURI == Namespace.Autodiscover)
						{
							outOfOfficeUrl = reader.ReadString();
						}
						else if(reader.IsStartElement() && reader.LocalName == Index.Account.PublicFolderServer && reader.NamespaceURI == Namespace.Autodiscover)
						{
							publicFolderServer = reader.ReadString();
						}
						else if(reader.IsStartElement() && reader.LocalName == Index.Account.Server && reader.NamespaceURI == Namespace.Autodiscover)
						{
							server = reader.ReadString();
						}
						else if(reader.IsStartElement() && reader.LocalName == Index.Account.ServerDN && reader.NamespaceURI == Namespace.Autodiscover)
						{
							serverDN = reader.ReadString();
						}
						else if(reader.IsStartElement() && reader.LocalName == Index.Account.ServerVersion && reader.NamespaceURI == Namespace.Autodiscover)
						{
							serverVersion = reader.ReadString();
						}
						else if(reader.IsStartElement() && reader.LocalName == Index.Account.UMUrl && reader.NamespaceURI == Namespace.Autodiscover)
						{
							unifiedMessagingServiceUrl = reader.ReadString();
						}
						else if(reader.IsStartElement() && reader.LocalName == Index.Account.SSL && reader.NamespaceURI == Namespace.Autodiscover)
						{
							string tempString = reader.ReadString().ToLower();

							if(tempString == "Off" || tempString == "False")
							{
								sslEnabled = false;
							}
						}                       
						else if(reader.IsStartElement() && reader.LocalName == Index.Account.InternalAccess && reader.NamespaceURI == Namespace.Autodiscover)
						{
							// InternalAccess and ExternalAccess read from the shared reader; their
							// results are kept only if the Protocol turns out to be neither
							// Exchange nor ExchangeProxy.
							internalAccess = new InternalAccess(reader);
						}
						else if(reader.IsStartElement() && reader.LocalName == Index.Account.ExternalAccess && reader.NamespaceURI == Namespace.Autodiscover)
						{
							externalAccess = new ExternalAccess(reader);
						}

						// Checked after dispatch. For example, with an empty Protocol element the
						// first pass matches no branch, lands here and breaks, so the Exchange
						// default builds an ExchangeProtocol whose strings are all null and whose
						// SslEnabled is true.
						if(reader.LocalName == Index.Account.Protocol && reader.NamespaceURI == Namespace.Autodiscover)
						{
							if(reader.NodeType == XmlNodeType.EndElement)
							{
								break;
							}
							else if(reader.IsEmptyElement)
							{
								break;
							}
						}

						reader.Read();
					}

					// The parsed Type alone decides which object receives the collected values;
					// the order in which child elements appeared inside Protocol does not matter,
					// since everything is assigned only after the inner loop ends.
					if(protocolType == ProtocolType.Exchange)
					{
						// Exchange and ExchangeProxy receive the same set of server, URL, SSL and
						// authentication values; any InternalAccess or ExternalAccess read for
						// them is dropped.
						exchangeProtocol = new ExchangeProtocol();
						exchangeProtocol.ServerVersion = serverVersion;
						exchangeProtocol.UnifiedMessagingServiceUrl = unifiedMessagingServiceUrl;
						exchangeProtocol.ExchangeControlPanelRetentionTagsUrl = exchangeControlPanelRetentionTagsUrl;
						exchangeProtocol.MailboxDatabaseLegacyDN = mailboxDatabaseLegacyDN;
						exchangeProtocol.SslEnabled = sslEnabled;
						exchangeProtocol.ExchangeControlPanelTextMessagingUrl = exchangeControlPanelTextMessagingUrl;
						exchangeProtocol.AuthenticationPackage = authenticationPackage;
						exchangeProtocol.OfflineAddressBookUrl = offlineAddressBookUrl;
						exchangeProtocol.ExchangeWebServiceUrl = exchangeWebServiceUrl;
						exchangeProtocol.ServerDN = serverDN;
						exchangeProtocol.ActiveDirectory = activeDirectory;
						exchangeProtocol.ExchangeControlPanelEmailAggregationUrl = exchangeControlPanelEmailAggregationUrl;
						exchangeProtocol.ExchangeControlPanelUrl = exchangeControlPanelUrl;
						exchangeProtocol.AvailabilityServiceUrl = avaliabilityServiceUrl;
						exchangeProtocol.ExchangeControlPanelMessageTrackingUrl = exchangeControlPanelMessageTrackingUrl;
						exchangeProtocol.Server = server;
						exchangeProtocol.PublicFolderServer = publicFolderServer;
						exchangeProtocol.ExchangeControlPanelUnifiedMessagingUrl = exchangeControlPanelUnifiedMessagingUrl;
						exchangeProtocol.OutOfOfficeUrl = outOfOfficeUrl;
					}
					else if(protocolType == ProtocolType.ExchangeProxy)
					{
						exchangeProxyProtocol = new ExchangeProxyProtocol();
						exchangeProxyProtocol.Server = server;
						exchangeProxyProtocol.ExchangeWebServiceUrl = exchangeWebServiceUrl;
						exchangeProxyProtocol.AvailabilityServiceUrl = avaliabilityServiceUrl;
						exchangeProxyProtocol.MailboxDatabaseLegacyDN = mailboxDatabaseLegacyDN;
						exchangeProxyProtocol.ExchangeControlPanelRetentionTagsUrl = exchangeControlPanelRetentionTagsUrl;
						exchangeProxyProtocol.PublicFolderServer = publicFolderServer;
						exchangeProxyProtocol.ExchangeControlPanelUnifiedMessagingUrl = exchangeControlPanelUnifiedMessagingUrl;
						exchangeProxyProtocol.UnifiedMessagingServiceUrl = unifiedMessagingServiceUrl;
						exchangeProxyProtocol.OutOfOfficeUrl = outOfOfficeUrl;
						exchangeProxyProtocol.SslEnabled = sslEnabled;
						exchangeProxyProtocol.ExchangeControlPanelEmailAggregationUrl = exchangeControlPanelEmailAggregationUrl;
						exchangeProxyProtocol.ServerVersion = serverVersion;
						exchangeProxyProtocol.AuthenticationPackage = authenticationPackage;
						exchangeProxyProtocol.ExchangeControlPanelMessageTrackingUrl = exchangeControlPanelMessageTrackingUrl;
						exchangeProxyProtocol.ExchangeControlPanelTextMessagingUrl = exchangeControlPanelTextMessagingUrl;
						exchangeProxyProtocol.OfflineAddressBookUrl = offlineAddressBookUrl;
						exchangeProxyProtocol.ServerDN = serverDN;
						exchangeProxyProtocol.ActiveDirectory = activeDirectory;
						exchangeProxyProtocol.ExchangeControlPanelUrl = exchangeControlPanelUrl;
					}
					else
					{
						// Any other protocol type gets only the access objects; the server and URL
						// values read for it are discarded.
						webProtocol = new WebProtocol();
						webProtocol.InternalAccess = internalAccess;
						webProtocol.ExternalAccess = externalAccess;
					}					
				}

				// The outer loop ends at the Account end tag or at an empty Account element; no
				// Read follows, so the reader stays on that node for the caller.
				if(reader.LocalName == Index.Account.Account && reader.NamespaceURI == Namespace.Autodiscover)
				{
					if(reader.NodeType == XmlNodeType.EndElement)
					{
						break;
					}
					else if(reader.IsEmptyElement)
					{
						break;
					}
				}

				// Advances one node; after a ReadString this steps past the consumed element's end
				// tag.
				reader.Read();
			}
		}

		/// <summary>
		/// Gets account's type.
		/// </summary>
		public string Type
		{
			get{return type;}
		}

		/// <summary>
		/// Gets an action that Microsoft Outlook 2010 performs after the successful acquisition of the Autodiscover response.
		/// If it is redirectUrl, Microsoft Outlook uses a URL that is specified by the RedirectURL element, and performs another autodiscover attempt. 
		/// If it is settings, the POX response contains  configuration settings for the specified scheme.
		/// </summary>
		public string Action
		{
			get{return action;}
		}

		/// <summary>
		/// Gets account url that is used as a replacement for the server root of the server that is specified in the original Autodiscover request.
		/// </summary>
		public string RedirectUrl
		{
			get{return redirectUrl;}
		}

		/// <summary>
		/// Gets redirect email address that Microsoft Outlook uses as the mailbox ID in the next autodiscover request.
		/// </summary>
		public string RedirectEmailAddress
		{
			get{return redirectEmailAddress;}
		}

		/// <summary>
		/// Gets image path used for the user logo when creating an account for the Outlook.com service.
		/// </summary>
		public string ImagePath
		{
            get { return imagePath; }
		}
        /// <summary>
        /// Gets the service home url.
        /// </summary>
        public string ServiceHomeUrl
        {
            get { return serviceHomeUrl; }

        }
        
        /// <summary>
        /// Gets information about the Exchange protocol configuration. Exchange protocol uses HTTP or HTTPS Base WebDAV extensions for Exchange services.
        /// </summary>
		public ExchangeProtocol ExchangeProtocol
		{
			// Reflects only the most recent Protocol element whose Type was Exchange; it stays
			// unset when no such element was parsed.
			get{return exchangeProtocol;}
		}

        /// <summary>
        /// Gets information about the ExchangeProxy protocol configuration. ExchangeProxy protocol uses HTTP or HTTPS Base WebDAV extensions for Exchange services.
        /// </summary>
		public ExchangeProxyProtocol ExchangeProxyProtocol
		{
			// Reflects only the most recent Protocol element whose Type was ExchangeProxy.
			get{return exchangeProxyProtocol;}
		}

        /// <summary>
        /// Gets information about the Exchange web protocol configuration. Web protocol uses HTTP or HTTPS Base WebDAV extensions for Exchange Outlook Web Access.
        /// </summary>
		public WebProtocol WebProtocol
		{
			// Set only by a Protocol whose Type is neither Exchange nor ExchangeProxy, and it
			// carries just the internal and external access settings.
			get{return webProtocol;}
		}

        /// <summary>
        /// Gets an error indicating an error occurred while processing the request.
        /// </summary>
		public Error Error
		{
			get{return error;}
		}
	}
}
