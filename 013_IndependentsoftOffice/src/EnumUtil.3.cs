/*
 * Converts spreadsheet and style enum values to and from their string forms. Each method pair
 * draws every string from StringTable by a fixed numeric key, and a parse method and its matching
 * Get method use the same key for each member. Parsing tests the input against the keys one at a
 * time and returns the enum's None member when nothing matches. Formatting returns the key's
 * string for a named member and falls back to key 53194 for anything else. The methods share no
 * state, need no call order, and neither throw nor return null for unknown input.
 */
using System;
using Independentsoft.Office.Spreadsheet;
using Independentsoft.Office.Spreadsheet.Styles;

namespace Independentsoft.Office
{
    internal partial class EnumUtil
    {
        /// <summary>
        /// Compares the input against four table strings in order using string ==, which is ordinal
        /// and case-sensitive. Text that differs only in case or surrounding spaces therefore fails
        /// to match, and the result is FormulaType.None rather than an exception.
        /// </summary>
        internal static FormulaType ParseFormulaType(string value)
        {
            // Each test calls StringTable.Get again, because nothing here caches the lookups.
            // Parsing the text for Shared costs four lookups, and an unmatched value also costs
            // four before None is returned.
            if (value == StringTable.Get(65694))
            {
                return FormulaType.Array;
            }
            if (value == StringTable.Get(65680))
            {
                return FormulaType.DataTable;
            }
            if (value == StringTable.Get(51957))
            {
                return FormulaType.Normal;
            }
            if (value == StringTable.Get(65646))
            {
                return FormulaType.Shared;
            }
            // None is the last declared member of FormulaType, so it is not default(FormulaType);
            // the default is Array. Callers can only detect an unrecognised string by testing for
            // None explicitly.
            return FormulaType.None;
        }

        /// <summary>
        /// Inverse of ParseFormulaType, using the same four keys. Any string that parses to a named
        /// member formats back to that same string, and each named member survives a round trip
        /// through both methods.
        /// </summary>
        internal static string GetFormulaTypeString(FormulaType value)
        {
            if (value == FormulaType.Array)
            {
                return StringTable.Get(65694);
            }
            if (value == FormulaType.DataTable)
            {
                return StringTable.Get(65680);
            }
            if (value == FormulaType.Normal)
            {
                return StringTable.Get(51957);
            }
            if (value == FormulaType.Shared)
            {
                return StringTable.Get(65646);
            }
            // Reached for None and for any integer cast to FormulaType outside the named members,
            // such as (FormulaType)99. Every Get*String method here ends with this same key, so
            // the output alone does not show which enum it came from.
            return StringTable.Get(53194);
        }

        /// <summary>
        /// Tests ten keys in declaration order of TimePeriod and returns the first match. If two
        /// keys ever yielded the same text, the earlier branch would win, so the order acts as the
        /// tie-breaker.
        /// </summary>
        internal static TimePeriod ParseTimePeriod(string value)
        {
            if (value == StringTable.Get(65639))
            {
                return TimePeriod.LastSevenDays;
            }
            if (value == StringTable.Get(65661))
            {
                return TimePeriod.LastMonth;
            }
            if (value == StringTable.Get(65611))
            {
                return TimePeriod.LastWeek;
            }
            if (value == StringTable.Get(65602))
            {
                return TimePeriod.NextMonth;
            }
            if (value == StringTable.Get(65624))
            {
                return TimePeriod.NextWeek;
            }
            if (value == StringTable.Get(65623))
            {
                return TimePeriod.ThisMonth;
            }
            if (value == StringTable.Get(65581))
            {
                return TimePeriod.ThisWeek;
            }
            if (value == StringTable.Get(65572))
            {
                return TimePeriod.Today;
            }
            if (value == StringTable.Get(65598))
            {
                return TimePeriod.Tomorrow;
            }
            if (value == StringTable.Get(65589))
            {
                return TimePeriod.Yesterday;
            }
            // No key matched, including case or spacing variants of a valid string.
            return TimePeriod.None;
        }

