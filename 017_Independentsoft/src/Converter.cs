/*
 * Translates between Exchange enum values and the strings returned by StringTable.Get. Convert
 * methods turn an enum into a string, and Parse methods turn a string back into an enum. Each
 * method is a chain of equality checks where the first match returns. A Parse method and its
 * Convert partner must therefore use the same key for each member if values are to round-trip.
 * Anything matching no branch falls to a fixed default: many Convert methods emit the key-11999
 * string, and several Parse methods return None. The class keeps no fields of its own.
 */
using System;
using System.IO;
using Independentsoft.Exchange;

internal partial class Converter
{
	/// <summary>
	/// Any member other than the six tested yields the key-9120 string, not the key-11999 default
	/// most other Convert methods use, including enum members added later.
	/// </summary>
	internal static string ConvertConversationActionType(ConversationActionType value)
	{
		if (value == ConversationActionType.AlwaysDelete)
		{
			return StringTable.Get(9173);
		}
		if (value == ConversationActionType.AlwaysMove)
		{
			return StringTable.Get(9158);
		}
		if (value == ConversationActionType.AlwaysCategorize)
		{
			return StringTable.Get(9163);
		}
		if (value == ConversationActionType.Delete)
		{
			return StringTable.Get(10649);
		}
		if (value == ConversationActionType.Move)
		{
			return StringTable.Get(9150);
		}
		if (value == ConversationActionType.Copy)
		{
			return StringTable.Get(9147);
		}
		return StringTable.Get(9120);
	}

	/// <summary>
	/// Uses the string == operator, which is ordinal and case-sensitive, so text differing only in
	/// letter case reaches the None fallback. A null argument is unequal to every non-null table
	/// string and also ends at None.
	/// </summary>
	internal static FlaggedForAction ParseFlaggedForAction(string value)
	{
		if (value == StringTable.Get(9109))
		{
			return FlaggedForAction.Any;
		}
		if (value == StringTable.Get(9105))
		{
			return FlaggedForAction.Call;
		}
		if (value == StringTable.Get(9118))
		{
			return FlaggedForAction.DoNotForward;
		}
		if (value == StringTable.Get(11937))
		{
			return FlaggedForAction.FollowUp;
		}
		if (value == StringTable.Get(9091))
		{
			return FlaggedForAction.FYI;
		}
		if (value == StringTable.Get(9103))
		{
			return FlaggedForAction.Forward;
		}
		if (value == StringTable.Get(9079))
		{
			return FlaggedForAction.NoResponseNecessary;
		}
		if (value == StringTable.Get(10639))
		{
			return FlaggedForAction.Read;
		}
		if (value == StringTable.Get(9059))
		{
			return FlaggedForAction.Reply;
		}
		if (value == StringTable.Get(9065))
		{
			return FlaggedForAction.ReplyToAll;
		}
		if (value == StringTable.Get(9052))
		{
			return FlaggedForAction.Review;
		}
		// None has no key of its own here. ConvertFlaggedForAction writes None as the key-11999
		// string, which matches none of the eleven checks above and lands on this line, provided
		// that string differs from the eleven tested ones.
		return FlaggedForAction.None;
	}

	/// <summary>
	/// Mirrors ParseFlaggedForAction member for member; for example Read is written as key 10639,
	/// and that string parses back to Read. Add new members to both lists with the same key.
	/// </summary>
	internal static string ConvertFlaggedForAction(FlaggedForAction value)
	{
		if (value == FlaggedForAction.Any)
		{
			return StringTable.Get(9109);
		}
		if (value == FlaggedForAction.Call)
		{
			return StringTable.Get(9105);
		}
		if (value == FlaggedForAction.DoNotForward)
		{
			return StringTable.Get(9118);
		}
		if (value == FlaggedForAction.FollowUp)
		{
			return StringTable.Get(11937);
		}
		if (value == FlaggedForAction.FYI)
		{
			return StringTable.Get(9091);
		}
		if (value == FlaggedForAction.Forward)
		{
			return StringTable.Get(9103);
		}
		if (value == FlaggedForAction.NoResponseNecessary)
		{
			return StringTable.Get(9079);
		}
		if (value == FlaggedForAction.Read)
		{
			return StringTable.Get(10639);
		}
		if (value == FlaggedForAction.Reply)
		{
			return StringTable.Get(9059);
		}
		if (value == FlaggedForAction.ReplyToAll)
		{
			return StringTable.Get(9065);
		}
		if (value == FlaggedForAction.Review)
		{
			return StringTable.Get(9052);
		}
		// Reached for None and for any unlisted member; ParseFlaggedForAction reads this string
		// back as None through its fallback.
		return StringTable.Get(11999);
	}

