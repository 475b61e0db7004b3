/*
 * Converts many unrelated enumerations to and from their exact string spellings, in both
 * directions. Each conversion is a pair of overloads that share one name. The string overload
 * walks a chain of ordinal, case-sensitive equality tests and returns the member for the first
 * match. The enum overload walks the same members and returns their text. When nothing matches,
 * each string overload returns a fixed default member and each enum overload returns a fixed
 * default string, so no method throws, and null or empty text lands on the default because ==
 * against a literal is then false. The methods keep no state and can be called in any order.
 */
using System;
using System.Collections.Generic;
using Independentsoft.Exchange.UnifiedMessaging;

namespace Independentsoft.Exchange
{
	/// <summary>
    /// The EnumUtil type is helper class for enumuration conversion.
    /// </summary>
	public partial class EnumUtil 
   	{
		/// <summary>
		/// Exact, case-sensitive match: "Timeout" gives Timeout, but "timeout", " Timeout" or null
		/// pass every test and return None. Each test compares the whole string, so the order of
		/// the tests does not change the result.
		/// </summary>
		internal static ItemIndexError ParseItemIndexError(string text)
        {
			if(text == "GenericError")
            {
				return ItemIndexError.GenericError;
			}
			if(text == "Timeout")
            {
				return ItemIndexError.Timeout;
			}
			if(text == "StaleEvent")
            {
				return ItemIndexError.StaleEvent;
			}
			if(text == "MailboxOffline")
            {
				return ItemIndexError.MailboxOffline;
			}
			if(text == "AttachmentLimitReached")
            {
				return ItemIndexError.AttachmentLimitReached;
			}
			if(text == "MarsWriterTruncation")
            {
				return ItemIndexError.MarsWriterTruncation;
			}
			if(text == "DocumentParserFailure")
            {
				return ItemIndexError.DocumentParserFailure;
			}
			return ItemIndexError.None;
		}

		/// <summary>
		/// Inverse of the string overload. None, or any value outside the seven listed members such
		/// as a cast integer, yields lowercase "none". The string overload matches that nowhere and
		/// so reads it back as None.
		/// </summary>
		internal static string ParseItemIndexError(ItemIndexError value)
		{
			if(value == ItemIndexError.GenericError)
			{
				return "GenericError";
			}
			if(value == ItemIndexError.Timeout)
			{
				return "Timeout";
			}
			if(value == ItemIndexError.StaleEvent)
			{
				return "StaleEvent";
			}
			if(value == ItemIndexError.MailboxOffline)
			{
				return "MailboxOffline";
			}
			if(value == ItemIndexError.AttachmentLimitReached)
			{
				return "AttachmentLimitReached";
			}
			if(value == ItemIndexError.MarsWriterTruncation)
			{
				return "MarsWriterTruncation";
			}
			if(value == ItemIndexError.DocumentParserFailure)
			{
				return "DocumentParserFailure";
			}
			return "none";
		}
		
		/// <summary>
		/// "Next" and "Previous" are the only spellings recognised; anything else, including "next"
		/// or null, returns None.
		/// </summary>
		internal static SearchPageDirection ParseSearchPageDirection(string text)
        {
			if(text == "Next")
            {
				return SearchPageDirection.Next;
			}
			if(text == "Previous")
            {
				return SearchPageDirection.Previous;
			}
			return SearchPageDirection.None;
		}

		/// <summary>
		/// None yields "none", which the string overload turns back into None through its fallback,
		/// so all three members survive a round trip.
		/// </summary>
		internal static string ParseSearchPageDirection(SearchPageDirection value)
		{
			if(value == SearchPageDirection.Next)
			{
				return "Next";
			}
			if(value == SearchPageDirection.Previous)
			{
				return "Previous";
			}
			return "none";
		}
		
		/// <summary>
		/// Failed has no test of its own because it is the fallback: "Failed", an unknown status or
		/// null text all produce Failed.
		/// </summary>
		internal static HoldStatusType ParseHoldStatusType(string text)
        {
			if(text == "NotOnHold")
            {
				return HoldStatusType.NotOnHold;
			}
			if(text == "Pending")
            {
				return HoldStatusType.Pending;
			}
			if(text == "OnHold")
            {
				return HoldStatusType.OnHold;
			}
			if(text == "PartialHold")
            {
				return HoldStatusType.PartialHold;
			}
			return HoldStatusType.Failed;
		}

		/// <summary>
		/// Mirrors the string overload. Failed, and any unlisted value, becomes "Failed" by falling
		/// through, and that text parses back to Failed.
		/// </summary>
		internal static string ParseHoldStatusType(HoldStatusType value)
		{
			if(value == HoldStatusType.NotOnHold)
			{
				return "NotOnHold";
			}
			if(value == HoldStatusType.Pending)
			{
				return "Pending";
			}
			if(value == HoldStatusType.OnHold)
			{
				return "OnHold";
			}
			if(value == HoldStatusType.PartialHold)
			{
				return "PartialHold";
			}
			return "Failed";
		}
		
		/// <summary>
		/// Only "Create" and "Remove" are tested; every other input, "Update" included, yields
		/// Update.
		/// </summary>
		internal static HoldActionType ParseHoldActionType(string text)
        {
			if(text == "Create")
            {
				return HoldActionType.Create;
			}
			if(text == "Remove")
            {
				return HoldActionType.Remove;
			}
			return HoldActionType.Update;
		}

		/// <summary>
		/// Update is written by the fallback, so Update or any unlisted value gives "Update".
		/// </summary>
		internal static string ParseHoldActionType(HoldActionType value)
		{
			if(value == HoldActionType.Create)
			{
				return "Create";
			}
			if(value == HoldActionType.Remove)
			{
				return "Remove";
			}
			return "Update";
		}
		
