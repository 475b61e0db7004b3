/*
 * Converts Exchange-related enum values to and from their text names, with one static pair of
 * methods per enum type. Each string-to-enum reader compares its input using C# ==, which is an
 * exact, case-sensitive ordinal match. Every input that matches nothing, including null and the
 * empty string, goes to a fixed fallback member. Each enum-to-string writer names some members
 * explicitly and sends everything else to a fixed fallback string, including integers cast to the
 * enum that match no member. For every member a writer names, reading its output back through the
 * matching reader gives the same member. The methods keep no state and can be called in any order.
 */
using System;

internal partial class EnumStrings
{
    /// <summary>
    /// Only the exact text "Period" selects Period. Any other input returns Group, including
    /// "period", "Group", "" and null, so an unexpected value is read as Group instead of being
    /// rejected.
    /// </summary>
    internal static Independentsoft.Exchange.TransitionTarget GetTransitionTarget(string transitionTarget)
    {
        if (transitionTarget == "Period")
        {
            return Independentsoft.Exchange.TransitionTarget.Period;
        }
        else
        {
            return Independentsoft.Exchange.TransitionTarget.Group;
        }
    }

    /// <summary>
    /// Period writes "Period". Every other value writes "Group", including an undefined cast such
    /// as (TransitionTarget)99, and GetTransitionTarget(string) reads that back as Group.
    /// </summary>
    internal static string GetTransitionTarget(Independentsoft.Exchange.TransitionTarget transitionTarget)
    {
        if (transitionTarget == Independentsoft.Exchange.TransitionTarget.Period)
        {
            return "Period";
        }
        else
        {
            return "Group";
        }
    }

    /// <summary>
    /// Tests the five view names in order and returns None for anything else. Because == compares
    /// whole strings, similar names cannot capture each other. For "DetailedMerged", the "Detailed"
    /// test fails on length and content, and the next test succeeds.
    /// </summary>
    internal static Independentsoft.Exchange.FreeBusyViewType GetFreeBusyViewType(string viewType)
    {
        if (viewType == "FreeBusy")
        {
            return Independentsoft.Exchange.FreeBusyViewType.FreeBusy;
        }
        else if (viewType == "FreeBusyMerged")
        {
            return Independentsoft.Exchange.FreeBusyViewType.FreeBusyMerged;
        }
        else if (viewType == "Detailed")
        {
            return Independentsoft.Exchange.FreeBusyViewType.Detailed;
        }
        else if (viewType == "DetailedMerged")
        {
            return Independentsoft.Exchange.FreeBusyViewType.DetailedMerged;
        }
        else if (viewType == "MergedOnly")
        {
            return Independentsoft.Exchange.FreeBusyViewType.MergedOnly;
        }
        else
        {
            return Independentsoft.Exchange.FreeBusyViewType.None;
        }
    }

    /// <summary>
    /// None and any undefined value reach the default branch.
    /// </summary>
    internal static string GetFreeBusyViewType(Independentsoft.Exchange.FreeBusyViewType viewType)
    {
        switch (viewType)
        {
            case Independentsoft.Exchange.FreeBusyViewType.FreeBusy: return "FreeBusy";
            case Independentsoft.Exchange.FreeBusyViewType.FreeBusyMerged: return "FreeBusyMerged";
            case Independentsoft.Exchange.FreeBusyViewType.Detailed: return "Detailed";
            case Independentsoft.Exchange.FreeBusyViewType.DetailedMerged: return "DetailedMerged";
            case Independentsoft.Exchange.FreeBusyViewType.MergedOnly: return "MergedOnly";
            // This lowercase "none" has no branch of its own in the reader. It still reads back as
            // None, because it matches none of the five names and falls to the reader's final
            // else.
            default: return "none";
        }
    }

    /// <summary>
    /// Three names are recognised. Any other input reaches Other through the final else, including
    /// the text "Other", null and "" as well as case variants such as "subject".
    /// </summary>
    internal static Independentsoft.Exchange.Position GetPosition(string position)
    {
        if (position == "LatestReply")
        {
            return Independentsoft.Exchange.Position.LatestReply;
        }
        else if (position == "Subject")
        {
            return Independentsoft.Exchange.Position.Subject;
        }
        else if (position == "Signature")
        {
            return Independentsoft.Exchange.Position.Signature;
        }
        else
        {
            return Independentsoft.Exchange.Position.Other;
        }
    }

