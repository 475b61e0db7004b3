/*
 * Converts between the library's enums and the string tokens held as members of Constants. Each
 * method is static, keeps no state and depends only on its argument, so calls can come in any
 * order. A string is turned into an enum member, or an enum member back into its token, by an
 * exact match in a switch. Whatever matches no case falls through to a fallback chosen separately
 * for each method. User setting names are only turned into strings here, and event types are only
 * parsed from strings.
 */
using Independentsoft.Exchange;
using Independentsoft.Exchange.Autodiscover;

/// <summary>
/// Has no fields; every method maps one value to another without side effects, and the parse and
/// format methods for the same enum are meant to be used as pairs.
/// </summary>
internal class ConstantsTranslator 
{
	/// <summary>
	/// Maps each listed UserSettingName member to the Constants token of the same name one to one,
	/// e.g. UserSettingName.MailboxDN yields Constants.MailboxDN. A new enum member needs its own
	/// case here, or it reaches the default below.
	/// </summary>
	internal static string ToUserSettingNameString(UserSettingName userSettingName)
	{
		// The cases compare enum values, so a number cast to UserSettingName that names no listed
		// member takes the default branch instead of throwing.
		switch (userSettingName)
		{
			case UserSettingName.ActiveDirectoryServer:
				return Constants.ActiveDirectoryServer;
			case UserSettingName.AlternateMailboxes:
				return Constants.AlternateMailboxes;
			case UserSettingName.CasVersion:
				return Constants.CasVersion;
			case UserSettingName.AutoDiscoverSMTPAddress:
				return Constants.AutoDiscoverSMTPAddress;
			case UserSettingName.CrossOrganizationSharingEnabled:
				return Constants.CrossOrganizationSharingEnabled;
			case UserSettingName.CertPrincipalName:
				return Constants.CertPrincipalName;
			case UserSettingName.DocumentSharingLocations:
				return Constants.DocumentSharingLocations;
			case UserSettingName.EcpDeliveryReportUrlFragment:
				return Constants.EcpDeliveryReportUrlFragment;
			case UserSettingName.EcpEmailSubscriptionsUrlFragment:
				return Constants.EcpEmailSubscriptionsUrlFragment;
			case UserSettingName.EcpExtensionInstallationUrlFragment:
				return Constants.EcpExtensionInstallationUrlFragment;
			case UserSettingName.EcpPhotoUrlFragment:
				return Constants.EcpPhotoUrlFragment;
			case UserSettingName.EcpConnectUrlFragment:
				return Constants.EcpConnectUrlFragment;
			case UserSettingName.EcpPublishingUrlFragment:
				return Constants.EcpPublishingUrlFragment;
			case UserSettingName.EcpRetentionPolicyTagsUrlFragment:
				return Constants.EcpRetentionPolicyTagsUrlFragment;
			case UserSettingName.EcpTeamMailboxCreatingUrlFragment:
				return Constants.EcpTeamMailboxCreatingUrlFragment;
			case UserSettingName.EcpTeamMailboxEditingUrlFragment:
				return Constants.EcpTeamMailboxEditingUrlFragment;
			case UserSettingName.EcpTeamMailboxUrlFragment:
				return Constants.EcpTeamMailboxUrlFragment;
			case UserSettingName.EcpTextMessagingUrlFragment:
				return Constants.EcpTextMessagingUrlFragment;
			case UserSettingName.EcpVoicemailUrlFragment:
				return Constants.EcpVoicemailUrlFragment;
			case UserSettingName.ExchangeRpcUrl:
				return Constants.ExchangeRpcUrl;
			case UserSettingName.EwsSupportedSchemas:
				return Constants.EwsSupportedSchemas;
			case UserSettingName.EwsPartnerUrl:
				return Constants.EwsPartnerUrl;
			case UserSettingName.ExternalEcpDeliveryReportUrl:
				return Constants.ExternalEcpDeliveryReportUrl;
			case UserSettingName.ExternalEcpEmailSubscriptionsUrl:
				return Constants.ExternalEcpEmailSubscriptionsUrl;
			case UserSettingName.ExternalEcpExtensionInstallationUrl:
				return Constants.ExternalEcpExtensionInstallationUrl;
			case UserSettingName.ExternalEcpPhotoUrl:
				return Constants.ExternalEcpPhotoUrl;
			case UserSettingName.ExternalEcpConnectUrl:
				return Constants.ExternalEcpConnectUrl;
			case UserSettingName.ExternalEcpPublishingUrl:
				return Constants.ExternalEcpPublishingUrl;
			case UserSettingName.ExternalEcpRetentionPolicyTagsUrl:
				return Constants.ExternalEcpRetentionPolicyTagsUrl;
			case UserSettingName.ExternalEcpTeamMailboxCreatingUrl:
				return Constants.ExternalEcpTeamMailboxCreatingUrl;
			case UserSettingName.ExternalEcpTeamMailboxEditingUrl:
				return Constants.ExternalEcpTeamMailboxEditingUrl;
			case UserSettingName.ExternalEcpTeamMailboxHidingUrl:
				return Constants.ExternalEcpTeamMailboxHidingUrl;
			case UserSettingName.ExternalEcpTeamMailboxUrl:
				return Constants.ExternalEcpTeamMailboxUrl;
			case UserSettingName.ExternalEcpTextMessagingUrl:
				return Constants.ExternalEcpTextMessagingUrl;
			case UserSettingName.ExternalEcpUrl:
				return Constants.ExternalEcpUrl;
			case UserSettingName.ExternalEcpVoicemailUrl:
				return Constants.ExternalEcpVoicemailUrl;
			case UserSettingName.ExternalEmwsUrl:
				return Constants.ExternalEmwsUrl;
			case UserSettingName.ExternalEwsUrl:
				return Constants.ExternalEwsUrl;
			case UserSettingName.ExternalEwsVersion:
				return Constants.ExternalEwsVersion;
			case UserSettingName.ExternalImap4Connections:
				return Constants.ExternalImap4Connections;
			case UserSettingName.ExternalMailboxServer:
				return Constants.ExternalMailboxServer;
			case UserSettingName.ExternalMailboxServerAuthenticationMethods:
				return Constants.ExternalMailboxServerAuthenticationMethods;
			case UserSettingName.ExternalMailboxServerRequiresSSL:
				return Constants.ExternalMailboxServerRequiresSSL;
			case UserSettingName.ExternalOABUrl:
				return Constants.ExternalOABUrl;
			case UserSettingName.ExternalPhotosUrl:
				return Constants.ExternalPhotosUrl;
			case UserSettingName.ExternalPop3Connections:
				return Constants.ExternalPop3Connections;
			case UserSettingName.ExternalServerExclusiveConnect:
				return Constants.ExternalServerExclusiveConnect;
			case UserSettingName.ExternalSmtpConnections:
				return Constants.ExternalSmtpConnections;
			case UserSettingName.ExternalUMUrl:
				return Constants.ExternalUMUrl;
			case UserSettingName.ExternalWebClientUrls:
				return Constants.ExternalWebClientUrls;
			case UserSettingName.GroupingInformation:
				return Constants.GroupingInformation;
			case UserSettingName.InteropExternalEwsUrl:
				return Constants.InteropExternalEwsUrl;
			case UserSettingName.InteropExternalEwsVersion:
				return Constants.InteropExternalEwsVersion;
			case UserSettingName.InternalEcpDeliveryReportUrl:
				return Constants.InternalEcpDeliveryReportUrl;
			case UserSettingName.InternalEcpEmailSubscriptionsUrl:
				return Constants.InternalEcpEmailSubscriptionsUrl;
			case UserSettingName.InternalEcpExtensionInstallationUrl:
				return Constants.InternalEcpExtensionInstallationUrl;
			case UserSettingName.InternalEcpPhotoUrl:
				return Constants.InternalEcpPhotoUrl;
			case UserSettingName.InternalEcpConnectUrl:
				return Constants.InternalEcpConnectUrl;
			case UserSettingName.InternalEcpPublishingUrl:
				return Constants.InternalEcpPublishingUrl;
			case UserSettingName.InternalEcpRetentionPolicyTagsUrl:
				return Constants.InternalEcpRetentionPolicyTagsUrl;
			case UserSettingName.InternalEcpTeamMailboxCreatingUrl:
				return Constants.InternalEcpTeamMailboxCreatingUrl;
			case UserSettingName.InternalEcpTeamMailboxEditingUrl:
				return Constants.InternalEcpTeamMailboxEditingUrl;
			case UserSettingName.InternalEcpTeamMailboxHidingUrl:
				return Constants.InternalEcpTeamMailboxHidingUrl;
			case UserSettingName.InternalEcpTeamMailboxUrl:
				return Constants.InternalEcpTeamMailboxUrl;
			case UserSettingName.InternalEcpTextMessagingUrl:
				return Constants.InternalEcpTextMessagingUrl;
			case UserSettingName.InternalEcpUrl:
				return Constants.InternalEcpUrl;
			case UserSettingName.InternalEcpVoicemailUrl:
				return Constants.InternalEcpVoicemailUrl;
			case UserSettingName.InternalEmwsUrl:
				return Constants.InternalEmwsUrl;
			case UserSettingName.InternalEwsUrl:
				return Constants.InternalEwsUrl;
			case UserSettingName.InternalImap4Connections:
				return Constants.InternalImap4Connections;
			case UserSettingName.InternalMailboxServer:
				return Constants.InternalMailboxServer;
			case UserSettingName.InternalMailboxServerAuthenticationMethods:
				return Constants.InternalMailboxServerAuthenticationMethods;
			case UserSettingName.InternalMailboxServerDN:
				return Constants.InternalMailboxServerDN;
			case UserSettingName.InternalOABUrl:
				return Constants.InternalOABUrl;
			case UserSettingName.InternalPhotosUrl:
				return Constants.InternalPhotosUrl;
			case UserSettingName.InternalPop3Connections:
				return Constants.InternalPop3Connections;
			case UserSettingName.InternalRpcClientServer:
				return Constants.InternalRpcClientServer;
			case UserSettingName.InternalRpcHttpAuthenticationMethod:
				return Constants.InternalRpcHttpAuthenticationMethod;
			case UserSettingName.InternalRpcHttpConnectivityRequiresSsl:
				return Constants.InternalRpcHttpConnectivityRequiresSsl;
			case UserSettingName.InternalRpcHttpServer:
				return Constants.InternalRpcHttpServer;
			case UserSettingName.InternalServerExclusiveConnect:
				return Constants.InternalServerExclusiveConnect;
			case UserSettingName.InternalSmtpConnections:
				return Constants.InternalSmtpConnections;
			case UserSettingName.InternalUMUrl:
				return Constants.InternalUMUrl;
			case UserSettingName.InternalWebClientUrls:
				return Constants.InternalWebClientUrls;
			case UserSettingName.MailboxDN:
				return Constants.MailboxDN;
			case UserSettingName.MailboxVersion:
				return Constants.MailboxVersion;
			case UserSettingName.MapiHttpEnabled:
				return Constants.MapiHttpEnabled;
			case UserSettingName.MobileMailboxPolicy:
				return Constants.MobileMailboxPolicy;
			case UserSettingName.PublicFolderInformation:
				return Constants.PublicFolderInformation;
            case UserSettingName.PublicFolderServer:
                return Constants.PublicFolderServer;
            // Constants.RedirectUrl is also the token that ToErrorCode maps to
            // ErrorCode.RedirectUrl, so the same string serves both as a setting name and as an
            // error code.
            case UserSettingName.RedirectUrl:
				return Constants.RedirectUrl;
			case UserSettingName.ShowGalAsDefaultView:
				return Constants.ShowGalAsDefaultView;
			case UserSettingName.SiteMailboxCreationUrl:
				return Constants.SiteMailboxCreationUrl;
			case UserSettingName.SPMySiteHostUrl:
				return Constants.SPMySiteHostUrl;
			case UserSettingName.UserDeploymentId:
				return Constants.UserDeploymentId;
			case UserSettingName.UserDisplayName:
				return Constants.UserDisplayName;
			case UserSettingName.UserMSOnline:
				return Constants.UserMSOnline;
			// Unlisted members yield an empty string instead of an exception, so the method
			// returns a string for every input.
			default:
				return "";
		}
	}

