/*
 * Converts Exchange enum values to and from their text forms, looking up each text by passing an
 * integer key to aa.ecv. Most enums get a Parse method and a matching ToString method that pass
 * the same keys, so a value written by one reads back through the other. Parse methods compare the
 * input with C# ordinal, case-sensitive string equality in a fixed order and return the first
 * match. A null or unrecognized input falls through to a fallback member, which is None for most
 * enums but a real member for two-valued enums and a few others. ToString methods send any
 * unlisted member to a default key, and no state is kept between calls.
 */
using System;

internal partial class d
{
	/// <summary>
	/// Each of the four named qualities has its own key; any other value, including one cast from
	/// an undefined integer, yields the key 1154 text, which several other ToString methods here
	/// also use for their None case.
	/// </summary>
	internal static string SuggestionQualityToString(Independentsoft.Exchange.SuggestionQuality value)
	{
		switch (value)
		{
		case Independentsoft.Exchange.SuggestionQuality.Excellent:
			return aa.ecv(15743);
		case Independentsoft.Exchange.SuggestionQuality.Fair:
			return aa.ecv(15689);
		case Independentsoft.Exchange.SuggestionQuality.Good:
			return aa.ecv(15694);
		case Independentsoft.Exchange.SuggestionQuality.Poor:
			return aa.ecv(15683);
		default:
			return aa.ecv(1154);
		}
	}

	/// <summary>
	/// Only the key 15704 text selects Period; everything else, including null and empty input,
	/// yields Group. Group therefore needs no test of its own, and writing then parsing keeps
	/// either member.
	/// </summary>
	internal static Independentsoft.Exchange.TransitionTarget ParseTransitionTarget(string value)
	{
		if (!(value == aa.ecv(15704)))
		{
			return Independentsoft.Exchange.TransitionTarget.Group;
		}
		return Independentsoft.Exchange.TransitionTarget.Period;
	}

	/// <summary>
	/// Period passes the same key the parser tests; every other value, Group included, is written
	/// with key 15711.
	/// </summary>
	internal static string TransitionTargetToString(Independentsoft.Exchange.TransitionTarget value)
	{
		if (value == Independentsoft.Exchange.TransitionTarget.Period)
		{
			return aa.ecv(15704);
		}
		return aa.ecv(15711);
	}

	/// <summary>
	/// Five keys are tested in the same order FreeBusyViewTypeToString lists them, and the first
	/// equal one wins. For example, input equal to the key 15805 text fails the Detailed and
	/// DetailedMerged tests and returns FreeBusy. Unmatched input, null included, returns None.
	/// </summary>
	internal static Independentsoft.Exchange.FreeBusyViewType ParseFreeBusyViewType(string value)
	{
		if (value == aa.ecv(15701))
		{
			return Independentsoft.Exchange.FreeBusyViewType.Detailed;
		}
		if (value == aa.ecv(15790))
		{
			return Independentsoft.Exchange.FreeBusyViewType.DetailedMerged;
		}
		if (value == aa.ecv(15805))
		{
			return Independentsoft.Exchange.FreeBusyViewType.FreeBusy;
		}
		if (value == aa.ecv(15798))
		{
			return Independentsoft.Exchange.FreeBusyViewType.FreeBusyMerged;
		}
		if (value == aa.ecv(15749))
		{
			return Independentsoft.Exchange.FreeBusyViewType.MergedOnly;
		}
		return Independentsoft.Exchange.FreeBusyViewType.None;
	}

	/// <summary>
	/// Uses the same five keys as ParseFreeBusyViewType; None and any unlisted value fall to key
	/// 1154, which the parser does not test, so that text reaches the None fallback when read back.
	/// </summary>
	internal static string FreeBusyViewTypeToString(Independentsoft.Exchange.FreeBusyViewType value)
	{
		switch (value)
		{
		case Independentsoft.Exchange.FreeBusyViewType.Detailed:
			return aa.ecv(15701);
		case Independentsoft.Exchange.FreeBusyViewType.DetailedMerged:
			return aa.ecv(15790);
		case Independentsoft.Exchange.FreeBusyViewType.FreeBusy:
			return aa.ecv(15805);
		case Independentsoft.Exchange.FreeBusyViewType.FreeBusyMerged:
			return aa.ecv(15798);
		case Independentsoft.Exchange.FreeBusyViewType.MergedOnly:
			return aa.ecv(15749);
		default:
			return aa.ecv(1154);
		}
	}