    /// <summary>
    /// Other and any undefined value write "Other", which the reader maps back to Other through its
    /// fallback.
    /// </summary>
    internal static string GetPosition(Independentsoft.Exchange.Position position)
    {
        switch (position)
        {
            case Independentsoft.Exchange.Position.LatestReply: return "LatestReply";
            case Independentsoft.Exchange.Position.Subject: return "Subject";
            case Independentsoft.Exchange.Position.Signature: return "Signature";
            default: return "Other";
        }
    }

    /// <summary>
    /// Three names are recognised, and any other text gives None. A lower-case "home" gives None
    /// rather than Home because the comparison is case-sensitive.
    /// </summary>
    internal static Independentsoft.Exchange.SelectedMailingAddress GetSelectedMailingAddress(string selectedMailingAddress)
    {
        if (selectedMailingAddress == "Business")
        {
            return Independentsoft.Exchange.SelectedMailingAddress.Business;
        }
        else if (selectedMailingAddress == "Home")
        {
            return Independentsoft.Exchange.SelectedMailingAddress.Home;
        }
        else if (selectedMailingAddress == "Other")
        {
            return Independentsoft.Exchange.SelectedMailingAddress.Other;
        }
        else
        {
            return Independentsoft.Exchange.SelectedMailingAddress.None;
        }
    }

    /// <summary>
    /// None is written as lowercase "none", which the reader also maps to None because it matches
    /// no recognised name.
    /// </summary>
    internal static string GetSelectedMailingAddress(Independentsoft.Exchange.SelectedMailingAddress selectedMailingAddress)
    {
        switch (selectedMailingAddress)
        {
            case Independentsoft.Exchange.SelectedMailingAddress.Business: return "Business";
            case Independentsoft.Exchange.SelectedMailingAddress.Home: return "Home";
            case Independentsoft.Exchange.SelectedMailingAddress.Other: return "Other";
            default: return "none";
        }
    }

    /// <summary>
    /// Only "Beginning" gives Beginning. "End", "end", "" and null all give End, so End is both a
    /// real value and the fallback.
    /// </summary>
    internal static Independentsoft.Exchange.IndexBasePoint GetIndexBasePoint(string indexBasePoint)
    {
        if (indexBasePoint == "Beginning")
        {
            return Independentsoft.Exchange.IndexBasePoint.Beginning;
        }
        else
        {
            return Independentsoft.Exchange.IndexBasePoint.End;
        }
    }

    /// <summary>
    /// Two-way choice: Beginning writes "Beginning", and every other value, including undefined
    /// casts, writes "End".
    /// </summary>
    internal static string GetIndexBasePoint(Independentsoft.Exchange.IndexBasePoint indexBasePoint)
    {
        if (indexBasePoint == Independentsoft.Exchange.IndexBasePoint.Beginning)
        {
            return "Beginning";
        }
        else
        {
            return "End";
        }
    }

    /// <summary>
    /// Pairs with GetLastVerb below, whose name differs from this reader's. Three verb names are
    /// recognised, and anything else, such as "Reply", gives None.
    /// </summary>
    internal static Independentsoft.Exchange.LastVerbExecuted GetLastVerbExecuted(string verb)
    {
        if (verb == "ReplyToSender")
        {
            return Independentsoft.Exchange.LastVerbExecuted.ReplyToSender;
        }
        else if (verb == "ReplyToAll")
        {
            return Independentsoft.Exchange.LastVerbExecuted.ReplyToAll;
        }
        else if (verb == "Forward")
        {
            return Independentsoft.Exchange.LastVerbExecuted.Forward;
        }
        else
        {
            return Independentsoft.Exchange.LastVerbExecuted.None;
        }
    }

    /// <summary>
    /// Writes the text that GetLastVerbExecuted(string) recognises. None and undefined values give
    /// lowercase "none", which that reader maps to None through its fallback.
    /// </summary>
    internal static string GetLastVerb(Independentsoft.Exchange.LastVerbExecuted verb)
    {
        switch (verb)
        {
            case Independentsoft.Exchange.LastVerbExecuted.ReplyToSender: return "ReplyToSender";
            case Independentsoft.Exchange.LastVerbExecuted.ReplyToAll: return "ReplyToAll";
            case Independentsoft.Exchange.LastVerbExecuted.Forward: return "Forward";
            default: return "none";
        }
    }

