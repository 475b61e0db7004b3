/*
 * Converts between enumeration values of the Exchange and Autodiscover types and their exact text
 * names: each Parse method turns text into a member, and each ToString overload turns a member
 * into text. Every parser compares with string ==, which is ordinal, case-sensitive and false for
 * null, so only an exact name matches; null, empty, differently cased or padded text gets the
 * method's fallback member instead of an exception. Every ToString switches on the value and ends
 * with a fixed fallback string, which also covers values outside the listed cases, such as
 * undefined numeric casts. The methods are static, share no state and need no call order. Most
 * pairs mirror each other, so a written name reads back as the same member; the exceptions are
 * noted at the methods.
 */
using System;
using System.Collections.Generic;

namespace Independentsoft.Exchange
{
	public partial class EnumUtil
	{
		#region Methods

		/// <summary>
		/// Renders a MessageTrackingDeliveryStatus as its name. Only four members are listed, and
		/// any other value, including an undefined numeric cast, yields "Failed".
		/// </summary>
		internal static string ToString( MessageTrackingDeliveryStatus enumeration )
		{
			switch ( enumeration )
			{
				case MessageTrackingDeliveryStatus.None:
					return "None";
				case MessageTrackingDeliveryStatus.Pending:
					return "Pending";
				case MessageTrackingDeliveryStatus.Delivered:
					return "Delivered";
				case MessageTrackingDeliveryStatus.Transferred:
					return "Transferred";
			}

			return "Failed";
		}

		/// <summary>
		/// Uses nested if/else rather than an else-if chain, with the same effect: the first exact,
		/// case-sensitive match wins. Anything else, such as "All", "id" or null, gives All.
		/// </summary>
		internal static UserConfigurationProperty ParseUserConfigurationProperty( string text )
		{
			if ( text == "Id" )
			{
				return UserConfigurationProperty.Id;
			}
			else
			{
				if ( text == "Dictionary" )
				{
					return UserConfigurationProperty.Dictionary;
				}
				else
				{
					if ( text == "XmlData" )
					{
						return UserConfigurationProperty.XmlData;
					}
					else
					{
						if ( text == "BinaryData" )
						{
							return UserConfigurationProperty.BinaryData;
						}
						else
						{
							// All has no test of its own and is reached as the fallback, so the
							// "All" written by ToString reads back correctly.
							return UserConfigurationProperty.All;
						}
					}
				}
			}
		}

		/// <summary>
		/// Inverse of ParseUserConfigurationProperty: the four listed members get their names, and
		/// All or any unlisted value becomes "All", which parses back to All.
		/// </summary>
		internal static string ToString( UserConfigurationProperty enumeration )
		{
			switch ( enumeration )
			{
				case UserConfigurationProperty.Id:
					return "Id";
				case UserConfigurationProperty.Dictionary:
					return "Dictionary";
				case UserConfigurationProperty.XmlData:
					return "XmlData";
				case UserConfigurationProperty.BinaryData:
					return "BinaryData";
			}

			return "All";
		}

		/// <summary>
		/// Only "Organization" and "Forest" are tested, so "Site" and all unmatched text, for
		/// example "site" or "", give Site.
		/// </summary>
		internal static MessageTrackingScope ParseMessageTrackingScope( string text )
		{
			if ( text == "Organization" )
			{
				return MessageTrackingScope.Organization;
			}
			else if ( text == "Forest" )
			{
				return MessageTrackingScope.Forest;
			}

			return MessageTrackingScope.Site;
		}

		/// <summary>
		/// Site has no case and comes from the fallback, which keeps the round trip with
		/// ParseMessageTrackingScope intact.
		/// </summary>
		internal static string ToString( MessageTrackingScope enumeration )
		{
			switch ( enumeration )
			{
				case MessageTrackingScope.Organization:
					return "Organization";
				case MessageTrackingScope.Forest:
					return "Forest";
			}

			return "Site";
		}

		/// <summary>
		/// "SendToNone" is not checked explicitly and arrives through the fallback, as does any
		/// unrecognised text. The comparisons are whole-string, so the "SendToAll" test cannot
		/// catch "SendToAllAndSaveCopy".
		/// </summary>
		internal static SendMeetingInvitations ParseSendMeetingInvitations( string text )
		{
			if ( text == "SendToAll" )
			{
				return SendMeetingInvitations.SendToAll;
			}
			else if ( text == "SendToAllAndSaveCopy" )
			{
				return SendMeetingInvitations.SendToAllAndSaveCopy;
			}

			return SendMeetingInvitations.SendToNone;
		}

		/// <summary>
		/// Mirror of the parser above: any value other than the two listed members is written as
		/// "SendToNone".
		/// </summary>
		internal static string ToString( SendMeetingInvitations enumeration )
		{
			switch ( enumeration )
			{
				case SendMeetingInvitations.SendToAll:
					return "SendToAll";
				case SendMeetingInvitations.SendToAllAndSaveCopy:
					return "SendToAllAndSaveCopy";
			}

			return "SendToNone";
		}

		/// <summary>
		/// Only the exact text "SpecifiedOccurrenceOnly" selects that member. Everything else,
		/// including "AllOccurrences" and null, yields AllOccurrences.
		/// </summary>
		internal static AffectedTaskOccurrences ParseAffectedTaskOccurrences( string text )
		{
			if ( text == "SpecifiedOccurrenceOnly" )
			{
				return AffectedTaskOccurrences.SpecifiedOccurrenceOnly;
			}

			return AffectedTaskOccurrences.AllOccurrences;
		}

		/// <summary>
		/// The switch has a single case, so every other value, valid or not, is written as
		/// "AllOccurrences".
		/// </summary>
		internal static string ToString( AffectedTaskOccurrences enumeration )
		{
			switch ( enumeration )
			{
				case AffectedTaskOccurrences.SpecifiedOccurrenceOnly:
					return "SpecifiedOccurrenceOnly";
			}

			return "AllOccurrences";
		}

