/*
 * Converts Exchange enumeration values to and from strings, mostly as pairs of static Parse and
 * ToString methods on a partial class. Each string comes from aa.ecv at call time, and a Parse
 * method and its ToString counterpart use the same numeric key for a given member. Parse methods
 * compare with C# string equality, which is ordinal and case-sensitive, and test keys in order,
 * returning on the first match. Most Parse methods return the enum's None member when nothing
 * matches, and ToString methods return a fallback key's string for unlisted members. Several enums
 * reuse the same keys, so one string can stand for members of different enums.
 */
using Independentsoft.Exchange;

internal partial class EnumConverter {
	/// <summary>
	/// Tests eleven keys in turn. A value matching none of them, including one that differs from a
	/// key's string only in letter case, yields CalendarPermissionLevel.None.
	/// </summary>
	internal static CalendarPermissionLevel ParseCalendarPermissionLevel(string value)
	{
		if(value == aa.ecv(16257))
		{
			return CalendarPermissionLevel.Author;
		}
		if(value == aa.ecv(16378))
		{
			return CalendarPermissionLevel.Contributor;
		}
		if(value == aa.ecv(16280))
		{
			return CalendarPermissionLevel.Custom;
		}
		if(value == aa.ecv(16287))
		{
			return CalendarPermissionLevel.Editor;
		}
		if(value == aa.ecv(16374))
		{
			return CalendarPermissionLevel.FreeBusyTimeAndSubjectAndLocation;
		}
		if(value == aa.ecv(15400))
		{
			return CalendarPermissionLevel.FreeBusyTimeOnly;
		}
		if(value == aa.ecv(15417))
		{
			return CalendarPermissionLevel.NoneditingAuthor;
		}
		if(value == aa.ecv(15370))
		{
			return CalendarPermissionLevel.Owner;
		}
		if(value == aa.ecv(15360))
		{
			return CalendarPermissionLevel.PublishingAuthor;
		}
		if(value == aa.ecv(15377))
		{
			return CalendarPermissionLevel.PublishingEditor;
		}
		if(value == aa.ecv(16278))
		{
			return CalendarPermissionLevel.Reviewer;
		}
		// Reached only after all eleven comparisons fail.
		return CalendarPermissionLevel.None;
	}
	
	/// <summary>
	/// Uses the same keys as ParseCalendarPermissionLevel, member for member, so each listed member
	/// parses back to itself.
	/// </summary>
	internal static string CalendarPermissionLevelToString(CalendarPermissionLevel value)
	{
		if(value == CalendarPermissionLevel.Author)
		{
			return aa.ecv(16257);
		}
		if(value == CalendarPermissionLevel.Contributor)
		{
			return aa.ecv(16378);
		}
		if(value == CalendarPermissionLevel.Custom)
		{
			return aa.ecv(16280);
		}
		if(value == CalendarPermissionLevel.Editor)
		{
			return aa.ecv(16287);
		}
		if(value == CalendarPermissionLevel.FreeBusyTimeAndSubjectAndLocation)
		{
			return aa.ecv(16374);
		}
		if(value == CalendarPermissionLevel.FreeBusyTimeOnly)
		{
			return aa.ecv(15400);
		}
		if(value == CalendarPermissionLevel.NoneditingAuthor)
		{
			return aa.ecv(15417);
		}
		if(value == CalendarPermissionLevel.Owner)
		{
			return aa.ecv(15370);
		}
		if(value == CalendarPermissionLevel.PublishingAuthor)
		{
			return aa.ecv(15360);
		}
		if(value == CalendarPermissionLevel.PublishingEditor)
		{
			return aa.ecv(15377);
		}
		if(value == CalendarPermissionLevel.Reviewer)
		{
			return aa.ecv(16278);
		}
		// Unlisted members such as None get key 16280, the same key used for Custom. Tracing None:
		// it becomes the string for 16280, which ParseCalendarPermissionLevel turns into Custom,
		// not None.
		return aa.ecv(16280);
	}
	
	/// <summary>
	/// Uses the same keys as ParseCalendarPermissionLevel except 16374 and 15400. A string that
	/// only those two keys produce therefore yields PermissionLevel.None here.
	/// </summary>
	internal static PermissionLevel ParsePermissionLevel(string value)
	{
		if(value == aa.ecv(16257))
		{
			return PermissionLevel.Author;
		}
		if(value == aa.ecv(16378))
		{
			return PermissionLevel.Contributor;
		}
		if(value == aa.ecv(16280))
		{
			return PermissionLevel.Custom;
		}
		if(value == aa.ecv(16287))
		{
			return PermissionLevel.Editor;
		}
		if(value == aa.ecv(15417))
		{
			return PermissionLevel.NoneditingAuthor;
		}
		if(value == aa.ecv(15370))
		{
			return PermissionLevel.Owner;
		}
		if(value == aa.ecv(15360))
		{
			return PermissionLevel.PublishingAuthor;
		}
		if(value == aa.ecv(15377))
		{
			return PermissionLevel.PublishingEditor;
		}
		if(value == aa.ecv(16278))
		{
			return PermissionLevel.Reviewer;
		}
		// Also reached for any value that only the calendar-specific keys 16374 or 15400 produce.
		return PermissionLevel.None;
	}
	
