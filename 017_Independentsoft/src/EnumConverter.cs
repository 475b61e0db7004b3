/*
 * Converts between several Exchange enumeration types and their string forms, with one Parse and
 * one Format method per type. Most methods compare against strings fetched by number from ch.hgy.
 * Within each Parse/Format pair, each listed member uses the same number in both directions, so it
 * round-trips to itself. Most parsers fall back to the type's None member when nothing matches.
 * Formatters fall back to a fixed string that some parsers do not recognise, and several types
 * reuse the same string numbers, so one text can mean different members depending on which parser
 * reads it.
 */
using Independentsoft.Exchange;

internal partial class EnumConverter
{
	/// <summary>
	/// Matching is exact ordinal string equality, so text differing only in case or whitespace
	/// matches no branch and falls through to None.
	/// </summary>
	internal static CalendarPermissionLevel ParseCalendarPermissionLevel(string value)
	{
		if (value == ch.hgy(9694))
		{
			return CalendarPermissionLevel.Author;
		}
		if (value == ch.hgy(9639))
		{
			return CalendarPermissionLevel.Contributor;
		}
		if (value == ch.hgy(9669))
		{
			return CalendarPermissionLevel.Custom;
		}
		if (value == ch.hgy(9676))
		{
			return CalendarPermissionLevel.Editor;
		}
		if (value == ch.hgy(9643))
		{
			return CalendarPermissionLevel.FreeBusyTimeAndSubjectAndLocation;
		}
		if (value == ch.hgy(9589))
		{
			return CalendarPermissionLevel.FreeBusyTimeOnly;
		}
		if (value == ch.hgy(9574))
		{
			return CalendarPermissionLevel.NoneditingAuthor;
		}
		if (value == ch.hgy(9559))
		{
			return CalendarPermissionLevel.Owner;
		}
		if (value == ch.hgy(9565))
		{
			return CalendarPermissionLevel.PublishingAuthor;
		}
		if (value == ch.hgy(9550))
		{
			return CalendarPermissionLevel.PublishingEditor;
		}
		if (value == ch.hgy(9675))
		{
			return CalendarPermissionLevel.Reviewer;
		}
		// None is only reached by falling through; no text is mapped to it explicitly.
		return CalendarPermissionLevel.None;
	}

	/// <summary>
	/// Each listed member returns the same key number its branch in ParseCalendarPermissionLevel
	/// tests, so a formatted member parses back to itself.
	/// </summary>
	internal static string FormatCalendarPermissionLevel(CalendarPermissionLevel value)
	{
		if (value == CalendarPermissionLevel.Author)
		{
			return ch.hgy(9694);
		}
		if (value == CalendarPermissionLevel.Contributor)
		{
			return ch.hgy(9639);
		}
		if (value == CalendarPermissionLevel.Custom)
		{
			return ch.hgy(9669);
		}
		if (value == CalendarPermissionLevel.Editor)
		{
			return ch.hgy(9676);
		}
		if (value == CalendarPermissionLevel.FreeBusyTimeAndSubjectAndLocation)
		{
			return ch.hgy(9643);
		}
		if (value == CalendarPermissionLevel.FreeBusyTimeOnly)
		{
			return ch.hgy(9589);
		}
		if (value == CalendarPermissionLevel.NoneditingAuthor)
		{
			return ch.hgy(9574);
		}
		if (value == CalendarPermissionLevel.Owner)
		{
			return ch.hgy(9559);
		}
		if (value == CalendarPermissionLevel.PublishingAuthor)
		{
			return ch.hgy(9565);
		}
		if (value == CalendarPermissionLevel.PublishingEditor)
		{
			return ch.hgy(9550);
		}
		if (value == CalendarPermissionLevel.Reviewer)
		{
			return ch.hgy(9675);
		}
		// Unlisted members, including None, return key 9669, the same text as Custom, so
		// formatting None and parsing the result yields Custom rather than None.
		return ch.hgy(9669);
	}

	/// <summary>
	/// Uses the same key numbers as the calendar parser but has no branches for 9643 and 9589, so
	/// those two texts give PermissionLevel.None here.
	/// </summary>
	internal static PermissionLevel ParsePermissionLevel(string value)
	{
		if (value == ch.hgy(9694))
		{
			return PermissionLevel.Author;
		}
		if (value == ch.hgy(9639))
		{
			return PermissionLevel.Contributor;
		}
		if (value == ch.hgy(9669))
		{
			return PermissionLevel.Custom;
		}
		if (value == ch.hgy(9676))
		{
			return PermissionLevel.Editor;
		}
		if (value == ch.hgy(9574))
		{
			return PermissionLevel.NoneditingAuthor;
		}
		if (value == ch.hgy(9559))
		{
			return PermissionLevel.Owner;
		}
		if (value == ch.hgy(9565))
		{
			return PermissionLevel.PublishingAuthor;
		}
		if (value == ch.hgy(9550))
		{
			return PermissionLevel.PublishingEditor;
		}
		if (value == ch.hgy(9675))
		{
			return PermissionLevel.Reviewer;
		}
		return PermissionLevel.None;
	}

