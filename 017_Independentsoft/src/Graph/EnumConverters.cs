// Enum text converters that 017's Graph model classes call under many class names and that are missing from the repo;
// each one goes through EnumText (camel-case member names, as the service writes them).
using System;

namespace Independentsoft.Graph
{
	internal static class BaseEnumConvertor
	{
		internal static Calendars.AttendeeType DeserializeAttendeeType(string value) { return EnumText.Parse<Calendars.AttendeeType>(value); }
		internal static Calendars.CalendarColor DeserializeCalendarColor(string value) { return EnumText.Parse<Calendars.CalendarColor>(value); }
		internal static Calendars.FreeBusyStatus DeserializeFreeBusyStatus(string value) { return EnumText.Parse<Calendars.FreeBusyStatus>(value); }
		internal static Calendars.OnlineMeetingProvider DeserializeOnlineMeetingProvider(string value) { return EnumText.Parse<Calendars.OnlineMeetingProvider>(value); }
		internal static StandardMailboxFolder DeserializeWellKnownFolder(string value) { return EnumText.Parse<StandardMailboxFolder>(value); }
		internal static string SerializeAttendeeType(Calendars.AttendeeType value) { return EnumText.Format(value); }
		internal static string SerializeCalendarColor(Calendars.CalendarColor value) { return EnumText.Format(value); }
		internal static string SerializeOnlineMeetingProvider(Calendars.OnlineMeetingProvider value) { return EnumText.Format(value); }
	}

	internal static class CellValueTypeHelper
	{
		internal static Workbooks.CellValueType Parse(string value) { return EnumText.Parse<Workbooks.CellValueType>(value); }
	}

	internal static class Conversion
	{
		internal static Groups.GroupColorTheme StringToGroupColorTheme(string value) { return EnumText.Parse<Groups.GroupColorTheme>(value); }
		internal static Groups.GroupType StringToGroupType(string value) { return EnumText.Parse<Groups.GroupType>(value); }
		internal static Groups.GroupVisibility StringToGroupVisibility(string value) { return EnumText.Parse<Groups.GroupVisibility>(value); }
		internal static Files.JobStatus StringToJobStatus(string value) { return EnumText.Parse<Files.JobStatus>(value); }
		internal static Groups.LicenseProcessingState StringToLicenseProcessingState(string value) { return EnumText.Parse<Groups.LicenseProcessingState>(value); }
		internal static Groups.MembershipRuleProcessingState StringToMembershipRuleProcessingState(string value) { return EnumText.Parse<Groups.MembershipRuleProcessingState>(value); }
		internal static string ToString(System.Enum value) { return EnumText.Format(value); }
	}

	internal static class DayOfWeekHelper
	{
		internal static DayOfWeek GetDayOfWeek(string value) { return EnumText.Parse<DayOfWeek>(value); }
		internal static string GetDayOfWeekString(DayOfWeek value) { return EnumText.Format(value); }
		internal static DayOfWeek Parse(string value) { return EnumText.Parse<DayOfWeek>(value); }
		internal static string ToString(DayOfWeek value) { return EnumText.Format(value); }
	}

	internal static class EnumConverter
	{
		internal static string ConvertFromImportance(Importance value) { return EnumText.Format(value); }
		internal static string ConvertFromSensitivity(Sensitivity value) { return EnumText.Format(value); }
		internal static string ConvertFromShowAs(Calendars.ShowAs value) { return EnumText.Format(value); }
		internal static Calendars.EventType ConvertToEventType(string value) { return EnumText.Parse<Calendars.EventType>(value); }
		internal static Importance ConvertToImportance(string value) { return EnumText.Parse<Importance>(value); }
		internal static Sensitivity ConvertToSensitivity(string value) { return EnumText.Parse<Sensitivity>(value); }
		internal static Calendars.ShowAs ConvertToShowAs(string value) { return EnumText.Parse<Calendars.ShowAs>(value); }
	}

