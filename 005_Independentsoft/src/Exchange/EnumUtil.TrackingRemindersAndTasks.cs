/*
 * Translates between enum values and the exact text tokens used for them in requests and
 * responses: autodiscover user setting names and error codes, task status and delegation state,
 * item id formats, notification event types, meeting request and response types, message tracking
 * templates, events and delivery status, distribution list member status, and reminder group, type
 * and action. Each converter is a chain of case-sensitive comparisons that returns on the first
 * match, so no method throws and none keeps state. Text that matches no token, including null or
 * empty text, falls through to a fixed default member chosen per method. Enum values without a
 * token map either to an empty string or to one fixed token. Paired methods are overloads that
 * differ only by parameter type: passing a string parses, passing an enum value formats.
 */
namespace Independentsoft.Exchange
{
	public partial class EnumUtil
	{
		/// <summary>
		/// Formats a user setting name as the text a request carries. The text is written out
		/// literally, not taken from the enum name, so spellings can differ. For example,
		/// EcpPhotoUrlFragment becomes "ECPPhotoUrlFragment" with ECP in capitals, while
		/// InternalEcpPhotoUrl keeps the mixed-case Ecp of the enum. Any value not matched here
		/// yields "UnknownUserSetting", including a value cast from an unlisted integer.
		/// </summary>
		internal static string ConvertUserSettingName(Autodiscover.UserSettingName usn)
		{
			// UnknownUserSetting is tested explicitly and gives the same text as the final
			// fallback, so both paths produce identical output.
			if (usn == Autodiscover.UserSettingName.UnknownUserSetting)
			{
				return "UnknownUserSetting";
			}
			if (usn == Autodiscover.UserSettingName.AlternateMailboxes)
			{
				return "AlternateMailboxes";
			}
			if (usn == Autodiscover.UserSettingName.CasVersion)
			{
				return "CasVersion";
			}
			if (usn == Autodiscover.UserSettingName.CrossOrganizationSharingEnabled)
			{
				return "CrossOrganizationSharingEnabled";
			}
			// First of the fragment names whose text spells ECP in capitals while the enum member
			// uses Ecp. A new fragment name added here needs that spelling typed by hand.
			if (usn == Autodiscover.UserSettingName.EcpDeliveryReportUrlFragment)
			{
				return "ECPDeliveryReportUrlFragment";
			}
			if (usn == Autodiscover.UserSettingName.EcpEmailSubscriptionsUrlFragment)
			{
				return "ECPEmailSubscriptionsUrlFragment";
			}
			if (usn == Autodiscover.UserSettingName.EcpTextMessagingUrlFragment)
			{
				return "ECPTextMessagingUrlFragment";
			}
			if (usn == Autodiscover.UserSettingName.EcpVoicemailUrlFragment)
			{
				return "ECPVoicemailUrlFragment";
			}
			if (usn == Autodiscover.UserSettingName.EwsSupportedSchemas)
			{
				return "EwsSupportedSchemas";
			}
			if (usn == Autodiscover.UserSettingName.ExternalEcpDeliveryReportUrl)
			{
				return "ExternalEcpDeliveryReportUrl";
			}
			if (usn == Autodiscover.UserSettingName.ExternalEcpEmailSubscriptionsUrl)
			{
				return "ExternalEcpEmailSubscriptionsUrl";
			}
			if (usn == Autodiscover.UserSettingName.ExternalEcpTextMessagingUrl)
			{
				return "ExternalEcpTextMessagingUrl";
			}
			if (usn == Autodiscover.UserSettingName.ExternalEcpUrl)
			{
				return "ExternalEcpUrl";
			}
			if (usn == Autodiscover.UserSettingName.ExternalEcpVoicemailUrl)
			{
				return "ExternalEcpVoicemailUrl";
			}
			if (usn == Autodiscover.UserSettingName.ExternalEwsUrl)
			{
				return "ExternalEwsUrl";
			}
			if (usn == Autodiscover.UserSettingName.ExternalImap4Connections)
			{
				return "ExternalImap4Connections";
			}
			if (usn == Autodiscover.UserSettingName.ExternalMailboxServer)
			{
				return "ExternalMailboxServer";
			}
			if (usn == Autodiscover.UserSettingName.ExternalMailboxServerAuthenticationMethods)
			{
				return "ExternalMailboxServerAuthenticationMethods";
			}
			if (usn == Autodiscover.UserSettingName.ExternalMailboxServerRequiresSSL)
			{
				return "ExternalMailboxServerRequiresSSL";
			}
			if (usn == Autodiscover.UserSettingName.ExternalOABUrl)
			{
				return "ExternalOABUrl";
			}
			if (usn == Autodiscover.UserSettingName.ExternalPop3Connections)
			{
				return "ExternalPop3Connections";
			}
			if (usn == Autodiscover.UserSettingName.ExternalSmtpConnections)
			{
				return "ExternalSmtpConnections";
			}
			if (usn == Autodiscover.UserSettingName.ExternalUMUrl)
			{
				return "ExternalUMUrl";
			}
			if (usn == Autodiscover.UserSettingName.ExternalWebClientUrls)
			{
				return "ExternalWebClientUrls";
			}
			if (usn == Autodiscover.UserSettingName.InternalEcpDeliveryReportUrl)
			{
				return "InternalEcpDeliveryReportUrl";
			}
			if (usn == Autodiscover.UserSettingName.InternalEcpEmailSubscriptionsUrl)
			{
				return "InternalEcpEmailSubscriptionsUrl";
			}
			if (usn == Autodiscover.UserSettingName.InternalEcpTextMessagingUrl)
			{
				return "InternalEcpTextMessagingUrl";
			}
			if (usn == Autodiscover.UserSettingName.InternalEcpUrl)
			{
				return "InternalEcpUrl";
			}
			if (usn == Autodiscover.UserSettingName.InternalEcpVoicemailUrl)
			{
				return "InternalEcpVoicemailUrl";
			}
			if (usn == Autodiscover.UserSettingName.InternalEwsUrl)
			{
				return "InternalEwsUrl";
			}
			if (usn == Autodiscover.UserSettingName.InternalImap4Connections)
			{
				return "InternalImap4Connections";
			}
			if (usn == Autodiscover.UserSettingName.InternalMailboxServer)
			{
				return "InternalMailboxServer";
			}
			if (usn == Autodiscover.UserSettingName.InternalMailboxServerDN)
			{
				return "InternalMailboxServerDN";
			}
			if (usn == Autodiscover.UserSettingName.InternalOABUrl)
			{
				return "InternalOABUrl";
			}
			if (usn == Autodiscover.UserSettingName.InternalPop3Connections)
			{
				return "InternalPop3Connections";
			}
			if (usn == Autodiscover.UserSettingName.InternalRpcClientServer)
			{
				return "InternalRpcClientServer";
			}
			if (usn == Autodiscover.UserSettingName.InternalSmtpConnections)
			{
				return "InternalSmtpConnections";
			}
			if (usn == Autodiscover.UserSettingName.InternalUMUrl)
			{
				return "InternalUMUrl";
			}
			if (usn == Autodiscover.UserSettingName.InternalWebClientUrls)
			{
				return "InternalWebClientUrls";
			}
			if (usn == Autodiscover.UserSettingName.MailboxDN)
			{
				return "MailboxDN";
			}
			if (usn == Autodiscover.UserSettingName.PublicFolderServer)
			{
				return "PublicFolderServer";
			}
			if (usn == Autodiscover.UserSettingName.UserDeploymentId)
			{
				return "UserDeploymentId";
			}
			if (usn == Autodiscover.UserSettingName.UserDisplayName)
			{
				return "UserDisplayName";
			}
			// A second set of Internal, fragment and External names follows, with the same casing
			// rules as the first set above.
			if (usn == Autodiscover.UserSettingName.InternalEcpRetentionPolicyTagsUrl)
			{
				return "InternalEcpRetentionPolicyTagsUrl";
			}
			if (usn == Autodiscover.UserSettingName.InternalEcpPublishingUrl)
			{
				return "InternalEcpPublishingUrl";
			}
			if (usn == Autodiscover.UserSettingName.InternalEcpPhotoUrl)
			{
				return "InternalEcpPhotoUrl";
			}
			if (usn == Autodiscover.UserSettingName.InternalEcpConnectUrl)
			{
				return "InternalEcpConnectUrl";
			}
			if (usn == Autodiscover.UserSettingName.InternalEcpTeamMailboxUrl)
			{
				return "InternalEcpTeamMailboxUrl";
			}
			if (usn == Autodiscover.UserSettingName.InternalEcpTeamMailboxCreatingUrl)
			{
				return "InternalEcpTeamMailboxCreatingUrl";
			}
			if (usn == Autodiscover.UserSettingName.InternalEcpTeamMailboxEditingUrl)
			{
				return "InternalEcpTeamMailboxEditingUrl";
			}
			if (usn == Autodiscover.UserSettingName.InternalEcpTeamMailboxHidingUrl)
			{
				return "InternalEcpTeamMailboxHidingUrl";
			}
			if (usn == Autodiscover.UserSettingName.InternalEcpExtensionInstallationUrl)
			{
				return "InternalEcpExtensionInstallationUrl";
			}
			if (usn == Autodiscover.UserSettingName.InternalEmwsUrl)
			{
				return "InternalEmwsUrl";
			}
			if (usn == Autodiscover.UserSettingName.InternalPhotosUrl)
			{
				return "InternalPhotosUrl";
			}
			// As with the earlier fragments, these return ECP in capitals, e.g.
			// EcpRetentionPolicyTagsUrlFragment gives "ECPRetentionPolicyTagsUrlFragment".
			if (usn == Autodiscover.UserSettingName.EcpRetentionPolicyTagsUrlFragment)
			{
				return "ECPRetentionPolicyTagsUrlFragment";
			}
			if (usn == Autodiscover.UserSettingName.EcpPublishingUrlFragment)
			{
				return "ECPPublishingUrlFragment";
			}
			if (usn == Autodiscover.UserSettingName.EcpPhotoUrlFragment)
			{
				return "ECPPhotoUrlFragment";
			}
			if (usn == Autodiscover.UserSettingName.EcpConnectUrlFragment)
			{
				return "ECPConnectUrlFragment";
			}
			if (usn == Autodiscover.UserSettingName.EcpTeamMailboxUrlFragment)
			{
				return "ECPTeamMailboxUrlFragment";
			}
			if (usn == Autodiscover.UserSettingName.EcpTeamMailboxCreatingUrlFragment)
			{
				return "ECPTeamMailboxCreatingUrlFragment";
			}
			if (usn == Autodiscover.UserSettingName.EcpTeamMailboxEditingUrlFragment)
			{
				return "ECPTeamMailboxEditingUrlFragment";
			}
			if (usn == Autodiscover.UserSettingName.EcpExtensionInstallationUrlFragment)
			{
				return "ECPExtensionInstallationUrlFragment";
			}
			if (usn == Autodiscover.UserSettingName.ExternalEcpRetentionPolicyTagsUrl)
			{
				return "ExternalEcpRetentionPolicyTagsUrl";
			}
			if (usn == Autodiscover.UserSettingName.ExternalEcpPublishingUrl)
			{
				return "ExternalEcpPublishingUrl";
			}
			if (usn == Autodiscover.UserSettingName.ExternalEcpPhotoUrl)
			{
				return "ExternalEcpPhotoUrl";
			}
			if (usn == Autodiscover.UserSettingName.ExternalEcpConnectUrl)
			{
				return "ExternalEcpConnectUrl";
			}
			if (usn == Autodiscover.UserSettingName.ExternalEcpTeamMailboxUrl)
			{
				return "ExternalEcpTeamMailboxUrl";
			}
			if (usn == Autodiscover.UserSettingName.ExternalEcpTeamMailboxCreatingUrl)
			{
				return "ExternalEcpTeamMailboxCreatingUrl";
			}
			if (usn == Autodiscover.UserSettingName.ExternalEcpTeamMailboxEditingUrl)
			{
				return "ExternalEcpTeamMailboxEditingUrl";
			}
			if (usn == Autodiscover.UserSettingName.ExternalEcpTeamMailboxHidingUrl)
			{
				return "ExternalEcpTeamMailboxHidingUrl";
			}
			if (usn == Autodiscover.UserSettingName.ExternalEcpExtensionInstallationUrl)
			{
				return "ExternalEcpExtensionInstallationUrl";
			}
			if (usn == Autodiscover.UserSettingName.ExternalEmwsUrl)
			{
				return "ExternalEmwsUrl";
			}
			if (usn == Autodiscover.UserSettingName.ExternalPhotosUrl)
			{
				return "ExternalPhotosUrl";
			}
			if (usn == Autodiscover.UserSettingName.InternalServerExclusiveConnect)
			{
				return "InternalServerExclusiveConnect";
			}
			if (usn == Autodiscover.UserSettingName.ExternalEwsVersion)
			{
				return "ExternalEwsVersion";
			}
			if (usn == Autodiscover.UserSettingName.MobileMailboxPolicy)
			{
				return "MobileMailboxPolicy";
			}
			if (usn == Autodiscover.UserSettingName.DocumentSharingLocations)
			{
				return "DocumentSharingLocations";
			}
			if (usn == Autodiscover.UserSettingName.UserMSOnline)
			{
				return "UserMSOnline";
			}
			if (usn == Autodiscover.UserSettingName.InternalMailboxServerAuthenticationMethods)
			{
				return "InternalMailboxServerAuthenticationMethods";
			}
			if (usn == Autodiscover.UserSettingName.MailboxVersion)
			{
				return "MailboxVersion";
			}
			if (usn == Autodiscover.UserSettingName.SPMySiteHostUrl)
			{
				return "SPMySiteHostUrl";
			}
			if (usn == Autodiscover.UserSettingName.SiteMailboxCreationUrl)
			{
				return "SiteMailboxCreationUrl";
			}
			if (usn == Autodiscover.UserSettingName.InternalRpcHttpServer)
			{
				return "InternalRpcHttpServer";
			}
			if (usn == Autodiscover.UserSettingName.InternalRpcHttpConnectivityRequiresSsl)
			{
				return "InternalRpcHttpConnectivityRequiresSsl";
			}
			if (usn == Autodiscover.UserSettingName.InternalRpcHttpAuthenticationMethod)
			{
				return "InternalRpcHttpAuthenticationMethod";
			}
			if (usn == Autodiscover.UserSettingName.ExternalServerExclusiveConnect)
			{
				return "ExternalServerExclusiveConnect";
			}
			if (usn == Autodiscover.UserSettingName.ExchangeRpcUrl)
			{
				return "ExchangeRpcUrl";
			}
			if (usn == Autodiscover.UserSettingName.ShowGalAsDefaultView)
			{
				return "ShowGalAsDefaultView";
			}
			if (usn == Autodiscover.UserSettingName.AutoDiscoverSMTPAddress)
			{
				return "AutoDiscoverSMTPAddress";
			}
			if (usn == Autodiscover.UserSettingName.InteropExternalEwsUrl)
			{
				return "InteropExternalEwsUrl";
			}
			if (usn == Autodiscover.UserSettingName.InteropExternalEwsVersion)
			{
				return "InteropExternalEwsVersion";
			}
			if (usn == Autodiscover.UserSettingName.PublicFolderInformation)
			{
				return "PublicFolderInformation";
			}
			if (usn == Autodiscover.UserSettingName.RedirectUrl)
			{
				return "RedirectUrl";
			}
			if (usn == Autodiscover.UserSettingName.EwsPartnerUrl)
			{
				return "EwsPartnerUrl";
			}
			if (usn == Autodiscover.UserSettingName.CertPrincipalName)
			{
				return "CertPrincipalName";
			}
			if (usn == Autodiscover.UserSettingName.GroupingInformation)
			{
				return "GroupingInformation";
			}
			// The chain ends with a negated test. MapiHttpEnabled is the only value that reaches
			// the last return, and every other unmatched value returns "UnknownUserSetting".
			if (usn != Autodiscover.UserSettingName.MapiHttpEnabled)
			{
				return "UnknownUserSetting";
			}
			return "MapiHttpEnabled";
		}