	internal static string FormatPermissionLevel(PermissionLevel value)
	{
		if (value == PermissionLevel.Author)
		{
			return ch.hgy(9694);
		}
		if (value == PermissionLevel.Contributor)
		{
			return ch.hgy(9639);
		}
		if (value == PermissionLevel.Custom)
		{
			return ch.hgy(9669);
		}
		if (value == PermissionLevel.Editor)
		{
			return ch.hgy(9676);
		}
		if (value == PermissionLevel.NoneditingAuthor)
		{
			return ch.hgy(9574);
		}
		if (value == PermissionLevel.Owner)
		{
			return ch.hgy(9559);
		}
		if (value == PermissionLevel.PublishingAuthor)
		{
			return ch.hgy(9565);
		}
		if (value == PermissionLevel.PublishingEditor)
		{
			return ch.hgy(9550);
		}
		if (value == PermissionLevel.Reviewer)
		{
			return ch.hgy(9675);
		}
		// As in the calendar formatter, None and unlisted members reuse Custom's key 9669 and
		// therefore parse back as Custom.
		return ch.hgy(9669);
	}

	/// <summary>
	/// Twelve keys map one-to-one onto the named filing orders; any other text yields
	/// FileAsMapping.None.
	/// </summary>
	internal static FileAsMapping ParseFileAsMapping(string value)
	{
		if (value == ch.hgy(9535))
		{
			return FileAsMapping.Company;
		}
		if (value == ch.hgy(9511))
		{
			return FileAsMapping.CompanyLastCommaFirst;
		}
		if (value == ch.hgy(9501))
		{
			return FileAsMapping.CompanyLastFirst;
		}
		if (value == ch.hgy(9486))
		{
			return FileAsMapping.CompanyLastSpaceFirst;
		}
		if (value == ch.hgy(9956))
		{
			return FileAsMapping.FirstSpaceLast;
		}
		if (value == ch.hgy(9963))
		{
			return FileAsMapping.LastCommaFirst;
		}
		if (value == ch.hgy(9946))
		{
			return FileAsMapping.LastCommaFirstCompany;
		}
		if (value == ch.hgy(9904))
		{
			return FileAsMapping.LastFirst;
		}
		if (value == ch.hgy(9914))
		{
			return FileAsMapping.LastFirstCompany;
		}
		if (value == ch.hgy(9899))
		{
			return FileAsMapping.LastFirstSuffix;
		}
		if (value == ch.hgy(9883))
		{
			return FileAsMapping.LastSpaceFirst;
		}
		if (value == ch.hgy(9866))
		{
			return FileAsMapping.LastSpaceFirstCompany;
		}
		return FileAsMapping.None;
	}

	internal static string FormatFileAsMapping(FileAsMapping value)
	{
		if (value == FileAsMapping.Company)
		{
			return ch.hgy(9535);
		}
		if (value == FileAsMapping.CompanyLastCommaFirst)
		{
			return ch.hgy(9511);
		}
		if (value == FileAsMapping.CompanyLastFirst)
		{
			return ch.hgy(9501);
		}
		if (value == FileAsMapping.CompanyLastSpaceFirst)
		{
			return ch.hgy(9486);
		}
		if (value == FileAsMapping.FirstSpaceLast)
		{
			return ch.hgy(9956);
		}
		if (value == FileAsMapping.LastCommaFirst)
		{
			return ch.hgy(9963);
		}
		if (value == FileAsMapping.LastCommaFirstCompany)
		{
			return ch.hgy(9946);
		}
		if (value == FileAsMapping.LastFirst)
		{
			return ch.hgy(9904);
		}
		if (value == FileAsMapping.LastFirstCompany)
		{
			return ch.hgy(9914);
		}
		if (value == FileAsMapping.LastFirstSuffix)
		{
			return ch.hgy(9899);
		}
		if (value == FileAsMapping.LastSpaceFirst)
		{
			return ch.hgy(9883);
		}
		if (value == FileAsMapping.LastSpaceFirstCompany)
		{
			return ch.hgy(9866);
		}
		// Unlisted members, including None, return key 11999, which ParseFileAsMapping never
		// compares against, so that text parses back to FileAsMapping.None.
		return ch.hgy(11999);
	}