	internal static class EnumExtension
	{
		internal static Calendars.ActivityDomain GetActivityDomain(string value) { return EnumText.Parse<Calendars.ActivityDomain>(value); }
		internal static Calendars.AvailabilityView GetAvailabilityView(string value) { return EnumText.Parse<Calendars.AvailabilityView>(value); }
		internal static Calendars.BookingType GetBookingType(string value) { return EnumText.Parse<Calendars.BookingType>(value); }
		internal static Calendars.FreeBusyStatus GetFreeBusyStatus(string value) { return EnumText.Parse<Calendars.FreeBusyStatus>(value); }
	}

	internal static class EnumParser
	{
		internal static Sites.DateTimeDisplayAs ParseDateTimeDisplayAs(string value) { return EnumText.Parse<Sites.DateTimeDisplayAs>(value); }
		internal static Sites.DateTimeFormat ParseDateTimeFormat(string value) { return EnumText.Parse<Sites.DateTimeFormat>(value); }
		internal static Sites.ListTemplateType ParseListTemplateType(string value) { return EnumText.Parse<Sites.ListTemplateType>(value); }
		internal static string ToString(System.Enum value) { return Independentsoft.Json.Parser.JsonString.Quote(EnumText.Format(value)); }
	}

	internal static class EnumStringConverter
	{
		internal static string FromImportance(Importance value) { return EnumText.Format(value); }
		internal static Importance ToImportance(string value) { return EnumText.Parse<Importance>(value); }
	}

	internal static class EnumUtil
	{
		internal static string ExtendedPropertyTypeToString(ExtendedPropertyType value) { return value.ToString(); }
		internal static string FormatNumberDecimalPlaces(Sites.NumberDecimalPlaces value) { return EnumText.Format(value); }
		internal static string FormatNumberDisplayAs(Sites.NumberDisplayAs value) { return EnumText.Format(value); }
		internal static string FormatPersonOrGroupChooseFromType(Sites.PersonOrGroupChooseFromType value) { return EnumText.Format(value); }
		internal static string FormatPersonOrGroupDisplayAs(Sites.PersonOrGroupDisplayAs value) { return EnumText.Format(value); }
		internal static string LocationTypeToString(LocationType value) { return EnumText.Format(value); }
		internal static string OutlookCategoryColorToString(OutlookCategoryColor value) { return EnumText.Format(value); }
		internal static ExtendedPropertyType ParseExtendedPropertyType(string value) { return EnumText.Parse<ExtendedPropertyType>(value); }
		internal static LocationType ParseLocationType(string value) { return EnumText.Parse<LocationType>(value); }
		internal static Sites.NumberDecimalPlaces ParseNumberDecimalPlaces(string value) { return EnumText.Parse<Sites.NumberDecimalPlaces>(value); }
		internal static Sites.NumberDisplayAs ParseNumberDisplayAs(string value) { return EnumText.Parse<Sites.NumberDisplayAs>(value); }
		internal static OutlookCategoryColor ParseOutlookCategoryColor(string value) { return EnumText.Parse<OutlookCategoryColor>(value); }
		internal static Sites.PersonOrGroupChooseFromType ParsePersonOrGroupChooseFromType(string value) { return EnumText.Parse<Sites.PersonOrGroupChooseFromType>(value); }
		internal static Sites.PersonOrGroupDisplayAs ParsePersonOrGroupDisplayAs(string value) { return EnumText.Parse<Sites.PersonOrGroupDisplayAs>(value); }
		internal static PhoneType ParsePhoneType(string value) { return EnumText.Parse<PhoneType>(value); }
		internal static string PhoneTypeToString(PhoneType value) { return EnumText.Format(value); }
		internal static string ParseStandardDriveFolder(StandardDriveFolder value) { return EnumText.Format(value); }
	}

	internal static class Enumerations
	{
		internal static Importance ToImportance(string value) { return EnumText.Parse<Importance>(value); }
		internal static Mails.MessageActionFlag ToMessageActionFlag(string value) { return EnumText.Parse<Mails.MessageActionFlag>(value); }
		internal static Sensitivity ToSensitivity(string value) { return EnumText.Parse<Sensitivity>(value); }
		internal static string ToString(System.Enum value) { return EnumText.Format(value); }
	}

