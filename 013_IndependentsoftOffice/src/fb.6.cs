/*
 * Converts between the text codes that name dynamic filter types in spreadsheet XML and the
 * DynamicFilterType enum, in both directions. ParseDynamicFilterType turns a code read from a file
 * into an enum value and falls back to None. DynamicFilterTypeToString turns a value back into its
 * code and falls back to an empty string. The two methods list the same thirty-four pairs in the
 * same order. Because of that, any code that parses to a value other than None is written back as
 * exactly the same code.
 */
using Independentsoft.Office;

internal partial class SpreadsheetEnumConverter
{
    /// <summary>
    /// Each comparison uses string ==, which is ordinal and case-sensitive, so "Today" or "m3"
    /// matches nothing and gives None. The month codes are matched whole, so "M1" does not match
    /// "M10" or "M11" and the order of the branches does not matter. A null value fails every
    /// comparison without throwing, because == on strings accepts null.
    /// </summary>
    internal static Independentsoft.Office.Spreadsheet.DynamicFilterType ParseDynamicFilterType(string value)
    {
        // Codes are matched exactly as they appear in the file, for example "M3" gives March and
        // "today" gives Today.
        if (value == "aboveAverage")
            return Independentsoft.Office.Spreadsheet.DynamicFilterType.AboveAverage;
        else if (value == "belowAverage")
            return Independentsoft.Office.Spreadsheet.DynamicFilterType.BelowAverage;
        else if (value == "lastMonth")
            return Independentsoft.Office.Spreadsheet.DynamicFilterType.LastMonth;
        else if (value == "lastQuarter")
            return Independentsoft.Office.Spreadsheet.DynamicFilterType.LastQuarter;
        else if (value == "lastWeek")
            return Independentsoft.Office.Spreadsheet.DynamicFilterType.LastWeek;
        else if (value == "lastYear")
            return Independentsoft.Office.Spreadsheet.DynamicFilterType.LastYear;
        else if (value == "M1")
            return Independentsoft.Office.Spreadsheet.DynamicFilterType.January;
        else if (value == "M2")
            return Independentsoft.Office.Spreadsheet.DynamicFilterType.February;
        else if (value == "M3")
            return Independentsoft.Office.Spreadsheet.DynamicFilterType.March;
        else if (value == "M4")
            return Independentsoft.Office.Spreadsheet.DynamicFilterType.April;
        else if (value == "M5")
            return Independentsoft.Office.Spreadsheet.DynamicFilterType.May;
        else if (value == "M6")
            return Independentsoft.Office.Spreadsheet.DynamicFilterType.June;
        else if (value == "M7")
            return Independentsoft.Office.Spreadsheet.DynamicFilterType.July;
        else if (value == "M8")
            return Independentsoft.Office.Spreadsheet.DynamicFilterType.August;
        else if (value == "M9")
            return Independentsoft.Office.Spreadsheet.DynamicFilterType.September;
        else if (value == "M10")
            return Independentsoft.Office.Spreadsheet.DynamicFilterType.October;
        else if (value == "M11")
            return Independentsoft.Office.Spreadsheet.DynamicFilterType.November;
        else if (value == "M12")
            return Independentsoft.Office.Spreadsheet.DynamicFilterType.December;
        else if (value == "nextMonth")
            return Independentsoft.Office.Spreadsheet.DynamicFilterType.NextMonth;
        else if (value == "nextQuarter")
            return Independentsoft.Office.Spreadsheet.DynamicFilterType.NextQuarter;
        else if (value == "nextWeek")
            return Independentsoft.Office.Spreadsheet.DynamicFilterType.NextWeek;
        else if (value == "nextYear")
            return Independentsoft.Office.Spreadsheet.DynamicFilterType.NextYear;
        else if (value == "Q1")
            return Independentsoft.Office.Spreadsheet.DynamicFilterType.FirstQuarter;
        else if (value == "Q2")
            return Independentsoft.Office.Spreadsheet.DynamicFilterType.SecondQuarter;
        else if (value == "Q3")
            return Independentsoft.Office.Spreadsheet.DynamicFilterType.ThirdQuarter;
        else if (value == "Q4")
            return Independentsoft.Office.Spreadsheet.DynamicFilterType.FourthQuarter;
        else if (value == "thisMonth")
            return Independentsoft.Office.Spreadsheet.DynamicFilterType.ThisMonth;
        else if (value == "thisQuarter")
            return Independentsoft.Office.Spreadsheet.DynamicFilterType.ThisQuarter;
        else if (value == "thisWeek")
            return Independentsoft.Office.Spreadsheet.DynamicFilterType.ThisWeek;
        else if (value == "thisYear")
            return Independentsoft.Office.Spreadsheet.DynamicFilterType.ThisYear;
        else if (value == "today")
            return Independentsoft.Office.Spreadsheet.DynamicFilterType.Today;
        else if (value == "tomorrow")
            return Independentsoft.Office.Spreadsheet.DynamicFilterType.Tomorrow;
        else if (value == "yearToDate")
            return Independentsoft.Office.Spreadsheet.DynamicFilterType.YearToDate;
        else if (value == "yesterday")
            return Independentsoft.Office.Spreadsheet.DynamicFilterType.Yesterday;

        // Reached by any code outside the thirty-four listed, such as "M13", "", null or a
        // differently cased spelling. The result cannot tell a missing code apart from an
        // unrecognised one, since both come back as None.
        return Independentsoft.Office.Spreadsheet.DynamicFilterType.None;
    }