		/// <summary>
		/// A single test: "StatisticsOnly" selects StatisticsOnly, and all other text, whether
		/// "PreviewOnly" or not, selects PreviewOnly.
		/// </summary>
		internal static SearchResultType ParseSearchResultType(string text)
        {
			if(text == "StatisticsOnly")
            {
				return SearchResultType.StatisticsOnly;
			}
			return SearchResultType.PreviewOnly;
		}

		/// <summary>
		/// Round-trips with the string overload because the text for PreviewOnly is exactly the
		/// fallback that the parser lands on.
		/// </summary>
		internal static string ParseSearchResultType(SearchResultType value)
		{
			if(value == SearchResultType.StatisticsOnly)
			{
				return "StatisticsOnly";
			}
			return "PreviewOnly";
		}
		
		/// <summary>
		/// Unlike most parsers here, "None" is an explicit match for the None member. NotDefined is
		/// returned only for text that matches none of the five spellings, null included.
		/// </summary>
		internal static DelegateFolderPermissionLevel ParseDelegateFolderPermissionLevel(string text)
        {
			if(text == "Author")
            {
				return DelegateFolderPermissionLevel.Author;
			}
			if(text == "Custom")
            {
				return DelegateFolderPermissionLevel.Custom;
			}
			if(text == "Editor")
            {
				return DelegateFolderPermissionLevel.Editor;
			}
			if(text == "Reviewer")
            {
				return DelegateFolderPermissionLevel.Reviewer;
			}
			if(text == "None")
            {
				return DelegateFolderPermissionLevel.None;
			}
			return DelegateFolderPermissionLevel.NotDefined;
		}

		/// <summary>
		/// None is written as capitalised "None" so that the explicit test in the string overload
		/// picks it up. NotDefined and any unlisted value become "NotDefined", which parses back
		/// through the fallback.
		/// </summary>
		internal static string ParseDelegateFolderPermissionLevel(DelegateFolderPermissionLevel value)
		{
			if(value == DelegateFolderPermissionLevel.Author)
			{
				return "Author";
			}
			if(value == DelegateFolderPermissionLevel.Custom)
			{
				return "Custom";
			}
			if(value == DelegateFolderPermissionLevel.Editor)
			{
				return "Editor";
			}
			if(value == DelegateFolderPermissionLevel.Reviewer)
			{
				return "Reviewer";
			}
			if(value == DelegateFolderPermissionLevel.None)
			{
				return "None";
			}
			return "NotDefined";
		}
		
		/// <summary>
		/// Eleven spellings are tested; text that matches none of them, such as "None" or "owner",
		/// yields None. "NoneditingAuthor" must match exactly, with that casing, to reach
		/// NoneditingAuthor.
		/// </summary>
		internal static CalendarPermissionLevel ParseCalendarPermissionLevel(string text)
        {
			if(text == "Author")
            {
				return CalendarPermissionLevel.Author;
			}
			if(text == "Contributor")
            {
				return CalendarPermissionLevel.Contributor;
			}
			if(text == "Custom")
            {
				return CalendarPermissionLevel.Custom;
			}
			if(text == "Editor")
            {
				return CalendarPermissionLevel.Editor;
			}
			if(text == "FreeBusyTimeAndSubjectAndLocation")
            {
				return CalendarPermissionLevel.FreeBusyTimeAndSubjectAndLocation;
			}
			if(text == "FreeBusyTimeOnly")
            {
				return CalendarPermissionLevel.FreeBusyTimeOnly;
			}
			if(text == "NoneditingAuthor")
            {
				return CalendarPermissionLevel.NoneditingAuthor;
			}
			if(text == "Owner")
            {
				return CalendarPermissionLevel.Owner;
			}
			if(text == "PublishingAuthor")
            {
				return CalendarPermissionLevel.PublishingAuthor;
			}
			if(text == "PublishingEditor")
            {
				return CalendarPermissionLevel.PublishingEditor;
			}
			if(text == "Reviewer")
            {
				return CalendarPermissionLevel.Reviewer;
			}
			return CalendarPermissionLevel.None;
		}

		/// <summary>
		/// Each of the eleven tested members is written with the same spelling the string overload
		/// tests for, so those eleven round-trip unchanged.
		/// </summary>
		internal static string ParseCalendarPermissionLevel(CalendarPermissionLevel value)
		{
			if(value == CalendarPermissionLevel.Author)
			{
				return "Author";
			}
			if(value == CalendarPermissionLevel.Contributor)
			{
				return "Contributor";
			}
			if(value == CalendarPermissionLevel.Custom)
			{
				return "Custom";
			}
			if(value == CalendarPermissionLevel.Editor)
			{
				return "Editor";
			}
			if(value == CalendarPermissionLevel.FreeBusyTimeAndSubjectAndLocation)
			{
				return "FreeBusyTimeAndSubjectAndLocation";
			}
			if(value == CalendarPermissionLevel.FreeBusyTimeOnly)
			{
				return "FreeBusyTimeOnly";
			}
			if(value == CalendarPermissionLevel.NoneditingAuthor)
			{
				return "NoneditingAuthor";
			}
			if(value == CalendarPermissionLevel.Owner)
			{
				return "Owner";
			}
			if(value == CalendarPermissionLevel.PublishingAuthor)
			{
				return "PublishingAuthor";
			}
			if(value == CalendarPermissionLevel.PublishingEditor)
			{
				return "PublishingEditor";
			}
			if(value == CalendarPermissionLevel.Reviewer)
			{
				return "Reviewer";
			}
			return "Custom";
		}
		