	/// <summary>
	/// LatestReply, Subject and Signature each have a key; anything else becomes Other.
	/// PositionToString writes Other with its default key 6750, so Other reads back through the
	/// fallback without a test of its own.
	/// </summary>
	internal static Independentsoft.Exchange.Position ParsePosition(string value)
	{
		if (value == aa.ecv(15760))
		{
			return Independentsoft.Exchange.Position.LatestReply;
		}
		if (value == aa.ecv(22534))
		{
			return Independentsoft.Exchange.Position.Subject;
		}
		if (value == aa.ecv(15852))
		{
			return Independentsoft.Exchange.Position.Signature;
		}
		return Independentsoft.Exchange.Position.Other;
	}

	/// <summary>
	/// The default key 6750 is the same one SelectedMailingAddress.Other and EventCause.Other pass,
	/// so all three Other members are written from one key.
	/// </summary>
	internal static string PositionToString(Independentsoft.Exchange.Position value)
	{
		switch (value)
		{
		case Independentsoft.Exchange.Position.LatestReply:
			return aa.ecv(15760);
		case Independentsoft.Exchange.Position.Subject:
			return aa.ecv(22534);
		case Independentsoft.Exchange.Position.Signature:
			return aa.ecv(15852);
		default:
			return aa.ecv(6750);
		}
	}

	/// <summary>
	/// Business, Home and Other are tested in that order; unmatched or null input gives None, which
	/// SelectedMailingAddressToString writes as key 1154.
	/// </summary>
	internal static Independentsoft.Exchange.SelectedMailingAddress ParseSelectedMailingAddress(string value)
	{
		if (value == aa.ecv(6725))
		{
			return Independentsoft.Exchange.SelectedMailingAddress.Business;
		}
		if (value == aa.ecv(6675))
		{
			return Independentsoft.Exchange.SelectedMailingAddress.Home;
		}
		if (value == aa.ecv(6750))
		{
			return Independentsoft.Exchange.SelectedMailingAddress.Other;
		}
		return Independentsoft.Exchange.SelectedMailingAddress.None;
	}

	internal static string SelectedMailingAddressToString(Independentsoft.Exchange.SelectedMailingAddress value)
	{
		switch (value)
		{
		case Independentsoft.Exchange.SelectedMailingAddress.Business:
			return aa.ecv(6725);
		case Independentsoft.Exchange.SelectedMailingAddress.Home:
			return aa.ecv(6675);
		case Independentsoft.Exchange.SelectedMailingAddress.Other:
			return aa.ecv(6750);
		default:
			return aa.ecv(1154);
		}
	}

	/// <summary>
	/// Only the key 15846 text yields Beginning; every other input, null included, yields End,
	/// matching IndexBasePointToString, which writes End with key 32375.
	/// </summary>
	internal static Independentsoft.Exchange.IndexBasePoint ParseIndexBasePoint(string value)
	{
		if (!(value == aa.ecv(15846)))
		{
			return Independentsoft.Exchange.IndexBasePoint.End;
		}
		return Independentsoft.Exchange.IndexBasePoint.Beginning;
	}

	internal static string IndexBasePointToString(Independentsoft.Exchange.IndexBasePoint value)
	{
		if (value == Independentsoft.Exchange.IndexBasePoint.Beginning)
		{
			return aa.ecv(15846);
		}
		return aa.ecv(32375);
	}

	/// <summary>
	/// ReplyToSender, ReplyToAll and Forward are tested in that order; all other input, null
	/// included, gives None.
	/// </summary>
	internal static Independentsoft.Exchange.LastVerbExecuted ParseLastVerbExecuted(string value)
	{
		if (value == aa.ecv(15856))
		{
			return Independentsoft.Exchange.LastVerbExecuted.ReplyToSender;
		}
		if (value == aa.ecv(15860))
		{
			return Independentsoft.Exchange.LastVerbExecuted.ReplyToAll;
		}
		if (value == aa.ecv(15816))
		{
			return Independentsoft.Exchange.LastVerbExecuted.Forward;
		}
		return Independentsoft.Exchange.LastVerbExecuted.None;
	}