	/// <summary>
	/// The argument is ignored: every string, including unrelated or empty text, parses to
	/// ConversationTopic.
	/// </summary>
	internal static StandardGroupByPropertyPath ParseStandardGroupByPropertyPath(string value)
	{
		return StandardGroupByPropertyPath.ConversationTopic;
	}

	/// <summary>
	/// Also ignores its argument and always returns the key 7373 text, so this pair only ever
	/// handles ConversationTopic.
	/// </summary>
	internal static string FormatStandardGroupByPropertyPath(StandardGroupByPropertyPath value)
	{
		return ch.hgy(7373);
	}

	/// <summary>
	/// Only two keys are recognised, 12250 for Default and 9824 for Anonymous; everything else
	/// yields None.
	/// </summary>
	internal static StandardUser ParseStandardUser(string value)
	{
		if (value == ch.hgy(12250))
		{
			return StandardUser.Default;
		}
		if (value == ch.hgy(9824))
		{
			return StandardUser.Anonymous;
		}
		return StandardUser.None;
	}

	internal static string FormatStandardUser(StandardUser value)
	{
		if (value == StandardUser.Default)
		{
			return ch.hgy(12250);
		}
		if (value == StandardUser.Anonymous)
		{
			return ch.hgy(9824);
		}
		// Key 11999 is not tested by ParseStandardUser, so None formats to a text that parses back
		// to None.
		return ch.hgy(11999);
	}

	/// <summary>
	/// These keys overlap with ResponseStatus: 2686, 9834 and 9812 also mean Organized, Accepted
	/// and NotResponded there, so the same text means different members depending on which parser
	/// reads it.
	/// </summary>
	internal static string FormatMeetingStatus(MeetingStatus value)
	{
		if (value == MeetingStatus.NonMeeting)
		{
			return ch.hgy(20450);
		}
		if (value == MeetingStatus.Meeting)
		{
			return ch.hgy(2686);
		}
		if (value == MeetingStatus.Received)
		{
			return ch.hgy(9834);
		}
		if (value == MeetingStatus.CanceledOrganizer)
		{
			return ch.hgy(9812);
		}
		if (value == MeetingStatus.Canceled)
		{
			return ch.hgy(9814);
		}
		return ch.hgy(11999);
	}

	/// <summary>
	/// Tests the same five keys FormatMeetingStatus emits, including 20450 for NonMeeting; the
	/// 11999 fallback text is not tested and so parses to None.
	/// </summary>
	internal static MeetingStatus ParseMeetingStatus(string value)
	{
		if (value == ch.hgy(20450))
		{
			return MeetingStatus.NonMeeting;
		}
		if (value == ch.hgy(2686))
		{
			return MeetingStatus.Meeting;
		}
		if (value == ch.hgy(9834))
		{
			return MeetingStatus.Received;
		}
		if (value == ch.hgy(9812))
		{
			return MeetingStatus.CanceledOrganizer;
		}
		if (value == ch.hgy(9814))
		{
			return MeetingStatus.Canceled;
		}
		return MeetingStatus.None;
	}

	/// <summary>
	/// Keys 9808 and 9810 are used only in this pair. Key 20450, which FormatResponseStatus emits
	/// as its fallback, is not tested here and yields None.
	/// </summary>
	internal static ResponseStatus ParseResponseStatus(string value)
	{
		if (value == ch.hgy(2686))
		{
			return ResponseStatus.Organized;
		}
		if (value == ch.hgy(9808))
		{
			return ResponseStatus.Tentative;
		}
		if (value == ch.hgy(9834))
		{
			return ResponseStatus.Accepted;
		}
		if (value == ch.hgy(9810))
		{
			return ResponseStatus.Declined;
		}
		if (value == ch.hgy(9812))
		{
			return ResponseStatus.NotResponded;
		}
		return ResponseStatus.None;
	}

	internal static string FormatResponseStatus(ResponseStatus value)
	{
		if (value == ResponseStatus.Organized)
		{
			return ch.hgy(2686);
		}
		if (value == ResponseStatus.Tentative)
		{
			return ch.hgy(9808);
		}
		if (value == ResponseStatus.Accepted)
		{
			return ch.hgy(9834);
		}
		if (value == ResponseStatus.Declined)
		{
			return ch.hgy(9810);
		}
		if (value == ResponseStatus.NotResponded)
		{
			return ch.hgy(9812);
		}
		// Unlike the 11999 fallback most formatters here use, None and unlisted members produce
		// the key 20450 text. ParseMeetingStatus reads that text as NonMeeting, while
		// ParseResponseStatus reads it as None.
		return ch.hgy(20450);
	}