	/// <summary>
	/// Parses an error code token; a C# string switch compares by ordinal, case-sensitive equality,
	/// so a token that differs only in letter case from a constant is not matched and falls to the
	/// default.
	/// </summary>
	internal static ErrorCode ToErrorCode(string code)
	{
		// Case labels must be compile-time constants, so each Constants member used in these
		// switches has to be declared const, and two members with equal values in one switch would
		// stop it compiling.
		switch(code)
		{
			case Constants.InvalidUser:
				return ErrorCode.InvalidUser;
			case Constants.InvalidRequest:
				return ErrorCode.InvalidRequest;
			case Constants.InvalidSetting:
				return ErrorCode.InvalidSetting;
			case Constants.SettingIsNotAvailable:
				return ErrorCode.SettingIsNotAvailable;
			case Constants.ServerBusy:
				return ErrorCode.ServerBusy;
			case Constants.InvalidDomain:
				return ErrorCode.InvalidDomain;
			case Constants.NotFederated:
				return ErrorCode.NotFederated;
			case Constants.RedirectAddress:
				return ErrorCode.RedirectAddress;
			case Constants.RedirectUrl:
				return ErrorCode.RedirectUrl;
			case Constants.InternalServerError:
				return ErrorCode.InternalServerError;
		}

		// There is no case for Constants.NoError: that token, like any unlisted one, ends here and
		// yields ErrorCode.NoError, which ToErrorCodeString turns back into Constants.NoError.
		return ErrorCode.NoError;
	}