    /// <summary>
    /// Only "All" and "Known" are recognised, and every other input gives None.
    /// </summary>
    internal static Independentsoft.Exchange.ExternalAudience GetExternalAudience(string audience)
    {
        if (audience == "All")
        {
            return Independentsoft.Exchange.ExternalAudience.All;
        }
        else if (audience == "Known")
        {
            return Independentsoft.Exchange.ExternalAudience.Known;
        }
        else
        {
            return Independentsoft.Exchange.ExternalAudience.None;
        }
    }

    /// <summary>
    /// None and undefined values write "none", which the reader turns back into None.
    /// </summary>
    internal static string GetExternalAudience(Independentsoft.Exchange.ExternalAudience audience)
    {
        switch (audience)
        {
            case Independentsoft.Exchange.ExternalAudience.All: return "All";
            case Independentsoft.Exchange.ExternalAudience.Known: return "Known";
            default: return "none";
        }
    }

    /// <summary>
    /// Here the fallback is a real state, not a neutral member. Any unrecognised text yields
    /// Scheduled, including "disabled" in lower case, "" or null.
    /// </summary>
    internal static Independentsoft.Exchange.OutOfOfficeState GetOutOfOfficeState(string state)
    {
        if (state == "Disabled")
        {
            return Independentsoft.Exchange.OutOfOfficeState.Disabled;
        }
        else if (state == "Enabled")
        {
            return Independentsoft.Exchange.OutOfOfficeState.Enabled;
        }
        else
        {
            return Independentsoft.Exchange.OutOfOfficeState.Scheduled;
        }
    }

    /// <summary>
    /// Scheduled has no case of its own. It and any undefined value write "Scheduled", which the
    /// reader also reaches through its final else.
    /// </summary>
    internal static string GetOutOfOfficeState(Independentsoft.Exchange.OutOfOfficeState state)
    {
        switch (state)
        {
            case Independentsoft.Exchange.OutOfOfficeState.Disabled: return "Disabled";
            case Independentsoft.Exchange.OutOfOfficeState.Enabled: return "Enabled";
            default: return "Scheduled";
        }
    }

    /// <summary>
    /// "ActiveDirectory" and "Store" are recognised, and anything else gives None.
    /// </summary>
    internal static Independentsoft.Exchange.ContactSource GetContactSource(string contactSource)
    {
        if (contactSource == "ActiveDirectory")
        {
            return Independentsoft.Exchange.ContactSource.ActiveDirectory;
        }
        else if (contactSource == "Store")
        {
            return Independentsoft.Exchange.ContactSource.Store;
        }
        else
        {
            return Independentsoft.Exchange.ContactSource.None;
        }
    }

    /// <summary>
    /// None and undefined values are written as "none".
    /// </summary>
    internal static string GetContactSource(Independentsoft.Exchange.ContactSource contactSource)
    {
        switch (contactSource)
        {
            case Independentsoft.Exchange.ContactSource.ActiveDirectory: return "ActiveDirectory";
            case Independentsoft.Exchange.ContactSource.Store: return "Store";
            default: return "none";
        }
    }

    /// <summary>
    /// Only "Maximum" gives Maximum. Every other input gives Minimum, including "Minimum", "" and
    /// null.
    /// </summary>
    internal static Independentsoft.Exchange.Aggregate GetAggregate(string aggregate)
    {
        if (aggregate == "Maximum")
        {
            return Independentsoft.Exchange.Aggregate.Maximum;
        }
        else
        {
            return Independentsoft.Exchange.Aggregate.Minimum;
        }
    }

    /// <summary>
    /// Maximum writes "Maximum", and every other value writes "Minimum", which the reader maps back
    /// to Minimum.
    /// </summary>
    internal static string GetAggregate(Independentsoft.Exchange.Aggregate aggregate)
    {
        if (aggregate == Independentsoft.Exchange.Aggregate.Maximum)
        {
            return "Maximum";
        }
        else
        {
            return "Minimum";
        }
    }