		/// <summary>
		/// Parses an error code token by exact, case-sensitive comparison against eleven tokens.
		/// Text that matches none of them, such as "noerror", empty text or null, returns NoError.
		/// That is the same value a genuine "NoError" produces, so the result alone does not show
		/// whether the input was recognised.
		/// </summary>
		internal static Autodiscover.ErrorCode ConvertErrorCode(string s)
		{
			if (s == "NoError")
			{
				return Autodiscover.ErrorCode.NoError;
			}
			if (s == "RedirectAddress")
			{
				return Autodiscover.ErrorCode.RedirectAddress;
			}
			if (s == "RedirectUrl")
			{
				return Autodiscover.ErrorCode.RedirectUrl;
			}
			if (s == "InvalidUser")
			{
				return Autodiscover.ErrorCode.InvalidUser;
			}
			if (s == "InvalidRequest")
			{
				return Autodiscover.ErrorCode.InvalidRequest;
			}
			if (s == "InvalidSetting")
			{
				return Autodiscover.ErrorCode.InvalidSetting;
			}
			if (s == "SettingIsNotAvailable")
			{
				return Autodiscover.ErrorCode.SettingIsNotAvailable;
			}
			if (s == "ServerBusy")
			{
				return Autodiscover.ErrorCode.ServerBusy;
			}
			if (s == "InvalidDomain")
			{
				return Autodiscover.ErrorCode.InvalidDomain;
			}
			if (s == "NotFederated")
			{
				return Autodiscover.ErrorCode.NotFederated;
			}
			if (s == "InternalServerError")
			{
				return Autodiscover.ErrorCode.InternalServerError;
			}
			return Autodiscover.ErrorCode.NoError;
		}

