using System;
using System.Collections.Generic;
using System.Globalization;
using System.Security.Cryptography;
using System.Text;
using System.Xml;

namespace Independentsoft.Office
{
    /// <summary>
    /// Shared helpers of the package classes: XML escaping, part paths, relationship ids, column
    /// letters, dates, booleans and sheet protection passwords.
    /// </summary>
    internal partial class Util
    {
        internal const string S = "http://schemas.openxmlformats.org/spreadsheetml/2006/main";
        internal const string mainNamespace = S;
        internal const string MainNamespace = S;
        internal const string drawingNamespace = "http://schemas.openxmlformats.org/drawingml/2006/main";

        private static readonly string[,] compatibilityPrefixes = new string[,]
        {
            { "mc", "http://schemas.openxmlformats.org/markup-compatibility/2006" },
            { "r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships" },
            { "a", "http://schemas.openxmlformats.org/drawingml/2006/main" },
            { "c", "http://schemas.openxmlformats.org/drawingml/2006/chart" },
            { "xdr", "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing" },
            { "x", "http://schemas.openxmlformats.org/spreadsheetml/2006/main" },
            { "x14", "http://schemas.microsoft.com/office/spreadsheetml/2009/9/main" },
            { "x14ac", "http://schemas.microsoft.com/office/spreadsheetml/2009/9/ac" },
            { "x15", "http://schemas.microsoft.com/office/spreadsheetml/2010/11/main" },
            { "xm", "http://schemas.microsoft.com/office/excel/2006/main" },
            { "a14", "http://schemas.microsoft.com/office/drawing/2010/main" },
            { "c14", "http://schemas.microsoft.com/office/drawing/2007/8/2/chart" },
            { "v", "urn:schemas-microsoft-com:vml" },
            { "o", "urn:schemas-microsoft-com:office:office" }
        };

        private Util()
        {
        }

        internal static string EncodeEscapeCharacters(string text)
        {
            if (text == null)
            {
                return null;
            }

            StringBuilder builder = new StringBuilder(text.Length);

            foreach (char c in text)
            {
                switch (c)
                {
                    case '&': builder.Append("&amp;"); break;
                    case '<': builder.Append("&lt;"); break;
                    case '>': builder.Append("&gt;"); break;
                    case '"': builder.Append("&quot;"); break;
                    case '\'': builder.Append("&apos;"); break;
                    default: builder.Append(c); break;
                }
            }

            return builder.ToString();
        }

        internal static string EncodeXml(string text)
        {
            return EncodeEscapeCharacters(text);
        }

        internal static string GetXmlEncoded(string text)
        {
            return EncodeEscapeCharacters(text);
        }

        /// <summary>
        /// Hex digest of the text, used to make relationship ids that stay the same for the same
        /// target.
        /// </summary>
        internal static string MD5(string text)
        {
            using (System.Security.Cryptography.MD5 md5 = System.Security.Cryptography.MD5.Create())
            {
                byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(text ?? ""));
                StringBuilder builder = new StringBuilder(hash.Length * 2);

                foreach (byte b in hash)
                {
                    builder.Append(b.ToString("x2"));
                }

                return builder.ToString();
            }
        }

        internal static string MD5(byte[] buffer)
        {
            using (System.Security.Cryptography.MD5 md5 = System.Security.Cryptography.MD5.Create())
            {
                byte[] hash = md5.ComputeHash(buffer ?? new byte[0]);
                StringBuilder builder = new StringBuilder(hash.Length * 2);

                foreach (byte b in hash)
                {
                    builder.Append(b.ToString("x2"));
                }

                return builder.ToString();
            }
        }

        /// <summary>
        /// Adds to the first start tag a declaration for each known prefix that the markup uses
        /// and does not declare, so a fragment cut out of its document stays well-formed.
        /// </summary>
        internal static string DeclareCompatibilityPrefixes(string xml)
        {
            if (xml == null)
            {
                return null;
            }

            int start = xml.IndexOf('<');

            if (start < 0)
            {
                return xml;
            }

            int end = start + 1;

            while (end < xml.Length && !char.IsWhiteSpace(xml[end]) && xml[end] != '>' && xml[end] != '/')
            {
                end++;
            }

            string declarations = "";

            for (int i = 0; i < compatibilityPrefixes.GetLength(0); i++)
            {
                string prefix = compatibilityPrefixes[i, 0];

                if (UsesPrefix(xml, prefix) && xml.IndexOf("xmlns:" + prefix + "=", StringComparison.Ordinal) < 0)
                {
                    declarations += " xmlns:" + prefix + "=\"" + compatibilityPrefixes[i, 1] + "\"";
                }
            }

            return xml.Substring(0, end) + declarations + xml.Substring(end);
        }

        private static bool UsesPrefix(string xml, string prefix)
        {
            string token = prefix + ":";
            int index = xml.IndexOf(token, StringComparison.Ordinal);

            while (index >= 0)
            {
                char before = index > 0 ? xml[index - 1] : ' ';

                if (before == '<' || before == '/' || char.IsWhiteSpace(before))
                {
                    return true;
                }

                index = xml.IndexOf(token, index + 1, StringComparison.Ordinal);
            }

            return false;
        }