    /// <summary>
    /// "All" and "Owned" are recognised, and anything else gives None.
    /// </summary>
    internal static Independentsoft.Exchange.PermissionAction GetPermissionAction(string action)
    {
        if (action == "All")
        {
            return Independentsoft.Exchange.PermissionAction.All;
        }
        else if (action == "Owned")
        {
            return Independentsoft.Exchange.PermissionAction.Owned;
        }
        else
        {
            return Independentsoft.Exchange.PermissionAction.None;
        }
    }

    /// <summary>
    /// None and undefined values write "none", which round-trips to None through the reader's
    /// fallback.
    /// </summary>
    internal static string GetPermissionAction(Independentsoft.Exchange.PermissionAction action)
    {
        switch (action)
        {
            case Independentsoft.Exchange.PermissionAction.All: return "All";
            case Independentsoft.Exchange.PermissionAction.Owned: return "Owned";
            default: return "none";
        }
    }

    /// <summary>
    /// Tests three access levels, and any other text gives None. The comparisons use whole strings,
    /// so "TimeOnly" is not confused with "TimeAndSubjectAndLocation" even though both begin with
    /// "Time".
    /// </summary>
    internal static Independentsoft.Exchange.CalendarPermissionReadAccess GetCalendarPermissionReadAccess(string readAccess)
    {
        if (readAccess == "FullDetails")
        {
            return Independentsoft.Exchange.CalendarPermissionReadAccess.FullDetails;
        }
        else if (readAccess == "TimeAndSubjectAndLocation")
        {
            return Independentsoft.Exchange.CalendarPermissionReadAccess.TimeAndSubjectAndLocation;
        }
        else if (readAccess == "TimeOnly")
        {
            return Independentsoft.Exchange.CalendarPermissionReadAccess.TimeOnly;
        }
        else
        {
            return Independentsoft.Exchange.CalendarPermissionReadAccess.None;
        }
    }

    /// <summary>
    /// None and undefined values write "none".
    /// </summary>
    internal static string GetCalendarPermissionReadAccess(Independentsoft.Exchange.CalendarPermissionReadAccess readAccess)
    {
        switch (readAccess)
        {
            case Independentsoft.Exchange.CalendarPermissionReadAccess.FullDetails: return "FullDetails";
            case Independentsoft.Exchange.CalendarPermissionReadAccess.TimeAndSubjectAndLocation: return "TimeAndSubjectAndLocation";
            case Independentsoft.Exchange.CalendarPermissionReadAccess.TimeOnly: return "TimeOnly";
            default: return "none";
        }
    }

    /// <summary>
    /// Only the exact text "FullDetails" gives FullDetails, and every other input gives None.
    /// </summary>
    internal static Independentsoft.Exchange.PermissionReadAccess GetPermissionReadAccess(string readAccess)
    {
        if (readAccess == "FullDetails")
        {
            return Independentsoft.Exchange.PermissionReadAccess.FullDetails;
        }
        else
        {
            return Independentsoft.Exchange.PermissionReadAccess.None;
        }
    }

    /// <summary>
    /// FullDetails writes "FullDetails", and every other value writes "none".
    /// </summary>
    internal static string GetPermissionReadAccess(Independentsoft.Exchange.PermissionReadAccess readAccess)
    {
        if (readAccess == Independentsoft.Exchange.PermissionReadAccess.FullDetails)
        {
            return "FullDetails";
        }
        else
        {
            return "none";
        }
    }

    /// <summary>
    /// Seven call states have their own test. Transferring has none and is reached through the
    /// final else, so "Transferring", "", null and any unknown state all give Transferring.
    /// </summary>
    internal static Independentsoft.Exchange.UnifiedMessaging.CallState GetCallState(string callState)
    {
        if (callState == "Alerted")
        {
            return Independentsoft.Exchange.UnifiedMessaging.CallState.Alerted;
        }
        else if (callState == "Connected")
        {
            return Independentsoft.Exchange.UnifiedMessaging.CallState.Connected;
        }
        else if (callState == "Connecting")
        {
            return Independentsoft.Exchange.UnifiedMessaging.CallState.Connecting;
        }
        else if (callState == "Disconnected")
        {
            return Independentsoft.Exchange.UnifiedMessaging.CallState.Disconnected;
        }
        else if (callState == "Forwarding")
        {
            return Independentsoft.Exchange.UnifiedMessaging.CallState.Forwarding;
        }
        else if (callState == "Idle")
        {
            return Independentsoft.Exchange.UnifiedMessaging.CallState.Idle;
        }
        else if (callState == "Incoming")
        {
            return Independentsoft.Exchange.UnifiedMessaging.CallState.Incoming;
        }
        else
        {
            return Independentsoft.Exchange.UnifiedMessaging.CallState.Transferring;
        }
    }

