/*
 * Converts Exchange enum values to and from their wire strings, taking every string from aa.ecv by
 * a numeric key. Each parser checks its input against a fixed list of keys in order and returns
 * the member for the first match. Anything unmatched, including null, gets the final member. Each
 * formatter maps the named members back to the same keys and sends every other value, including
 * undefined casts, to one fallback key. No state is kept between calls. If aa.ecv gives distinct
 * strings for the keys involved, parsing a formatter's output returns the member it started from.
 * Several keys are shared across enum types, so one string can parse differently depending on the
 * method called.
 */
using Independentsoft.Exchange;

internal partial class InternalEnum
{
    /// <summary>
    /// Parses a photo size string by trying eight keys in order. The C# string == compares
    /// ordinally and is case-sensitive, and it returns false for null rather than throwing. So a
    /// differently cased value, null, or any unknown text all come back as HR648x648 rather than
    /// failing.
    /// </summary>
    internal static UserPhotoSizeType ToEnum(string value)
    {
        if (value == aa.ecv(9167))
        {
            return UserPhotoSizeType.HR48x48;
        }
        else if (value == aa.ecv(9159))
        {
            return UserPhotoSizeType.HR64x64;
        }
        else if (value == aa.ecv(9183))
        {
            return UserPhotoSizeType.HR96x96;
        }
        else if (value == aa.ecv(9175))
        {
            return UserPhotoSizeType.HR120x120;
        }
        else if (value == aa.ecv(8225))
        {
            return UserPhotoSizeType.HR240x240;
        }
        else if (value == aa.ecv(8251))
        {
            return UserPhotoSizeType.HR360x360;
        }
        else if (value == aa.ecv(8245))
        {
            return UserPhotoSizeType.HR432x432;
        }
        else if (value == aa.ecv(8207))
        {
            return UserPhotoSizeType.HR504x504;
        }
        // HR648x648 has no key of its own here; it is reached only by falling through every
        // comparison above.
        return UserPhotoSizeType.HR648x648;
    }

    /// <summary>
    /// Only two keys are tested; every other input becomes AutoResolve. Worked example:
    /// ToConflictResolutionString(AutoResolve) returns the string for key 8306. That key is not
    /// tested here, so parsing it falls through and gives AutoResolve again.
    /// </summary>
    internal static ConflictResolution ToConflictResolutionEnum(string value)
    {
        if (value == aa.ecv(8211))
        {
            return ConflictResolution.AlwaysOverwrite;
        }
        else if (value == aa.ecv(8291))
        {
            return ConflictResolution.NeverOverwrite;
        }

        return ConflictResolution.AutoResolve;
    }

    /// <summary>
    /// Uses the same two keys as ToConflictResolutionEnum for the explicit members. Any other
    /// value, including an out-of-range cast, is written with key 8306.
    /// </summary>
    internal static string ToConflictResolutionString(ConflictResolution value)
    {
        if (value == ConflictResolution.AlwaysOverwrite)
        {
            return aa.ecv(8211);
        }
        else if (value == ConflictResolution.NeverOverwrite)
        {
            return aa.ecv(8291);
        }

        return aa.ecv(8306);
    }


    /// <summary>
    /// Key 1263 is also the All key for ViewFilter, so the same input string maps to All in both
    /// parsers. TotalMemberCount is the fallback for anything not among the nine keys.
    /// </summary>
    internal static MailTipType ToEnumMailTipType(string value)
    {
        if (value == aa.ecv(1263))
        {
            return MailTipType.All;
        }
        else if (value == aa.ecv(8270))
        {
            return MailTipType.CustomMailTip;
        }
        else if (value == aa.ecv(8284))
        {
            return MailTipType.DeliveryRestriction;
        }
        else if (value == aa.ecv(8352))
        {
            return MailTipType.ExternalMemberCount;
        }
        else if (value == aa.ecv(8372))
        {
            return MailTipType.InvalidRecipient;
        }
        else if (value == aa.ecv(8325))
        {
            return MailTipType.MailboxFullStatus;
        }
        else if (value == aa.ecv(8343))
        {
            return MailTipType.MaxMessageSize;
        }
        else if (value == aa.ecv(8422))
        {
            return MailTipType.ModerationStatus;
        }
        else if (value == aa.ecv(8439))
        {
            return MailTipType.OutOfOfficeMessage;
        }

        return MailTipType.TotalMemberCount;
    }

