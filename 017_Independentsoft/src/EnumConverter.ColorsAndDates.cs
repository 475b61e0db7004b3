internal partial class EnumConverter
{
    /// <summary>
    /// Turns a note color string into a NoteColor. It compares the string with the string ch.hgy
    /// returns for each member's key, in a fixed order, and returns the first match.
    /// FormatNoteColor uses the same five keys, so a string it writes for Blue, Green, Pink, Yellow
    /// or White parses back to that member.
    /// </summary>
    internal static Independentsoft.Exchange.NoteColor ParseNoteColor(string value)
    {
        // The == operator on strings compares ordinally and case-sensitively. A value that differs
        // only in letter case or in surrounding spaces matches none of these tests and ends up as
        // None.
        if (value == ch.hgy(20450)) return Independentsoft.Exchange.NoteColor.Blue;
        if (value == ch.hgy(2686)) return Independentsoft.Exchange.NoteColor.Green;
        if (value == ch.hgy(9808)) return Independentsoft.Exchange.NoteColor.Pink;
        if (value == ch.hgy(9834)) return Independentsoft.Exchange.NoteColor.Yellow;
        if (value == ch.hgy(9810)) return Independentsoft.Exchange.NoteColor.White;
        // A string that matches none of the five keys yields None rather than an exception.
        return Independentsoft.Exchange.NoteColor.None;
    }
    /// <summary>
    /// Inverse of ParseNoteColor for the five named colors. Each case returns the string for the
    /// same key that ParseNoteColor tests for that member.
    /// </summary>
    internal static string FormatNoteColor(Independentsoft.Exchange.NoteColor value)
    {
        switch (value)
        {
            case Independentsoft.Exchange.NoteColor.Blue: return ch.hgy(20450);
            case Independentsoft.Exchange.NoteColor.Green: return ch.hgy(2686);
            case Independentsoft.Exchange.NoteColor.Pink: return ch.hgy(9808);
            case Independentsoft.Exchange.NoteColor.Yellow: return ch.hgy(9834);
            case Independentsoft.Exchange.NoteColor.White: return ch.hgy(9810);
        }
        // None, and any value outside the five cases, falls through to the Blue key. Formatting
        // None and parsing the result therefore gives Blue, not None; the two methods round-trip
        // only for the named colors.
        return ch.hgy(20450);
    }
    /// <summary>
    /// Maps each of the 25 named CategoryColor members to the string for its own key. The first
    /// five keys are the ones NoteColor uses, but for different members: key 20450 is Blue for a
    /// note and Red for a category. A string must be parsed with the method that matches the field
    /// it came from.
    /// </summary>
    internal static string FormatCategoryColor(Independentsoft.Exchange.CategoryColor value)
    {
        switch (value)
        {
            case Independentsoft.Exchange.CategoryColor.Red: return ch.hgy(20450);
            case Independentsoft.Exchange.CategoryColor.Orange: return ch.hgy(2686);
            case Independentsoft.Exchange.CategoryColor.Peach: return ch.hgy(9808);
            case Independentsoft.Exchange.CategoryColor.Yellow: return ch.hgy(9834);
            case Independentsoft.Exchange.CategoryColor.Green: return ch.hgy(9810);
            case Independentsoft.Exchange.CategoryColor.Teal: return ch.hgy(9812);
            case Independentsoft.Exchange.CategoryColor.Olive: return ch.hgy(14380);
            case Independentsoft.Exchange.CategoryColor.Blue: return ch.hgy(9814);
            case Independentsoft.Exchange.CategoryColor.Purple: return ch.hgy(14382);
            case Independentsoft.Exchange.CategoryColor.Maroon: return ch.hgy(14376);
            case Independentsoft.Exchange.CategoryColor.Steel: return ch.hgy(14378);
            case Independentsoft.Exchange.CategoryColor.DarkSteel: return ch.hgy(14357);
            case Independentsoft.Exchange.CategoryColor.Gray: return ch.hgy(14352);
            case Independentsoft.Exchange.CategoryColor.DarkGray: return ch.hgy(14355);
            case Independentsoft.Exchange.CategoryColor.Black: return ch.hgy(14366);
            case Independentsoft.Exchange.CategoryColor.DarkRed: return ch.hgy(14361);
            case Independentsoft.Exchange.CategoryColor.DarkOrange: return ch.hgy(14340);
            case Independentsoft.Exchange.CategoryColor.DarkPeach: return ch.hgy(14343);
            case Independentsoft.Exchange.CategoryColor.DarkYellow: return ch.hgy(14338);
            case Independentsoft.Exchange.CategoryColor.DarkGreen: return ch.hgy(14349);
            case Independentsoft.Exchange.CategoryColor.DarkTeal: return ch.hgy(14344);
            case Independentsoft.Exchange.CategoryColor.DarkOlive: return ch.hgy(14347);
            case Independentsoft.Exchange.CategoryColor.DarkBlue: return ch.hgy(14838);
            case Independentsoft.Exchange.CategoryColor.DarkPurple: return ch.hgy(14833);
            case Independentsoft.Exchange.CategoryColor.DarkMaroon: return ch.hgy(14844);
        }
        // None and any unlisted value return the string for key 14847. ParseCategoryColor does not
        // test that key, whereas FormatNoteColor falls back to a named color's key.
        return ch.hgy(14847);
    }
    /// <summary>
    /// Tests the same 25 keys, in the same order, that FormatCategoryColor writes, so each named
    /// color round-trips. The first test that matches decides the result.
    /// </summary>
    internal static Independentsoft.Exchange.CategoryColor ParseCategoryColor(string value)
    {
        if (value == ch.hgy(20450)) return Independentsoft.Exchange.CategoryColor.Red;
        if (value == ch.hgy(2686)) return Independentsoft.Exchange.CategoryColor.Orange;
        if (value == ch.hgy(9808)) return Independentsoft.Exchange.CategoryColor.Peach;
        if (value == ch.hgy(9834)) return Independentsoft.Exchange.CategoryColor.Yellow;
        if (value == ch.hgy(9810)) return Independentsoft.Exchange.CategoryColor.Green;
        if (value == ch.hgy(9812)) return Independentsoft.Exchange.CategoryColor.Teal;
        if (value == ch.hgy(14380)) return Independentsoft.Exchange.CategoryColor.Olive;
        if (value == ch.hgy(9814)) return Independentsoft.Exchange.CategoryColor.Blue;
        if (value == ch.hgy(14382)) return Independentsoft.Exchange.CategoryColor.Purple;
        if (value == ch.hgy(14376)) return Independentsoft.Exchange.CategoryColor.Maroon;
        if (value == ch.hgy(14378)) return Independentsoft.Exchange.CategoryColor.Steel;
        if (value == ch.hgy(14357)) return Independentsoft.Exchange.CategoryColor.DarkSteel;
        if (value == ch.hgy(14352)) return Independentsoft.Exchange.CategoryColor.Gray;
        if (value == ch.hgy(14355)) return Independentsoft.Exchange.CategoryColor.DarkGray;
        if (value == ch.hgy(14366)) return Independentsoft.Exchange.CategoryColor.Black;
        if (value == ch.hgy(14361)) return Independentsoft.Exchange.CategoryColor.DarkRed;
        if (value == ch.hgy(14340)) return Independentsoft.Exchange.CategoryColor.DarkOrange;
        if (value == ch.hgy(14343)) return Independentsoft.Exchange.CategoryColor.DarkPeach;
        if (value == ch.hgy(14338)) return Independentsoft.Exchange.CategoryColor.DarkYellow;
        if (value == ch.hgy(14349)) return Independentsoft.Exchange.CategoryColor.DarkGreen;
        if (value == ch.hgy(14344)) return Independentsoft.Exchange.CategoryColor.DarkTeal;
        if (value == ch.hgy(14347)) return Independentsoft.Exchange.CategoryColor.DarkOlive;
        if (value == ch.hgy(14838)) return Independentsoft.Exchange.CategoryColor.DarkBlue;
        if (value == ch.hgy(14833)) return Independentsoft.Exchange.CategoryColor.DarkPurple;
        if (value == ch.hgy(14844)) return Independentsoft.Exchange.CategoryColor.DarkMaroon;
        // A string that matches none of the 25 keys gives None.
        return Independentsoft.Exchange.CategoryColor.None;
    }
    /// <summary>
    /// Recognizes three keys for Normal, High and Low. Key 14842 is also the key ParseSensitivity
    /// tests for Sensitivity.Normal.
    /// </summary>
    internal static Independentsoft.Exchange.Importance ParseImportance(string value)
    {
        if (value == ch.hgy(14842)) return Independentsoft.Exchange.Importance.Normal;
        if (value == ch.hgy(14817)) return Independentsoft.Exchange.Importance.High;
        if (value == ch.hgy(14830)) return Independentsoft.Exchange.Importance.Low;
        return Independentsoft.Exchange.Importance.None;
    }
    /// <summary>
    /// Writes the same three keys that ParseImportance tests.
    /// </summary>
    internal static string FormatImportance(Independentsoft.Exchange.Importance value)
    {
        switch (value)
        {
            case Independentsoft.Exchange.Importance.Normal: return ch.hgy(14842);
            case Independentsoft.Exchange.Importance.High: return ch.hgy(14817);
            case Independentsoft.Exchange.Importance.Low: return ch.hgy(14830);
        }
        // None and any other value return key 11999's string, which ParseImportance does not test.
        // FormatSharingDataType, FormatSensitivity, FormatDayOfWeekIndex and FormatMonth use the
        // same fallback key.
        return ch.hgy(11999);
    }
    /// <summary>
    /// Unlike the other parsers, this one has no None result. First to Fourth are tested with keys
    /// 2686, 9808, 9834 and 9810, and every other string becomes Last.
    /// </summary>
    internal static Independentsoft.Exchange.DayOrder ParseDayOrder(string value)
    {
        if (value == ch.hgy(2686)) return Independentsoft.Exchange.DayOrder.First;
        if (value == ch.hgy(9808)) return Independentsoft.Exchange.DayOrder.Second;
        if (value == ch.hgy(9834)) return Independentsoft.Exchange.DayOrder.Third;
        if (value == ch.hgy(9810)) return Independentsoft.Exchange.DayOrder.Fourth;
        // The string FormatDayOrder writes for Last (key 9812) therefore parses back to Last
        // without being tested. Any unexpected input also becomes Last.
        return Independentsoft.Exchange.DayOrder.Last;
    }
    /// <summary>
    /// Writes keys 2686 to 9810 for First to Fourth. ParseMonthNumber reads these same keys as
    /// January to April, and the note color methods use them for Green, Pink, Yellow and White.
    /// </summary>
    internal static string FormatDayOrder(Independentsoft.Exchange.DayOrder value)
    {
        switch (value)
        {
            case Independentsoft.Exchange.DayOrder.First: return ch.hgy(2686);
            case Independentsoft.Exchange.DayOrder.Second: return ch.hgy(9808);
            case Independentsoft.Exchange.DayOrder.Third: return ch.hgy(9834);
            case Independentsoft.Exchange.DayOrder.Fourth: return ch.hgy(9810);
        }
        // Last and any value outside the four cases share key 9812. That key is also Teal's in
        // FormatCategoryColor and May's in ParseMonthNumber.
        return ch.hgy(9812);
    }
    /// <summary>
    /// Accepts two keys, one for Calendar and one for Contacts; anything else gives None.
    /// </summary>
    internal static Independentsoft.Exchange.SharingDataType ParseSharingDataType(string value)
    {
        if (value == ch.hgy(14826)) return Independentsoft.Exchange.SharingDataType.Calendar;
        if (value == ch.hgy(11177)) return Independentsoft.Exchange.SharingDataType.Contacts;
        return Independentsoft.Exchange.SharingDataType.None;
    }
    /// <summary>
    /// Mirrors ParseSharingDataType, writing the same two keys.
    /// </summary>
    internal static string FormatSharingDataType(Independentsoft.Exchange.SharingDataType value)
    {
        switch (value)
        {
            case Independentsoft.Exchange.SharingDataType.Calendar: return ch.hgy(14826);
            case Independentsoft.Exchange.SharingDataType.Contacts: return ch.hgy(11177);
        }
        // None or any other value gets the shared fallback key 11999, which ParseSharingDataType
        // does not test.
        return ch.hgy(11999);
    }
    /// <summary>
    /// Tests four keys. Normal shares key 14842 with Importance.Normal, so the same string is
    /// recognized by both ParseImportance and this method.
    /// </summary>
    internal static Independentsoft.Exchange.Sensitivity ParseSensitivity(string value)
    {
        if (value == ch.hgy(14842)) return Independentsoft.Exchange.Sensitivity.Normal;
        if (value == ch.hgy(14803)) return Independentsoft.Exchange.Sensitivity.Personal;
        if (value == ch.hgy(14788)) return Independentsoft.Exchange.Sensitivity.Private;
        if (value == ch.hgy(14796)) return Independentsoft.Exchange.Sensitivity.Confidential;
        return Independentsoft.Exchange.Sensitivity.None;
    }
    /// <summary>
    /// Writes the same four keys that ParseSensitivity tests, so each named level round-trips.
    /// </summary>
    internal static string FormatSensitivity(Independentsoft.Exchange.Sensitivity value)
    {
        switch (value)
        {
            case Independentsoft.Exchange.Sensitivity.Normal: return ch.hgy(14842);
            case Independentsoft.Exchange.Sensitivity.Personal: return ch.hgy(14803);
            case Independentsoft.Exchange.Sensitivity.Private: return ch.hgy(14788);
            case Independentsoft.Exchange.Sensitivity.Confidential: return ch.hgy(14796);
        }
        // Any unlisted value, including None, falls back to key 11999.
        return ch.hgy(11999);
    }
    /// <summary>
    /// Uses its own keys 14769, 14783, 14758, 14764 and 14763, none of which the DayOrder methods
    /// use. Unmatched input gives None here, whereas ParseDayOrder would return Last.
    /// </summary>
    internal static Independentsoft.Exchange.DayOfWeekIndex ParseDayOfWeekIndex(string value)
    {
        if (value == ch.hgy(14769)) return Independentsoft.Exchange.DayOfWeekIndex.First;
        if (value == ch.hgy(14783)) return Independentsoft.Exchange.DayOfWeekIndex.Second;
        if (value == ch.hgy(14758)) return Independentsoft.Exchange.DayOfWeekIndex.Third;
        if (value == ch.hgy(14764)) return Independentsoft.Exchange.DayOfWeekIndex.Fourth;
        if (value == ch.hgy(14763)) return Independentsoft.Exchange.DayOfWeekIndex.Last;
        return Independentsoft.Exchange.DayOfWeekIndex.None;
    }
    /// <summary>
    /// Mirrors ParseDayOfWeekIndex, so all five named positions round-trip.
    /// </summary>
    internal static string FormatDayOfWeekIndex(Independentsoft.Exchange.DayOfWeekIndex value)
    {
        switch (value)
        {
            case Independentsoft.Exchange.DayOfWeekIndex.First: return ch.hgy(14769);
            case Independentsoft.Exchange.DayOfWeekIndex.Second: return ch.hgy(14783);
            case Independentsoft.Exchange.DayOfWeekIndex.Third: return ch.hgy(14758);
            case Independentsoft.Exchange.DayOfWeekIndex.Fourth: return ch.hgy(14764);
            case Independentsoft.Exchange.DayOfWeekIndex.Last: return ch.hgy(14763);
        }
        // None and unlisted values get the shared fallback key 11999.
        return ch.hgy(11999);
    }
    /// <summary>
    /// Reads a month from twelve keys, 14736 through 14661, tested in order from January to
    /// December. FormatMonth writes the same keys, so these strings round-trip.
    /// </summary>
    internal static Independentsoft.Exchange.Month ParseMonth(string value)
    {
        if (value == ch.hgy(14736)) return Independentsoft.Exchange.Month.January;
        if (value == ch.hgy(14744)) return Independentsoft.Exchange.Month.February;
        if (value == ch.hgy(14721)) return Independentsoft.Exchange.Month.March;
        if (value == ch.hgy(14735)) return Independentsoft.Exchange.Month.April;
        if (value == ch.hgy(14709)) return Independentsoft.Exchange.Month.May;
        if (value == ch.hgy(14705)) return Independentsoft.Exchange.Month.June;
        if (value == ch.hgy(14718)) return Independentsoft.Exchange.Month.July;
        if (value == ch.hgy(14715)) return Independentsoft.Exchange.Month.August;
        if (value == ch.hgy(14690)) return Independentsoft.Exchange.Month.September;
        if (value == ch.hgy(14676)) return Independentsoft.Exchange.Month.October;
        if (value == ch.hgy(14684)) return Independentsoft.Exchange.Month.November;
        if (value == ch.hgy(14661)) return Independentsoft.Exchange.Month.December;
        return Independentsoft.Exchange.Month.None;
    }
    /// <summary>
    /// Produces only the twelve month keys that ParseMonth reads, or the fallback. It never
    /// produces the keys ParseMonthNumber reads.
    /// </summary>
    internal static string FormatMonth(Independentsoft.Exchange.Month value)
    {
        switch (value)
        {
            case Independentsoft.Exchange.Month.January: return ch.hgy(14736);
            case Independentsoft.Exchange.Month.February: return ch.hgy(14744);
            case Independentsoft.Exchange.Month.March: return ch.hgy(14721);
            case Independentsoft.Exchange.Month.April: return ch.hgy(14735);
            case Independentsoft.Exchange.Month.May: return ch.hgy(14709);
            case Independentsoft.Exchange.Month.June: return ch.hgy(14705);
            case Independentsoft.Exchange.Month.July: return ch.hgy(14718);
            case Independentsoft.Exchange.Month.August: return ch.hgy(14715);
            case Independentsoft.Exchange.Month.September: return ch.hgy(14690);
            case Independentsoft.Exchange.Month.October: return ch.hgy(14676);
            case Independentsoft.Exchange.Month.November: return ch.hgy(14684);
            case Independentsoft.Exchange.Month.December: return ch.hgy(14661);
        }
        // None and any value outside January to December return key 11999, which neither month
        // parser tests.
        return ch.hgy(11999);
    }
    /// <summary>
    /// A second month parser that reads a different key set. Its twelve keys run 2686, 9808, 9834,
    /// 9810, 9812, 14380, 9814, 14382, 14376, 14378, 14357 and 14352. These are exactly the keys
    /// FormatCategoryColor writes for Orange through Gray, in the same order. For example, key 9812
    /// gives May here, Teal in ParseCategoryColor and Last in FormatDayOrder.
    /// </summary>
    internal static Independentsoft.Exchange.Month ParseMonthNumber(string value)
    {
        if (value == ch.hgy(2686)) return Independentsoft.Exchange.Month.January;
        if (value == ch.hgy(9808)) return Independentsoft.Exchange.Month.February;
        if (value == ch.hgy(9834)) return Independentsoft.Exchange.Month.March;
        if (value == ch.hgy(9810)) return Independentsoft.Exchange.Month.April;
        if (value == ch.hgy(9812)) return Independentsoft.Exchange.Month.May;
        if (value == ch.hgy(14380)) return Independentsoft.Exchange.Month.June;
        if (value == ch.hgy(9814)) return Independentsoft.Exchange.Month.July;
        if (value == ch.hgy(14382)) return Independentsoft.Exchange.Month.August;
        if (value == ch.hgy(14376)) return Independentsoft.Exchange.Month.September;
        if (value == ch.hgy(14378)) return Independentsoft.Exchange.Month.October;
        if (value == ch.hgy(14357)) return Independentsoft.Exchange.Month.November;
        if (value == ch.hgy(14352)) return Independentsoft.Exchange.Month.December;
        // Unmatched input gives None. ParseDayOrder tests the same first four keys but falls back
        // to Last instead.
        return Independentsoft.Exchange.Month.None;
    }
}
