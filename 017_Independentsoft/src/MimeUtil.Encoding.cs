/*
 * Static helpers for MIME messages: splitting multipart bodies on boundary markers, resolving
 * charsets, encoding and decoding header words in quoted-printable or Base64 form, folding and
 * wrapping long lines, parsing mailbox lists and date strings, and normalizing line breaks. The
 * static constructor fills the shared token arrays and the Random instance before any member runs.
 * Header encoding runs through GroupWords and SplitWords, then HasNonAscii decides whether a group
 * is wrapped with EncodeQuotedPrintableWord or Base64. Header decoding runs DecodeHeader into
 * DecodeQuotedPrintableString or DecodeBase64String, which call DecodeQuotedPrintable and
 * DecodeBase64. MappedKeys and MappedValues form one lookup table, paired by index.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using Independentsoft.Email.Mime;

internal partial class MimeUtil
{
    /// <summary>
    /// One shared generator, created once in the static constructor. NextRandom and CreateUniqueId
    /// draw from it, so every id in the process comes from the same sequence.
    /// </summary>
    private static Random random;

    /// <summary>
    /// The bytes CR LF CR LF, the empty line that ends a MIME header block.
    /// </summary>
    internal static byte[] HeaderEnd;

    internal static readonly char[] LineBreakChars;

    internal static readonly char[] WhitespaceChars;

    internal static readonly char[] SpaceChars;

    /// <summary>
    /// Paired by position with MappedKeys: the value at index i belongs to the key at index i. Both
    /// arrays hold 27 entries, and their lengths and order must stay matched.
    /// </summary>
    internal static string[] MappedValues;

    internal static string[] MappedKeys;

    /// <summary>
    /// Runs once, before the first use of any static member, so every array below is filled before
    /// IsMappedKey, GetMappedValue or NextRandom can read it.
    /// </summary>
    static MimeUtil()
    {
        random = new Random();
        HeaderEnd = new byte[] { 13, 10, 13, 10 };
        LineBreakChars = new char[] { '\r', '\n' };
        WhitespaceChars = new char[] { ' ', '\t' };
        SpaceChars = new char[] { ' ' };

        MappedValues = new string[]
        {
            ch.hgy(19931), ch.hgy(19919), ch.hgy(19891), ch.hgy(19873), ch.hgy(19883), ch.hgy(19869),
            ch.hgy(19840), ch.hgy(19826), ch.hgy(19839), ch.hgy(19814), ch.hgy(19823), ch.hgy(19818),
            ch.hgy(19797), ch.hgy(19763), ch.hgy(19733), ch.hgy(19793), ch.hgy(19780), ch.hgy(19784),
            ch.hgy(19771), ch.hgy(19756), ch.hgy(19730), ch.hgy(19718), ch.hgy(19727), ch.hgy(20220),
            ch.hgy(20180), ch.hgy(20193), ch.hgy(20174)
        };

        // IsMappedKey and GetMappedValue compare these entries against a lowercased key, so an
        // entry containing upper-case letters can never match.
        MappedKeys = new string[]
        {
            ch.hgy(16520), ch.hgy(16508), ch.hgy(16480), ch.hgy(16443), ch.hgy(16429), ch.hgy(16407),
            ch.hgy(16410), ch.hgy(16884), ch.hgy(16881), ch.hgy(16436), ch.hgy(16445), ch.hgy(16440),
            ch.hgy(16888), ch.hgy(16868), ch.hgy(16876), ch.hgy(16862), ch.hgy(16833), ch.hgy(16821),
            ch.hgy(16470), ch.hgy(16479), ch.hgy(16448), ch.hgy(20479), ch.hgy(16873), ch.hgy(19513),
            ch.hgy(16824), ch.hgy(16786), ch.hgy(16773)
        };
    }

    /// <summary>
    /// Scans MappedKeys in order for the lowercased key. The match is exact and case-insensitive on
    /// the caller's side only. The index stops short of the array length exactly when a match was
    /// found. A null key throws on ToLower.
    /// </summary>
    internal static bool IsMappedKey(string key)
    {
        int index = 0;
        string lowerKey = key.ToLower();
        while (index < MappedKeys.Length && lowerKey != MappedKeys[index])
        {
            index++;
        }

        return index < MappedKeys.Length;
    }

    /// <summary>
    /// Uses the same scan as IsMappedKey. On a match it returns the value at the same index in
    /// MappedValues. Otherwise it returns the key unchanged, in its original casing, so callers can
    /// pass any key through safely.
    /// </summary>
    internal static string GetMappedValue(string key)
    {
        int index = 0;
        string lowerKey = key.ToLower();
        while (index < MappedKeys.Length && lowerKey != MappedKeys[index])
        {
            index++;
        }

        if (index < MappedKeys.Length)
        {
            return MappedValues[index];
        }

        return key;
    }

    /// <summary>
    /// The start marker is a fixed prefix plus the boundary, and the end marker is the start marker
    /// plus the same prefix again. Each part is the bytes between the end of one start marker and
    /// the beginning of the next, copied verbatim with any line-break bytes around them. If there
    /// is no start marker, or no end marker after it, the list is empty.
    /// </summary>
    internal static IList<byte[]> SplitMultipart(byte[] data, string boundary)
    {
        IList<byte[]> list = new List<byte[]>();
        string startText = ch.hgy(19483) + boundary;
        string endText = startText + ch.hgy(19483);
        byte[] endBytes = Encoding.UTF8.GetBytes(endText);
        byte[] startBytes = Encoding.UTF8.GetBytes(startText);
        int start = IndexOf(data, startBytes);
        if (start > -1)
        {
            // The end marker begins with the start-marker bytes, so the later search for the next
            // start marker also lands on the end marker. The loop relies on that to stop at next
            // == end.
            int end = IndexOf(data, endBytes, start + startBytes.Length);
            if (end > -1)
            {
                int next = IndexOf(data, startBytes, start + startBytes.Length);
                // The loop stops when no further marker exists (-1) or when two markers touch with
                // nothing between them. Example with a 5-byte marker: start = 0 and next = 20 give
                // a 15-byte part copied from index 5.
                while (next > start + startBytes.Length)
                {
                    byte[] part = new byte[next - start - startBytes.Length];
                    Array.Copy(data, start + startBytes.Length, part, 0, part.Length);
                    list.Add(part);
                    if (next == end)
                    {
                        break;
                    }

                    start = next;
                    next = IndexOf(data, startBytes, next + startBytes.Length);
                }
            }
        }

        return list;
    }

    /// <summary>
    /// Null or empty names give UTF-8. Otherwise the platform lookup runs first. On failure the
    /// name is rewritten by the first of four fixed patterns that matches, in the order shown, and
    /// looked up again. If that also fails, UTF-8 is kept without any exception reaching the
    /// caller.
    /// </summary>
    internal static Encoding GetEncoding(string name)
    {
        Encoding result = Encoding.UTF8;
        if (!string.IsNullOrEmpty(name))
        {
            try
            {
                result = Encoding.GetEncoding(name);
            }
            catch
            {
                if (name.ToLower().IndexOf(ch.hgy(20031)) > -1)
                {
                    name = ch.hgy(20004);
                }
                else if (name.ToLower().IndexOf(ch.hgy(20009)) > -1)
                {
                    name = ch.hgy(19990);
                }
                else if (name.ToLower().IndexOf(ch.hgy(19995)) > -1)
                {
                    name = name.Replace(ch.hgy(19971), ch.hgy(19976));
                }
                else if (name.ToLower().StartsWith(ch.hgy(19971)))
                {
                    name = name.Replace(ch.hgy(19971), ch.hgy(20470));
                }

                try
                {
                    result = Encoding.GetEncoding(name);
                }
                catch
                {
                }
            }
        }

        return result;
    }

    /// <summary>
    /// Returns true at the first UTF-16 code unit above 127. An empty string gives false, and value
    /// must not be null.
    /// </summary>
    internal static bool HasNonAscii(string value)
    {
        char[] array = value.ToCharArray();
        for (int i = 0; i < array.Length; i++)
        {
            if (array[i] > 127)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// When the lowercased transfer encoding equals one fixed token, the answer is false whatever
    /// the text holds. Otherwise the check is the same as HasNonAscii: any code unit above 127
    /// requires encoding.
    /// </summary>
    internal static bool RequiresEncoding(string transferEncoding, string value)
    {
        if (transferEncoding.ToLower() != ch.hgy(20479))
        {
            char[] array = value.ToCharArray();
            for (int i = 0; i < array.Length; i++)
            {
                if (array[i] > 127)
                {
                    return true;
                }
            }
        }

        return false;
    }

    /// <summary>
    /// GroupWords uses this test to keep a word that already looks encoded as its own group. The
    /// word must contain neither of the two tokens EncodeHeader treats as separators. It needs an
    /// opening token with a closing token at or after it. The first occurrence of a third token
    /// must lie between those two positions, inclusive.
    /// </summary>
    private static bool IsEncodedWord(string value)
    {
        if (value.IndexOf(ch.hgy(18524)) > -1)
        {
            return false;
        }

        if (value.IndexOf(ch.hgy(19695)) > -1)
        {
            return false;
        }

        int start = value.IndexOf(ch.hgy(19024));
        if (start == -1)
        {
            return false;
        }

        int end = value.IndexOf(ch.hgy(19026), start);
        if (end == -1)
        {
            return false;
        }

        int question = value.IndexOf(ch.hgy(18646));
        if (question == -1)
        {
            return false;
        }

        if (question < start)
        {
            return false;
        }

        if (question > end)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// If the charset cannot be resolved, it falls back to UTF-8 and replaces the charset label
    /// with a fixed name. That way the label written into each encoded word matches the bytes
    /// actually produced. Any HeaderEncoding other than QuotedPrintable or Binary yields the empty
    /// string.
    /// </summary>
    internal static string EncodeHeader(string value, string charset, HeaderEncoding headerEncoding)
    {
        Encoding encoding;
        try
        {
            encoding = Encoding.GetEncoding(charset);
        }
        catch
        {
            encoding = Encoding.UTF8;
            charset = ch.hgy(19667);
        }

        string text = "";
        if (headerEncoding == HeaderEncoding.QuotedPrintable)
        {
            // Groups stay under 68 characters, so an encoded word built from a group stays near
            // the usual header line limit. Only groups with a character above 127 are wrapped as
            // encoded words. Plain ASCII groups are emitted as they are.
            string[] words = GroupWords(value, 68);
            for (int i = 0; i < words.Length; i++)
            {
                string word = words[i];
                if (HasNonAscii(word))
                {
                    word = ch.hgy(19042) + charset + ch.hgy(19048) + GetHeaderEncodingString(headerEncoding) + ch.hgy(19048) + EncodeQuotedPrintableWord(word, encoding) + ch.hgy(19053);
                }

                // Before each group a separator token is inserted, unless the text so far already
                // ends in one of the two separator tokens. This avoids doubling the separator.
                if (text.EndsWith(ch.hgy(18524)) || text.EndsWith(ch.hgy(19695)))
                {
                    text += word;
                }
                else
                {
                    text = text + ch.hgy(18524) + word;
                }
            }
        }
        else if (headerEncoding == HeaderEncoding.Binary)
        {
            // Same grouping and joining as the quoted-printable branch, but the group's bytes in
            // the chosen charset are Base64-encoded as a whole.
            string[] words = GroupWords(value, 68);
            for (int i = 0; i < words.Length; i++)
            {
                string word = words[i];
                if (HasNonAscii(word))
                {
                    byte[] bytes = encoding.GetBytes(word);
                    string base64 = Convert.ToBase64String(bytes, 0, bytes.Length);
                    word = ch.hgy(19042) + charset + ch.hgy(19048) + GetHeaderEncodingString(headerEncoding) + ch.hgy(19048) + base64 + ch.hgy(19053);
                }

                if (text.EndsWith(ch.hgy(18524)) || text.EndsWith(ch.hgy(19695)))
                {
                    text += word;
                }
                else
                {
                    text = text + ch.hgy(18524) + word;
                }
            }
        }

        return text;
    }

    /// <summary>
    /// Round-tripping through GetBytes and GetChars first turns characters the charset cannot
    /// represent into whatever that encoding substitutes. Escaping then works on what will really
    /// be sent.
    /// </summary>
    internal static string EncodeQuotedPrintableWord(string value, Encoding encoding)
    {
        byte[] bytes = encoding.GetBytes(value);
        char[] chars = encoding.GetChars(bytes);
        StringBuilder stringBuilder = new StringBuilder(bytes.Length);
        for (int i = 0; i < chars.Length; i++)
        {
            int code = chars[i];
            // Passed through unchanged: printable ASCII 33 to 126 except 61, 63 and 95. Space,
            // control characters, 61, 63 and 127 fall to the last branch, and 95 is escaped
            // through the charset bytes.
            if ((code >= 33 && code <= 60) || code == 62 || (code >= 64 && code <= 94) || (code >= 96 && code <= 126))
            {
                stringBuilder.Append(chars[i]);
            }
            else if (code == 95 || code > 127)
            {
                // A non-ASCII character is escaped one byte at a time. A character that takes two
                // bytes in the charset produces two "=XX" groups; a surrogate pair is encoded as
                // one character.
                string text = chars[i].ToString();
                if (char.IsHighSurrogate(chars[i]) && i + 1 < chars.Length && char.IsLowSurrogate(chars[i + 1]))
                {
                    text += chars[++i];
                }

                byte[] charBytes = encoding.GetBytes(text);
                for (int j = 0; j < charBytes.Length; j++)
                {
                    // Each byte is formatted with a fixed format string. A one-character result
                    // gets a fixed pad prefix, and then the escape marker is prefixed, so every
                    // byte yields one escape group.
                    string hex = charBytes[j].ToString(ch.hgy(20448));
                    if (hex.Length == 1)
                    {
                        hex = ch.hgy(20450) + hex;
                    }

                    hex = ch.hgy(19462) + hex;
                    stringBuilder.Append(hex);
                }
            }
            else
            {
                // These characters are all ASCII, so the UTF-16 code itself is formatted in place
                // of charset bytes. Example: a space (32) becomes one escape group built from 32.
                string hex = code.ToString(ch.hgy(20448));
                if (hex.Length == 1)
                {
                    hex = ch.hgy(20450) + hex;
                }

                hex = ch.hgy(19462) + hex;
                stringBuilder.Append(hex);
            }
        }

        return stringBuilder.ToString();
    }

    /// <summary>
    /// Body-style variant: tab, space and printable ASCII except 61 pass through. CR and LF are
    /// escaped like other control characters, so input line breaks do not survive as real breaks.
    /// The result is one unwrapped string.
    /// </summary>
    internal static string EncodeQuotedPrintable(string value, Encoding encoding)
    {
        byte[] bytes = encoding.GetBytes(value);
        char[] chars = encoding.GetChars(bytes);
        StringBuilder stringBuilder = new StringBuilder(bytes.Length);
        for (int i = 0; i < chars.Length; i++)
        {
            int code = chars[i];
            if (code == 9 || code == 32 || (code >= 33 && code <= 126 && code != 61))
            {
                stringBuilder.Append(chars[i]);
            }
            else if (code > 127)
            {
                // Each UTF-16 code unit is encoded on its own here, with no surrogate-pair joining
                // as in EncodeQuotedPrintableWord.
                byte[] charBytes = encoding.GetBytes(chars[i].ToString());
                for (int j = 0; j < charBytes.Length; j++)
                {
                    string hex = charBytes[j].ToString(ch.hgy(20448));
                    if (hex.Length == 1)
                    {
                        hex = ch.hgy(20450) + hex;
                    }

                    hex = ch.hgy(19462) + hex;
                    stringBuilder.Append(hex);
                }
            }
            else
            {
                string hex = code.ToString(ch.hgy(20448));
                if (hex.Length == 1)
                {
                    hex = ch.hgy(20450) + hex;
                }

                hex = ch.hgy(19462) + hex;
                stringBuilder.Append(hex);
            }
        }

        return stringBuilder.ToString();
    }

    /// <summary>
    /// Returns the input untouched unless an opening token appears with a closing token after it.
    /// headerEncoding is passed by ref and ends up as the kind of the last word that was decoded.
    /// It keeps its incoming value when no word had a recognized type.
    /// </summary>
    internal static string DecodeHeader(string value, ref HeaderEncoding headerEncoding)
    {
        int start = value.IndexOf(ch.hgy(19042));
        if (start == -1)
        {
            return value;
        }

        int end = value.IndexOf(ch.hgy(19053), start);
        if (end == -1)
        {
            return value;
        }

        if (end < start)
        {
            return value;
        }

        // Eight fixed substrings are all rewritten to one common token before parsing. The
        // replacement order matters when one pattern could produce another.
        value = value.Replace(ch.hgy(20460), ch.hgy(20458));
        value = value.Replace(ch.hgy(20440), ch.hgy(20458));
        value = value.Replace(ch.hgy(20385), ch.hgy(20458));
        value = value.Replace(ch.hgy(20439), ch.hgy(20458));
        value = value.Replace(ch.hgy(20423), ch.hgy(20458));
        value = value.Replace(ch.hgy(20414), ch.hgy(20458));
        value = value.Replace(ch.hgy(20393), ch.hgy(20458));
        value = value.Replace(ch.hgy(20425), ch.hgy(20458));

        // Text before the first encoded word is copied as it is.
        string result = value.Substring(0, start);
        while (true)
        {
            // Offsets of start + 2 and end + 2 mean the code treats the opening and closing tokens
            // as two characters each. The charset runs from after the opening token to the first
            // separator. The type is the single character after it, and the payload runs from the
            // second separator to the closing token.
            int charsetEnd = value.IndexOf(ch.hgy(19048), start + 2);
            int typeEnd = value.IndexOf(ch.hgy(19048), charsetEnd + 1);
            if (charsetEnd > -1 && typeEnd > -1)
            {
                end = value.IndexOf(ch.hgy(19053), typeEnd + 1);
                if (end == -1)
                {
                    // When the closing token is missing, the payload runs up to two characters
                    // before the end of the value.
                    end = value.Length - 2;
                }

                string charset = value.Substring(start + 2, charsetEnd - start - 2);
                string type = value.Substring(charsetEnd + 1, 1);
                string text = value.Substring(typeEnd + 1, end - typeEnd - 1);
                // Two type tokens select quoted-printable and two select Base64. A word with any
                // other type letter adds nothing to the result.
                if (type == ch.hgy(19459) || type == ch.hgy(20381))
                {
                    headerEncoding = HeaderEncoding.QuotedPrintable;
                    Encoding encoding;
                    try
                    {
                        encoding = Encoding.GetEncoding(charset);
                    }
                    catch
                    {
                        encoding = Encoding.UTF8;
                    }

                    string decoded = DecodeQuotedPrintableString(text, encoding);
                    // After decoding, one fixed token inside the text is turned into the separator
                    // token.
                    decoded = decoded.Replace(ch.hgy(19693), ch.hgy(18524));
                    result += decoded;
                }
                else if (type == ch.hgy(19469) || type == ch.hgy(20383))
                {
                    headerEncoding = HeaderEncoding.Binary;
                    Encoding encoding;
                    try
                    {
                        encoding = Encoding.GetEncoding(charset);
                    }
                    catch
                    {
                        encoding = Encoding.UTF8;
                    }

                    string decoded = DecodeBase64String(text, encoding);
                    decoded = decoded.Replace(ch.hgy(19693), ch.hgy(18524));
                    result += decoded;
                }
            }

            int previousEnd = end;
            // Text between one encoded word's closing token and the next opening token is copied
            // verbatim. If no further opening token exists, the remaining tail is appended and
            // parsing ends.
            start = value.IndexOf(ch.hgy(19042), end + 2);
            if (start == -1)
            {
                result += value.Substring(end + 2, value.Length - end - 2);
                break;
            }

            end = value.IndexOf(ch.hgy(19053), start);
            result += value.Substring(previousEnd + 2, start - previousEnd - 2);
            if (end == -1)
            {
                break;
            }
        }

        return result;
    }

    /// <summary>
    /// SplitLines keeps each line's break token at its end. Lines under 76 characters are copied
    /// unchanged. Longer lines are rebuilt from SplitWords pieces, and a fixed fold token is
    /// appended after each segment.
    /// </summary>
    internal static string FoldLines(string value)
    {
        StringBuilder stringBuilder = new StringBuilder(value.Length);
        string[] lines = SplitLines(value);
        for (int i = 0; i < lines.Length; i++)
        {
            if (lines[i].Length < 76)
            {
                stringBuilder.Append(lines[i]);
            }
            else
            {
                string[] words = SplitWords(lines[i]);
                string line = "";
                for (int j = 0; j < words.Length; j++)
                {
                    // A segment is flushed when adding the next piece would reach 76. Example:
                    // pieces of 40, 30 and 10 characters give 70 (under 76, so they merge), then
                    // 80, which flushes the 70-character segment. A single piece of 76 or more
                    // stands alone as its own segment.
                    if (line.Length + words[j].Length >= 76)
                    {
                        if (line.Length > 0)
                        {
                            line += ch.hgy(19573);
                            stringBuilder.Append(line);
                            line = "";
                        }

                        line += words[j];
                    }
                    else
                    {
                        line += words[j];
                    }
                }

                if (line.Length > 0)
                {
                    line += ch.hgy(19573);
                    stringBuilder.Append(line);
                }
            }
        }

        return stringBuilder.ToString();
    }

    /// <summary>
    /// Hard-cuts the string into 76-character pieces, with a break token after each full piece and
    /// the remainder appended. The capacity and the step of 78 treat the break token as two
    /// characters.
    /// </summary>
    internal static string WrapLines(string value)
    {
        int length = value.Length;
        int lineCount = value.Length / 76;
        int capacity = length + lineCount * 2;
        StringBuilder stringBuilder = new StringBuilder(capacity);
        int limit = 76;
        int position = 0;
        // Trace for length 160: capacity 164, and limit 76 then 154 are both under 165. That gives
        // two pieces ending at position 152, then limit 232 stops the loop and the 8-character
        // rest is appended, for 164 characters. A length of exactly 152 ends with a break token
        // and an empty rest.
        while (limit < capacity + 1)
        {
            string line = value.Substring(position, 76);
            stringBuilder.Append(line + ch.hgy(18725));
            limit += 78;
            position += 76;
        }

        string rest = value.Substring(position);
        stringBuilder.Append(rest);
        return stringBuilder.ToString();
    }

    internal static string DecodeBase64String(string value, Encoding encoding)
    {
        byte[] array = DecodeBase64(value);
        return encoding.GetString(array, 0, array.Length);
    }

    /// <summary>
    /// Null or empty input gives an empty array. The break token is removed and trailing dots are
    /// trimmed before decoding.
    /// </summary>
    internal static byte[] DecodeBase64(string value)
    {
        if (value == null || value.Length == 0)
        {
            return new byte[0];
        }

        value = value.Replace(ch.hgy(18725), string.Empty);
        value = value.TrimEnd(new char[] { '.' });
        byte[] array = new byte[0];
        try
        {
            array = Convert.FromBase64String(value);
        }
        catch
        {
            // After a failed decode, one padding step is added based on the current last
            // character, and a separator token is stripped. The second attempt below always runs.
            // If it fails too, the empty array is returned and no exception escapes.
            if (!value.EndsWith(ch.hgy(20377)))
            {
                if (value.EndsWith(ch.hgy(19462)))
                {
                    value += ch.hgy(19462);
                }
                else
                {
                    value += ch.hgy(20377);
                }
            }

            value = value.Replace(ch.hgy(18524), string.Empty);
        }

        try
        {
            array = Convert.FromBase64String(value);
        }
        catch
        {
        }

        return array;
    }

    /// <summary>
    /// Like DecodeBase64, but the break token is not removed first, and the retry happens only when
    /// the first decode fails.
    /// </summary>
    internal static byte[] DecodeBase64Text(string value)
    {
        if (value == null || value.Length == 0)
        {
            return new byte[0];
        }

        value = value.TrimEnd(new char[] { '.' });
        byte[] array = new byte[0];
        try
        {
            array = Convert.FromBase64String(value);
        }
        catch
        {
            if (!value.EndsWith(ch.hgy(20377)))
            {
                if (value.EndsWith(ch.hgy(19462)))
                {
                    value += ch.hgy(19462);
                }
                else
                {
                    value += ch.hgy(20377);
                }
            }

            value = value.Replace(ch.hgy(18524), string.Empty);
            try
            {
                array = Convert.FromBase64String(value);
            }
            catch
            {
            }
        }

        return array;
    }

    internal static string DecodeQuotedPrintableString(string value, Encoding encoding)
    {
        // An OverflowException returns the undecoded input. Any other failure is rethrown as
        // MessageFormatException, carrying the same message and the original exception as inner.
        try
        {
            byte[] array = DecodeQuotedPrintable(value);
            return encoding.GetString(array, 0, array.Length);
        }
        catch (OverflowException)
        {
            return value;
        }
        catch (Exception ex)
        {
            throw new MessageFormatException(ex.Message, ex);
        }
    }

    internal static byte[] DecodeQuotedPrintable(string value)
    {
        // Three fixed substrings are normalized first. The third is deleted outright.
        value = value.Replace(ch.hgy(19581), ch.hgy(19695));
        value = value.Replace(ch.hgy(19569), ch.hgy(18524));
        value = value.Replace(ch.hgy(19573), "");
        byte[] bytes = Encoding.UTF8.GetBytes(value);
        // Each output byte consumes at least one input byte, so a buffer of the input length never
        // overflows. It is trimmed to count at the end.
        byte[] buffer = new byte[bytes.Length];
        int count = 0;
        int lineStart = 0;
        for (int i = 0; i < bytes.Length; i++)
        {
            // A CR never ends a line on its own. Only LF or the last byte does, and the CR stays
            // inside the copied line bytes.
            if (bytes[i] == 13)
            {
                continue;
            }

            int lineEnd;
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
            // A lineEnd of 1 (a one-byte input, or an LF at index 0) takes the else branch. That
            // branch takes everything from lineStart to the end of the buffer as the line.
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
                byte b = line[j];
                // Bytes above 126 are dropped. Raw non-ASCII text, which arrives as multi-byte
                // UTF-8, therefore disappears from the output.
                if (b > 126)
                {
                    continue;
                }

                if (b != 61)
                {
                    buffer[count++] = b;
                    continue;
                }

                // An escape byte with fewer than two bytes after it on the line is dropped, and no
                // byte is written.
                if (j >= line.Length - 2)
                {
                    continue;
                }

                char first = (char)line[j + 1];
                char second = (char)line[j + 2];
                bool firstDigitOrUpper = (first >= '0' && first <= '9') || (first >= 'A' && first <= 'F');
                bool firstLower = first >= 'a' && first <= 'f';
                bool secondDigit = second >= '0' && second <= '9';
                bool secondLetter = (second >= 'A' && second <= 'F') || (second >= 'a' && second <= 'f');
                // When the pair passes this test it is parsed as hexadecimal and both characters
                // are skipped. Example: 3 and D give byte.Parse of 3D in hex, which is 61. A pair
                // that fails the test drops the escape byte, and the two characters are then
                // processed as ordinary bytes. A parse failure writes nothing.
                if (firstDigitOrUpper || secondLetter || (firstLower && secondDigit))
                {
                    string hex = Convert.ToString(first) + second.ToString();
                    try
                    {
                        byte decoded = byte.Parse(hex, NumberStyles.HexNumber);
                        buffer[count++] = decoded;
                    }
                    catch
                    {
                    }

                    j += 2;
                }
            }
        }

        byte[] result = new byte[count];
        Array.Copy(buffer, 0, result, 0, count);
        return result;
    }

    /// <summary>
    /// Splits at whichever of two separator tokens comes first in the remaining text. Each piece
    /// before a separator becomes a Mailbox, and the remainder is always added last, so empty input
    /// still yields one Mailbox. Cutting at split + 1 treats separators as one character.
    /// </summary>
    internal static IList<Mailbox> ParseMailboxes(string value)
    {
        IList<Mailbox> list = new List<Mailbox>();
        int first = value.IndexOf(ch.hgy(19502));
        int second = value.IndexOf(ch.hgy(18565));
        while (true)
        {
            int split = first;
            if ((first == -1 && second > -1) || (first > -1 && second > -1 && second < first))
            {
                split = second;
            }

            if (split <= -1)
            {
                break;
            }

            // A separator lying between the first pair of quote tokens is skipped, and the search
            // resumes after the closing quote. With no quote, both positions are -1 and the test
            // is false.
            int quoteStart = value.IndexOf(ch.hgy(18644));
            int quoteEnd = value.IndexOf(ch.hgy(18644), quoteStart + 1);
            if (quoteStart < split && split < quoteEnd)
            {
                first = value.IndexOf(ch.hgy(19502), quoteEnd + 1);
                second = value.IndexOf(ch.hgy(18565), quoteEnd + 1);
            }
            else
            {
                string text = value.Substring(0, split);
                value = value.Substring(split + 1);
                list.Add(new Mailbox(text));
                first = value.IndexOf(ch.hgy(19502));
                second = value.IndexOf(ch.hgy(18565));
            }
        }

        list.Add(new Mailbox(value));
        return list;
    }

    /// <summary>
    /// Cuts after every break token (treated as two characters) and keeps the token at the end of
    /// its line. The final remainder is always added, so input ending in a break yields a trailing
    /// empty line.
    /// </summary>
    private static string[] SplitLines(string value)
    {
        IList<string> list = new List<string>();
        int end = value.IndexOf(ch.hgy(18725));
        int start = 0;
        while (end > -1)
        {
            string line = value.Substring(start, end + 2 - start);
            start = end + 2;
            list.Add(line);
            end = value.IndexOf(ch.hgy(18725), start);
        }

        list.Add(value.Substring(start));
        string[] array = new string[list.Count];
        for (int i = 0; i < list.Count; i++)
        {
            array[i] = list[i];
        }

        return array;
    }

    /// <summary>
    /// Pieces from SplitWords are concatenated while the group stays under maxLength. Otherwise the
    /// group is flushed and a new one starts. A word IsEncodedWord accepts flushes the current
    /// group and becomes a group by itself, so it is never merged or split again.
    /// </summary>
    private static string[] GroupWords(string value, int maxLength)
    {
        string line = "";
        IList<string> list = new List<string>();
        string[] words = SplitWords(value);
        for (int i = 0; i < words.Length; i++)
        {
            if (IsEncodedWord(words[i]))
            {
                if (line.Length > 0)
                {
                    list.Add(line);
                    line = "";
                }

                list.Add(words[i]);
            }
            else if (line.Length + words[i].Length < maxLength)
            {
                line += words[i];
            }
            else
            {
                if (line.Length > 0)
                {
                    list.Add(line);
                    line = "";
                }

                line += words[i];
            }
        }

        if (line.Length > 0)
        {
            list.Add(line);
        }

        string[] array = new string[list.Count];
        for (int i = 0; i < list.Count; i++)
        {
            array[i] = list[i];
        }

        return array;
    }

    /// <summary>
    /// Returns the value untouched when it already fits. Otherwise it groups pieces as GroupWords
    /// does, without the encoded-word test. Example with maxLength 10 on three 4-letter words:
    /// "aaaa bbbb" reaches 9, and adding the space would make 10, so the flush happens there. The
    /// result is "aaaa bbbb", a fixed token, then " cccc".
    /// </summary>
    internal static string WrapWords(string value, int maxLength)
    {
        if (value.Length <= maxLength)
        {
            return value;
        }

        IList<string> list = new List<string>();
        string[] words = SplitWords(value);
        string line = "";
        for (int i = 0; i < words.Length; i++)
        {
            if (line.Length + words[i].Length < maxLength)
            {
                line += words[i];
            }
            else
            {
                if (line.Length > 0)
                {
                    list.Add(line);
                    line = "";
                }

                line += words[i];
            }
        }

        if (line.Length > 0)
        {
            list.Add(line);
        }

        string result = "";
        for (int i = 0; i < list.Count; i++)
        {
            result += list[i];
            if (i < list.Count - 1)
            {
                result += ch.hgy(20356);
            }
        }

        return result;
    }

    /// <summary>
    /// Inputs longer than 2,097,152 characters come back as a single piece. Otherwise every space
    /// or tab becomes a one-character piece of its own, and runs of other characters form the
    /// pieces between them. Example: "a  b" gives "a", " ", " ", "b", and joining all pieces
    /// rebuilds the input exactly.
    /// </summary>
    private static string[] SplitWords(string value)
    {
        if (value.Length > 2097152)
        {
            return new string[] { value };
        }

        IList<string> list = new List<string>();
        char[] chars = value.ToCharArray();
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
            else if (i == 0)
            {
                word.Append(chars[i]);
            }
            else if (chars[i - 1] == ' ' || chars[i - 1] == '\t')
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

        string[] array = new string[list.Count];
        for (int i = 0; i < list.Count; i++)
        {
            array[i] = list[i];
        }

        return array;
    }

    internal static int IndexOf(byte[] data, byte[] pattern)
    {
        return IndexOf(data, pattern, 0);
    }

    /// <summary>
    /// Naive byte search that returns the first match at or after startIndex, or -1. The loop bound
    /// prevents reads past the end. An empty pattern never sets flag, so it returns -1.
    /// </summary>
    internal static int IndexOf(byte[] data, byte[] pattern, int startIndex)
    {
        while (startIndex <= data.Length - pattern.Length)
        {
            bool flag = false;
            for (int i = 0; i < pattern.Length; i++)
            {
                if (data[startIndex + i] != pattern[i])
                {
                    flag = false;
                    break;
                }

                flag = true;
            }

            if (flag)
            {
                return startIndex;
            }

            startIndex++;
        }

        return -1;
    }

    /// <summary>
    /// Two fixed tokens are each replaced by the separator token, first the one, then the other.
    /// </summary>
    internal static string Unfold(string value)
    {
        string result = value.Replace(ch.hgy(20356), ch.hgy(18524));
        result = result.Replace(ch.hgy(20352), ch.hgy(18524));
        return result;
    }

    /// <summary>
    /// Five fixed substitutions are applied in sequence, each to the output of the previous one, so
    /// their order is part of the result. Null gives null.
    /// </summary>
    internal static string EscapeXml(string value)
    {
        if (value == null)
        {
            return null;
        }

        string result = value.Replace(ch.hgy(18585), ch.hgy(20364));
        result = result.Replace(ch.hgy(19024), ch.hgy(20327));
        result = result.Replace(ch.hgy(19026), ch.hgy(20362));
        result = result.Replace(ch.hgy(20350), ch.hgy(20344));
        result = result.Replace(ch.hgy(18644), ch.hgy(20343));
        return result;
    }

    /// <summary>
    /// Applies the reverse of each EscapeXml pair, in the same order as EscapeXml.
    /// </summary>
    internal static string UnescapeXml(string value)
    {
        if (value == null)
        {
            return null;
        }

        string result = value.Replace(ch.hgy(20364), ch.hgy(18585));
        result = result.Replace(ch.hgy(20327), ch.hgy(19024));
        result = result.Replace(ch.hgy(20362), ch.hgy(19026));
        result = result.Replace(ch.hgy(20344), ch.hgy(20350));
        result = result.Replace(ch.hgy(20343), ch.hgy(18644));
        return result;
    }

    /// <summary>
    /// A bare LF or a bare CR becomes CR LF, and an existing CR LF is copied once because the CR
    /// branch consumes the following LF. A CR as the last byte also becomes CR LF.
    /// </summary>
    internal static byte[] NormalizeLineBreaks(byte[] data)
    {
        MemoryStream memoryStream = new MemoryStream();
        for (int i = 0; i < data.Length; i++)
        {
            byte b = data[i];
            if (b == 10)
            {
                if (i != 0 && data[i - 1] == 13)
                {
                    memoryStream.WriteByte(10);
                }
                else
                {
                    memoryStream.WriteByte(13);
                    memoryStream.WriteByte(10);
                }
            }
            else if (b == 13)
            {
                if (i == data.Length - 1)
                {
                    memoryStream.WriteByte(13);
                    memoryStream.WriteByte(10);
                }
                else if (data[i + 1] == 10)
                {
                    memoryStream.WriteByte(13);
                    memoryStream.WriteByte(data[i + 1]);
                    i++;
                }
                else
                {
                    memoryStream.WriteByte(13);
                    memoryStream.WriteByte(10);
                }
            }
            else
            {
                memoryStream.WriteByte(b);
            }
        }

        // Any output of exactly two bytes gets CR LF appended. Example: input of a single LF
        // becomes CR LF CR LF, and input "ab" becomes "ab" plus CR LF.
        if (memoryStream.Length == 2L)
        {
            memoryStream.WriteByte(13);
            memoryStream.WriteByte(10);
        }

        return memoryStream.ToArray();
    }

    internal static byte[] RemoveLineBreaks(byte[] data)
    {
        MemoryStream memoryStream = new MemoryStream(data.Length);
        int i = 0;
        // Stopping one byte short lets the CR LF check read data[i + 1] without going past the
        // end. Empty input never enters the loop, and the tail check below then fails.
        for (; i < data.Length - 1; i++)
        {
            // A CRLF pair is skipped as a whole, a bare CR or LF on its own.
            if (data[i] == 13 && data[i + 1] == 10)
            {
                i++;
                continue;
            }

            if (data[i] == 13 || data[i] == 10)
            {
                continue;
            }

            memoryStream.WriteByte(data[i]);
        }

        // The last byte is added when the loop did not consume it and it is not CR or LF.
        if (i == data.Length - 1 && data[i] != 13 && data[i] != 10)
        {
            memoryStream.WriteByte(data[i]);
        }

        return memoryStream.ToArray();
    }

    /// <summary>
    /// Three random numbers joined by a fixed token. The only variation between ids comes from the
    /// shared generator.
    /// </summary>
    internal static string CreateUniqueId()
    {
        object[] parts = new object[5];
        parts[0] = NextRandom();
        parts[1] = ch.hgy(20332);
        parts[2] = NextRandom();
        parts[3] = ch.hgy(20332);
        parts[4] = NextRandom();
        return string.Concat(parts);
    }

    internal static int NextRandom()
    {
        // Next(int.MaxValue) returns a value from 0 to int.MaxValue - 1, never negative.
        return random.Next(int.MaxValue);
    }

    /// <summary>
    /// The result starts as DateTime.Now, and every exception is swallowed. A failure before the
    /// date is parsed returns the current time. A failure after it, such as a day-name mismatch,
    /// returns the parsed date with no zone adjustment. Four fixed regex substitutions clean the
    /// text first.
    /// </summary>
    internal static DateTime ParseDate(string value)
    {
        DateTime result = DateTime.Now;
        string text = Regex.Replace(value, ch.hgy(20334), "");
        text = Regex.Replace(text, ch.hgy(20293), ch.hgy(18524));
        text = Regex.Replace(text, ch.hgy(20307), "");
        text = Regex.Replace(text, ch.hgy(20312), "");
        // Only the first comma splits, so text before it is taken as the day name and the rest is
        // kept intact.
        string[] array = text.Split(new char[] { ',' }, 2);
        string dayName;
        if (array.Length == 2)
        {
            dayName = array[0];
            text = array[1];
        }
        else
        {
            dayName = "";
        }

        try
        {
            // The zone is the last space-separated token. The date part ends just before that
            // space.
            int index = text.LastIndexOf(ch.hgy(18524));
            if (index < 1)
            {
                throw new FormatException(ch.hgy(20289));
            }

            string datePart = text.Substring(0, index);
            string zone = text.Substring(index + 1);
            // Convert.ToDateTime uses the current culture, so the accepted date layouts depend on
            // the machine's settings.
            result = Convert.ToDateTime(datePart);
            // The day name must equal one fixed string per weekday exactly, with no trimming or
            // case folding at this point. A mismatch throws, leaving result as the parsed date.
            if (dayName != string.Empty)
            {
                if (result.DayOfWeek == DayOfWeek.Friday && dayName != ch.hgy(20285))
                {
                    throw new FormatException(ch.hgy(20241));
                }

                if (result.DayOfWeek == DayOfWeek.Monday && dayName != ch.hgy(20281))
                {
                    throw new FormatException(ch.hgy(20241));
                }

                if (result.DayOfWeek == DayOfWeek.Saturday && dayName != ch.hgy(20261))
                {
                    throw new FormatException(ch.hgy(20241));
                }

                if (result.DayOfWeek == DayOfWeek.Sunday && dayName != ch.hgy(20257))
                {
                    throw new FormatException(ch.hgy(20241));
                }

                if (result.DayOfWeek == DayOfWeek.Thursday && dayName != ch.hgy(20269))
                {
                    throw new FormatException(ch.hgy(20241));
                }

                if (result.DayOfWeek == DayOfWeek.Tuesday && dayName != ch.hgy(20265))
                {
                    throw new FormatException(ch.hgy(20241));
                }

                if (result.DayOfWeek == DayOfWeek.Wednesday && dayName != ch.hgy(20245))
                {
                    throw new FormatException(ch.hgy(20241));
                }
            }

            // For a zone matching the pattern, chars 1-2 are hours, chars 3-4 are minutes and char
            // 0 is the sign. Example: sign 1 with 05 and 30 shifts the result by +5 h and +30 min.
            // One sign token adds and the other subtracts. Any other sign throws after result was
            // set.
            if (Regex.IsMatch(zone, ch.hgy(20237)))
            {
                string hours = zone.Substring(1, 2);
                string minutes = zone.Substring(3, 2);
                int sign;
                if (zone.Substring(0, 1) == ch.hgy(18567))
                {
                    sign = 1;
                }
                else if (zone.Substring(0, 1) == ch.hgy(20332))
                {
                    sign = -1;
                }
                else
                {
                    throw new FormatException(ch.hgy(16615));
                }

                // The offset is applied in hours and minutes separately, both with the same sign.
                // Named zone tokens below shift by fixed whole hours. An unrecognized zone leaves
                // the parsed value unshifted.
                result = result.AddHours(sign * Convert.ToInt32(hours));
                result = result.AddMinutes(sign * Convert.ToInt32(minutes));
            }
            else if (zone == ch.hgy(18706)) result = result.AddHours(1d);
            else if (zone == ch.hgy(19469)) result = result.AddHours(2d);
            else if (zone == ch.hgy(16595)) result = result.AddHours(3d);
            else if (zone == ch.hgy(16605)) result = result.AddHours(4d);
            else if (zone == ch.hgy(16607)) result = result.AddHours(5d);
            else if (zone == ch.hgy(16601)) result = result.AddHours(6d);
            else if (zone == ch.hgy(16603)) result = result.AddHours(7d);
            else if (zone == ch.hgy(16581)) result = result.AddHours(8d);
            else if (zone == ch.hgy(16583)) result = result.AddHours(9d);
            else if (zone == ch.hgy(16577)) result = result.AddHours(10d);
            else if (zone == ch.hgy(16579)) result = result.AddHours(11d);
            else if (zone == ch.hgy(16589)) result = result.AddHours(12d);
            else if (zone == ch.hgy(16591)) result = result.AddHours(-1d);
            else if (zone == ch.hgy(16585)) result = result.AddHours(-2d);
            else if (zone == ch.hgy(16587)) result = result.AddHours(-3d);
            else if (zone == ch.hgy(19459)) result = result.AddHours(-4d);
            else if (zone == ch.hgy(16565)) result = result.AddHours(-5d);
            else if (zone == ch.hgy(16567)) result = result.AddHours(-6d);
            else if (zone == ch.hgy(16561)) result = result.AddHours(-7d);
            else if (zone == ch.hgy(16563)) result = result.AddHours(-8d);
            else if (zone == ch.hgy(16573)) result = result.AddHours(-9d);
            else if (zone == ch.hgy(16575)) result = result.AddHours(-10d);
            else if (zone == ch.hgy(20448)) result = result.AddHours(-11d);
            else if (zone == ch.hgy(16569)) result = result.AddHours(-12d);
            else if (zone == ch.hgy(16556)) result = result.AddHours(1d);
            else if (zone == ch.hgy(16552)) result = result.AddHours(5d);
            else if (zone == ch.hgy(16532)) result = result.AddHours(4d);
            else if (zone == ch.hgy(16528)) result = result.AddHours(6d);
            else if (zone == ch.hgy(16540)) result = result.AddHours(5d);
            else if (zone == ch.hgy(16536)) result = result.AddHours(7d);
            else if (zone == ch.hgy(16516)) result = result.AddHours(6d);
            else if (zone == ch.hgy(16512)) result = result.AddHours(8d);
            else if (zone == ch.hgy(16524)) result = result.AddHours(7d);
        }
        catch (Exception)
        {
        }

        return result;
    }
}