	/// <summary>
	/// Mirrors ParsePermissionLevel key for key. As in the calendar version, the fallback is key
	/// 16280, the Custom key, so None converted and parsed again comes back as Custom.
	/// </summary>
	internal static string PermissionLevelToString(PermissionLevel value)
	{
		if(value == PermissionLevel.Author)
		{
			return aa.ecv(16257);
		}
		if(value == PermissionLevel.Contributor)
		{
			return aa.ecv(16378);
		}
		if(value == PermissionLevel.Custom)
		{
			return aa.ecv(16280);
		}
		if(value == PermissionLevel.Editor)
		{
			return aa.ecv(16287);
		}
		if(value == PermissionLevel.NoneditingAuthor)
		{
			return aa.ecv(15417);
		}
		if(value == PermissionLevel.Owner)
		{
			return aa.ecv(15370);
		}
		if(value == PermissionLevel.PublishingAuthor)
		{
			return aa.ecv(15360);
		}
		if(value == PermissionLevel.PublishingEditor)
		{
			return aa.ecv(15377);
		}
		if(value == PermissionLevel.Reviewer)
		{
			return aa.ecv(16278);
		}
		return aa.ecv(16280);
	}
	
	/// <summary>
	/// Checks twelve keys, each tied to one FileAsMapping member. A value matching none of them
	/// yields FileAsMapping.None.
	/// </summary>
	internal static FileAsMapping ParseFileAsMapping(string value)
	{
		if(value == aa.ecv(15458))
		{
			return FileAsMapping.Company;
		}
		if(value == aa.ecv(15482))
		{
			return FileAsMapping.CompanyLastCommaFirst;
		}
		if(value == aa.ecv(15424))
		{
			return FileAsMapping.CompanyLastFirst;
		}
		if(value == aa.ecv(15441))
		{
			return FileAsMapping.CompanyLastSpaceFirst;
		}
		if(value == aa.ecv(15527))
		{
			return FileAsMapping.FirstSpaceLast;
		}
		if(value == aa.ecv(15542))
		{
			return FileAsMapping.LastCommaFirst;
		}
		if(value == aa.ecv(15493))
		{
			return FileAsMapping.LastCommaFirstCompany;
		}
		if(value == aa.ecv(15595))
		{
			return FileAsMapping.LastFirst;
		}
		if(value == aa.ecv(15589))
		{
			return FileAsMapping.LastFirstCompany;
		}
		if(value == aa.ecv(15606))
		{
			return FileAsMapping.LastFirstSuffix;
		}
		if(value == aa.ecv(15558))
		{
			return FileAsMapping.LastSpaceFirst;
		}
		if(value == aa.ecv(15573))
		{
			return FileAsMapping.LastSpaceFirstCompany;
		}
		return FileAsMapping.None;
	}
	
	/// <summary>
	/// Mirrors ParseFileAsMapping key for key. Unlisted members, including None, get key 1154,
	/// which ParseFileAsMapping does not test, so that string parses to None unless it equals one
	/// of the twelve listed strings.
	/// </summary>
	internal static string FileAsMappingToString(FileAsMapping value)
	{
		if(value == FileAsMapping.Company)
		{
			return aa.ecv(15458);
		}
		if(value == FileAsMapping.CompanyLastCommaFirst)
		{
			return aa.ecv(15482);
		}
		if(value == FileAsMapping.CompanyLastFirst)
		{
			return aa.ecv(15424);
		}
		if(value == FileAsMapping.CompanyLastSpaceFirst)
		{
			return aa.ecv(15441);
		}
		if(value == FileAsMapping.FirstSpaceLast)
		{
			return aa.ecv(15527);
		}
		if(value == FileAsMapping.LastCommaFirst)
		{
			return aa.ecv(15542);
		}
		if(value == FileAsMapping.LastCommaFirstCompany)
		{
			return aa.ecv(15493);
		}
		if(value == FileAsMapping.LastFirst)
		{
			return aa.ecv(15595);
		}
		if(value == FileAsMapping.LastFirstCompany)
		{
			return aa.ecv(15589);
		}
		if(value == FileAsMapping.LastFirstSuffix)
		{
			return aa.ecv(15606);
		}
		if(value == FileAsMapping.LastSpaceFirst)
		{
			return aa.ecv(15558);
		}
		if(value == FileAsMapping.LastSpaceFirstCompany)
		{
			return aa.ecv(15573);
		}
		return aa.ecv(1154);
	}
	