	/// <summary>
	/// None and any unlisted value are written with key 22959 instead of the 1154 key many
	/// neighbours use; GenderToString passes the same key for its default.
	/// </summary>
	internal static string LastVerbExecutedToString(Independentsoft.Exchange.LastVerbExecuted value)
	{
		switch (value)
		{
		case Independentsoft.Exchange.LastVerbExecuted.ReplyToSender:
			return aa.ecv(15856);
		case Independentsoft.Exchange.LastVerbExecuted.ReplyToAll:
			return aa.ecv(15860);
		case Independentsoft.Exchange.LastVerbExecuted.Forward:
			return aa.ecv(15816);
		default:
			return aa.ecv(22959);
		}
	}

	/// <summary>
	/// Key 1263 is also the one ParsePermissionAction tests for All, so one input text maps to All
	/// in both enums.
	/// </summary>
	internal static Independentsoft.Exchange.ExternalAudience ParseExternalAudience(string value)
	{
		if (value == aa.ecv(1263))
		{
			return Independentsoft.Exchange.ExternalAudience.All;
		}
		if (value == aa.ecv(15820))
		{
			return Independentsoft.Exchange.ExternalAudience.Known;
		}
		return Independentsoft.Exchange.ExternalAudience.None;
	}

	internal static string ExternalAudienceToString(Independentsoft.Exchange.ExternalAudience value)
	{
		switch (value)
		{
		case Independentsoft.Exchange.ExternalAudience.All:
			return aa.ecv(1263);
		case Independentsoft.Exchange.ExternalAudience.Known:
			return aa.ecv(15820);
		default:
			return aa.ecv(1154);
		}
	}

	/// <summary>
	/// Disabled and Enabled have keys; every other input, null included, gives Scheduled.
	/// OutOfOfficeStateToString writes Scheduled, and any unlisted value, with key 15834.
	/// </summary>
	internal static Independentsoft.Exchange.OutOfOfficeState ParseOutOfOfficeState(string value)
	{
		if (value == aa.ecv(15878))
		{
			return Independentsoft.Exchange.OutOfOfficeState.Disabled;
		}
		if (value == aa.ecv(15810))
		{
			return Independentsoft.Exchange.OutOfOfficeState.Enabled;
		}
		return Independentsoft.Exchange.OutOfOfficeState.Scheduled;
	}

	internal static string OutOfOfficeStateToString(Independentsoft.Exchange.OutOfOfficeState value)
	{
		switch (value)
		{
		case Independentsoft.Exchange.OutOfOfficeState.Disabled:
			return aa.ecv(15878);
		case Independentsoft.Exchange.OutOfOfficeState.Enabled:
			return aa.ecv(15810);
		default:
			return aa.ecv(15834);
		}
	}

	/// <summary>
	/// ActiveDirectory and Store are tested; other input returns None, which ContactSourceToString
	/// writes as key 15214 rather than 1154.
	/// </summary>
	internal static Independentsoft.Exchange.ContactSource ParseContactSource(string value)
	{
		if (value == aa.ecv(15828))
		{
			return Independentsoft.Exchange.ContactSource.ActiveDirectory;
		}
		if (value == aa.ecv(12836))
		{
			return Independentsoft.Exchange.ContactSource.Store;
		}
		return Independentsoft.Exchange.ContactSource.None;
	}

	internal static string ContactSourceToString(Independentsoft.Exchange.ContactSource value)
	{
		switch (value)
		{
		case Independentsoft.Exchange.ContactSource.ActiveDirectory:
			return aa.ecv(15828);
		case Independentsoft.Exchange.ContactSource.Store:
			return aa.ecv(12836);
		default:
			return aa.ecv(15214);
		}
	}

