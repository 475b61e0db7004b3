internal partial class d
{
	/// <summary>
	/// Maps each listed conversation action to its name through an exact switch. Any other value,
	/// including an integer cast to the enum that matches no listed member, falls through to the
	/// "Custom" return below. No parser for this enum appears alongside it, so nothing here turns
	/// "Custom" back into a value.
	/// </summary>
	internal static string ConversationActionTypeToString(Independentsoft.Exchange.ConversationActionType ConversationActionType)
	{
		switch (ConversationActionType)
		{
			case Independentsoft.Exchange.ConversationActionType.AlwaysDelete:
				return "AlwaysDelete";
			case Independentsoft.Exchange.ConversationActionType.AlwaysMove:
				return "AlwaysMove";
			case Independentsoft.Exchange.ConversationActionType.None:
				return "None";
			case Independentsoft.Exchange.ConversationActionType.Delete:
				return "Delete";
			case Independentsoft.Exchange.ConversationActionType.Move:
				return "Move";
			case Independentsoft.Exchange.ConversationActionType.Copy:
				return "Copy";
		}
		// Reached only when no case matched. This is the single catch-all name for every unlisted
		// member or out-of-range value.
		return "Custom";
	}

	/// <summary>
	/// Turns a wire string into a FlaggedForAction by testing each name in turn with the string ==
	/// operator. That test is ordinal and case-sensitive, so "fyi" or " FYI" does not match "FYI".
	/// A null value compares unequal to every literal, so it reaches the fallback rather than
	/// throwing.
	/// </summary>
	internal static Independentsoft.Exchange.FlaggedForAction ParseFlaggedForAction(string value)
	{
		if (value == "Any") { return Independentsoft.Exchange.FlaggedForAction.Any; }
		if (value == "Call") { return Independentsoft.Exchange.FlaggedForAction.Call; }
		if (value == "DoNotForward") { return Independentsoft.Exchange.FlaggedForAction.DoNotForward; }
		if (value == "FollowUp") { return Independentsoft.Exchange.FlaggedForAction.FollowUp; }
		if (value == "FYI") { return Independentsoft.Exchange.FlaggedForAction.FYI; }
		if (value == "Forward") { return Independentsoft.Exchange.FlaggedForAction.Forward; }
		if (value == "NoResponseNecessary") { return Independentsoft.Exchange.FlaggedForAction.NoResponseNecessary; }
		if (value == "Read") { return Independentsoft.Exchange.FlaggedForAction.Read; }
		if (value == "Reply") { return Independentsoft.Exchange.FlaggedForAction.Reply; }
		if (value == "ReplyToAll") { return Independentsoft.Exchange.FlaggedForAction.ReplyToAll; }
		if (value == "Review") { return Independentsoft.Exchange.FlaggedForAction.Review; }

		// The fallback covers the literal "None", null, the empty string and any unknown or
		// misspelled name. For example, "Followup" (lower-case u) returns None here, not FollowUp.
		return Independentsoft.Exchange.FlaggedForAction.None;
	}

	/// <summary>
	/// Inverse of ParseFlaggedForAction: every name listed there is produced here with identical
	/// spelling and case, so those values survive a round trip. None, and any value with no case,
	/// become "None", which the parser maps back to None through its fallback.
	/// </summary>
	internal static string FlaggedForActionToString(Independentsoft.Exchange.FlaggedForAction FlaggedForAction)
	{
		switch (FlaggedForAction)
		{
			case Independentsoft.Exchange.FlaggedForAction.Any:
				return "Any";
			case Independentsoft.Exchange.FlaggedForAction.Call:
				return "Call";
			case Independentsoft.Exchange.FlaggedForAction.DoNotForward:
				return "DoNotForward";
			case Independentsoft.Exchange.FlaggedForAction.FollowUp:
				return "FollowUp";
			case Independentsoft.Exchange.FlaggedForAction.FYI:
				return "FYI";
			case Independentsoft.Exchange.FlaggedForAction.Forward:
				return "Forward";
			case Independentsoft.Exchange.FlaggedForAction.NoResponseNecessary:
				return "NoResponseNecessary";
			case Independentsoft.Exchange.FlaggedForAction.Read:
				return "Read";
			case Independentsoft.Exchange.FlaggedForAction.Reply:
				return "Reply";
			case Independentsoft.Exchange.FlaggedForAction.ReplyToAll:
				return "ReplyToAll";
			case Independentsoft.Exchange.FlaggedForAction.Review:
				return "Review";
		}
		return "None";
	}

	/// <summary>
	/// Writes the Presenters name for the three listed members. None and any other value, including
	/// an out-of-range cast, are written as "None".
	/// </summary>
	internal static string PresentersToString(Independentsoft.Exchange.Presenters Presenters)
	{
		switch (Presenters)
		{
			case Independentsoft.Exchange.Presenters.Disabled:
				return "Disabled";
			case Independentsoft.Exchange.Presenters.Internal:
				return "Internal";
			case Independentsoft.Exchange.Presenters.Everyone:
				return "Everyone";
		}
		return "None";
	}

	/// <summary>
	/// Exact, case-sensitive match on the three presenter names. Null, empty, "None" or any other
	/// text returns Presenters.None, so ToString then Parse returns the same value for each listed
	/// member and for None.
	/// </summary>
	internal static Independentsoft.Exchange.Presenters ParsePresenters(string value)
	{
		if (value == "Disabled") { return Independentsoft.Exchange.Presenters.Disabled; }
		if (value == "Internal") { return Independentsoft.Exchange.Presenters.Internal; }
		if (value == "Everyone") { return Independentsoft.Exchange.Presenters.Everyone; }

		return Independentsoft.Exchange.Presenters.None;
	}

	/// <summary>
	/// Same shape as PresentersToString: four explicit names, and "None" for everything else. Keep
	/// these literals spelled exactly as ParseOnlineMeetingAccessLevel tests them, or values stop
	/// round-tripping.
	/// </summary>
	internal static string OnlineMeetingAccessLevelToString(Independentsoft.Exchange.OnlineMeetingAccessLevel OnlineMeetingAccessLevel)
	{
		switch (OnlineMeetingAccessLevel)
		{
			case Independentsoft.Exchange.OnlineMeetingAccessLevel.Everyone:
				return "Everyone";
			case Independentsoft.Exchange.OnlineMeetingAccessLevel.Internal:
				return "Internal";
			case Independentsoft.Exchange.OnlineMeetingAccessLevel.Invited:
				return "Invited";
			case Independentsoft.Exchange.OnlineMeetingAccessLevel.Locked:
				return "Locked";
		}
		return "None";
	}

	/// <summary>
	/// Recognises only the four exact access-level names. Null, differently cased text and unknown
	/// values all yield OnlineMeetingAccessLevel.None.
	/// </summary>
	internal static Independentsoft.Exchange.OnlineMeetingAccessLevel ParseOnlineMeetingAccessLevel(string value)
	{
		if (value == "Everyone") { return Independentsoft.Exchange.OnlineMeetingAccessLevel.Everyone; }
		if (value == "Internal") { return Independentsoft.Exchange.OnlineMeetingAccessLevel.Internal; }
		if (value == "Invited") { return Independentsoft.Exchange.OnlineMeetingAccessLevel.Invited; }
		if (value == "Locked") { return Independentsoft.Exchange.OnlineMeetingAccessLevel.Locked; }

		return Independentsoft.Exchange.OnlineMeetingAccessLevel.None;
	}

	/// <summary>
	/// Only Disabled and EnabledForGatewayParticipants get their own names. None and any other
	/// value produce "None".
	/// </summary>
	internal static string LobbyBypassToString(Independentsoft.Exchange.LobbyBypass LobbyBypass)
	{
		switch (LobbyBypass)
		{
			case Independentsoft.Exchange.LobbyBypass.Disabled:
				return "Disabled";
			case Independentsoft.Exchange.LobbyBypass.EnabledForGatewayParticipants:
				return "EnabledForGatewayParticipants";
		}
		return "None";
	}

	/// <summary>
	/// Mirror of LobbyBypassToString. "EnabledForGatewayParticipants" must match in full and in
	/// case, and anything else, including null, gives LobbyBypass.None.
	/// </summary>
	internal static Independentsoft.Exchange.LobbyBypass ParseLobbyBypass(string value)
	{
		if (value == "Disabled") { return Independentsoft.Exchange.LobbyBypass.Disabled; }
		if (value == "EnabledForGatewayParticipants") { return Independentsoft.Exchange.LobbyBypass.EnabledForGatewayParticipants; }

		return Independentsoft.Exchange.LobbyBypass.None;
	}

	/// <summary>
	/// Five explicit source names are written as-is. None and any unlisted value become "None".
	/// </summary>
	internal static string LocationSourceToString(Independentsoft.Exchange.LocationSource LocationSource)
	{
		switch (LocationSource)
		{
			case Independentsoft.Exchange.LocationSource.Contact:
				return "Contact";
			case Independentsoft.Exchange.LocationSource.Device:
				return "Device";
			case Independentsoft.Exchange.LocationSource.LocationServices:
				return "LocationServices";
			case Independentsoft.Exchange.LocationSource.PhonebookServices:
				return "PhonebookServices";
			case Independentsoft.Exchange.LocationSource.Resource:
				return "Resource";
		}
		return "None";
	}

	/// <summary>
	/// Compares the input with the same five literals LocationSourceToString emits. A non-matching
	/// string, such as "Phonebook" or "contact", resolves to LocationSource.None.
	/// </summary>
	internal static Independentsoft.Exchange.LocationSource ParseLocationSource(string value)
	{
		if (value == "Contact") { return Independentsoft.Exchange.LocationSource.Contact; }
		if (value == "Device") { return Independentsoft.Exchange.LocationSource.Device; }
		if (value == "LocationServices") { return Independentsoft.Exchange.LocationSource.LocationServices; }
		if (value == "PhonebookServices") { return Independentsoft.Exchange.LocationSource.PhonebookServices; }
		if (value == "Resource") { return Independentsoft.Exchange.LocationSource.Resource; }

		return Independentsoft.Exchange.LocationSource.None;
	}

	/// <summary>
	/// Writes Seconds or Milliseconds by name and falls back to "None". No parse method for this
	/// enum appears next to it.
	/// </summary>
	internal static string DateTimePrecisionToString(Independentsoft.Exchange.DateTimePrecision DateTimePrecision)
	{
		switch (DateTimePrecision)
		{
			case Independentsoft.Exchange.DateTimePrecision.Seconds:
				return "Seconds";
			case Independentsoft.Exchange.DateTimePrecision.Milliseconds:
				return "Milliseconds";
		}
		return "None";
	}

	/// <summary>
	/// Only "CreateNew" and "Update" are matched. The literal "UpdateOrCreate" is never tested: it,
	/// null, empty and any unknown text all land on the UpdateOrCreate fallback.
	/// </summary>
	internal static Independentsoft.Exchange.CreateAction ParseCreateAction(string value)
	{
		if (value == "CreateNew") { return Independentsoft.Exchange.CreateAction.CreateNew; }
		if (value == "Update") { return Independentsoft.Exchange.CreateAction.Update; }

		// Because this fallback is itself a real action, a misspelled input such as "Create" is
		// treated as UpdateOrCreate, not rejected.
		return Independentsoft.Exchange.CreateAction.UpdateOrCreate;
	}

	/// <summary>
	/// Inverse of ParseCreateAction. UpdateOrCreate, and any value not matched by the two cases, is
	/// written as "UpdateOrCreate", which parses back to the same member.
	/// </summary>
	internal static string CreateActionToString(Independentsoft.Exchange.CreateAction CreateAction)
	{
		switch (CreateAction)
		{
			case Independentsoft.Exchange.CreateAction.CreateNew:
				return "CreateNew";
			case Independentsoft.Exchange.CreateAction.Update:
				return "Update";
		}
		return "UpdateOrCreate";
	}

	/// <summary>
	/// Seven exact, case-sensitive error names are checked in order. Since each literal is
	/// distinct, the order changes no result. Unknown, null or empty input yields
	/// ItemIndexError.None.
	/// </summary>
	internal static Independentsoft.Exchange.ItemIndexError ParseItemIndexError(string value)
	{
		if (value == "GenericError") { return Independentsoft.Exchange.ItemIndexError.GenericError; }
		if (value == "Timeout") { return Independentsoft.Exchange.ItemIndexError.Timeout; }
		if (value == "StaleEvent") { return Independentsoft.Exchange.ItemIndexError.StaleEvent; }
		if (value == "MailboxOffline") { return Independentsoft.Exchange.ItemIndexError.MailboxOffline; }
		if (value == "AttachmentLimitReached") { return Independentsoft.Exchange.ItemIndexError.AttachmentLimitReached; }
		if (value == "MarsWriterTruncation") { return Independentsoft.Exchange.ItemIndexError.MarsWriterTruncation; }
		if (value == "DocumentParserFailure") { return Independentsoft.Exchange.ItemIndexError.DocumentParserFailure; }

		return Independentsoft.Exchange.ItemIndexError.None;
	}

	/// <summary>
	/// Emits the same seven literals that ParseItemIndexError accepts, so each round-trips. None
	/// and unlisted values give "None".
	/// </summary>
	internal static string ItemIndexErrorToString(Independentsoft.Exchange.ItemIndexError ItemIndexError)
	{
		switch (ItemIndexError)
		{
			case Independentsoft.Exchange.ItemIndexError.GenericError:
				return "GenericError";
			case Independentsoft.Exchange.ItemIndexError.Timeout:
				return "Timeout";
			case Independentsoft.Exchange.ItemIndexError.StaleEvent:
				return "StaleEvent";
			case Independentsoft.Exchange.ItemIndexError.MailboxOffline:
				return "MailboxOffline";
			case Independentsoft.Exchange.ItemIndexError.AttachmentLimitReached:
				return "AttachmentLimitReached";
			case Independentsoft.Exchange.ItemIndexError.MarsWriterTruncation:
				return "MarsWriterTruncation";
			case Independentsoft.Exchange.ItemIndexError.DocumentParserFailure:
				return "DocumentParserFailure";
		}
		return "None";
	}

	/// <summary>
	/// Recognises "Next" and "Previous" only. Any other string, including null, returns
	/// SearchPageDirection.None, which SearchPageDirectionToString writes back as "None".
	/// </summary>
	internal static Independentsoft.Exchange.SearchPageDirection ParseSearchPageDirection(string value)
	{
		if (value == "Next") { return Independentsoft.Exchange.SearchPageDirection.Next; }
		if (value == "Previous") { return Independentsoft.Exchange.SearchPageDirection.Previous; }

		return Independentsoft.Exchange.SearchPageDirection.None;
	}

	/// <summary>
	/// Writes the two directions by name, and "None" for every other value.
	/// </summary>
	internal static string SearchPageDirectionToString(Independentsoft.Exchange.SearchPageDirection searchPageDirection)
	{
		switch (searchPageDirection)
		{
			case Independentsoft.Exchange.SearchPageDirection.Next:
				return "Next";
			case Independentsoft.Exchange.SearchPageDirection.Previous:
				return "Previous";
		}
		return "None";
	}

	/// <summary>
	/// Matches four hold states exactly. Unlike most parsers here, the fallback is not a neutral
	/// member but HoldStatusType.Failed.
	/// </summary>
	internal static Independentsoft.Exchange.HoldStatusType ParseHoldStatusType(string value)
	{
		if (value == "NotOnHold") { return Independentsoft.Exchange.HoldStatusType.NotOnHold; }
		if (value == "Pending") { return Independentsoft.Exchange.HoldStatusType.Pending; }
		if (value == "OnHold") { return Independentsoft.Exchange.HoldStatusType.OnHold; }
		if (value == "PartialHold") { return Independentsoft.Exchange.HoldStatusType.PartialHold; }

		// Null, empty, "Failed" and any unknown name all produce Failed. A caller therefore cannot
		// tell from this result alone whether the text said "Failed" or was unrecognised. For
		// example, "Onhold" returns Failed.
		return Independentsoft.Exchange.HoldStatusType.Failed;
	}

	/// <summary>
	/// Inverse of ParseHoldStatusType. Failed, and any value outside the four cases, is written as
	/// "Failed", which parses back to Failed.
	/// </summary>
	internal static string HoldStatusTypeToString(Independentsoft.Exchange.HoldStatusType holdStatusType)
	{
		switch (holdStatusType)
		{
			case Independentsoft.Exchange.HoldStatusType.NotOnHold:
				return "NotOnHold";
			case Independentsoft.Exchange.HoldStatusType.Pending:
				return "Pending";
			case Independentsoft.Exchange.HoldStatusType.OnHold:
				return "OnHold";
			case Independentsoft.Exchange.HoldStatusType.PartialHold:
				return "PartialHold";
		}
		return "Failed";
	}

	/// <summary>
	/// Matches "Create" and "Remove". Every other input, including null, "update" in lower case or
	/// unknown text, becomes HoldActionType.Update.
	/// </summary>
	internal static Independentsoft.Exchange.HoldActionType ParseHoldActionType(string value)
	{
		if (value == "Create") { return Independentsoft.Exchange.HoldActionType.Create; }
		if (value == "Remove") { return Independentsoft.Exchange.HoldActionType.Remove; }

		return Independentsoft.Exchange.HoldActionType.Update;
	}

	/// <summary>
	/// Create and Remove are written by name. Update and any other value produce "Update", so all
	/// three members round-trip through ParseHoldActionType.
	/// </summary>
	internal static string HoldActionTypeToString(Independentsoft.Exchange.HoldActionType holdActionType)
	{
		switch (holdActionType)
		{
			case Independentsoft.Exchange.HoldActionType.Create:
				return "Create";
			case Independentsoft.Exchange.HoldActionType.Remove:
				return "Remove";
		}
		return "Update";
	}

	/// <summary>
	/// Only "StatisticsOnly" is tested. Any other string, null included, maps to PreviewOnly.
	/// </summary>
	internal static Independentsoft.Exchange.SearchResultType ParseSearchResultType(string value)
	{
		if (value == "StatisticsOnly") { return Independentsoft.Exchange.SearchResultType.StatisticsOnly; }

		return Independentsoft.Exchange.SearchResultType.PreviewOnly;
	}

	/// <summary>
	/// A single case: StatisticsOnly by name, and "PreviewOnly" for every other value. Any further
	/// member of this enum would also be written as "PreviewOnly".
	/// </summary>
	internal static string SearchResultTypeToString(Independentsoft.Exchange.SearchResultType searchResultType)
	{
		switch (searchResultType)
		{
			case Independentsoft.Exchange.SearchResultType.StatisticsOnly:
				return "StatisticsOnly";
		}
		return "PreviewOnly";
	}

	/// <summary>
	/// Unlike the other parsers, "None" is matched explicitly, so it maps to
	/// DelegateFolderPermissionLevel.None. Null, empty or unrecognised text goes to the separate
	/// NotDefined fallback instead.
	/// </summary>
	internal static Independentsoft.Exchange.DelegateFolderPermissionLevel ParseDelegateFolderPermissionLevel(string value)
	{
		if (value == "Author") { return Independentsoft.Exchange.DelegateFolderPermissionLevel.Author; }
		if (value == "Custom") { return Independentsoft.Exchange.DelegateFolderPermissionLevel.Custom; }
		if (value == "Editor") { return Independentsoft.Exchange.DelegateFolderPermissionLevel.Editor; }
		if (value == "Reviewer") { return Independentsoft.Exchange.DelegateFolderPermissionLevel.Reviewer; }
		if (value == "None") { return Independentsoft.Exchange.DelegateFolderPermissionLevel.None; }

		// Keeps "no permission" (None) apart from "absent or unknown" (NotDefined). For example,
		// "none" in lower case returns NotDefined, not None.
		return Independentsoft.Exchange.DelegateFolderPermissionLevel.NotDefined;
	}

	/// <summary>
	/// Writes the five explicit levels, including "None", by name. NotDefined and any unlisted
	/// value become "NotDefined", and each of these parses back to the same member.
	/// </summary>
	internal static string DelegateFolderPermissionLevelToString(Independentsoft.Exchange.DelegateFolderPermissionLevel DelegateFolderPermissionLevel)
	{
		switch (DelegateFolderPermissionLevel)
		{
			case Independentsoft.Exchange.DelegateFolderPermissionLevel.Author:
				return "Author";
			case Independentsoft.Exchange.DelegateFolderPermissionLevel.Custom:
				return "Custom";
			case Independentsoft.Exchange.DelegateFolderPermissionLevel.Editor:
				return "Editor";
			case Independentsoft.Exchange.DelegateFolderPermissionLevel.Reviewer:
				return "Reviewer";
			case Independentsoft.Exchange.DelegateFolderPermissionLevel.None:
				return "None";
		}
		return "NotDefined";
	}
}