    /// <summary>
    /// Transferring and any undefined value write "Transferring". That text fails all seven tests
    /// in the reader and lands on Transferring again.
    /// </summary>
    internal static string GetCallState(Independentsoft.Exchange.UnifiedMessaging.CallState callState)
    {
        switch (callState)
        {
            case Independentsoft.Exchange.UnifiedMessaging.CallState.Alerted: return "Alerted";
            case Independentsoft.Exchange.UnifiedMessaging.CallState.Connected: return "Connected";
            case Independentsoft.Exchange.UnifiedMessaging.CallState.Connecting: return "Connecting";
            case Independentsoft.Exchange.UnifiedMessaging.CallState.Disconnected: return "Disconnected";
            case Independentsoft.Exchange.UnifiedMessaging.CallState.Forwarding: return "Forwarding";
            case Independentsoft.Exchange.UnifiedMessaging.CallState.Idle: return "Idle";
            case Independentsoft.Exchange.UnifiedMessaging.CallState.Incoming: return "Incoming";
            default: return "Transferring";
        }
    }

    /// <summary>
    /// Three causes are recognised, including the literal "Other", and everything else gives None.
    /// </summary>
    internal static Independentsoft.Exchange.UnifiedMessaging.EventCause GetEventCause(string eventCause)
    {
        if (eventCause == "NoAnswer")
        {
            return Independentsoft.Exchange.UnifiedMessaging.EventCause.NoAnswer;
        }
        else if (eventCause == "Other")
        {
            return Independentsoft.Exchange.UnifiedMessaging.EventCause.Other;
        }
        else if (eventCause == "UserBusy")
        {
            return Independentsoft.Exchange.UnifiedMessaging.EventCause.UserBusy;
        }
        else
        {
            return Independentsoft.Exchange.UnifiedMessaging.EventCause.None;
        }
    }

    /// <summary>
    /// None and undefined values write "none", which reads back as None.
    /// </summary>
    internal static string GetEventCause(Independentsoft.Exchange.UnifiedMessaging.EventCause eventCause)
    {
        switch (eventCause)
        {
            case Independentsoft.Exchange.UnifiedMessaging.EventCause.NoAnswer: return "NoAnswer";
            case Independentsoft.Exchange.UnifiedMessaging.EventCause.Other: return "Other";
            case Independentsoft.Exchange.UnifiedMessaging.EventCause.UserBusy: return "UserBusy";
            default: return "none";
        }
    }

    /// <summary>
    /// "Female" and "Male" are recognised, and every other input gives None.
    /// </summary>
    internal static Independentsoft.Exchange.Gender GetGender(string gender)
    {
        if (gender == "Female")
        {
            return Independentsoft.Exchange.Gender.Female;
        }
        else if (gender == "Male")
        {
            return Independentsoft.Exchange.Gender.Male;
        }
        else
        {
            return Independentsoft.Exchange.Gender.None;
        }
    }

    /// <summary>
    /// None and undefined values write "none".
    /// </summary>
    internal static string GetGender(Independentsoft.Exchange.Gender gender)
    {
        switch (gender)
        {
            case Independentsoft.Exchange.Gender.Female: return "Female";
            case Independentsoft.Exchange.Gender.Male: return "Male";
            default: return "none";
        }
    }

    /// <summary>
    /// Only "OutOfOffice" gives OutOfOffice. Everything else gives Default, including "Default",
    /// "outofoffice" and null.
    /// </summary>
    internal static Independentsoft.Exchange.UnifiedMessaging.GreetingType GetGreetingType(string type)
    {
        if (type == "OutOfOffice")
        {
            return Independentsoft.Exchange.UnifiedMessaging.GreetingType.OutOfOffice;
        }
        else
        {
            return Independentsoft.Exchange.UnifiedMessaging.GreetingType.Default;
        }
    }