		/// <summary>
		/// Formats an error code. Each of the eleven listed members gives its own name as text, and
		/// any other value, for example one cast from an unlisted integer, gives "NoError".
		/// </summary>
		internal static string ConvertErrorCode(Autodiscover.ErrorCode ec)
		{
			if (ec == Autodiscover.ErrorCode.NoError)
			{
				return "NoError";
			}
			if (ec == Autodiscover.ErrorCode.RedirectAddress)
			{
				return "RedirectAddress";
			}
			if (ec == Autodiscover.ErrorCode.RedirectUrl)
			{
				return "RedirectUrl";
			}
			if (ec == Autodiscover.ErrorCode.InvalidUser)
			{
				return "InvalidUser";
			}
			if (ec == Autodiscover.ErrorCode.InvalidRequest)
			{
				return "InvalidRequest";
			}
			if (ec == Autodiscover.ErrorCode.InvalidSetting)
			{
				return "InvalidSetting";
			}
			if (ec == Autodiscover.ErrorCode.SettingIsNotAvailable)
			{
				return "SettingIsNotAvailable";
			}
			if (ec == Autodiscover.ErrorCode.ServerBusy)
			{
				return "ServerBusy";
			}
			if (ec == Autodiscover.ErrorCode.InvalidDomain)
			{
				return "InvalidDomain";
			}
			if (ec == Autodiscover.ErrorCode.NotFederated)
			{
				return "NotFederated";
			}
			if (ec == Autodiscover.ErrorCode.InternalServerError)
			{
				return "InternalServerError";
			}
			return "NoError";
		}