		/// <summary>
		/// Tests nine type names in order and returns ByteArray for anything else, so "ByteArray"
		/// itself, a misspelt name or null all produce ByteArray. For example, "Integer32" matches
		/// the fifth test, while "Int32" matches none and becomes ByteArray.
		/// </summary>
		internal static UserConfigurationDictionaryObjectType ParseUserConfigurationDictionaryObjectType( string text )
		{
			if ( text == "DateTime" )
			{
				return UserConfigurationDictionaryObjectType.DateTime;
			}
			else if ( text == "Boolean" )
			{
				return UserConfigurationDictionaryObjectType.Boolean;
			}
			else if ( text == "Byte" )
			{
				return UserConfigurationDictionaryObjectType.Byte;
			}
			else if ( text == "String" )
			{
				return UserConfigurationDictionaryObjectType.String;
			}
			else if ( text == "Integer32" )
			{
				return UserConfigurationDictionaryObjectType.Integer32;
			}
			else if ( text == "UnsignedInteger32" )
			{
				return UserConfigurationDictionaryObjectType.UnsignedInteger32;
			}
			else if ( text == "Integer64" )
			{
				return UserConfigurationDictionaryObjectType.Integer64;
			}
			else if ( text == "UnsignedInteger64" )
			{
				return UserConfigurationDictionaryObjectType.UnsignedInteger64;
			}
			else if ( text == "StringArray" )
			{
				// "StringArray" and "String" are separate exact comparisons, so the order of the
				// tests does not decide which one matches.
				return UserConfigurationDictionaryObjectType.StringArray;
			}

			return UserConfigurationDictionaryObjectType.ByteArray;
		}

		/// <summary>
		/// ByteArray has no case and comes from the fallback, which
		/// ParseUserConfigurationDictionaryObjectType maps back to ByteArray.
		/// </summary>
		internal static string ToString( UserConfigurationDictionaryObjectType enumeration )
		{
			switch ( enumeration )
			{
				case UserConfigurationDictionaryObjectType.DateTime:
					return "DateTime";
				case UserConfigurationDictionaryObjectType.Boolean:
					return "Boolean";
				case UserConfigurationDictionaryObjectType.Byte:
					return "Byte";
				case UserConfigurationDictionaryObjectType.String:
					return "String";
				case UserConfigurationDictionaryObjectType.Integer32:
					return "Integer32";
				case UserConfigurationDictionaryObjectType.UnsignedInteger32:
					return "UnsignedInteger32";
				case UserConfigurationDictionaryObjectType.Integer64:
					return "Integer64";
				case UserConfigurationDictionaryObjectType.UnsignedInteger64:
					return "UnsignedInteger64";
				case UserConfigurationDictionaryObjectType.StringArray:
					return "StringArray";
			}

			return "ByteArray";
		}

		/// <summary>
		/// "ProtectionRules" and any unmatched text resolve to ProtectionRules.
		/// </summary>
		internal static ServiceConfigurationType ParseServiceConfigurationType( string text )
		{
			if ( text == "MailTips" )
			{
				return ServiceConfigurationType.MailTips;
			}
			else if ( text == "UnifiedMessagingConfiguration" )
			{
				return ServiceConfigurationType.UnifiedMessagingConfiguration;
			}

			return ServiceConfigurationType.ProtectionRules;
		}

		/// <summary>
		/// Falls back to "ProtectionRules", both for that member and for any value not listed.
		/// </summary>
		internal static string ToString( ServiceConfigurationType enumeration )
		{
			switch ( enumeration )
			{
				case ServiceConfigurationType.MailTips:
					return "MailTips";
				case ServiceConfigurationType.UnifiedMessagingConfiguration:
					return "UnifiedMessagingConfiguration";
			}

			return "ProtectionRules";
		}

		/// <summary>
		/// Only OK has its own case; Closed and any other value are written as "Closed".
		/// </summary>
		internal static string ToString( ConnectionStatus enumeration )
		{
			switch ( enumeration )
			{
				case ConnectionStatus.OK:
					return "OK";
			}

			return "Closed";
		}

		/// <summary>
		/// Only the exact text "OK" gives OK. "Closed", "ok", empty text and null all give Closed.
		/// </summary>
		internal static ConnectionStatus ParseConnectionStatus( string text )
		{
			if ( text == "OK" )
			{
				return ConnectionStatus.OK;
			}

			return ConnectionStatus.Closed;
		}

		/// <summary>
		/// "Exchange" and "ExchangeProxy" are compared as whole strings, so "ExchangeProxy" is
		/// never taken as "Exchange". Everything else, including "Web", maps to Web.
		/// </summary>
		internal static Autodiscover.ProtocolType ParseProtocolType( string text )
		{
			if ( text == "Exchange" )
			{
				return Autodiscover.ProtocolType.Exchange;
			}
			else if ( text == "ExchangeProxy" )
			{
				return Autodiscover.ProtocolType.ExchangeProxy;
			}

			return Autodiscover.ProtocolType.Web;
		}

		/// <summary>
		/// Inverse of ParseProtocolType: Web and any unlisted value are written as "Web".
		/// </summary>
		internal static string ToString( Autodiscover.ProtocolType enumeration )
		{
			switch ( enumeration )
			{
				case Autodiscover.ProtocolType.Exchange:
					return "Exchange";
				case Autodiscover.ProtocolType.ExchangeProxy:
					return "ExchangeProxy";
			}

			return "Web";
		}

