using System;
using System.Globalization;
using System.Text.RegularExpressions;

namespace Independentsoft.Office
{
    /// <summary>
    /// Turns a number into display text with a spreadsheet number format, as chart labels show it.
    /// Only the first section of the format is used; colour and locale brackets are dropped.
    /// </summary>
    internal static class NumberFormatText
    {
        internal static string FormatGeneral(double value)
        {
            return value.ToString("0.##########", CultureInfo.InvariantCulture);
        }

        /// <param name="resolved">The format that was applied, after brackets and further sections
        /// were taken out.</param>
        internal static string FormatNumber(double value, string format, bool date1904, out string resolved)
        {
            resolved = null;

            if (format == null || format.Length == 0 || string.Equals(format, "General", StringComparison.OrdinalIgnoreCase))
            {
                return FormatGeneral(value);
            }

            string section = format.Split(';')[0];
            section = Regex.Replace(section, @"\[[^\]]*\]", "");
            resolved = section;

            if (section.Length == 0 || string.Equals(section, "General", StringComparison.OrdinalIgnoreCase))
            {
                return FormatGeneral(value);
            }

            if (Regex.IsMatch(section, "[dmyhs]", RegexOptions.IgnoreCase) && !section.Contains("0") && !section.Contains("#"))
            {
                DateTime date = (date1904 ? new DateTime(1904, 1, 1) : new DateTime(1899, 12, 30)).AddDays(value);
                string dateFormat = section.Replace("m", "M").Replace("hh:MM", "HH:mm").Replace("h:MM", "H:mm").Replace(":MM", ":mm");
                return date.ToString(dateFormat, CultureInfo.InvariantCulture);
            }

            try
            {
                return value.ToString(section, CultureInfo.InvariantCulture);
            }
            catch (FormatException)
            {
                return FormatGeneral(value);
            }
        }
    }
}