		/// <summary>
		/// Parses a task status token. The five known tokens map to their members. Anything else,
		/// including null, empty text or a different letter case such as "completed", gives
		/// TaskStatus.None.
		/// </summary>
		internal static TaskStatus ConvertTaskStatus(string s)
		{
			if (s == "Completed")
			{
				return TaskStatus.Completed;
			}
			if (s == "Deferred")
			{
				return TaskStatus.Deferred;
			}
			if (s == "InProgress")
			{
				return TaskStatus.InProgress;
			}
			if (s == "NotStarted")
			{
				return TaskStatus.NotStarted;
			}
			if (s == "WaitingOnOthers")
			{
				return TaskStatus.WaitingOnOthers;
			}
			// None is the fallback here. The formatter below turns None into an empty string, and
			// an empty string parses back to None in this method.
			return TaskStatus.None;
		}

		/// <summary>
		/// Formats a task status. TaskStatus.None and any unlisted value give an empty string, not
		/// null.
		/// </summary>
		internal static string ConvertTaskStatus(TaskStatus taskStatus)
		{
			if (taskStatus == TaskStatus.Completed)
			{
				return "Completed";
			}
			if (taskStatus == TaskStatus.Deferred)
			{
				return "Deferred";
			}
			if (taskStatus == TaskStatus.InProgress)
			{
				return "InProgress";
			}
			if (taskStatus == TaskStatus.NotStarted)
			{
				return "NotStarted";
			}
			if (taskStatus == TaskStatus.WaitingOnOthers)
			{
				return "WaitingOnOthers";
			}
			return "";
		}