		/// <summary>
		/// Uses the same spellings as the calendar parser minus the two free/busy levels, nine in
		/// all. Unmatched text, null included, yields None.
		/// </summary>
		internal static PermissionLevel ParsePermissionLevel(string text)
        {
			if(text == "Author")
            {
				return PermissionLevel.Author;
			}
			if(text == "Contributor")
            {
				return PermissionLevel.Contributor;
			}
			if(text == "Custom")
            {
				return PermissionLevel.Custom;
			}
			if(text == "Editor")
            {
				return PermissionLevel.Editor;
			}
			if(text == "NoneditingAuthor")
            {
				return PermissionLevel.NoneditingAuthor;
			}
			if(text == "Owner")
            {
				return PermissionLevel.Owner;
			}
			if(text == "PublishingAuthor")
            {
				return PermissionLevel.PublishingAuthor;
			}
			if(text == "PublishingEditor")
            {
				return PermissionLevel.PublishingEditor;
			}
			if(text == "Reviewer")
            {
				return PermissionLevel.Reviewer;
			}
			return PermissionLevel.None;
		}

		/// <summary>
		/// The nine tested members are written with the spellings the string overload expects, so
		/// each of them round-trips unchanged.
		/// </summary>
		internal static string ParsePermissionLevel(PermissionLevel value)
		{
			if(value == PermissionLevel.Author)
			{
				return "Author";
			}
			if(value == PermissionLevel.Contributor)
			{
				return "Contributor";
			}
			if(value == PermissionLevel.Custom)
			{
				return "Custom";
			}
			if(value == PermissionLevel.Editor)
			{
				return "Editor";
			}
			if(value == PermissionLevel.NoneditingAuthor)
			{
				return "NoneditingAuthor";
			}
			if(value == PermissionLevel.Owner)
			{
				return "Owner";
			}
			if(value == PermissionLevel.PublishingAuthor)
			{
				return "PublishingAuthor";
			}
			if(value == PermissionLevel.PublishingEditor)
			{
				return "PublishingEditor";
			}
			if(value == PermissionLevel.Reviewer)
			{
				return "Reviewer";
			}
			return "Custom";
		}
		
		/// <summary>
		/// Twelve layouts are tested exactly; "None" has no test and, like any unmatched text,
		/// reaches None through the fallback. Similar names such as "LastFirst" and
		/// "LastFirstCompany" do not collide because each comparison is whole-string, not prefix.
		/// </summary>
		internal static FileAsMapping ParseFileAsMapping(string text)
        {
			if(text == "Company")
            {
				return FileAsMapping.Company;
			}
			if(text == "CompanyLastCommaFirst")
            {
				return FileAsMapping.CompanyLastCommaFirst;
			}
			if(text == "CompanyLastFirst")
            {
				return FileAsMapping.CompanyLastFirst;
			}
			if(text == "CompanyLastSpaceFirst")
            {
				return FileAsMapping.CompanyLastSpaceFirst;
			}
			if(text == "FirstSpaceLast")
            {
				return FileAsMapping.FirstSpaceLast;
			}
			if(text == "LastCommaFirst")
            {
				return FileAsMapping.LastCommaFirst;
			}
			if(text == "LastCommaFirstCompany")
            {
				return FileAsMapping.LastCommaFirstCompany;
			}
			if(text == "LastFirst")
            {
				return FileAsMapping.LastFirst;
			}
			if(text == "LastFirstCompany")
            {
				return FileAsMapping.LastFirstCompany;
			}
			if(text == "LastFirstSuffix")
            {
				return FileAsMapping.LastFirstSuffix;
			}
			if(text == "LastSpaceFirst")
            {
				return FileAsMapping.LastSpaceFirst;
			}
			if(text == "LastSpaceFirstCompany")
            {
				return FileAsMapping.LastSpaceFirstCompany;
			}
			return FileAsMapping.None;
		}

		/// <summary>
		/// None and unlisted values become capitalised "None", where most enum overloads here write
		/// "none". The string overload tests neither spelling, so either one parses back to None.
		/// </summary>
		internal static string ParseFileAsMapping(FileAsMapping value)
		{
			if(value == FileAsMapping.Company)
			{
				return "Company";
			}
			if(value == FileAsMapping.CompanyLastCommaFirst)
			{
				return "CompanyLastCommaFirst";
			}
			if(value == FileAsMapping.CompanyLastFirst)
			{
				return "CompanyLastFirst";
			}
			if(value == FileAsMapping.CompanyLastSpaceFirst)
			{
				return "CompanyLastSpaceFirst";
			}
			if(value == FileAsMapping.FirstSpaceLast)
			{
				return "FirstSpaceLast";
			}
			if(value == FileAsMapping.LastCommaFirst)
			{
				return "LastCommaFirst";
			}
			if(value == FileAsMapping.LastCommaFirstCompany)
			{
				return "LastCommaFirstCompany";
			}
			if(value == FileAsMapping.LastFirst)
			{
				return "LastFirst";
			}
			if(value == FileAsMapping.LastFirstCompany)
			{
				return "LastFirstCompany";
			}
			if(value == FileAsMapping.LastFirstSuffix)
			{
				return "LastFirstSuffix";
			}
			if(value == FileAsMapping.LastSpaceFirst)
			{
				return "LastSpaceFirst";
			}
			if(value == FileAsMapping.LastSpaceFirstCompany)
			{
				return "LastSpaceFirstCompany";
			}
			return "None";
		}
		