    /// <summary>
    /// Inverse of ToErrorCode: each of the ten tokens that method recognises comes back unchanged
    /// when parsed and then formatted here, e.g. Constants.ServerBusy to ErrorCode.ServerBusy and
    /// back to Constants.ServerBusy.
    /// </summary>
    internal static string ToErrorCodeString(ErrorCode code)
    {
        switch (code)
        {
            case ErrorCode.NoError:
                return Constants.NoError;
            case ErrorCode.RedirectAddress:
                return Constants.RedirectAddress;
            case ErrorCode.InvalidUser:
                return Constants.InvalidUser;
            case ErrorCode.InvalidRequest:
                return Constants.InvalidRequest;
            case ErrorCode.InvalidSetting:
                return Constants.InvalidSetting;
            case ErrorCode.SettingIsNotAvailable:
                return Constants.SettingIsNotAvailable;
            case ErrorCode.ServerBusy:
                return Constants.ServerBusy;
            case ErrorCode.InvalidDomain:
                return Constants.InvalidDomain;
            case ErrorCode.NotFederated:
                return Constants.NotFederated;
            case ErrorCode.RedirectUrl:
                return Constants.RedirectUrl;
            case ErrorCode.InternalServerError:
                return Constants.InternalServerError;
        }

        // Reached only by an ErrorCode value with no case above, such as an integer cast to the
        // enum; it is written as Constants.NoError, the same as ErrorCode.NoError.
        return Constants.NoError;
    }