		/// <summary>
		/// Checks five package names in turn and yields None for unmatched text. "KerberosNtlm" is
		/// its own literal, so it does not collide with "Kerberos" or "Ntlm".
		/// </summary>
		internal static Autodiscover.AuthenticationPackage ParseAuthenticationPackage( string text )
		{
			if ( text == "Basic" )
			{
				return Autodiscover.AuthenticationPackage.Basic;
			}
			else if ( text == "Kerberos" )
			{
				return Autodiscover.AuthenticationPackage.Kerberos;
			}
			else if ( text == "KerberosNtlm" )
			{
				return Autodiscover.AuthenticationPackage.KerberosNtlm;
			}
			else if ( text == "Ntlm" )
			{
				return Autodiscover.AuthenticationPackage.Ntlm;
			}
			else if ( text == "Certificate" )
			{
				return Autodiscover.AuthenticationPackage.Certificate;
			}

			// None is the fallback, so the text "None" and any unknown package both land here.
			return Autodiscover.AuthenticationPackage.None;
		}

		/// <summary>
		/// None and any unlisted value produce "None", which ParseAuthenticationPackage turns back
		/// into None.
		/// </summary>
		internal static string ToString( Autodiscover.AuthenticationPackage enumeration )
		{
			switch ( enumeration )
			{
				case Autodiscover.AuthenticationPackage.Basic:
					return "Basic";
				case Autodiscover.AuthenticationPackage.Kerberos:
					return "Kerberos";
				case Autodiscover.AuthenticationPackage.KerberosNtlm:
					return "KerberosNtlm";
				case Autodiscover.AuthenticationPackage.Ntlm:
					return "Ntlm";
				case Autodiscover.AuthenticationPackage.Certificate:
					return "Certificate";
			}

			return "None";
		}

		/// <summary>
		/// Follows the same pattern as ParseAuthenticationPackage. "Basic" and "Ntlm" appear in
		/// both parsers, and each parser returns the member of its own enumeration.
		/// </summary>
		internal static Autodiscover.AuthenticationMethod ParseAuthenticationMethod( string text )
		{
			if ( text == "Basic" )
			{
				return Autodiscover.AuthenticationMethod.Basic;
			}
			else if ( text == "Digest" )
			{
				return Autodiscover.AuthenticationMethod.Digest;
			}
			else if ( text == "Fba" )
			{
				return Autodiscover.AuthenticationMethod.Fba;
			}
			else if ( text == "Ntlm" )
			{
				return Autodiscover.AuthenticationMethod.Ntlm;
			}
			else if ( text == "WindowsIntegrated" )
			{
				return Autodiscover.AuthenticationMethod.WindowsIntegrated;
			}

			return Autodiscover.AuthenticationMethod.None;
		}

		/// <summary>
		/// None and any unlisted value are written as "None".
		/// </summary>
		internal static string ToString( Autodiscover.AuthenticationMethod enumeration )
		{
			switch ( enumeration )
			{
				case Autodiscover.AuthenticationMethod.Basic:
					return "Basic";
				case Autodiscover.AuthenticationMethod.Digest:
					return "Digest";
				case Autodiscover.AuthenticationMethod.Fba:
					return "Fba";
				case Autodiscover.AuthenticationMethod.Ntlm:
					return "Ntlm";
				case Autodiscover.AuthenticationMethod.WindowsIntegrated:
					return "WindowsIntegrated";
			}

			return "None";
		}

		/// <summary>
		/// Has five outcomes. SendToNone is reached only as the fallback, for example for
		/// "SendToNone", "SendToall" (wrong case) or null.
		/// </summary>
		internal static SendMeetingOption ParseSendMeetingOption( string text )
		{
			if ( text == "SendToAll" )
			{
				return SendMeetingOption.SendToAll;
			}
			else if ( text == "SendToChanged" )
			{
				return SendMeetingOption.SendToChanged;
			}
			else if ( text == "SendToAllAndSaveCopy" )
			{
				return SendMeetingOption.SendToAllAndSaveCopy;
			}
			else if ( text == "SendToChangedAndSaveCopy" )
			{
				return SendMeetingOption.SendToChangedAndSaveCopy;
			}

			return SendMeetingOption.SendToNone;
		}

		/// <summary>
		/// Mirror of ParseSendMeetingOption: unlisted values are written as "SendToNone".
		/// </summary>
		internal static string ToString( SendMeetingOption enumeration )
		{
			switch ( enumeration )
			{
				case SendMeetingOption.SendToAll:
					return "SendToAll";
				case SendMeetingOption.SendToChanged:
					return "SendToChanged";
				case SendMeetingOption.SendToAllAndSaveCopy:
					return "SendToAllAndSaveCopy";
				case SendMeetingOption.SendToChangedAndSaveCopy:
					return "SendToChangedAndSaveCopy";
			}

			return "SendToNone";
		}

		/// <summary>
		/// Only two codes are tested; "SystemPolicyBlocksSharingWithThisRecipient" and any other
		/// text map to that third member.
		/// </summary>
		internal static InvalidRecipientResponseCode ParseInvalidRecipientResponseCode( string text )
		{
			if ( text == "CannotObtainTokenFromSTS" )
			{
				return InvalidRecipientResponseCode.CannotObtainTokenFromSTS;
			}
			else if ( text == "RecipientOrganizationNotFederated" )
			{
				return InvalidRecipientResponseCode.RecipientOrganizationNotFederated;
			}

			return InvalidRecipientResponseCode.SystemPolicyBlocksSharingWithThisRecipient;
		}

		/// <summary>
		/// The third code has no case and comes from the fallback string.
		/// </summary>
		internal static string ToString( InvalidRecipientResponseCode enumeration )
		{
			switch ( enumeration )
			{
				case InvalidRecipientResponseCode.CannotObtainTokenFromSTS:
					return "CannotObtainTokenFromSTS";
				case InvalidRecipientResponseCode.RecipientOrganizationNotFederated:
					return "RecipientOrganizationNotFederated";
			}

			return "SystemPolicyBlocksSharingWithThisRecipient";
		}

