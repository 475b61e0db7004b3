/*
 * Static helpers shared by the ODF reading and writing code: namespace constants, and tests that
 * choose which elements are kept as raw XML. They also capture the current element's markup,
 * escape and unescape XML entities, clean file names, convert between 1-based column numbers and
 * letters, and parse values leniently. Each parser swallows any exception and returns a default
 * (false, 0 or DateTime.MinValue), so bad input does not stop loading. The only shared data is the
 * letters table, which both column conversions read.
 */
using System;
using System.Text;
using System.Xml;
using System.Globalization;

namespace Independentsoft.Office.Odf
{
    internal class Util
    {
        /// <summary>
        /// Index 0 is 'A', so a 1-based column n maps to letters[n - 1].
        /// </summary>
        private static char[] letters = { 'A', 'B', 'C', 'D', 'E', 'F', 'G', 'H', 'I', 'J', 'K', 'L', 'M', 'N', 'O', 'P', 'Q', 'R', 'S', 'T', 'U', 'V', 'W', 'X', 'Y', 'Z' };

        internal const string OdfVersion = "1.2";
        internal const string Loext = "urn:org:documentfoundation:names:experimental:office:xmlns:loext:1.0";
        internal const string CalcExt = "urn:org:documentfoundation:names:experimental:calc:xmlns:calcext:1.0";
        internal const string DrawOoo = "http://openoffice.org/2010/draw";
        internal const string ChartOoo = "http://openoffice.org/2010/chart";
        internal const string TableOoo = "http://openoffice.org/2009/table";

        private const string TextNamespace = "urn:oasis:names:tc:opendocument:xmlns:text:1.0";
        private const string DrawNamespace = "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0";
        private const string Dr3dNamespace = "urn:oasis:names:tc:opendocument:xmlns:dr3d:1.0";

        /// <summary>
        /// Returns the canonical form of an office:value-type token. Known tokens
        /// are returned as they are; any other token passes through unchanged.
        /// </summary>
        /// <param name="value">The raw attribute value, or null.</param>
        /// <returns>The mapped value. Null input is returned as null.</returns>
        internal static string CanonicalValueTypeText(string value)
        {
            if (value == null)
            {
                return null;
            }

            switch (value)
            {
                case "string": return "string";
                case "float": return "float";
                case "date": return "date";
                case "currency": return "currency";
                case "time": return "time";
                case "error": return "error";
                case "percentage": return "percentage";
                case "boolean": return "boolean";
                case "void": return "void";
                default: return value;
            }
        }

        /// <summary>
        /// True for namespaces whose inline markup is preserved verbatim as XML
        /// and written back unmodified.
        /// </summary>
        internal static bool IsVerbatimInlineNamespace(string namespaceUri)
        {
            return namespaceUri == "urn:openoffice:names:experimental:ooo-ms-interop:xmlns:field:1.0" ||
                namespaceUri == Util.Loext ||
                namespaceUri == Dr3dNamespace;
        }

        /// <summary>
        /// True for body-level elements whose markup is preserved verbatim as XML
        /// and written back unmodified.
        /// </summary>
        internal static bool IsVerbatimBodyElement(string localName, string namespaceUri)
        {
            // Each namespace is tested only against its own names, so ("scene", dr3d) gives true
            // while ("scene", text) gives false.
            if (namespaceUri == TextNamespace)
            {
                if (localName == "numbered-paragraph" || localName == "dde-connection-decls")
                {
                    return true;
                }
                return false;
            }

            if (namespaceUri == Dr3dNamespace)
            {
                if (localName == "scene")
                {
                    return true;
                }
                return false;
            }

            if (namespaceUri == DrawNamespace)
            {
                if (localName == "floating-frame" || localName == "applet" || localName == "plugin")
                {
                    return true;
                }
                return false;
            }

            return false;
        }

        /// <summary>
        /// Captures the outer XML of the element the reader is currently positioned on,
        /// including any nested children. Caller is responsible for having already
        /// confirmed the reader is positioned at a start element.
        /// </summary>
        internal static string ReadCurrentElementXml(InternalXmlReader reader)
        {
            // ReadSubtree limits reading to the current element. Once it is disposed, the outer
            // reader sits on that element's end tag, or on the element itself if it is empty, so
            // the caller's next Read moves past it.
            using (XmlReader subtree = reader.XmlReader.ReadSubtree())
            {
                // A subtree reader starts before any node, so one Read is needed to reach the
                // element before ReadOuterXml.
                subtree.Read();
                return subtree.ReadOuterXml();
            }
        }

        internal static string EncodeEscapeCharacters(string input)
        {
            if (input == null)
            {
                return null;
            }

            StringBuilder builder = new StringBuilder(input);

            // The ampersand must be replaced first. Otherwise the '&' of each entity added below
            // would be escaped again, and '<' would become "&amp;lt;".
            builder.Replace("&", "&amp;");
            builder.Replace("<", "&lt;");
            builder.Replace(">", "&gt;");
            builder.Replace("'", "&apos;");
            builder.Replace("\"", "&quot;");
            // Carriage return, line feed and tab become character references because an XML parser
            // normalizes them to spaces inside attribute values.
            builder.Replace("\r", "&#xD;");
            builder.Replace("\n", "&#xA;");
            builder.Replace("\t", "&#x9;");

            return builder.ToString();
        }