    /// <summary>
    /// OutOfOffice writes "OutOfOffice", and every other value writes "Default".
    /// </summary>
    internal static string GetGreetingType(Independentsoft.Exchange.UnifiedMessaging.GreetingType type)
    {
        if (type == Independentsoft.Exchange.UnifiedMessaging.GreetingType.OutOfOffice)
        {
            return "OutOfOffice";
        }
        else
        {
            return "Default";
        }
    }

    /// <summary>
    /// Each test compares the whole string, so checking "Exchange2010" first does not capture the
    /// SP1 and SP2 names. For example, "Exchange2010SP2" fails the first four tests and matches the
    /// sixth. Exchange2007SP1 has no test of its own and is returned for its own text and for any
    /// unknown, empty or null input.
    /// </summary>
    internal static Independentsoft.Exchange.RequestServerVersion GetRequestServerVersion(string version)
    {
        if (version == "Exchange2016")
        {
            return Independentsoft.Exchange.RequestServerVersion.Exchange2016;
        }
        else if (version == "Exchange2013SP1")
        {
            return Independentsoft.Exchange.RequestServerVersion.Exchange2013SP1;
        }
        else if (version == "Exchange2013")
        {
            return Independentsoft.Exchange.RequestServerVersion.Exchange2013;
        }
        else if (version == "Exchange2010")
        {
            return Independentsoft.Exchange.RequestServerVersion.Exchange2010;
        }
        else if (version == "Exchange2010SP1")
        {
            return Independentsoft.Exchange.RequestServerVersion.Exchange2010SP1;
        }
        else if (version == "Exchange2010SP2")
        {
            return Independentsoft.Exchange.RequestServerVersion.Exchange2010SP2;
        }
        else if (version == "Exchange2007")
        {
            return Independentsoft.Exchange.RequestServerVersion.Exchange2007;
        }
        else
        {
            return Independentsoft.Exchange.RequestServerVersion.Exchange2007SP1;
        }
    }

    /// <summary>
    /// Seven versions are named. Exchange2007SP1 and any undefined value write "Exchange2007SP1",
    /// which the reader also reaches through its fallback.
    /// </summary>
    internal static string GetRequestServerVersion(Independentsoft.Exchange.RequestServerVersion version)
    {
        switch (version)
        {
            case Independentsoft.Exchange.RequestServerVersion.Exchange2016: return "Exchange2016";
            case Independentsoft.Exchange.RequestServerVersion.Exchange2013SP1: return "Exchange2013SP1";
            case Independentsoft.Exchange.RequestServerVersion.Exchange2013: return "Exchange2013";
            case Independentsoft.Exchange.RequestServerVersion.Exchange2010: return "Exchange2010";
            case Independentsoft.Exchange.RequestServerVersion.Exchange2010SP1: return "Exchange2010SP1";
            case Independentsoft.Exchange.RequestServerVersion.Exchange2010SP2: return "Exchange2010SP2";
            case Independentsoft.Exchange.RequestServerVersion.Exchange2007: return "Exchange2007";
            default: return "Exchange2007SP1";
        }
    }

    /// <summary>
    /// The text for the Html member is upper-case "HTML". Because the match is case-sensitive,
    /// "Html" or "html" fall through to None, as do null and "".
    /// </summary>
    internal static Independentsoft.Exchange.BodyType GetBodyType(string bodyType)
    {
        if (bodyType == "HTML")
        {
            return Independentsoft.Exchange.BodyType.Html;
        }
        else if (bodyType == "Text")
        {
            return Independentsoft.Exchange.BodyType.Text;
        }
        else if(bodyType== "Best")
        {
            return Independentsoft.Exchange.BodyType.Best;
        }
        else
        {
            return Independentsoft.Exchange.BodyType.None;
        }
    }

    /// <summary>
    /// Only Html and Best are named, and Text, None and undefined values all write "Text". As a
    /// result, None written here reads back through GetBodyType(string) as Text, not None.
    /// </summary>
    internal static string GetBodyType(Independentsoft.Exchange.BodyType type)
    {
        switch (type)
        {
            case Independentsoft.Exchange.BodyType.Html: return "HTML";
            case Independentsoft.Exchange.BodyType.Best : return "Best";
            default: return "Text";
        }
    }
}
