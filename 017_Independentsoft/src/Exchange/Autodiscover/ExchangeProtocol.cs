/*
 * Plain settable record of one protocol's connection details: server and distinguished names,
 * version, directory, service URLs, control-panel URLs, an authentication package and an SSL flag.
 * Nothing here reads XML or checks values. Every property except Type has a setter that stores
 * exactly what it is given, including null. ExchangeProxyProtocol repeats the same members with
 * its own copies; the two classes share no base type, so a change to one does not reach the other.
 */
using System;

namespace Independentsoft.Exchange.Autodiscover
{
    /// <summary>
    /// Specifies Exchange protocol.
    /// </summary>
    public class ExchangeProtocol
    {
        /// <summary>
        /// Never assigned in this class and has no setter, so Type always reports ProtocolType's
        /// default (zero) value for instances built here.
        /// </summary>
        private ProtocolType type;
        /// <summary>
        /// Starts as AuthenticationPackage.None until a caller assigns another package.
        /// </summary>
        private AuthenticationPackage authenticationPackage = AuthenticationPackage.None;
        /// <summary>
        /// This and the other string fields start null and stay null until set.
        /// </summary>
        private string server;
        /// <summary>
        /// Stored as an opaque string; its contents are not parsed or split.
        /// </summary>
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
        /// Defaults to true, so an instance nobody configures reports SSL as enabled.
        /// </summary>
        private bool sslEnabled = true;
        private string exchangeControlPanelUrl;
        private string exchangeControlPanelUnifiedMessagingUrl;
        private string exchangeControlPanelEmailAggregationUrl;
        private string exchangeControlPanelTextMessagingUrl;
        private string exchangeControlPanelMessageTrackingUrl;
        private string exchangeControlPanelRetentionTagsUrl;
        private string publicFolderServer;

        /// <summary>
        /// Initializes a new instance of the ExchangeProtocol class.
        /// </summary>
        public ExchangeProtocol()
        {

        }

        /// <summary>
        /// Gets the type of protocol.
        /// </summary>
        public ProtocolType Type
        {
            // Read-only; the value comes from the field's default.
            get { return type; }
        }

        /// <summary>
        /// Gets or sets the authentication package.
        /// </summary>
        public AuthenticationPackage AuthenticationPackage
        {
            get { return authenticationPackage; }
            // Accepts any enum value without checking it.
            set { authenticationPackage = value; }
        }

        /// <summary>
        /// This and each string property below are pass-throughs with no validation: they return
        /// exactly what was last assigned, and null before that.
        /// </summary>
        public string Server
        {
            get { return server; }
            set { server = value; }
        }

        public string ServerDN
        {
            get { return serverDN; }
            set { serverDN = value; }
        }

        public string ServerVersion
        {
            get { return serverVersion; }
            set { serverVersion = value; }
        }

        public string ActiveDirectory
        {
            get { return activeDirectory; }
            set { activeDirectory = value; }
        }

        public string MailboxDatabaseLegacyDN
        {
            get { return mailboxDatabaseLegacyDN; }
            set { mailboxDatabaseLegacyDN = value; }
        }

        public string AvailabilityServiceUrl
        {
            get { return availabilityServiceUrl; }
            set { availabilityServiceUrl = value; }
        }

        public string ExchangeWebServiceUrl
        {
            get { return exchangeWebServiceUrl; }
            set { exchangeWebServiceUrl = value; }
        }

        public string UnifiedMessagingServiceUrl
        {
            get { return unifiedMessagingServiceUrl; }
            set { unifiedMessagingServiceUrl = value; }
        }

        public string OutOfOfficeUrl
        {
            get { return outOfOfficeUrl; }
            set { outOfOfficeUrl = value; }
        }

        public string OfflineAddressBookUrl
        {
            get { return offlineAddressBookUrl; }
            set { offlineAddressBookUrl = value; }
        }

        /// <summary>
        /// Assigning false is the only way to clear the true default.
        /// </summary>
        public bool SslEnabled
        {
            get { return sslEnabled; }
            set { sslEnabled = value; }
        }

        public string ExchangeControlPanelUrl
        {
            get { return exchangeControlPanelUrl; }
            set { exchangeControlPanelUrl = value; }
        }

        public string ExchangeControlPanelUnifiedMessagingUrl
        {
            get { return exchangeControlPanelUnifiedMessagingUrl; }
            set { exchangeControlPanelUnifiedMessagingUrl = value; }
        }

        public string ExchangeControlPanelEmailAggregationUrl
        {
            get { return exchangeControlPanelEmailAggregationUrl; }
            set { exchangeControlPanelEmailAggregationUrl = value; }
        }

        public string ExchangeControlPanelTextMessagingUrl
        {
            get { return exchangeControlPanelTextMessagingUrl; }
            set { exchangeControlPanelTextMessagingUrl = value; }
        }

        public string ExchangeControlPanelMessageTrackingUrl
        {
            get { return exchangeControlPanelMessageTrackingUrl; }
            set { exchangeControlPanelMessageTrackingUrl = value; }
        }

        public string ExchangeControlPanelRetentionTagsUrl
        {
            get { return exchangeControlPanelRetentionTagsUrl; }
            set { exchangeControlPanelRetentionTagsUrl = value; }
        }

        /// <summary>
        /// Last member of the record; properties that are never set stay null.
        /// </summary>
        public string PublicFolderServer
        {
            get { return publicFolderServer; }
            set { publicFolderServer = value; }
        }
    }
}