		/// <summary>
		/// "SaveOnly" has no explicit test and, like unknown text, returns SaveOnly.
		/// </summary>
		internal static MessageDisposition ParseMessageDisposition( string text )
		{
			if ( text == "SendAndSaveCopy" )
			{
				return MessageDisposition.SendAndSaveCopy;
			}
			else if ( text == "SendOnly" )
			{
				return MessageDisposition.SendOnly;
			}

			return MessageDisposition.SaveOnly;
		}

		/// <summary>
		/// SaveOnly and any unlisted value give "SaveOnly".
		/// </summary>
		internal static string ToString( MessageDisposition enumeration )
		{
			switch ( enumeration )
			{
				case MessageDisposition.SendAndSaveCopy:
					return "SendAndSaveCopy";
				case MessageDisposition.SendOnly:
					return "SendOnly";
			}

			return "SaveOnly";
		}

		/// <summary>
		/// "ActiveDirectoryContacts" and "ContactsActiveDirectory" differ only in word order and
		/// map to different members. Unmatched text gives None.
		/// </summary>
		internal static ResolveNamesSearchScope ParseResolveNamesSearchScope( string text )
		{
			if ( text == "ActiveDirectory" )
			{
				return ResolveNamesSearchScope.ActiveDirectory;
			}
			else if ( text == "ActiveDirectoryContacts" )
			{
				return ResolveNamesSearchScope.ActiveDirectoryContacts;
			}
			else if ( text == "Contacts" )
			{
				return ResolveNamesSearchScope.Contacts;
			}
			else if ( text == "ContactsActiveDirectory" )
			{
				return ResolveNamesSearchScope.ContactsActiveDirectory;
			}

			// The fallback covers "None", empty text and null.
			return ResolveNamesSearchScope.None;
		}

		/// <summary>
		/// None and unlisted values are written as "None".
		/// </summary>
		internal static string ToString( ResolveNamesSearchScope enumeration )
		{
			switch ( enumeration )
			{
				case ResolveNamesSearchScope.ActiveDirectory:
					return "ActiveDirectory";
				case ResolveNamesSearchScope.ActiveDirectoryContacts:
					return "ActiveDirectoryContacts";
				case ResolveNamesSearchScope.Contacts:
					return "Contacts";
				case ResolveNamesSearchScope.ContactsActiveDirectory:
					return "ContactsActiveDirectory";
			}

			return "None";
		}

		/// <summary>
		/// Only the exact text "OK" gives OK; everything else, including "Unsubscribe", gives
		/// Unsubscribe.
		/// </summary>
		internal static SubscriptionStatus ParseSubscriptionStatus( string text )
		{
			if ( text == "OK" )
			{
				return SubscriptionStatus.OK;
			}

			return SubscriptionStatus.Unsubscribe;
		}

		/// <summary>
		/// Only OK is listed, so every other value is written as "Unsubscribe".
		/// </summary>
		internal static string ToString( SubscriptionStatus enumeration )
		{
			switch ( enumeration )
			{
				case SubscriptionStatus.OK:
					return "OK";
			}

			return "Unsubscribe";
		}

		/// <summary>
		/// None and unlisted values become "None", which ParseSyncItemsScope reads back as None.
		/// </summary>
		internal static string ToString( SyncItemsScope enumeration )
		{
			switch ( enumeration )
			{
				case SyncItemsScope.NormalItems:
					return "NormalItems";
				case SyncItemsScope.NormalAndAssociatedItems:
					return "NormalAndAssociatedItems";
			}

			return "None";
		}

		/// <summary>
		/// "NormalAndAssociatedItems" is a whole-string comparison and is not confused with
		/// "NormalItems". Unmatched text yields None.
		/// </summary>
		internal static SyncItemsScope ParseSyncItemsScope( string text )
		{
			if ( text == "NormalItems" )
			{
				return SyncItemsScope.NormalItems;
			}
			else if ( text == "NormalAndAssociatedItems" )
			{
				return SyncItemsScope.NormalAndAssociatedItems;
			}

			return SyncItemsScope.None;
		}

		/// <summary>
		/// Eight sizes are listed. HR648x648, and any value outside those eight such as an
		/// undefined numeric cast, come out as "HR648x648".
		/// </summary>
		internal static string ToString( UserPhotoSizeType enumeration )
		{
			switch ( enumeration )
			{
				case UserPhotoSizeType.HR48x48:
					return "HR48x48";
				case UserPhotoSizeType.HR64x64:
					return "HR64x64";
				case UserPhotoSizeType.HR96x96:
					return "HR96x96";
				case UserPhotoSizeType.HR120x120:
					return "HR120x120";
				case UserPhotoSizeType.HR240x240:
					return "HR240x240";
				case UserPhotoSizeType.HR360x360:
					return "HR360x360";
				case UserPhotoSizeType.HR432x432:
					return "HR432x432";
				case UserPhotoSizeType.HR504x504:
					return "HR504x504";
			}

			return "HR648x648";
		}

		/// <summary>
		/// HR648x648 has no test of its own and is the fallback, so unknown text such as
		/// "HR100x100", or null, yields HR648x648 rather than an error.
		/// </summary>
		internal static UserPhotoSizeType ParseUserPhotoSizeType( string text )
		{
			if ( text == "HR48x48" )
			{
				return UserPhotoSizeType.HR48x48;
			}
			else if ( text == "HR64x64" )
			{
				return UserPhotoSizeType.HR64x64;
			}
			else if ( text == "HR96x96" )
			{
				return UserPhotoSizeType.HR96x96;
			}
			else if ( text == "HR120x120" )
			{
				return UserPhotoSizeType.HR120x120;
			}
			else if ( text == "HR240x240" )
			{
				return UserPhotoSizeType.HR240x240;
			}
			else if ( text == "HR360x360" )
			{
				return UserPhotoSizeType.HR360x360;
			}
			else if ( text == "HR432x432" )
			{
				return UserPhotoSizeType.HR432x432;
			}
			else if ( text == "HR504x504" )
			{
				return UserPhotoSizeType.HR504x504;
			}

			return UserPhotoSizeType.HR648x648;
		}

