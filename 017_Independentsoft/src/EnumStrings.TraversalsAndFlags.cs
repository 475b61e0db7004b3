/*
 * Converts Exchange enumeration values to and from their wire strings, with one Parse and Format
 * pair per enum. Every string comes from ch.hgy with a numeric key. Each Parse method compares its
 * input against the key strings in order, using the ordinal, case-sensitive string == operator,
 * and returns the first member that matches. Any input that matches nothing falls through to a
 * fixed default member; this includes null, since == with null is simply false, and text that
 * differs only in case. Each Format method uses the same keys as its Parse partner, plus one extra
 * key for the default member, which the parser does not test and so maps back to that default.
 * Several keys are shared across enums, so one string can mean different members depending on
 * which parser reads it.
 */
using System;

internal partial class EnumStrings
{
    /// <summary>
    /// Only two strings are recognized, and every other input becomes AutoResolve. This includes
    /// null, unknown text and the key 51500 string that FormatConflictResolution writes for
    /// AutoResolve, which is why 51500 needs no branch of its own.
    /// </summary>
    internal static Independentsoft.Exchange.ConflictResolution ParseConflictResolution(string value)
    {
        if (value == ch.hgy(51533))
        {
            return Independentsoft.Exchange.ConflictResolution.AlwaysOverwrite;
        }
        else if (value == ch.hgy(51517))
        {
            return Independentsoft.Exchange.ConflictResolution.NeverOverwrite;
        }
        else
        {
            return Independentsoft.Exchange.ConflictResolution.AutoResolve;
        }
    }

    /// <summary>
    /// AutoResolve, and any integer cast to this enum that equals neither tested member, is written
    /// with key 51500.
    /// </summary>
    internal static string FormatConflictResolution(Independentsoft.Exchange.ConflictResolution value)
    {
        if (value == Independentsoft.Exchange.ConflictResolution.AlwaysOverwrite)
        {
            return ch.hgy(51533);
        }
        else if (value == Independentsoft.Exchange.ConflictResolution.NeverOverwrite)
        {
            return ch.hgy(51517);
        }
        else
        {
            return ch.hgy(51500);
        }
    }

    /// <summary>
    /// Tests nine keys in order and returns TotalMemberCount for anything else. A misspelled or
    /// unknown tip name therefore quietly becomes TotalMemberCount and is never rejected. Key 11964
    /// is also the string that ParseViewFilter reads as ViewFilter.All.
    /// </summary>
    internal static Independentsoft.Exchange.MailTipType ParseMailTipType(string value)
    {
        if (value == ch.hgy(11964))
        {
            return Independentsoft.Exchange.MailTipType.All;
        }
        else if (value == ch.hgy(51472))
        {
            return Independentsoft.Exchange.MailTipType.CustomMailTip;
        }
        else if (value == ch.hgy(51462))
        {
            return Independentsoft.Exchange.MailTipType.DeliveryRestriction;
        }
        else if (value == ch.hgy(51954))
        {
            return Independentsoft.Exchange.MailTipType.ExternalMemberCount;
        }
        else if (value == ch.hgy(51950))
        {
            return Independentsoft.Exchange.MailTipType.InvalidRecipient;
        }
        else if (value == ch.hgy(51935))
        {
            return Independentsoft.Exchange.MailTipType.MailboxFullStatus;
        }
        else if (value == ch.hgy(51913))
        {
            return Independentsoft.Exchange.MailTipType.MaxMessageSize;
        }
        else if (value == ch.hgy(51896))
        {
            return Independentsoft.Exchange.MailTipType.ModerationStatus;
        }
        else if (value == ch.hgy(51881))
        {
            return Independentsoft.Exchange.MailTipType.OutOfOfficeMessage;
        }
        else
        {
            return Independentsoft.Exchange.MailTipType.TotalMemberCount;
        }
    }