	/// <summary>
	/// Only the key 12858 text gives Maximum; all other input gives Minimum, which
	/// AggregateToString writes as key 12850.
	/// </summary>
	internal static Independentsoft.Exchange.Aggregate ParseAggregate(string value)
	{
		if (!(value == aa.ecv(12858)))
		{
			return Independentsoft.Exchange.Aggregate.Minimum;
		}
		return Independentsoft.Exchange.Aggregate.Maximum;
	}

	internal static string AggregateToString(Independentsoft.Exchange.Aggregate value)
	{
		if (value == Independentsoft.Exchange.Aggregate.Maximum)
		{
			return aa.ecv(12858);
		}
		return aa.ecv(12850);
	}

	/// <summary>
	/// Follows the same shape as ParseExternalAudience with Owned in place of Known: key 1263 gives
	/// All, key 12810 gives Owned, the rest gives None.
	/// </summary>
	internal static Independentsoft.Exchange.PermissionAction ParsePermissionAction(string value)
	{
		if (value == aa.ecv(1263))
		{
			return Independentsoft.Exchange.PermissionAction.All;
		}
		if (value == aa.ecv(12810))
		{
			return Independentsoft.Exchange.PermissionAction.Owned;
		}
		return Independentsoft.Exchange.PermissionAction.None;
	}

	internal static string PermissionActionToString(Independentsoft.Exchange.PermissionAction value)
	{
		switch (value)
		{
		case Independentsoft.Exchange.PermissionAction.All:
			return aa.ecv(1263);
		case Independentsoft.Exchange.PermissionAction.Owned:
			return aa.ecv(12810);
		default:
			return aa.ecv(1154);
		}
	}

	/// <summary>
	/// Three read levels are tested from FullDetails down to TimeOnly; key 12800 is the same one
	/// ParsePermissionReadAccess tests for its FullDetails member.
	/// </summary>
	internal static Independentsoft.Exchange.CalendarPermissionReadAccess ParseCalendarPermissionReadAccess(string value)
	{
		if (value == aa.ecv(12800))
		{
			return Independentsoft.Exchange.CalendarPermissionReadAccess.FullDetails;
		}
		if (value == aa.ecv(12828))
		{
			return Independentsoft.Exchange.CalendarPermissionReadAccess.TimeAndSubjectAndLocation;
		}
		if (value == aa.ecv(12902))
		{
			return Independentsoft.Exchange.CalendarPermissionReadAccess.TimeOnly;
		}
		return Independentsoft.Exchange.CalendarPermissionReadAccess.None;
	}

	internal static string CalendarPermissionReadAccessToString(Independentsoft.Exchange.CalendarPermissionReadAccess value)
	{
		switch (value)
		{
		case Independentsoft.Exchange.CalendarPermissionReadAccess.FullDetails:
			return aa.ecv(12800);
		case Independentsoft.Exchange.CalendarPermissionReadAccess.TimeAndSubjectAndLocation:
			return aa.ecv(12828);
		case Independentsoft.Exchange.CalendarPermissionReadAccess.TimeOnly:
			return aa.ecv(12902);
		default:
			return aa.ecv(1154);
		}
	}

	/// <summary>
	/// FullDetails is the only member with a key; any other input returns None, and
	/// PermissionReadAccessToString writes every value other than FullDetails as key 1154.
	/// </summary>
	internal static Independentsoft.Exchange.PermissionReadAccess ParsePermissionReadAccess(string value)
	{
		if (!(value == aa.ecv(12800)))
		{
			return Independentsoft.Exchange.PermissionReadAccess.None;
		}
		return Independentsoft.Exchange.PermissionReadAccess.FullDetails;
	}

	internal static string PermissionReadAccessToString(Independentsoft.Exchange.PermissionReadAccess value)
	{
		if (value == Independentsoft.Exchange.PermissionReadAccess.FullDetails)
		{
			return aa.ecv(12800);
		}
		return aa.ecv(1154);
	}