		/// <summary>
		/// "AutoResolve" and unmatched text map to AutoResolve.
		/// </summary>
		internal static ConflictResolution ParseConflictResolution( string text )
		{
			if ( text == "AlwaysOverwrite" )
			{
				return ConflictResolution.AlwaysOverwrite;
			}
			else if ( text == "NeverOverwrite" )
			{
				return ConflictResolution.NeverOverwrite;
			}

			return ConflictResolution.AutoResolve;
		}

		/// <summary>
		/// AutoResolve and unlisted values give "AutoResolve".
		/// </summary>
		internal static string ToString( ConflictResolution enumeration )
		{
			switch ( enumeration )
			{
				case ConflictResolution.AlwaysOverwrite:
					return "AlwaysOverwrite";
				case ConflictResolution.NeverOverwrite:
					return "NeverOverwrite";
			}

			return "AutoResolve";
		}

		/// <summary>
		/// Tests nine names and uses TotalMemberCount as the fallback. Each name is one literal, so
		/// text holding several names, such as "All CustomMailTip", matches nothing and becomes
		/// TotalMemberCount.
		/// </summary>
		internal static MailTipType ParseMailTipType( string text )
		{
			if ( text == "All" )
			{
				return MailTipType.All;
			}
			else if ( text == "CustomMailTip" )
			{
				return MailTipType.CustomMailTip;
			}
			else if ( text == "DeliveryRestriction" )
			{
				return MailTipType.DeliveryRestriction;
			}
			else if ( text == "ExternalMemberCount" )
			{
				return MailTipType.ExternalMemberCount;
			}
			else if ( text == "InvalidRecipient" )
			{
				return MailTipType.InvalidRecipient;
			}
			else if ( text == "MailboxFullStatus" )
			{
				return MailTipType.MailboxFullStatus;
			}
			else if ( text == "MaxMessageSize" )
			{
				return MailTipType.MaxMessageSize;
			}
			else if ( text == "ModerationStatus" )
			{
				return MailTipType.ModerationStatus;
			}
			else if ( text == "OutOfOfficeMessage" )
			{
				return MailTipType.OutOfOfficeMessage;
			}

			return MailTipType.TotalMemberCount;
		}

		/// <summary>
		/// Writes one name per value. Any value not equal to a listed member, including an
		/// undefined numeric cast, is written as "TotalMemberCount".
		/// </summary>
		internal static string ToString( MailTipType enumeration )
		{
			switch ( enumeration )
			{
				case MailTipType.All:
					return "All";
				case MailTipType.CustomMailTip:
					return "CustomMailTip";
				case MailTipType.DeliveryRestriction:
					return "DeliveryRestriction";
				case MailTipType.ExternalMemberCount:
					return "ExternalMemberCount";
				case MailTipType.InvalidRecipient:
					return "InvalidRecipient";
				case MailTipType.MailboxFullStatus:
					return "MailboxFullStatus";
				case MailTipType.MaxMessageSize:
					return "MaxMessageSize";
				case MailTipType.ModerationStatus:
					return "ModerationStatus";
				case MailTipType.OutOfOfficeMessage:
					return "OutOfOfficeMessage";
			}

			return "TotalMemberCount";
		}

		/// <summary>
		/// Room is the fallback, both for "Room" and for all unmatched text.
		/// </summary>
		internal static MeetingAttendeeType ParseMeetingAttendeeType( string text )
		{
			if ( text == "Optional" )
			{
				return MeetingAttendeeType.Optional;
			}
			else if ( text == "Organizer" )
			{
				return MeetingAttendeeType.Organizer;
			}
			else if ( text == "Required" )
			{
				return MeetingAttendeeType.Required;
			}
			else if ( text == "Resource" )
			{
				return MeetingAttendeeType.Resource;
			}

			return MeetingAttendeeType.Room;
		}

		/// <summary>
		/// Room and unlisted values give "Room".
		/// </summary>
		internal static string ToString( MeetingAttendeeType enumeration )
		{
			switch ( enumeration )
			{
				case MeetingAttendeeType.Optional:
					return "Optional";
				case MeetingAttendeeType.Organizer:
					return "Organizer";
				case MeetingAttendeeType.Required:
					return "Required";
				case MeetingAttendeeType.Resource:
					return "Resource";
			}

			return "Room";
		}

		/// <summary>
		/// Eleven members are listed; None and anything else give "None".
		/// </summary>
		internal static string ToString( ViewFilter enumeration )
		{
			switch ( enumeration )
			{
				case ViewFilter.All:
					return "All";
				case ViewFilter.Flagged:
					return "Flagged";
				case ViewFilter.HasAttachment:
					return "HasAttachment";
				case ViewFilter.Suggestions:
					return "Suggestions";
				case ViewFilter.SuggestionsDelete:
					return "SuggestionsDelete";
				case ViewFilter.SuggestionsRespond:
					return "SuggestionsRespond";
				case ViewFilter.TaskActive:
					return "TaskActive";
				case ViewFilter.TaskCompleted:
					return "TaskCompleted";
				case ViewFilter.TaskOverdue:
					return "TaskOverdue";
				case ViewFilter.ToOrCcMe:
					return "ToOrCcMe";
				case ViewFilter.Unread:
					return "Unread";
			}

			return "None";
		}