    /// <summary>
    /// Any value that is not exactly one of the nine tested members is written with key 51844, the
    /// one MailTipType key the parser does not test. This covers TotalMemberCount and, because ==
    /// compares the whole value, any other value as well.
    /// </summary>
    internal static string FormatMailTipType(Independentsoft.Exchange.MailTipType value)
    {
        if (value == Independentsoft.Exchange.MailTipType.All)
        {
            return ch.hgy(11964);
        }
        else if (value == Independentsoft.Exchange.MailTipType.CustomMailTip)
        {
            return ch.hgy(51472);
        }
        else if (value == Independentsoft.Exchange.MailTipType.DeliveryRestriction)
        {
            return ch.hgy(51462);
        }
        else if (value == Independentsoft.Exchange.MailTipType.ExternalMemberCount)
        {
            return ch.hgy(51954);
        }
        else if (value == Independentsoft.Exchange.MailTipType.InvalidRecipient)
        {
            return ch.hgy(51950);
        }
        else if (value == Independentsoft.Exchange.MailTipType.MailboxFullStatus)
        {
            return ch.hgy(51935);
        }
        else if (value == Independentsoft.Exchange.MailTipType.MaxMessageSize)
        {
            return ch.hgy(51913);
        }
        else if (value == Independentsoft.Exchange.MailTipType.ModerationStatus)
        {
            return ch.hgy(51896);
        }
        else if (value == Independentsoft.Exchange.MailTipType.OutOfOfficeMessage)
        {
            return ch.hgy(51881);
        }
        else
        {
            return ch.hgy(51844);
        }
    }

    /// <summary>
    /// Organizer uses key 25714 and Resource uses key 9452. FormatMeetingAttendeeType must keep
    /// these same keys for a formatted value to parse back to the same member. Unmatched input
    /// becomes Room.
    /// </summary>
    internal static Independentsoft.Exchange.MeetingAttendeeType ParseMeetingAttendeeType(string value)
    {
        if (value == ch.hgy(51829))
        {
            return Independentsoft.Exchange.MeetingAttendeeType.Optional;
        }
        else if (value == ch.hgy(25714))
        {
            return Independentsoft.Exchange.MeetingAttendeeType.Organizer;
        }
        else if (value == ch.hgy(51838))
        {
            return Independentsoft.Exchange.MeetingAttendeeType.Required;
        }
        else if (value == ch.hgy(9452))
        {
            return Independentsoft.Exchange.MeetingAttendeeType.Resource;
        }
        else
        {
            return Independentsoft.Exchange.MeetingAttendeeType.Room;
        }
    }

    /// <summary>
    /// Room and any unlisted value are written with key 51815. ParseMeetingAttendeeType never tests
    /// that key, so the string lands in its Room fallback.
    /// </summary>
    internal static string FormatMeetingAttendeeType(Independentsoft.Exchange.MeetingAttendeeType value)
    {
        if (value == Independentsoft.Exchange.MeetingAttendeeType.Optional)
        {
            return ch.hgy(51829);
        }
        else if (value == Independentsoft.Exchange.MeetingAttendeeType.Organizer)
        {
            return ch.hgy(25714);
        }
        else if (value == Independentsoft.Exchange.MeetingAttendeeType.Required)
        {
            return ch.hgy(51838);
        }
        else if (value == Independentsoft.Exchange.MeetingAttendeeType.Resource)
        {
            return ch.hgy(9452);
        }
        else
        {
            return ch.hgy(51815);
        }
    }

    /// <summary>
    /// Eleven members have their own keys. None, and any value outside those eleven, falls to key
    /// 11999, which ParseViewFilter never tests and so reads back as None. Key 11999 is also the
    /// None text for InstanceType and DeliverMeetingRequests, and key 11964 is shared with
    /// MailTipType.All.
    /// </summary>
    internal static string FormatViewFilter(Independentsoft.Exchange.ViewFilter value)
    {
        if (value == Independentsoft.Exchange.ViewFilter.All)
        {
            return ch.hgy(11964);
        }
        else if (value == Independentsoft.Exchange.ViewFilter.Flagged)
        {
            // Flagged uses key 51820, the same string that ParseFlagStatus reads as
            // FlagStatus.Marked.
            return ch.hgy(51820);
        }
        else if (value == Independentsoft.Exchange.ViewFilter.HasAttachment)
        {
            return ch.hgy(51796);
        }
        else if (value == Independentsoft.Exchange.ViewFilter.Suggestions)
        {
            return ch.hgy(51802);
        }
        else if (value == Independentsoft.Exchange.ViewFilter.SuggestionsDelete)
        {
            return ch.hgy(51790);
        }
        else if (value == Independentsoft.Exchange.ViewFilter.SuggestionsRespond)
        {
            return ch.hgy(51768);
        }
        else if (value == Independentsoft.Exchange.ViewFilter.TaskActive)
        {
            return ch.hgy(51755);
        }
        else if (value == Independentsoft.Exchange.ViewFilter.TaskCompleted)
        {
            return ch.hgy(51742);
        }
        else if (value == Independentsoft.Exchange.ViewFilter.TaskOverdue)
        {
            return ch.hgy(51724);
        }
        else if (value == Independentsoft.Exchange.ViewFilter.ToOrCcMe)
        {
            return ch.hgy(52208);
        }
        else if (value == Independentsoft.Exchange.ViewFilter.Unread)
        {
            return ch.hgy(52217);
        }
        else
        {
            return ch.hgy(11999);
        }
    }