	/// <summary>
	/// Seven states are tested in turn and the first equal key wins; input equal to the key 12964
	/// text fails five tests and returns Idle. Input matching none, null included, returns
	/// Transferring, which CallStateToString writes as key 12978 along with any unlisted value.
	/// </summary>
	internal static Independentsoft.Exchange.UnifiedMessaging.CallState ParseCallState(string value)
	{
		if (value == aa.ecv(12927))
		{
			return Independentsoft.Exchange.UnifiedMessaging.CallState.Alerted;
		}
		if (value == aa.ecv(12919))
		{
			return Independentsoft.Exchange.UnifiedMessaging.CallState.Connected;
		}
		if (value == aa.ecv(12865))
		{
			return Independentsoft.Exchange.UnifiedMessaging.CallState.Connecting;
		}
		if (value == aa.ecv(12892))
		{
			return Independentsoft.Exchange.UnifiedMessaging.CallState.Disconnected;
		}
		if (value == aa.ecv(12969))
		{
			return Independentsoft.Exchange.UnifiedMessaging.CallState.Forwarding;
		}
		if (value == aa.ecv(12964))
		{
			return Independentsoft.Exchange.UnifiedMessaging.CallState.Idle;
		}
		if (value == aa.ecv(12985))
		{
			return Independentsoft.Exchange.UnifiedMessaging.CallState.Incoming;
		}
		return Independentsoft.Exchange.UnifiedMessaging.CallState.Transferring;
	}

	internal static string CallStateToString(Independentsoft.Exchange.UnifiedMessaging.CallState value)
	{
		switch (value)
		{
		case Independentsoft.Exchange.UnifiedMessaging.CallState.Alerted:
			return aa.ecv(12927);
		case Independentsoft.Exchange.UnifiedMessaging.CallState.Connected:
			return aa.ecv(12919);
		case Independentsoft.Exchange.UnifiedMessaging.CallState.Connecting:
			return aa.ecv(12865);
		case Independentsoft.Exchange.UnifiedMessaging.CallState.Disconnected:
			return aa.ecv(12892);
		case Independentsoft.Exchange.UnifiedMessaging.CallState.Forwarding:
			return aa.ecv(12969);
		case Independentsoft.Exchange.UnifiedMessaging.CallState.Idle:
			return aa.ecv(12964);
		case Independentsoft.Exchange.UnifiedMessaging.CallState.Incoming:
			return aa.ecv(12985);
		default:
			return aa.ecv(12978);
		}
	}

	/// <summary>
	/// NoAnswer, Other and UserBusy are tested in that order; unmatched input gives None, written
	/// back as key 1154.
	/// </summary>
	internal static Independentsoft.Exchange.UnifiedMessaging.EventCause ParseEventCause(string value)
	{
		if (value == aa.ecv(12943))
		{
			return Independentsoft.Exchange.UnifiedMessaging.EventCause.NoAnswer;
		}
		if (value == aa.ecv(6750))
		{
			return Independentsoft.Exchange.UnifiedMessaging.EventCause.Other;
		}
		if (value == aa.ecv(12952))
		{
			return Independentsoft.Exchange.UnifiedMessaging.EventCause.UserBusy;
		}
		return Independentsoft.Exchange.UnifiedMessaging.EventCause.None;
	}

	internal static string EventCauseToString(Independentsoft.Exchange.UnifiedMessaging.EventCause value)
	{
		switch (value)
		{
		case Independentsoft.Exchange.UnifiedMessaging.EventCause.NoAnswer:
			return aa.ecv(12943);
		case Independentsoft.Exchange.UnifiedMessaging.EventCause.Other:
			return aa.ecv(6750);
		case Independentsoft.Exchange.UnifiedMessaging.EventCause.UserBusy:
			return aa.ecv(12952);
		default:
			return aa.ecv(1154);
		}
	}

	/// <summary>
	/// Female and Male have keys; anything else, null included, gives None, which GenderToString
	/// writes as key 22959.
	/// </summary>
	internal static Independentsoft.Exchange.Gender ParseGender(string value)
	{
		if (value == aa.ecv(24865))
		{
			return Independentsoft.Exchange.Gender.Female;
		}
		if (value == aa.ecv(15627))
		{
			return Independentsoft.Exchange.Gender.Male;
		}
		return Independentsoft.Exchange.Gender.None;
	}