	internal static class GraphConverter
	{
		internal static FlagStatus ToFlagStatus(string value) { return EnumText.Parse<FlagStatus>(value); }
		internal static string ToString(ExtendedPropertyType value) { return value.ToString(); }
		internal static string ToString(System.Enum value) { return EnumText.Format(value); }
		internal static string ToDate(DateTime value) { return JsonText.Date(value); }
	}

	internal static class StringHelper
	{
		internal static string MailboxFolderToString(StandardMailboxFolder value) { return EnumText.Format(value); }
		internal static Files.DriveType GetDriveType(string value) { return EnumText.Parse<Files.DriveType>(value); }
		internal static Files.PermissionType GetPermissionType(string value) { return EnumText.Parse<Files.PermissionType>(value); }
		internal static Files.PublicationLevel GetPublicationLevel(string value) { return EnumText.Parse<Files.PublicationLevel>(value); }
		internal static string GetPublicationLevelString(Files.PublicationLevel value) { return EnumText.Format(value); }
		internal static Files.StorageSpaceState GetStorageSpaceState(string value) { return EnumText.Parse<Files.StorageSpaceState>(value); }
	}

	internal static class TypeConverter
	{
		internal static Sites.CalculatedColumnOutputType ToCalculatedColumnOutputType(string value) { return EnumText.Parse<Sites.CalculatedColumnOutputType>(value); }
		internal static Sites.ChoiceColor ToChoiceColor(string value) { return EnumText.Parse<Sites.ChoiceColor>(value); }
		internal static Sites.ChoicesDisplayAs ToChoicesDisplayAs(string value) { return EnumText.Parse<Sites.ChoicesDisplayAs>(value); }
		internal static Sites.DateTimeFormat ToDateTimeFormat(string value) { return EnumText.Parse<Sites.DateTimeFormat>(value); }
		internal static string ToString(System.Enum value) { return EnumText.Format(value); }
		internal static Teams.TeamsAppDistributionMethod ToTeamsAppDistributionMethod(string value) { return EnumText.Parse<Teams.TeamsAppDistributionMethod>(value); }
	}

	internal static class Utilities
	{
		internal static Teams.ChannelMembershipType GetChannelMembershipType(string value) { return EnumText.Parse<Teams.ChannelMembershipType>(value); }
		internal static Teams.ChannelReplyRestriction GetChannelReplyRestriction(string value) { return EnumText.Parse<Teams.ChannelReplyRestriction>(value); }
		internal static Teams.ChannelUserNewMessageRestriction GetChannelUserNewMessageRestriction(string value) { return EnumText.Parse<Teams.ChannelUserNewMessageRestriction>(value); }
		internal static Teams.ChatMessageImportance GetChatMessageImportance(string value) { return EnumText.Parse<Teams.ChatMessageImportance>(value); }
		internal static Teams.ChatType GetChatType(string value) { return EnumText.Parse<Teams.ChatType>(value); }
		internal static Teams.GiphyContentRating GetGiphyContentRating(string value) { return EnumText.Parse<Teams.GiphyContentRating>(value); }
		internal static Teams.TeamSpecialization GetTeamSpecialization(string value) { return EnumText.Parse<Teams.TeamSpecialization>(value); }
		internal static Teams.TeamVisibilityType GetTeamVisibilityType(string value) { return EnumText.Parse<Teams.TeamVisibilityType>(value); }
		internal static string ToString(System.Enum value) { return EnumText.Format(value); }
	}

	internal static class WebsiteTypeHelper
	{
		internal static WebsiteType Parse(string value) { return EnumText.Parse<WebsiteType>(value); }
		internal static string ToString(WebsiteType value) { return EnumText.Format(value); }
	}