		/// <summary>
		/// Tests the same eleven names that ToString lists. "SuggestionsDelete" and
		/// "SuggestionsRespond" are exact strings distinct from "Suggestions". Unmatched text gives
		/// None.
		/// </summary>
		internal static ViewFilter ParseViewFilter( string text )
		{
			if ( text == "All" )
			{
				return ViewFilter.All;
			}
			else if ( text == "Flagged" )
			{
				return ViewFilter.Flagged;
			}
			else if ( text == "HasAttachment" )
			{
				return ViewFilter.HasAttachment;
			}
			else if ( text == "Suggestions" )
			{
				return ViewFilter.Suggestions;
			}
			else if ( text == "SuggestionsDelete" )
			{
				return ViewFilter.SuggestionsDelete;
			}
			else if ( text == "SuggestionsRespond" )
			{
				return ViewFilter.SuggestionsRespond;
			}
			else if ( text == "TaskActive" )
			{
				return ViewFilter.TaskActive;
			}
			else if ( text == "TaskCompleted" )
			{
				return ViewFilter.TaskCompleted;
			}
			else if ( text == "TaskOverdue" )
			{
				return ViewFilter.TaskOverdue;
			}
			else if ( text == "ToOrCcMe" )
			{
				return ViewFilter.ToOrCcMe;
			}
			else if ( text == "Unread" )
			{
				return ViewFilter.Unread;
			}

			return ViewFilter.None;
		}

		/// <summary>
		/// The four listed names match exactly. Anything else, including "None", null or "single",
		/// yields None.
		/// </summary>
		internal static InstanceType ParseInstanceType( string text )
		{
			if ( text == "Exception" )
			{
				return InstanceType.Exception;
			}
			else if ( text == "Occurrence" )
			{
				return InstanceType.Occurrence;
			}
			else if ( text == "RecurringMaster" )
			{
				return InstanceType.RecurringMaster;
			}
			else if ( text == "Single" )
			{
				return InstanceType.Single;
			}

			return InstanceType.None;
		}

		/// <summary>
		/// None and unlisted values give "None".
		/// </summary>
		internal static string ToString( InstanceType enumeration )
		{
			switch ( enumeration )
			{
				case InstanceType.Exception:
					return "Exception";
				case InstanceType.Occurrence:
					return "Occurrence";
				case InstanceType.RecurringMaster:
					return "RecurringMaster";
				case InstanceType.Single:
					return "Single";
			}

			return "None";
		}

		/// <summary>
		/// Accepts only "Complete" and "Marked". Everything else, including the "NotFlagged"
		/// written by ToString and the "Flagged" accepted by ParseFlagStatus2, becomes None.
		/// </summary>
		internal static FlagStatus ParseFlagStatus( string text )
		{
			if ( text == "Complete" )
			{
				return FlagStatus.Complete;
			}
			else if ( text == "Marked" )
			{
				return FlagStatus.Marked;
			}

			return FlagStatus.None;
		}

		/// <summary>
		/// Writes None and any unlisted value as "NotFlagged" rather than "None". ParseFlagStatus
		/// maps unknown text to None, so that text still reads back as None.
		/// </summary>
		internal static string ToString( FlagStatus enumeration )
		{
			switch ( enumeration )
			{
				case FlagStatus.Complete:
					return "Complete";
				case FlagStatus.Marked:
					return "Marked";
			}

			return "NotFlagged";
		}

		/// <summary>
		/// Second text form of FlagStatus: "Flagged" is read as Marked, and "Marked" is not
		/// accepted here, giving None. Pair this with ToString2, because ToString followed by this
		/// parser turns Marked into "Marked" and then into None.
		/// </summary>
		internal static FlagStatus ParseFlagStatus2( string text )
		{
			if ( text == "Complete" )
			{
				return FlagStatus.Complete;
			}
			else if ( text == "Flagged" )
			{
				return FlagStatus.Marked;
			}

			return FlagStatus.None;
		}

		/// <summary>
		/// Writes Marked as "Flagged" and None as "NotFlagged", matching ParseFlagStatus2, so
		/// Complete, Marked and None each read back unchanged.
		/// </summary>
		internal static string ToString2( FlagStatus enumeration )
		{
			switch ( enumeration )
			{
				case FlagStatus.Complete:
					return "Complete";
				case FlagStatus.Marked:
					return "Flagged";
			}

			return "NotFlagged";
		}

		/// <summary>
		/// Accepts six colour names. "NotFlagged", which ToString writes for None, and any other
		/// text give None.
		/// </summary>
		internal static FlagIcon ParseFlagIcon( string text )
		{
			if ( text == "Purple" )
			{
				return FlagIcon.Purple;
			}
			else if ( text == "Orange" )
			{
				return FlagIcon.Orange;
			}
			else if ( text == "Green" )
			{
				return FlagIcon.Green;
			}
			else if ( text == "Yellow" )
			{
				return FlagIcon.Yellow;
			}
			else if ( text == "Blue" )
			{
				return FlagIcon.Blue;
			}
			else if ( text == "Red" )
			{
				return FlagIcon.Red;
			}

			return FlagIcon.None;
		}

		/// <summary>
		/// None and unlisted values are written as "NotFlagged", not "None", and ParseFlagIcon
		/// reads that back as None.
		/// </summary>
		internal static string ToString( FlagIcon enumeration )
		{
			switch ( enumeration )
			{
				case FlagIcon.Purple:
					return "Purple";
				case FlagIcon.Orange:
					return "Orange";
				case FlagIcon.Green:
					return "Green";
				case FlagIcon.Yellow:
					return "Yellow";
				case FlagIcon.Blue:
					return "Blue";
				case FlagIcon.Red:
					return "Red";
			}

			return "NotFlagged";
		}

		/// <summary>
		/// Only the exact text "CallerIdentity" gives CallerIdentity; "ExtensionCallback" and all
		/// other text give ExtensionCallback.
		/// </summary>
		internal static ClientAccessTokenType ParseClientAccessTokenType( string text )
		{
			if ( text == "CallerIdentity" )
			{
				return ClientAccessTokenType.CallerIdentity;
			}

			return ClientAccessTokenType.ExtensionCallback;
		}

