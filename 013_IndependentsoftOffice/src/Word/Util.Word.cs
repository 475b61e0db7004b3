using System.Collections.Generic;
using System.Globalization;

namespace Independentsoft.Office
{
    /// <summary>
    /// Number parsing of the wordprocessing markup (decimal attribute values such as w:val="3").
    /// </summary>
    internal partial class Util
    {
        internal static int ParseInt(string text)
        {
            return int.Parse(text, NumberStyles.Integer, CultureInfo.InvariantCulture);
        }

        private static readonly string[] wordRootPrefixes = { "wpc", "cx", "cx1", "mc", "o", "r", "m", "v", "wp14", "wp", "w10", "w", "w14", "w15", "wpg", "wpi", "wne", "wps" };

        /// <summary>
        /// Filters an mc:Ignorable prefix list. With declaredOnly set, only the prefixes that the
        /// part root declares are kept, so the written attribute names no undeclared prefix.
        /// </summary>
        internal static string RemoveXmlns(string ignorable, bool declaredOnly)
        {
            if (ignorable == null || !declaredOnly)
            {
                return ignorable;
            }

            List<string> kept = new List<string>();

            foreach (string prefix in ignorable.Split(new char[] { ' ' }, System.StringSplitOptions.RemoveEmptyEntries))
            {
                if (System.Array.IndexOf(wordRootPrefixes, prefix) >= 0)
                {
                    kept.Add(prefix);
                }
            }

            return string.Join(" ", kept.ToArray());
        }

        /// <summary>
        /// On/off attribute value of the wordprocessing markup.
        /// </summary>
        internal static string ToString(bool value)
        {
            return value ? "1" : "0";
        }

        internal static long ParseLong(string text)
        {
            return long.Parse(text, NumberStyles.Integer, CultureInfo.InvariantCulture);
        }
    }
}
