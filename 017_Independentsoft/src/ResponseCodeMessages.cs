/*
 * Maps a setting name given as text to the UserSettingName member of the same name from the
 * imported Autodiscover namespace. The single static method tests the input against one literal
 * per recognized name, 98 literals in a fixed chain of exact, case-sensitive equality tests, and
 * returns the enum member that literal stands for. The method reads and writes no fields, so calls
 * need no particular order. Any input that equals none of the literals, including null and the
 * empty string, comes back as UserSettingName.UserDN, not as an error.
 */
using Independentsoft.Exchange.Autodiscover;

internal partial class ResponseCodeMessages
{
    /// <summary>
    /// Returns the member whose name equals type character for character. UserDN also serves as the
    /// answer for unrecognized text, so a caller cannot tell a genuine "UserDN" from a name this
    /// chain does not know. A member added to UserSettingName needs its own branch here. Without
    /// one, its name silently comes back as UserDN.
    /// </summary>
    internal static UserSettingName ToUserSettingName(string type)
    {
        // Putting the literal on the left changes nothing at run time: string == compares contents
        // on either side and returns false for null without throwing. Every literal appears once,
        // so at most one branch can match and reordering cannot change any result. Order only sets
        // the cost. A name near the end, such as "MapiHttpEnabled", takes 98 comparisons, and an
        // unknown name takes the same 98 before reaching the fallback.
        if ("ActiveDirectoryServer" == type)
        {
            // The first test, so this name costs a single comparison. Each later branch costs one
            // more, so the nth literal in the chain is reached after n comparisons.
            return UserSettingName.ActiveDirectoryServer;
        }
        else if ("AlternateMailboxes" == type)
        {
            return UserSettingName.AlternateMailboxes;
        }
        else if ("CasVersion" == type)
        {
            return UserSettingName.CasVersion;
        }
        else if ("CrossOrganizationSharingEnabled" == type)
        {
            return UserSettingName.CrossOrganizationSharingEnabled;
        }
        else if ("EcpDeliveryReportUrlFragment" == type)
        {
            return UserSettingName.EcpDeliveryReportUrlFragment;
        }
        else if ("EcpEmailSubscriptionsUrlFragment" == type)
        {
            return UserSettingName.EcpEmailSubscriptionsUrlFragment;
        }
        else if ("EcpTextMessagingUrlFragment" == type)
        {
            return UserSettingName.EcpTextMessagingUrlFragment;
        }
        else if ("EcpVoicemailUrlFragment" == type)
        {
            return UserSettingName.EcpVoicemailUrlFragment;
        }
        else if ("EwsSupportedSchemas" == type)
        {
            return UserSettingName.EwsSupportedSchemas;
        }
        else if ("ExternalEcpDeliveryReportUrl" == type)
        {
            return UserSettingName.ExternalEcpDeliveryReportUrl;
        }
        else if ("ExternalEcpEmailSubscriptionsUrl" == type)
        {
            return UserSettingName.ExternalEcpEmailSubscriptionsUrl;
        }
        else if ("ExternalEcpTextMessagingUrl" == type)
        {
            return UserSettingName.ExternalEcpTextMessagingUrl;
        }
        else if ("ExternalEcpUrl" == type)
        {
            // Whole-string equality, not a prefix test. "ExternalEcpVoicemailUrl" starts with the
            // same letters but differs in length, so it fails here and matches the next branch. A
            // shorter literal placed before a longer one therefore cannot capture it.
            return UserSettingName.ExternalEcpUrl;
        }
        else if ("ExternalEcpVoicemailUrl" == type)
        {
            return UserSettingName.ExternalEcpVoicemailUrl;
        }
        else if ("ExternalEwsUrl" == type)
        {
            return UserSettingName.ExternalEwsUrl;
        }
        else if ("ExternalImap4Connections" == type)
        {
            return UserSettingName.ExternalImap4Connections;
        }
        else if ("ExternalMailboxServer" == type)
        {
            return UserSettingName.ExternalMailboxServer;
        }
        else if ("ExternalMailboxServerAuthenticationMethods" == type)
        {
            return UserSettingName.ExternalMailboxServerAuthenticationMethods;
        }
        else if ("ExternalMailboxServerRequiresSSL" == type)
        {
            // Case matters here: the literal ends in "SSL". An input of
            // "ExternalMailboxServerRequiresSsl" matches nothing and falls through to UserDN. The
            // reverse holds for InternalRpcHttpConnectivityRequiresSsl further down, whose literal
            // ends in "Ssl", so an input ending in "SSL" fails there.
            return UserSettingName.ExternalMailboxServerRequiresSSL;
        }
        else if ("ExternalOABUrl" == type)
        {
            return UserSettingName.ExternalOABUrl;
        }
        else if ("ExternalPop3Connections" == type)
        {
            return UserSettingName.ExternalPop3Connections;
        }
        else if ("ExternalSmtpConnections" == type)
        {
            return UserSettingName.ExternalSmtpConnections;
        }
        else if ("ExternalUMUrl" == type)
        {
            return UserSettingName.ExternalUMUrl;
        }
        else if ("ExternalWebClientUrls" == type)
        {
            return UserSettingName.ExternalWebClientUrls;
        }
        else if ("InternalEcpDeliveryReportUrl" == type)
        {
            return UserSettingName.InternalEcpDeliveryReportUrl;
        }
        else if ("InternalEcpEmailSubscriptionsUrl" == type)
        {
            return UserSettingName.InternalEcpEmailSubscriptionsUrl;
        }
        else if ("InternalEcpTextMessagingUrl" == type)
        {
            return UserSettingName.InternalEcpTextMessagingUrl;
        }
        else if ("InternalEcpUrl" == type)
        {
            return UserSettingName.InternalEcpUrl;
        }
        else if ("InternalEcpVoicemailUrl" == type)
        {
            return UserSettingName.InternalEcpVoicemailUrl;
        }
        else if ("InternalEwsUrl" == type)
        {
            return UserSettingName.InternalEwsUrl;
        }
        else if ("InternalImap4Connections" == type)
        {
            return UserSettingName.InternalImap4Connections;
        }
        else if ("InternalMailboxServer" == type)
        {
            return UserSettingName.InternalMailboxServer;
        }
        else if ("InternalMailboxServerDN" == type)
        {
            // This literal and "MailboxDN" further down are different strings. An input of
            // "MailboxDN" is not equal to this one, so it skips this branch and is matched at the
            // 40th test.
            return UserSettingName.InternalMailboxServerDN;
        }
        else if ("InternalOABUrl" == type)
        {
            return UserSettingName.InternalOABUrl;
        }
        else if ("InternalPop3Connections" == type)
        {
            return UserSettingName.InternalPop3Connections;
        }
        else if ("InternalRpcClientServer" == type)
        {
            return UserSettingName.InternalRpcClientServer;
        }
        else if ("InternalSmtpConnections" == type)
        {
            return UserSettingName.InternalSmtpConnections;
        }
        else if ("InternalUMUrl" == type)
        {
            return UserSettingName.InternalUMUrl;
        }
        else if ("InternalWebClientUrls" == type)
        {
            return UserSettingName.InternalWebClientUrls;
        }
        else if ("MailboxDN" == type)
        {
            return UserSettingName.MailboxDN;
        }
        else if ("PublicFolderServer" == type)
        {
            return UserSettingName.PublicFolderServer;
        }
        else if ("UserDeploymentId" == type)
        {
            return UserSettingName.UserDeploymentId;
        }
        else if ("UserDisplayName" == type)
        {
            return UserSettingName.UserDisplayName;
        }
        else if ("InternalEcpRetentionPolicyTagsUrl" == type)
        {
            // From here the Internal, Ecp fragment and External families start again in new
            // blocks, so names of one family are not contiguous. Before adding a branch, search
            // the whole method for its literal. A second copy of a literal would sit behind the
            // first and could never be reached.
            return UserSettingName.InternalEcpRetentionPolicyTagsUrl;
        }
        else if ("InternalEcpPublishingUrl" == type)
        {
            return UserSettingName.InternalEcpPublishingUrl;
        }
        else if ("InternalEcpPhotoUrl" == type)
        {
            return UserSettingName.InternalEcpPhotoUrl;
        }
        else if ("InternalEcpConnectUrl" == type)
        {
            return UserSettingName.InternalEcpConnectUrl;
        }
        else if ("InternalEcpTeamMailboxUrl" == type)
        {
            return UserSettingName.InternalEcpTeamMailboxUrl;
        }
        else if ("InternalEcpTeamMailboxCreatingUrl" == type)
        {
            return UserSettingName.InternalEcpTeamMailboxCreatingUrl;
        }
        else if ("InternalEcpTeamMailboxEditingUrl" == type)
        {
            return UserSettingName.InternalEcpTeamMailboxEditingUrl;
        }
        else if ("InternalEcpTeamMailboxHidingUrl" == type)
        {
            return UserSettingName.InternalEcpTeamMailboxHidingUrl;
        }
        else if ("InternalEcpExtensionInstallationUrl" == type)
        {
            return UserSettingName.InternalEcpExtensionInstallationUrl;
        }
        else if ("InternalEmwsUrl" == type)
        {
            return UserSettingName.InternalEmwsUrl;
        }
        else if ("InternalPhotosUrl" == type)
        {
            // The 54th test. An input of "InternalPhotosUrl" passes through the 53 earlier
            // comparisons, all false, before returning here.
            return UserSettingName.InternalPhotosUrl;
        }
        else if ("EcpRetentionPolicyTagsUrlFragment" == type)
        {
            return UserSettingName.EcpRetentionPolicyTagsUrlFragment;
        }
        else if ("EcpPublishingUrlFragment" == type)
        {
            return UserSettingName.EcpPublishingUrlFragment;
        }
        else if ("EcpPhotoUrlFragment" == type)
        {
            return UserSettingName.EcpPhotoUrlFragment;
        }
        else if ("EcpConnectUrlFragment" == type)
        {
            return UserSettingName.EcpConnectUrlFragment;
        }
        else if ("EcpTeamMailboxUrlFragment" == type)
        {
            return UserSettingName.EcpTeamMailboxUrlFragment;
        }
        else if ("EcpTeamMailboxCreatingUrlFragment" == type)
        {
            return UserSettingName.EcpTeamMailboxCreatingUrlFragment;
        }
        else if ("EcpTeamMailboxEditingUrlFragment" == type)
        {
            return UserSettingName.EcpTeamMailboxEditingUrlFragment;
        }
        else if ("EcpTeamMailboxHidingUrlFragment" == type)
        {
            return UserSettingName.EcpTeamMailboxHidingUrlFragment;
        }
        else if ("EcpExtensionInstallationUrlFragment" == type)
        {
            return UserSettingName.EcpExtensionInstallationUrlFragment;
        }
        else if ("ExternalEcpRetentionPolicyTagsUrl" == type)
        {
            return UserSettingName.ExternalEcpRetentionPolicyTagsUrl;
        }
        else if ("ExternalEcpPublishingUrl" == type)
        {
            return UserSettingName.ExternalEcpPublishingUrl;
        }
        else if ("ExternalEcpPhotoUrl" == type)
        {
            return UserSettingName.ExternalEcpPhotoUrl;
        }
        else if ("ExternalEcpConnectUrl" == type)
        {
            return UserSettingName.ExternalEcpConnectUrl;
        }
        else if ("ExternalEcpTeamMailboxUrl" == type)
        {
            return UserSettingName.ExternalEcpTeamMailboxUrl;
        }
        else if ("ExternalEcpTeamMailboxCreatingUrl" == type)
        {
            return UserSettingName.ExternalEcpTeamMailboxCreatingUrl;
        }
        else if ("ExternalEcpTeamMailboxEditingUrl" == type)
        {
            return UserSettingName.ExternalEcpTeamMailboxEditingUrl;
        }
        else if ("ExternalEcpTeamMailboxHidingUrl" == type)
        {
            return UserSettingName.ExternalEcpTeamMailboxHidingUrl;
        }
        else if ("ExternalEcpExtensionInstallationUrl" == type)
        {
            return UserSettingName.ExternalEcpExtensionInstallationUrl;
        }
        else if ("ExternalEmwsUrl" == type)
        {
            return UserSettingName.ExternalEmwsUrl;
        }
        else if ("ExternalPhotosUrl" == type)
        {
            return UserSettingName.ExternalPhotosUrl;
        }
        else if ("InternalServerExclusiveConnect" == type)
        {
            // Together with ExternalServerExclusiveConnect further down, this pair differs only in
            // the first word. Each input can match just one of them, because equality is tested on
            // the full string.
            return UserSettingName.InternalServerExclusiveConnect;
        }
        else if ("ExternalEwsVersion" == type)
        {
            // "InteropExternalEwsVersion" contains this literal but is not equal to it, so that
            // input skips this branch. It reaches its own branch near the end of the chain.
            return UserSettingName.ExternalEwsVersion;
        }
        else if ("MobileMailboxPolicy" == type)
        {
            return UserSettingName.MobileMailboxPolicy;
        }
        else if ("DocumentSharingLocations" == type)
        {
            return UserSettingName.DocumentSharingLocations;
        }
        else if ("UserMSOnline" == type)
        {
            // The literal must be matched with the capitals "MS" as written. "UserMsOnline" or
            // "usermsonline" fail every test and return UserDN.
            return UserSettingName.UserMSOnline;
        }
        else if ("InternalMailboxServerAuthenticationMethods" == type)
        {
            return UserSettingName.InternalMailboxServerAuthenticationMethods;
        }
        else if ("MailboxVersion" == type)
        {
            return UserSettingName.MailboxVersion;
        }
        else if ("SPMySiteHostUrl" == type)
        {
            return UserSettingName.SPMySiteHostUrl;
        }
        else if ("SiteMailboxCreationUrl" == type)
        {
            return UserSettingName.SiteMailboxCreationUrl;
        }
        else if ("InternalRpcHttpServer" == type)
        {
            return UserSettingName.InternalRpcHttpServer;
        }
        else if ("InternalRpcHttpConnectivityRequiresSsl" == type)
        {
            return UserSettingName.InternalRpcHttpConnectivityRequiresSsl;
        }
        else if ("InternalRpcHttpAuthenticationMethod" == type)
        {
            return UserSettingName.InternalRpcHttpAuthenticationMethod;
        }
        else if ("ExternalServerExclusiveConnect" == type)
        {
            return UserSettingName.ExternalServerExclusiveConnect;
        }
        else if ("ExchangeRpcUrl" == type)
        {
            return UserSettingName.ExchangeRpcUrl;
        }
        else if ("ShowGalAsDefaultView" == type)
        {
            return UserSettingName.ShowGalAsDefaultView;
        }
        else if ("AutoDiscoverSMTPAddress" == type)
        {
            // The capitals "SMTP" inside this literal must appear in the input as written.
            // "AutoDiscoverSmtpAddress" fails here, runs through the remaining tests and returns
            // UserDN.
            return UserSettingName.AutoDiscoverSMTPAddress;
        }
        else if ("InteropExternalEwsUrl" == type)
        {
            return UserSettingName.InteropExternalEwsUrl;
        }
        else if ("InteropExternalEwsVersion" == type)
        {
            return UserSettingName.InteropExternalEwsVersion;
        }
        else if ("PublicFolderInformation" == type)
        {
            return UserSettingName.PublicFolderInformation;
        }
        else if ("RedirectUrl" == type)
        {
            return UserSettingName.RedirectUrl;
        }
        else if ("EwsPartnerUrl" == type)
        {
            // Like every branch, this returns at once on a match, so later tests never run for
            // this input. That early return is why at most one member can ever be chosen.
            return UserSettingName.EwsPartnerUrl;
        }
        else if ("CertPrincipalName" == type)
        {
            return UserSettingName.CertPrincipalName;
        }
        else if ("GroupingInformation" == type)
        {
            return UserSettingName.GroupingInformation;
        }
        else if ("MapiHttpEnabled" == type)
        {
            return UserSettingName.MapiHttpEnabled;
        }

        // Reached only after all 98 tests fail. Null, "", a known name with different casing, a
        // known name with leading or trailing spaces such as " MailboxDN", a name with no branch,
        // and the text "UserDN" itself, which has no branch of its own, all end here. Input is
        // neither trimmed nor case-folded at any point in this method.
        return UserSettingName.UserDN;
    }
}