		internal static StandardGroupByPropertyPath ParseStandardGroupByPropertyPath(string text)
        {
            return StandardGroupByPropertyPath.ConversationTopic;
		}

		internal static string ParseStandardGroupByPropertyPath(StandardGroupByPropertyPath value)
		{
            return "ConversationTopic";
        }
		
		/// <summary>
		/// "Default" and "Anonymous" are matched exactly; any other text, null included, yields
		/// None.
		/// </summary>
		internal static StandardUser ParseStandardUser(string text)
        {
			if(text == "Default")
            {
				return StandardUser.Default;
			}
			if(text == "Anonymous")
            {
				return StandardUser.Anonymous;
			}
			return StandardUser.None;
		}

		/// <summary>
		/// None and unlisted values give "none", which the string overload maps back to None by
		/// default.
		/// </summary>
		internal static string ParseStandardUser(StandardUser value)
		{
			if(value == StandardUser.Default)
			{
				return "Default";
			}
			if(value == StandardUser.Anonymous)
			{
				return "Anonymous";
			}
			return "none";
		}
		
		/// <summary>
		/// Five status spellings are matched exactly; unmatched or null text yields None.
		/// "Canceled" and "CanceledOrganizer" are tested separately with whole-string equality, so
		/// neither can be taken for the other.
		/// </summary>
		internal static MeetingStatus ParseMeetingStatus(string text)
        {
			if (text == "NonMeeting")
            {
				return MeetingStatus.NonMeeting;
			}
			if (text == "Meeting")
			{
				return MeetingStatus.Meeting;
			}
            if (text == "Received")
            {
                return MeetingStatus.Received;
            }
            if (text == "CanceledOrganizer")
            {
                return MeetingStatus.CanceledOrganizer;
            }
            if (text == "Canceled")
            {
                return MeetingStatus.Canceled;
            }
			return MeetingStatus.None;
		}

		/// <summary>
		/// The five named members are written with the spellings the parser tests. Everything else
		/// becomes "none", which parses back to None.
		/// </summary>
		internal static string ParseMeetingStatus(MeetingStatus value)
		{
            if (value == MeetingStatus.NonMeeting)
            {
                return "NonMeeting";
            }
            if (value == MeetingStatus.Meeting)
			{
				return "Meeting";
			}
			if(value == MeetingStatus.Received)
			{
				return "Received";
			}
			if(value == MeetingStatus.CanceledOrganizer)
			{
				return "CanceledOrganizer";
			}
			if(value == MeetingStatus.Canceled)
			{
				return "Canceled";
			}
			return "none";
		}
		
		/// <summary>
		/// Five response spellings are tested; unmatched text such as "Accept" or "accepted" yields
		/// None.
		/// </summary>
		internal static ResponseStatus ParseResponseStatus(string text)
        {
			if (text == "Organized")
            {
				return ResponseStatus.Organized;
			}
			if (text == "Tentative")
			{
				return ResponseStatus.Tentative;
			}
            if (text == "Accepted")
            {
                return ResponseStatus.Accepted;
            }
            if (text == "Declined")
            {
                return ResponseStatus.Declined;
            }
            if (text == "NotResponded")
            {
                return ResponseStatus.NotResponded;
            }
			return ResponseStatus.None;
		}

		/// <summary>
		/// Writes the five named members with the parser's spellings and every other value as
		/// "none", so the round trip back to None holds.
		/// </summary>
		internal static string ParseResponseStatus(ResponseStatus value)
		{
			if(value == ResponseStatus.Organized)
			{
				return "Organized";
			}
			if (value == ResponseStatus.Tentative)
			{
				return "Tentative";
			}
			if(value == ResponseStatus.Accepted)
			{
				return "Accepted";
			}
			if(value == ResponseStatus.Declined)
			{
				return "Declined";
			}
			if(value == ResponseStatus.NotResponded)
			{
				return "NotResponded";
			}
			return "none";
		}
		
		/// <summary>
		/// Five availability spellings are recognised exactly; anything else, null included, yields
		/// None.
		/// </summary>
		internal static BusyStatus ParseBusyStatus(string text)
        {
			if (text == "Free")
            {
				return BusyStatus.Free;
			}
			if (text == "Tentative")
			{
				return BusyStatus.Tentative;
			}
            if (text == "Busy")
            {
                return BusyStatus.Busy;
            }
            if (text == "OutOfOffice")
            {
                return BusyStatus.OutOfOffice;
            }
            if (text == "WorkingElsewhere")
            {
                return BusyStatus.WorkingElsewhere;
            }
			return BusyStatus.None;
		}

		/// <summary>
		/// Named members become their own spellings. None or unlisted values become "none", which
		/// the string overload returns to None.
		/// </summary>
		internal static string ParseBusyStatus(BusyStatus value)
		{
			if(value == BusyStatus.Free)
			{
				return "Free";
			}
			if (value == BusyStatus.Tentative)
			{
				return "Tentative";
			}
			if(value == BusyStatus.Busy)
			{
				return "Busy";
			}
			if(value == BusyStatus.OutOfOffice)
			{
				return "OutOfOffice";
			}
			if(value == BusyStatus.WorkingElsewhere)
			{
				return "WorkingElsewhere";
			}
			return "none";
		}
		