	/// <summary>
	/// Keys 9051, 17955 and 9036 are also used by LobbyBypass.Disabled and by
	/// OnlineMeetingAccessLevel.Internal and Everyone. Changing one of those table entries alters
	/// the text of several enums at once.
	/// </summary>
	internal static string ConvertPresenters(Presenters value)
	{
		if (value == Presenters.Disabled)
		{
			return StringTable.Get(9051);
		}
		if (value == Presenters.Internal)
		{
			return StringTable.Get(17955);
		}
		if (value == Presenters.Everyone)
		{
			return StringTable.Get(9036);
		}
		return StringTable.Get(11999);
	}

	/// <summary>
	/// Unknown, empty or null text gives Presenters.None, the same value that ConvertPresenters'
	/// key-11999 default reads back as.
	/// </summary>
	internal static Presenters ParsePresenters(string value)
	{
		if (value == StringTable.Get(9051))
		{
			return Presenters.Disabled;
		}
		if (value == StringTable.Get(17955))
		{
			return Presenters.Internal;
		}
		if (value == StringTable.Get(9036))
		{
			return Presenters.Everyone;
		}
		return Presenters.None;
	}

	/// <summary>
	/// Everyone and Internal reuse the Presenters keys, so a Presenters string and an access-level
	/// string for those members are identical text.
	/// </summary>
	internal static string ConvertOnlineMeetingAccessLevel(OnlineMeetingAccessLevel value)
	{
		if (value == OnlineMeetingAccessLevel.Everyone)
		{
			return StringTable.Get(9036);
		}
		if (value == OnlineMeetingAccessLevel.Internal)
		{
			return StringTable.Get(17955);
		}
		if (value == OnlineMeetingAccessLevel.Invited)
		{
			return StringTable.Get(9013);
		}
		if (value == OnlineMeetingAccessLevel.Locked)
		{
			return StringTable.Get(9021);
		}
		return StringTable.Get(11999);
	}

	/// <summary>
	/// Same four keys as ConvertOnlineMeetingAccessLevel; anything else, including the key-11999
	/// string written for None, returns None.
	/// </summary>
	internal static OnlineMeetingAccessLevel ParseOnlineMeetingAccessLevel(string value)
	{
		if (value == StringTable.Get(9036))
		{
			return OnlineMeetingAccessLevel.Everyone;
		}
		if (value == StringTable.Get(17955))
		{
			return OnlineMeetingAccessLevel.Internal;
		}
		if (value == StringTable.Get(9013))
		{
			return OnlineMeetingAccessLevel.Invited;
		}
		if (value == StringTable.Get(9021))
		{
			return OnlineMeetingAccessLevel.Locked;
		}
		return OnlineMeetingAccessLevel.None;
	}

	/// <summary>
	/// Only two members have text; every other value, None included, becomes the key-11999 string.
	/// </summary>
	internal static string ConvertLobbyBypass(LobbyBypass value)
	{
		if (value == LobbyBypass.Disabled)
		{
			return StringTable.Get(9051);
		}
		if (value == LobbyBypass.EnabledForGatewayParticipants)
		{
			return StringTable.Get(8996);
		}
		return StringTable.Get(11999);
	}

	/// <summary>
	/// Key 9051 is the same text ParsePresenters maps to Presenters.Disabled, so one string means
	/// Disabled for both enums.
	/// </summary>
	internal static LobbyBypass ParseLobbyBypass(string value)
	{
		if (value == StringTable.Get(9051))
		{
			return LobbyBypass.Disabled;
		}
		if (value == StringTable.Get(8996))
		{
			return LobbyBypass.EnabledForGatewayParticipants;
		}
		return LobbyBypass.None;
	}

	/// <summary>
	/// Each of the five members has its own key, and ParseLocationSource below tests the same keys
	/// in the same order.
	/// </summary>
	internal static string ConvertLocationSource(LocationSource value)
	{
		if (value == LocationSource.Contact)
		{
			return StringTable.Get(334);
		}
		if (value == LocationSource.Device)
		{
			return StringTable.Get(8986);
		}
		if (value == LocationSource.LocationServices)
		{
			return StringTable.Get(8961);
		}
		if (value == LocationSource.PhonebookServices)
		{
			return StringTable.Get(9458);
		}
		if (value == LocationSource.Resource)
		{
			return StringTable.Get(9452);
		}
		return StringTable.Get(11999);
	}