	/// <summary>
	/// Parses a task status token; TaskStatus.None is the result both for Constants.Notset and for
	/// any token not listed, since neither has a case.
	/// </summary>
	internal static TaskStatus ToTaskStatus(string status)
	{
		switch(status)
		{
			case Constants.Deferred:
				return TaskStatus.Deferred;
			case Constants.InProgress:
				return TaskStatus.InProgress;
			case Constants.NotStarted:
				return TaskStatus.NotStarted;
			case Constants.Completed:
				return TaskStatus.Completed;
			case Constants.WaitingOnOthers:
				return TaskStatus.WaitingOnOthers;
		}

		// For example Constants.Notset gives None here, and ToTaskStatusString(None) gives
		// Constants.Notset again, so an unset status survives a round trip.
		return TaskStatus.None;
	}

	/// <summary>
	/// Formats a TaskStatus; None is written explicitly as Constants.Notset rather than left out,
	/// so every member produces a token.
	/// </summary>
	internal static string ToTaskStatusString(TaskStatus status)
	{
		switch(status)
		{
			case TaskStatus.None:
				return Constants.Notset;
			case TaskStatus.Deferred:
				return Constants.Deferred;
			case TaskStatus.InProgress:
				return Constants.InProgress;
			case TaskStatus.NotStarted:
				return Constants.NotStarted;
			case TaskStatus.Completed:
				return Constants.Completed;
			case TaskStatus.WaitingOnOthers:
				return Constants.WaitingOnOthers;
		}

		// Values without a case, like an out-of-range cast, are written as Constants.Notset,
		// exactly as None is.
		return Constants.Notset;
	}

