/*
 * Translates between enum values and their string names for months, day-of-week choices and domain
 * setting names, each in one direction or both. Each method is a chain of equality tests that
 * returns the first match, then falls back to a fixed default when nothing matches. Every string
 * produced or accepted is exactly the member's name, so ToDayOfWeek and ToString(DayOfWeek)
 * round-trip every named day value.
 */
using System;
using Independentsoft.Exchange;
using Independentsoft.Exchange.Autodiscover;

internal partial class EnumerationUtil
{
    /// <summary>
    /// Gives the month's name for each of the twelve months, tested in alphabetical order rather
    /// than calendar order; the order does not matter because each value matches at most one
    /// branch.
    /// </summary>
    internal static string ToString(Month status)
    {
        if (status == Month.April)
        {
            return "April";
        }
        else if (status == Month.August)
        {
            return "August";
        }
        else if (status == Month.December)
        {
            return "December";
        }
        else if (status == Month.February)
        {
            return "February";
        }
        else if (status == Month.January)
        {
            return "January";
        }
        else if (status == Month.July)
        {
            return "July";
        }
        else if (status == Month.June)
        {
            return "June";
        }
        else if (status == Month.March)
        {
            return "March";
        }
        else if (status == Month.May)
        {
            return "May";
        }
        else if (status == Month.November)
        {
            return "November";
        }
        else if (status == Month.October)
        {
            return "October";
        }
        else if (status == Month.September)
        {
            return "September";
        }

        // Any value that is not one of the twelve months, such as a cast integer, yields an empty
        // string rather than throwing.
        return String.Empty;
    }

    /// <summary>
    /// Matching uses string ==, which is ordinal and case-sensitive, so "monday" or " Monday" does
    /// not match.
    /// </summary>
    internal static Independentsoft.Exchange.DayOfWeek ToDayOfWeek(string how)
    {
        // A null argument fails every test without an exception and ends at the None fallback.
        if (how == "Monday")
        {
            return Independentsoft.Exchange.DayOfWeek.Monday;
        }
        else if (how == "Tuesday")
        {
            return Independentsoft.Exchange.DayOfWeek.Tuesday;
        }
        else if (how == "Wednesday")
        {
            return Independentsoft.Exchange.DayOfWeek.Wednesday;
        }
        else if (how == "Thursday")
        {
            return Independentsoft.Exchange.DayOfWeek.Thursday;
        }
        else if (how == "Friday")
        {
            return Independentsoft.Exchange.DayOfWeek.Friday;
        }
        else if (how == "Saturday")
        {
            return Independentsoft.Exchange.DayOfWeek.Saturday;
        }
        else if (how == "Sunday")
        {
            return Independentsoft.Exchange.DayOfWeek.Sunday;
        }
        else if (how == "Day")
        {
            return Independentsoft.Exchange.DayOfWeek.Day;
        }
        else if (how == "Weekday")
        {
            return Independentsoft.Exchange.DayOfWeek.Weekday;
        }
        else if (how == "WeekendDay")
        {
            return Independentsoft.Exchange.DayOfWeek.WeekendDay;
        }

        // Unrecognised text maps to None instead of raising an error, so callers must treat None
        // as "not given or not understood".
        return Independentsoft.Exchange.DayOfWeek.None;
    }

    /// <summary>
    /// Reverses ToDayOfWeek: for example, Weekday gives "Weekday", which ToDayOfWeek turns back
    /// into Weekday.
    /// </summary>
    internal static string ToString(Independentsoft.Exchange.DayOfWeek how)
    {
        if (how == Independentsoft.Exchange.DayOfWeek.Monday)
        {
            return "Monday";
        }
        else if (how == Independentsoft.Exchange.DayOfWeek.Tuesday)
        {
            return "Tuesday";
        }
        else if (how == Independentsoft.Exchange.DayOfWeek.Wednesday)
        {
            return "Wednesday";
        }
        else if (how == Independentsoft.Exchange.DayOfWeek.Thursday)
        {
            return "Thursday";
        }
        else if (how == Independentsoft.Exchange.DayOfWeek.Friday)
        {
            return "Friday";
        }
        else if (how == Independentsoft.Exchange.DayOfWeek.Saturday)
        {
            return "Saturday";
        }
        else if (how == Independentsoft.Exchange.DayOfWeek.Sunday)
        {
            return "Sunday";
        }
        else if (how == Independentsoft.Exchange.DayOfWeek.Day)
        {
            return "Day";
        }
        else if (how == Independentsoft.Exchange.DayOfWeek.Weekday)
        {
            return "Weekday";
        }
        else if (how == Independentsoft.Exchange.DayOfWeek.WeekendDay)
        {
            return "WeekendDay";
        }

        // None and any unnamed value both give "None", which ToDayOfWeek also maps back to None.
        return "None";
    }

    /// <summary>
    /// Only two outcomes exist; the exact text "ExternalEwsUrl" picks the URL setting.
    /// </summary>
    internal static DomainSettingName ToDomainSettingName(string how)
    {
        if (how == "ExternalEwsUrl")
        {
            return DomainSettingName.ExternalEwsUrl;
        }

        // Every other string, including null, empty or misspelled text, becomes
        // ExternalEwsVersion.
        return DomainSettingName.ExternalEwsVersion;
    }

    internal static string ToString(DomainSettingName how)
    {
        if (how == DomainSettingName.ExternalEwsUrl)
        {
            return "ExternalEwsUrl";
        }

        // Any value other than ExternalEwsUrl is written as "ExternalEwsVersion".
        return "ExternalEwsVersion";
    }
}