		/// <summary>
		/// Only CallerIdentity is listed, so every other value is written as "ExtensionCallback".
		/// </summary>
		internal static string ToString( ClientAccessTokenType enumeration )
		{
			switch ( enumeration )
			{
				case ClientAccessTokenType.CallerIdentity:
					return "CallerIdentity";
			}

			return "ExtensionCallback";
		}

		/// <summary>
		/// Returns Deep only for the exact text "Deep"; "deep", "Shallow" and null give Shallow.
		/// </summary>
		internal static SearchFolderTraversal ParseSearchFolderTraversal( string text )
		{
			if ( text == "Deep" )
			{
				return SearchFolderTraversal.Deep;
			}

			return SearchFolderTraversal.Shallow;
		}

		/// <summary>
		/// Writes "Deep" for Deep and "Shallow" for every other value.
		/// </summary>
		internal static string ToString( SearchFolderTraversal enumeration )
		{
			switch ( enumeration )
			{
				case SearchFolderTraversal.Deep:
					return "Deep";
			}

			return "Shallow";
		}

		/// <summary>
		/// Applies the same two-way rule as ParseSearchFolderTraversal, here for
		/// ConversationQueryTraversal.
		/// </summary>
		internal static ConversationQueryTraversal ParseConversationQueryTraversal( string text )
		{
			if ( text == "Deep" )
			{
				return ConversationQueryTraversal.Deep;
			}

			return ConversationQueryTraversal.Shallow;
		}

		/// <summary>
		/// Deep is written as "Deep"; Shallow and any other value are written as "Shallow".
		/// </summary>
		internal static string ToString( ConversationQueryTraversal enumeration )
		{
			switch ( enumeration )
			{
				case ConversationQueryTraversal.Deep:
					return "Deep";
			}

			return "Shallow";
		}

		/// <summary>
		/// The three names are compared whole, so "DelegatesAndSendInformationToMe" does not match
		/// "DelegatesAndMe". Anything else gives None.
		/// </summary>
		internal static DeliverMeetingRequests ParseDeliverMeetingRequests( string text )
		{
			if ( text == "DelegatesAndMe" )
			{
				return DeliverMeetingRequests.DelegatesAndMe;
			}
			else if ( text == "DelegatesAndSendInformationToMe" )
			{
				return DeliverMeetingRequests.DelegatesAndSendInformationToMe;
			}
			else if ( text == "DelegatesOnly" )
			{
				return DeliverMeetingRequests.DelegatesOnly;
			}

			return DeliverMeetingRequests.None;
		}

		/// <summary>
		/// None and unlisted values give "None".
		/// </summary>
		internal static string ToString( DeliverMeetingRequests enumeration )
		{
			switch ( enumeration )
			{
				case DeliverMeetingRequests.DelegatesAndMe:
					return "DelegatesAndMe";
				case DeliverMeetingRequests.DelegatesAndSendInformationToMe:
					return "DelegatesAndSendInformationToMe";
				case DeliverMeetingRequests.DelegatesOnly:
					return "DelegatesOnly";
			}

			return "None";
		}

		/// <summary>
		/// Unlike the folder and search traversals, the fallback here is Associated, not Shallow,
		/// so "Deep" or misspelt text yields Associated.
		/// </summary>
		internal static ItemQueryTraversal ParseItemQueryTraversal( string text )
		{
			if ( text == "SoftDeleted" )
			{
				return ItemQueryTraversal.SoftDeleted;
			}
			else if ( text == "Shallow" )
			{
				return ItemQueryTraversal.Shallow;
			}

			return ItemQueryTraversal.Associated;
		}

		/// <summary>
		/// Associated and unlisted values give "Associated".
		/// </summary>
		internal static string ToString( ItemQueryTraversal enumeration )
		{
			switch ( enumeration )
			{
				case ItemQueryTraversal.SoftDeleted:
					return "SoftDeleted";
				case ItemQueryTraversal.Shallow:
					return "Shallow";
			}

			return "Associated";
		}

		/// <summary>
		/// Shallow is the fallback. "SoftDeleted" is matched here too, but "Associated" is not and
		/// gives Shallow.
		/// </summary>
		internal static FolderQueryTraversal ParseFolderQueryTraversal( string text )
		{
			if ( text == "Deep" )
			{
				return FolderQueryTraversal.Deep;
			}
			else if ( text == "SoftDeleted" )
			{
				return FolderQueryTraversal.SoftDeleted;
			}

			return FolderQueryTraversal.Shallow;
		}

		/// <summary>
		/// Shallow and unlisted values give "Shallow".
		/// </summary>
		internal static string ToString( FolderQueryTraversal enumeration )
		{
			switch ( enumeration )
			{
				case FolderQueryTraversal.Deep:
					return "Deep";
				case FolderQueryTraversal.SoftDeleted:
					return "SoftDeleted";
			}

			return "Shallow";
		}

		/// <summary>
		/// Tests eight names. The combined names are whole-string literals, so "LooseAndIgnoreCase"
		/// and "LooseAndIgnoreCaseAndIgnoreNonSpace" never match each other's text. Unmatched text
		/// gives None.
		/// </summary>
		internal static ContainmentComparison ParseContainmentComparison( string text )
		{
			if ( text == "Exact" )
			{
				return ContainmentComparison.Exact;
			}
			else if ( text == "IgnoreCase" )
			{
				return ContainmentComparison.IgnoreCase;
			}
			else if ( text == "IgnoreCaseAndNonSpacingCharacters" )
			{
				return ContainmentComparison.IgnoreCaseAndNonSpacingCharacters;
			}
			else if ( text == "IgnoreNonSpacingCharacters" )
			{
				return ContainmentComparison.IgnoreNonSpacingCharacters;
			}
			else if ( text == "Loose" )
			{
				return ContainmentComparison.Loose;
			}
			else if ( text == "LooseAndIgnoreCase" )
			{
				return ContainmentComparison.LooseAndIgnoreCase;
			}
			else if ( text == "LooseAndIgnoreCaseAndIgnoreNonSpace" )
			{
				return ContainmentComparison.LooseAndIgnoreCaseAndIgnoreNonSpace;
			}
			else if ( text == "LooseAndIgnoreNonSpace" )
			{
				return ContainmentComparison.LooseAndIgnoreNonSpace;
			}

			return ContainmentComparison.None;
		}

