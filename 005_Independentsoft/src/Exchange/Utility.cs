/*
 * Static helpers for MIME message text: splitting a multipart body at its boundary, resolving
 * charset names, building and decoding header encoded-words, quoted-printable and base64 encoding,
 * decoding and folding, splitting address lists, XML escaping, line-break normalization, random
 * identifiers and date parsing. The only shared state is a static Random. Header encoding goes
 * through GetEncodedString, which chunks text with GetFoldedArray and encodes non-ASCII chunks,
 * and GetDecodedString reverses it through DecodeQuotedPrintableHeader and DecodeBase64Header.
 * GetWordArray makes every space or tab its own word, so joining its words gives back the input,
 * and all folding helpers rely on that.
 */
using Independentsoft.Email.Mime;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

namespace Independentsoft.Exchange
{
    internal class Utility
    {
        /// <summary>
        /// Created once when the class is first used and shared by every GetRandomNumber call.
        /// </summary>
        private static Random rnd = new Random();

        internal static byte[] headerEndToken = new byte[] { 13, 10, 13, 10 };

        internal static readonly char[] space = new char[] { ' ' };

        internal static readonly char[] lineSeparator = new char[] { '\r', '\n' };

        internal static readonly char[] whiteSpace = new char[] { ' ', '\t' };

        /// <summary>
        /// Each entry is the name="name" form of the entry at the same index in
        /// HtmlAbbrevAttributes. GetHtmlAbbrevAttributeFullName maps between the two arrays by
        /// index, so both must be changed together and kept in the same order.
        /// </summary>
        internal static string[] HtmlAbbrevAttributeFullNames = new string[]
        {
            "checked=\"checked\"",
            "ismap=\"ismap\"",
            "defer=\"defer\"",
            "declare=\"declare\"",
            "multiple=\"multiple\"",
            "nohref=\"nohref\"",
            "noshade=\"noshade\"",
            "nowrap=\"nowrap\"",
            "noresize=\"noresize\"",
            "readonly=\"readonly\"",
            "selected=\"selected\"",
            "autoplay=\"autoplay\"",
            "compact=\"compact\"",
            "controls=\"controls\"",
            "disabled=\"disabled\"",
            "hidden=\"hidden\"",
            "loop=\"loop\"",
            "loopdelay=\"loopdelay\"",
            "loopstart=\"loopstart\"",
            "muted=\"muted\"",
            "pluginspage=\"pluginspage\"",
            "progress=\"progress\"",
            "novalidate=\"novalidate\"",
            "required=\"required\"",
            "pubdate=\"pubdate\"",
            "playcount=\"playcount\"",
            "async=\"async\""
        };

        /// <summary>
        /// Entries are lowercase because both lookups lowercase their input before comparing, so an
        /// entry with capitals would never match.
        /// </summary>
        internal static string[] HtmlAbbrevAttributes = new string[]
        {
            "checked",
            "ismap",
            "defer",
            "declare",
            "multiple",
            "nohref",
            "noshade",
            "nowrap",
            "noresize",
            "readonly",
            "selected",
            "autoplay",
            "compact",
            "controls",
            "disabled",
            "hidden",
            "loop",
            "loopdelay",
            "loopstart",
            "muted",
            "pluginspage",
            "progress",
            "novalidate",
            "required",
            "pubdate",
            "playcount",
            "async"
        };

        /// <summary>
        /// Case-insensitive membership test: "Checked" and "CHECKED" both return true. A null word
        /// throws on ToLower.
        /// </summary>
        internal static bool IsHtmlAbbrevAttribute(string word)
        {
            string current = word.ToLower();

            foreach (string attribute in HtmlAbbrevAttributes)
            {
                if (current == attribute)
                {
                    return true;
                }            
            }

            return false;
        }

        /// <summary>
        /// Looks up the lowercased name in HtmlAbbrevAttributes and returns the full form at the
        /// same index, so "Selected" gives selected="selected" in lowercase.
        /// </summary>
        internal static string GetHtmlAbbrevAttributeFullName(string current)
        {
            string word = current.ToLower();

            for (int i = 0; i < HtmlAbbrevAttributes.Length; i++)
            {
                if (word == HtmlAbbrevAttributes[i])
                {
                    return HtmlAbbrevAttributeFullNames[i];
                }
            }

            // Names that are not in the list come back exactly as passed, with their original
            // case.
            return current;
        }

        /// <summary>
        /// Cuts a multipart body into the raw byte ranges between boundary lines. Parts are
        /// collected only when an opening --boundary is found and a closing --boundary-- follows
        /// it; otherwise the list is empty. Each part keeps the line break after its delimiter and
        /// the one before the next delimiter, and its headers are not separated from its content.
        /// For --b CRLF X CRLF --b-- with boundary b, the only part is CRLF X CRLF, five bytes.
        /// </summary>
        internal static IList<byte[]> GetMimeParts(byte[] mimeData, string boundary)
        {
            IList<byte[]> parts = new List<byte[]>();
            string delimiter = "--" + boundary;
            string endDelimiter = delimiter + "--";

            byte[] delimiterBytes = System.Text.Encoding.UTF8.GetBytes(delimiter);
            byte[] endDelimiterBytes = System.Text.Encoding.UTF8.GetBytes(endDelimiter);
            int index = MemoryOf(mimeData, delimiterBytes);

            if (index > -1)
            {
                // The closing delimiter is searched only after the first delimiter, and its
                // position marks where part collection stops.
                int endIndex = MemoryOf(mimeData, endDelimiterBytes, index + delimiterBytes.Length);

                if (endIndex > -1)
                {
                    // The closing delimiter begins with the plain delimiter bytes, so this search
                    // also finds it; reaching endIndex is how the last part is recognised.
                    int nextIndex = MemoryOf(mimeData, delimiterBytes, index + delimiterBytes.Length);

                    // Stops when no further delimiter is found (-1) or when the next delimiter
                    // starts right where the previous one ends.
                    while (nextIndex > index + delimiterBytes.Length)
                    {
                        // The part spans from just after the current delimiter up to the first
                        // byte of the next one.
                        byte[] part = new byte[nextIndex - index - delimiterBytes.Length];
                        Array.Copy(mimeData, index + delimiterBytes.Length, part, 0, part.Length);

                        parts.Add(part);

                        // The part just added ended at the closing delimiter, so it is the last
                        // one.
                        if (nextIndex == endIndex)
                        {
                            break;
                        }

                        index = nextIndex;
                        nextIndex = MemoryOf(mimeData, delimiterBytes, nextIndex + delimiterBytes.Length);
                    }
                }
            }

            return parts;
        }

