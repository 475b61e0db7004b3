/*
 * Converts between the integer codes stored in message properties and the library's enum types, in
 * both directions. Most enums have a pair of methods: a To method that turns a stored code into an
 * enum member, and a ToCode method that turns the member back into its code. Codes with no case
 * fall to a default member, usually None. A few readers instead fall back to a real member such as
 * Yearly, Saturday, Last or NeverEnd, so an unknown code cannot be told apart from that member.
 * The two flag readers split a bit field into a list of enum entries, and the matching writers add
 * the list back into a number. ToPropertyType splits a 16-bit type code into a multi-value marker
 * and a base type. Nothing is shared between calls, so the methods can be called in any order.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// The class has no fields, and each method reads only its argument, so a result depends on nothing
/// but the value passed in.
/// </summary>
internal class MsgEnumMapper
{
    /// <summary>
    /// The code is a short and is compared exactly: 1 gives Female and 2 gives Male. Zero, negative
    /// values and every other number give None.
    /// </summary>
    internal static Independentsoft.Msg.Gender ToGender(short value)
    {
        switch (value)
        {
        case 1: return Independentsoft.Msg.Gender.Female;
        case 2: return Independentsoft.Msg.Gender.Male;
        default: return Independentsoft.Msg.Gender.None;
        }
    }

    /// <summary>
    /// Reverses ToGender for Female and Male. None, and any member without a case, writes 0. A
    /// stored 5 therefore reads as None and is written back as 0.
    /// </summary>
    internal static short GenderToCode(Independentsoft.Msg.Gender value)
    {
        switch (value)
        {
        case Independentsoft.Msg.Gender.Female: return 1;
        case Independentsoft.Msg.Gender.Male: return 2;
        default: return 0;
        }
    }

    /// <summary>
    /// Only the three codes 102, 103 and 104 are recognised. Zero and every other value give None.
    /// </summary>
    internal static Independentsoft.Msg.LastVerbExecuted ToLastVerbExecuted(uint value)
    {
        switch (value)
        {
        case 102: return Independentsoft.Msg.LastVerbExecuted.ReplyToSender;
        case 103: return Independentsoft.Msg.LastVerbExecuted.ReplyToAll;
        case 104: return Independentsoft.Msg.LastVerbExecuted.Forward;
        default: return Independentsoft.Msg.LastVerbExecuted.None;
        }
    }

    /// <summary>
    /// Reverses ToLastVerbExecuted, so reading 103 and writing it back gives 103 again. None, and
    /// any member without a case, writes 0.
    /// </summary>
    internal static uint LastVerbExecutedToCode(Independentsoft.Msg.LastVerbExecuted value)
    {
        switch (value)
        {
        case Independentsoft.Msg.LastVerbExecuted.ReplyToSender: return 102;
        case Independentsoft.Msg.LastVerbExecuted.ReplyToAll: return 103;
        case Independentsoft.Msg.LastVerbExecuted.Forward: return 104;
        default: return 0;
        }
    }

    /// <summary>
    /// The codes 1 to 12 map one to one onto the listed members, in order. Zero, and anything above
    /// 12, gives None.
    /// </summary>
    internal static Independentsoft.Msg.ObjectType ToObjectType(uint value)
    {
        switch (value)
        {
        case 1: return Independentsoft.Msg.ObjectType.MessageStore;
        case 2: return Independentsoft.Msg.ObjectType.AddressBook;
        case 3: return Independentsoft.Msg.ObjectType.Folder;
        case 4: return Independentsoft.Msg.ObjectType.AddressBookContainer;
        case 5: return Independentsoft.Msg.ObjectType.Message;
        case 6: return Independentsoft.Msg.ObjectType.MailUser;
        case 7: return Independentsoft.Msg.ObjectType.Attachment;
        case 8: return Independentsoft.Msg.ObjectType.DistributionList;
        case 9: return Independentsoft.Msg.ObjectType.ProfileSelection;
        case 10: return Independentsoft.Msg.ObjectType.Status;
        case 11: return Independentsoft.Msg.ObjectType.Session;
        case 12: return Independentsoft.Msg.ObjectType.Form;
        default: return Independentsoft.Msg.ObjectType.None;
        }
    }

    /// <summary>
    /// Reverses ToObjectType, so the round trip is exact for codes 1 to 12. A code outside that
    /// range reads as None and is written back as 0.
    /// </summary>
    internal static uint ObjectTypeToCode(Independentsoft.Msg.ObjectType value)
    {
        switch (value)
        {
        case Independentsoft.Msg.ObjectType.MessageStore: return 1;
        case Independentsoft.Msg.ObjectType.AddressBook: return 2;
        case Independentsoft.Msg.ObjectType.Folder: return 3;
        case Independentsoft.Msg.ObjectType.AddressBookContainer: return 4;
        case Independentsoft.Msg.ObjectType.Message: return 5;
        case Independentsoft.Msg.ObjectType.MailUser: return 6;
        case Independentsoft.Msg.ObjectType.Attachment: return 7;
        case Independentsoft.Msg.ObjectType.DistributionList: return 8;
        case Independentsoft.Msg.ObjectType.ProfileSelection: return 9;
        case Independentsoft.Msg.ObjectType.Status: return 10;
        case Independentsoft.Msg.ObjectType.Session: return 11;
        case Independentsoft.Msg.ObjectType.Form: return 12;
        default: return 0;
        }
    }

    /// <summary>
    /// Tests each known bit of the field on its own and adds one list entry per bit that is set.
    /// For example, 34 = 32 + 2 gives Attachments followed by ReadOnly.
    /// </summary>
    internal static IList<Independentsoft.Msg.StoreSupportMask> ToStoreSupportMasks(uint value)
    {
        // A new list is built on every call. Its order follows the order of the tests below, not
        // the position of the bits, which is why Ansi (bit value 131072) comes before Attachments
        // (bit value 32) when both bits are set.
        IList<Independentsoft.Msg.StoreSupportMask> masks = new List<Independentsoft.Msg.StoreSupportMask>();
        if ((value & 131072) == 131072)
        {
            masks.Add(Independentsoft.Msg.StoreSupportMask.Ansi);
        }
        if ((value & 32) == 32)
        {
            masks.Add(Independentsoft.Msg.StoreSupportMask.Attachments);
        }
        if ((value & 1024) == 1024)
        {
            masks.Add(Independentsoft.Msg.StoreSupportMask.Categorize);
        }
        if ((value & 16) == 16)
        {
            masks.Add(Independentsoft.Msg.StoreSupportMask.Create);
        }
        if ((value & 65536) == 65536)
        {
            masks.Add(Independentsoft.Msg.StoreSupportMask.Html);
        }
        if ((value & 2097152) == 2097152)
        {
            masks.Add(Independentsoft.Msg.StoreSupportMask.ItemProc);
        }
        if ((value & 524288) == 524288)
        {
            masks.Add(Independentsoft.Msg.StoreSupportMask.LocalStore);
        }
        if ((value & 8) == 8)
        {
            masks.Add(Independentsoft.Msg.StoreSupportMask.Modify);
        }
        if ((value & 512) == 512)
        {
            masks.Add(Independentsoft.Msg.StoreSupportMask.MultiValueProperties);
        }
        if ((value & 256) == 256)
        {
            masks.Add(Independentsoft.Msg.StoreSupportMask.Notify);
        }
        if ((value & 64) == 64)
        {
            masks.Add(Independentsoft.Msg.StoreSupportMask.Ole);
        }
        if ((value & 16384) == 16384)
        {
            masks.Add(Independentsoft.Msg.StoreSupportMask.PublicFolders);
        }
        if ((value & 8388608) == 8388608)
        {
            masks.Add(Independentsoft.Msg.StoreSupportMask.Pusher);
        }
        if ((value & 2) == 2)
        {
            masks.Add(Independentsoft.Msg.StoreSupportMask.ReadOnly);
        }
        if ((value & 4096) == 4096)
        {
            masks.Add(Independentsoft.Msg.StoreSupportMask.Restrictions);
        }
        if ((value & 2048) == 2048)
        {
            masks.Add(Independentsoft.Msg.StoreSupportMask.Rtf);
        }
        if ((value & 4) == 4)
        {
            masks.Add(Independentsoft.Msg.StoreSupportMask.Search);
        }
        if ((value & 8192) == 8192)
        {
            masks.Add(Independentsoft.Msg.StoreSupportMask.Sort);
        }
        if ((value & 128) == 128)
        {
            masks.Add(Independentsoft.Msg.StoreSupportMask.Submit);
        }
        if ((value & 32768) == 32768)
        {
            masks.Add(Independentsoft.Msg.StoreSupportMask.UncompressedRtf);
        }
        if ((value & 262144) == 262144)
        {
            masks.Add(Independentsoft.Msg.StoreSupportMask.Unicode);
        }
        // If none of the tested bits is set, including when the value is 0, the list is empty.
        // Bits that are never tested, such as 1, 1048576, 4194304, or anything above 8388608, are
        // dropped, so they do not survive a round trip through StoreSupportMasksToFlags.
        return masks;
    }

    /// <summary>
    /// Rebuilds the bit field by adding each entry's bit value with +=. The result matches a
    /// bitwise OR of the entries only if each mask appears at most once. A repeated entry adds its
    /// value twice and carries into a higher bit: two ReadOnly entries give 4, which reads back as
    /// Search.
    /// </summary>
    internal static uint StoreSupportMasksToFlags(IList<Independentsoft.Msg.StoreSupportMask> masks)
    {
        // Starting at 0 makes an empty list give 0. A null list throws NullReferenceException when
        // masks.Count is read.
        uint flags = 0;
        for (int index = 0; index < masks.Count; index++)
        {
            Independentsoft.Msg.StoreSupportMask mask = masks[index];
            // Only one branch of this else-if chain runs per entry. A value of the enum with no
            // branch here adds nothing to the result.
            if (mask == Independentsoft.Msg.StoreSupportMask.Ansi)
            {
                flags += 131072;
            }
            else if (mask == Independentsoft.Msg.StoreSupportMask.Attachments)
            {
                flags += 32;
            }
            else if (mask == Independentsoft.Msg.StoreSupportMask.Categorize)
            {
                flags += 1024;
            }
            else if (mask == Independentsoft.Msg.StoreSupportMask.Create)
            {
                flags += 16;
            }
            else if (mask == Independentsoft.Msg.StoreSupportMask.Html)
            {
                flags += 65536;
            }
            else if (mask == Independentsoft.Msg.StoreSupportMask.ItemProc)
            {
                flags += 2097152;
            }
            else if (mask == Independentsoft.Msg.StoreSupportMask.LocalStore)
            {
                flags += 524288;
            }
            else if (mask == Independentsoft.Msg.StoreSupportMask.Modify)
            {
                flags += 8;
            }
            else if (mask == Independentsoft.Msg.StoreSupportMask.MultiValueProperties)
            {
                flags += 512;
            }
            else if (mask == Independentsoft.Msg.StoreSupportMask.Notify)
            {
                flags += 256;
            }
            else if (mask == Independentsoft.Msg.StoreSupportMask.Ole)
            {
                flags += 64;
            }
            else if (mask == Independentsoft.Msg.StoreSupportMask.PublicFolders)
            {
                flags += 16384;
            }
            else if (mask == Independentsoft.Msg.StoreSupportMask.Pusher)
            {
                flags += 8388608;
            }
            else if (mask == Independentsoft.Msg.StoreSupportMask.ReadOnly)
            {
                flags += 2;
            }
            else if (mask == Independentsoft.Msg.StoreSupportMask.Restrictions)
            {
                flags += 4096;
            }
            else if (mask == Independentsoft.Msg.StoreSupportMask.Rtf)
            {
                flags += 2048;
            }
            else if (mask == Independentsoft.Msg.StoreSupportMask.Search)
            {
                flags += 4;
            }
            else if (mask == Independentsoft.Msg.StoreSupportMask.Sort)
            {
                flags += 8192;
            }
            else if (mask == Independentsoft.Msg.StoreSupportMask.Submit)
            {
                flags += 128;
            }
            else if (mask == Independentsoft.Msg.StoreSupportMask.UncompressedRtf)
            {
                flags += 32768;
            }
            else if (mask == Independentsoft.Msg.StoreSupportMask.Unicode)
            {
                flags += 262144;
            }
        }
        // For example, the list ReadOnly, Attachments gives 2 + 32 = 34. ToStoreSupportMasks reads
        // 34 back as Attachments, ReadOnly, so the same set of entries returns, though possibly in
        // a different order.
        return flags;
    }

    /// <summary>
    /// Decodes the message flag bit field the same way ToStoreSupportMasks decodes its field: one
    /// list entry for each tested bit that is set, in the order of the tests.
    /// </summary>
    internal static IList<Independentsoft.Msg.MessageFlag> ToMessageFlags(uint value)
    {
        IList<Independentsoft.Msg.MessageFlag> flags = new List<Independentsoft.Msg.MessageFlag>();
        // The tests run from Associated down to Unsent, not by bit position. For example, 17 = 16
        // + 1 gives HasAttachment followed by Read, because the HasAttachment test comes first.
        if ((value & 64) == 64)
        {
            flags.Add(Independentsoft.Msg.MessageFlag.Associated);
        }
        if ((value & 32) == 32)
        {
            flags.Add(Independentsoft.Msg.MessageFlag.FromMe);
        }
        if ((value & 16) == 16)
        {
            flags.Add(Independentsoft.Msg.MessageFlag.HasAttachment);
        }
        if ((value & 512) == 512)
        {
            flags.Add(Independentsoft.Msg.MessageFlag.NonReadReportPending);
        }
        if ((value & 8192) == 8192)
        {
            flags.Add(Independentsoft.Msg.MessageFlag.OriginInternet);
        }
        if ((value & 32768) == 32768)
        {
            flags.Add(Independentsoft.Msg.MessageFlag.OriginMiscExternal);
        }
        if ((value & 4096) == 4096)
        {
            flags.Add(Independentsoft.Msg.MessageFlag.OriginX400);
        }
        if ((value & 1) == 1)
        {
            flags.Add(Independentsoft.Msg.MessageFlag.Read);
        }
        if ((value & 128) == 128)
        {
            flags.Add(Independentsoft.Msg.MessageFlag.Resend);
        }
        if ((value & 256) == 256)
        {
            flags.Add(Independentsoft.Msg.MessageFlag.ReadReportPending);
        }
        if ((value & 4) == 4)
        {
            flags.Add(Independentsoft.Msg.MessageFlag.Submit);
        }
        if ((value & 2) == 2)
        {
            flags.Add(Independentsoft.Msg.MessageFlag.Unmodified);
        }
        if ((value & 8) == 8)
        {
            flags.Add(Independentsoft.Msg.MessageFlag.Unsent);
        }
        // A value of 0 gives an empty list. The bits 1024, 2048 and 16384, and any bit above
        // 32768, have no test and are not kept.
        return flags;
    }

    /// <summary>
    /// Inverse of ToMessageFlags. It sums the bit value of each list entry, so an empty list gives
    /// 0 and a null list throws when flags.Count is read.
    /// </summary>
    internal static uint MessageFlagsToBits(IList<Independentsoft.Msg.MessageFlag> flags)
    {
        uint bits = 0;
        for (int index = 0; index < flags.Count; index++)
        {
            Independentsoft.Msg.MessageFlag flag = flags[index];
            // Each entry is added with += rather than combined bitwise. A duplicate entry
            // therefore changes other bits: two Read entries give 2, which ToMessageFlags reads
            // back as Unmodified.
            if (flag == Independentsoft.Msg.MessageFlag.Associated)
            {
                bits += 64;
            }
            else if (flag == Independentsoft.Msg.MessageFlag.FromMe)
            {
                bits += 32;
            }
            else if (flag == Independentsoft.Msg.MessageFlag.HasAttachment)
            {
                bits += 16;
            }
            else if (flag == Independentsoft.Msg.MessageFlag.NonReadReportPending)
            {
                bits += 512;
            }
            else if (flag == Independentsoft.Msg.MessageFlag.OriginInternet)
            {
                bits += 8192;
            }
            else if (flag == Independentsoft.Msg.MessageFlag.OriginMiscExternal)
            {
                bits += 32768;
            }
            else if (flag == Independentsoft.Msg.MessageFlag.OriginX400)
            {
                bits += 4096;
            }
            else if (flag == Independentsoft.Msg.MessageFlag.Read)
            {
                bits += 1;
            }
            else if (flag == Independentsoft.Msg.MessageFlag.Resend)
            {
                bits += 128;
            }
            else if (flag == Independentsoft.Msg.MessageFlag.ReadReportPending)
            {
                bits += 256;
            }
            else if (flag == Independentsoft.Msg.MessageFlag.Submit)
            {
                bits += 4;
            }
            else if (flag == Independentsoft.Msg.MessageFlag.Unmodified)
            {
                bits += 2;
            }
            else if (flag == Independentsoft.Msg.MessageFlag.Unsent)
            {
                bits += 8;
            }
        }
        // For example, the list HasAttachment, Read gives 16 + 1 = 17, which is the value that
        // ToMessageFlags decoded it from.
        return bits;
    }

    /// <summary>
    /// Only 8202, 8203 and 8204 are matched, giving Daily, Weekly and Monthly. Every other short,
    /// including 0 and negative values, gives Yearly, so an unknown code reads as a yearly pattern.
    /// </summary>
    internal static Independentsoft.Msg.RecurrencePatternFrequency ToRecurrenceFrequency(short value)
    {
        switch (value)
        {
        case 8202: return Independentsoft.Msg.RecurrencePatternFrequency.Daily;
        case 8203: return Independentsoft.Msg.RecurrencePatternFrequency.Weekly;
        case 8204: return Independentsoft.Msg.RecurrencePatternFrequency.Monthly;
        default: return Independentsoft.Msg.RecurrencePatternFrequency.Yearly;
        }
    }

    /// <summary>
    /// Numbering starts at 0 for Sunday and runs to 5 for Friday. Both 6 and every unlisted value,
    /// such as 7 or -1, give Saturday.
    /// </summary>
    internal static Independentsoft.Msg.DayOfWeek ToDayOfWeek(int value)
    {
        switch (value)
        {
        case 0: return Independentsoft.Msg.DayOfWeek.Sunday;
        case 1: return Independentsoft.Msg.DayOfWeek.Monday;
        case 2: return Independentsoft.Msg.DayOfWeek.Tuesday;
        case 3: return Independentsoft.Msg.DayOfWeek.Wednesday;
        case 4: return Independentsoft.Msg.DayOfWeek.Thursday;
        case 5: return Independentsoft.Msg.DayOfWeek.Friday;
        default: return Independentsoft.Msg.DayOfWeek.Saturday;
        }
    }

    /// <summary>
    /// 1 to 4 give First to Fourth. Every other value, including 0 and 5, gives Last.
    /// </summary>
    internal static Independentsoft.Msg.DayOfWeekIndex ToDayOfWeekIndex(int value)
    {
        switch (value)
        {
        case 1: return Independentsoft.Msg.DayOfWeekIndex.First;
        case 2: return Independentsoft.Msg.DayOfWeekIndex.Second;
        case 3: return Independentsoft.Msg.DayOfWeekIndex.Third;
        case 4: return Independentsoft.Msg.DayOfWeekIndex.Fourth;
        default: return Independentsoft.Msg.DayOfWeekIndex.Last;
        }
    }

    /// <summary>
    /// 8225 gives EndAfterDate and 8226 gives EndAfterNOccurrences. Every other value, including 0,
    /// is read as a pattern that never ends.
    /// </summary>
    internal static Independentsoft.Msg.RecurrenceEndType ToRecurrenceEndType(int value)
    {
        switch (value)
        {
        case 8225: return Independentsoft.Msg.RecurrenceEndType.EndAfterDate;
        case 8226: return Independentsoft.Msg.RecurrenceEndType.EndAfterNOccurrences;
        default: return Independentsoft.Msg.RecurrenceEndType.NeverEnd;
        }
    }

    /// <summary>
    /// The Hijri pattern types use codes 10 and 12. Any value not listed gives HijriMonthNth.
    /// </summary>
    internal static Independentsoft.Msg.RecurrencePatternType ToRecurrencePatternType(short value)
    {
        // The short is compared without any masking, so a negative value such as -1 also reaches
        // the default branch. Codes 0 to 4 are consecutive; the gap from 5 to 9, and 11, have no
        // case.
        switch (value)
        {
        case 0: return Independentsoft.Msg.RecurrencePatternType.Day;
        case 1: return Independentsoft.Msg.RecurrencePatternType.Week;
        case 2: return Independentsoft.Msg.RecurrencePatternType.Month;
        case 3: return Independentsoft.Msg.RecurrencePatternType.MonthNth;
        case 4: return Independentsoft.Msg.RecurrencePatternType.MonthEnd;
        case 10: return Independentsoft.Msg.RecurrencePatternType.HijriMonth;
        case 12: return Independentsoft.Msg.RecurrencePatternType.HijriMonthEnd;
        default: return Independentsoft.Msg.RecurrencePatternType.HijriMonthNth;
        }
    }

    /// <summary>
    /// The codes 1 to 12, 14 to 20, and 23 are matched. The gaps at 13, 21 and 22, as well as 0,
    /// give None, just like any unknown value.
    /// </summary>
    internal static Independentsoft.Msg.CalendarType ToCalendarType(short value)
    {
        switch (value)
        {
        case 1: return Independentsoft.Msg.CalendarType.Gregorian;
        case 2: return Independentsoft.Msg.CalendarType.GregorianUS;
        case 3: return Independentsoft.Msg.CalendarType.JapaneseEmperorEra;
        case 4: return Independentsoft.Msg.CalendarType.Taiwan;
        case 5: return Independentsoft.Msg.CalendarType.KoreanTangunEra;
        case 6: return Independentsoft.Msg.CalendarType.Hijri;
        case 7: return Independentsoft.Msg.CalendarType.Thai;
        case 8: return Independentsoft.Msg.CalendarType.HebrewLunar;
        case 9: return Independentsoft.Msg.CalendarType.GregorianMiddleEastFrench;
        case 10: return Independentsoft.Msg.CalendarType.GregorianArabic;
        case 11: return Independentsoft.Msg.CalendarType.GregorianTransliteratedEnglish;
        case 12: return Independentsoft.Msg.CalendarType.GregorianTransliteratedFrench;
        case 14: return Independentsoft.Msg.CalendarType.JapaneseLunar;
        case 15: return Independentsoft.Msg.CalendarType.ChineseLunar;
        case 16: return Independentsoft.Msg.CalendarType.SakaEra;
        case 17: return Independentsoft.Msg.CalendarType.LunarETOChinese;
        case 18: return Independentsoft.Msg.CalendarType.LunarETOKorean;
        case 19: return Independentsoft.Msg.CalendarType.LunarRokuyou;
        case 20: return Independentsoft.Msg.CalendarType.KoreanLunar;
        case 23: return Independentsoft.Msg.CalendarType.UmAlQura;
        default: return Independentsoft.Msg.CalendarType.None;
        }
    }

    /// <summary>
    /// The codes 1 to 6 map to the six colours, in the order shown. Zero, and every other value,
    /// gives None.
    /// </summary>
    internal static Independentsoft.Msg.FlagIcon ToFlagIcon(uint value)
    {
        switch (value)
        {
        case 1: return Independentsoft.Msg.FlagIcon.Purple;
        case 2: return Independentsoft.Msg.FlagIcon.Orange;
        case 3: return Independentsoft.Msg.FlagIcon.Green;
        case 4: return Independentsoft.Msg.FlagIcon.Yellow;
        case 5: return Independentsoft.Msg.FlagIcon.Blue;
        case 6: return Independentsoft.Msg.FlagIcon.Red;
        default: return Independentsoft.Msg.FlagIcon.None;
        }
    }

    /// <summary>
    /// Reverses ToFlagIcon, so a round trip is exact for codes 1 to 6. None writes 0.
    /// </summary>
    internal static uint FlagIconToCode(Independentsoft.Msg.FlagIcon value)
    {
        switch (value)
        {
        case Independentsoft.Msg.FlagIcon.Purple: return 1;
        case Independentsoft.Msg.FlagIcon.Orange: return 2;
        case Independentsoft.Msg.FlagIcon.Green: return 3;
        case Independentsoft.Msg.FlagIcon.Yellow: return 4;
        case Independentsoft.Msg.FlagIcon.Blue: return 5;
        case Independentsoft.Msg.FlagIcon.Red: return 6;
        default: return 0;
        }
    }

    /// <summary>
    /// 1, 2 and 3 give Home, Business and Other. Zero, and any other value, gives None.
    /// </summary>
    internal static Independentsoft.Msg.SelectedMailingAddress ToSelectedMailingAddress(uint value)
    {
        switch (value)
        {
        case 1: return Independentsoft.Msg.SelectedMailingAddress.Home;
        case 2: return Independentsoft.Msg.SelectedMailingAddress.Business;
        case 3: return Independentsoft.Msg.SelectedMailingAddress.Other;
        default: return Independentsoft.Msg.SelectedMailingAddress.None;
        }
    }

    /// <summary>
    /// Reverses ToSelectedMailingAddress. None writes 0, which reads back as None.
    /// </summary>
    internal static uint SelectedMailingAddressToCode(Independentsoft.Msg.SelectedMailingAddress value)
    {
        switch (value)
        {
        case Independentsoft.Msg.SelectedMailingAddress.Home: return 1;
        case Independentsoft.Msg.SelectedMailingAddress.Business: return 2;
        case Independentsoft.Msg.SelectedMailingAddress.Other: return 3;
        default: return 0;
        }
    }

    /// <summary>
    /// 1 gives Complete and 2 gives Marked. Zero, and any other value, gives None.
    /// </summary>
    internal static Independentsoft.Msg.FlagStatus ToFlagStatus(uint value)
    {
        switch (value)
        {
        case 1: return Independentsoft.Msg.FlagStatus.Complete;
        case 2: return Independentsoft.Msg.FlagStatus.Marked;
        default: return Independentsoft.Msg.FlagStatus.None;
        }
    }

    /// <summary>
    /// Reverses ToFlagStatus. None writes 0, which reads back as None, so all three members survive
    /// a round trip.
    /// </summary>
    internal static uint FlagStatusToCode(Independentsoft.Msg.FlagStatus value)
    {
        switch (value)
        {
        case Independentsoft.Msg.FlagStatus.Complete: return 1;
        case Independentsoft.Msg.FlagStatus.Marked: return 2;
        default: return 0;
        }
    }

    /// <summary>
    /// The value is compared exactly, not tested bit by bit. A combination such as 65537 (65536 +
    /// 1) therefore matches no case and gives None.
    /// </summary>
    internal static Independentsoft.Msg.DisplayType ToDisplayType(uint value)
    {
        switch (value)
        {
        case 0: return Independentsoft.Msg.DisplayType.MailUser;
        case 1: return Independentsoft.Msg.DisplayType.DistributionList;
        case 2: return Independentsoft.Msg.DisplayType.Forum;
        case 3: return Independentsoft.Msg.DisplayType.Agent;
        case 4: return Independentsoft.Msg.DisplayType.Organization;
        case 5: return Independentsoft.Msg.DisplayType.PrivateDistributionList;
        case 6: return Independentsoft.Msg.DisplayType.RemoteMailUser;
        // These three folder codes are the single bits 1 << 24, 1 << 25 and 1 << 26.
        case 16777216: return Independentsoft.Msg.DisplayType.Folder;
        case 33554432: return Independentsoft.Msg.DisplayType.FolderLink;
        case 67108864: return Independentsoft.Msg.DisplayType.FolderSpecial;
        // The codes 65536 to 327680 are 65536 multiplied by 1 to 5. Each is its own member, so
        // 196608 means LocalAddressBook, not GlobalAddressBook plus Modifiable.
        case 65536: return Independentsoft.Msg.DisplayType.Modifiable;
        case 131072: return Independentsoft.Msg.DisplayType.GlobalAddressBook;
        case 196608: return Independentsoft.Msg.DisplayType.LocalAddressBook;
        case 262144: return Independentsoft.Msg.DisplayType.WideAreaNetworkAddressBook;
        case 327680: return Independentsoft.Msg.DisplayType.NotSpecific;
        default: return Independentsoft.Msg.DisplayType.None;
        }
    }

    /// <summary>
    /// Reverses ToDisplayType for every listed member. None also writes 0, which ToDisplayType
    /// reads back as MailUser, not as None.
    /// </summary>
    internal static uint DisplayTypeToCode(Independentsoft.Msg.DisplayType value)
    {
        switch (value)
        {
        case Independentsoft.Msg.DisplayType.MailUser: return 0;
        case Independentsoft.Msg.DisplayType.DistributionList: return 1;
        case Independentsoft.Msg.DisplayType.Forum: return 2;
        case Independentsoft.Msg.DisplayType.Agent: return 3;
        case Independentsoft.Msg.DisplayType.Organization: return 4;
        case Independentsoft.Msg.DisplayType.PrivateDistributionList: return 5;
        case Independentsoft.Msg.DisplayType.RemoteMailUser: return 6;
        case Independentsoft.Msg.DisplayType.Folder: return 16777216;
        case Independentsoft.Msg.DisplayType.FolderLink: return 33554432;
        case Independentsoft.Msg.DisplayType.FolderSpecial: return 67108864;
        case Independentsoft.Msg.DisplayType.Modifiable: return 65536;
        case Independentsoft.Msg.DisplayType.GlobalAddressBook: return 131072;
        case Independentsoft.Msg.DisplayType.LocalAddressBook: return 196608;
        case Independentsoft.Msg.DisplayType.WideAreaNetworkAddressBook: return 262144;
        case Independentsoft.Msg.DisplayType.NotSpecific: return 327680;
        default: return 0;
        }
    }

    /// <summary>
    /// 0 gives Blue, and the codes up to 4 give White. Any value above 4 gives None.
    /// </summary>
    internal static Independentsoft.Msg.NoteColor ToNoteColor(uint value)
    {
        switch (value)
        {
        case 0: return Independentsoft.Msg.NoteColor.Blue;
        case 1: return Independentsoft.Msg.NoteColor.Green;
        case 2: return Independentsoft.Msg.NoteColor.Pink;
        case 3: return Independentsoft.Msg.NoteColor.Yellow;
        case 4: return Independentsoft.Msg.NoteColor.White;
        default: return Independentsoft.Msg.NoteColor.None;
        }
    }

    /// <summary>
    /// None writes 0, the same code as Blue, so a None value reads back as Blue.
    /// </summary>
    internal static uint NoteColorToCode(Independentsoft.Msg.NoteColor value)
    {
        switch (value)
        {
        case Independentsoft.Msg.NoteColor.Blue: return 0;
        case Independentsoft.Msg.NoteColor.Green: return 1;
        case Independentsoft.Msg.NoteColor.Pink: return 2;
        case Independentsoft.Msg.NoteColor.Yellow: return 3;
        case Independentsoft.Msg.NoteColor.White: return 4;
        default: return 0;
        }
    }

    /// <summary>
    /// 1, 2 and 3 give To, Cc and Bcc. P1 is the single bit 1 &lt;&lt; 28, and it is matched only
    /// as a whole value: 268435457 (P1 plus To) gives None.
    /// </summary>
    internal static Independentsoft.Msg.RecipientType ToRecipientType(uint value)
    {
        switch (value)
        {
        case 1: return Independentsoft.Msg.RecipientType.To;
        case 2: return Independentsoft.Msg.RecipientType.Cc;
        case 3: return Independentsoft.Msg.RecipientType.Bcc;
        case 268435456: return Independentsoft.Msg.RecipientType.P1;
        default: return Independentsoft.Msg.RecipientType.None;
        }
    }

    /// <summary>
    /// Reverses ToRecipientType. None writes 0, which reads back as None.
    /// </summary>
    internal static uint RecipientTypeToCode(Independentsoft.Msg.RecipientType value)
    {
        switch (value)
        {
        case Independentsoft.Msg.RecipientType.To: return 1;
        case Independentsoft.Msg.RecipientType.Cc: return 2;
        case Independentsoft.Msg.RecipientType.Bcc: return 3;
        case Independentsoft.Msg.RecipientType.P1: return 268435456;
        default: return 0;
        }
    }

    /// <summary>
    /// uint.MaxValue has the same 32-bit pattern as -1 read as a signed int, so a stored -1 gives
    /// Low. 0 gives Normal and 1 gives High; any other value, such as 2, gives None.
    /// </summary>
    internal static Independentsoft.Msg.Priority ToPriority(uint value)
    {
        switch (value)
        {
        case uint.MaxValue: return Independentsoft.Msg.Priority.Low;
        case 1: return Independentsoft.Msg.Priority.High;
        case 0: return Independentsoft.Msg.Priority.Normal;
        default: return Independentsoft.Msg.Priority.None;
        }
    }

    /// <summary>
    /// Normal has no case of its own and shares the default 0 with None. Both therefore read back
    /// as Normal.
    /// </summary>
    internal static uint PriorityToCode(Independentsoft.Msg.Priority value)
    {
        switch (value)
        {
        case Independentsoft.Msg.Priority.Low: return uint.MaxValue;
        case Independentsoft.Msg.Priority.High: return 1;
        default: return 0;
        }
    }

    /// <summary>
    /// 1 to 3 give Personal, Private and Confidential. Zero, and any other value, gives None.
    /// </summary>
    internal static Independentsoft.Msg.Sensitivity ToSensitivity(uint value)
    {
        switch (value)
        {
        case 1: return Independentsoft.Msg.Sensitivity.Personal;
        case 2: return Independentsoft.Msg.Sensitivity.Private;
        case 3: return Independentsoft.Msg.Sensitivity.Confidential;
        default: return Independentsoft.Msg.Sensitivity.None;
        }
    }

    /// <summary>
    /// Reverses ToSensitivity. None writes 0, which reads back as None.
    /// </summary>
    internal static uint SensitivityToCode(Independentsoft.Msg.Sensitivity value)
    {
        switch (value)
        {
        case Independentsoft.Msg.Sensitivity.Personal: return 1;
        case Independentsoft.Msg.Sensitivity.Private: return 2;
        case Independentsoft.Msg.Sensitivity.Confidential: return 3;
        default: return 0;
        }
    }

    /// <summary>
    /// The scale runs from 0 for Low to 2 for High. Any value of 3 or more gives None.
    /// </summary>
    internal static Independentsoft.Msg.Importance ToImportance(uint value)
    {
        switch (value)
        {
        case 1: return Independentsoft.Msg.Importance.Normal;
        case 2: return Independentsoft.Msg.Importance.High;
        case 0: return Independentsoft.Msg.Importance.Low;
        default: return Independentsoft.Msg.Importance.None;
        }
    }

    /// <summary>
    /// The default here is 1, not 0 as in the other writers. None, and any unlisted member, is
    /// therefore written as Normal's code and reads back as Normal.
    /// </summary>
    internal static uint ImportanceToCode(Independentsoft.Msg.Importance value)
    {
        switch (value)
        {
        case Independentsoft.Msg.Importance.Normal: return 1;
        case Independentsoft.Msg.Importance.High: return 2;
        case Independentsoft.Msg.Importance.Low: return 0;
        default: return 1;
        }
    }

    /// <summary>
    /// 0 gives New, 1 gives Delegated and 2 gives Own. Any value above 2 gives None.
    /// </summary>
    internal static Independentsoft.Msg.TaskOwnership ToTaskOwnership(uint value)
    {
        switch (value)
        {
        case 0: return Independentsoft.Msg.TaskOwnership.New;
        case 1: return Independentsoft.Msg.TaskOwnership.Delegated;
        case 2: return Independentsoft.Msg.TaskOwnership.Own;
        default: return Independentsoft.Msg.TaskOwnership.None;
        }
    }

    /// <summary>
    /// None shares code 0 with New, so it reads back as New.
    /// </summary>
    internal static uint TaskOwnershipToCode(Independentsoft.Msg.TaskOwnership value)
    {
        switch (value)
        {
        case Independentsoft.Msg.TaskOwnership.New: return 0;
        case Independentsoft.Msg.TaskOwnership.Delegated: return 1;
        case Independentsoft.Msg.TaskOwnership.Own: return 2;
        default: return 0;
        }
    }

    /// <summary>
    /// Codes 0 to 4 map in order from Owned to NoMatch. Any larger value gives None.
    /// </summary>
    internal static Independentsoft.Msg.TaskDelegationState ToTaskDelegationState(uint value)
    {
        switch (value)
        {
        case 0: return Independentsoft.Msg.TaskDelegationState.Owned;
        case 1: return Independentsoft.Msg.TaskDelegationState.OwnNew;
        case 2: return Independentsoft.Msg.TaskDelegationState.Accepted;
        case 3: return Independentsoft.Msg.TaskDelegationState.Declined;
        case 4: return Independentsoft.Msg.TaskDelegationState.NoMatch;
        default: return Independentsoft.Msg.TaskDelegationState.None;
        }
    }

    /// <summary>
    /// None writes 0, the same code as Owned, so it reads back as Owned.
    /// </summary>
    internal static uint TaskDelegationStateToCode(Independentsoft.Msg.TaskDelegationState value)
    {
        switch (value)
        {
        case Independentsoft.Msg.TaskDelegationState.Owned: return 0;
        case Independentsoft.Msg.TaskDelegationState.OwnNew: return 1;
        case Independentsoft.Msg.TaskDelegationState.Accepted: return 2;
        case Independentsoft.Msg.TaskDelegationState.Declined: return 3;
        case Independentsoft.Msg.TaskDelegationState.NoMatch: return 4;
        default: return 0;
        }
    }

    /// <summary>
    /// Codes 0 to 3 give Free, Tentative, Busy and OutOfOffice. Any larger value gives None.
    /// </summary>
    internal static Independentsoft.Msg.BusyStatus ToBusyStatus(uint value)
    {
        switch (value)
        {
        case 0: return Independentsoft.Msg.BusyStatus.Free;
        case 1: return Independentsoft.Msg.BusyStatus.Tentative;
        case 2: return Independentsoft.Msg.BusyStatus.Busy;
        case 3: return Independentsoft.Msg.BusyStatus.OutOfOffice;
        default: return Independentsoft.Msg.BusyStatus.None;
        }
    }

    /// <summary>
    /// None writes 0, the same code as Free, so it reads back as Free.
    /// </summary>
    internal static uint BusyStatusToCode(Independentsoft.Msg.BusyStatus value)
    {
        switch (value)
        {
        case Independentsoft.Msg.BusyStatus.Free: return 0;
        case Independentsoft.Msg.BusyStatus.Tentative: return 1;
        case Independentsoft.Msg.BusyStatus.Busy: return 2;
        case Independentsoft.Msg.BusyStatus.OutOfOffice: return 3;
        default: return 0;
        }
    }

    /// <summary>
    /// Uses its own numbering, from 1 to 6, separate from the codes used by ToRecurrenceFrequency.
    /// Zero, and values above 6, give None.
    /// </summary>
    internal static Independentsoft.Msg.RecurrenceType ToRecurrenceType(uint value)
    {
        switch (value)
        {
        case 1: return Independentsoft.Msg.RecurrenceType.Daily;
        case 2: return Independentsoft.Msg.RecurrenceType.Weekly;
        case 3: return Independentsoft.Msg.RecurrenceType.Monthly;
        case 4: return Independentsoft.Msg.RecurrenceType.Yearly;
        case 5: return Independentsoft.Msg.RecurrenceType.MonthNth;
        case 6: return Independentsoft.Msg.RecurrenceType.YearNth;
        default: return Independentsoft.Msg.RecurrenceType.None;
        }
    }

    /// <summary>
    /// Reverses ToRecurrenceType. None writes 0, which reads back as None.
    /// </summary>
    internal static uint RecurrenceTypeToCode(Independentsoft.Msg.RecurrenceType value)
    {
        switch (value)
        {
        case Independentsoft.Msg.RecurrenceType.Daily: return 1;
        case Independentsoft.Msg.RecurrenceType.Weekly: return 2;
        case Independentsoft.Msg.RecurrenceType.Monthly: return 3;
        case Independentsoft.Msg.RecurrenceType.Yearly: return 4;
        case Independentsoft.Msg.RecurrenceType.MonthNth: return 5;
        case Independentsoft.Msg.RecurrenceType.YearNth: return 6;
        default: return 0;
        }
    }

    /// <summary>
    /// Codes 1 to 5 map in order from Organized to NotResponded. Zero, and anything above 5, gives
    /// None.
    /// </summary>
    internal static Independentsoft.Msg.ResponseStatus ToResponseStatus(uint value)
    {
        switch (value)
        {
        case 1: return Independentsoft.Msg.ResponseStatus.Organized;
        case 2: return Independentsoft.Msg.ResponseStatus.Tentative;
        case 3: return Independentsoft.Msg.ResponseStatus.Accepted;
        case 4: return Independentsoft.Msg.ResponseStatus.Declined;
        case 5: return Independentsoft.Msg.ResponseStatus.NotResponded;
        default: return Independentsoft.Msg.ResponseStatus.None;
        }
    }

    /// <summary>
    /// Reverses ToResponseStatus. None writes 0, which reads back as None.
    /// </summary>
    internal static uint ResponseStatusToCode(Independentsoft.Msg.ResponseStatus value)
    {
        switch (value)
        {
        case Independentsoft.Msg.ResponseStatus.Organized: return 1;
        case Independentsoft.Msg.ResponseStatus.Tentative: return 2;
        case Independentsoft.Msg.ResponseStatus.Accepted: return 3;
        case Independentsoft.Msg.ResponseStatus.Declined: return 4;
        case Independentsoft.Msg.ResponseStatus.NotResponded: return 5;
        default: return 0;
        }
    }

    /// <summary>
    /// Code 2 has no case, so a stored 2 gives None, as does any value above 5.
    /// </summary>
    internal static Independentsoft.Msg.MeetingStatus ToMeetingStatus(uint value)
    {
        switch (value)
        {
        case 0: return Independentsoft.Msg.MeetingStatus.NonMeeting;
        case 1: return Independentsoft.Msg.MeetingStatus.Meeting;
        case 3: return Independentsoft.Msg.MeetingStatus.Received;
        case 4: return Independentsoft.Msg.MeetingStatus.CanceledOrganizer;
        case 5: return Independentsoft.Msg.MeetingStatus.Canceled;
        default: return Independentsoft.Msg.MeetingStatus.None;
        }
    }

    /// <summary>
    /// None writes 0, the same code as NonMeeting, so it reads back as NonMeeting.
    /// </summary>
    internal static uint MeetingStatusToCode(Independentsoft.Msg.MeetingStatus value)
    {
        switch (value)
        {
        case Independentsoft.Msg.MeetingStatus.NonMeeting: return 0;
        case Independentsoft.Msg.MeetingStatus.Meeting: return 1;
        case Independentsoft.Msg.MeetingStatus.Received: return 3;
        case Independentsoft.Msg.MeetingStatus.CanceledOrganizer: return 4;
        case Independentsoft.Msg.MeetingStatus.Canceled: return 5;
        default: return 0;
        }
    }

    /// <summary>
    /// Codes 0 to 4 map in order from NotStarted to Deferred. Any larger value gives None.
    /// </summary>
    internal static Independentsoft.Msg.TaskStatus ToTaskStatus(uint value)
    {
        switch (value)
        {
        case 0: return Independentsoft.Msg.TaskStatus.NotStarted;
        case 1: return Independentsoft.Msg.TaskStatus.InProgress;
        case 2: return Independentsoft.Msg.TaskStatus.Completed;
        case 3: return Independentsoft.Msg.TaskStatus.WaitingOnOthers;
        case 4: return Independentsoft.Msg.TaskStatus.Deferred;
        default: return Independentsoft.Msg.TaskStatus.None;
        }
    }

    /// <summary>
    /// None writes 0, the same code as NotStarted, so it reads back as NotStarted.
    /// </summary>
    internal static uint TaskStatusToCode(Independentsoft.Msg.TaskStatus value)
    {
        switch (value)
        {
        case Independentsoft.Msg.TaskStatus.NotStarted: return 0;
        case Independentsoft.Msg.TaskStatus.InProgress: return 1;
        case Independentsoft.Msg.TaskStatus.Completed: return 2;
        case Independentsoft.Msg.TaskStatus.WaitingOnOthers: return 3;
        case Independentsoft.Msg.TaskStatus.Deferred: return 4;
        default: return 0;
        }
    }

    /// <summary>
    /// Codes 0 to 7 map in order from NoAttachment to AttachByWebReference. Any larger value gives
    /// None.
    /// </summary>
    internal static Independentsoft.Msg.AttachmentMethod ToAttachmentMethod(uint value)
    {
        switch (value)
        {
        case 0: return Independentsoft.Msg.AttachmentMethod.NoAttachment;
        case 1: return Independentsoft.Msg.AttachmentMethod.AttachByValue;
        case 2: return Independentsoft.Msg.AttachmentMethod.AttachByReference;
        case 3: return Independentsoft.Msg.AttachmentMethod.AttachByReferenceResolve;
        case 4: return Independentsoft.Msg.AttachmentMethod.AttachByReferenceOnly;
        case 5: return Independentsoft.Msg.AttachmentMethod.EmbeddedMessage;
        case 6: return Independentsoft.Msg.AttachmentMethod.Ole;
        case 7: return Independentsoft.Msg.AttachmentMethod.AttachByWebReference;
        default: return Independentsoft.Msg.AttachmentMethod.None;
        }
    }

    /// <summary>
    /// None writes 0, the same code as NoAttachment, so it reads back as NoAttachment.
    /// </summary>
    internal static uint AttachmentMethodToCode(Independentsoft.Msg.AttachmentMethod value)
    {
        switch (value)
        {
        case Independentsoft.Msg.AttachmentMethod.NoAttachment: return 0;
        case Independentsoft.Msg.AttachmentMethod.AttachByValue: return 1;
        case Independentsoft.Msg.AttachmentMethod.AttachByReference: return 2;
        case Independentsoft.Msg.AttachmentMethod.AttachByReferenceResolve: return 3;
        case Independentsoft.Msg.AttachmentMethod.AttachByReferenceOnly: return 4;
        case Independentsoft.Msg.AttachmentMethod.EmbeddedMessage: return 5;
        case Independentsoft.Msg.AttachmentMethod.Ole: return 6;
        case Independentsoft.Msg.AttachmentMethod.AttachByWebReference: return 7;
        default: return 0;
        }
    }

    /// <summary>
    /// The value is matched exactly, not bit by bit, so 3 (both bits set) gives None, as does 0.
    /// </summary>
    internal static Independentsoft.Msg.AttachmentFlags ToAttachmentFlags(uint value)
    {
        switch (value)
        {
        case 1: return Independentsoft.Msg.AttachmentFlags.InvisibleInHtml;
        case 2: return Independentsoft.Msg.AttachmentFlags.InvisibleInRtf;
        default: return Independentsoft.Msg.AttachmentFlags.None;
        }
    }

    /// <summary>
    /// Returns a single code for a single member. None writes 0, which reads back as None.
    /// </summary>
    internal static uint AttachmentFlagsToCode(Independentsoft.Msg.AttachmentFlags value)
    {
        switch (value)
        {
        case Independentsoft.Msg.AttachmentFlags.InvisibleInHtml: return 1;
        case Independentsoft.Msg.AttachmentFlags.InvisibleInRtf: return 2;
        default: return 0;
        }
    }

    /// <summary>
    /// Keeps the low 16 bits of a property tag, then decides between the single-value and
    /// multi-value enum members from the top four of those bits, and picks the base type from the
    /// low 12. Unknown base codes fall back to a string type, so this method never throws and never
    /// returns a None-like value.
    /// </summary>
    internal static Independentsoft.Msg.PropertyType ToPropertyType(uint value)
    {
        // Masking with 65535 (0xFFFF) drops the upper half of the tag. For example, 0x0037001F
        // becomes 0x001F, which is 31.
        ushort type = (ushort)(value & 65535);
        Independentsoft.Msg.PropertyType propertyType;
        // 61440 is 0xF000. If none of the top four bits of the 16-bit type are set, the value is
        // single-valued. If any of them is set, the else branch reads it as a multi-value type.
        if ((type & 61440) == 0)
        {
            // 4095 is 0xFFF, the low 12 bits that hold the base type. For example, 31 & 4095 = 31
            // gives String, and 258 (0x102) has no bits in 0xF000, so it stays in this branch and
            // gives Binary.
            switch (type & 4095)
            {
            case 2:
                propertyType = Independentsoft.Msg.PropertyType.Integer16;
                break;
            case 3:
                propertyType = Independentsoft.Msg.PropertyType.Integer32;
                break;
            case 4:
                propertyType = Independentsoft.Msg.PropertyType.Floating32;
                break;
            case 5:
                propertyType = Independentsoft.Msg.PropertyType.Floating64;
                break;
            case 6:
                propertyType = Independentsoft.Msg.PropertyType.Currency;
                break;
            case 7:
                propertyType = Independentsoft.Msg.PropertyType.FloatingTime;
                break;
            case 11:
                propertyType = Independentsoft.Msg.PropertyType.Boolean;
                break;
            case 13:
                propertyType = Independentsoft.Msg.PropertyType.Object;
                break;
            case 20:
                propertyType = Independentsoft.Msg.PropertyType.Integer64;
                break;
            case 30:
                propertyType = Independentsoft.Msg.PropertyType.String8;
                break;
            case 31:
                propertyType = Independentsoft.Msg.PropertyType.String;
                break;
            case 64:
                propertyType = Independentsoft.Msg.PropertyType.Time;
                break;
            case 72:
                propertyType = Independentsoft.Msg.PropertyType.Guid;
                break;
            case 258:
                propertyType = Independentsoft.Msg.PropertyType.Binary;
                break;
            // Any base code without a case, such as 1 or 8, is read as String rather than
            // rejected.
            default:
                propertyType = Independentsoft.Msg.PropertyType.String;
                break;
            }
        }
        else
        {
            // The same base codes are matched here, but 11 and 13 have no multi-value case, so
            // they fall to MultipleString like any unknown code.
            switch (type & 4095)
            {
            case 2:
                propertyType = Independentsoft.Msg.PropertyType.MultipleInteger16;
                break;
            case 3:
                propertyType = Independentsoft.Msg.PropertyType.MultipleInteger32;
                break;
            case 4:
                propertyType = Independentsoft.Msg.PropertyType.MultipleFloating32;
                break;
            case 5:
                propertyType = Independentsoft.Msg.PropertyType.MultipleFloating64;
                break;
            case 6:
                propertyType = Independentsoft.Msg.PropertyType.MultipleCurrency;
                break;
            case 7:
                propertyType = Independentsoft.Msg.PropertyType.MultipleFloatingTime;
                break;
            case 20:
                propertyType = Independentsoft.Msg.PropertyType.MultipleInteger64;
                break;
            case 30:
                propertyType = Independentsoft.Msg.PropertyType.MultipleString8;
                break;
            case 31:
                propertyType = Independentsoft.Msg.PropertyType.MultipleString;
                break;
            case 64:
                propertyType = Independentsoft.Msg.PropertyType.MultipleTime;
                break;
            case 72:
                propertyType = Independentsoft.Msg.PropertyType.MultipleGuid;
                break;
            // For example, 4354 (0x1102) has 0x1000 set, so it reaches this branch, and 4354 &
            // 4095 = 258 gives MultipleBinary.
            case 258:
                propertyType = Independentsoft.Msg.PropertyType.MultipleBinary;
                break;
            default:
                propertyType = Independentsoft.Msg.PropertyType.MultipleString;
                break;
            }
        }
        // Every case and both default branches assign propertyType, so a value is always returned.
        return propertyType;
    }
}