    /// <summary>
    /// Must stay in step with ToEnumMailTipType. A member added to one method but not the other
    /// would round-trip as TotalMemberCount.
    /// </summary>
    internal static string ToStringMailTipType(MailTipType value)
    {
        switch (value)
        {
            case MailTipType.All:
                return aa.ecv(1263);
            case MailTipType.CustomMailTip:
                return aa.ecv(8270);
            case MailTipType.DeliveryRestriction:
                return aa.ecv(8284);
            case MailTipType.ExternalMemberCount:
                return aa.ecv(8352);
            case MailTipType.InvalidRecipient:
                return aa.ecv(8372);
            case MailTipType.MailboxFullStatus:
                return aa.ecv(8325);
            case MailTipType.MaxMessageSize:
                return aa.ecv(8343);
            case MailTipType.ModerationStatus:
                return aa.ecv(8422);
            case MailTipType.OutOfOfficeMessage:
                return aa.ecv(8439);
        }

        // TotalMemberCount and any value not handled above land here. Key 8410 is not tested by
        // the parser, which still yields TotalMemberCount.
        return aa.ecv(8410);
    }


    /// <summary>
    /// Room is reached by elimination. Example: the string for key 8509, written by
    /// ToStringMeetingAttendeeType for Room, matches none of the four keys and comes back as Room.
    /// </summary>
    internal static MeetingAttendeeType ToMeetingAttendeeTypeEnum(string value)
    {
        if (value == aa.ecv(8491))
        {
            return MeetingAttendeeType.Optional;
        }
        else if (value == aa.ecv(32557))
        {
            return MeetingAttendeeType.Organizer;
        }
        else if (value == aa.ecv(8484))
        {
            return MeetingAttendeeType.Required;
        }
        else if (value == aa.ecv(16063))
        {
            return MeetingAttendeeType.Resource;
        }

        return MeetingAttendeeType.Room;
    }

    internal static string ToStringMeetingAttendeeType(MeetingAttendeeType value)
    {
        switch (value)
        {
            case MeetingAttendeeType.Optional:
                return aa.ecv(8491);
            case MeetingAttendeeType.Organizer:
                return aa.ecv(32557);
            case MeetingAttendeeType.Required:
                return aa.ecv(8484);
            case MeetingAttendeeType.Resource:
                return aa.ecv(16063);
        }

        return aa.ecv(8509);
    }

    /// <summary>
    /// Eleven members have their own keys. None and any unlisted value share key 1154, which
    /// InstanceType and DeliverMeetingRequests also use for their None.
    /// </summary>
    internal static string ToStringViewFilter(ViewFilter value)
    {
        switch (value)
        {
            case ViewFilter.All:
                return aa.ecv(1263);
            case ViewFilter.Flagged:
                return aa.ecv(8498);
            case ViewFilter.HasAttachment:
                return aa.ecv(8458);
            case ViewFilter.Suggestions:
                return aa.ecv(8472);
            case ViewFilter.SuggestionsDelete:
                return aa.ecv(8468);
            case ViewFilter.SuggestionsRespond:
                return aa.ecv(8550);
            case ViewFilter.TaskActive:
                return aa.ecv(8521);
            case ViewFilter.TaskCompleted:
                return aa.ecv(8516);
            case ViewFilter.TaskOverdue:
                return aa.ecv(8530);
            case ViewFilter.ToOrCcMe:
                return aa.ecv(8622);
            case ViewFilter.Unread:
                return aa.ecv(8615);
        }

        return aa.ecv(1154);
    }

    /// <summary>
    /// Mirrors ToStringViewFilter key for key. Key 8498 also means Marked in ToEnumFlagStatusType,
    /// so the meaning of that string depends on which parser is called.
    /// </summary>
    internal static ViewFilter ToViewFilterEnum(string value)
    {
        if (value == aa.ecv(1263))
        {
            return ViewFilter.All;
        }
        else if (value == aa.ecv(8498))
        {
            return ViewFilter.Flagged;
        }
        else if (value == aa.ecv(8458))
        {
            return ViewFilter.HasAttachment;
        }
        else if (value == aa.ecv(8472))
        {
            return ViewFilter.Suggestions;
        }
        else if (value == aa.ecv(8468))
        {
            return ViewFilter.SuggestionsDelete;
        }
        else if (value == aa.ecv(8550))
        {
            return ViewFilter.SuggestionsRespond;
        }
        else if (value == aa.ecv(8521))
        {
            return ViewFilter.TaskActive;
        }
        else if (value == aa.ecv(8516))
        {
            return ViewFilter.TaskCompleted;
        }
        else if (value == aa.ecv(8530))
        {
            return ViewFilter.TaskOverdue;
        }
        else if (value == aa.ecv(8622))
        {
            return ViewFilter.ToOrCcMe;
        }
        else if (value == aa.ecv(8615))
        {
            return ViewFilter.Unread;
        }

        return ViewFilter.None;
    }