    /// <summary>
    /// Checks the same eleven keys as FormatViewFilter and returns on the first equal string. Each
    /// comparison calls ch.hgy again. For example, the key 52217 string returns Unread only after
    /// ten failed comparisons, while a string matching none of the keys costs eleven calls and
    /// returns None.
    /// </summary>
    internal static Independentsoft.Exchange.ViewFilter ParseViewFilter(string value)
    {
        if (value == ch.hgy(11964))
        {
            return Independentsoft.Exchange.ViewFilter.All;
        }
        else if (value == ch.hgy(51820))
        {
            return Independentsoft.Exchange.ViewFilter.Flagged;
        }
        else if (value == ch.hgy(51796))
        {
            return Independentsoft.Exchange.ViewFilter.HasAttachment;
        }
        else if (value == ch.hgy(51802))
        {
            return Independentsoft.Exchange.ViewFilter.Suggestions;
        }
        else if (value == ch.hgy(51790))
        {
            return Independentsoft.Exchange.ViewFilter.SuggestionsDelete;
        }
        else if (value == ch.hgy(51768))
        {
            return Independentsoft.Exchange.ViewFilter.SuggestionsRespond;
        }
        else if (value == ch.hgy(51755))
        {
            return Independentsoft.Exchange.ViewFilter.TaskActive;
        }
        else if (value == ch.hgy(51742))
        {
            return Independentsoft.Exchange.ViewFilter.TaskCompleted;
        }
        else if (value == ch.hgy(51724))
        {
            return Independentsoft.Exchange.ViewFilter.TaskOverdue;
        }
        else if (value == ch.hgy(52208))
        {
            return Independentsoft.Exchange.ViewFilter.ToOrCcMe;
        }
        else if (value == ch.hgy(52217))
        {
            return Independentsoft.Exchange.ViewFilter.Unread;
        }
        else
        {
            return Independentsoft.Exchange.ViewFilter.None;
        }
    }

    /// <summary>
    /// Occurrence uses key 25922 while the other members use 52xxx keys. Unknown or null input
    /// returns None rather than failing.
    /// </summary>
    internal static Independentsoft.Exchange.InstanceType ParseInstanceType(string value)
    {
        if (value == ch.hgy(52192))
        {
            return Independentsoft.Exchange.InstanceType.Exception;
        }
        else if (value == ch.hgy(25922))
        {
            return Independentsoft.Exchange.InstanceType.Occurrence;
        }
        else if (value == ch.hgy(52202))
        {
            return Independentsoft.Exchange.InstanceType.RecurringMaster;
        }
        else if (value == ch.hgy(52186))
        {
            return Independentsoft.Exchange.InstanceType.Single;
        }
        else
        {
            return Independentsoft.Exchange.InstanceType.None;
        }
    }

    /// <summary>
    /// None and unlisted values are written with key 11999. ParseInstanceType does not test that
    /// key, so it reads the string back as None.
    /// </summary>
    internal static string FormatInstanceType(Independentsoft.Exchange.InstanceType value)
    {
        if (value == Independentsoft.Exchange.InstanceType.Exception)
        {
            return ch.hgy(52192);
        }
        else if (value == Independentsoft.Exchange.InstanceType.Occurrence)
        {
            return ch.hgy(25922);
        }
        else if (value == Independentsoft.Exchange.InstanceType.RecurringMaster)
        {
            return ch.hgy(52202);
        }
        else if (value == Independentsoft.Exchange.InstanceType.Single)
        {
            return ch.hgy(52186);
        }
        else
        {
            return ch.hgy(11999);
        }
    }

    /// <summary>
    /// FlagStatus has two parsers. This one reads keys 2686 and 9808, while ParseFlagStatus reads
    /// keys 52161 and 51820. A string must therefore go to the parser whose Format partner produced
    /// it; anything other than the key 2686 or 9808 text returns None here. ParseFlagIcon reads
    /// these same two keys as Purple and Orange.
    /// </summary>
    internal static Independentsoft.Exchange.FlagStatus ParseFlagStatusCode(string value)
    {
        if (value == ch.hgy(2686))
        {
            return Independentsoft.Exchange.FlagStatus.Complete;
        }
        else if (value == ch.hgy(9808))
        {
            return Independentsoft.Exchange.FlagStatus.Marked;
        }
        else
        {
            return Independentsoft.Exchange.FlagStatus.None;
        }
    }

