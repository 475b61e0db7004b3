internal partial class d
    {
        internal static Independentsoft.Exchange.Autodiscover.UserSettingName ParseUserSettingName(string value)
        {
            if (value == "ActiveDirectoryServer")
            {
                return Independentsoft.Exchange.Autodiscover.UserSettingName.ActiveDirectoryServer;
            }
            else if (value == "AlternateMailboxes")
            {
                return Independentsoft.Exchange.Autodiscover.UserSettingName.AlternateMailboxes;
            }
            else if (value == "CasVersion")
            {
                return Independentsoft.Exchange.Autodiscover.UserSettingName.CasVersion;
            }
            else if (value == "CrossOrganizationSharingEnabled")
            {
                return Independentsoft.Exchange.Autodiscover.UserSettingName.CrossOrganizationSharingEnabled;
            }
            else if (value == "EcpDeliveryReportUrlFragment")
            {
                return Independentsoft.Exchange.Autodiscover.UserSettingName.EcpDeliveryReportUrlFragment;
            }
            else if (value == "EcpEmailSubscriptionsUrlFragment")
            {
                return Independentsoft.Exchange.Autodiscover.UserSettingName.EcpEmailSubscriptionsUrlFragment;
            }
            else if (value == "EcpTextMessagingUrlFragment")
            {
                return Independentsoft.Exchange.Autodiscover.UserSettingName.EcpTextMessagingUrlFragment;
            }
            else if (value == "EcpVoicemailUrlFragment")
            {
                return Independentsoft.Exchange.Autodiscover.UserSettingName.EcpVoicemailUrlFragment;
            }
            else if (value == "EwsSupportedSchemas")
            {
                return Independentsoft.Exchange.Autodiscover.UserSettingName.EwsSupportedSchemas;
            }
            else if (value == "ExternalEcpDeliveryReportUrl")
            {
                return Independentsoft.Exchange.Autodiscover.UserSettingName.ExternalEcpDeliveryReportUrl;
            }
            else if (value == "ExternalEcpEmailSubscriptionsUrl")
            {
                return Independentsoft.Exchange.Autodiscover.UserSettingName.ExternalEcpEmailSubscriptionsUrl;
            }
            else if (value == "ExternalEcpTextMessagingUrl")
            {
                return Independentsoft.Exchange.Autodiscover.UserSettingName.ExternalEcpTextMessagingUrl;
            }
            else if (value == "ExternalEcpUrl")
            {
                return Independentsoft.Exchange.Autodiscover.UserSettingName.ExternalEcpUrl;
            }
            else if (value == "ExternalEcpVoicemailUrl")
            {
                return Independentsoft.Exchange.Autodiscover.UserSettingName.ExternalEcpVoicemailUrl;
            }
            else if (value == "ExternalEwsUrl")
            {
                return Independentsoft.Exchange.Autodiscover.UserSettingName.ExternalEwsUrl;
            }
            else if (value == "ExternalImap4Connections")
            {
                return Independentsoft.Exchange.Autodiscover.UserSettingName.ExternalImap4Connections;
            }
            else if (value == "ExternalMailboxServer")
            {
                return Independentsoft.Exchange.Autodiscover.UserSettingName.ExternalMailboxServer;
            }
            else if (value == "ExternalMailboxServerAuthenticationMethods")
            {
                return Independentsoft.Exchange.Autodiscover.UserSettingName.ExternalMailboxServerAuthenticationMethods;
            }
            else if (value == "ExternalMailboxServerRequiresSSL")
            {
                return Independentsoft.Exchange.Autodiscover.UserSettingName.ExternalMailboxServerRequiresSSL;
            }
            else if (value == "ExternalOABUrl")
            {
                return Independentsoft.Exchange.Autodiscover.UserSettingName.ExternalOABUrl;
            }
            else if (value == "ExternalPop3Connections")
            {
                return Independentsoft.Exchange.Autodiscover.UserSettingName.ExternalPop3Connections;
            }
            else if (value == "ExternalSmtpConnections")
            {
                return Independentsoft.Exchange.Autodiscover.UserSettingName.ExternalSmtpConnections;
            }
            else if (value == "ExternalUMUrl")
            {
                return Independentsoft.Exchange.Autodiscover.UserSettingName.ExternalUMUrl;
            }
            else if (value == "ExternalWebClientUrls")
            {
                return Independentsoft.Exchange.Autodiscover.UserSettingName.ExternalWebClientUrls;
            }
            else if (value == "InternalEcpDeliveryReportUrl")
            {
                return Independentsoft.Exchange.Autodiscover.UserSettingName.InternalEcpDeliveryReportUrl;
            }
            else if (value == "InternalEcpEmailSubscriptionsUrl")
            {
                return Independentsoft.Exchange.Autodiscover.UserSettingName.InternalEcpEmailSubscriptionsUrl;
            }
            else if (value == "InternalEcpTextMessagingUrl")
            {
                return Independentsoft.Exchange.Autodiscover.UserSettingName.InternalEcpTextMessagingUrl;
            }
            else if (value == "InternalEcpUrl")
            {
                return Independentsoft.Exchange.Autodiscover.UserSettingName.InternalEcpUrl;
            }
            else if (value == "InternalEcpVoicemailUrl")
            {
                return Independentsoft.Exchange.Autodiscover.UserSettingName.InternalEcpVoicemailUrl;
            }
            else if (value == "InternalEwsUrl")
            {
                return Independentsoft.Exchange.Autodiscover.UserSettingName.InternalEwsUrl;
            }
            else if (value == "InternalImap4Connections")
            {
                return Independentsoft.Exchange.Autodiscover.UserSettingName.InternalImap4Connections;
            }
            else if (value == "InternalMailboxServer")
            {
                return Independentsoft.Exchange.Autodiscover.UserSettingName.InternalMailboxServer;
            }
            else if (value == "InternalMailboxServerDN")
            {
                return Independentsoft.Exchange.Autodiscover.UserSettingName.InternalMailboxServerDN;
            }
            else if (value == "InternalOABUrl")
            {
                return Independentsoft.Exchange.Autodiscover.UserSettingName.InternalOABUrl;
            }
            else if (value == "InternalPop3Connections")
            {
                return Independentsoft.Exchange.Autodiscover.UserSettingName.InternalPop3Connections;
            }
            else if (value == "InternalRpcClientServer")
            {
                return Independentsoft.Exchange.Autodiscover.UserSettingName.InternalRpcClientServer;
            }
            else if (value == "InternalSmtpConnections")
            {
                return Independentsoft.Exchange.Autodiscover.UserSettingName.InternalSmtpConnections;
            }
            else if (value == "InternalUMUrl")
            {
                return Independentsoft.Exchange.Autodiscover.UserSettingName.InternalUMUrl;
            }
            else if (value == "InternalWebClientUrls")
            {
                return Independentsoft.Exchange.Autodiscover.UserSettingName.InternalWebClientUrls;
            }
            else if (value == "MailboxDN")
            {
                return Independentsoft.Exchange.Autodiscover.UserSettingName.MailboxDN;
            }
            else if (value == "PublicFolderServer")
            {
                return Independentsoft.Exchange.Autodiscover.UserSettingName.PublicFolderServer;
            }
            else if (value == "UserDeploymentId")
            {
                return Independentsoft.Exchange.Autodiscover.UserSettingName.UserDeploymentId;
            }
            else if (value == "UserDisplayName")
            {
                return Independentsoft.Exchange.Autodiscover.UserSettingName.UserDisplayName;
            }
            else if (value == "InternalEcpRetentionPolicyTagsUrl")
            {
                return Independentsoft.Exchange.Autodiscover.UserSettingName.InternalEcpRetentionPolicyTagsUrl;
            }
            else if (value == "InternalEcpPublishingUrl")
            {
                return Independentsoft.Exchange.Autodiscover.UserSettingName.InternalEcpPublishingUrl;
            }
            else if (value == "InternalEcpPhotoUrl")
            {
                return Independentsoft.Exchange.Autodiscover.UserSettingName.InternalEcpPhotoUrl;
            }
            else if (value == "InternalEcpConnectUrl")
            {
                return Independentsoft.Exchange.Autodiscover.UserSettingName.InternalEcpConnectUrl;
            }
            else if (value == "InternalEcpTeamMailboxUrl")
            {
                return Independentsoft.Exchange.Autodiscover.UserSettingName.InternalEcpTeamMailboxUrl;
            }
            else if (value == "InternalEcpTeamMailboxCreatingUrl")
            {
                return Independentsoft.Exchange.Autodiscover.UserSettingName.InternalEcpTeamMailboxCreatingUrl;
            }
            else if (value == "InternalEcpTeamMailboxEditingUrl")
            {
                return Independentsoft.Exchange.Autodiscover.UserSettingName.InternalEcpTeamMailboxEditingUrl;
            }
            else if (value == "InternalEcpTeamMailboxHidingUrl")
            {
                return Independentsoft.Exchange.Autodiscover.UserSettingName.InternalEcpTeamMailboxHidingUrl;
            }
            else if (value == "InternalEcpExtensionInstallationUrl")
            {
                return Independentsoft.Exchange.Autodiscover.UserSettingName.InternalEcpExtensionInstallationUrl;
            }
            else if (value == "InternalEmwsUrl")
            {
                return Independentsoft.Exchange.Autodiscover.UserSettingName.InternalEmwsUrl;
            }
            else if (value == "InternalPhotosUrl")
            {
                return Independentsoft.Exchange.Autodiscover.UserSettingName.InternalPhotosUrl;
            }
            else if (value == "EcpRetentionPolicyTagsUrlFragment")
            {
                return Independentsoft.Exchange.Autodiscover.UserSettingName.EcpRetentionPolicyTagsUrlFragment;
            }
            else if (value == "EcpPublishingUrlFragment")
            {
                return Independentsoft.Exchange.Autodiscover.UserSettingName.EcpPublishingUrlFragment;
            }
            else if (value == "EcpPhotoUrlFragment")
            {
                return Independentsoft.Exchange.Autodiscover.UserSettingName.EcpPhotoUrlFragment;
            }
            else if (value == "EcpConnectUrlFragment")
            {
                return Independentsoft.Exchange.Autodiscover.UserSettingName.EcpConnectUrlFragment;
            }
            else if (value == "EcpTeamMailboxUrlFragment")
            {
                return Independentsoft.Exchange.Autodiscover.UserSettingName.EcpTeamMailboxUrlFragment;
            }
            else if (value == "EcpTeamMailboxCreatingUrlFragment")
            {
                return Independentsoft.Exchange.Autodiscover.UserSettingName.EcpTeamMailboxCreatingUrlFragment;
            }
            else if (value == "EcpTeamMailboxEditingUrlFragment")
            {
                return Independentsoft.Exchange.Autodiscover.UserSettingName.EcpTeamMailboxEditingUrlFragment;
            }
            else if (value == "EcpExtensionInstallationUrlFragment")
            {
                return Independentsoft.Exchange.Autodiscover.UserSettingName.EcpExtensionInstallationUrlFragment;
            }
            else if (value == "ExternalEcpRetentionPolicyTagsUrl")
            {
                return Independentsoft.Exchange.Autodiscover.UserSettingName.ExternalEcpRetentionPolicyTagsUrl;
            }
            else if (value == "ExternalEcpPublishingUrl")
            {
                return Independentsoft.Exchange.Autodiscover.UserSettingName.ExternalEcpPublishingUrl;
            }
            else if (value == "ExternalEcpPhotoUrl")
            {
                return Independentsoft.Exchange.Autodiscover.UserSettingName.ExternalEcpPhotoUrl;
            }
            else if (value == "ExternalEcpConnectUrl")
            {
                return Independentsoft.Exchange.Autodiscover.UserSettingName.ExternalEcpConnectUrl;
            }
            else if (value == "ExternalEcpTeamMailboxUrl")
            {
                return Independentsoft.Exchange.Autodiscover.UserSettingName.ExternalEcpTeamMailboxUrl;
            }
            else if (value == "ExternalEcpTeamMailboxCreatingUrl")
            {
                return Independentsoft.Exchange.Autodiscover.UserSettingName.ExternalEcpTeamMailboxCreatingUrl;
            }
            else if (value == "ExternalEcpTeamMailboxEditingUrl")
            {
                return Independentsoft.Exchange.Autodiscover.UserSettingName.ExternalEcpTeamMailboxEditingUrl;
            }
            else if (value == "ExternalEcpTeamMailboxHidingUrl")
            {
                return Independentsoft.Exchange.Autodiscover.UserSettingName.ExternalEcpTeamMailboxHidingUrl;
            }
            else if (value == "ExternalEcpExtensionInstallationUrl")
            {
                return Independentsoft.Exchange.Autodiscover.UserSettingName.ExternalEcpExtensionInstallationUrl;
            }
            else if (value == "ExternalEmwsUrl")
            {
                return Independentsoft.Exchange.Autodiscover.UserSettingName.ExternalEmwsUrl;
            }
            else if (value == "ExternalPhotosUrl")
            {
                return Independentsoft.Exchange.Autodiscover.UserSettingName.ExternalPhotosUrl;
            }
            else if (value == "InternalServerExclusiveConnect")
            {
                return Independentsoft.Exchange.Autodiscover.UserSettingName.InternalServerExclusiveConnect;
            }
            else if (value == "ExternalEwsVersion")
            {
                return Independentsoft.Exchange.Autodiscover.UserSettingName.ExternalEwsVersion;
            }
            else if (value == "MobileMailboxPolicy")
            {
                return Independentsoft.Exchange.Autodiscover.UserSettingName.MobileMailboxPolicy;
            }
            else if (value == "DocumentSharingLocations")
            {
                return Independentsoft.Exchange.Autodiscover.UserSettingName.DocumentSharingLocations;
            }
            else if (value == "UserMSOnline")
            {
                return Independentsoft.Exchange.Autodiscover.UserSettingName.UserMSOnline;
            }
            else if (value == "InternalMailboxServerAuthenticationMethods")
            {
                return Independentsoft.Exchange.Autodiscover.UserSettingName.InternalMailboxServerAuthenticationMethods;
            }
            else if (value == "MailboxVersion")
            {
                return Independentsoft.Exchange.Autodiscover.UserSettingName.MailboxVersion;
            }
            else if (value == "SPMySiteHostUrl")
            {
                return Independentsoft.Exchange.Autodiscover.UserSettingName.SPMySiteHostUrl;
            }
            else if (value == "SiteMailboxCreationUrl")
            {
                return Independentsoft.Exchange.Autodiscover.UserSettingName.SiteMailboxCreationUrl;
            }
            else if (value == "InternalRpcHttpServer")
            {
                return Independentsoft.Exchange.Autodiscover.UserSettingName.InternalRpcHttpServer;
            }
            else if (value == "InternalRpcHttpConnectivityRequiresSsl")
            {
                return Independentsoft.Exchange.Autodiscover.UserSettingName.InternalRpcHttpConnectivityRequiresSsl;
            }
            else if (value == "InternalRpcHttpAuthenticationMethod")
            {
                return Independentsoft.Exchange.Autodiscover.UserSettingName.InternalRpcHttpAuthenticationMethod;
            }
            else if (value == "ExternalServerExclusiveConnect")
            {
                return Independentsoft.Exchange.Autodiscover.UserSettingName.ExternalServerExclusiveConnect;
            }
            else if (value == "ExchangeRpcUrl")
            {
                return Independentsoft.Exchange.Autodiscover.UserSettingName.ExchangeRpcUrl;
            }
            else if (value == "ShowGalAsDefaultView")
            {
                return Independentsoft.Exchange.Autodiscover.UserSettingName.ShowGalAsDefaultView;
            }
            else if (value == "AutoDiscoverSMTPAddress")
            {
                return Independentsoft.Exchange.Autodiscover.UserSettingName.AutoDiscoverSMTPAddress;
            }
            else if (value == "InteropExternalEwsUrl")
            {
                return Independentsoft.Exchange.Autodiscover.UserSettingName.InteropExternalEwsUrl;
            }
            else if (value == "InteropExternalEwsVersion")
            {
                return Independentsoft.Exchange.Autodiscover.UserSettingName.InteropExternalEwsVersion;
            }
            else if (value == "PublicFolderInformation")
            {
                return Independentsoft.Exchange.Autodiscover.UserSettingName.PublicFolderInformation;
            }
            else if (value == "RedirectUrl")
            {
                return Independentsoft.Exchange.Autodiscover.UserSettingName.RedirectUrl;
            }
            else if (value == "EwsPartnerUrl")
            {
                return Independentsoft.Exchange.Autodiscover.UserSettingName.EwsPartnerUrl;
            }
            else if (value == "CertPrincipalName")
            {
                return Independentsoft.Exchange.Autodiscover.UserSettingName.CertPrincipalName;
            }
            else if (value == "GroupingInformation")
            {
                return Independentsoft.Exchange.Autodiscover.UserSettingName.GroupingInformation;
            }
            else if (value == "MapiHttpEnabled")
            {
                return Independentsoft.Exchange.Autodiscover.UserSettingName.MapiHttpEnabled;
            }
            else
            {
                return Independentsoft.Exchange.Autodiscover.UserSettingName.UserDN;
            }
        }
    }