		/// <summary>
		/// Recognises the same availability words as ParseBusyStatus plus "NoData", but returns
		/// LegacyFreeBusy; unmatched text yields None.
		/// </summary>
		internal static LegacyFreeBusy ParseLegacyFreeBusy(string text)
        {
			if (text == "Busy")
            {
				return LegacyFreeBusy.Busy;
			}
			if (text == "Free")
			{
				return LegacyFreeBusy.Free;
			}
            if (text == "NoData")
            {
                return LegacyFreeBusy.NoData;
            }
            if (text == "OutOfOffice")
            {
                return LegacyFreeBusy.OutOfOffice;
            }
            if (text == "Tentative")
            {
                return LegacyFreeBusy.Tentative;
            }
            if (text == "WorkingElsewhere")
            {
                return LegacyFreeBusy.WorkingElsewhere;
            }
            return LegacyFreeBusy.None;
		}

		/// <summary>
		/// Writes the six named members with the parser's spellings; anything else gives "none",
		/// which parses back to None.
		/// </summary>
		internal static string ParseLegacyFreeBusy(LegacyFreeBusy value)
		{
			if(value == LegacyFreeBusy.Busy)
			{
				return "Busy";
			}
			if (value == LegacyFreeBusy.Free)
			{
				return "Free";
			}
			if(value == LegacyFreeBusy.NoData)
			{
				return "NoData";
			}
			if(value == LegacyFreeBusy.OutOfOffice)
			{
				return "OutOfOffice";
			}
			if (value == LegacyFreeBusy.Tentative)
			{
				return "Tentative";
			}
			if(value == LegacyFreeBusy.WorkingElsewhere)
			{
				return "WorkingElsewhere";
			}
			return "none";
		}
		
		/// <summary>
		/// Four quality grades are matched exactly; unmatched text yields None rather than any
		/// grade.
		/// </summary>
		internal static SuggestionQuality ParseSuggestionQuality(string text)
        {
			if (text == "Excellent")
            {
				return SuggestionQuality.Excellent;
			}
			if (text == "Fair")
			{
				return SuggestionQuality.Fair;
			}
            if (text == "Good")
            {
                return SuggestionQuality.Good;
            }
            if (text == "Poor")
            {
                return SuggestionQuality.Poor;
            }
			return SuggestionQuality.None;
		}

		/// <summary>
		/// None and unlisted values produce "none". The four grades produce their own names, all of
		/// which the string overload reads back.
		/// </summary>
		internal static string ParseSuggestionQuality(SuggestionQuality value)
		{
			if(value == SuggestionQuality.Excellent)
			{
				return "Excellent";
			}
			if(value == SuggestionQuality.Fair)
			{
				return "Fair";
			}
			if(value == SuggestionQuality.Good)
			{
				return "Good";
			}
			if(value == SuggestionQuality.Poor)
			{
				return "Poor";
			}
			return "none";
		}

        /// <summary>
        /// One test: "Period" gives Period, and every other input, "Group" included, gives Group.
        /// </summary>
        internal static TransitionTarget ParseTransitionTarget(string text)
        {
            if (text == "Period")
            {
                return TransitionTarget.Period;
            }

            return TransitionTarget.Group;
        }

        /// <summary>
        /// Group and any value other than Period are written as "Group", which the string overload
        /// returns to Group by default.
        /// </summary>
        internal static string ParseTransitionTarget(TransitionTarget value)
        {
            if (value == TransitionTarget.Period)
            {
                return "Period";
            }
            
            return "Group";
        }
		
		/// <summary>
		/// Five view spellings are matched. "FreeBusy" and "FreeBusyMerged" stay distinct because
		/// each test compares the whole string. Unmatched text yields None.
		/// </summary>
		internal static FreeBusyViewType ParseFreeBusyViewType(string text)
        {
			if (text == "Detailed")
            {
				return FreeBusyViewType.Detailed;
			}
			if (text == "DetailedMerged")
			{
				return FreeBusyViewType.DetailedMerged;
			}
            if (text == "FreeBusy")
            {
                return FreeBusyViewType.FreeBusy;
            }
            if (text == "FreeBusyMerged")
            {
                return FreeBusyViewType.FreeBusyMerged;
            }
            if (text == "MergedOnly")
            {
                return FreeBusyViewType.MergedOnly;
            }
			return FreeBusyViewType.None;
		}

		/// <summary>
		/// The five view members are written with the parser's spellings. None and unlisted values
		/// are written as "none", which reads back as None.
		/// </summary>
		internal static string ParseFreeBusyViewType(FreeBusyViewType value)
		{
			if(value == FreeBusyViewType.Detailed)
			{
				return "Detailed";
			}
			if (value == FreeBusyViewType.DetailedMerged)
			{
				return "DetailedMerged";
			}
			if(value == FreeBusyViewType.FreeBusy)
			{
				return "FreeBusy";
			}
			if(value == FreeBusyViewType.FreeBusyMerged)
			{
				return "FreeBusyMerged";
			}
			if(value == FreeBusyViewType.MergedOnly)
			{
				return "MergedOnly";
			}
			return "none";
		}
		
		/// <summary>
		/// "LatestReply", "Subject" and "Signature" are tested. Other is the fallback, so "Other"
		/// and any unknown or null text give Other.
		/// </summary>
		internal static Position ParsePosition(string text)
        {
			if (text == "LatestReply")
            {
				return Position.LatestReply;
			}
			if (text == "Subject")
			{
				return Position.Subject;
			}
            if (text == "Signature")
            {
                return Position.Signature;
            }

			return Position.Other;
		}

		/// <summary>
		/// Other and unlisted values become "Other", which matches the fallback of the string
		/// overload, so the round trip holds.
		/// </summary>
		internal static string ParsePosition(Position value)
		{
			if(value == Position.LatestReply)
			{
				return "LatestReply";
			}
			if (value == Position.Subject)
			{
				return "Subject";
			}
			if(value == Position.Signature)
			{
				return "Signature";
			}

			return "Other";
		}
		