		/// <summary>
		/// Parses an id format token. Five tokens are tested, and every other text, "StoreId"
		/// included, reaches the final return. So StoreId is both the parsed value of "StoreId" and
		/// the default for unknown or null input.
		/// </summary>
		internal static IdFormat ConvertIdFormat(string s)
		{
			if (s == "EntryId")
			{
				return IdFormat.EntryId;
			}
			if (s == "EwsId")
			{
				return IdFormat.EwsId;
			}
			if (s == "EwsLegacyId")
			{
				return IdFormat.EwsLegacyId;
			}
			if (s == "HexEntryId")
			{
				return IdFormat.HexEntryId;
			}
			if (s == "OwaId")
			{
				return IdFormat.OwaId;
			}
			return IdFormat.StoreId;
		}

		/// <summary>
		/// Formats an id format. Any value other than the five tested, StoreId included, yields
		/// "StoreId". Feeding each of the six named results back to the string overload returns the
		/// member it came from, e.g. HexEntryId gives "HexEntryId", which parses to HexEntryId.
		/// </summary>
		internal static string ConvertIdFormat(IdFormat format)
		{
			if (format == IdFormat.EntryId)
			{
				return "EntryId";
			}
			if (format == IdFormat.EwsId)
			{
				return "EwsId";
			}
			if (format == IdFormat.EwsLegacyId)
			{
				return "EwsLegacyId";
			}
			if (format == IdFormat.HexEntryId)
			{
				return "HexEntryId";
			}
			if (format == IdFormat.OwaId)
			{
				return "OwaId";
			}
			return "StoreId";
		}

		/// <summary>
		/// Parses a task delegation state. The five known tokens map directly, and all other input,
		/// null included, gives TaskDelegateState.None. "Owned" and "OwnNew" are compared as whole
		/// strings, so one never matches the other.
		/// </summary>
		internal static TaskDelegateState ConvertTaskDelegateState(string s)
		{
			if (s == "Accepted")
			{
				return TaskDelegateState.Accepted;
			}
			if (s == "Declined")
			{
				return TaskDelegateState.Declined;
			}
			if (s == "NoMatch")
			{
				return TaskDelegateState.NoMatch;
			}
			if (s == "Owned")
			{
				return TaskDelegateState.Owned;
			}
			if (s == "OwnNew")
			{
				return TaskDelegateState.OwnNew;
			}
			return TaskDelegateState.None;
		}

		/// <summary>
		/// Formats a delegation state. None or any unlisted value yields an empty string, which the
		/// string overload above maps back to None.
		/// </summary>
		internal static string ConvertTaskDelegateState(TaskDelegateState status)
		{
			if (status == TaskDelegateState.Accepted)
			{
				return "Accepted";
			}
			if (status == TaskDelegateState.Declined)
			{
				return "Declined";
			}
			if (status == TaskDelegateState.NoMatch)
			{
				return "NoMatch";
			}
			if (status == TaskDelegateState.Owned)
			{
				return "Owned";
			}
			if (status == TaskDelegateState.OwnNew)
			{
				return "OwnNew";
			}
			return "";
		}

		/// <summary>
		/// Parses a notification event type. Six tokens are tested. Any other text yields
		/// EventType.FreeBusyChanged, including "FreeBusyChanged" itself, null or a misspelling
		/// such as "newmail", so that member doubles as the default.
		/// </summary>
		internal static EventType ConvertEventType(string s)
		{
			if (s == "Copied")
			{
				return EventType.Copied;
			}
			if (s == "Created")
			{
				return EventType.Created;
			}
			if (s == "Deleted")
			{
				return EventType.Deleted;
			}
			if (s == "Modified")
			{
				return EventType.Modified;
			}
			if (s == "Moved")
			{
				return EventType.Moved;
			}
			if (s == "NewMail")
			{
				return EventType.NewMail;
			}
			return EventType.FreeBusyChanged;
		}

		/// <summary>
		/// Formats an event type. Every member not tested here, FreeBusyChanged among them, gives
		/// "FreeBusyChanged". For example, EventType.Moved gives "Moved", and "Moved" parses back
		/// to Moved in the overload above.
		/// </summary>
		internal static string ConvertEventType(EventType type)
		{
			if (type == EventType.Copied)
			{
				return "Copied";
			}
			if (type == EventType.Created)
			{
				return "Created";
			}
			if (type == EventType.Deleted)
			{
				return "Deleted";
			}
			if (type == EventType.Modified)
			{
				return "Modified";
			}
			if (type == EventType.Moved)
			{
				return "Moved";
			}
			if (type == EventType.NewMail)
			{
				return "NewMail";
			}
			return "FreeBusyChanged";
		}