        /// <summary>
        /// Resolves a charset name to an Encoding without throwing. Null or empty names give UTF-8,
        /// a name the platform knows is used directly, and a failed lookup is retried once after a
        /// few common spellings are rewritten. If the retry also fails, UTF-8 is returned.
        /// </summary>
        internal static System.Text.Encoding GetEncoding(string charset)
        {
            System.Text.Encoding encoding = System.Text.Encoding.UTF8;

            if (!string.IsNullOrEmpty(charset))
            {
                try
                {
                    encoding = System.Text.Encoding.GetEncoding(charset);
                }
                catch
                {
                    // The rewrites are tried in this order on the lowercased name: a name
                    // containing latin1 becomes iso-8859-1 and a name containing ascii becomes
                    // us-ascii.
                    if (charset.ToLower().IndexOf("latin1") > -1)
                    {
                        charset = "iso-8859-1";
                    }
                    else if (charset.ToLower().IndexOf("ascii") > -1)
                    {
                        charset = "us-ascii";
                    }
                    else if (charset.ToLower().IndexOf("iso8859") > -1)
                    {
                        // Inserts the missing hyphen, so iso8859-1 becomes iso-8859-1.
                        charset = charset.Replace("iso", "iso-");
                    }
                    else if (charset.ToLower().StartsWith("iso"))
                    {
                        // Treats the rest of the name as an ISO-8859 part number, so iso2 becomes
                        // iso-8859-2.
                        charset = charset.Replace("iso", "iso-8859-");
                    }

                    // Errors from the second lookup are ignored, which leaves encoding at UTF-8.
                    try
                    {
                        encoding = System.Text.Encoding.GetEncoding(charset);
                    }
                    catch
                    {
                    }
                }
            }

            return encoding;
        }