    /// <summary>
    /// None and unlisted values are written with key 20450, the same key FormatFlagIcon uses for
    /// FlagIcon.None.
    /// </summary>
    internal static string FormatFlagStatusCode(Independentsoft.Exchange.FlagStatus value)
    {
        if (value == Independentsoft.Exchange.FlagStatus.Complete)
        {
            return ch.hgy(2686);
        }
        else if (value == Independentsoft.Exchange.FlagStatus.Marked)
        {
            return ch.hgy(9808);
        }
        else
        {
            return ch.hgy(20450);
        }
    }

    /// <summary>
    /// Marked is read from key 51820, the string FormatViewFilter writes for ViewFilter.Flagged.
    /// Unmatched input returns None.
    /// </summary>
    internal static Independentsoft.Exchange.FlagStatus ParseFlagStatus(string value)
    {
        if (value == ch.hgy(52161))
        {
            return Independentsoft.Exchange.FlagStatus.Complete;
        }
        else if (value == ch.hgy(51820))
        {
            return Independentsoft.Exchange.FlagStatus.Marked;
        }
        else
        {
            return Independentsoft.Exchange.FlagStatus.None;
        }
    }

    /// <summary>
    /// None and unlisted values are written with key 52170. This key differs from the 20450 default
    /// in FormatFlagStatusCode, so the two FlagStatus formats differ for every member.
    /// </summary>
    internal static string FormatFlagStatus(Independentsoft.Exchange.FlagStatus value)
    {
        if (value == Independentsoft.Exchange.FlagStatus.Complete)
        {
            return ch.hgy(52161);
        }
        else if (value == Independentsoft.Exchange.FlagStatus.Marked)
        {
            return ch.hgy(51820);
        }
        else
        {
            return ch.hgy(52170);
        }
    }

    /// <summary>
    /// Tests six colour keys in order and returns None for anything else. Keys 2686 and 9808 are
    /// the same strings that ParseFlagStatusCode reads as Complete and Marked.
    /// </summary>
    internal static Independentsoft.Exchange.FlagIcon ParseFlagIcon(string value)
    {
        if (value == ch.hgy(2686))
        {
            return Independentsoft.Exchange.FlagIcon.Purple;
        }
        else if (value == ch.hgy(9808))
        {
            return Independentsoft.Exchange.FlagIcon.Orange;
        }
        else if (value == ch.hgy(9834))
        {
            return Independentsoft.Exchange.FlagIcon.Green;
        }
        else if (value == ch.hgy(9810))
        {
            return Independentsoft.Exchange.FlagIcon.Yellow;
        }
        else if (value == ch.hgy(9812))
        {
            return Independentsoft.Exchange.FlagIcon.Blue;
        }
        else if (value == ch.hgy(14380))
        {
            return Independentsoft.Exchange.FlagIcon.Red;
        }
        else
        {
            return Independentsoft.Exchange.FlagIcon.None;
        }
    }

    /// <summary>
    /// Each colour is written with the key its parser tests. None and unlisted values use key
    /// 20450, which ParseFlagIcon does not test and therefore reads back as None.
    /// </summary>
    internal static string FormatFlagIcon(Independentsoft.Exchange.FlagIcon value)
    {
        if (value == Independentsoft.Exchange.FlagIcon.Purple)
        {
            return ch.hgy(2686);
        }
        else if (value == Independentsoft.Exchange.FlagIcon.Orange)
        {
            return ch.hgy(9808);
        }
        else if (value == Independentsoft.Exchange.FlagIcon.Green)
        {
            return ch.hgy(9834);
        }
        else if (value == Independentsoft.Exchange.FlagIcon.Yellow)
        {
            return ch.hgy(9810);
        }
        else if (value == Independentsoft.Exchange.FlagIcon.Blue)
        {
            return ch.hgy(9812);
        }
        else if (value == Independentsoft.Exchange.FlagIcon.Red)
        {
            return ch.hgy(14380);
        }
        else
        {
            return ch.hgy(20450);
        }
    }