		/// <summary>
		/// Parses a meeting request type. Six tokens are recognised, and everything else, null and
		/// empty text included, gives MeetingRequestType.None.
		/// </summary>
		internal static MeetingRequestType ConvertMeetingRequestType(string s)
		{
			if (s == "FullUpdate")
			{
				return MeetingRequestType.FullUpdate;
			}
			if (s == "InformationalUpdate")
			{
				return MeetingRequestType.InformationalUpdate;
			}
			if (s == "NewMeetingRequest")
			{
				return MeetingRequestType.NewMeetingRequest;
			}
			if (s == "Outdated")
			{
				return MeetingRequestType.Outdated;
			}
			if (s == "PrincipalWantsCopy")
			{
				return MeetingRequestType.PrincipalWantsCopy;
			}
			if (s == "SilentUpdate")
			{
				return MeetingRequestType.SilentUpdate;
			}
			return MeetingRequestType.None;
		}

		/// <summary>
		/// Formats a meeting request type. None or an unlisted value gives an empty string, and the
		/// string overload maps that empty string back to None.
		/// </summary>
		internal static string ConvertMeetingRequestType(MeetingRequestType type)
		{
			if (type == MeetingRequestType.FullUpdate)
			{
				return "FullUpdate";
			}
			if (type == MeetingRequestType.InformationalUpdate)
			{
				return "InformationalUpdate";
			}
			if (type == MeetingRequestType.NewMeetingRequest)
			{
				return "NewMeetingRequest";
			}
			if (type == MeetingRequestType.Outdated)
			{
				return "Outdated";
			}
			if (type == MeetingRequestType.PrincipalWantsCopy)
			{
				return "PrincipalWantsCopy";
			}
			if (type == MeetingRequestType.SilentUpdate)
			{
				return "SilentUpdate";
			}
			return "";
		}

		/// <summary>
		/// Parses an attendee response type. "Unknown" is a real token that maps to
		/// ResponseType.Unknown. Text that matches no token instead gives None, so an unrecognised
		/// string does not become Unknown.
		/// </summary>
		internal static ResponseType ConvertResponseType(string s)
		{
			if (s == "Accept")
			{
				return ResponseType.Accept;
			}
			if (s == "Decline")
			{
				return ResponseType.Decline;
			}
			if (s == "NoResponseReceived")
			{
				return ResponseType.NoResponseReceived;
			}
			if (s == "Organizer")
			{
				return ResponseType.Organizer;
			}
			if (s == "Tentative")
			{
				return ResponseType.Tentative;
			}
			if (s == "Unknown")
			{
				return ResponseType.Unknown;
			}
			return ResponseType.None;
		}

		/// <summary>
		/// Formats a response type. ResponseType.Unknown gives the text "Unknown", while None or
		/// any unlisted value gives an empty string.
		/// </summary>
		internal static string ConvertResponseType(ResponseType type)
		{
			if (type == ResponseType.Accept)
			{
				return "Accept";
			}
			if (type == ResponseType.Decline)
			{
				return "Decline";
			}
			if (type == ResponseType.NoResponseReceived)
			{
				return "NoResponseReceived";
			}
			if (type == ResponseType.Organizer)
			{
				return "Organizer";
			}
			if (type == ResponseType.Tentative)
			{
				return "Tentative";
			}
			if (type == ResponseType.Unknown)
			{
				return "Unknown";
			}
			return "";
		}

		/// <summary>
		/// Parses a message tracking report template with a single test. Only the exact text
		/// "Summary" gives Summary; every other input, including "RecipientPath", "summary" and
		/// null, gives RecipientPath.
		/// </summary>
		internal static MessageTrackingReportTemplate ConvertMessageTrackingReportTemplate(string s)
		{
			if (s == "Summary")
			{
				return MessageTrackingReportTemplate.Summary;
			}
			return MessageTrackingReportTemplate.RecipientPath;
		}

		/// <summary>
		/// Formats a tracking report template. Any value other than Summary, RecipientPath
		/// included, yields "RecipientPath".
		/// </summary>
		internal static string ConvertMessageTrackingReportTemplate(MessageTrackingReportTemplate template)
		{
			if (template == MessageTrackingReportTemplate.Summary)
			{
				return "Summary";
			}
			return "RecipientPath";
		}

