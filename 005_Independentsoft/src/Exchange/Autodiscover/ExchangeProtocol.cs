using System;
using System.IO;

namespace Independentsoft.Exchange.Autodiscover
{
	/// <summary>
	/// Represents an Exchange protocol.
	/// </summary>
	public class ExchangeProtocol
	{
		/// <summary>
		/// No member in this class assigns type, so Type returns the enum's default value.
		/// </summary>
		private ProtocolType type;
		/// <summary>
		/// Defaults to None until a caller sets a package.
		/// </summary>
		private AuthenticationPackage authenticationPackage = Autodiscover.AuthenticationPackage.None;
		private string server;
		private string serverDN;
		private string serverVersion;
		private string activeDirectory;
		private string mailboxDatabaseLegacyDN;
		private string availabilityServiceUrl;
		private string exchangeWebServiceUrl;
		private string unifiedMessagingServiceUrl;
		private string outOfOfficeUrl;
		private string offlineAddressBookUrl;
		/// <summary>
		/// SSL starts enabled. A caller must set it to false explicitly to describe a plain HTTP
		/// endpoint.
		/// </summary>
		private bool sslEnabled = true;
		private string exchangeControlPanelUrl;
		private string exchangeControlPanelUnifiedMessagingUrl;
		private string exchangeControlPanelEmailAggregationUrl;
		private string exchangeControlPanelTextMessagingUrl;
		private string exchangeControlPanelMessageTrackingUrl;
		private string exchangeControlPanelRetentionTagsUrl;
		/// <summary>
		/// All string settings start null. The setters store values as given, with no checks.
		/// </summary>
		private string publicFolderServer;		

		/// <summary>
		/// Create a new instance of ExchangeProtocol class.
		/// </summary>
		public ExchangeProtocol()
		{
		}

		/// <summary>
		/// Gets the protocol type.
		/// </summary>
		public ProtocolType Type
		{
			get { return type; }
		}
		
		/// <summary>
		/// Gets or sets the authentication package that the client can use to successfully connect to the autodiscovery endpoint over HTTP. 
		/// </summary>
		public AuthenticationPackage AuthenticationPackage 
		{
			get { return authenticationPackage; }
			set { authenticationPackage = value; }
		}

		/// <summary>
		/// Gets or sets the name of the server.
		/// </summary>
		public string Server
		{
			get { return server; }
			set { server = value; }
		}

		/// <summary>
		/// Gets or sets the domain name of the Exchange Server that the Client Access server is connected to.
		/// </summary>
		public string ServerDN
		{
			get { return serverDN; }
			set { serverDN = value; }
		}


		/// <summary>
		/// Gets or sets the Exchange build number and the Exchange release version of the Exchange Server that the Client Access server is connected to.
		/// </summary>
		public string ServerVersion
		{
			get { return serverVersion; }
			set { serverVersion = value; }
		}

		/// <summary>
		/// Gets or sets the domain name of an Active Directory domain controller that is used to retrieve user configuration information.
		/// </summary>
		public string ActiveDirectory
		{
			get { return activeDirectory; }
			set { activeDirectory = value; }
		}

		/// <summary>
		/// Gets or sets the legacy distinguished name of the mailbox database that contains the user's mailbox.
		/// </summary>
		public string MailboxDatabaseLegacyDN
		{
			get { return mailboxDatabaseLegacyDN; }
			set { mailboxDatabaseLegacyDN = value; }
		}

		/// <summary>
		/// Gets or sets the URL to display the availability service.
		/// </summary>
		public string AvailabilityServiceUrl
		{
			get { return availabilityServiceUrl; }
			set { availabilityServiceUrl = value; }
		}

		/// <summary>
		/// Gets or sets the URL to display the Exchange web service.
		/// </summary>
		public string ExchangeWebServiceUrl
		{
			get { return exchangeWebServiceUrl; }
			set { exchangeWebServiceUrl = value; }
		}

		/// <summary>
		/// Gets or sets the URL to display the unified messaging service.
		/// </summary>
		public string UnifiedMessagingServiceUrl
		{
			get { return unifiedMessagingServiceUrl; }
			set { unifiedMessagingServiceUrl = value; }
		}

		/// <summary>
		/// Gets or sets the URL to display the out of office configuration item.
		/// </summary>
		public string OutOfOfficeUrl
		{
			get { return outOfOfficeUrl; }
			set { outOfOfficeUrl = value; }
		}

		/// <summary>
		/// Gets or sets the URL to display the web-based offline address book.
		/// </summary>
		public string OfflineAddressBookUrl
		{
			get { return offlineAddressBookUrl; }
			set { offlineAddressBookUrl = value; }
		}

		/// <summary>
		/// Gets or sets the Secure Sockets Layer (SSL) status of the autodiscovery endpoint.
		/// </summary>
		public bool SslEnabled
		{
			get { return sslEnabled; }
			set { sslEnabled = value; }
		}

		/// <summary>
		/// Gets or sets the URL to open the Exchange Control Panel where the user can change from a single page the majority of the settings that are used to manage the user's presence in the organization.
		/// </summary>
		public string ExchangeControlPanelUrl
		{
			get { return exchangeControlPanelUrl; }
			set { exchangeControlPanelUrl = value; }
		}

		/// <summary>
		/// Gets or sets the URL to open the Exchange Control Panel where the user can change the unified messaging attributes of his or her account.
		/// </summary>
		public string ExchangeControlPanelUnifiedMessagingUrl
		{
			get { return exchangeControlPanelUnifiedMessagingUrl; }
			set { exchangeControlPanelUnifiedMessagingUrl = value; }
		}

		/// <summary>
		/// Gets or sets the URL to open the Exchange Control Panel where the user can navigate to the section that supports administration of remote accounts through the email aggregation service.
		/// </summary>
		public string ExchangeControlPanelEmailAggregationUrl
		{
			get { return exchangeControlPanelEmailAggregationUrl; }
			set { exchangeControlPanelEmailAggregationUrl = value; }
		}

		/// <summary>
		/// Gets or sets the URL to open the Exchange Control Panel where the user can navigate to the section that supports the administration of fax, voicemail-to-text, and email-to-mobile device services.
		/// </summary>
		public string ExchangeControlPanelTextMessagingUrl
		{
			get { return exchangeControlPanelTextMessagingUrl; }
			set { exchangeControlPanelTextMessagingUrl = value; }
		}

		/// <summary>
		/// Gets or sets the URL to open the Exchange Control Panel where the user can navigate to the section that supports message tracking.
		/// </summary>
		public string ExchangeControlPanelMessageTrackingUrl
		{
			get { return exchangeControlPanelMessageTrackingUrl; }
			set { exchangeControlPanelMessageTrackingUrl = value; }
		}

		/// <summary>
		/// Gets or sets the URL to open the Exchange Control Panel where the user can navigate to the section that supports retention tags.
		/// </summary>
		public string ExchangeControlPanelRetentionTagsUrl
		{
			get { return exchangeControlPanelRetentionTagsUrl; }
			set { exchangeControlPanelRetentionTagsUrl = value; }
		}

		/// <summary>
		/// Gets or sets the name of the public folder server.
		/// </summary>
		public string PublicFolderServer
		{
			get { return publicFolderServer; }
			set { publicFolderServer = value; }
		}
	}
}