	/// <summary>
	/// Ignores value and returns ConversationTopic for every input, including null.
	/// </summary>
	internal static StandardGroupByPropertyPath ParseStandardGroupByPropertyPath(string value)
	{
		return StandardGroupByPropertyPath.ConversationTopic;
	}
	
	/// <summary>
	/// Ignores value and returns the string for key 5776 for every member.
	/// </summary>
	internal static string StandardGroupByPropertyPathToString(StandardGroupByPropertyPath value)
	{
		return aa.ecv(5776);
	}
	
	/// <summary>
	/// Only two keys are tested: 1413 gives Default and 15675 gives Anonymous. Anything else gives
	/// StandardUser.None.
	/// </summary>
	internal static StandardUser ParseStandardUser(string value)
	{
		if(value == aa.ecv(1413))
		{
			return StandardUser.Default;
		}
		if(value == aa.ecv(15675))
		{
			return StandardUser.Anonymous;
		}
		return StandardUser.None;
	}
	
	/// <summary>
	/// Unlisted members get key 1154, the same fallback key used by FileAsMappingToString.
	/// </summary>
	internal static string StandardUserToString(StandardUser value)
	{
		if(value == StandardUser.Default)
		{
			return aa.ecv(1413);
		}
		if(value == StandardUser.Anonymous)
		{
			return aa.ecv(15675);
		}
		return aa.ecv(1154);
	}
	
	/// <summary>
	/// Converts five members with keys 22959, 24865, 15669, 15671 and 15625. None and any other
	/// member get key 1154.
	/// </summary>
	internal static string MeetingStatusToString(MeetingStatus value)
	{
		if(value == MeetingStatus.NonMeeting)
		{
			return aa.ecv(22959);
		}
		if(value == MeetingStatus.Meeting)
		{
			return aa.ecv(24865);
		}
		if(value == MeetingStatus.Received)
		{
			return aa.ecv(15669);
		}
		if(value == MeetingStatus.CanceledOrganizer)
		{
			return aa.ecv(15671);
		}
		if(value == MeetingStatus.Canceled)
		{
			return aa.ecv(15625);
		}
		return aa.ecv(1154);
	}
	
	/// <summary>
	/// The reverse of MeetingStatusToString with the same five keys. A value matching none of them
	/// yields MeetingStatus.None.
	/// </summary>
	internal static MeetingStatus ParseMeetingStatus(string value)
	{
		if(value == aa.ecv(22959))
		{
			return MeetingStatus.NonMeeting;
		}
		if(value == aa.ecv(24865))
		{
			return MeetingStatus.Meeting;
		}
		if(value == aa.ecv(15669))
		{
			return MeetingStatus.Received;
		}
		if(value == aa.ecv(15671))
		{
			return MeetingStatus.CanceledOrganizer;
		}
		if(value == aa.ecv(15625))
		{
			return MeetingStatus.Canceled;
		}
		return MeetingStatus.None;
	}
	
	/// <summary>
	/// Reuses three MeetingStatus keys with other meanings here: 24865 gives Organized (Meeting
	/// there), 15669 gives Accepted (Received there) and 15671 gives NotResponded
	/// (CanceledOrganizer there). The caller's choice of method, not the string, decides the
	/// member.
	/// </summary>
	internal static ResponseStatus ParseResponseStatus(string value)
	{
		if(value == aa.ecv(24865))
		{
			return ResponseStatus.Organized;
		}
		if(value == aa.ecv(15627))
		{
			return ResponseStatus.Tentative;
		}
		if(value == aa.ecv(15669))
		{
			return ResponseStatus.Accepted;
		}
		if(value == aa.ecv(15629))
		{
			return ResponseStatus.Declined;
		}
		if(value == aa.ecv(15671))
		{
			return ResponseStatus.NotResponded;
		}
		return ResponseStatus.None;
	}
	
	/// <summary>
	/// Unlisted members get key 22959, which ParseMeetingStatus maps to NonMeeting and
	/// ParseResponseStatus does not test. Tracing None: it becomes that string, which parses back
	/// to ResponseStatus.None.
	/// </summary>
	internal static string ResponseStatusToString(ResponseStatus value)
	{
		if(value == ResponseStatus.Organized)
		{
			return aa.ecv(24865);
		}
		if(value == ResponseStatus.Tentative)
		{
			return aa.ecv(15627);
		}
		if(value == ResponseStatus.Accepted)
		{
			return aa.ecv(15669);
		}
		if(value == ResponseStatus.Declined)
		{
			return aa.ecv(15629);
		}
		if(value == ResponseStatus.NotResponded)
		{
			return aa.ecv(15671);
		}
		return aa.ecv(22959);
	}
	