		/// <summary>
		/// Parses a message tracking event description against twenty-four tokens tested in turn.
		/// TransferredToPartnerOrg has no test of its own: it is returned for its own token and for
		/// any text that matches nothing, null included. "DelayedAfterTransferToPartnerOrg" is a
		/// separate token and is matched only by its full text.
		/// </summary>
		internal static MessageTrackingEventDescription ConvertMessageTrackingEventDescription(string s)
		{
			if (s == "DelayedAfterTransferToPartnerOrg")
			{
				return MessageTrackingEventDescription.DelayedAfterTransferToPartnerOrg;
			}
			if (s == "Delivered")
			{
				return MessageTrackingEventDescription.Delivered;
			}
			if (s == "Expanded")
			{
				return MessageTrackingEventDescription.Expanded;
			}
			if (s == "FailedGeneral")
			{
				return MessageTrackingEventDescription.FailedGeneral;
			}
			if (s == "FailedModeration")
			{
				return MessageTrackingEventDescription.FailedModeration;
			}
			if (s == "FailedTransportRules")
			{
				return MessageTrackingEventDescription.FailedTransportRules;
			}
			if (s == "Forwarded")
			{
				return MessageTrackingEventDescription.Forwarded;
			}
			if (s == "MessageDefer")
			{
				return MessageTrackingEventDescription.MessageDefer;
			}
			if (s == "MovedToFolderByInboxRule")
			{
				return MessageTrackingEventDescription.MovedToFolderByInboxRule;
			}
			if (s == "NotRead")
			{
				return MessageTrackingEventDescription.NotRead;
			}
			if (s == "Pending")
			{
				return MessageTrackingEventDescription.Pending;
			}
			if (s == "PendingModeration")
			{
				return MessageTrackingEventDescription.PendingModeration;
			}
			// QueueRetry and QueueRetryNoRetryTime are distinct tokens. Because == compares whole
			// strings, the shorter token never captures the longer one, so the test order between
			// them does not matter.
			if (s == "QueueRetry")
			{
				return MessageTrackingEventDescription.QueueRetry;
			}
			if (s == "QueueRetryNoRetryTime")
			{
				return MessageTrackingEventDescription.QueueRetryNoRetryTime;
			}
			if (s == "Read")
			{
				return MessageTrackingEventDescription.Read;
			}
			if (s == "Resolved")
			{
				return MessageTrackingEventDescription.Resolved;
			}
			if (s == "RulesCc")
			{
				return MessageTrackingEventDescription.RulesCc;
			}
			if (s == "SmtpReceive")
			{
				return MessageTrackingEventDescription.SmtpReceive;
			}
			if (s == "SmtpSend")
			{
				return MessageTrackingEventDescription.SmtpSend;
			}
			// SmtpSendCrossForest and SmtpSendCrossSite are separate from "SmtpSend" tested above.
			// Each is matched only by its exact full text.
			if (s == "SmtpSendCrossForest")
			{
				return MessageTrackingEventDescription.SmtpSendCrossForest;
			}
			if (s == "SmtpSendCrossSite")
			{
				return MessageTrackingEventDescription.SmtpSendCrossSite;
			}
			if (s == "Submitted")
			{
				return MessageTrackingEventDescription.Submitted;
			}
			if (s == "TransferredToForeignOrg")
			{
				return MessageTrackingEventDescription.TransferredToForeignOrg;
			}
			if (s == "TransferredToLegacyExchangeServer")
			{
				return MessageTrackingEventDescription.TransferredToLegacyExchangeServer;
			}
			return MessageTrackingEventDescription.TransferredToPartnerOrg;
		}

		/// <summary>
		/// Formats a tracking event description, mirroring the parser above test for test.
		/// TransferredToPartnerOrg and any unlisted value reach the final return and give
		/// "TransferredToPartnerOrg", which the parser maps back to TransferredToPartnerOrg.
		/// </summary>
		internal static string ConvertMessageTrackingEventDescription(MessageTrackingEventDescription description)
		{
			if (description == MessageTrackingEventDescription.DelayedAfterTransferToPartnerOrg)
			{
				return "DelayedAfterTransferToPartnerOrg";
			}
			if (description == MessageTrackingEventDescription.Delivered)
			{
				return "Delivered";
			}
			if (description == MessageTrackingEventDescription.Expanded)
			{
				return "Expanded";
			}
			if (description == MessageTrackingEventDescription.FailedGeneral)
			{
				return "FailedGeneral";
			}
			if (description == MessageTrackingEventDescription.FailedModeration)
			{
				return "FailedModeration";
			}
			if (description == MessageTrackingEventDescription.FailedTransportRules)
			{
				return "FailedTransportRules";
			}
			if (description == MessageTrackingEventDescription.Forwarded)
			{
				return "Forwarded";
			}
			if (description == MessageTrackingEventDescription.MessageDefer)
			{
				return "MessageDefer";
			}
			if (description == MessageTrackingEventDescription.MovedToFolderByInboxRule)
			{
				return "MovedToFolderByInboxRule";
			}
			if (description == MessageTrackingEventDescription.NotRead)
			{
				return "NotRead";
			}
			if (description == MessageTrackingEventDescription.Pending)
			{
				return "Pending";
			}
			if (description == MessageTrackingEventDescription.PendingModeration)
			{
				return "PendingModeration";
			}
			if (description == MessageTrackingEventDescription.QueueRetry)
			{
				return "QueueRetry";
			}
			if (description == MessageTrackingEventDescription.QueueRetryNoRetryTime)
			{
				return "QueueRetryNoRetryTime";
			}
			if (description == MessageTrackingEventDescription.Read)
			{
				return "Read";
			}
			if (description == MessageTrackingEventDescription.Resolved)
			{
				return "Resolved";
			}
			if (description == MessageTrackingEventDescription.RulesCc)
			{
				return "RulesCc";
			}
			if (description == MessageTrackingEventDescription.SmtpReceive)
			{
				return "SmtpReceive";
			}
			if (description == MessageTrackingEventDescription.SmtpSend)
			{
				return "SmtpSend";
			}
			if (description == MessageTrackingEventDescription.SmtpSendCrossForest)
			{
				return "SmtpSendCrossForest";
			}
			if (description == MessageTrackingEventDescription.SmtpSendCrossSite)
			{
				return "SmtpSendCrossSite";
			}
			if (description == MessageTrackingEventDescription.Submitted)
			{
				return "Submitted";
			}
			if (description == MessageTrackingEventDescription.TransferredToForeignOrg)
			{
				return "TransferredToForeignOrg";
			}
			if (description == MessageTrackingEventDescription.TransferredToLegacyExchangeServer)
			{
				return "TransferredToLegacyExchangeServer";
			}
			return "TransferredToPartnerOrg";
		}