	/// <summary>
	/// Shares keys 9820, 9817, 9795, 9800 and 9780 with the LegacyFreeBusy pair, so a formatted
	/// BusyStatus parses to the same-named LegacyFreeBusy member.
	/// </summary>
	internal static string FormatBusyStatus(BusyStatus value)
	{
		if (value == BusyStatus.Free)
		{
			return ch.hgy(9820);
		}
		if (value == BusyStatus.Tentative)
		{
			return ch.hgy(9817);
		}
		if (value == BusyStatus.Busy)
		{
			return ch.hgy(9795);
		}
		if (value == BusyStatus.OutOfOffice)
		{
			return ch.hgy(9800);
		}
		if (value == BusyStatus.WorkingElsewhere)
		{
			return ch.hgy(9780);
		}
		return ch.hgy(11999);
	}

	/// <summary>
	/// Has no branch for key 9765, so the NoData text produced by FormatLegacyFreeBusy parses to
	/// BusyStatus.None.
	/// </summary>
	internal static BusyStatus ParseBusyStatus(string value)
	{
		if (value == ch.hgy(9820))
		{
			return BusyStatus.Free;
		}
		if (value == ch.hgy(9817))
		{
			return BusyStatus.Tentative;
		}
		if (value == ch.hgy(9795))
		{
			return BusyStatus.Busy;
		}
		if (value == ch.hgy(9800))
		{
			return BusyStatus.OutOfOffice;
		}
		if (value == ch.hgy(9780))
		{
			return BusyStatus.WorkingElsewhere;
		}
		return BusyStatus.None;
	}

	/// <summary>
	/// Recognises the five keys shared with BusyStatus plus 9765 for NoData; any other text,
	/// including the 11999 fallback, gives None.
	/// </summary>
	internal static LegacyFreeBusy ParseLegacyFreeBusy(string value)
	{
		if (value == ch.hgy(9795))
		{
			return LegacyFreeBusy.Busy;
		}
		if (value == ch.hgy(9820))
		{
			return LegacyFreeBusy.Free;
		}
		if (value == ch.hgy(9765))
		{
			return LegacyFreeBusy.NoData;
		}
		if (value == ch.hgy(9800))
		{
			return LegacyFreeBusy.OutOfOffice;
		}
		if (value == ch.hgy(9817))
		{
			return LegacyFreeBusy.Tentative;
		}
		if (value == ch.hgy(9780))
		{
			return LegacyFreeBusy.WorkingElsewhere;
		}
		return LegacyFreeBusy.None;
	}

	/// <summary>
	/// Each member returns the key its branch in ParseLegacyFreeBusy tests, so NoData formats to
	/// 9765 and round-trips, which BusyStatus cannot represent.
	/// </summary>
	internal static string FormatLegacyFreeBusy(LegacyFreeBusy value)
	{
		if (value == LegacyFreeBusy.Busy)
		{
			return ch.hgy(9795);
		}
		if (value == LegacyFreeBusy.Free)
		{
			return ch.hgy(9820);
		}
		if (value == LegacyFreeBusy.NoData)
		{
			return ch.hgy(9765);
		}
		if (value == LegacyFreeBusy.OutOfOffice)
		{
			return ch.hgy(9800);
		}
		if (value == LegacyFreeBusy.Tentative)
		{
			return ch.hgy(9817);
		}
		if (value == LegacyFreeBusy.WorkingElsewhere)
		{
			return ch.hgy(9780);
		}
		return ch.hgy(11999);
	}

	/// <summary>
	/// Four keys map onto the four quality grades; unmatched text, including the 11999 fallback
	/// from FormatSuggestionQuality, gives None.
	/// </summary>
	internal static SuggestionQuality ParseSuggestionQuality(string value)
	{
		if (value == ch.hgy(9772))
		{
			return SuggestionQuality.Excellent;
		}
		if (value == ch.hgy(9750))
		{
			return SuggestionQuality.Fair;
		}
		if (value == ch.hgy(9747))
		{
			return SuggestionQuality.Good;
		}
		if (value == ch.hgy(9752))
		{
			return SuggestionQuality.Poor;
		}
		return SuggestionQuality.None;
	}

	/// <summary>
	/// Listed grades format to their parser keys; None and unlisted values get key 11999, which
	/// reads back as None.
	/// </summary>
	internal static string FormatSuggestionQuality(SuggestionQuality value)
	{
		if (value == SuggestionQuality.Excellent)
		{
			return ch.hgy(9772);
		}
		if (value == SuggestionQuality.Fair)
		{
			return ch.hgy(9750);
		}
		if (value == SuggestionQuality.Good)
		{
			return ch.hgy(9747);
		}
		if (value == SuggestionQuality.Poor)
		{
			return ch.hgy(9752);
		}
		return ch.hgy(11999);
	}
}