    /// <summary>
    /// Only CallerIdentity is tested, so every other string, null included, becomes
    /// ExtensionCallback.
    /// </summary>
    internal static Independentsoft.Exchange.ClientAccessTokenType ParseClientAccessTokenType(string value)
    {
        if (value == ch.hgy(52157))
        {
            return Independentsoft.Exchange.ClientAccessTokenType.CallerIdentity;
        }
        else
        {
            return Independentsoft.Exchange.ClientAccessTokenType.ExtensionCallback;
        }
    }

    /// <summary>
    /// ExtensionCallback and any unlisted value are written with key 52140.
    /// </summary>
    internal static string FormatClientAccessTokenType(Independentsoft.Exchange.ClientAccessTokenType value)
    {
        if (value == Independentsoft.Exchange.ClientAccessTokenType.CallerIdentity)
        {
            return ch.hgy(52157);
        }
        else
        {
            return ch.hgy(52140);
        }
    }

    /// <summary>
    /// Key 52126 gives Deep and everything else gives Shallow. ParseConversationQueryTraversal and
    /// ParseFolderQueryTraversal test the same key 52126 for their Deep members.
    /// </summary>
    internal static Independentsoft.Exchange.SearchFolderTraversal ParseSearchFolderTraversal(string value)
    {
        if (value == ch.hgy(52126))
        {
            return Independentsoft.Exchange.SearchFolderTraversal.Deep;
        }
        else
        {
            return Independentsoft.Exchange.SearchFolderTraversal.Shallow;
        }
    }

    /// <summary>
    /// Shallow uses key 52123, which is also the Shallow text for ItemQueryTraversal and
    /// FolderQueryTraversal.
    /// </summary>
    internal static string FormatSearchFolderTraversal(Independentsoft.Exchange.SearchFolderTraversal value)
    {
        if (value == Independentsoft.Exchange.SearchFolderTraversal.Deep)
        {
            return ch.hgy(52126);
        }
        else
        {
            return ch.hgy(52123);
        }
    }

    /// <summary>
    /// Uses the same keys and the same Shallow fallback as the search-folder pair, but returns the
    /// separate ConversationQueryTraversal type.
    /// </summary>
    internal static Independentsoft.Exchange.ConversationQueryTraversal ParseConversationQueryTraversal(string value)
    {
        if (value == ch.hgy(52126))
        {
            return Independentsoft.Exchange.ConversationQueryTraversal.Deep;
        }
        else
        {
            return Independentsoft.Exchange.ConversationQueryTraversal.Shallow;
        }
    }

    /// <summary>
    /// Deep is written with key 52126. Shallow and any unlisted value are written with key 52123.
    /// </summary>
    internal static string FormatConversationQueryTraversal(Independentsoft.Exchange.ConversationQueryTraversal value)
    {
        if (value == Independentsoft.Exchange.ConversationQueryTraversal.Deep)
        {
            return ch.hgy(52126);
        }
        else
        {
            return ch.hgy(52123);
        }
    }

    /// <summary>
    /// Tests three delegate options in order. Unknown or null input returns None, which
    /// FormatDeliverMeetingRequests writes with key 11999.
    /// </summary>
    internal static Independentsoft.Exchange.DeliverMeetingRequests ParseDeliverMeetingRequests(string value)
    {
        if (value == ch.hgy(52099))
        {
            return Independentsoft.Exchange.DeliverMeetingRequests.DelegatesAndMe;
        }
        else if (value == ch.hgy(52082))
        {
            return Independentsoft.Exchange.DeliverMeetingRequests.DelegatesAndSendInformationToMe;
        }
        else if (value == ch.hgy(52050))
        {
            return Independentsoft.Exchange.DeliverMeetingRequests.DelegatesOnly;
        }
        else
        {
            return Independentsoft.Exchange.DeliverMeetingRequests.None;
        }
    }

    /// <summary>
    /// None and unlisted values are written with key 11999, which ParseDeliverMeetingRequests does
    /// not test and so reads back as None.
    /// </summary>
    internal static string FormatDeliverMeetingRequests(Independentsoft.Exchange.DeliverMeetingRequests value)
    {
        if (value == Independentsoft.Exchange.DeliverMeetingRequests.DelegatesAndMe)
        {
            return ch.hgy(52099);
        }
        else if (value == Independentsoft.Exchange.DeliverMeetingRequests.DelegatesAndSendInformationToMe)
        {
            return ch.hgy(52082);
        }
        else if (value == Independentsoft.Exchange.DeliverMeetingRequests.DelegatesOnly)
        {
            return ch.hgy(52050);
        }
        else
        {
            return ch.hgy(11999);
        }
    }