		/// <summary>
		/// Here "Other" is an explicit match for the Other member. Only text outside the three
		/// spellings, null included, yields None.
		/// </summary>
		internal static SelectedMailingAddress ParseSelectedMailingAddress(string text)
        {
			if(text == "Business")
            {
				return SelectedMailingAddress.Business;
			}
			if(text == "Home")
            {
				return SelectedMailingAddress.Home;
			}
			if(text == "Other")
            {
				return SelectedMailingAddress.Other;
			}
			return SelectedMailingAddress.None;
		}

		/// <summary>
		/// The three address members keep their names. None and unlisted values become "none",
		/// which reads back as None.
		/// </summary>
		internal static string ParseSelectedMailingAddress(SelectedMailingAddress value)
		{
			if(value == SelectedMailingAddress.Business)
			{
				return "Business";
			}
			if(value == SelectedMailingAddress.Home)
			{
				return "Home";
			}
			if(value == SelectedMailingAddress.Other)
			{
				return "Other";
			}
			return "none";
		}
		
		/// <summary>
		/// Only "Beginning" is tested; "End", null and any other text all give End.
		/// </summary>
		internal static IndexBasePoint ParseIndexBasePoint(string text)
        {
			if(text == "Beginning")
            {
				return IndexBasePoint.Beginning;
			}
			return IndexBasePoint.End;
		}

		/// <summary>
		/// Beginning is written as "Beginning", and End or any other value as "End", so both
		/// members round-trip.
		/// </summary>
		internal static string ParseIndexBasePoint(IndexBasePoint value)
		{
			if(value == IndexBasePoint.Beginning)
			{
				return "Beginning";
			}
			return "End";
		}
		
		/// <summary>
		/// Three reply and forward spellings are matched exactly; anything else yields None.
		/// </summary>
		internal static LastVerbExecuted ParseLastVerbExecuted(string text)
        {
			if(text == "ReplyToSender")
            {
				return LastVerbExecuted.ReplyToSender;
			}
			if(text == "ReplyToAll")
            {
				return LastVerbExecuted.ReplyToAll;
			}
			if(text == "Forward")
            {
				return LastVerbExecuted.Forward;
			}
			return LastVerbExecuted.None;
		}

		/// <summary>
		/// Named members keep their spellings. None and unlisted values give "none", which the
		/// string overload maps to None.
		/// </summary>
		internal static string ParseLastVerbExecuted(LastVerbExecuted value)
		{
			if(value == LastVerbExecuted.ReplyToSender)
			{
				return "ReplyToSender";
			}
			if(value == LastVerbExecuted.ReplyToAll)
			{
				return "ReplyToAll";
			}
			if(value == LastVerbExecuted.Forward)
			{
				return "Forward";
			}
			return "none";
		}
		
		/// <summary>
		/// "All" and "Known" are recognised; unmatched text yields None.
		/// </summary>
		internal static ExternalAudience ParseExternalAudience(string text)
        {
			if(text == "All")
            {
				return ExternalAudience.All;
			}
			if(text == "Known")
            {
				return ExternalAudience.Known;
			}
			return ExternalAudience.None;
		}

		/// <summary>
		/// None and unlisted values give "none". All and Known keep their names and round-trip.
		/// </summary>
		internal static string ParseExternalAudience(ExternalAudience value)
		{
			if(value == ExternalAudience.All)
			{
				return "All";
			}
			if(value == ExternalAudience.Known)
			{
				return "Known";
			}
			return "none";
		}
		
		/// <summary>
		/// Scheduled is the fallback, so "Scheduled", null and any unrecognised text all produce
		/// Scheduled. A misspelt state therefore reads as Scheduled rather than Disabled.
		/// </summary>
		internal static OutOfOfficeState ParseOutOfOfficeState(string text)
        {
			if(text == "Disabled")
            {
				return OutOfOfficeState.Disabled;
			}
			if(text == "Enabled")
            {
				return OutOfOfficeState.Enabled;
			}
			return OutOfOfficeState.Scheduled;
		}

		/// <summary>
		/// Disabled and Enabled keep their names. Scheduled and any unlisted value become
		/// "Scheduled", which parses back through the fallback.
		/// </summary>
		internal static string ParseOutOfOfficeState(OutOfOfficeState value)
		{
			if(value == OutOfOfficeState.Disabled)
			{
				return "Disabled";
			}
			if(value == OutOfOfficeState.Enabled)
			{
				return "Enabled";
			}
			return "Scheduled";
		}

        /// <summary>
        /// "ActiveDirectory" and "Store" are matched exactly; other text yields None.
        /// </summary>
        internal static ContactSource ParseContactSource(string text)
        {
            if(text == "ActiveDirectory")
            {
                return ContactSource.ActiveDirectory;
            }
            if(text == "Store")
            {
                return ContactSource.Store;
            }

            return ContactSource.None;
        }

        /// <summary>
        /// Both named sources keep their spellings. None and unlisted values give "none", which
        /// parses back to None.
        /// </summary>
        internal static string ParseContactSource(ContactSource value)
        {
            if(value == ContactSource.ActiveDirectory)
            {
                return "ActiveDirectory";
            }
            if(value == ContactSource.Store)
            {
                return "Store";
            }
            
            return "none";
        }

        /// <summary>
        /// Only "Maximum" is tested, so "Minimum", null and any other text give Minimum.
        /// </summary>
        internal static Aggregate ParseAggregate(string text)
        {
            if (text == "Maximum")
            {
                return Aggregate.Maximum;
            }
            
            return Aggregate.Minimum;
        }