        /// <summary>
        /// Mirrors ParseTimePeriod key for key, so adding a TimePeriod member requires a branch in
        /// both methods with the same key, or the round trip breaks.
        /// </summary>
        internal static string GetTimePeriodString(TimePeriod value)
        {
            if (value == TimePeriod.LastSevenDays)
            {
                return StringTable.Get(65639);
            }
            if (value == TimePeriod.LastMonth)
            {
                return StringTable.Get(65661);
            }
            if (value == TimePeriod.LastWeek)
            {
                return StringTable.Get(65611);
            }
            if (value == TimePeriod.NextMonth)
            {
                return StringTable.Get(65602);
            }
            if (value == TimePeriod.NextWeek)
            {
                return StringTable.Get(65624);
            }
            if (value == TimePeriod.ThisMonth)
            {
                return StringTable.Get(65623);
            }
            if (value == TimePeriod.ThisWeek)
            {
                return StringTable.Get(65581);
            }
            if (value == TimePeriod.Today)
            {
                return StringTable.Get(65572);
            }
            if (value == TimePeriod.Tomorrow)
            {
                return StringTable.Get(65598);
            }
            if (value == TimePeriod.Yesterday)
            {
                return StringTable.Get(65589);
            }
            // Shared fallback for None and for unnamed numeric values.
            return StringTable.Get(53194);
        }

        /// <summary>
        /// Walks eighteen branches, one per named ConditionalFormatType member, in the enum's
        /// declaration order. The string for UniqueValues is reached only after eighteen
        /// StringTable lookups, and an unmatched string pays the same eighteen before None is
        /// returned.
        /// </summary>
        internal static ConditionalFormatType ParseConditionalFormatType(string value)
        {
            if (value == StringTable.Get(77465))
            {
                return ConditionalFormatType.AboveOrBelowAverage;
            }
            if (value == StringTable.Get(67073))
            {
                return ConditionalFormatType.BeginsWith;
            }
            if (value == StringTable.Get(65539))
            {
                return ConditionalFormatType.CellIs;
            }
            if (value == StringTable.Get(86458))
            {
                return ConditionalFormatType.ColorScale;
            }
            if (value == StringTable.Get(65540))
            {
                return ConditionalFormatType.ContainsBlanks;
            }
            if (value == StringTable.Get(65557))
            {
                return ConditionalFormatType.ContainsErrors;
            }
            if (value == StringTable.Get(67102))
            {
                return ConditionalFormatType.ContainsText;
            }
            if (value == StringTable.Get(77371))
            {
                return ConditionalFormatType.DataBar;
            }
            if (value == StringTable.Get(66022))
            {
                return ConditionalFormatType.DuplicateValues;
            }
            if (value == StringTable.Get(67561))
            {
                return ConditionalFormatType.EndsWith;
            }
            if (value == StringTable.Get(66038))
            {
                // Expression sits between EndsWith and IconSet in both this chain and the enum, so
                // the checks track the enum's declared order rather than alphabetical order.
                return ConditionalFormatType.Expression;
            }
            if (value == StringTable.Get(77323))
            {
                return ConditionalFormatType.IconSet;
            }
            if (value == StringTable.Get(65987))
            {
                return ConditionalFormatType.DoesNotContainBlanks;
            }
            if (value == StringTable.Get(66001))
            {
                return ConditionalFormatType.DoesNotContainErrors;
            }
            if (value == StringTable.Get(65959))
            {
                return ConditionalFormatType.DoesNotContainText;
            }
            if (value == StringTable.Get(77358))
            {
                return ConditionalFormatType.TimePeriod;
            }
            if (value == StringTable.Get(81898))
            {
                return ConditionalFormatType.Top;
            }
            if (value == StringTable.Get(65975))
            {
                return ConditionalFormatType.UniqueValues;
            }
            // None is returned for anything the chain does not recognise, and callers must treat
            // it as "unknown rule type".
            return ConditionalFormatType.None;
        }

