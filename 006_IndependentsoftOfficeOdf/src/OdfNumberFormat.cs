/*
 * Turns a spreadsheet cell's stored value into display text using an ODF data style, and reports
 * any text color that the chosen style carries. Format branches on the cell's value type. Numeric
 * values are parsed with the invariant culture, passed through the style's conditional mappings,
 * and then drawn as a number, percentage or currency, using the decimal, scientific or fraction
 * helpers for the digits. Dates, durations and booleans have their own renderers, and each type
 * falls back to a plain invariant form when no matching style is given. A parse failure or any
 * exception produces null instead of an exception.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using Independentsoft.Office.Odf.Styles;

namespace Independentsoft.Office.Odf
{
    internal static class OdfNumberFormat
    {
        /// <summary>
        /// Returns null for a null cell, a null value, an unparseable value or any thrown error.
        /// cssColor stays null unless the style that is finally used has a non-empty color.
        /// resolveDataStyle looks up a style by name for conditional mappings; when it is null, no
        /// mapping is followed.
        /// </summary>
        internal static string Format(Cell cell, Style dataStyle, Func<string, Style> resolveDataStyle, out string cssColor)
        {
            cssColor = null;

            if (cell == null)
            {
                return null;
            }

            string rawValue = cell.Value;

            if (rawValue == null)
            {
                return null;
            }

            try
            {
                switch (cell.Type)
                {
                    case CellValueType.Float:
                    case CellValueType.Percentage:
                    case CellValueType.Currency:

                        double number;

                        // NumberStyles.Float allows no thousands separators, so "1,5" fails and
                        // the cell renders as null rather than as a misread number.
                        if (!double.TryParse(rawValue, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
                        {
                            return null;
                        }

                        // Mappings run before the type checks below because the style they resolve
                        // to can be a different kind, such as a currency style mapped to a number
                        // style.
                        dataStyle = ApplyStyleMappings(dataStyle, number, resolveDataStyle, out cssColor);

                        if (dataStyle is NumberStyle)
                        {
                            NumberStyle ns = (NumberStyle)dataStyle;
                            // The empty fallback makes FormatPayload use FormatGeneral when the
                            // style has no number element. A null prefix or suffix concatenates as
                            // nothing.
                            return ns.PrefixText + FormatPayload(number, ns.Number, "") + ns.SuffixText;
                        }

                        if (dataStyle is PercentageStyle)
                        {
                            PercentageStyle ps = (PercentageStyle)dataStyle;
                            // The stored value is a fraction, so 0.125 is shown from the payload
                            // 12.5.
                            string percentPayload = FormatPayload(number * 100, ps.Number, FormatGeneral(number * 100));
                            // "%" is added only when both prefix and suffix are null. A style with
                            // a prefix but no suffix gets no percent sign at all.
                            string percentSuffix = ps.SuffixText ?? (ps.PrefixText == null ? "%" : null);
                            return ps.PrefixText + percentPayload + percentSuffix;
                        }

                        if (dataStyle is CurrencyStyle)
                        {
                            CurrencyStyle cs = (CurrencyStyle)dataStyle;
                            string currencySymbol = cs.Symbol != null ? cs.Symbol.Text : null;

                            // An empty symbol in the style falls back to the cell's own currency
                            // code.
                            if (string.IsNullOrEmpty(currencySymbol))
                            {
                                currencySymbol = cell.Currency;
                            }

                            string currencyPayload = FormatPayload(number, cs.Number, FormatGeneral(number));
                            // The symbol always comes first, followed by the style's prefix text,
                            // the digits and the suffix text.
                            return currencySymbol + cs.PrefixCurrencySymbolText + currencyPayload + cs.SuffixCurrencySymbolText;
                        }

                        // These fallbacks apply when the style is null or is not a numeric kind,
                        // for example 0.25 as a percentage without a style gives "25%".
                        if (cell.Type == CellValueType.Percentage)
                        {
                            return FormatGeneral(number * 100) + "%";
                        }

                        if (cell.Type == CellValueType.Currency)
                        {
                            // Without a style, a currency cell is written as digits followed by a
                            // space and the cell's currency code, when the cell has one.
                            return FormatGeneral(number) + (cell.Currency != null ? " " + cell.Currency : "");
                        }

                        return FormatGeneral(number);

                    case CellValueType.Date:

                        DateTime date;

                        if (!DateTime.TryParse(rawValue, CultureInfo.InvariantCulture, DateTimeStyles.None, out date))
                        {
                            return null;
                        }

                        if (dataStyle is DateStyle)
                        {
                            cssColor = GetStyleColor(dataStyle);
                            return FormatDate(date, (DateStyle)dataStyle);
                        }

                        // The time part is shown only when it is not exactly midnight.
                        if (date.TimeOfDay != TimeSpan.Zero)
                        {
                            return date.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
                        }

                        return date.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);

                    case CellValueType.Time:

                        TimeSpan duration;

                        // Time cells hold an XML Schema duration, not a clock time.
                        if (!TryParseDuration(rawValue, out duration))
                        {
                            return null;
                        }

                        if (dataStyle is TimeStyle)
                        {
                            cssColor = GetStyleColor(dataStyle);
                            return FormatTime(duration, (TimeStyle)dataStyle);
                        }

                        // Hours are taken from TotalHours, so they do not wrap at 24: a 25-hour
                        // duration becomes "25:00:00".
                        return ((int)duration.TotalHours).ToString("00", CultureInfo.InvariantCulture) + ":" +
                               duration.Minutes.ToString("00", CultureInfo.InvariantCulture) + ":" +
                               duration.Seconds.ToString("00", CultureInfo.InvariantCulture);

                    case CellValueType.Boolean:

                        // The comparison is exact, so only "true" and "1" give TRUE. "True" or
                        // "yes" both give FALSE.
                        string boolText = rawValue == "true" || rawValue == "1" ? "TRUE" : "FALSE";

                        if (dataStyle is BooleanStyle)
                        {
                            BooleanStyle bs = (BooleanStyle)dataStyle;
                            cssColor = GetStyleColor(dataStyle);
                            return bs.PrefixText + boolText + bs.SuffixText;
                        }

                        return boolText;

                    default:
                        // Any other value type, such as plain text, is returned unchanged.
                        return rawValue;
                }
            }
            catch
            {
                // Any exception while formatting becomes null, the same result as unparseable
                // input.
                return null;
            }
        }

        /// <summary>
        /// Follows conditional mappings for at most four levels. At each level the first mapping
        /// whose condition holds wins, and its style name is resolved. The walk stops when nothing
        /// matches, the resolver returns null, or a style maps to itself. The color is read from
        /// whichever style is final.
        /// </summary>
        private static Style ApplyStyleMappings(Style dataStyle, double value, Func<string, Style> resolveDataStyle, out string cssColor)
        {
            for (int depth = 0; depth < 4; depth++)
            {
                IList<StyleMapping> mappings = GetStyleMappings(dataStyle);

                // With no resolver or no mappings, the given style is kept, but its color is still
                // reported.
                if (mappings == null || mappings.Count == 0 || resolveDataStyle == null)
                {
                    break;
                }

                Style matched = null;

                foreach (StyleMapping mapping in mappings)
                {
                    if (mapping == null || string.IsNullOrEmpty(mapping.AppliedStyle))
                    {
                        continue;
                    }

                    if (EvaluateCondition(mapping.Condition, value))
                    {
                        matched = resolveDataStyle(mapping.AppliedStyle);
                        break;
                    }
                }

                // The same-object check stops a style that maps to itself. Longer cycles are
                // bounded by the four-level limit.
                if (matched == null || ReferenceEquals(matched, dataStyle))
                {
                    break;
                }

                dataStyle = matched;
            }

            cssColor = GetStyleColor(dataStyle);
            return dataStyle;
        }

        /// <summary>
        /// Only number, currency, percentage and boolean styles supply mappings here. Every other
        /// kind yields null, which ends the mapping walk.
        /// </summary>
        private static IList<StyleMapping> GetStyleMappings(Style dataStyle)
        {
            if (dataStyle is NumberStyle) return ((NumberStyle)dataStyle).StyleMappings;
            if (dataStyle is CurrencyStyle) return ((CurrencyStyle)dataStyle).StyleMappings;
            if (dataStyle is PercentageStyle) return ((PercentageStyle)dataStyle).StyleMappings;
            if (dataStyle is BooleanStyle) return ((BooleanStyle)dataStyle).StyleMappings;
            return null;
        }

        /// <summary>
        /// Returns the color for the six style kinds listed, and null for any other kind or when
        /// the color is empty.
        /// </summary>
        private static string GetStyleColor(Style dataStyle)
        {
            TextProperties textProperties = null;

            if (dataStyle is NumberStyle) textProperties = ((NumberStyle)dataStyle).TextProperties;
            else if (dataStyle is CurrencyStyle) textProperties = ((CurrencyStyle)dataStyle).TextProperties;
            else if (dataStyle is PercentageStyle) textProperties = ((PercentageStyle)dataStyle).TextProperties;
            else if (dataStyle is BooleanStyle) textProperties = ((BooleanStyle)dataStyle).TextProperties;
            else if (dataStyle is DateStyle) textProperties = ((DateStyle)dataStyle).TextProperties;
            else if (dataStyle is TimeStyle) textProperties = ((TimeStyle)dataStyle).TextProperties;

            if (textProperties != null && !string.IsNullOrEmpty(textProperties.Color))
            {
                return textProperties.Color;
            }

            return null;
        }

        /// <summary>
        /// Reads conditions such as "value()&gt;=0". The "value()" text and the surrounding spaces
        /// are removed, then the operator is matched. Two-character operators are tested before
        /// one-character ones, so "&gt;=5" is not read as "&gt;" with the operand "=5". An unknown
        /// operator or an unparseable operand makes the condition false.
        /// </summary>
        private static bool EvaluateCondition(string condition, double value)
        {
            if (string.IsNullOrEmpty(condition))
            {
                return false;
            }

            string normalized = condition.Replace("value()", "").Trim();
            string op = null;
            string operand = null;

            if (normalized.StartsWith(">="))
            {
                op = ">=";
                operand = normalized.Substring(2);
            }
            else if (normalized.StartsWith("<="))
            {
                op = "<=";
                operand = normalized.Substring(2);
            }
            else if (normalized.StartsWith("!="))
            {
                op = "!=";
                operand = normalized.Substring(2);
            }
            else if (normalized.StartsWith(">"))
            {
                op = ">";
                operand = normalized.Substring(1);
            }
            else if (normalized.StartsWith("<"))
            {
                op = "<";
                operand = normalized.Substring(1);
            }
            else if (normalized.StartsWith("="))
            {
                op = "=";
                operand = normalized.Substring(1);
            }

            double target;

            // The op check comes first so that a null operand is never trimmed. For "value() > 5"
            // the operand " 5" trims and parses to 5.
            if (op == null || !double.TryParse(operand.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out target))
            {
                return false;
            }

            switch (op)
            {
                case ">=": return value >= target;
                case "<=": return value <= target;
                case "!=": return value != target;
                case ">": return value > target;
                case "<": return value < target;
                case "=": return value == target;
                default: return false;
            }
        }

        /// <summary>
        /// Chooses the renderer by the number element's type. Otherwise it uses the caller's
        /// non-empty fallback text, or general formatting.
        /// </summary>
        private static string FormatPayload(double value, Number number, string generalFallback)
        {
            if (number is DecimalNumber) return FormatDecimal(value, (DecimalNumber)number);
            if (number is ScientificNumber) return FormatScientific(value, (ScientificNumber)number);
            if (number is Fraction) return FormatFraction(value, (Fraction)number);

            if (!string.IsNullOrEmpty(generalFallback)) return generalFallback;

            return FormatGeneral(value);
        }

        /// <summary>
        /// Divides by DisplayFactor, rounds to DecimalPlaces, pads the integer digits, optionally
        /// replaces a whole number's decimals, inserts embedded texts or grouping commas, and then
        /// restores the sign. For example, 12345 with factor 1000 and one decimal gives "12.3".
        /// </summary>
        private static string FormatDecimal(double value, DecimalNumber number)
        {
            if (number.DisplayFactor > 0)
            {
                value = value / number.DisplayFactor;
            }

            // The sign is removed here so that padding, grouping and embedded-text positions count
            // digits only.
            bool negative = value < 0;
            double abs = Math.Abs(value);
            int decimals = number.DecimalPlaces;

            string formatted;

            // A negative DecimalPlaces means no fixed precision, so general formatting is used
            // instead.
            if (decimals >= 0)
            {
                formatted = abs.ToString("F" + decimals.ToString(), CultureInfo.InvariantCulture);
            }
            else
            {
                formatted = FormatGeneral(abs);
            }

            int dotIndex = formatted.IndexOf('.');
            string integerPart = dotIndex >= 0 ? formatted.Substring(0, dotIndex) : formatted;
            string fractionPart = dotIndex >= 0 ? formatted.Substring(dotIndex + 1) : "";

            // With MinIntegerDigits 3, "5" becomes "005".
            if (number.MinIntegerDigits > integerPart.Length)
            {
                integerPart = integerPart.PadLeft(number.MinIntegerDigits, '0');
            }

            // The whole-number test uses the unrounded value. 12 with two decimals and replacement
            // "--" gives "12.--", but 12.001 still gives "12.00".
            if (!string.IsNullOrEmpty(number.DecimalReplacement) && decimals > 0 && (value == Math.Floor(value)))
            {
                fractionPart = number.DecimalReplacement;
            }

            string integerResult;

            // Grouping is skipped whenever the list of embedded texts is non-empty, even if no
            // entry in it is usable.
            if (number.EmbeddedTexts != null && number.EmbeddedTexts.Count > 0)
            {
                StringBuilder sb = new StringBuilder(integerPart);

                foreach (NumberEmbeddedText embedded in number.EmbeddedTexts)
                {
                    if (embedded != null && embedded.Position >= 0 && embedded.Text != null)
                    {
                        // Position counts characters from the right, so "12345" with position 3
                        // inserts after "12". Later entries count from the right end of the string
                        // as already changed, including text inserted earlier.
                        int index = sb.Length - embedded.Position;

                        // Positions beyond the string length clamp to the front.
                        if (index < 0) index = 0;
                        if (index > sb.Length) index = sb.Length;

                        sb.Insert(index, embedded.Text);
                    }
                }

                integerPart = sb.ToString();
            }
            else if (number.Grouping)
            {
                integerPart = GroupDigits(integerPart);
            }

            integerResult = integerPart;

            // With zero decimals the fraction is empty, so no dot is written.
            if (fractionPart.Length > 0)
            {
                integerResult = integerResult + "." + fractionPart;
            }

            if (negative)
            {
                integerResult = "-" + integerResult;
            }

            return integerResult;
        }

        /// <summary>
        /// Walks from the rightmost digit and puts a comma before each group of three when another
        /// digit precedes it. "1234567" becomes "1,234,567".
        /// </summary>
        private static string GroupDigits(string integerPart)
        {
            StringBuilder sb = new StringBuilder();
            int count = 0;

            for (int i = integerPart.Length - 1; i >= 0; i--)
            {
                sb.Insert(0, integerPart[i]);
                count++;

                if (count % 3 == 0 && i > 0 && char.IsDigit(integerPart[i - 1]))
                {
                    sb.Insert(0, ',');
                }
            }

            return sb.ToString();
        }

        /// <summary>
        /// Defaults to two decimals and two exponent digits. .NET "E" formatting always writes a
        /// sign and three exponent digits, so 12345 with "E2" gives "1.23E+004", which this method
        /// reduces to "1.23E+04".
        /// </summary>
        private static string FormatScientific(double value, ScientificNumber number)
        {
            int decimals = number.DecimalPlaces >= 0 ? number.DecimalPlaces : 2;
            int minExpDigits = number.MinExponentDigits >= 0 ? number.MinExponentDigits : 2;
            string formatted = value.ToString("E" + decimals.ToString(), CultureInfo.InvariantCulture);

            // normalize exponent digits to minimum
            int eIndex = formatted.IndexOf('E');

            if (eIndex >= 0)
            {
                string mantissa = formatted.Substring(0, eIndex);
                char sign = formatted[eIndex + 1];
                string exp = formatted.Substring(eIndex + 2).TrimStart('0');

                // An exponent of zero trims to nothing, so it is restored as "0" before padding.
                if (exp.Length == 0) exp = "0";

                if (exp.Length < minExpDigits)
                {
                    exp = exp.PadLeft(minExpDigits, '0');
                }

                formatted = mantissa + "E" + sign.ToString() + exp;
            }

            return formatted;
        }

        /// <summary>
        /// Splits the value into a whole part and a fraction. With a fixed DenominatorValue, the
        /// fraction is rounded to that denominator and is not reduced, so 0.3 over 8 gives "2/8".
        /// Otherwise the denominator limit is 10^digits−1, such as 99 for two digits, or 9 when
        /// fewer than two digits are requested.
        /// </summary>
        private static string FormatFraction(double value, Fraction fraction)
        {
            bool negative = value < 0;
            double abs = Math.Abs(value);
            long wholePart = (long)Math.Floor(abs);
            double fracPart = abs - wholePart;
            long maxDen;

            if (fraction.DenominatorValue > 0)
            {
                maxDen = fraction.DenominatorValue;
            }
            else if (fraction.MinDenominatorDigits >= 2)
            {
                double limit = Math.Pow(10, fraction.MinDenominatorDigits) - 1;
                // Very large digit counts would overflow the cast, so the limit is capped at
                // long.MaxValue.
                maxDen = limit >= long.MaxValue ? long.MaxValue : (long)limit;
            }
            else
            {
                maxDen = 9;
            }

            long bestNum = 0;
            long bestDen = 1;

            if (fraction.DenominatorValue > 0)
            {
                bestDen = fraction.DenominatorValue;
                bestNum = (long)Math.Round(fracPart * bestDen);
            }
            else if (fracPart > 0)
            {
                // closest fraction with denominator up to maxDen, found via continued fraction convergents
                double x = fracPart;
                // The pairs p0/q0 and p1/q1 are the two latest convergents, seeded as 0/1 and 1/0.
                // The first pass always runs, because q1 is 0, and it leaves q1 at 1, so later
                // divisions by q1 are safe.
                long p0 = 0, q0 = 1, p1 = 1, q1 = 0;

                while (true)
                {
                    double a = Math.Floor(x);

                    // The loop stops before a convergent whose denominator would exceed maxDen.
                    if (q1 > 0 && a > (maxDen - q0) / q1) break;

                    long ai = (long)a;
                    long p2 = p0 + ai * p1;
                    long q2 = q0 + ai * q1;

                    p0 = p1;
                    q0 = q1;
                    p1 = p2;
                    q1 = q2;

                    double rem = x - a;

                    if (rem == 0) break;

                    x = 1 / rem;
                }

                // The largest semiconvergent still within maxDen is compared with the last
                // convergent. For 0.3 with maxDen 9, the convergent 1/3 (error 0.033) loses to 2/7
                // (error 0.014), so 2.3 renders as "2 2/7".
                long k = (maxDen - q0) / q1;
                long semiNum = p0 + k * p1;
                long semiDen = q0 + k * q1;

                double convErr = Math.Abs(fracPart - (double)p1 / q1);
                double semiErr = semiDen > 0 ? Math.Abs(fracPart - (double)semiNum / semiDen) : Double.MaxValue;

                if (semiErr < convErr)
                {
                    bestNum = semiNum;
                    bestDen = semiDen;
                }
                else
                {
                    bestNum = p1;
                    bestDen = q1;
                }
            }

            // Rounding up to a full unit carries into the whole part. For example, 2.999 over 4
            // rounds to 4/4 and prints "3".
            if (bestNum == bestDen)
            {
                wholePart++;
                bestNum = 0;
            }

            string result = wholePart.ToString(CultureInfo.InvariantCulture);

            // A zero numerator prints only the whole part, so 0.01 over 4 gives "0".
            if (bestNum > 0)
            {
                result = result + " " + bestNum.ToString() + "/" + bestDen.ToString();
            }

            if (negative)
            {
                result = "-" + result;
            }

            return result;
        }

        /// <summary>
        /// NaN and infinity use their default text. Non-zero magnitudes of 1e15 or more, or below
        /// 1e-10, switch to a short exponent form, so 1234567890123456 becomes "1.23457E+15". Other
        /// values keep up to 11 decimals with trailing zeros dropped, so 2.0 becomes "2" and 0.5
        /// becomes "0.5".
        /// </summary>
        internal static string FormatGeneral(double value)
        {
            if (Double.IsNaN(value) || Double.IsInfinity(value))
            {
                return value.ToString(CultureInfo.InvariantCulture);
            }

            double abs = Math.Abs(value);

            if (abs > 0 && (abs >= 1e15 || abs < 1e-10))
            {
                return value.ToString("0.#####E+00", CultureInfo.InvariantCulture);
            }

            return value.ToString("0.###########", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Writes the fields in a fixed order, whatever order the style declares them in: leading
        /// text, then day, month, year, era, day of week, week, quarter, hours, AM/PM, minutes and
        /// seconds. Each field is followed by its own text. A Long display format gives two-digit
        /// day, month, hour, minute and second.
        /// </summary>
        private static string FormatDate(DateTime date, DateStyle style)
        {
            StringBuilder sb = new StringBuilder();

            if (style.Text != null) sb.Append(style.Text);

            if (style.Day != null)
            {
                sb.Append(date.Day.ToString(style.Day.DisplayFormat == DisplayFormat.Long ? "00" : "0", CultureInfo.InvariantCulture));
                sb.Append(style.DayText);
            }

            if (style.Month != null)
            {
                if (style.Month.IsTextual)
                {
                    sb.Append(style.Month.DisplayFormat == DisplayFormat.Long
                        ? CultureInfo.InvariantCulture.DateTimeFormat.GetMonthName(date.Month)
                        : CultureInfo.InvariantCulture.DateTimeFormat.GetAbbreviatedMonthName(date.Month));
                }
                else
                {
                    sb.Append(date.Month.ToString(style.Month.DisplayFormat == DisplayFormat.Long ? "00" : "0", CultureInfo.InvariantCulture));
                }

                sb.Append(style.MonthText);
            }

            if (style.Year != null)
            {
                if (style.Year.DisplayFormat == DisplayFormat.Short)
                {
                    // A short year keeps the last two digits, so 2005 becomes "05".
                    sb.Append((date.Year % 100).ToString("00", CultureInfo.InvariantCulture));
                }
                else
                {
                    sb.Append(date.Year.ToString("0000", CultureInfo.InvariantCulture));
                }

                sb.Append(style.YearText);
            }

            if (style.Era != null)
            {
                sb.Append(date.Year >= 1 ? "AD" : "BC");
                sb.Append(style.EraText);
            }

            if (style.DayOfWeek != null)
            {
                sb.Append(style.DayOfWeek.DisplayFormat == DisplayFormat.Long
                    ? CultureInfo.InvariantCulture.DateTimeFormat.GetDayName(date.DayOfWeek)
                    : CultureInfo.InvariantCulture.DateTimeFormat.GetAbbreviatedDayName(date.DayOfWeek));

                sb.Append(style.DayOfWeekText);
            }

            if (style.WeekOfYear != null)
            {
                // Week 1 is the week that contains January 1, and weeks start on Monday.
                int week = CultureInfo.InvariantCulture.Calendar.GetWeekOfYear(date, CalendarWeekRule.FirstDay, System.DayOfWeek.Monday);
                sb.Append(week.ToString(CultureInfo.InvariantCulture));
                sb.Append(style.WeekOfYearText);
            }

            if (style.Quarter != null)
            {
                // Month 5 gives (4 / 3) + 1 = 2.
                int quarter = ((date.Month - 1) / 3) + 1;
                sb.Append(style.Quarter.DisplayFormat == DisplayFormat.Long ? "Quarter " + quarter.ToString() : "Q" + quarter.ToString());
                sb.Append(style.QuarterText);
            }

            // Any AM/PM element switches hours to a 12-hour clock: 0 becomes 12 and 13 becomes 1.
            // The AM/PM text itself uses the unconverted hour.
            bool twelveHour = style.AmPm != null;

            if (style.Hours != null)
            {
                int hour = date.Hour;

                if (twelveHour)
                {
                    hour = hour % 12;
                    if (hour == 0) hour = 12;
                }

                sb.Append(hour.ToString(style.Hours.DisplayFormat == DisplayFormat.Long ? "00" : "0", CultureInfo.InvariantCulture));
                sb.Append(style.HoursText);
            }

            if (style.AmPm != null)
            {
                sb.Append(date.Hour < 12 ? "AM" : "PM");
                sb.Append(style.AmPmText);
            }

            if (style.Minutes != null)
            {
                sb.Append(date.Minute.ToString(style.Minutes.DisplayFormat == DisplayFormat.Long ? "00" : "0", CultureInfo.InvariantCulture));
                sb.Append(style.MinutesText);
            }

            if (style.Seconds != null)
            {
                sb.Append(date.Second.ToString(style.Seconds.DisplayFormat == DisplayFormat.Long ? "00" : "0", CultureInfo.InvariantCulture));
                sb.Append(style.SecondsText);
            }

            return sb.ToString();
        }

        /// <summary>
        /// Uses the same field rules as FormatDate, but hours are the duration's total hours. A
        /// 27-hour duration shows "27" on a 24-hour clock, or "3" followed by "AM" (from 27 % 24 =
        /// 3) when AM/PM is present.
        /// </summary>
        private static string FormatTime(TimeSpan time, TimeStyle style)
        {
            StringBuilder sb = new StringBuilder();

            if (style.Text != null) sb.Append(style.Text);

            bool twelveHour = style.AmPm != null;
            int totalHours = (int)time.TotalHours;

            if (style.Hours != null)
            {
                int hour = totalHours;

                if (twelveHour)
                {
                    hour = hour % 12;
                    if (hour == 0) hour = 12;
                }

                sb.Append(hour.ToString(style.Hours.DisplayFormat == DisplayFormat.Long ? "00" : "0", CultureInfo.InvariantCulture));
                sb.Append(style.HoursText);
            }

            if (style.AmPm != null)
            {
                sb.Append(totalHours % 24 < 12 ? "AM" : "PM");
                sb.Append(style.AmPmText);
            }

            if (style.Minutes != null)
            {
                sb.Append(time.Minutes.ToString(style.Minutes.DisplayFormat == DisplayFormat.Long ? "00" : "0", CultureInfo.InvariantCulture));
                sb.Append(style.MinutesText);
            }

            if (style.Seconds != null)
            {
                sb.Append(time.Seconds.ToString(style.Seconds.DisplayFormat == DisplayFormat.Long ? "00" : "0", CultureInfo.InvariantCulture));
                sb.Append(style.SecondsText);
            }

            return sb.ToString();
        }

        /// <summary>
        /// Parses XML Schema duration text such as "PT1H30M" through XmlConvert. Empty input or any
        /// parse exception returns false with a zero duration.
        /// </summary>
        internal static bool TryParseDuration(string value, out TimeSpan time)
        {
            time = TimeSpan.Zero;

            if (string.IsNullOrEmpty(value))
            {
                return false;
            }

            try
            {
                time = System.Xml.XmlConvert.ToTimeSpan(value);
                return true;
            }
            catch
            {
                return false;
            }
        }
    }
}
