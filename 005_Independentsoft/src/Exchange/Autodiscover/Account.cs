/*
 * Reads one Account element of an Outlook Autodiscover response from a forward-only XmlTextReader
 * and exposes what it finds through read-only properties. Parse walks the nodes until the Account
 * end tag. It picks simple text children by local name and namespace, and hands Error,
 * InternalAccess and ExternalAccess to constructors that keep reading from the same reader. Each
 * Protocol child is gathered into local variables, then turned into an ExchangeProtocol,
 * ExchangeProxyProtocol or WebProtocol according to its Type text. When Parse returns, the reader
 * is left on the Account end tag or on an empty Account element.
 */
using System;
using System.Xml;

namespace Independentsoft.Exchange.Autodiscover
{
	/// <summary>
	/// Instances built with the public constructor have every property null; only the internal
	/// reader constructor fills them in.
	/// </summary>
	public class Account
	{
		private string type;
		private string action;
		private string redirectUrl;
		private string redirectEmailAddress;
		private string imagePath;
		private string serviceHomeUrl;
		/// <summary>
		/// Protocol objects are kept one per kind, so a later Protocol element of the same kind
		/// replaces the one parsed before it.
		/// </summary>
		private ExchangeProtocol exchangeProtocol;
		private ExchangeProxyProtocol exchangeProxyProtocol;
		private WebProtocol webProtocol;
		/// <summary>
		/// Set only when an Error element appears; otherwise stays null.
		/// </summary>
		private Error error;

		public string Type
		{
			get{ return type;} 
		}

		public string Action
		{
			get{ return action;} 
		}

		public string RedirectUrl
		{
			get{ return redirectUrl;} 
		}

		public string RedirectEmailAddress
		{
			get{ return redirectEmailAddress;} 
		}

		public string ImagePath
		{
			get{ return imagePath;} 
		}

		public string ServiceHomeUrl
		{
			get{ return serviceHomeUrl;} 
		}

		public ExchangeProtocol ExchangeProtocol
		{
			get{ return exchangeProtocol;} 
		}

		public ExchangeProxyProtocol ExchangeProxyProtocol
		{
			get{ return exchangeProxyProtocol;} 
		}

		public WebProtocol WebProtocol
		{
			get{ return webProtocol;} 
		}

		public Error Error
		{
			get{ return error;} 
		}

		public Account()
		{
		}

		/// <summary>
		/// The reader must be positioned at or inside the Account element, because parsing stops at
		/// the first Account end tag or empty Account element it meets.
		/// </summary>
		internal Account(XmlTextReader reader)
		{
			Parse(reader);
		}