		/// <summary>
		/// None and unlisted values give "None".
		/// </summary>
		internal static string ToString( ContainmentComparison enumeration )
		{
			switch ( enumeration )
			{
				case ContainmentComparison.Exact:
					return "Exact";
				case ContainmentComparison.IgnoreCase:
					return "IgnoreCase";
				case ContainmentComparison.IgnoreCaseAndNonSpacingCharacters:
					return "IgnoreCaseAndNonSpacingCharacters";
				case ContainmentComparison.IgnoreNonSpacingCharacters:
					return "IgnoreNonSpacingCharacters";
				case ContainmentComparison.Loose:
					return "Loose";
				case ContainmentComparison.LooseAndIgnoreCase:
					return "LooseAndIgnoreCase";
				case ContainmentComparison.LooseAndIgnoreCaseAndIgnoreNonSpace:
					return "LooseAndIgnoreCaseAndIgnoreNonSpace";
				case ContainmentComparison.LooseAndIgnoreNonSpace:
					return "LooseAndIgnoreNonSpace";
			}

			return "None";
		}

		/// <summary>
		/// Tests eleven kinds and uses RssFeeds as the fallback, so "RssFeeds", a singular form
		/// such as "Task", or null all give RssFeeds.
		/// </summary>
		internal static SearchItemKind ParseSearchItemKind( string text )
		{
			if ( text == "Email" )
			{
				return SearchItemKind.Email;
			}
			else if ( text == "Meetings" )
			{
				return SearchItemKind.Meetings;
			}
			else if ( text == "Tasks" )
			{
				return SearchItemKind.Tasks;
			}
			else if ( text == "Notes" )
			{
				return SearchItemKind.Notes;
			}
			else if ( text == "Docs" )
			{
				return SearchItemKind.Docs;
			}
			else if ( text == "Journals" )
			{
				return SearchItemKind.Journals;
			}
			else if ( text == "Contacts" )
			{
				return SearchItemKind.Contacts;
			}
			else if ( text == "IM" )
			{
				return SearchItemKind.IM;
			}
			else if ( text == "VoiceMail" )
			{
				return SearchItemKind.VoiceMail;
			}
			else if ( text == "Faxes" )
			{
				return SearchItemKind.Faxes;
			}
			else if ( text == "Posts" )
			{
				return SearchItemKind.Posts;
			}

			return SearchItemKind.RssFeeds;
		}

		/// <summary>
		/// RssFeeds and unlisted values give "RssFeeds".
		/// </summary>
		internal static string ToString( SearchItemKind enumeration )
		{
			switch ( enumeration )
			{
				case SearchItemKind.Email:
					return "Email";
				case SearchItemKind.Meetings:
					return "Meetings";
				case SearchItemKind.Tasks:
					return "Tasks";
				case SearchItemKind.Notes:
					return "Notes";
				case SearchItemKind.Docs:
					return "Docs";
				case SearchItemKind.Journals:
					return "Journals";
				case SearchItemKind.Contacts:
					return "Contacts";
				case SearchItemKind.IM:
					return "IM";
				case SearchItemKind.VoiceMail:
					return "VoiceMail";
				case SearchItemKind.Faxes:
					return "Faxes";
				case SearchItemKind.Posts:
					return "Posts";
			}

			return "RssFeeds";
		}

		/// <summary>
		/// "Prefixed" and "PrefixOnWords" are separate exact literals. Unmatched text gives None.
		/// </summary>
		internal static ContainmentMode ParseContainmentMode( string text )
		{
			if ( text == "ExactPhrase" )
			{
				return ContainmentMode.ExactPhrase;
			}
			else if ( text == "FullString" )
			{
				return ContainmentMode.FullString;
			}
			else if ( text == "Prefixed" )
			{
				return ContainmentMode.Prefixed;
			}
			else if ( text == "PrefixOnWords" )
			{
				return ContainmentMode.PrefixOnWords;
			}
			else if ( text == "Substring" )
			{
				return ContainmentMode.Substring;
			}

			return ContainmentMode.None;
		}

		/// <summary>
		/// None and unlisted values give "None".
		/// </summary>
		internal static string ToString( ContainmentMode enumeration )
		{
			switch ( enumeration )
			{
				case ContainmentMode.ExactPhrase:
					return "ExactPhrase";
				case ContainmentMode.FullString:
					return "FullString";
				case ContainmentMode.Prefixed:
					return "Prefixed";
				case ContainmentMode.PrefixOnWords:
					return "PrefixOnWords";
				case ContainmentMode.Substring:
					return "Substring";
			}

			return "None";
		}

		/// <summary>
		/// Tests three names, and anything else, including the text "None", falls through to None.
		/// </summary>
		internal static Priority ParsePriority( string text )
		{
			if ( text == "Low" )
			{
				return Priority.Low;
			}
			else if ( text == "High" )
			{
				return Priority.High;
			}
			else if ( text == "Normal" )
			{
				return Priority.Normal;
			}

			return Priority.None;
		}

		/// <summary>
		/// Only Low and High have cases, so Normal, None and any unlisted value are all written as
		/// "Normal". Traced through both methods, None becomes "Normal", which ParsePriority reads
		/// as Normal, so None does not survive the round trip.
		/// </summary>
		internal static string ToString( Priority enumeration )
		{
			switch ( enumeration )
			{
				case Priority.Low:
					return "Low";
				case Priority.High:
					return "High";
			}

			return "Normal";
		}

		#endregion
	}
}