	/// <summary>
	/// Text matching none of the five keys, or null, returns None.
	/// </summary>
	internal static LocationSource ParseLocationSource(string value)
	{
		if (value == StringTable.Get(334))
		{
			return LocationSource.Contact;
		}
		if (value == StringTable.Get(8986))
		{
			return LocationSource.Device;
		}
		if (value == StringTable.Get(8961))
		{
			return LocationSource.LocationServices;
		}
		if (value == StringTable.Get(9458))
		{
			return LocationSource.PhonebookServices;
		}
		if (value == StringTable.Get(9452))
		{
			return LocationSource.Resource;
		}
		return LocationSource.None;
	}

	/// <summary>
	/// Writes Seconds and Milliseconds; any other value emits the key-11999 string.
	/// </summary>
	internal static string ConvertDateTimePrecision(DateTimePrecision value)
	{
		if (value == DateTimePrecision.Seconds)
		{
			return StringTable.Get(9429);
		}
		if (value == DateTimePrecision.Milliseconds)
		{
			return StringTable.Get(9437);
		}
		return StringTable.Get(11999);
	}

	/// <summary>
	/// There is no None result. Null, empty or unrecognised text silently becomes UpdateOrCreate
	/// instead of being rejected.
	/// </summary>
	internal static CreateAction ParseCreateAction(string value)
	{
		if (value == StringTable.Get(9410))
		{
			return CreateAction.CreateNew;
		}
		if (value == StringTable.Get(9396))
		{
			return CreateAction.Update;
		}
		return CreateAction.UpdateOrCreate;
	}

	/// <summary>
	/// Key 9396 is also the string ConvertHoldActionType emits for HoldActionType.Update.
	/// </summary>
	internal static string ConvertCreateAction(CreateAction value)
	{
		if (value == CreateAction.CreateNew)
		{
			return StringTable.Get(9410);
		}
		if (value == CreateAction.Update)
		{
			return StringTable.Get(9396);
		}
		// UpdateOrCreate and any other member are written as key 9395. ParseCreateAction does not
		// test that key and maps it back to UpdateOrCreate through its fallback.
		return StringTable.Get(9395);
	}

	/// <summary>
	/// Seven error kinds are matched, each by its own key; the same keys appear in
	/// ConvertItemIndexError.
	/// </summary>
	internal static ItemIndexError ParseItemIndexError(string value)
	{
		if (value == StringTable.Get(9378))
		{
			return ItemIndexError.GenericError;
		}
		if (value == StringTable.Get(9367))
		{
			return ItemIndexError.Timeout;
		}
		if (value == StringTable.Get(9375))
		{
			return ItemIndexError.StaleEvent;
		}
		if (value == StringTable.Get(9346))
		{
			return ItemIndexError.MailboxOffline;
		}
		if (value == StringTable.Get(9329))
		{
			return ItemIndexError.AttachmentLimitReached;
		}
		if (value == StringTable.Get(9320))
		{
			return ItemIndexError.MarsWriterTruncation;
		}
		if (value == StringTable.Get(9285))
		{
			return ItemIndexError.DocumentParserFailure;
		}
		// Unmatched text, including the key-11999 string written for None, ends here.
		return ItemIndexError.None;
	}

	internal static string ConvertItemIndexError(ItemIndexError value)
	{
		if (value == ItemIndexError.GenericError)
		{
			return StringTable.Get(9378);
		}
		if (value == ItemIndexError.Timeout)
		{
			return StringTable.Get(9367);
		}
		if (value == ItemIndexError.StaleEvent)
		{
			return StringTable.Get(9375);
		}
		if (value == ItemIndexError.MailboxOffline)
		{
			return StringTable.Get(9346);
		}
		if (value == ItemIndexError.AttachmentLimitReached)
		{
			return StringTable.Get(9329);
		}
		if (value == ItemIndexError.MarsWriterTruncation)
		{
			return StringTable.Get(9320);
		}
		if (value == ItemIndexError.DocumentParserFailure)
		{
			return StringTable.Get(9285);
		}
		return StringTable.Get(11999);
	}

	/// <summary>
	/// Null or unknown direction text gives None.
	/// </summary>
	internal static SearchPageDirection ParseSearchPageDirection(string value)
	{
		if (value == StringTable.Get(9267))
		{
			return SearchPageDirection.Next;
		}
		if (value == StringTable.Get(9272))
		{
			return SearchPageDirection.Previous;
		}
		return SearchPageDirection.None;
	}

	/// <summary>
	/// None and any other value produce the key-11999 string, which parses back to None.
	/// </summary>
	internal static string ConvertSearchPageDirection(SearchPageDirection value)
	{
		if (value == SearchPageDirection.Next)
		{
			return StringTable.Get(9267);
		}
		if (value == SearchPageDirection.Previous)
		{
			return StringTable.Get(9272);
		}
		return StringTable.Get(11999);
	}