	internal static partial class EnumExtensions
	{
		internal static string ToStringValue(this System.Enum value) { return EnumText.Format(value); }
		internal static string ToNameValueString(this System.Enum value) { return EnumText.Format(value); }
		internal static string ToCreateString(this System.Enum value) { return EnumText.Format(value); }
		internal static string ToPropertyValue(this System.Enum value) { return EnumText.Format(value); }
		internal static string ToCode(this System.Enum value) { return EnumText.Format(value); }
		internal static string ToSharingLinkTypeString(this System.Enum value) { return EnumText.Format(value); }
		internal static string ToSharingLinkScopeString(this System.Enum value) { return EnumText.Format(value); }
		internal static ContentType ToContentType(this string value) { return EnumText.Parse<ContentType>(value); }
		internal static Importance ToImportance(this string value) { return EnumText.Parse<Importance>(value); }
		internal static Mails.InferenceClassification ToInferenceClassification(this string value) { return EnumText.Parse<Mails.InferenceClassification>(value); }
		internal static DayOfWeek ToDayOfWeek(this string value) { return EnumText.Parse<DayOfWeek>(value); }
		internal static Calendars.RecurrencePatternType ToRecurrencePatternType(this string value) { return EnumText.Parse<Calendars.RecurrencePatternType>(value); }
		internal static DayOfWeekIndex ToDayOfWeekIndex(this string value) { return EnumText.Parse<DayOfWeekIndex>(value); }
		internal static Calendars.RecurrenceRangeType ToRecurrenceRangeType(this string value) { return EnumText.Parse<Calendars.RecurrenceRangeType>(value); }
		internal static Calendars.ResponseType ToResponseType(this string value) { return EnumText.Parse<Calendars.ResponseType>(value); }
		internal static Calendars.EmptySuggestionsReason ToEmptySuggestionsReason(this string value) { return EnumText.Parse<Calendars.EmptySuggestionsReason>(value); }
		internal static Calendars.FreeBusyStatus ToFreeBusyStatus(this string value) { return EnumText.Parse<Calendars.FreeBusyStatus>(value); }
		internal static LocationType ToLocationType(this string value) { return EnumText.Parse<LocationType>(value); }
		internal static ExtendedPropertyType ToKnownType(this string value) { return EnumText.Parse<ExtendedPropertyType>(value); }
		internal static PhysicalAddressType ToPhysicalAddressType(this string value) { return EnumText.Parse<PhysicalAddressType>(value); }
		internal static Files.SharingLinkType ToSharingLinkType(this string value) { return EnumText.Parse<Files.SharingLinkType>(value); }
		internal static Files.SharingLinkScope ToSharingLinkScope(this string value) { return EnumText.Parse<Files.SharingLinkScope>(value); }
		internal static Files.SharedScope ToSharedScope(this string value) { return EnumText.Parse<Files.SharedScope>(value); }
		internal static Files.PermissionType ToPermissionType(this string value) { return EnumText.Parse<Files.PermissionType>(value); }
		internal static ReferenceAttachmentProvider ToReferenceAttachmentProvider(this string value) { return EnumText.Parse<ReferenceAttachmentProvider>(value); }
		internal static ReferenceAttachmentPermission ToReferenceAttachmentPermission(this string value) { return EnumText.Parse<ReferenceAttachmentPermission>(value); }
		// The month is written as its number (1 to 12).
		internal static string ToCreateString(this Month value) { return ((int)value).ToString(System.Globalization.CultureInfo.InvariantCulture); }
		internal static Month ToMonth(this int value) { return value >= 1 && value <= 12 ? (Month)value : Month.None; }
		internal static string ToStringForJson(this DateTime value) { return JsonText.Date(value); }
		internal static string Escape(this string value) { return Uri.EscapeDataString(value); }
		// GraphClient.CopyMessage.cs asks the parent reference for its JSON under this name; ItemReference holds it as ToJson.
		internal static string Encode(this string value) { return Uri.EscapeDataString(value); }
		internal static string GetSource(this Mails.Message message) { return message.ToCreateJson(); }
	}
}
