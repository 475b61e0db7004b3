using System.Text.RegularExpressions;

namespace Independentsoft.Webdav.Exchange
{
    /// <summary>
    /// Added for the WebDAV client: tidies values read with ReadInnerXml.
    /// </summary>
    internal class Utility
    {
        /// <summary>
        /// Drops the indentation between tags and around the value, so "  &lt;a&gt;\n  x&lt;/a&gt; " gives "&lt;a&gt;x&lt;/a&gt;".
        /// </summary>
        internal static string RemoveInnerXmlIndent(string xml)
        {
            if (xml == null)
            {
                return null;
            }

            return Regex.Replace(xml, @">\s+", ">").Replace("\r", "").Trim();
        }

        /// <summary>
        /// The values of a multi-valued property, one per v element ("&lt;x:v&gt;a&lt;/x:v&gt;&lt;x:v&gt;b&lt;/x:v&gt;" gives a and b);
        /// null gives an empty array.
        /// </summary>
        internal static string[] ParseMultiValue(string xml)
        {
            if (xml == null)
            {
                return new string[0];
            }

            MatchCollection matches = Regex.Matches(xml, @"<(\w+:)?v(\s[^>]*)?>(.*?)</(\w+:)?v>", RegexOptions.Singleline);
            string[] values = new string[matches.Count];

            for (int i = 0; i < matches.Count; i++)
            {
                values[i] = matches[i].Groups[3].Value;
            }

            return values;
        }
    }
}