        internal static string EncodeEscapeCharactersWithSpecialCharacters(string input)
        {
            input = EncodeEscapeCharacters(input);
            input = input.Replace("\n", "&#x0a;");
            return input;
        }

        internal static string DecodeEscapeCharacters(string input)
        {
            if (input == null)
            {
                return null;
            }

            // Only these five named entities are decoded; numeric references such as "&#xA;" stay
            // as they are.
            input = input.Replace("&lt;", "<");
            input = input.Replace("&gt;", ">");
            input = input.Replace("&apos;", "'");
            input = input.Replace("&quot;", "\"");
            // The ampersand comes last, so "&amp;lt;" gives "&lt;" and is not decoded twice.
            input = input.Replace("&amp;", "&");
            return input;
        }
        internal static string ReplaceFileNameEscapeCharacters(string fileName)
        {
            // Each listed character becomes an underscore, so "my file#1.png" gives
            // "my_file_1.png"; dots and forward slashes are kept.
            fileName = fileName.Replace("%", "_");
            fileName = fileName.Replace(" ", "_");
            fileName = fileName.Replace("#", "_");
            fileName = fileName.Replace("{", "_");
            fileName = fileName.Replace("}", "_");
            fileName = fileName.Replace("|", "_");
            fileName = fileName.Replace("\\", "_");
            fileName = fileName.Replace("^", "_");
            fileName = fileName.Replace("~", "_");
            fileName = fileName.Replace("[", "_");
            fileName = fileName.Replace("]", "_");
            fileName = fileName.Replace("`", "_");

            fileName = fileName.Replace("?", "_");
            fileName = fileName.Replace("$", "_");
            fileName = fileName.Replace(":", "_");
            fileName = fileName.Replace(";", "_");
            fileName = fileName.Replace("@", "_");

            return fileName;
        }

        internal static string ConvertColumnIndex(int column)
        {
            string reference = "";

            // Works as base 26 with no zero digit. A remainder of 0 stands for a 'Z' digit, so 26
            // is subtracted instead of 0 before dividing. Example 52: mod 0 gives 'Z', column
            // becomes 26 and then 1, then 'A', giving "AZ". In the same way 27 gives "AA" and 702
            // gives "ZZ".
            while (column > 26)
            {
                int mod = column % 26;
                if (mod == 0)
                {
                    reference = letters[25].ToString() + reference;
                    column = column - 26;
                }
                else
                {
                    reference = letters[mod - 1].ToString() + reference;
                    column = column - mod;
                }
                column = column / 26;
            }

            // The loop leaves a value from 1 to 26 here; a column below 1 indexes outside the
            // table and throws.
            reference = letters[column - 1].ToString() + reference;

            return reference;
        }

        internal static int ConvertColumnIndex(string column)
        {
            int length = column.Length;
            int number = 0;

            // Walks from the rightmost letter, weighting letter j by 26 raised to its distance
            // from the right. Example "AB": B adds 2 and A adds 26, giving 28. A character outside
            // 'A' to 'Z', including lowercase, adds nothing but still counts toward the power. An
            // empty string gives 0.
            for (int i = length - 1; i >= 0; i--)
            {
                for (int j = 0; j < letters.Length; j++)
                {
                    if (column[i] == letters[j])
                    {
                        number = number + (int)Math.Pow(26, length - 1 - i) * (j + 1);
                    }
                }
            }

            return number;
        }

        internal static bool ParseBoolean(string input)
        {
            bool output = false;

            try
            {
                // Boolean.Parse accepts "true" or "false" in any case, with surrounding white
                // space; null, "1" or any other text falls back to false.
                output = Boolean.Parse(input);
            }
            catch (Exception)
            {
            }

            return output;
        }

        internal static int ParseInteger(string input)
        {
            int output = 0;

            try
            {
                // int.Parse uses the current culture. Null, non-numeric or out-of-range text gives
                // 0, so a result of 0 cannot be told apart from a failure.
                output = int.Parse(input);
            }
            catch (Exception)
            {
            }

            return output;
        }

        internal static DateTime ParseDate(string date)
        {
            DateTime output = DateTime.MinValue;

            try
            {
                // Parsing uses the invariant culture, so results do not depend on machine
                // settings; a failure returns DateTime.MinValue as its marker.
                output = DateTime.Parse(date, CultureInfo.InvariantCulture);
            }
            catch (Exception)
            {
            }

            return output;
        }

        internal static int ParseIntegerPercent(string input)
        {
            // Example: "50%" gives 50, while a fractional value such as "12.5%" fails integer
            // parsing and gives 0.
            input = input.Replace("%", "");
            return ParseInteger(input);
        }
    }
}