        /// <summary>
        /// Resolves a relationship target against the folder of the part that holds it; "../"
        /// steps up one folder and a leading "/" starts at the package root.
        /// </summary>
        internal static string ResolvePartPath(string folder, string target)
        {
            if (target == null)
            {
                return null;
            }

            if (target.StartsWith("/"))
            {
                return target.Substring(1);
            }

            List<string> parts = new List<string>();

            if (!string.IsNullOrEmpty(folder))
            {
                parts.AddRange(folder.Split(new char[] { '/' }, StringSplitOptions.RemoveEmptyEntries));
            }

            foreach (string segment in target.Split('/'))
            {
                if (segment == "..")
                {
                    if (parts.Count > 0)
                    {
                        parts.RemoveAt(parts.Count - 1);
                    }
                }
                else if (segment.Length > 0 && segment != ".")
                {
                    parts.Add(segment);
                }
            }

            return string.Join("/", parts.ToArray());
        }

        /// <summary>
        /// "xl/worksheets/sheet1.xml" gives "xl/worksheets/_rels/sheet1.xml.rels".
        /// </summary>
        internal static string GetRelationshipFilePath(string partPath)
        {
            int slash = partPath.LastIndexOf('/');

            if (slash < 0)
            {
                return "_rels/" + partPath + ".rels";
            }

            return partPath.Substring(0, slash) + "/_rels/" + partPath.Substring(slash + 1) + ".rels";
        }

        internal static string ReplaceFileNameEscapeCharacters(string fileName)
        {
            if (fileName == null)
            {
                return null;
            }

            return fileName.Replace("%", "%25").Replace(" ", "%20");
        }

        /// <summary>
        /// Six hex digits get an opaque alpha in front; other text is written as it is.
        /// </summary>
        internal static string ArgbColor(string color)
        {
            if (color != null && color.Length == 6)
            {
                return "FF" + color;
            }

            return color;
        }

        /// <summary>
        /// The stored password is already the hash made by HashPassword (or the one read from the
        /// file), so it is written as it is.
        /// </summary>
        internal static string ProtectionPassword(string password)
        {
            return password;
        }

        /// <summary>
        /// The 16-bit legacy password hash of sheet and workbook protection, as four hex digits.
        /// </summary>
        internal static string HashPassword(string password)
        {
            int hash = 0;

            for (int i = password.Length - 1; i >= 0; i--)
            {
                hash = ((hash >> 14) & 0x01) | ((hash << 1) & 0x7FFF);
                hash ^= password[i];
            }

            hash = ((hash >> 14) & 0x01) | ((hash << 1) & 0x7FFF);
            hash ^= password.Length;
            hash ^= 0xCE4B;

            return hash.ToString("X4");
        }

        internal static DateTime ParseDateTime(string text)
        {
            return DateTime.Parse(text, CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal);
        }

        internal static string ToRoundTripDateTimeString(DateTime dateTime)
        {
            return dateTime.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture);
        }

        internal static string ToDateTimeString(DateTime dateTime)
        {
            return dateTime.ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ssZ", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// "1", "true" and "on" are true; anything else, null included, is false.
        /// </summary>
        internal static bool ParseBoolean(string text)
        {
            return text == "1" || text == "true" || text == "on";
        }

        internal static bool ParseBool(string text)
        {
            return ParseBoolean(text);
        }

        internal static bool GetBool(string text)
        {
            return ParseBoolean(text);
        }

        /// <summary>
        /// 1 gives "A", 26 "Z", 27 "AA".
        /// </summary>
        internal static string ConvertColumnIndex(int columnIndex)
        {
            string letters = "";

            while (columnIndex > 0)
            {
                int remainder = (columnIndex - 1) % 26;
                letters = (char)('A' + remainder) + letters;
                columnIndex = (columnIndex - 1) / 26;
            }

            return letters;
        }

        /// <summary>
        /// "A" gives 1, "Z" 26, "AA" 27.
        /// </summary>
        internal static int ConvertColumnIndex(string column)
        {
            int index = 0;

            foreach (char c in column.ToUpperInvariant())
            {
                index = index * 26 + (c - 'A' + 1);
            }

            return index;
        }

        /// <summary>
        /// The namespace declarations (other than the default one and the excluded prefixes) and
        /// the mc:Ignorable attribute of the element the reader is on, as attribute text to write
        /// back on the root.
        /// </summary>
        internal static string GetRootExtraNamespacesAndIgnorable(XmlReader reader, string[] excludedPrefixes)
        {
            string attributes = "";

            if (reader.MoveToFirstAttribute())
            {
                do
                {
                    if (reader.Prefix == "xmlns" && (excludedPrefixes == null || Array.IndexOf(excludedPrefixes, reader.LocalName) < 0))
                    {
                        attributes += " xmlns:" + reader.LocalName + "=\"" + EncodeEscapeCharacters(reader.Value) + "\"";
                    }
                    else if (reader.LocalName == "Ignorable" && reader.NamespaceURI == "http://schemas.openxmlformats.org/markup-compatibility/2006")
                    {
                        attributes += " " + reader.Name + "=\"" + EncodeEscapeCharacters(reader.Value) + "\"";
                    }
                }
                while (reader.MoveToNextAttribute());

                reader.MoveToElement();
            }

            return attributes;
        }

        /// <summary>
        /// The attributes of the current element that sit in a namespace (such as x14ac:dyDescent),
        /// as attribute text; namespace declarations are left out.
        /// </summary>
        internal static string GetExtraNamespacedAttributes(XmlReader reader)
        {
            string attributes = "";

            if (reader.MoveToFirstAttribute())
            {
                do
                {
                    if (reader.Prefix.Length > 0 && reader.Prefix != "xmlns" && reader.Name != "xmlns")
                    {
                        attributes += " " + reader.Name + "=\"" + EncodeEscapeCharacters(reader.Value) + "\"";
                    }
                }
                while (reader.MoveToNextAttribute());

                reader.MoveToElement();
            }

            return attributes;
        }
    }
}