        /// <summary>
        /// Uses the same eighteen keys as ParseConditionalFormatType in the same order. A new rule
        /// type must be added here and in the parser with an identical key.
        /// </summary>
        internal static string GetConditionalFormatTypeString(ConditionalFormatType value)
        {
            if (value == ConditionalFormatType.AboveOrBelowAverage)
            {
                return StringTable.Get(77465);
            }
            if (value == ConditionalFormatType.BeginsWith)
            {
                return StringTable.Get(67073);
            }
            if (value == ConditionalFormatType.CellIs)
            {
                return StringTable.Get(65539);
            }
            if (value == ConditionalFormatType.ColorScale)
            {
                return StringTable.Get(86458);
            }
            if (value == ConditionalFormatType.ContainsBlanks)
            {
                return StringTable.Get(65540);
            }
            if (value == ConditionalFormatType.ContainsErrors)
            {
                return StringTable.Get(65557);
            }
            if (value == ConditionalFormatType.ContainsText)
            {
                return StringTable.Get(67102);
            }
            if (value == ConditionalFormatType.DataBar)
            {
                return StringTable.Get(77371);
            }
            if (value == ConditionalFormatType.DuplicateValues)
            {
                return StringTable.Get(66022);
            }
            if (value == ConditionalFormatType.EndsWith)
            {
                return StringTable.Get(67561);
            }
            if (value == ConditionalFormatType.Expression)
            {
                return StringTable.Get(66038);
            }
            if (value == ConditionalFormatType.IconSet)
            {
                return StringTable.Get(77323);
            }
            if (value == ConditionalFormatType.DoesNotContainBlanks)
            {
                return StringTable.Get(65987);
            }
            if (value == ConditionalFormatType.DoesNotContainErrors)
            {
                return StringTable.Get(66001);
            }
            if (value == ConditionalFormatType.DoesNotContainText)
            {
                return StringTable.Get(65959);
            }
            if (value == ConditionalFormatType.TimePeriod)
            {
                return StringTable.Get(77358);
            }
            if (value == ConditionalFormatType.Top)
            {
                return StringTable.Get(81898);
            }
            if (value == ConditionalFormatType.UniqueValues)
            {
                return StringTable.Get(65975);
            }
            // None and any unnamed value format to the common fallback string.
            return StringTable.Get(53194);
        }

        /// <summary>
        /// Only two accepted strings; every other input, including an empty string, becomes
        /// FontScheme.None.
        /// </summary>
        internal static FontScheme ParseFontScheme(string value)
        {
            if (value == StringTable.Get(65922))
            {
                return FontScheme.Major;
            }
            if (value == StringTable.Get(65924))
            {
                return FontScheme.Minor;
            }
            // As with the other enums here, None is declared last, so default(FontScheme) is
            // Major, not None.
            return FontScheme.None;
        }

        /// <summary>
        /// Inverse of ParseFontScheme with the same two keys.
        /// </summary>
        internal static string GetFontSchemeString(FontScheme value)
        {
            if (value == FontScheme.Major)
            {
                return StringTable.Get(65922);
            }
            if (value == FontScheme.Minor)
            {
                return StringTable.Get(65924);
            }
            // Common fallback for None and unnamed values.
            return StringTable.Get(53194);
        }

        /// <summary>
        /// Six keys checked in the declaration order of DateTimeGrouping; the first equal string
        /// decides the result.
        /// </summary>
        internal static DateTimeGrouping ParseDateTimeGrouping(string value)
        {
            if (value == StringTable.Get(81767))
            {
                return DateTimeGrouping.Day;
            }
            if (value == StringTable.Get(81787))
            {
                return DateTimeGrouping.Hour;
            }
            if (value == StringTable.Get(81790))
            {
                return DateTimeGrouping.Minute;
            }
            if (value == StringTable.Get(81783))
            {
                return DateTimeGrouping.Month;
            }
            if (value == StringTable.Get(81737))
            {
                return DateTimeGrouping.Second;
            }
            if (value == StringTable.Get(81730))
            {
                return DateTimeGrouping.Year;
            }
            // Unmatched input yields None rather than a default grouping such as Day.
            return DateTimeGrouping.None;
        }

        /// <summary>
        /// Uses the same six keys as ParseDateTimeGrouping, keeping parse and format consistent.
        /// </summary>
        internal static string GetDateTimeGroupingString(DateTimeGrouping value)
        {
            if (value == DateTimeGrouping.Day)
            {
                return StringTable.Get(81767);
            }
            if (value == DateTimeGrouping.Hour)
            {
                return StringTable.Get(81787);
            }
            if (value == DateTimeGrouping.Minute)
            {
                return StringTable.Get(81790);
            }
            if (value == DateTimeGrouping.Month)
            {
                return StringTable.Get(81783);
            }
            if (value == DateTimeGrouping.Second)
            {
                return StringTable.Get(81737);
            }
            if (value == DateTimeGrouping.Year)
            {
                return StringTable.Get(81730);
            }
            // Common fallback for None and unnamed values.
            return StringTable.Get(53194);
        }