    /// <summary>
    /// Works as the inverse of ParseDynamicFilterType: each named value returns the code that the
    /// parser maps back to that same value. For example, March gives "M3", and "M3" parses back to
    /// March. When a new enum member is added, it needs a branch here and a matching branch in the
    /// parser, or it will not survive being read back.
    /// </summary>
    internal static string DynamicFilterTypeToString(Independentsoft.Office.Spreadsheet.DynamicFilterType type)
    {
        // Each comparison is an enum equality test, so the order of the chain does not change the
        // result. None, and any integer cast to the enum that matches no listed member, falls
        // through every branch to the empty-string return at the end.
        if (type == Independentsoft.Office.Spreadsheet.DynamicFilterType.AboveAverage)
            return "aboveAverage";
        else if (type == Independentsoft.Office.Spreadsheet.DynamicFilterType.BelowAverage)
            return "belowAverage";
        else if (type == Independentsoft.Office.Spreadsheet.DynamicFilterType.LastMonth)
            return "lastMonth";
        else if (type == Independentsoft.Office.Spreadsheet.DynamicFilterType.LastQuarter)
            return "lastQuarter";
        else if (type == Independentsoft.Office.Spreadsheet.DynamicFilterType.LastWeek)
            return "lastWeek";
        else if (type == Independentsoft.Office.Spreadsheet.DynamicFilterType.LastYear)
            return "lastYear";
        else if (type == Independentsoft.Office.Spreadsheet.DynamicFilterType.January)
            return "M1";
        else if (type == Independentsoft.Office.Spreadsheet.DynamicFilterType.February)
            return "M2";
        else if (type == Independentsoft.Office.Spreadsheet.DynamicFilterType.March)
            return "M3";
        else if (type == Independentsoft.Office.Spreadsheet.DynamicFilterType.April)
            return "M4";
        else if (type == Independentsoft.Office.Spreadsheet.DynamicFilterType.May)
            return "M5";
        else if (type == Independentsoft.Office.Spreadsheet.DynamicFilterType.June)
            return "M6";
        else if (type == Independentsoft.Office.Spreadsheet.DynamicFilterType.July)
            return "M7";
        else if (type == Independentsoft.Office.Spreadsheet.DynamicFilterType.August)
            return "M8";
        else if (type == Independentsoft.Office.Spreadsheet.DynamicFilterType.September)
            return "M9";
        else if (type == Independentsoft.Office.Spreadsheet.DynamicFilterType.October)
            return "M10";
        else if (type == Independentsoft.Office.Spreadsheet.DynamicFilterType.November)
            return "M11";
        else if (type == Independentsoft.Office.Spreadsheet.DynamicFilterType.December)
            return "M12";
        else if (type == Independentsoft.Office.Spreadsheet.DynamicFilterType.NextMonth)
            return "nextMonth";
        else if (type == Independentsoft.Office.Spreadsheet.DynamicFilterType.NextQuarter)
            return "nextQuarter";
        else if (type == Independentsoft.Office.Spreadsheet.DynamicFilterType.NextWeek)
            return "nextWeek";
        else if (type == Independentsoft.Office.Spreadsheet.DynamicFilterType.NextYear)
            return "nextYear";
        else if (type == Independentsoft.Office.Spreadsheet.DynamicFilterType.FirstQuarter)
            return "Q1";
        else if (type == Independentsoft.Office.Spreadsheet.DynamicFilterType.SecondQuarter)
            return "Q2";
        else if (type == Independentsoft.Office.Spreadsheet.DynamicFilterType.ThirdQuarter)
            return "Q3";
        else if (type == Independentsoft.Office.Spreadsheet.DynamicFilterType.FourthQuarter)
            return "Q4";
        else if (type == Independentsoft.Office.Spreadsheet.DynamicFilterType.ThisMonth)
            return "thisMonth";
        else if (type == Independentsoft.Office.Spreadsheet.DynamicFilterType.ThisQuarter)
            return "thisQuarter";
        else if (type == Independentsoft.Office.Spreadsheet.DynamicFilterType.ThisWeek)
            return "thisWeek";
        else if (type == Independentsoft.Office.Spreadsheet.DynamicFilterType.ThisYear)
            return "thisYear";
        else if (type == Independentsoft.Office.Spreadsheet.DynamicFilterType.Today)
            return "today";
        else if (type == Independentsoft.Office.Spreadsheet.DynamicFilterType.Tomorrow)
            return "tomorrow";
        else if (type == Independentsoft.Office.Spreadsheet.DynamicFilterType.YearToDate)
            return "yearToDate";
        else if (type == Independentsoft.Office.Spreadsheet.DynamicFilterType.Yesterday)
            return "yesterday";

        // Gives "" for None and for any unlisted value, rather than one of the codes. Passing ""
        // to ParseDynamicFilterType returns None, so None also comes back unchanged after a write
        // and a read.
        return "";
    }
}