		/// <summary>
		/// Each pass tests the current node against the known children, lets the matching branch
		/// consume it, checks for the Account end and then advances one node, so branches must not
		/// read past the node they handle.
		/// </summary>
		private void Parse(XmlTextReader reader)
		{
			while(true)
			{
				// The parameterless IsStartElement moves to the next content node first, so
				// LocalName and NamespaceURI are then read from that element rather than from
				// whitespace or comments. Matching by namespace URI means any prefix is accepted.
				if(reader.IsStartElement() && reader.LocalName == "Type" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/autodiscover/outlook/responseschema/2006")
				{
					type = reader.ReadString();
				}
				else if(reader.IsStartElement() && reader.LocalName == "Action" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/autodiscover/outlook/responseschema/2006")
				{
					action = reader.ReadString();
				}
				else if(reader.IsStartElement() && reader.LocalName == "RedirectUrl" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/autodiscover/outlook/responseschema/2006")
				{
					redirectUrl = reader.ReadString();
				}
				else if(reader.IsStartElement() && reader.LocalName == "RedirectAddr" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/autodiscover/outlook/responseschema/2006")
				{
					redirectEmailAddress = reader.ReadString();
				}
				else if(reader.IsStartElement() && reader.LocalName == "ImagePath" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/autodiscover/outlook/responseschema/2006")
				{
					imagePath = reader.ReadString();
				}
				else if(reader.IsStartElement() && reader.LocalName == "ServiceHome" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/autodiscover/outlook/responseschema/2006")
				{
					// ServiceHome text is stored as ServiceHomeUrl.
					serviceHomeUrl = reader.ReadString();
				}
				else if(reader.IsStartElement() && reader.LocalName == "Error" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/autodiscover/outlook/responseschema/2006")
				{
					// Error reads its own subtree from the shared reader, and whatever node it
					// stops on is what the exit test below sees.
					error = new Error(reader);
				}
				else if(reader.IsStartElement() && reader.LocalName == "Protocol" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/autodiscover/outlook/responseschema/2006")
				{
					// This local shadows the type field, so a Protocol's Type never overwrites the
					// account's Type. It defaults to Exchange when Type is missing or empty.
					ProtocolType type = ProtocolType.Exchange;

					string serverVersion = null;
					string exchangeControlPanelUrl = null;
					string serverDN = null;
					string server = null;
					string exchangeControlPanelMessageTrackingUrl = null;
					string exchangeControlPanelUnifiedMessagingUrl = null;
					string publicFolderServer=null;
					string exchangeControlPanelRetentionTagsUrl = null;
					string exchangeControlPanelEmailAggregationUrl = null;
					string exchangeControlPanelTextMessagingUrl=null;
					string offlineAddressBookUrl = null;
					string outOfOfficeUrl = null;
					string activeDirectory = null;
					string exchangeWebServiceUrl = null;
					string mailboxDatabaseLegacyDN = null;
					// SSL is assumed on unless the SSL element explicitly turns it off.
					bool sslEnabled = true;
					string availabilityServiceUrl = null;
					string unifiedMessagingServiceUrl = null;	
					AuthenticationPackage authenticationPackage = AuthenticationPackage.None;
					InternalAccess internalAccess = null;
					ExternalAccess externalAccess = null;

					// Runs over the Protocol subtree, so Type and other children inside a Protocol
					// are handled here and never reach the account-level branches above.
					while(true)
					{
						// This overload also skips to the next content node before comparing the
						// name and namespace.
						if(reader.IsStartElement("Type", "http://schemas.microsoft.com/exchange/autodiscover/outlook/responseschema/2006"))
						{
							string typeString = reader.ReadString();

							// Empty text keeps the Exchange default instead of passing an empty
							// string to the parser.
							if(typeString != null && typeString.Length > 0)
							{
								type = Enum.ParseProtocolType(typeString);
							}
						}
						else if(reader.IsStartElement("AuthPackage", "http://schemas.microsoft.com/exchange/autodiscover/outlook/responseschema/2006"))
						{
							string authenticationPackageString = reader.ReadString();

							if(authenticationPackageString != null && authenticationPackageString.Length > 0)
							{
								// As with Type, an empty AuthPackage leaves the None default in
								// place.
								authenticationPackage = Enum.ParseAuthenticationPackage(authenticationPackageString);
							}
						}

						else if(reader.IsStartElement("Server", "http://schemas.microsoft.com/exchange/autodiscover/outlook/responseschema/2006"))
						{
							server = reader.ReadString();
						}
						else if(reader.IsStartElement("ServerDN", "http://schemas.microsoft.com/exchange/autodiscover/outlook/responseschema/2006"))
						{
							serverDN = reader.ReadString();
						}
						else if(reader.IsStartElement("ServerVersion", "http://schemas.microsoft.com/exchange/autodiscover/outlook/responseschema/2006"))
						{
							serverVersion = reader.ReadString();
						}
						else if(reader.IsStartElement("MdbDN", "http://schemas.microsoft.com/exchange/autodiscover/outlook/responseschema/2006"))
						{
							mailboxDatabaseLegacyDN = reader.ReadString();
						}
						else if(reader.IsStartElement("ASUrl", "http://schemas.microsoft.com/exchange/autodiscover/outlook/responseschema/2006"))
						{
							availabilityServiceUrl = reader.ReadString();
						}
						else if(reader.IsStartElement("EwsUrl", "http://schemas.microsoft.com/exchange/autodiscover/outlook/responseschema/2006"))
						{
							exchangeWebServiceUrl = reader.ReadString();
						}
						else if(reader.IsStartElement("UMUrl", "http://schemas.microsoft.com/exchange/autodiscover/outlook/responseschema/2006"))
						{
							unifiedMessagingServiceUrl = reader.ReadString();
						}
						else if(reader.IsStartElement("ExternalUrl", "http://schemas.microsoft.com/exchange/autodiscover/outlook/responseschema/2006"))
						{
							// The element name and the variable name differ: ExternalUrl is stored
							// as exchangeControlPanelUrl, and the other External* elements below
							// are paired in the same way.
							exchangeControlPanelUrl = reader.ReadString();
						}
						else if(reader.IsStartElement("ExternalUMUrl", "http://schemas.microsoft.com/exchange/autodiscover/outlook/responseschema/2006"))
						{
							exchangeControlPanelUnifiedMessagingUrl = reader.ReadString();
						}
						else if(reader.IsStartElement("ExternalMsgTrackingUrl", "http://schemas.microsoft.com/exchange/autodiscover/outlook/responseschema/2006"))
						{
							exchangeControlPanelMessageTrackingUrl = reader.ReadString();
						}
						else if(reader.IsStartElement("ExternalSMSMtaUrl", "http://schemas.microsoft.com/exchange/autodiscover/outlook/responseschema/2006"))
						{
							exchangeControlPanelTextMessagingUrl = reader.ReadString();
						}
						else if(reader.IsStartElement("ExternalOABUrl", "http://schemas.microsoft.com/exchange/autodiscover/outlook/responseschema/2006"))
						{
							offlineAddressBookUrl = reader.ReadString();
						}

						else if(reader.IsStartElement("ExternalOOFUrl", "http://schemas.microsoft.com/exchange/autodiscover/outlook/responseschema/2006"))
						{
							outOfOfficeUrl = reader.ReadString();
						}
						else if(reader.IsStartElement("ExternalARRUrl", "http://schemas.microsoft.com/exchange/autodiscover/outlook/responseschema/2006"))
						{
							exchangeControlPanelEmailAggregationUrl = reader.ReadString();
						}

						else if(reader.IsStartElement("ExternalRetPolUrl", "http://schemas.microsoft.com/exchange/autodiscover/outlook/responseschema/2006"))
						{
							exchangeControlPanelRetentionTagsUrl = reader.ReadString();
						}
						else if(reader.IsStartElement("ExternalSUrl", "http://schemas.microsoft.com/exchange/autodiscover/outlook/responseschema/2006"))
						{
							// ExternalSUrl text ends up in the ActiveDirectory property.
							activeDirectory = reader.ReadString();
						}
						else if(reader.IsStartElement("PublicFolderServer", "http://schemas.microsoft.com/exchange/autodiscover/outlook/responseschema/2006"))
						{
							publicFolderServer = reader.ReadString();
						}

						else if(reader.IsStartElement("SSL", "http://schemas.microsoft.com/exchange/autodiscover/outlook/responseschema/2006"))
						{
							string temp = reader.ReadString();
                            // Lowercasing makes the test case-insensitive. For example, "OFF"
                            // becomes "off" and disables SSL, while "On", "true" or "1" leave it
                            // enabled.
                            temp = temp.ToLower();

                            if (temp == "off" || temp == "false")
                            {
                                sslEnabled = false;
                            }
						}

						else if(reader.IsStartElement("InternalAccess", "http://schemas.microsoft.com/exchange/autodiscover/outlook/responseschema/2006"))
						{
							// InternalAccess and ExternalAccess consume their own subtrees from
							// the shared reader. Only a WebProtocol uses them.
							internalAccess = new InternalAccess(reader);
						}
						else if(reader.IsStartElement("ExternalAccess", "http://schemas.microsoft.com/exchange/autodiscover/outlook/responseschema/2006"))
						{
							externalAccess = new ExternalAccess(reader);
						}

						// The test runs on whatever node the reader is on after the branch. On the
						// first pass the reader is still on the Protocol start tag, so an empty
						// Protocol element ends the loop at once and every default is kept.
						if(reader.LocalName == "Protocol" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/autodiscover/outlook/responseschema/2006" && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
						{	
							break;
						}

                        // Advances one node, which skips unknown elements by stepping through them
                        // node by node.
                        reader.Read();
					}

					// Only one object is built per Protocol. Exchange and ExchangeProxy copy the
					// same set of values and ignore the access data, while WebProtocol takes only
					// the access data and ignores the rest.
					if(type == ProtocolType.Exchange)
					{
						exchangeProtocol = new ExchangeProtocol();
						exchangeProtocol.AuthenticationPackage = authenticationPackage;
						exchangeProtocol.ServerDN = serverDN;
						
						exchangeProtocol.Server = server;
						exchangeProtocol.ServerVersion = serverVersion;
						
						exchangeProtocol.ExchangeControlPanelUrl = exchangeControlPanelUrl;
						
						exchangeProtocol.ExchangeControlPanelMessageTrackingUrl = exchangeControlPanelMessageTrackingUrl;
						exchangeProtocol.ExchangeControlPanelUnifiedMessagingUrl = exchangeControlPanelUnifiedMessagingUrl;
						exchangeProtocol.ExchangeControlPanelTextMessagingUrl = exchangeControlPanelTextMessagingUrl;
						exchangeProtocol.ExchangeControlPanelEmailAggregationUrl = exchangeControlPanelEmailAggregationUrl;
						exchangeProtocol.ExchangeControlPanelRetentionTagsUrl = exchangeControlPanelRetentionTagsUrl;

						exchangeProtocol.OfflineAddressBookUrl = offlineAddressBookUrl;
						exchangeProtocol.OutOfOfficeUrl = outOfOfficeUrl;
						exchangeProtocol.ActiveDirectory =activeDirectory;
						exchangeProtocol.PublicFolderServer = publicFolderServer;

						exchangeProtocol.ExchangeWebServiceUrl = exchangeWebServiceUrl;
						exchangeProtocol.MailboxDatabaseLegacyDN = mailboxDatabaseLegacyDN;
						// Carries the SSL flag, which is still true unless the Protocol contained
						// an SSL element reading off or false.
						exchangeProtocol.SslEnabled = sslEnabled;
						exchangeProtocol.AvailabilityServiceUrl = availabilityServiceUrl;
						exchangeProtocol.UnifiedMessagingServiceUrl = unifiedMessagingServiceUrl;

					}
					else if(type == ProtocolType.ExchangeProxy)
					{
						exchangeProxyProtocol = new ExchangeProxyProtocol();
						exchangeProxyProtocol.AuthenticationPackage = authenticationPackage;
						exchangeProxyProtocol.ServerDN = serverDN;
						
						exchangeProxyProtocol.Server = server;
						exchangeProxyProtocol.ServerVersion = serverVersion;
						
						exchangeProxyProtocol.ExchangeControlPanelUrl = exchangeControlPanelUrl;
						
						exchangeProxyProtocol.ExchangeControlPanelMessageTrackingUrl = exchangeControlPanelMessageTrackingUrl;
						exchangeProxyProtocol.ExchangeControlPanelUnifiedMessagingUrl = exchangeControlPanelUnifiedMessagingUrl;
						exchangeProxyProtocol.ExchangeControlPanelTextMessagingUrl = exchangeControlPanelTextMessagingUrl;
						exchangeProxyProtocol.ExchangeControlPanelEmailAggregationUrl = exchangeControlPanelEmailAggregationUrl;
						exchangeProxyProtocol.ExchangeControlPanelRetentionTagsUrl = exchangeControlPanelRetentionTagsUrl;

						exchangeProxyProtocol.OfflineAddressBookUrl = offlineAddressBookUrl;
						exchangeProxyProtocol.OutOfOfficeUrl = outOfOfficeUrl;
						exchangeProxyProtocol.ActiveDirectory =activeDirectory;
						exchangeProxyProtocol.PublicFolderServer = publicFolderServer;

						exchangeProxyProtocol.ExchangeWebServiceUrl = exchangeWebServiceUrl;
						exchangeProxyProtocol.MailboxDatabaseLegacyDN = mailboxDatabaseLegacyDN;
						// Same flag as for ExchangeProtocol: true unless an SSL element said off
						// or false.
						exchangeProxyProtocol.SslEnabled = sslEnabled;
						exchangeProxyProtocol.AvailabilityServiceUrl = availabilityServiceUrl;
						exchangeProxyProtocol.UnifiedMessagingServiceUrl = unifiedMessagingServiceUrl;
					}
					else
					{
						// Any parsed type other than Exchange and ExchangeProxy falls here, so an
						// unexpected Type value still yields a WebProtocol.
						webProtocol = new WebProtocol();
						webProtocol.InternalAccess = internalAccess;
						webProtocol.ExternalAccess = externalAccess;
					}
				}

				// After a Protocol branch the reader is on the Protocol end tag, so this test
				// fails and the Read below moves on. On the first pass, an empty Account element
				// stops parsing here with every field null.
				if(reader.LocalName == "Account" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/autodiscover/outlook/responseschema/2006" && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
				{	
						break;
				}

                // Moves to the next node so the next pass can look for the next child or the
                // Account end tag.
                reader.Read();
			}		
		}
	}
}