	/// <summary>
	/// Uses keys 15631, 15620, 15646, 15635 and 15639, the same keys LegacyFreeBusyToString uses
	/// for the same-named members. Unlisted members get key 1154.
	/// </summary>
	internal static string BusyStatusToString(BusyStatus value)
	{
		if(value == BusyStatus.Free)
		{
			return aa.ecv(15631);
		}
		if(value == BusyStatus.Tentative)
		{
			return aa.ecv(15620);
		}
		if(value == BusyStatus.Busy)
		{
			return aa.ecv(15646);
		}
		if(value == BusyStatus.OutOfOffice)
		{
			return aa.ecv(15635);
		}
		if(value == BusyStatus.WorkingElsewhere)
		{
			return aa.ecv(15639);
		}
		return aa.ecv(1154);
	}
	
	/// <summary>
	/// The reverse of BusyStatusToString. The string for key 15736, which ParseLegacyFreeBusy maps
	/// to NoData, is not tested here, so it yields BusyStatus.None.
	/// </summary>
	internal static BusyStatus ParseBusyStatus(string value)
	{
		if(value == aa.ecv(15631))
		{
			return BusyStatus.Free;
		}
		if(value == aa.ecv(15620))
		{
			return BusyStatus.Tentative;
		}
		if(value == aa.ecv(15646))
		{
			return BusyStatus.Busy;
		}
		if(value == aa.ecv(15635))
		{
			return BusyStatus.OutOfOffice;
		}
		if(value == aa.ecv(15639))
		{
			return BusyStatus.WorkingElsewhere;
		}
		return BusyStatus.None;
	}
	
	/// <summary>
	/// Checks the five BusyStatus keys plus 15736 for NoData. The keys are tested in a different
	/// order than in ParseBusyStatus, but each key still maps to the same-named member.
	/// </summary>
	internal static LegacyFreeBusy ParseLegacyFreeBusy(string value)
	{
		if(value == aa.ecv(15646))
		{
			return LegacyFreeBusy.Busy;
		}
		if(value == aa.ecv(15631))
		{
			return LegacyFreeBusy.Free;
		}
		if(value == aa.ecv(15736))
		{
			return LegacyFreeBusy.NoData;
		}
		if(value == aa.ecv(15635))
		{
			return LegacyFreeBusy.OutOfOffice;
		}
		if(value == aa.ecv(15620))
		{
			return LegacyFreeBusy.Tentative;
		}
		if(value == aa.ecv(15639))
		{
			return LegacyFreeBusy.WorkingElsewhere;
		}
		return LegacyFreeBusy.None;
	}
	
	/// <summary>
	/// Mirrors ParseLegacyFreeBusy key for key. None and other unlisted members get fallback key
	/// 1154.
	/// </summary>
	internal static string LegacyFreeBusyToString(LegacyFreeBusy value)
	{
		if(value == LegacyFreeBusy.Busy)
		{
			return aa.ecv(15646);
		}
		if(value == LegacyFreeBusy.Free)
		{
			return aa.ecv(15631);
		}
		if(value == LegacyFreeBusy.NoData)
		{
			return aa.ecv(15736);
		}
		if(value == LegacyFreeBusy.OutOfOffice)
		{
			return aa.ecv(15635);
		}
		if(value == LegacyFreeBusy.Tentative)
		{
			return aa.ecv(15620);
		}
		if(value == LegacyFreeBusy.WorkingElsewhere)
		{
			return aa.ecv(15639);
		}
		return aa.ecv(1154);
	}
	
	/// <summary>
	/// Tests four keys: 15743 gives Excellent, 15689 Fair, 15694 Good and 15683 Poor. Any other
	/// string gives SuggestionQuality.None, and this class has no matching ToString method.
	/// </summary>
	internal static SuggestionQuality ParseSuggestionQuality(string value)
	{
		if(value == aa.ecv(15743))
		{
			return SuggestionQuality.Excellent;
		}
		if(value == aa.ecv(15689))
		{
			return SuggestionQuality.Fair;
		}
		if(value == aa.ecv(15694))
		{
			return SuggestionQuality.Good;
		}
		if(value == aa.ecv(15683))
		{
			return SuggestionQuality.Poor;
		}
		return SuggestionQuality.None;
	}
}