	internal static string GenderToString(Independentsoft.Exchange.Gender value)
	{
		switch (value)
		{
		case Independentsoft.Exchange.Gender.Female:
			return aa.ecv(24865);
		case Independentsoft.Exchange.Gender.Male:
			return aa.ecv(15627);
		default:
			return aa.ecv(22959);
		}
	}

	/// <summary>
	/// Only the key 12945 text gives OutOfOffice; any other input gives Default, which
	/// GreetingTypeToString writes as key 13035.
	/// </summary>
	internal static Independentsoft.Exchange.UnifiedMessaging.GreetingType ParseGreetingType(string value)
	{
		if (!(value == aa.ecv(12945)))
		{
			return Independentsoft.Exchange.UnifiedMessaging.GreetingType.Default;
		}
		return Independentsoft.Exchange.UnifiedMessaging.GreetingType.OutOfOffice;
	}

	internal static string GreetingTypeToString(Independentsoft.Exchange.UnifiedMessaging.GreetingType value)
	{
		if (value == Independentsoft.Exchange.UnifiedMessaging.GreetingType.OutOfOffice)
		{
			return aa.ecv(12945);
		}
		return aa.ecv(13035);
	}

	/// <summary>
	/// Seven keys are tested from Exchange2016 down to Exchange2007, and the first equal one wins.
	/// Input matching none of them, null included, returns Exchange2007SP1.
	/// RequestServerVersionToString writes that member, and any unlisted value, as key 13087, so it
	/// reads back through this fallback.
	/// </summary>
	internal static Independentsoft.Exchange.RequestServerVersion ParseRequestServerVersion(string value)
	{
		if (value == aa.ecv(13048))
		{
			return Independentsoft.Exchange.RequestServerVersion.Exchange2016;
		}
		if (value == aa.ecv(13045))
		{
			return Independentsoft.Exchange.RequestServerVersion.Exchange2013SP1;
		}
		if (value == aa.ecv(12998))
		{
			return Independentsoft.Exchange.RequestServerVersion.Exchange2013;
		}
		if (value == aa.ecv(13011))
		{
			return Independentsoft.Exchange.RequestServerVersion.Exchange2010;
		}
		if (value == aa.ecv(13088))
		{
			return Independentsoft.Exchange.RequestServerVersion.Exchange2010SP1;
		}
		if (value == aa.ecv(13105))
		{
			return Independentsoft.Exchange.RequestServerVersion.Exchange2010SP2;
		}
		if (value == aa.ecv(13058))
		{
			return Independentsoft.Exchange.RequestServerVersion.Exchange2007;
		}
		return Independentsoft.Exchange.RequestServerVersion.Exchange2007SP1;
	}

	internal static string RequestServerVersionToString(Independentsoft.Exchange.RequestServerVersion value)
	{
		switch (value)
		{
		case Independentsoft.Exchange.RequestServerVersion.Exchange2016:
			return aa.ecv(13048);
		case Independentsoft.Exchange.RequestServerVersion.Exchange2013SP1:
			return aa.ecv(13045);
		case Independentsoft.Exchange.RequestServerVersion.Exchange2013:
			return aa.ecv(12998);
		case Independentsoft.Exchange.RequestServerVersion.Exchange2010:
			return aa.ecv(13011);
		case Independentsoft.Exchange.RequestServerVersion.Exchange2010SP1:
			return aa.ecv(13088);
		case Independentsoft.Exchange.RequestServerVersion.Exchange2010SP2:
			return aa.ecv(13105);
		case Independentsoft.Exchange.RequestServerVersion.Exchange2007:
			return aa.ecv(13058);
		default:
			return aa.ecv(13087);
		}
	}

	/// <summary>
	/// Html, Text and Best are tested in that order; unmatched or null input yields None.
	/// </summary>
	internal static Independentsoft.Exchange.BodyType ParseBodyType(string value)
	{
		if (value == aa.ecv(13152))
		{
			return Independentsoft.Exchange.BodyType.Html;
		}
		if (value == aa.ecv(13157))
		{
			return Independentsoft.Exchange.BodyType.Text;
		}
		if (value == aa.ecv(13178))
		{
			return Independentsoft.Exchange.BodyType.Best;
		}
		return Independentsoft.Exchange.BodyType.None;
	}
}