        /// <summary>
        /// The check order here differs from the enum's declaration order, with Center tested first
        /// although General is declared first. Order only matters if two keys yield equal text, in
        /// which case the earlier branch wins.
        /// </summary>
        internal static HorizontalAlignment ParseHorizontalAlignment(string value)
        {
            if (value == StringTable.Get(4364))
            {
                return HorizontalAlignment.Center;
            }
            if (value == StringTable.Get(65950))
            {
                return HorizontalAlignment.CenterContinuous;
            }
            if (value == StringTable.Get(67185))
            {
                return HorizontalAlignment.Distributed;
            }
            if (value == StringTable.Get(31771))
            {
                return HorizontalAlignment.Fill;
            }
            if (value == StringTable.Get(67301))
            {
                // General is a named member with its own key and is distinct from None. A
                // recognised General string never collapses into None.
                return HorizontalAlignment.General;
            }
            if (value == StringTable.Get(4357))
            {
                return HorizontalAlignment.Justify;
            }
            if (value == StringTable.Get(32000))
            {
                return HorizontalAlignment.Left;
            }
            if (value == StringTable.Get(32027))
            {
                return HorizontalAlignment.Right;
            }
            // None is returned only when no key matched.
            return HorizontalAlignment.None;
        }

        /// <summary>
        /// Same key per member as ParseHorizontalAlignment, in the same order, so formatting a
        /// parsed value gives back the parsed text.
        /// </summary>
        internal static string GetHorizontalAlignmentString(HorizontalAlignment value)
        {
            if (value == HorizontalAlignment.Center)
            {
                return StringTable.Get(4364);
            }
            if (value == HorizontalAlignment.CenterContinuous)
            {
                return StringTable.Get(65950);
            }
            if (value == HorizontalAlignment.Distributed)
            {
                return StringTable.Get(67185);
            }
            if (value == HorizontalAlignment.Fill)
            {
                return StringTable.Get(31771);
            }
            if (value == HorizontalAlignment.General)
            {
                return StringTable.Get(67301);
            }
            if (value == HorizontalAlignment.Justify)
            {
                return StringTable.Get(4357);
            }
            if (value == HorizontalAlignment.Left)
            {
                return StringTable.Get(32000);
            }
            if (value == HorizontalAlignment.Right)
            {
                return StringTable.Get(32027);
            }
            // Reached for None and for unnamed numeric values.
            return StringTable.Get(53194);
        }

        /// <summary>
        /// Tests thirteen keys in BorderStyle declaration order. Unlike the other enums here,
        /// BorderStyle declares None first, so None is 0 and equals default(BorderStyle).
        /// </summary>
        internal static BorderStyle ParseBorderStyle(string value)
        {
            if (value == StringTable.Get(65901))
            {
                return BorderStyle.DashDot;
            }
            if (value == StringTable.Get(65893))
            {
                return BorderStyle.DashDotDot;
            }
            // Dashed, Dotted and Double use much smaller keys than their neighbours. The key
            // values carry no ordering meaning; only equality with the input matters.
            if (value == StringTable.Get(340))
            {
                return BorderStyle.Dashed;
            }
            if (value == StringTable.Get(301))
            {
                return BorderStyle.Dotted;
            }
            if (value == StringTable.Get(294))
            {
                return BorderStyle.Double;
            }
            if (value == StringTable.Get(65906))
            {
                return BorderStyle.Hair;
            }
            if (value == StringTable.Get(65909))
            {
                return BorderStyle.Medium;
            }
            if (value == StringTable.Get(65870))
            {
                return BorderStyle.MediumDashDot;
            }
            if (value == StringTable.Get(65880))
            {
                return BorderStyle.MediumDashDotDot;
            }
            if (value == StringTable.Get(65839))
            {
                return BorderStyle.MediumDashed;
            }
            if (value == StringTable.Get(65850))
            {
                return BorderStyle.SlantDashDot;
            }
            if (value == StringTable.Get(49229))
            {
                return BorderStyle.Thick;
            }
            if (value == StringTable.Get(65845))
            {
                return BorderStyle.Thin;
            }
            // Because None is the default here, an unrecognised string and an uninitialised
            // BorderStyle field look the same to callers.
            return BorderStyle.None;
        }
    }
}