		/// <summary>
		/// Parses a distribution list member status. "Demoted", "Normal" and "Unrecognized" map to
		/// their members, and any other text gives None. "Unrecognized" is itself a token, so it is
		/// not what unknown input becomes.
		/// </summary>
		internal static DistributionListMemberStatus ConvertDistributionListMemberStatus(string s)
		{
			if (s == "Demoted")
			{
				return DistributionListMemberStatus.Demoted;
			}
			if (s == "Normal")
			{
				return DistributionListMemberStatus.Normal;
			}
			if (s == "Unrecognized")
			{
				return DistributionListMemberStatus.Unrecognized;
			}
			return DistributionListMemberStatus.None;
		}

		/// <summary>
		/// Formats a member status. None or an unlisted value gives an empty string, which the
		/// parser above maps back to None.
		/// </summary>
		internal static string ConvertDistributionListMemberStatus(DistributionListMemberStatus status)
		{
			if (status == DistributionListMemberStatus.Demoted)
			{
				return "Demoted";
			}
			if (status == DistributionListMemberStatus.Normal)
			{
				return "Normal";
			}
			if (status == DistributionListMemberStatus.Unrecognized)
			{
				return "Unrecognized";
			}
			return "";
		}

		/// <summary>
		/// Formats a reminder group. Only Calendar and Task have text, and anything else yields an
		/// empty string. For example, ReminderGroup.None gives "", and "" parses back to None in
		/// the overload below.
		/// </summary>
		internal static string ConvertReminderGroup(ReminderGroup reminderGroup)
		{
			if (reminderGroup == ReminderGroup.Calendar)
			{
				return "Calendar";
			}
			if (reminderGroup == ReminderGroup.Task)
			{
				return "Task";
			}
			return "";
		}

		/// <summary>
		/// Parses a reminder group. Text other than exactly "Calendar" or "Task", null included,
		/// gives ReminderGroup.None.
		/// </summary>
		internal static ReminderGroup ConvertReminderGroup(string s)
		{
			if (s == "Calendar")
			{
				return ReminderGroup.Calendar;
			}
			if (s == "Task")
			{
				return ReminderGroup.Task;
			}
			return ReminderGroup.None;
		}

		/// <summary>
		/// Formats a reminder type for All, Current and Old, and any other value gives an empty
		/// string. That empty string does not parse back to a separate value: the string overload
		/// below turns it into Old.
		/// </summary>
		internal static string ConvertReminderType(ReminderType reminderType)
		{
			if (reminderType == ReminderType.All)
			{
				return "All";
			}
			if (reminderType == ReminderType.Current)
			{
				return "Current";
			}
			if (reminderType == ReminderType.Old)
			{
				return "Old";
			}
			return "";
		}

		/// <summary>
		/// Parses a reminder type with only two tests. Old has no test of its own, so "Old", empty
		/// text, null and any unknown token all give ReminderType.Old.
		/// </summary>
		internal static ReminderType ConvertReminderType(string s)
		{
			if (s == "All")
			{
				return ReminderType.All;
			}
			if (s == "Current")
			{
				return ReminderType.Current;
			}
			return ReminderType.Old;
		}

		/// <summary>
		/// Formats a reminder action. Only Dismiss is tested, so Snooze and any other value give
		/// "Snooze".
		/// </summary>
		internal static string ConvertReminderActionType(ReminderActionType actionType)
		{
			if (actionType == ReminderActionType.Dismiss)
			{
				return "Dismiss";
			}
			return "Snooze";
		}

		/// <summary>
		/// Parses a reminder action. Only the exact text "Dismiss" gives Dismiss; everything else,
		/// including "dismiss" and null, gives Snooze.
		/// </summary>
		internal static ReminderActionType ConvertReminderActionType(string s)
		{
			if (s == "Dismiss")
			{
				return ReminderActionType.Dismiss;
			}
			return ReminderActionType.Snooze;
		}

		/// <summary>
		/// Parses a message tracking delivery status. Four tokens are tested, and Read has no test
		/// of its own. So "Read" and any unmatched text, null or empty included, give
		/// MessageTrackingDeliveryStatus.Read.
		/// </summary>
		internal static MessageTrackingDeliveryStatus ConvertMessageTrackingDeliveryStatus(string s)
		{
			if (s == "Unsuccessful")
			{
				return MessageTrackingDeliveryStatus.Unsuccessful;
			}
			if (s == "Pending")
			{
				return MessageTrackingDeliveryStatus.Pending;
			}
			if (s == "Delivered")
			{
				return MessageTrackingDeliveryStatus.Delivered;
			}
			if (s == "Transferred")
			{
				return MessageTrackingDeliveryStatus.Transferred;
			}
			return MessageTrackingDeliveryStatus.Read;
		}
	}
}