    /// <summary>
    /// An unmatched or null input yields InstanceType.None. This matches the key-1154 output of
    /// ToStringInstanceType, which is not tested here.
    /// </summary>
    internal static InstanceType ToInstanceTypeEnum(string value)
    {
        if (value == aa.ecv(8638))
        {
            return InstanceType.Exception;
        }
        else if (value == aa.ecv(31773))
        {
            return InstanceType.Occurrence;
        }
        else if (value == aa.ecv(8584))
        {
            return InstanceType.RecurringMaster;
        }
        else if (value == aa.ecv(8600))
        {
            return InstanceType.Single;
        }

        return InstanceType.None;
    }

    internal static string ToStringInstanceType(InstanceType value)
    {
        switch (value)
        {
            case InstanceType.Exception:
                return aa.ecv(8638);
            case InstanceType.Occurrence:
                return aa.ecv(31773);
            case InstanceType.RecurringMaster:
                return aa.ecv(8584);
            case InstanceType.Single:
                return aa.ecv(8600);
        }

        return aa.ecv(1154);
    }


    /// <summary>
    /// There are two flag-status parsers with separate key sets. This one uses 24865 and 15627,
    /// which ToEnumFlagIcon also reads as Purple and Orange. The other uses 8607 and 8498. Mixing
    /// the pairs, for example formatting with ToStringFlagStatusType and parsing here, turns
    /// Complete and Marked into None.
    /// </summary>
    internal static FlagStatus ToEnumFlagStatus(string value)
    {
        if (value == aa.ecv(24865))
        {
            return FlagStatus.Complete;
        }
        else if (value == aa.ecv(15627))
        {
            return FlagStatus.Marked;
        }

        return FlagStatus.None;
    }

    internal static string ToStringFlagStatus(FlagStatus value)
    {
        switch (value)
        {
            case FlagStatus.Complete:
                return aa.ecv(24865);
            case FlagStatus.Marked:
                return aa.ecv(15627);
        }

        // Key 22959 is also the None output of ToStringFlagIcon.
        return aa.ecv(22959);
    }

    /// <summary>
    /// Companion to ToEnumFlagStatus over the second key set. Any string other than keys 8607 and
    /// 8498 gives None.
    /// </summary>
    internal static FlagStatus ToEnumFlagStatusType(string value)
    {
        if (value == aa.ecv(8607))
        {
            return FlagStatus.Complete;
        }
        else if (value == aa.ecv(8498))
        {
            return FlagStatus.Marked;
        }

        return FlagStatus.None;
    }

    internal static string ToStringFlagStatusType(FlagStatus value)
    {
        switch (value)
        {
            case FlagStatus.Complete:
                return aa.ecv(8607);
            case FlagStatus.Marked:
                return aa.ecv(8498);
        }

        // The None key here, 8680, is separate from the 22959 used by ToStringFlagStatus.
        return aa.ecv(8680);
    }

    /// <summary>
    /// Reuses the first two flag-status keys for Purple and Orange and adds four more keys.
    /// Unmatched input, including the key-22959 string, becomes FlagIcon.None.
    /// </summary>
    internal static FlagIcon ToEnumFlagIcon(string value)
    {
        if (value == aa.ecv(24865))
        {
            return FlagIcon.Purple;
        }
        else if (value == aa.ecv(15627))
        {
            return FlagIcon.Orange;
        }
        else if (value == aa.ecv(15669))
        {
            return FlagIcon.Green;
        }
        else if (value == aa.ecv(15629))
        {
            return FlagIcon.Yellow;
        }
        else if (value == aa.ecv(15671))
        {
            return FlagIcon.Blue;
        }
        else if (value == aa.ecv(13183))
        {
            return FlagIcon.Red;
        }

        return FlagIcon.None;
    }

    internal static string ToStringFlagIcon(FlagIcon value)
    {
        switch (value)
        {
            case FlagIcon.Purple:
                return aa.ecv(24865);
            case FlagIcon.Orange:
                return aa.ecv(15627);
            case FlagIcon.Green:
                return aa.ecv(15669);
            case FlagIcon.Yellow:
                return aa.ecv(15629);
            case FlagIcon.Blue:
                return aa.ecv(15671);
            case FlagIcon.Red:
                return aa.ecv(13183);
        }

        return aa.ecv(22959);
    }

    /// <summary>
    /// Only CallerIdentity is tested explicitly. Every other string, including null, is read as
    /// ExtensionCallback.
    /// </summary>
    internal static ClientAccessTokenType ToEnumClientAccessTokenType(string value)
    {
        if (value == aa.ecv(8675))
        {
            return ClientAccessTokenType.CallerIdentity;
        }

        return ClientAccessTokenType.ExtensionCallback;
    }

    internal static string ToStringClientAccessTokenType(ClientAccessTokenType value)
    {
        if (value == ClientAccessTokenType.CallerIdentity)
        {
            return aa.ecv(8675);
        }

        return aa.ecv(8690);
    }