        /// <summary>
        /// Returns true when any UTF-16 code unit is above 127. An empty string returns false.
        /// </summary>
        internal static bool HasNonAsciiChar(string data)
        {
            char[] chars = data.ToCharArray();

            for (int i = 0; i < chars.Length; i++)
            {
                if (chars[i] > 127)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Runs the same test as HasNonAsciiChar, except that a name equal to progress, in any
        /// case, always returns false without looking at data.
        /// </summary>
        internal static bool IsEncodingRequired(string name, string data)
        {
            if (name.ToLower() != "progress")
            {
                char[] chars = data.ToCharArray();

                for (int i = 0; i < chars.Length; i++)
                {
                    if (chars[i] > 127)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        private static bool IsAddress(string word)
        {
            if (word.IndexOf(" ") > -1)
            {
                return false;
            }

            if (word.IndexOf("\t") > -1)
            {
                return false;
            }

            int start = word.IndexOf("<");

            if (start == -1)
            {
                return false;
            }

            int end = word.IndexOf(">", start);

            if (end == -1)
            {
                return false;
            }

            int at = word.IndexOf("@");

            if (at == -1)
            {
                return false;
            }

            if (at < start)
            {
                return false;
            }

            if (at > end)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Builds a header value from text. GetFoldedArray cuts the text into chunks, and each
        /// chunk containing non-ASCII characters is replaced by an encoded-word =?charset?X?text?=,
        /// where X comes from MimeUtil.GetHeaderEncodingString. ASCII chunks stay literal.
        /// Quoted-printable and Binary (base64) are handled, and any other HeaderEncoding value
        /// yields an empty string.
        /// </summary>
        internal static string GetEncodedString(string data, string charset, HeaderEncoding encoding)
        {
            System.Text.Encoding characterSet = null;

            // An unknown charset falls back to UTF-8, and the label written into the encoded-words
            // becomes utf-8 to match the bytes produced.
            try
            {
                characterSet = System.Text.Encoding.GetEncoding(charset);
            }
            catch
            {
                characterSet = System.Text.Encoding.UTF8;
                charset = "utf-8";
            }

            string result = "";

            if (encoding == HeaderEncoding.QuotedPrintable)
            {
                string[] words = GetFoldedArray(data, 68);

                for (int i = 0; i < words.Length; i++)
                {
                    string word = words[i];

                    // Chunks keep their spaces, so an encoded chunk carries them inside it: "héllo
                    // wörld" in UTF-8 becomes one encoded-word whose text contains =C3=A9, =20 and
                    // =C3=B6.
                    if (HasNonAsciiChar(words[i]))
                    {
                        string encoded = QuotedPrintableEncode(words[i], characterSet);
                        word = "=?" + charset + "?" + MimeUtil.GetHeaderEncodingString(encoding) + "?" + encoded + "?=";
                    }

                    // Chunks are joined with one space unless the result already ends in
                    // whitespace. The result starts empty, so a non-empty result always begins
                    // with a space: plain "a b" comes back as " a b".
                    if (result.EndsWith(" ") || result.EndsWith("\t"))
                    {
                        result += word;
                    }
                    else
                    {
                        result = result + " " + word;
                    }
                }
            }
            else if (encoding == HeaderEncoding.Binary)
            {
                // Chunks and joins exactly as the quoted-printable branch does, but base64 encodes
                // the chunk's bytes in the chosen charset.
                string[] words = GetFoldedArray(data, 68);

                for (int i = 0; i < words.Length; i++)
                {
                    string word = words[i];

                    if (HasNonAsciiChar(words[i]))
                    {
                        byte[] buffer = characterSet.GetBytes(words[i]);
                        string encoded = System.Convert.ToBase64String(buffer, 0, buffer.Length);
                        word = "=?" + charset + "?" + MimeUtil.GetHeaderEncodingString(encoding) + "?" + encoded + "?=";
                    }

                    if (result.EndsWith(" ") || result.EndsWith("\t"))
                    {
                        result += word;
                    }
                    else
                    {
                        result = result + " " + word;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Q-encoding for header encoded-words. Characters in the pass-through ranges are copied.
        /// Underscore and characters above 127 are written as =XX for each of their bytes in the
        /// charset, in uppercase hex. Every other character, including space, '=', '?', control
        /// characters and 127, is written as =XX of its character code. In UTF-8, "a é" becomes
        /// a=20=C3=A9.
        /// </summary>
        internal static string QuotedPrintableEncode(string data, System.Text.Encoding characterSet)
        {
            byte[] bytes = characterSet.GetBytes(data);
            StringBuilder output = new StringBuilder(bytes.Length);
            // Encoding and then decoding means the loop works on the text as the charset
            // round-trips it, not on the original string.
            char[] chr = characterSet.GetChars(bytes);

            for (int ctr = 0; ctr < chr.Length; ctr++)
            {
                int num = chr[ctr];

                // Ranges 33-60, 62, 64-94 and 96-126 pass through, excluding "=" (61), "?" (63) and "_" (95).
                if ((num >= 33 && num <= 60) || num == 62 || (num >= 64 && num <= 94) || (num >= 96 && num <= 126))
                {
                    output.Append(chr[ctr]);
                }
                else if (num == 95 || num > 127)
                {
                    string text = chr[ctr].ToString();

                    // A high surrogate followed by its low surrogate is encoded as one unit, so a
                    // character outside the Basic Multilingual Plane becomes its full byte
                    // sequence, four bytes in UTF-8.
                    if (char.IsHighSurrogate(chr[ctr]) && ctr + 1 < chr.Length && char.IsLowSurrogate(chr[ctr + 1]))
                    {
                        text += chr[++ctr];
                    }

                    byte[] buffer = characterSet.GetBytes(text);

                    for (int j = 0; j < buffer.Length; j++)
                    {
                        // ToString("X") drops the leading zero, so values below 16 are padded:
                        // byte 9 gives =09.
                        string hex = buffer[j].ToString("X");

                        if (hex.Length == 1)
                        {
                            hex = "0" + hex;
                        }

                        output.Append("=" + hex);
                    }
                }
                else
                {
                    // Reached for code units 0-32, 61, 63 and 127. The character code is written
                    // directly instead of being converted through the charset.
                    string hex = num.ToString("X");

                    if (hex.Length == 1)
                    {
                        hex = "0" + hex;
                    }

                    output.Append("=" + hex);
                }
            }

            return output.ToString();
        }

        /// <summary>
        /// Quoted-printable for body text. Tab, space and printable ASCII other than '=' are
        /// copied, and characters above 127 become =XX for each charset byte. '=', CR, LF, 127 and
        /// other control characters become =XX of their code, so "a=b" gives a=3Db and the output
        /// contains no line breaks of its own.
        /// </summary>
        internal static string QuotedPrintableEncodeText(string data, System.Text.Encoding characterSet)
        {
            byte[] bytes = characterSet.GetBytes(data);
            StringBuilder output = new StringBuilder(bytes.Length);
            char[] chr = characterSet.GetChars(bytes);

            for (int ctr = 0; ctr < chr.Length; ctr++)
            {
                int num = chr[ctr];

                if (num == 9 || num == 32 || (num >= 33 && num <= 60) || (num >= 62 && num <= 126))
                {
                    output.Append(chr[ctr]);
                }
                else if (num > 127)
                {
                    byte[] buffer = characterSet.GetBytes(chr[ctr].ToString());

                    for (int j = 0; j < buffer.Length; j++)
                    {
                        string hex = buffer[j].ToString("X");

                        if (hex.Length == 1)
                        {
                            hex = "0" + hex;
                        }

                        output.Append("=" + hex);
                    }
                }
                else
                {
                    string hex = num.ToString("X");

                    if (hex.Length == 1)
                    {
                        hex = "0" + hex;
                    }

                    output.Append("=" + hex);
                }
            }

            return output.ToString();
        }

        /// <summary>
        /// Decodes a header value containing encoded-words of the form =?charset?type?text?=. Text
        /// before the first word, between words and after the last one is copied as is. Each word
        /// is decoded with its own charset, falling back to UTF-8 when the name is unknown, and the
        /// ref parameter is set to the type of the last Q or B word seen. Values with no =?
        /// followed later by ?= come back unchanged, and words whose type is neither Q nor B add
        /// nothing.
        /// </summary>
        internal static string GetDecodedString(string data, ref HeaderEncoding encoding)
        {
            int startToken = data.IndexOf("=?");

            if (startToken == -1)
            {
                return data;
            }

            int endToken = data.IndexOf("?=", startToken);

            if (endToken == -1)
            {
                return data;
            }

            if (endToken < startToken)
            {
                return data;
            }

            // Whitespace or a line break between two adjacent encoded-words is removed, so their
            // decoded texts join without a gap.
            data = data.Replace("?= =?", "?==?");
            data = data.Replace("?=\t=?", "?==?");
            data = data.Replace("?=\r\n =?", "?==?");
            data = data.Replace("?=\r\n\t=?", "?==?");
            data = data.Replace("?=\n =?", "?==?");
            data = data.Replace("?=\n\t=?", "?==?");
            data = data.Replace("?=\r\n=?", "?==?");
            data = data.Replace("?=\n=?", "?==?");

            // Everything before the first =? is kept verbatim.
            string result = data.Substring(0, startToken);

            while (true)
            {
                // charsetToken is the '?' that ends the charset name, and typeToken is the '?'
                // after the one-letter type. If either is missing, this pass decodes nothing and
                // only the text between words is copied.
                int charsetToken = data.IndexOf("?", startToken + 2);
                int typeToken = data.IndexOf("?", charsetToken + 1);

                if (charsetToken > -1 && typeToken > -1)
                {
                    // A word with no closing ?= is read up to two characters before the end of the
                    // data.
                    endToken = data.IndexOf("?=", typeToken + 1);

                    if (endToken == -1)
                    {
                        endToken = data.Length - 2;
                    }

                    string charset = data.Substring(startToken + 2, charsetToken - startToken - 2);
                    // Only the first character after the charset is taken as the type, and it is
                    // compared in either case.
                    string type = data.Substring(charsetToken + 1, 1);
                    string current = data.Substring(typeToken + 1, endToken - typeToken - 1);

                    // Example: "=?utf-8?Q?a_b?= =?utf-8?B?Yw==?= x" is first joined into
                    // ...?==?..., then the Q word gives "a b", the B word gives "c", and the
                    // trailing " x" is appended, so the method returns "a bc x".
                    if (type == "Q" || type == "q")
                    {
                        encoding = HeaderEncoding.QuotedPrintable;

                        System.Text.Encoding characterSet = null;

                        try
                        {
                            characterSet = System.Text.Encoding.GetEncoding(charset);
                        }
                        catch
                        {
                            characterSet = System.Text.Encoding.UTF8;
                        }

                        // Underscore means space in Q words and is replaced before decoding. The
                        // encoder also hex-encodes literal underscores, so they survive a round
                        // trip.
                        string decoded = DecodeQuotedPrintableHeader(current.Replace("_", " "), characterSet);
                        result += decoded;
                    }
                    else if (type == "B" || type == "b")
                    {
                        encoding = HeaderEncoding.Binary;

                        System.Text.Encoding characterSet = null;

                        try
                        {
                            characterSet = System.Text.Encoding.GetEncoding(charset);
                        }
                        catch
                        {
                            characterSet = System.Text.Encoding.UTF8;
                        }

                        string decoded = DecodeBase64Header(current, characterSet);
                        result += decoded;
                    }
                }

                // Looks for the next word after the current ?=. If there is none, the rest of the
                // data is appended and decoding ends; otherwise the literal text between the two
                // words is appended before the next pass.
                startToken = data.IndexOf("=?", endToken + 2);

                if (startToken == -1)
                {
                    result += data.Substring(endToken + 2, data.Length - endToken - 2);
                    break;
                }

                int previousEndToken = endToken;
                endToken = data.IndexOf("?=", startToken);

                result += data.Substring(previousEndToken + 2, startToken - previousEndToken - 2);

                if (endToken == -1)
                {
                    break;
                }
            }

            return result;
        }

        /// <summary>
        /// Adds soft line breaks to quoted-printable text. The data is split at CRLF, with each
        /// CRLF kept on its line. Lines shorter than 76 characters are copied unchanged. Longer
        /// lines are rebuilt from their words so that each piece stays under 76 characters before =
        /// and CRLF are appended. A single word of 76 or more characters is not split and becomes a
        /// piece of its own.
        /// </summary>
        internal static string FoldQuotedPrintable(string data)
        {
            StringBuilder output = new StringBuilder(data.Length);
            string[] lines = GetLineArray(data);

            for (int i = 0; i < lines.Length; i++)
            {
                if (lines[i].Length >= 76)
                {
                    string[] words = GetWordArray(lines[i]);
                    string line = "";

                    for (int j = 0; j < words.Length; j++)
                    {
                        if (line.Length + words[j].Length >= 76)
                        {
                            if (line.Length > 0)
                            {
                                line += "=\r\n";
                                output.Append(line);
                                line = "";
                            }
                        }

                        line += words[j];
                    }

                    // The remaining words form the final piece, which also ends with = and CRLF.
                    if (line.Length > 0)
                    {
                        line += "=\r\n";
                        output.Append(line);
                    }
                }
                else
                {
                    output.Append(lines[i]);
                }
            }

            return output.ToString();
        }

        /// <summary>
        /// Inserts CRLF after every 76 characters of a base64 string. capacity is the output
        /// length, and position tracks where each 76-character slice ends in the output, counting
        /// the CRLFs already added, so the loop emits exactly length / 76 full slices. With 160
        /// characters the result is two 76-character lines, each followed by CRLF, and a final
        /// 8-character line. A length that is an exact multiple of 76 ends with CRLF.
        /// </summary>
        internal static string FoldBase64(string data)
        {
            int length = data.Length;
            int lineCount = data.Length / 76;
            int capacity = length + lineCount * 2;

            StringBuilder output = new StringBuilder(capacity);

            int position = 76;
            int index = 0;

            while (position < capacity + 1)
            {
                string line = data.Substring(index, 76);
                output.Append(line + "\r\n");

                position += 78;
                index += 76;
            }

            output.Append(data.Substring(index));

            return output.ToString();
        }

        /// <summary>
        /// Base64 decodes the encoded-word text and reads the bytes with the word's charset. Input
        /// that cannot be decoded yields an empty string, because DecodeBase64 then returns an
        /// empty array.
        /// </summary>
        internal static string DecodeBase64Header(string data, System.Text.Encoding encoding)
        {
            byte[] returnedData = DecodeBase64(data);
            return encoding.GetString(returnedData, 0, returnedData.Length);
        }

        /// <summary>
        /// Decodes base64 leniently. CRLF pairs and trailing dots are removed first. If decoding
        /// fails, missing padding is added and spaces are removed before a second try, and if that
        /// also fails an empty array is returned. Null or empty input gives an empty array too.
        /// "YQ" fails at first, becomes "YQ==" and decodes to the single byte of "a".
        /// </summary>
        internal static byte[] DecodeBase64(string data)
        {
            if (data == null || data.Length == 0)
            {
                return new byte[0];
            }

            data = data.Replace("\r\n", string.Empty);
            data = data.TrimEnd(new char[] { '.' });

            byte[] returnedData = new byte[0];

            try
            {
                returnedData = System.Convert.FromBase64String(data);
            }
            catch
            {
                // Padding rule: a single trailing = gets a second one, no trailing = gets two, and
                // an existing == is left as is.
                if (!data.EndsWith("==") && data.EndsWith("="))
                {
                    data += "=";
                }
                else if (!data.EndsWith("==") && !data.EndsWith("="))
                {
                    data += "==";
                }

                data = data.Replace(" ", string.Empty);
            }

            try
            {
                returnedData = System.Convert.FromBase64String(data);
            }
            catch
            {
            }

            return returnedData;
        }

        /// <summary>
        /// Decodes base64 as leniently as DecodeBase64, except that CRLF pairs are not stripped
        /// first and the padded retry runs only when the first decode fails.
        /// </summary>
        internal static byte[] GetBinaryData(string data)
        {
            if (data == null || data.Length == 0)
            {
                return new byte[0];
            }

            data = data.TrimEnd(new char[] { '.' });

            byte[] returnedData = new byte[0];

            try
            {
                returnedData = System.Convert.FromBase64String(data);
            }
            catch
            {
                if (!data.EndsWith("==") && data.EndsWith("="))
                {
                    data += "=";
                }
                else if (!data.EndsWith("==") && !data.EndsWith("="))
                {
                    data += "==";
                }

                data = data.Replace(" ", string.Empty);

                try
                {
                    returnedData = System.Convert.FromBase64String(data);
                }
                catch
                {
                }
            }

            return returnedData;
        }

        /// <summary>
        /// Decodes Q or quoted-printable text to bytes and reads them with the given charset. An
        /// OverflowException during decoding returns the input text unchanged, and any other
        /// exception is rethrown as MessageFormatException with the original as its inner
        /// exception.
        /// </summary>
        internal static string DecodeQuotedPrintableHeader(string data, System.Text.Encoding encoding)
        {
            try
            {
                byte[] returnedData = DecodeQuotedPrintable(data);
                return encoding.GetString(returnedData, 0, returnedData.Length);
            }
            catch (OverflowException)
            {
                return data;
            }
            catch (Exception e)
            {
                throw new MessageFormatException(e.Message, e);
            }
        }

        /// <summary>
        /// Decodes quoted-printable to bytes one line at a time. A line ends at each LF, or at the
        /// last byte when that byte is not CR, and the line keeps its CR and LF bytes, which are
        /// copied to the output. Within a line, '=' followed by an accepted pair becomes one byte,
        /// any byte above 126 is dropped, and other bytes pass through. The output buffer is sized
        /// to the input byte count because decoding never writes more bytes than it reads.
        /// </summary>
        internal static byte[] DecodeQuotedPrintable(string data)
        {
            // These replacements run before the byte conversion: =09 and =20 become tab and space,
            // and soft breaks (= followed by CRLF) are removed so wrapped lines rejoin.
            data = data.Replace("=09", "\t");
            data = data.Replace("=20", " ");
            data = data.Replace("=\r\n", "");

            // Converting through UTF-8 turns any non-ASCII character into bytes above 127, which
            // the loop below drops, so only =XX escapes can produce such bytes.
            byte[] bytes = System.Text.Encoding.UTF8.GetBytes(data);
            byte[] output = new byte[bytes.Length];
            int count = 0;
            int lineEnd = 0;
            int lineStart = 0;

            for (int i = 0; i < bytes.Length; i++)
            {
                if (bytes[i] == 13)
                {
                    continue;
                }

                if (bytes[i] == 10)
                {
                    lineEnd = i + 1;
                }
                else if (i < bytes.Length - 1)
                {
                    continue;
                }
                else
                {
                    lineEnd = bytes.Length;
                }

                byte[] line;

                // When lineEnd is at most 1, because the data is a single byte or its first byte
                // is LF, everything from lineStart to the end of the data is taken as one line.
                if (lineEnd > 1)
                {
                    line = new byte[lineEnd - lineStart];
                    Array.Copy(bytes, lineStart, line, 0, lineEnd - lineStart);
                    lineStart = lineEnd;
                }
                else
                {
                    line = new byte[bytes.Length - lineStart];
                    Array.Copy(bytes, lineStart, line, 0, bytes.Length - lineStart);
                    lineStart = bytes.Length;
                }

                for (int j = 0; j < line.Length; j++)
                {
                    byte current = line[j];

                    if (current > 126)
                    {
                        continue;
                    }

                    if (current != 61)
                    {
                        output[count++] = current;
                        continue;
                    }

                    // An '=' within the last two bytes of the line has no full pair after it and
                    // is dropped. For example, a trailing = before a bare LF disappears while the
                    // LF is kept.
                    if (j >= line.Length - 2)
                    {
                        continue;
                    }

                    int next = line[j + 1];
                    int last = line[j + 2];
                    bool valid;

                    // A pair is accepted when its first character is a digit or A-F, when its
                    // first character is a-f and its second is any hex digit, or, for any other
                    // first character, when its second is a letter A-F or a-f. "=3d" decodes to
                    // 0x3D because the hex parse ignores case. "=G1" is not accepted, so only the
                    // = is dropped and G1 is copied.
                    if ((next >= '0' && next <= '9') || (next >= 'A' && next <= 'F'))
                    {
                        valid = true;
                    }
                    else if (next >= 'a' && next <= 'f')
                    {
                        valid = (last >= '0' && last <= '9') || (last >= 'A' && last <= 'F') || (last >= 'a' && last <= 'f');
                    }
                    else
                    {
                        valid = (last >= 'A' && last <= 'F') || (last >= 'a' && last <= 'f');
                    }

                    if (valid)
                    {
                        string hex = System.Convert.ToString((char)next) + char.ToString((char)last);

                        try
                        {
                            byte value = byte.Parse(hex, NumberStyles.HexNumber);
                            output[count++] = value;
                        }
                        catch
                        {
                        }

                        // An accepted pair is always consumed, even when the parse fails and no
                        // byte is written, so "=xA" removes all three characters.
                        j += 2;
                    }
                }
            }

            // Trims the buffer to the bytes actually written.
            byte[] returnedData = new byte[count];
            Array.Copy(output, 0, returnedData, 0, count);

            return returnedData;
        }

        /// <summary>
        /// Splits an address header at commas and semicolons, whichever comes first, and builds a
        /// Mailbox from each piece. The text left after the last separator always becomes the final
        /// Mailbox, so empty input or a trailing separator adds one built from an empty string. A
        /// separator inside the first pair of double quotes does not split: for "Doe, J"
        /// &lt;j@x&gt;, k@y the quoted comma is skipped, and the pieces are "Doe, J" &lt;j@x&gt;
        /// and k@y with its leading space.
        /// </summary>
        internal static IList<Independentsoft.Email.Mime.Mailbox> GetAddressList(string value)
        {
            IList<Independentsoft.Email.Mime.Mailbox> list = new List<Independentsoft.Email.Mime.Mailbox>();

            int indexComma = value.IndexOf(",");
            int indexSemicolon = value.IndexOf(";");

            while (true)
            {
                int index = indexComma;

                // Picks the semicolon when there is no comma or when the semicolon comes before
                // the comma.
                if ((indexComma == -1 && indexSemicolon > -1) || (indexComma > -1 && indexSemicolon > -1 && indexSemicolon < indexComma))
                {
                    index = indexSemicolon;
                }

                if (index <= -1)
                {
                    break;
                }

                // Quotes are searched from the start of the remaining text each time. With no
                // quote at all, both values are -1 and the split always happens.
                int quoteStart = value.IndexOf("\"");
                int quoteEnd = value.IndexOf("\"", quoteStart + 1);

                // The separator lies outside the quoted span, so the piece before it is split off
                // and the separator itself is dropped.
                if (quoteStart >= index || index >= quoteEnd)
                {
                    string element = value.Substring(0, index);
                    value = value.Substring(index + 1);

                    Independentsoft.Email.Mime.Mailbox mailbox = new Independentsoft.Email.Mime.Mailbox(element);
                    list.Add(mailbox);

                    indexComma = value.IndexOf(",");
                    indexSemicolon = value.IndexOf(";");
                }
                else
                {
                    // The separator is inside the quotes, so the next comma and semicolon are
                    // searched after the closing quote, and value stays unchanged until a split
                    // happens.
                    indexComma = value.IndexOf(",", quoteEnd + 1);
                    indexSemicolon = value.IndexOf(";", quoteEnd + 1);
                }
            }

            Independentsoft.Email.Mime.Mailbox add = new Independentsoft.Email.Mime.Mailbox(value);
            list.Add(add);

            return list;
        }

        /// <summary>
        /// Splits at CRLF and keeps each CRLF at the end of its line. The text after the last CRLF
        /// is always added, so a CRLF b gives [a CRLF, b], and a CRLF gives [a CRLF, empty string].
        /// </summary>
        private static string[] GetLineArray(string data)
        {
            IList<string> list = new List<string>();
            int separator = data.IndexOf("\r\n");
            int start = 0;
            string line = "";

            while (separator > -1)
            {
                line = data.Substring(start, separator + 2 - start);
                start = separator + 2;
                list.Add(line);
                separator = data.IndexOf("\r\n", start);
            }

            line = data.Substring(start);
            list.Add(line);

            string[] result = new string[list.Count];

            for (int i = 0; i < list.Count; i++)
            {
                result[i] = list[i];
            }

            return result;
        }

        /// <summary>
        /// Groups words from GetWordArray into chunks shorter than max characters, keeping spaces
        /// inside the chunks. A word that IsAddress accepts always becomes a chunk of its own and
        /// ends any chunk in progress. A single ordinary word of max or more characters also forms
        /// its own chunk.
        /// </summary>
        private static string[] GetFoldedArray(string data, int max)
        {
            IList<string> text = new List<string>();
            string[] words = GetWordArray(data);
            string store = "";

            for (int i = 0; i < words.Length; i++)
            {
                if (IsAddress(words[i]))
                {
                    if (store.Length > 0)
                    {
                        text.Add(store);
                        store = "";
                    }

                    text.Add(words[i]);
                }
                else if (store.Length + words[i].Length < max)
                {
                    store = store + words[i];
                }
                else
                {
                    if (store.Length > 0)
                    {
                        text.Add(store);
                        store = "";
                    }

                    store = store + words[i];
                }
            }

            if (store.Length > 0)
            {
                text.Add(store);
            }

            string[] result = new string[text.Count];

            for (int i = 0; i < text.Count; i++)
            {
                result[i] = text[i];
            }

            return result;
        }

        /// <summary>
        /// Folds a header value into lines shorter than max characters joined by CRLF and a space.
        /// Words are packed as in GetFoldedArray, but addresses get no special handling. Values no
        /// longer than max are returned unchanged. With max 10, "aaaa bbbb cccc" gives "aaaa bbbb",
        /// then CRLF, the added space and " cccc", which keeps its own leading space.
        /// </summary>
        internal static string GetFold(string data, int max)
        {
            if (data.Length <= max)
            {
                return data;
            }

            IList<string> lines = new List<string>();
            string[] words = GetWordArray(data);
            string store = "";

            for (int i = 0; i < words.Length; i++)
            {
                if (store.Length + words[i].Length < max)
                {
                    store = store + words[i];
                }
                else
                {
                    if (store.Length > 0)
                    {
                        lines.Add(store);
                        store = "";
                    }

                    store = store + words[i];
                }
            }

            if (store.Length > 0)
            {
                lines.Add(store);
            }

            string value = "";

            for (int i = 0; i < lines.Count; i++)
            {
                value += lines[i];

                if (i < lines.Count - 1)
                {
                    value += "\r\n ";
                }
            }

            return value;
        }

        /// <summary>
        /// Splits text so that every space or tab is a word of its own and each run of other
        /// characters is one word, so joining the result gives back the input. "a  b" gives a,
        /// space, space, b. Input longer than 2097152 characters is returned whole as a single
        /// word, and empty input gives an empty array.
        /// </summary>
        private static string[] GetWordArray(string data)
        {
            if (data.Length > 2097152)
            {
                return new string[] { data };
            }

            IList<string> list = new List<string>();
            char[] chars = data.ToCharArray();
            StringBuilder word = new StringBuilder();

            for (int i = 0; i < chars.Length; i++)
            {
                if (chars[i] == ' ' || chars[i] == '\t')
                {
                    if (word.Length > 0)
                    {
                        list.Add(word.ToString());
                    }

                    word = new StringBuilder();
                    word.Append(chars[i]);
                }
                else if (i > 0 && (chars[i - 1] == ' ' || chars[i - 1] == '\t'))
                {
                    if (word.Length > 0)
                    {
                        list.Add(word.ToString());
                    }

                    word = new StringBuilder();
                    word.Append(chars[i]);
                }
                else
                {
                    word.Append(chars[i]);
                }
            }

            if (word.Length > 0)
            {
                list.Add(word.ToString());
            }

            string[] result = new string[list.Count];

            for (int i = 0; i < list.Count; i++)
            {
                result[i] = list[i];
            }

            return result;
        }

        internal static int MemoryOf(byte[] bytes, byte[] memory)
        {
            return MemoryOf(bytes, memory, 0);
        }

        /// <summary>
        /// Naive byte search that returns the first index at or after startIndex where memory
        /// occurs in bytes, or -1. An empty pattern, or one longer than the remaining data, gives
        /// -1.
        /// </summary>
        internal static int MemoryOf(byte[] bytes, byte[] memory, int startIndex)
        {
            bool found = false;

            for (int i = startIndex; i <= bytes.Length - memory.Length; i++)
            {
                for (int j = 0; j < memory.Length; j++)
                {
                    if (bytes[i + j] != memory[j])
                    {
                        found = false;
                        break;
                    }
                    else
                    {
                        found = true;
                    }
                }

                if (found)
                {
                    return i;
                }
            }

            return -1;
        }

        /// <summary>
        /// Removes header folding: a CRLF followed by a space or tab becomes one space, so a CRLF
        /// space b becomes "a b". A CRLF with no whitespace after it stays in place.
        /// </summary>
        internal static string Unfold(string data)
        {
            string temp = data.Replace("\r\n ", " ");

            temp = temp.Replace("\r\n\t", " ");

            return temp;
        }

        /// <summary>
        /// Replaces the five XML special characters with entity references. Null passes through as
        /// null.
        /// </summary>
        internal static string EscapeXml(string data)
        {
            if (data == null)
            {
                return null;
            }

            // Ampersands must be replaced first. Done later, the & of the entities just added
            // would be escaped again, turning &lt; into &amp;lt;.
            string temp = data.Replace("&", "&amp;");

            temp = temp.Replace("<", "&lt;");
            temp = temp.Replace(">", "&gt;");
            temp = temp.Replace("'", "&apos;");
            temp = temp.Replace("\"", "&quot;");

            return temp;
        }

        /// <summary>
        /// "&amp;amp;" is restored last, so "&amp;amp;lt;" becomes "&amp;lt;" rather than "&lt;".
        /// This is the inverse of EscapeXml.
        /// </summary>
        internal static string UnescapeXml(string data)
        {
            if (data == null)
            {
                return null;
            }

            string temp = data.Replace("&lt;", "<");

            temp = temp.Replace("&gt;", ">");
            temp = temp.Replace("&apos;", "'");
            temp = temp.Replace("&quot;", "\"");
            temp = temp.Replace("&amp;", "&");

            return temp;
        }

        /// <summary>
        /// Turns every line break into CRLF: a lone LF or a lone CR becomes CRLF, and an existing
        /// CRLF is copied once. If the result is exactly two bytes long, whatever they are, another
        /// CRLF is appended, so a single line break as input becomes two CRLFs.
        /// </summary>
        internal static byte[] NormalizeLineBreaks(byte[] data)
        {
            MemoryStream output = new MemoryStream();

            for (int i = 0; i < data.Length; i++)
            {
                byte current = data[i];

                if (current == 10)
                {
                    if (i == 0)
                    {
                        output.WriteByte(13);
                        output.WriteByte(10);
                    }
                    else if (data[i - 1] != 13)
                    {
                        output.WriteByte(13);
                        output.WriteByte(10);
                    }
                    else
                    {
                        output.WriteByte(10);
                    }
                }
                else if (current == 13)
                {
                    if (i == data.Length - 1)
                    {
                        output.WriteByte(13);
                        output.WriteByte(10);
                    }
                    else if (data[i + 1] != 10)
                    {
                        output.WriteByte(13);
                        output.WriteByte(10);
                    }
                    else
                    {
                        output.WriteByte(13);
                        output.WriteByte(data[i + 1]);
                        i++;
                    }
                }
                else
                {
                    output.WriteByte(data[i]);
                }
            }

            if (output.Length == 2)
            {
                output.WriteByte(13);
                output.WriteByte(10);
            }

            return output.ToArray();
        }

        /// <summary>
        /// CRLF pairs and bare CR or LF bytes are skipped, and all other bytes are kept. "ab\n"
        /// yields "ab".
        /// </summary>
        internal static byte[] RemoveLineBreaks(byte[] data)
        {
            MemoryStream output = new MemoryStream(data.Length);
            int i = 0;

            // The loop stops before the last byte so that data[i + 1] is always in range, and the
            // final byte is handled after the loop. Empty input skips both and gives an empty
            // array.
            while (i < data.Length - 1)
            {
                if (data[i] == 13 && data[i + 1] == 10)
                {
                    i += 2;
                }
                else if (data[i] == 13 || data[i] == 10)
                {
                    i++;
                }
                else
                {
                    output.WriteByte(data[i]);
                    i++;
                }
            }

            // The last byte is added when the loop did not consume it and it is not CR or LF.
            if (i == data.Length - 1 && data[i] != 13 && data[i] != 10)
            {
                output.WriteByte(data[data.Length - 1]);
            }

            return output.ToArray();
        }

        /// <summary>
        /// Joins three non-negative random integers with hyphens, such as 17-250-3. Nothing checks
        /// that the result is unique.
        /// </summary>
        internal static string GetRandomString()
        {
            return string.Concat(new object[] { GetRandomNumber(), "-", GetRandomNumber(), "-", GetRandomNumber() });
        }

        /// <summary>
        /// Returns a value from 0 up to int.MaxValue - 1, because the upper bound of Random.Next is
        /// exclusive.
        /// </summary>
        internal static int GetRandomNumber()
        {
            return rnd.Next(int.MaxValue);
        }

        /// <summary>
        /// Parses a date header made of an optional day name and comma, the date and time, then a
        /// zone token, and shifts the result by the zone toward a zero offset, so 10:00 EST becomes
        /// 15:00. The text is parsed by Convert.ToDateTime with the current culture. Any exception
        /// inside the try is swallowed, and the method returns whatever value date holds at that
        /// point.
        /// </summary>
        internal static DateTime ParseDateTime(string value)
        {
            // Returned as is when the text cannot be parsed at all, so the caller gets the current
            // local time instead of an error.
            DateTime date = DateTime.Now;

            // Parenthesised comments are removed and runs of whitespace collapse to one space
            // before the text is trimmed.
            string data = Regex.Replace(value, "\\([^)]*\\)", "");
            data = Regex.Replace(data, "\\s+", " ");
            data = Regex.Replace(data, "^\\s+", "");
            data = Regex.Replace(data, "\\s+$", "");

            // Only the first comma splits the text. The part before it is taken as the day name,
            // and the rest, which still starts with a space, holds the date, time and zone.
            string[] parts = data.Split(new char[] { ',' }, 2);
            string dayName;

            if (parts.Length == 2)
            {
                dayName = parts[0];
                data = parts[1];
            }
            else
            {
                dayName = "";
            }

            try
            {
                // The zone is whatever follows the last space. An index below 1 means there is no
                // space, or only the leading one left by the comma split, as in "Tue, 10:00", and
                // that case is rejected.
                int index = data.LastIndexOf(" ");

                if (index < 1)
                {
                    throw new FormatException("Invalid date format.");
                }

                string datePart = data.Substring(0, index);
                string zone = data.Substring(index + 1);

                // date is assigned before the day-name and zone checks, so if either of them
                // throws, the parsed time is returned without any zone adjustment.
                date = Convert.ToDateTime(datePart);

                // The day name must match the parsed date's weekday as an exact, case-sensitive
                // English abbreviation such as Tue, and a mismatch throws.
                if (dayName != string.Empty)
                {
                    if ((date.DayOfWeek == System.DayOfWeek.Friday && dayName != "Fri")
                        || (date.DayOfWeek == System.DayOfWeek.Monday && dayName != "Mon")
                        || (date.DayOfWeek == System.DayOfWeek.Saturday && dayName != "Sat")
                        || (date.DayOfWeek == System.DayOfWeek.Sunday && dayName != "Sun")
                        || (date.DayOfWeek == System.DayOfWeek.Thursday && dayName != "Thu")
                        || (date.DayOfWeek == System.DayOfWeek.Tuesday && dayName != "Tue")
                        || (date.DayOfWeek == System.DayOfWeek.Wednesday && dayName != "Wed"))
                    {
                        throw new FormatException("Invalid day of week.");
                    }
                }

                // The pattern is not anchored, so it also matches a sign and four digits later in
                // the token. The sign must still be the first character, otherwise the token is
                // rejected. For +0200, hours is "02" and minutes is "00".
                if (Regex.IsMatch(zone, "[+-][0-9]{4}"))
                {
                    int sign = 0;
                    string hours = zone.Substring(1, 2);
                    string minutes = zone.Substring(3, 2);

                    if (zone.Substring(0, 1) == "+")
                    {
                        sign = 1;
                    }
                    else if (zone.Substring(0, 1) == "-")
                    {
                        sign = -1;
                    }
                    else
                    {
                        throw new FormatException("Invalid time zone.");
                    }

                    // The offset is subtracted, as with named zones. "+0200" on 10:00 gives 08:00,
                    // and "-0130" on 10:00 gives 11:30.
                    date = date.AddHours(-sign * Convert.ToInt32(hours));
                    date = date.AddMinutes(-sign * Convert.ToInt32(minutes));
                }
                else
                {
                    // For named zones, letters A to M (skipping J) add 1 to 12 hours, and N to Y
                    // subtract 1 to 12. Z, UT and GMT leave the time unchanged. The listed North
                    // American zones add their hour difference, with EST adding 5, and BST adds 1.
                    // Any other token leaves the time unchanged.
                    switch (zone)
                    {
                        case "A":
                            date = date.AddHours(1);
                            break;
                        case "B":
                            date = date.AddHours(2);
                            break;
                        case "C":
                            date = date.AddHours(3);
                            break;
                        case "D":
                            date = date.AddHours(4);
                            break;
                        case "E":
                            date = date.AddHours(5);
                            break;
                        case "F":
                            date = date.AddHours(6);
                            break;
                        case "G":
                            date = date.AddHours(7);
                            break;
                        case "H":
                            date = date.AddHours(8);
                            break;
                        case "I":
                            date = date.AddHours(9);
                            break;
                        case "K":
                            date = date.AddHours(10);
                            break;
                        case "L":
                            date = date.AddHours(11);
                            break;
                        case "M":
                            date = date.AddHours(12);
                            break;
                        case "N":
                            date = date.AddHours(-1);
                            break;
                        case "O":
                            date = date.AddHours(-2);
                            break;
                        case "P":
                            date = date.AddHours(-3);
                            break;
                        case "Q":
                            date = date.AddHours(-4);
                            break;
                        case "R":
                            date = date.AddHours(-5);
                            break;
                        case "S":
                            date = date.AddHours(-6);
                            break;
                        case "T":
                            date = date.AddHours(-7);
                            break;
                        case "U":
                            date = date.AddHours(-8);
                            break;
                        case "V":
                            date = date.AddHours(-9);
                            break;
                        case "W":
                            date = date.AddHours(-10);
                            break;
                        case "X":
                            date = date.AddHours(-11);
                            break;
                        case "Y":
                            date = date.AddHours(-12);
                            break;
                        case "Z":
                        case "UT":
                        case "GMT":
                            break;
                        case "BST":
                            date = date.AddHours(1);
                            break;
                        case "EST":
                            date = date.AddHours(5);
                            break;
                        case "EDT":
                            date = date.AddHours(4);
                            break;
                        case "CST":
                            date = date.AddHours(6);
                            break;
                        case "CDT":
                            date = date.AddHours(5);
                            break;
                        case "MST":
                            date = date.AddHours(7);
                            break;
                        case "MDT":
                            date = date.AddHours(6);
                            break;
                        case "PST":
                            date = date.AddHours(8);
                            break;
                        case "PDT":
                            date = date.AddHours(7);
                            break;
                    }
                }
            }
            catch (Exception)
            {
            }

            return date;
        }
    }
}