    /// <summary>
    /// Shallow is an explicit branch here, unlike in the folder and search-folder parsers, and the
    /// fallback is Associated. Unrecognized or null text therefore returns Associated, not Shallow.
    /// Key 52032 is shared with FolderQueryTraversal.SoftDeleted.
    /// </summary>
    internal static Independentsoft.Exchange.ItemQueryTraversal ParseItemQueryTraversal(string value)
    {
        if (value == ch.hgy(52032))
        {
            return Independentsoft.Exchange.ItemQueryTraversal.SoftDeleted;
        }
        else if (value == ch.hgy(52123))
        {
            return Independentsoft.Exchange.ItemQueryTraversal.Shallow;
        }
        else
        {
            return Independentsoft.Exchange.ItemQueryTraversal.Associated;
        }
    }

    /// <summary>
    /// Associated and unlisted values are written with key 52020, the one key
    /// ParseItemQueryTraversal does not test.
    /// </summary>
    internal static string FormatItemQueryTraversal(Independentsoft.Exchange.ItemQueryTraversal value)
    {
        if (value == Independentsoft.Exchange.ItemQueryTraversal.SoftDeleted)
        {
            return ch.hgy(52032);
        }
        else if (value == Independentsoft.Exchange.ItemQueryTraversal.Shallow)
        {
            return ch.hgy(52123);
        }
        else
        {
            return ch.hgy(52020);
        }
    }

    /// <summary>
    /// Tests Deep and then SoftDeleted, and returns Shallow for anything else. Shallow's key 52123
    /// therefore needs no branch of its own.
    /// </summary>
    internal static Independentsoft.Exchange.FolderQueryTraversal ParseFolderQueryTraversal(string value)
    {
        if (value == ch.hgy(52126))
        {
            return Independentsoft.Exchange.FolderQueryTraversal.Deep;
        }
        else if (value == ch.hgy(52032))
        {
            return Independentsoft.Exchange.FolderQueryTraversal.SoftDeleted;
        }
        else
        {
            return Independentsoft.Exchange.FolderQueryTraversal.Shallow;
        }
    }

    /// <summary>
    /// Deep and SoftDeleted use the keys their parser tests. Shallow and any unlisted value are
    /// written with key 52123.
    /// </summary>
    internal static string FormatFolderQueryTraversal(Independentsoft.Exchange.FolderQueryTraversal value)
    {
        if (value == Independentsoft.Exchange.FolderQueryTraversal.Deep)
        {
            return ch.hgy(52126);
        }
        else if (value == Independentsoft.Exchange.FolderQueryTraversal.SoftDeleted)
        {
            return ch.hgy(52032);
        }
        else
        {
            return ch.hgy(52123);
        }
    }

    /// <summary>
    /// Eight keys each map to one comparison mode, and anything unmatched returns None. For
    /// example, the key 52461 string returns Loose after four failed comparisons, while the same
    /// text in different case returns None because == is ordinal.
    /// </summary>
    internal static Independentsoft.Exchange.ContainmentComparison ParseContainmentComparison(string value)
    {
        if (value == ch.hgy(52031))
        {
            return Independentsoft.Exchange.ContainmentComparison.Exact;
        }
        else if (value == ch.hgy(52005))
        {
            return Independentsoft.Exchange.ContainmentComparison.IgnoreCase;
        }
        else if (value == ch.hgy(52008))
        {
            return Independentsoft.Exchange.ContainmentComparison.IgnoreCaseAndNonSpacingCharacters;
        }
        else if (value == ch.hgy(51978))
        {
            return Independentsoft.Exchange.ContainmentComparison.IgnoreNonSpacingCharacters;
        }
        else if (value == ch.hgy(52461))
        {
            return Independentsoft.Exchange.ContainmentComparison.Loose;
        }
        else if (value == ch.hgy(52459))
        {
            return Independentsoft.Exchange.ContainmentComparison.LooseAndIgnoreCase;
        }
        else if (value == ch.hgy(52422))
        {
            return Independentsoft.Exchange.ContainmentComparison.LooseAndIgnoreCaseAndIgnoreNonSpace;
        }
        else if (value == ch.hgy(52386))
        {
            return Independentsoft.Exchange.ContainmentComparison.LooseAndIgnoreNonSpace;
        }
        else
        {
            return Independentsoft.Exchange.ContainmentComparison.None;
        }
    }
}