	/// <summary>
	/// Failed is reached only as the fallback, so null, empty or unrecognised status text is
	/// reported as Failed.
	/// </summary>
	internal static HoldStatusType ParseHoldStatusType(string value)
	{
		if (value == StringTable.Get(9249))
		{
			return HoldStatusType.NotOnHold;
		}
		if (value == StringTable.Get(9259))
		{
			return HoldStatusType.Pending;
		}
		if (value == StringTable.Get(9235))
		{
			return HoldStatusType.OnHold;
		}
		if (value == StringTable.Get(9242))
		{
			return HoldStatusType.PartialHold;
		}
		return HoldStatusType.Failed;
	}

	internal static string ConvertHoldStatusType(HoldStatusType value)
	{
		if (value == HoldStatusType.NotOnHold)
		{
			return StringTable.Get(9249);
		}
		if (value == HoldStatusType.Pending)
		{
			return StringTable.Get(9259);
		}
		if (value == HoldStatusType.OnHold)
		{
			return StringTable.Get(9235);
		}
		if (value == HoldStatusType.PartialHold)
		{
			return StringTable.Get(9242);
		}
		// Failed and any unlisted member are written as key 9230. That string matches none of
		// ParseHoldStatusType's four checks and parses back as Failed.
		return StringTable.Get(9230);
	}

	/// <summary>
	/// Create and Remove are tested explicitly; all other text, null included, is taken as Update.
	/// </summary>
	internal static HoldActionType ParseHoldActionType(string value)
	{
		if (value == StringTable.Get(9717))
		{
			return HoldActionType.Create;
		}
		if (value == StringTable.Get(9724))
		{
			return HoldActionType.Remove;
		}
		return HoldActionType.Update;
	}

	internal static string ConvertHoldActionType(HoldActionType value)
	{
		if (value == HoldActionType.Create)
		{
			return StringTable.Get(9717);
		}
		if (value == HoldActionType.Remove)
		{
			return StringTable.Get(9724);
		}
		// Update is written as key 9396, which ParseHoldActionType does not test, so it returns as
		// Update through that method's fallback.
		return StringTable.Get(9396);
	}

	/// <summary>
	/// Only StatisticsOnly is tested; every other string becomes PreviewOnly.
	/// </summary>
	internal static SearchResultType ParseSearchResultType(string value)
	{
		if (value == StringTable.Get(9723))
		{
			return SearchResultType.StatisticsOnly;
		}
		return SearchResultType.PreviewOnly;
	}

	internal static string ConvertSearchResultType(SearchResultType value)
	{
		if (value == SearchResultType.StatisticsOnly)
		{
			return StringTable.Get(9723);
		}
		// PreviewOnly and any other member are written as key 9706, which parses back to
		// PreviewOnly through the fallback.
		return StringTable.Get(9706);
	}

	/// <summary>
	/// Unlike most other Parse methods here, this one tests the key-11999 string explicitly to
	/// return None. NotDefined is kept as the result for null or unknown text.
	/// </summary>
	internal static DelegateFolderPermissionLevel ParseDelegateFolderPermissionLevel(string value)
	{
		if (value == StringTable.Get(9694))
		{
			return DelegateFolderPermissionLevel.Author;
		}
		if (value == StringTable.Get(9669))
		{
			return DelegateFolderPermissionLevel.Custom;
		}
		if (value == StringTable.Get(9676))
		{
			return DelegateFolderPermissionLevel.Editor;
		}
		if (value == StringTable.Get(9675))
		{
			return DelegateFolderPermissionLevel.Reviewer;
		}
		if (value == StringTable.Get(11999))
		{
			return DelegateFolderPermissionLevel.None;
		}
		return DelegateFolderPermissionLevel.NotDefined;
	}

	/// <summary>
	/// Uses the same five keys as ParseDelegateFolderPermissionLevel, including key 11999 for None.
	/// </summary>
	internal static string ConvertDelegateFolderPermissionLevel(DelegateFolderPermissionLevel value)
	{
		if (value == DelegateFolderPermissionLevel.Author)
		{
			return StringTable.Get(9694);
		}
		if (value == DelegateFolderPermissionLevel.Custom)
		{
			return StringTable.Get(9669);
		}
		if (value == DelegateFolderPermissionLevel.Editor)
		{
			return StringTable.Get(9676);
		}
		if (value == DelegateFolderPermissionLevel.Reviewer)
		{
			return StringTable.Get(9675);
		}
		if (value == DelegateFolderPermissionLevel.None)
		{
			return StringTable.Get(11999);
		}
		// NotDefined and any unlisted member are written as key 9660.
		// ParseDelegateFolderPermissionLevel does not test that key, so the string comes back as
		// NotDefined through its fallback.
		return StringTable.Get(9660);
	}
}