    /// <summary>
    /// Key 8644 selects Deep. The same key selects Deep in the conversation and folder traversal
    /// parsers, and everything else is Shallow.
    /// </summary>
    internal static SearchFolderTraversal ToSearchFolderTraversalEnum(string value)
    {
        if (value == aa.ecv(8644))
        {
            return SearchFolderTraversal.Deep;
        }

        return SearchFolderTraversal.Shallow;
    }

    /// <summary>
    /// Shallow and any out-of-range value are written with key 8665. ToEnumItemQueryTraversal tests
    /// that key explicitly for its own Shallow.
    /// </summary>
    internal static string ToStringSearchFolderTraversal(SearchFolderTraversal value)
    {
        if (value == SearchFolderTraversal.Deep)
        {
            return aa.ecv(8644);
        }

        return aa.ecv(8665);
    }

    /// <summary>
    /// Behaves the same as the search-folder pair but returns a separate enum type. The two cannot
    /// be merged without a conversion between the types.
    /// </summary>
    internal static ConversationQueryTraversal ToConversationQueryTraversalEnum(string value)
    {
        if (value == aa.ecv(8644))
        {
            return ConversationQueryTraversal.Deep;
        }

        return ConversationQueryTraversal.Shallow;
    }

    internal static string ToStringConversationQueryTraversal(ConversationQueryTraversal value)
    {
        if (value == ConversationQueryTraversal.Deep)
        {
            return aa.ecv(8644);
        }

        return aa.ecv(8665);
    }

    /// <summary>
    /// Checks the three delegate options in order. Anything else becomes None, which the formatter
    /// writes with the shared key 1154.
    /// </summary>
    internal static DeliverMeetingRequests ToDeliverMeetingRequestsEnum(string value)
    {
        if (value == aa.ecv(8657))
        {
            return DeliverMeetingRequests.DelegatesAndMe;
        }
        else if (value == aa.ecv(9760))
        {
            return DeliverMeetingRequests.DelegatesAndSendInformationToMe;
        }
        else if (value == aa.ecv(9728))
        {
            return DeliverMeetingRequests.DelegatesOnly;
        }

        return DeliverMeetingRequests.None;
    }

    internal static string ToStringDeliverMeetingRequests(DeliverMeetingRequests value)
    {
        switch (value)
        {
            case DeliverMeetingRequests.DelegatesAndMe:
                return aa.ecv(8657);
            case DeliverMeetingRequests.DelegatesAndSendInformationToMe:
                return aa.ecv(9760);
            case DeliverMeetingRequests.DelegatesOnly:
                return aa.ecv(9728);
        }

        return aa.ecv(1154);
    }

    /// <summary>
    /// SoftDeleted and Shallow are tested explicitly. Associated is the fallback, so null or
    /// unknown text is read as Associated rather than Shallow.
    /// </summary>
    internal static ItemQueryTraversal ToItemQueryTraversalEnum(string value)
    {
        if (value == aa.ecv(9758))
        {
            return ItemQueryTraversal.SoftDeleted;
        }
        else if (value == aa.ecv(8665))
        {
            return ItemQueryTraversal.Shallow;
        }

        return ItemQueryTraversal.Associated;
    }

    internal static string ToStringItemQueryTraversal(ItemQueryTraversal value)
    {
        switch (value)
        {
            case ItemQueryTraversal.SoftDeleted:
                return aa.ecv(9758);
            case ItemQueryTraversal.Shallow:
                return aa.ecv(8665);
        }

        // Associated, and any unlisted value, is written with key 9834. This key is not tested by
        // the parser, so it still parses back to Associated.
        return aa.ecv(9834);
    }

    /// <summary>
    /// SoftDeleted uses key 9758, the same key as in the item traversal parser. Shallow is the
    /// fallback here, unlike the item parser, whose fallback is Associated.
    /// </summary>
    internal static FolderQueryTraversal ToFolderQueryTraversalEnum(string value)
    {
        if (value == aa.ecv(8644))
        {
            return FolderQueryTraversal.Deep;
        }
        else if (value == aa.ecv(9758))
        {
            return FolderQueryTraversal.SoftDeleted;
        }

        return FolderQueryTraversal.Shallow;
    }

    internal static string ToStringFolderQueryTraversal(FolderQueryTraversal value)
    {
        switch (value)
        {
            case FolderQueryTraversal.Deep:
                return aa.ecv(8644);
            case FolderQueryTraversal.SoftDeleted:
                return aa.ecv(9758);
        }

        // Shallow and any unlisted value share key 8665, which is also the Shallow key in the item
        // and search-folder formatters.
        return aa.ecv(8665);
    }
}