        /// <summary>
        /// Maximum becomes "Maximum"; Minimum and any other value become "Minimum".
        /// </summary>
        internal static string ParseAggregate(Aggregate value)
        {
            if (value == Aggregate.Maximum)
            {
                return "Maximum";
            }

            return "Minimum";
        }

        /// <summary>
        /// "All" and "Owned" are recognised; anything else yields None.
        /// </summary>
        internal static PermissionAction ParsePermissionAction(string text)
        {
            if(text == "All")
            {
                return PermissionAction.All;
            }
            if(text == "Owned")
            {
                return PermissionAction.Owned;
            }
            
            return PermissionAction.None;
        }

        /// <summary>
        /// None and unlisted values give "none"; All and Owned keep their names.
        /// </summary>
        internal static string ParsePermissionAction(PermissionAction value)
        {
            if(value == PermissionAction.All)
            {
                return "All";
            }
            if(value == PermissionAction.Owned)
            {
                return "Owned";
            }
            
            return "none";
        }

        /// <summary>
        /// Three read-access levels are matched against the whole string, so "TimeOnly" cannot
        /// match "TimeAndSubjectAndLocation". Unmatched text yields None.
        /// </summary>
        internal static CalendarPermissionReadAccess ParseCalendarPermissionReadAccess(string text)
        {
            if(text == "FullDetails")
            {
                return CalendarPermissionReadAccess.FullDetails;
            }
            if(text == "TimeAndSubjectAndLocation")
            {
                return CalendarPermissionReadAccess.TimeAndSubjectAndLocation;
            }
            if(text == "TimeOnly")
            {
                return CalendarPermissionReadAccess.TimeOnly;
            }
            
            return CalendarPermissionReadAccess.None;
        }

        /// <summary>
        /// The three levels keep their names. None and unlisted values become "none", which reads
        /// back as None.
        /// </summary>
        internal static string ParseCalendarPermissionReadAccess(CalendarPermissionReadAccess value)
        {
            if(value == CalendarPermissionReadAccess.FullDetails)
            {
                return "FullDetails";
            }
            if(value == CalendarPermissionReadAccess.TimeAndSubjectAndLocation)
            {
                return "TimeAndSubjectAndLocation";
            }
            if(value == CalendarPermissionReadAccess.TimeOnly)
            {
                return "TimeOnly";
            }
            
            return "none";
        }

        /// <summary>
        /// Only "FullDetails" is recognised; every other input yields None.
        /// </summary>
        internal static PermissionReadAccess ParsePermissionReadAccess(string text)
        {
            if(text == "FullDetails")
            {
                return PermissionReadAccess.FullDetails;
            }

            return PermissionReadAccess.None;
        }

        /// <summary>
        /// FullDetails becomes "FullDetails"; None and anything else become "none".
        /// </summary>
        internal static string ParsePermissionReadAccess(PermissionReadAccess value)
        {
            if(value == PermissionReadAccess.FullDetails)
            {
                return "FullDetails";
            }

            return "none";
        }

        /// <summary>
        /// Seven call states are tested. Transferring is the fallback, so "Transferring", null and
        /// any unknown text all give Transferring.
        /// </summary>
        internal static CallState ParseCallState(string text)
        {
            if(text == "Alerted")
            {
                return CallState.Alerted;
            }
            if(text == "Connected")
            {
                return CallState.Connected;
            }
            if(text == "Connecting")
            {
                return CallState.Connecting;
            }
            if(text == "Disconnected")
            {
                return CallState.Disconnected;
            }
            if(text == "Forwarding")
            {
                return CallState.Forwarding;
            }
            if(text == "Idle")
            {
                return CallState.Idle;
            }
            if(text == "Incoming")
            {
                return CallState.Incoming;
            }
            
            return CallState.Transferring;
        }

        /// <summary>
        /// The seven tested states keep their names. Transferring and any unlisted value become
        /// "Transferring", which matches the parser's fallback.
        /// </summary>
        internal static string ParseCallState(CallState value)
        {
            if(value == CallState.Alerted)
            {
                return "Alerted";
            }
            if(value == CallState.Connected)
            {
                return "Connected";
            }
            if(value == CallState.Connecting)
            {
                return "Connecting";
            }
            if(value == CallState.Disconnected)
            {
                return "Disconnected";
            }
            if(value == CallState.Forwarding)
            {
                return "Forwarding";
            }
            if(value == CallState.Idle)
            {
                return "Idle";
            }
            if(value == CallState.Incoming)
            {
                return "Incoming";
            }

            return "Transferring";
        }

        /// <summary>
        /// Three causes are matched, and "Other" here is an explicit match for EventCause.Other.
        /// Unmatched text yields None.
        /// </summary>
        internal static EventCause ParseEventCause(string text)
        {
            if(text == "NoAnswer")
            {
                return EventCause.NoAnswer;
            }
            if(text == "Other")
            {
                return EventCause.Other;
            }
            if(text == "UserBusy")
            {
                return EventCause.UserBusy;
            }

            return EventCause.None;
        }

        /// <summary>
        /// Named causes keep their spellings. None and unlisted values give "none", which the
        /// string overload maps back to None.
        /// </summary>
        internal static string ParseEventCause(EventCause value)
        {
            if(value == EventCause.NoAnswer)
            {
                return "NoAnswer";
            }
            if(value == EventCause.Other)
            {
                return "Other";
            }
            if(value == EventCause.UserBusy)
            {
                return "UserBusy";
            }

            return "none";
        }

        /// <summary>
        /// "Female" and "Male" are matched exactly; other text yields None.
        /// </summary>
        internal static Gender ParseGender(string text)
        {
            if(text == "Female")
            {
                return Gender.Female;
            }
            if(text == "Male")
            {
                return Gender.Male;
            }

            return Gender.None;
        }