	/// <summary>
	/// Parses an id format token; unlike the task parsers it has no None result, so an unknown
	/// token is read as IdFormat.StoreId.
	/// </summary>
	internal static IdFormat ToIdFormat(string idFormat)
	{
        switch (idFormat)
        {
            case Constants.EntryId:
                return IdFormat.EntryId;
            case Constants.EwsLegacyId:
                return IdFormat.EwsLegacyId;
            case Constants.EwsId:
                return IdFormat.EwsId;
            case Constants.StoreId:
                return IdFormat.StoreId;
            case Constants.HexEntryId:
                return IdFormat.HexEntryId;
            case Constants.OwaId:
                return IdFormat.OwaId;
        }

        // Constants.StoreId also returns IdFormat.StoreId, so after parsing, a StoreId token and
        // an unrecognised token give the same value.
        return IdFormat.StoreId;
    }

    /// <summary>
    /// The case order differs from ToIdFormat, but the same six pairs appear in both, so formatting
    /// after parsing returns the input for each listed token.
    /// </summary>
    internal static string ToIdFormatString(IdFormat idFormat)
    {
        switch (idFormat)
        {
            case IdFormat.EntryId:
                return Constants.EntryId;
            case IdFormat.EwsId:
                return Constants.EwsId;
            case IdFormat.EwsLegacyId:
                return Constants.EwsLegacyId;
            case IdFormat.HexEntryId:
                return Constants.HexEntryId;
            case IdFormat.OwaId:
                return Constants.OwaId;
            case IdFormat.StoreId:
                return Constants.StoreId;
        }

        // Unlisted IdFormat values fall back to Constants.StoreId, matching the default that
        // ToIdFormat uses for unknown strings.
        return Constants.StoreId;
    }

	/// <summary>
	/// Parses a task delegate state token in the same pattern as ToTaskStatus, with
	/// TaskDelegateState.None as the fallback.
	/// </summary>
	internal static TaskDelegateState ToTaskDelegateState(string delegateState)
	{
		switch(delegateState)
		{
			case Constants.NoMatch:
				return TaskDelegateState.NoMatch;
			case Constants.OwnNew:
				return TaskDelegateState.OwnNew;
			case Constants.Owned:
				return TaskDelegateState.Owned;
			case Constants.Accepted:
				return TaskDelegateState.Accepted;
			case Constants.Declined:
				return TaskDelegateState.Declined;
		}

		// Constants.Notset has no case here either, so it lands on None, which
		// ToTaskDelegateStateString turns back into Constants.Notset.
		return TaskDelegateState.None;
	}

	/// <summary>
	/// Formats a TaskDelegateState; None and any value without a case both become Constants.Notset.
	/// </summary>
	internal static string ToTaskDelegateStateString(TaskDelegateState delegateState)
	{
		switch(delegateState)
		{
			case TaskDelegateState.None:
				return Constants.Notset;
			case TaskDelegateState.NoMatch:
				return Constants.NoMatch;
			case TaskDelegateState.OwnNew:
				return Constants.OwnNew;
			case TaskDelegateState.Owned:
				return Constants.Owned;
			case TaskDelegateState.Accepted:
				return Constants.Accepted;
			case TaskDelegateState.Declined:
				return Constants.Declined;			
		}

		return Constants.Notset;
	}

    /// <summary>
    /// Parses an event type token into EventType; the class has no method that turns an EventType
    /// back into a string.
    /// </summary>
    internal static EventType ToEventType(string eventType)
    {
        switch (eventType)
        {
            case Constants.Copied:
                return EventType.Copied;
            case Constants.Created:
                return EventType.Created;
            case Constants.Deleted:
                return EventType.Deleted;
            case Constants.Modified:
                return EventType.Modified;
            case Constants.Moved:
                return EventType.Moved;
            case Constants.NewMail:
                return EventType.NewMail;
            case Constants.FreeBusyChanged:
                return EventType.FreeBusyChanged;
        }

        // Any token outside the seven listed is returned as EventType.FreeBusyChanged, the same
        // value the FreeBusyChanged token gives, so the two cannot be told apart from the result.
        return EventType.FreeBusyChanged;
    }
}