        /// <summary>
        /// None and unlisted values give "none", which the string overload maps to None.
        /// </summary>
        internal static string ParseGender(Gender value)
        {
            if(value == Gender.Female)
            {
                return "Female";
            }
            if(value == Gender.Male)
            {
                return "Male";
            }

            return "none";
        }

        /// <summary>
        /// Only "OutOfOffice" is tested; "Default" and all other text give Default.
        /// </summary>
        internal static GreetingType ParseGreetingType(string text)
        {
            if(text == "OutOfOffice")
            {
                return GreetingType.OutOfOffice;
            }

            return GreetingType.Default;
        }

        /// <summary>
        /// OutOfOffice becomes "OutOfOffice"; Default and any other value become "Default".
        /// </summary>
        internal static string ParseGreetingType(GreetingType value)
        {
            if(value == GreetingType.OutOfOffice)
            {
                return "OutOfOffice";
            }

            return "Default";
        }
		
		/// <summary>
		/// The text puts an underscore before the service-pack suffix, as in "Exchange2013_SP1",
		/// while the member names leave it out (Exchange2013SP1). Exchange2007SP1 is the fallback,
		/// so "Exchange2007_SP1", null and any unknown version text all give it. Whole-string
		/// equality keeps "Exchange2010" and "Exchange2010_SP1" apart.
		/// </summary>
		internal static RequestServerVersion ParseRequestServerVersion(string text)
        {
			if(text == "Exchange2016")
            {
				return RequestServerVersion.Exchange2016;
			}
			if(text == "Exchange2013_SP1")
            {
				return RequestServerVersion.Exchange2013SP1;
			}
			if(text == "Exchange2013")
            {
				return RequestServerVersion.Exchange2013;
			}
			if(text == "Exchange2010")
            {
				return RequestServerVersion.Exchange2010;
			}
			if(text == "Exchange2010_SP1")
            {
				return RequestServerVersion.Exchange2010SP1;
			}
            if (text == "Exchange2010_SP2")
            {
                return RequestServerVersion.Exchange2010SP2;
            }
            if (text == "Exchange2007")
			{
				return RequestServerVersion.Exchange2007;
			}

            return RequestServerVersion.Exchange2007SP1;
		}

		/// <summary>
		/// Convert a RequestServerVersion to its string equivalent. 
		/// </summary>
        /// <param name="version">The input RequestServerVersion to convert.</param>
		public static string ParseRequestServerVersion(RequestServerVersion version)
		{
			// Writes the underscore form that the string overload tests for. Exchange2007SP1 and
			// any unlisted value fall through to "Exchange2007_SP1", which parses back to
			// Exchange2007SP1. Unlike the other overloads here, this one is public.
			if(version == RequestServerVersion.Exchange2016)
			{
				return "Exchange2016";
			}
			if(version == RequestServerVersion.Exchange2013SP1)
			{
				return "Exchange2013_SP1";
			}
			if(version == RequestServerVersion.Exchange2013)
			{
				return "Exchange2013";
			}
			if(version == RequestServerVersion.Exchange2010)
			{
				return "Exchange2010";
			}
			if(version == RequestServerVersion.Exchange2010SP1)
			{
				return "Exchange2010_SP1";
            }
            if (version == RequestServerVersion.Exchange2010SP2)
            {
                return "Exchange2010_SP2";
            }
            if (version == RequestServerVersion.Exchange2007)
			{
				return "Exchange2007";
			}

            return "Exchange2007_SP1";
		}
		
		/// <summary>
		/// The text is uppercase "HTML" while the member is Html. "Html" or "html" match nothing
		/// and yield None, as does any text outside the three spellings.
		/// </summary>
		internal static BodyType ParseBodyType(string text)
        {
			if(text == "HTML")
            {
				return BodyType.Html;
			}
			if(text == "Text")
            {
				return BodyType.Text;
			}
			if(text == "Best")
            {
				return BodyType.Best;
			}
			return BodyType.None;
		}

		/// <summary>
		/// Html is written as "HTML" so it matches the parser's test, and Best becomes "Best".
		/// </summary>
		internal static string ParseBodyType(BodyType value)
		{
			if(value == BodyType.Html)
			{
				return "HTML";
			}
			if(value == BodyType.Best)
			{
				return "Best";
			}
			
			return "Text";
		}
		
		/// <summary>
		/// Five colours are matched exactly; unmatched or null text yields None.
		/// </summary>
		internal static NoteColor ParseNoteColor(string text)
        {
			if(text == "Blue")
            {
				return NoteColor.Blue;
			}
			if(text == "Green")
            {
				return NoteColor.Green;
			}
			if(text == "Pink")
            {
				return NoteColor.Pink;
			}
			if(text == "Yellow")
            {
				return NoteColor.Yellow;
			}
			if(text == "White")
            {
				return NoteColor.White;
			}
			return NoteColor.None;
		}

		/// <summary>
		/// The five colours are written with the spellings the string overload tests for, so each
		/// one round-trips unchanged.
		/// </summary>
		internal static string ParseNoteColor(NoteColor value)
		{
			if(value == NoteColor.Blue)
			{
				return "Blue";
			}
			if(value == NoteColor.Green)
			{
				return "Green";
			}
			if(value == NoteColor.Pink)
			{
				return "Pink";
			}
			if(value == NoteColor.Yellow)
			{
				return "Yellow";
			}
			if(value == NoteColor.White)
			{
				return "White";
			}
            
            return "Blue";
		}
    }
}
