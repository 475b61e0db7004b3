/*
 * Static helpers for MIME message handling. They look up and fall back on charset names, split a
 * body at multipart boundaries, and encode header words and body text as quoted-printable or
 * Base64 and decode them again. They also fold and wrap long lines, parse address lists and dates,
 * and fix line endings. Most string constants come from StringTable.aap, so behaviour depends on
 * those table entries, and the static constructor fills the paired charset arrays and the zone
 * table before any method runs. Header encoding chunks text through GroupWords and
 * SplitAtWhitespace, while several decoders return a fallback value on bad input instead of
 * throwing.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

using Independentsoft.Email.Mime;

internal class MimeUtilities
{
    /// <summary>
    /// Created once when the class initializes, so every boundary from GenerateBoundary and every
    /// NextRandomInt call draws from this one sequence.
    /// </summary>
    private static Random random = new Random();

    /// <summary>
    /// The bytes CR LF CR LF, the blank line that ends a header block, in a form IndexOfSequence
    /// can search for.
    /// </summary>
    internal static byte[] HeaderTerminator = {13, 10, 13, 10};

    internal static readonly char[] NewLineChars = {'\r', '\n'};
    internal static readonly char[] WhitespaceChars = {' ', '\t'};
    internal static readonly char[] SpaceChars = {' '};

    /// <summary>
    /// Paired with CharsetNames by index: entry i is what NormalizeCharset returns for a name
    /// matching CharsetNames[i], so both arrays must keep the same length and order.
    /// </summary>
    internal static string[] CharsetReplacements = new string[27];
    /// <summary>
    /// These keys are compared against a lowercased input, so only entries written in lower case
    /// can ever match.
    /// </summary>
    internal static string[] CharsetNames = new string[27];

    /// <summary>
    /// Maps a zone name to a whole-hour count that ParseDate adds to the parsed time. The
    /// constructor adds 36 entries, and Dictionary.Add throws on a repeated key, which would make
    /// the type initializer fail.
    /// </summary>
    private static Dictionary<string, int> timeZoneOffsets = new Dictionary<string, int>(36);

    /// <summary>
    /// Runs once before the class is first used; indexes 0 to 26 fill every slot of both 27-element
    /// arrays.
    /// </summary>
    static MimeUtilities()
    {
        CharsetReplacements[0] = StringTable.aap(36082);
        CharsetReplacements[1] = StringTable.aap(36046);
        CharsetReplacements[2] = StringTable.aap(36058);
        CharsetReplacements[3] = StringTable.aap(36008);
        CharsetReplacements[4] = StringTable.aap(36002);
        CharsetReplacements[5] = StringTable.aap(36028);
        CharsetReplacements[6] = StringTable.aap(36023);
        CharsetReplacements[7] = StringTable.aap(35993);
        CharsetReplacements[8] = StringTable.aap(35998);
        CharsetReplacements[9] = StringTable.aap(35989);
        CharsetReplacements[10] = StringTable.aap(36718);
        CharsetReplacements[11] = StringTable.aap(36705);
        CharsetReplacements[12] = StringTable.aap(36708);
        CharsetReplacements[13] = StringTable.aap(36698);
        CharsetReplacements[14] = StringTable.aap(36644);
        CharsetReplacements[15] = StringTable.aap(36728);
        CharsetReplacements[16] = StringTable.aap(36723);
        CharsetReplacements[17] = StringTable.aap(36687);
        CharsetReplacements[18] = StringTable.aap(36690);
        CharsetReplacements[19] = StringTable.aap(36651);
        CharsetReplacements[20] = StringTable.aap(36665);
        CharsetReplacements[21] = StringTable.aap(36661);
        CharsetReplacements[22] = StringTable.aap(36622);
        CharsetReplacements[23] = StringTable.aap(36635);
        CharsetReplacements[24] = StringTable.aap(36835);
        CharsetReplacements[25] = StringTable.aap(36840);
        CharsetReplacements[26] = StringTable.aap(36813);

        CharsetNames[0] = StringTable.aap(34894);
        CharsetNames[1] = StringTable.aap(34906);
        CharsetNames[2] = StringTable.aap(34902);
        CharsetNames[3] = StringTable.aap(34852);
        CharsetNames[4] = StringTable.aap(34878);
        CharsetNames[5] = StringTable.aap(34824);
        CharsetNames[6] = StringTable.aap(35217);
        CharsetNames[7] = StringTable.aap(34915);
        CharsetNames[8] = StringTable.aap(34936);
        CharsetNames[9] = StringTable.aap(34943);
        CharsetNames[10] = StringTable.aap(34888);
        CharsetNames[11] = StringTable.aap(34891);
        CharsetNames[12] = StringTable.aap(35033);
        CharsetNames[13] = StringTable.aap(35037);
        CharsetNames[14] = StringTable.aap(35029);
        CharsetNames[15] = StringTable.aap(34986);
        CharsetNames[16] = StringTable.aap(34981);
        CharsetNames[17] = StringTable.aap(34993);
        CharsetNames[18] = StringTable.aap(34956);
        CharsetNames[19] = StringTable.aap(34949);
        CharsetNames[20] = StringTable.aap(34974);
        CharsetNames[21] = StringTable.aap(36368);
        CharsetNames[22] = StringTable.aap(34819);
        CharsetNames[23] = StringTable.aap(35933);
        CharsetNames[24] = StringTable.aap(34832);
        CharsetNames[25] = StringTable.aap(35066);
        CharsetNames[26] = StringTable.aap(35061);

        // Lookups later use the dictionary's default comparer, so zone names are matched
        // case-sensitively.
        timeZoneOffsets.Add(StringTable.aap(35274), 1);
        timeZoneOffsets.Add(StringTable.aap(35852), 2);
        timeZoneOffsets.Add(StringTable.aap(35276), 3);
        timeZoneOffsets.Add(StringTable.aap(35278), 4);
        timeZoneOffsets.Add(StringTable.aap(35264), 5);
        timeZoneOffsets.Add(StringTable.aap(35266), 6);
        timeZoneOffsets.Add(StringTable.aap(35268), 7);
        timeZoneOffsets.Add(StringTable.aap(35270), 8);
        timeZoneOffsets.Add(StringTable.aap(35288), 9);
        timeZoneOffsets.Add(StringTable.aap(35290), 10);
        timeZoneOffsets.Add(StringTable.aap(35292), 11);
        timeZoneOffsets.Add(StringTable.aap(35294), 12);
        timeZoneOffsets.Add(StringTable.aap(35280), -1);
        timeZoneOffsets.Add(StringTable.aap(35282), -2);
        timeZoneOffsets.Add(StringTable.aap(35284), -3);
        timeZoneOffsets.Add(StringTable.aap(35850), -4);
        timeZoneOffsets.Add(StringTable.aap(35286), -5);
        timeZoneOffsets.Add(StringTable.aap(35240), -6);
        timeZoneOffsets.Add(StringTable.aap(35242), -7);
        timeZoneOffsets.Add(StringTable.aap(35244), -8);
        timeZoneOffsets.Add(StringTable.aap(35246), -9);
        timeZoneOffsets.Add(StringTable.aap(35232), -10);
        timeZoneOffsets.Add(StringTable.aap(36577), -11);
        timeZoneOffsets.Add(StringTable.aap(35234), -12);
        timeZoneOffsets.Add(StringTable.aap(35236), 0);
        timeZoneOffsets.Add(StringTable.aap(35238), 0);
        timeZoneOffsets.Add(StringTable.aap(35257), 0);
        timeZoneOffsets.Add(StringTable.aap(35261), 1);
        timeZoneOffsets.Add(StringTable.aap(35249), 5);
        timeZoneOffsets.Add(StringTable.aap(35253), 4);
        timeZoneOffsets.Add(StringTable.aap(35209), 6);
        timeZoneOffsets.Add(StringTable.aap(35213), 5);
        timeZoneOffsets.Add(StringTable.aap(35201), 7);
        timeZoneOffsets.Add(StringTable.aap(35205), 6);
        timeZoneOffsets.Add(StringTable.aap(35225), 8);
        timeZoneOffsets.Add(StringTable.aap(35229), 7);
    }

    /// <summary>
    /// Lowercases the input and scans CharsetNames in order; a null item throws from ToLower.
    /// </summary>
    internal static bool IsKnownCharset(string item)
    {
        string tmp=item.ToLower();

        for (int i = 0; i < CharsetNames.Length; i++)
        {
            if (tmp == CharsetNames[i])
            {
                return true;
            }
        }

        return false;
    }


    /// <summary>
    /// Uses the same lookup as IsKnownCharset, but returns the paired CharsetReplacements entry on
    /// a match and the original, not lowercased, string otherwise.
    /// </summary>
    internal static string NormalizeCharset(string item)
    {
        string tmp = item.ToLower();

        for (int i = 0; i < CharsetNames.Length; i++)
        {
            if (tmp == CharsetNames[i])
            {
                return CharsetReplacements[i];
            }
        }

        return item;
    }

    /// <summary>
    /// Splits a multipart body into the raw byte ranges between delimiters. The delimiter is a
    /// table prefix followed by the boundary, and the closing delimiter repeats that prefix after
    /// it, so the closing delimiter also begins with the plain one.
    /// </summary>
    internal static IList<byte[]> SplitByBoundary(byte[] array, string boundary)
    {
        IList<byte[]> list = new List<byte[]>();

        string delimiter = StringTable.aap(35890) + boundary;
        string closeDelimiter = delimiter + StringTable.aap(35890);

        byte[] boundaryBytes = Encoding.UTF8.GetBytes(delimiter);
        byte[] closeBoundaryBytes = Encoding.UTF8.GetBytes(closeDelimiter);

        // If there is no opening delimiter, or no closing delimiter after it, the result is an
        // empty list, so a truncated body yields no parts at all.
        int index = IndexOfSequence(array, boundaryBytes);

        if (index <= -1)
        {
            return list;
        }

        int closeIndex = IndexOfSequenceFrom(array, closeBoundaryBytes, index + boundaryBytes.Length);

        if (closeIndex <= -1)
        {
            return list;
        }

        // Because the closing delimiter starts with the plain delimiter, this search lands on the
        // closing one when no other delimiter comes first, and endIndex == closeIndex then marks
        // the last part.
        int endIndex = IndexOfSequenceFrom(array, boundaryBytes, index + boundaryBytes.Length);

        // Each part runs from just after one delimiter to the start of the next, with no trimming,
        // so line-break bytes around delimiters stay in the part. Example: a 6-byte delimiter at 0
        // and the next at 20 give a 14-byte part copied from bytes 6 to 19. The loop also ends
        // when no further delimiter is found or when two delimiters touch.
        while (endIndex > index + boundaryBytes.Length)
        {
            byte[] temp = new byte[endIndex - index - boundaryBytes.Length];
            Array.Copy(array, index + boundaryBytes.Length, temp, 0, temp.Length);

            list.Add(temp);

            if (endIndex == closeIndex)
            {
                break;
            }

            index = endIndex;
            endIndex = IndexOfSequenceFrom(array, boundaryBytes, endIndex + boundaryBytes.Length);
        }

        return list;
    }

    /// <summary>
    /// Returns UTF-8 for a null or empty name and whenever no lookup succeeds.
    /// </summary>
    internal static Encoding GetEncodingOrDefault(string charSet)
    {
        Encoding encoding = Encoding.UTF8;

        if (!String.IsNullOrEmpty(charSet))
        {
            try
            {
                encoding = Encoding.GetEncoding(charSet);
            }
            catch(Exception)
            {

                // After the first lookup fails, the name is rewritten once by substring tests. A
                // match in either of the first two tests replaces the whole name with a fixed
                // table entry. The third and fourth tests replace occurrences of a table fragment
                // inside the name. The lookup is then retried.
                int index = charSet.ToLower().IndexOf(StringTable.aap(36432));
                if (index > -1)
                {
                    charSet = StringTable.aap(36437);
                }
                else
                {
                    int index2 = charSet.ToLower().IndexOf(StringTable.aap(36386));
                    if(index2 > -1)
                    {
                        charSet = StringTable.aap(36391);
                    }
                    else
                    {
                        if (charSet.ToLower().IndexOf(StringTable.aap(36404)) > -1)
                        {
                            charSet = charSet.Replace(StringTable.aap(36364), StringTable.aap(36353));
                        }
                        else if (charSet.ToLower().StartsWith(StringTable.aap(36364)))
                        {
                            charSet = charSet.Replace(StringTable.aap(36364), StringTable.aap(36359));
                        }
                    }
                }


                // A second failure is swallowed, leaving the UTF-8 default in place.
                try
                {
                    encoding = Encoding.GetEncoding(charSet);
                }
                catch(Exception)
                {

                }
            }
        }

        return encoding;
        
    }


    /// <summary>
    /// Returns true as soon as any character has a code above 127, and false for an empty string or
    /// for all codes from 0 to 127. EncodeHeader encodes a group only when this returns true.
    /// </summary>
    internal static bool IsAscii(string value)
    {
        char[] characters = value.ToCharArray();

        for (int i = 0; i < characters.Length; i++)
        {
            int c = characters[i];

            if (c > 127)
            {
                return true;
            }
        }

        return false;
    }


    /// <summary>
    /// Returns false outright when the lowercased charset equals the table entry also stored in
    /// CharsetNames[21]; otherwise it applies the same above-127 test as IsAscii. charSet must not
    /// be null.
    /// </summary>
    internal static bool NeedsQuoting(string charSet, string value)
    {
        if (charSet.ToLower() == StringTable.aap(36368))
        {
            return false;
        }

        char[] characters = value.ToCharArray();

        for (int i = 0; i < characters.Length; i++)
        {
            int c = characters[i];

            if (c > 127)
            {
                return true;
            }
        }

        return false;
    }


    /// <summary>
    /// The test GroupWords uses to keep a token in a group of its own. A token fails if it contains
    /// either of two table strings. To pass, it needs an opening marker, a closing marker after it,
    /// and a middle marker whose first occurrence lies between the two.
    /// </summary>
    private static bool IsDelimitedToken(string value)
    {
        if (value.IndexOf(StringTable.aap(36251)) > -1)
        {
            return false;
        }

        if (value.IndexOf(StringTable.aap(36329)) > -1)
        {
            return false;
        }

        int start = value.IndexOf(StringTable.aap(36123));

        if (start == -1)
        {
            return false;
        }

        int end = value.IndexOf(StringTable.aap(36119), start);

        if (end == -1)
        {
            return false;
        }

        // Only the first middle marker counts, so a token whose first one sits before the opening
        // marker fails even if another lies inside.
        int middle = value.IndexOf(StringTable.aap(36585));

        if (middle == -1)
        {
            return false;
        }

        if (middle < start)
        {
            return false;
        }

        if (middle > end)
        {
            return false;
        }

        return true;
    }


    /// <summary>
    /// Splits the value into groups shorter than 68 characters and joins them with a table string.
    /// Each group holding a character above 127 is wrapped as one word built from the charset, the
    /// name from HeaderCodec.FormatHeaderEncoding and the payload. Any headerEncoding other than
    /// QuotedPrintable or Binary returns an empty string.
    /// </summary>
    internal static string EncodeHeader(string value, string charSet, HeaderEncoding headerEncoding)
    {
        Encoding encoding;

        try
        {
            encoding = Encoding.GetEncoding(charSet);
        }
        catch
        {
            // An unknown charset falls back to UTF-8, and the label written into each word is
            // swapped for a table entry together with it.
            encoding = Encoding.UTF8;
            charSet = StringTable.aap(36325);
        }

        string temp = "";

        if (headerEncoding == HeaderEncoding.QuotedPrintable)
        {
            string[] words = GroupWords(value, 68);

            for (int i = 0; i < words.Length; i++)
            {
                string word = words[i];

                // Groups whose codes are all 0 to 127 are emitted unchanged.
                if (IsAscii(words[i]))
                {
                    string temp2 = EncodeQuotedPrintable(words[i], encoding);

                    word = StringTable.aap(36587) + charSet + StringTable.aap(36127) + HeaderCodec.FormatHeaderEncoding(headerEncoding) + StringTable.aap(36127) + temp2 + StringTable.aap(36590);
                }

                // No joining string is added when the text built so far already ends in one of two
                // table strings, which avoids doubling it between groups.
                if (temp.EndsWith(StringTable.aap(36251)) || temp.EndsWith(StringTable.aap(36329)))
                {
                    temp = temp + word;
                }
                else
                {
                    temp = temp + StringTable.aap(36251) + word;
                }
            }
        }
        else if (headerEncoding == HeaderEncoding.Binary)
        {
            string[] words = GroupWords(value, 68);

            for (int i = 0; i < words.Length; i++)
            {
                string word = words[i];

                // Same flow as the QuotedPrintable branch, but the payload is the Base64 form of
                // the group's bytes in the chosen encoding.
                if (IsAscii(words[i]))
                {
                    byte[] bytes = encoding.GetBytes(words[i]);
                    string temp2 = Convert.ToBase64String(bytes, 0, bytes.Length);

                    word = StringTable.aap(36587) + charSet + StringTable.aap(36127) + HeaderCodec.FormatHeaderEncoding(headerEncoding) + StringTable.aap(36127) + temp2 + StringTable.aap(36590);
                }

                if (temp.EndsWith(StringTable.aap(36251)) || temp.EndsWith(StringTable.aap(36329)))
                {
                    temp = temp + word;
                }
                else
                {
                    temp = temp + StringTable.aap(36251) + word;
                }
            }
        }

        return temp;
    }


    /// <summary>
    /// Encodes a header word. Characters 33 to 60, 62 to 94 and 96 to 126 pass through, so codes 61
    /// and 95 never appear literally. The bytes-to-chars round trip first applies the encoding's
    /// substitution for characters it cannot represent.
    /// </summary>
    internal static string EncodeQuotedPrintable(string value, Encoding encoding)
    {
        byte[] bytes = encoding.GetBytes(value);
        char[] charArray = encoding.GetChars(bytes);

        StringBuilder temp = new StringBuilder(bytes.Length);

        for (int i = 0; i < charArray.Length; i++)
        {
            int c = charArray[i];

            if ((c >= 33 && c <= 60) || (c >= 62 && c <= 94) || (c >= 96 && c <= 126))
            {
                temp.Append(charArray[i]);
            }
            else if (c == 95 || c > 127)
            {
                byte[] current = encoding.GetBytes(charArray[i].ToString());

                for (int j = 0; j < current.Length; j++)
                {
                    // Each byte is formatted with the table format string, padded to two places
                    // with a leading table character, and prefixed with the escape string.
                    string result = current[j].ToString(StringTable.aap(36577));

                    if (result.Length == 1)
                    {
                        result = StringTable.aap(36579) + result;
                    }

                    result = StringTable.aap(35893) + result;
                    temp.Append(result);
                }
            }
            else
            {
                // Remaining codes (0 to 32, 61 and 127) are escaped from the character code itself
                // rather than from encoded bytes.
                string result = c.ToString(StringTable.aap(36577));

                if (result.Length == 1)
                {
                    result = StringTable.aap(36579) + result;
                }

                result = StringTable.aap(35893) + result;
                temp.Append(result);
            }
        }

        return temp.ToString();
    }


    /// <summary>
    /// Body-text variant. Tab, space and 33 to 126 pass through except 61, and 95 is now literal.
    /// Only control characters, 61, 127 and codes above 127 are escaped, so CR and LF are escaped
    /// too.
    /// </summary>
    internal static string EncodeQuotedPrintableText(string value, Encoding encoding)
    {
        byte[] bytes = encoding.GetBytes(value);
        char[] charArray = encoding.GetChars(bytes);

        StringBuilder temp = new StringBuilder(bytes.Length);

        for (int i = 0; i < charArray.Length; i++)
        {
            int c = charArray[i];

            if (c == 9 || c == 32 || (c >= 33 && c <= 60) || (c >= 62 && c <= 126))
            {
                temp.Append(charArray[i]);
            }
            else if (c > 127)
            {
                byte[] current = encoding.GetBytes(charArray[i].ToString());

                for (int j = 0; j < current.Length; j++)
                {
                    string result = current[j].ToString(StringTable.aap(36577));

                    if (result.Length == 1)
                    {
                        result = StringTable.aap(36579) + result;
                    }

                    result = StringTable.aap(35893) + result;
                    temp.Append(result);
                }
            }
            else
            {
                string result = c.ToString(StringTable.aap(36577));

                if (result.Length == 1)
                {
                    result = StringTable.aap(36579) + result;
                }

                result = StringTable.aap(35893) + result;
                temp.Append(result);
            }
        }

        return temp.ToString();
    }


    /// <summary>
    /// Decodes every encoded word in a header value and keeps the plain text between words. The ref
    /// argument is set to the type of the last word decoded and stays unchanged when no word is
    /// decoded.
    /// </summary>
    internal static string DecodeEncodedWords(string value, ref HeaderEncoding headerEncoding)
    {
        int start = value.IndexOf(StringTable.aap(36587));

        // If there is no opening marker, or no closing marker after it, the input is returned
        // untouched and the replacements below are skipped.
        if (start == -1)
        {
            return value;
        }

        int end = value.IndexOf(StringTable.aap(36590), start);

        if (end == -1)
        {
            return value;
        }

        if (end < start)
        {
            return value;
        }

        // Eight different table strings are each replaced with one common table string before
        // parsing starts.
        value = value.Replace(StringTable.aap(36581), StringTable.aap(36603));
        value = value.Replace(StringTable.aap(36546), StringTable.aap(36603));
        value = value.Replace(StringTable.aap(36554), StringTable.aap(36603));
        value = value.Replace(StringTable.aap(36566), StringTable.aap(36603));
        value = value.Replace(StringTable.aap(36592), StringTable.aap(36603));
        value = value.Replace(StringTable.aap(36539), StringTable.aap(36603));
        value = value.Replace(StringTable.aap(36527), StringTable.aap(36603));
        value = value.Replace(StringTable.aap(36569), StringTable.aap(36603));

        string uncoded = value.Substring(0, start);

        while (true)
        {
            // The code treats the opening marker as two characters long: the charset starts two
            // positions after it, and the type is the single character after the first separator.
            int index = value.IndexOf(StringTable.aap(36127), start + 2);
            int index2 = value.IndexOf(StringTable.aap(36127), index + 1);

            if (index > -1 && index2 > -1)
            {
                end = value.IndexOf(StringTable.aap(36590), index2 + 1);

                // When a word has no closing marker, it is taken to run to two characters before
                // the end of the value.
                if (end == -1)
                {
                    end = value.Length - 2;
                }

                string charSet = value.Substring(start + 2, index - start - 2);
                string encodingType = value.Substring(index + 1, 1);
                string encodedText = value.Substring(index2 + 1, end - index2 - 1);

                // Each type is accepted in two table spellings, and a word whose type matches
                // neither is dropped with nothing appended. An unknown charset decodes as UTF-8.
                if (encodingType == StringTable.aap(35850) || encodingType == StringTable.aap(36534))
                {
                    headerEncoding = HeaderEncoding.QuotedPrintable;

                    Encoding encoding;

                    try
                    {
                        encoding = Encoding.GetEncoding(charSet);
                    }
                    catch
                    {
                        encoding = Encoding.UTF8;
                    }

                    string decodedText = DecodeQuotedPrintable(encodedText, encoding);
                    // After decoding, one table string is swapped for the same table string
                    // EncodeHeader places between groups.
                    decodedText = decodedText.Replace(StringTable.aap(36121), StringTable.aap(36251));

                    uncoded = uncoded + decodedText;
                }
                else if (encodingType == StringTable.aap(35852) || encodingType == StringTable.aap(36488))
                {
                    headerEncoding = HeaderEncoding.Binary;

                    Encoding encoding;

                    try
                    {
                        encoding = Encoding.GetEncoding(charSet);
                    }
                    catch
                    {
                        encoding = Encoding.UTF8;
                    }

                    string decodedText = DecodeBase64String(encodedText, encoding);
                    decodedText = decodedText.Replace(StringTable.aap(36121), StringTable.aap(36251));

                    uncoded = uncoded + decodedText;
                }
            }

            // The search resumes two characters past the closing marker, so that marker is also
            // counted as two characters. Text between words, including any whitespace, is copied
            // verbatim.
            start = value.IndexOf(StringTable.aap(36587), end + 2);

            if (start == -1)
            {
                uncoded = uncoded + value.Substring(end + 2, value.Length - end - 2);

                return uncoded;
            }

            int previousEnd = end;

            end = value.IndexOf(StringTable.aap(36590), start);

            uncoded = uncoded + value.Substring(previousEnd + 2, start - previousEnd - 2);

            if (end == -1)
            {
                return uncoded;
            }
        }
    }


    /// <summary>
    /// Folds each line of 76 characters or more at whitespace; lines under 76 are copied untouched.
    /// SplitLines keeps each line's terminator on its last token, and SplitAtWhitespace makes every
    /// space or tab its own token, so a continuation line starts with the whitespace where it
    /// broke. Each emitted piece of a long line gets a table string appended, the same one
    /// DecodeQuotedPrintableBytes deletes.
    /// </summary>
    internal static string FoldLines(string value)
    {
        StringBuilder builder = new StringBuilder(value.Length);

        string[] lines = SplitLines(value);

        for (int i = 0; i < lines.Length; i++)
        {
            if (lines[i].Length < 76)
            {
                builder.Append(lines[i]);
                continue;
            }

            string[] words = SplitAtWhitespace(lines[i]);
            string line = "";

            for (int j = 0; j < words.Length; j++)
            {
                // A token is added while the total stays under 76, so a single token of 76 or more
                // still goes out whole on a piece of its own.
                if (line.Length + words[j].Length < 76)
                {
                    line = line + words[j];
                }
                else
                {
                    if (line.Length > 0)
                    {
                        line = line + StringTable.aap(36227);
                        builder.Append(line);
                        line = "";
                    }

                    line = line + words[j];
                }
            }

            if (line.Length > 0)
            {
                line = line + StringTable.aap(36227);
                builder.Append(line);
            }
        }

        return builder.ToString();
    }


    /// <summary>
    /// Cuts the value into 76-character pieces, each followed by a table separator that the code
    /// counts as two characters, then appends the remainder. endIndex steps by 78 (76 plus the
    /// separator) against the output capacity. Example: 200 characters give a capacity of 204 and
    /// pieces 0–75 and 76–151. endIndex then reaches 232, past 205, so the last 48 characters
    /// follow without a separator.
    /// </summary>
    internal static string SplitIntoLines(string value)
    {
        int length = value.Length;
        int lineCount = value.Length / 76;
        int capacity = length + lineCount * 2;

        StringBuilder builder = new StringBuilder(capacity);

        int endIndex = 76;
        int startIndex = 0;

        while (endIndex < capacity + 1)
        {
            string line = value.Substring(startIndex, 76);
            builder.Append(line + StringTable.aap(35900));

            endIndex = endIndex + 78;
            startIndex = startIndex + 76;
        }

        builder.Append(value.Substring(startIndex));

        return builder.ToString();
    }


    /// <summary>
    /// Goes through DecodeBase64, so input that cannot be repaired gives an empty string instead of
    /// an exception.
    /// </summary>
    internal static string DecodeBase64String(string value, Encoding encoding)
    {
        byte[] bytes = DecodeBase64(value);
        return encoding.GetString(bytes, 0, bytes.Length);
    }


    /// <summary>
    /// Lenient Base64 decoding that never throws on bad data. It removes every occurrence of a
    /// table string and any trailing periods. If decoding fails, it pads the end and strips another
    /// table string before retrying, and it returns an empty array when both attempts fail.
    /// </summary>
    internal static byte[] DecodeBase64(string value)
    {
        if (value == null)
        {
            return new byte[0];
        }

        if (value.Length == 0)
        {
            return new byte[0];
        }

        value = value.Replace(StringTable.aap(35900), string.Empty);
        value = value.TrimEnd('.');

        byte[] bytes = new byte[0];

        try
        {
            bytes = System.Convert.FromBase64String(value);
        }
        catch
        {
            // The padding rule: nothing is appended when the value already ends with one table
            // string. If it ends with a second table string, that one is repeated; otherwise the
            // first is appended.
            if (!value.EndsWith(StringTable.aap(36490)))
            {
                if (value.EndsWith(StringTable.aap(35893)))
                {
                    value = value + StringTable.aap(35893);
                }
                else
                {
                    value = value + StringTable.aap(36490);
                }
            }

            value = value.Replace(StringTable.aap(36251), string.Empty);
        }

        // This attempt also runs after a successful first one and decodes the same string again.
        // If it fails, whatever the first attempt produced is kept.
        try
        {
            bytes = System.Convert.FromBase64String(value);
        }
        catch
        {
        }

        return bytes;
    }


    /// <summary>
    /// Same repair as DecodeBase64, but the table string stays in the input, and the retry only
    /// happens after the first attempt fails.
    /// </summary>
    internal static byte[] ParseBase64(string value)
    {
        if (value == null)
        {
            return new byte[0];
        }

        if (value.Length == 0)
        {
            return new byte[0];
        }

        value = value.TrimEnd('.');

        byte[] bytes = new byte[0];

        try
        {
            bytes = System.Convert.FromBase64String(value);
        }
        catch
        {
            if (!value.EndsWith(StringTable.aap(36490)))
            {
                if (value.EndsWith(StringTable.aap(35893)))
                {
                    value = value + StringTable.aap(35893);
                }
                else
                {
                    value = value + StringTable.aap(36490);
                }
            }

            value = value.Replace(StringTable.aap(36251), string.Empty);

            try
            {
                bytes = System.Convert.FromBase64String(value);
            }
            catch
            {
            }
        }

        return bytes;
    }


    /// <summary>
    /// An OverflowException during decoding returns the encoded input unchanged. Any other failure
    /// surfaces as MessageFormatException, with the original exception as its inner exception.
    /// </summary>
    internal static string DecodeQuotedPrintable(string value, Encoding encoding)
    {
        try
        {
            byte[] bytes = DecodeQuotedPrintableBytes(value);
            return encoding.GetString(bytes, 0, bytes.Length);
        }
        catch (OverflowException)
        {
            return value;
        }
        catch (Exception e)
        {
            throw new MessageFormatException(e.Message, e);
        }
    }


    /// <summary>
    /// Decodes quoted-printable text to bytes, one line at a time. The first replacements rewrite
    /// two table strings and delete the one FoldLines appends. The buffer is sized to the input
    /// because each input byte yields at most one output byte.
    /// </summary>
    internal static byte[] DecodeQuotedPrintableBytes(string value)
    {
        value = value.Replace(StringTable.aap(36235), StringTable.aap(36329));
        value = value.Replace(StringTable.aap(36231), StringTable.aap(36251));
        value = value.Replace(StringTable.aap(36227), "");

        byte[] data = Encoding.UTF8.GetBytes(value);
        byte[] buffer = new byte[data.Length];

        int length = 0;
        int lineEnd = 0;
        // Lines are cut after each LF. A CR byte does not end a line; it stays in the copied line
        // and reaches the output like any other byte.
        int lineStart = 0;

        for (int i = 0; i < data.Length; i++)
        {
            if (data[i] == 13)
            {
                continue;
            }

            if (data[i] == 10)
            {
                lineEnd = i + 1;
            }
            else if (i < data.Length - 1)
            {
                continue;
            }
            else
            {
                lineEnd = data.Length;
            }

            byte[] line;

            if (lineEnd > 1)
            {
                line = new byte[lineEnd - lineStart];
                Array.Copy(data, lineStart, line, 0, lineEnd - lineStart);
                lineStart = lineEnd;
            }
            else
            {
                line = new byte[data.Length - lineStart];
                Array.Copy(data, lineStart, line, 0, data.Length - lineStart);
                lineStart = data.Length;
            }

            for (int j = 0; j < line.Length; j++)
            {
                byte b = line[j];

                // Bytes above 126 are dropped, so a raw non-ASCII character, encoded as UTF-8
                // above, disappears instead of passing through.
                if (b > 126)
                {
                    continue;
                }

                if (b == 61)
                {
                    // An '=' (byte 61) in the last two positions of a line is dropped. An '='
                    // whose next two bytes fail the digit check is also dropped on its own, and
                    // those bytes are then handled normally.
                    if (j >= line.Length - 2)
                    {
                        continue;
                    }

                    int first = line[j + 1];
                    int second = line[j + 2];

                    // When the two following bytes pass the digit check, they are parsed as one
                    // hex byte and both are skipped; for example "=C3" gives 0xC3. A parse failure
                    // drops the sequence and adds nothing.
                    if ((first >= 48 && first < 58) || (first > 64 && first < 71) || (first > 96 && first < 103 && second > 47 && second < 58) || (second > 64 && second < 71) || (second > 96 && second < 103))
                    {
                        string hex = Convert.ToString((char)first) + char.ToString((char)second);

                        try
                        {
                            byte decoded = Byte.Parse(hex, NumberStyles.HexNumber);
                            buffer[length++] = decoded;
                        }
                        catch
                        {
                        }

                        j = j + 2;
                    }

                    continue;
                }

                buffer[length++] = b;
            }
        }

        byte[] bytes = new byte[length];

        Array.Copy(buffer, 0, bytes, 0, length);

        return bytes;
    }


    /// <summary>
    /// Splits an address list at whichever of two table separators comes first and builds one
    /// Mailbox per piece. The remainder after the last split is always added. So input with no
    /// separator yields one mailbox, and a trailing separator yields a last mailbox built from an
    /// empty string.
    /// </summary>
    internal static IList<Mailbox> ParseMailboxes(string value)
    {
        IList<Mailbox> list = new List<Mailbox>();

        int semiColomnIndex = value.IndexOf(StringTable.aap(35882));
        int commaIndex = value.IndexOf(StringTable.aap(36493));

        int index = semiColomnIndex;

        if ((semiColomnIndex == -1 && commaIndex > -1) || (semiColomnIndex > -1 && commaIndex > -1 && commaIndex < semiColomnIndex))
        {
            index = commaIndex;
        }

        while (index > -1)
        {
            // Only the first quote pair in the remaining text is checked. If the split point falls
            // inside it, the separator search restarts after the closing quote and nothing is
            // consumed.
            int quoteStart = value.IndexOf(StringTable.aap(36125));
            int quoteEnd = value.IndexOf(StringTable.aap(36125), quoteStart + 1);

            if (quoteStart < index && index < quoteEnd)
            {
                semiColomnIndex = value.IndexOf(StringTable.aap(35882), quoteEnd + 1);
                commaIndex = value.IndexOf(StringTable.aap(36493), quoteEnd + 1);
            }
            else
            {
                string item = value.Substring(0, index);

                value = value.Substring(index + 1);

                Mailbox mailbox = new Mailbox(item);
                list.Add(mailbox);

                semiColomnIndex = value.IndexOf(StringTable.aap(35882));
                commaIndex = value.IndexOf(StringTable.aap(36493));
            }

            index = semiColomnIndex;

            if ((semiColomnIndex == -1 && commaIndex > -1) || (semiColomnIndex > -1 && commaIndex > -1 && commaIndex < semiColomnIndex))
            {
                index = commaIndex;
            }
        }

        list.Add(new Mailbox(value));

        return list;
    }


    /// <summary>
    /// Splits at a table terminator, keeping the terminator on each piece; the code counts it as
    /// two characters. The text after the last terminator is always added, so a value ending with
    /// one yields a final empty string.
    /// </summary>
    private static string[] SplitLines(string value)
    {
        IList<string> list = new List<string>();

        int index = value.IndexOf(StringTable.aap(35900));
        int start = 0;
        string line;

        while (index > -1)
        {
            line = value.Substring(start, index + 2 - start);
            start = index + 2;

            list.Add(line);

            index = value.IndexOf(StringTable.aap(35900), start);
        }

        line = value.Substring(start);
        list.Add(line);

        string[] lines = new string[list.Count];

        for (int i = 0; i < list.Count; i++)
        {
            lines[i] = list[i];
        }

        return lines;
    }


    /// <summary>
    /// Packs whitespace-split tokens into groups shorter than lineLenght, keeping the whitespace
    /// tokens, so concatenating the groups restores the input. A token that passes IsDelimitedToken
    /// closes the current group and forms a group by itself. A token too long to fit also stands
    /// alone.
    /// </summary>
    private static string[] GroupWords(string value, int lineLenght)
    {
        IList<string> list = new List<string>();

        string[] words = SplitAtWhitespace(value);
        string line = "";

        for (int i = 0; i < words.Length; i++)
        {
            if (IsDelimitedToken(words[i]))
            {
                if (line.Length > 0)
                {
                    list.Add(line);
                    line = "";
                }

                list.Add(words[i]);
            }
            else if (line.Length + words[i].Length < lineLenght)
            {
                line = line + words[i];
            }
            else
            {
                if (line.Length > 0)
                {
                    list.Add(line);
                    line = "";
                }

                line = line + words[i];
            }
        }

        if (line.Length > 0)
        {
            list.Add(line);
        }

        string[] words2 = new string[list.Count];

        for (int i = 0; i < list.Count; i++)
        {
            words2[i]= list[i];
        }

        return words2;
    }


    /// <summary>
    /// Same packing as GroupWords without the delimited-token rule, joined with a table string. A
    /// value no longer than lineLenght comes back unchanged. Because whitespace tokens are kept, a
    /// wrapped line can begin with the space where it broke.
    /// </summary>
    internal static string WrapText(string value, int lineLenght)
    {
        if (value.Length <= lineLenght)
        {
            return value;
        }

        IList<string> list = new List<string>();

        string[] words = SplitAtWhitespace(value);
        string line = "";

        for (int i = 0; i < words.Length; i++)
        {
            if (line.Length + words[i].Length < lineLenght)
            {
                line = line + words[i];
            }
            else
            {
                if (line.Length > 0)
                {
                    list.Add(line);
                    line = "";
                }

                line = line + words[i];
            }
        }

        if (line.Length > 0)
        {
            list.Add(line);
        }

        string text = "";

        for (int i = 0; i < list.Count; i++)
        {
            text = text + list[i];

            if (i < list.Count - 1)
            {
                text = text + StringTable.aap(36495);
            }
        }

        return text;
    }


    /// <summary>
    /// Tokenises so that each space or tab is a token of its own and each run of other characters
    /// is one token, and concatenating the tokens gives back the input. Example: "ab  cd" gives
    /// "ab", " ", " ", "cd". An input over 2,097,152 characters comes back as a single token, so
    /// callers treat it as one unbreakable word.
    /// </summary>
    private static string[] SplitAtWhitespace(string value)
    {
        if (value.Length > 2097152)
        {
            return new string[] { value };
        }

        IList<string> list = new List<string>();

        char[] characters = value.ToCharArray();
        StringBuilder builder = new StringBuilder();

        for (int i = 0; i < characters.Length; i++)
        {
            char c = characters[i];

            // A new token starts at every whitespace character and at the first character after
            // one.
            if (c == ' ' || c == '\t' || (i > 0 && (characters[i - 1] == ' ' || characters[i - 1] == '\t')))
            {
                if (builder.Length > 0)
                {
                    list.Add(builder.ToString());
                }

                builder = new StringBuilder();
                builder.Append(c);
            }
            else
            {
                builder.Append(c);
            }
        }

        if (builder.Length > 0)
        {
            list.Add(builder.ToString());
        }

        string[] words = new string[list.Count];

        for (int i = 0; i < list.Count; i++)
        {
            words[i] = list[i];
        }

        return words;
    }


    internal static int IndexOfSequence(byte[] array, byte[] bytes)
    {
        return IndexOfSequenceFrom(array, bytes, 0);
    }

    /// <summary>
    /// Byte-by-byte search returning the first match at or after startIndex, or -1. An empty
    /// pattern never sets isFound and returns -1, as does a startIndex past the last possible
    /// match.
    /// </summary>
    internal static int IndexOfSequenceFrom(byte[] array, byte[] bytes, int startIndex)
    {
        bool isFound = false;

        for (int i = startIndex; i <= array.Length - bytes.Length; i++)
        {
            for (int j = 0; j < bytes.Length; j++)
            {
                if (array[i + j] != bytes[j])
                {
                    isFound = false;

                    break;
                }

                isFound = true;

            }

            if (isFound)
            {
                return i;
            }

        }

        return -1;
    }


    internal static string NormalizeNewLines(string value)
    {
        string temp = value.Replace(StringTable.aap(36495), StringTable.aap(36251));
        temp = temp.Replace(StringTable.aap(36483), StringTable.aap(36251));

        return temp;
    }


    /// <summary>
    /// Applies five table replacements in sequence; MapAliasToTimeZone applies the same pairs in
    /// the reverse direction. Null passes through as null.
    /// </summary>
    internal static string MapTimeZoneToAlias(string value)
    {
        if (value == null)
        {
            return null;
        }

        string temp = value.Replace(StringTable.aap(36487), StringTable.aap(36505));
        temp = temp.Replace(StringTable.aap(36123), StringTable.aap(35172));
        temp = temp.Replace(StringTable.aap(36119), StringTable.aap(36511));
        temp = temp.Replace(StringTable.aap(36500), StringTable.aap(36502));
        temp = temp.Replace(StringTable.aap(36125), StringTable.aap(35181));

        return temp;
    }


    internal static string MapAliasToTimeZone(string value)
    {
        if (value == null)
        {
            return null;
        }

        string temp = value.Replace(StringTable.aap(36505), StringTable.aap(36487));
        temp = temp.Replace(StringTable.aap(35172), StringTable.aap(36123));
        temp = temp.Replace(StringTable.aap(36511), StringTable.aap(36119));
        temp = temp.Replace(StringTable.aap(36502), StringTable.aap(36500));
        temp = temp.Replace(StringTable.aap(35181), StringTable.aap(36125));

        return temp;
    }


    /// <summary>
    /// Rewrites every bare LF and bare CR as CR LF and keeps existing CR LF pairs, so mixed line
    /// endings come out uniform.
    /// </summary>
    internal static byte[] NormalizeLineEndings(byte[] value)
    {

        MemoryStream stream = new MemoryStream();

        for (int i = 0; i < value.Length; i++)
        {

            byte b = value[i];

            // An LF already preceded by CR writes only the LF, because the CR was written on its
            // own step.
            if (b == '\n')
            {
                if (i == 0)
                {
                    stream.WriteByte((byte)'\r');
                    stream.WriteByte((byte)'\n');
                }
                else
                {
                    if (value[i - 1] != '\r')
                    {
                        stream.WriteByte((byte)'\r');
                        stream.WriteByte((byte)'\n');
                    }
                    else
                    {
                        stream.WriteByte((byte)'\n');
                    }
                }

                continue;
            }

            // A CR followed by LF writes just the CR and leaves the LF step to finish the pair. A
            // CR as the last byte becomes a full pair.
            if (b == '\r')
            {
                if (i == value.Length - 1)
                {
                    stream.WriteByte((byte)'\r');
                    stream.WriteByte((byte)'\n');
                }
                else
                {
                    if (value[i + 1] != '\n')
                    {
                        stream.WriteByte((byte)'\r');
                        stream.WriteByte((byte)'\n');
                    }
                    else
                    {
                        stream.WriteByte((byte)'\r');
                    }
                }

                continue;
            }

            stream.WriteByte(value[i]);
        }

        // When the output is exactly two bytes long, another CR LF is appended whatever those
        // bytes are: "\n" becomes CR LF CR LF, and "ab" becomes "ab" followed by CR LF.
        if (stream.Length == 2)
        {
            stream.WriteByte((byte)'\r');
            stream.WriteByte((byte)'\n');
        }

        return stream.ToArray();
    }


    /// <summary>
    /// A trailing CRLF or a trailing LF is dropped. All other bytes are copied as they are.
    /// </summary>
    internal static byte[] TrimTrailingNewline(byte[] value)
    {
        MemoryStream stream = new MemoryStream(value.Length);

        int i = 0;
        // The loop stops one byte short of the end, and the last byte is handled after it. An
        // empty array returns empty, and a final CR without an LF after it is kept.
        while (i < value.Length - 1)
        {
            // The pair is skipped only when it occupies the final two bytes; CR LF anywhere else
            // is copied.
            if (value[i] == '\r' && value[i + 1] == '\n' && i == value.Length - 2)
            {
                i = i + 2;
                continue;
            }

            stream.WriteByte(value[i]);
            i++;
        }

        if (i == value.Length - 1)
        {
            if (value[value.Length - 1] != '\n')
            {
                stream.WriteByte(value[value.Length - 1]);
            }
        }

        return stream.ToArray();
    }


    /// <summary>
    /// Joins three values from NextRandomInt with a table string.
    /// </summary>
    internal static string GenerateBoundary()
    {
        return string.Concat(new object[] { NextRandomInt(), StringTable.aap(35193), NextRandomInt(), StringTable.aap(35193), NextRandomInt() });
    }


    /// <summary>
    /// Returns a value from 0 to int.MaxValue - 1.
    /// </summary>
    internal static int NextRandomInt()
    {
        return random.Next(int.MaxValue);
    }


    /// <summary>
    /// Parses a date header leniently. After four regex clean-ups, an optional day name before the
    /// first comma is split off. The date part goes to Convert.ToDateTime, which uses the current
    /// culture, and the zone then adjusts the result. Every exception is swallowed: if the date
    /// itself fails, DateTime.Now is returned, and if a later step throws, the parsed date comes
    /// back without a zone adjustment.
    /// </summary>
    internal static DateTime ParseDate(string value)
    {
        DateTime date = DateTime.Now;

        string text = Regex.Replace(value, StringTable.aap(35145), "");
        text = Regex.Replace(text, StringTable.aap(35184), StringTable.aap(36251));
        text = Regex.Replace(text, StringTable.aap(35188), "");
        text = Regex.Replace(text, StringTable.aap(35195), "");

        string[] parts = text.Split(new char[] { ',' }, 2);
        string dayName;

        // Only the first comma splits, so any later commas stay in the date text.
        if (parts.Length == 2)
        {
            dayName = parts[0];
            text = parts[1];
        }
        else
        {
            dayName = "";
        }

        try
        {
            int lastSpaceIndex = text.LastIndexOf(StringTable.aap(36251));

            // If the last space is missing or at index 0, the exception path runs and DateTime.Now
            // is returned.
            if (lastSpaceIndex < 1)
            {
                throw new FormatException(StringTable.aap(35142));
            }

            // The date part stops at the last space, and the zone follows it.
            string datePart = text.Substring(0, lastSpaceIndex);
            string zone = text.Substring(lastSpaceIndex + 1);

            date = Convert.ToDateTime(datePart);

            if (dayName != string.Empty)
            {
                // The day name is compared with ==, so it must match one table spelling per
                // weekday exactly, case included.
                if ((date.DayOfWeek == DayOfWeek.Friday && dayName != StringTable.aap(35114))
                    || (date.DayOfWeek == DayOfWeek.Monday && dayName != StringTable.aap(35118))
                    || (date.DayOfWeek == DayOfWeek.Saturday && dayName != StringTable.aap(35106))
                    || (date.DayOfWeek == DayOfWeek.Sunday && dayName != StringTable.aap(35110))
                    || (date.DayOfWeek == DayOfWeek.Thursday && dayName != StringTable.aap(35130))
                    || (date.DayOfWeek == DayOfWeek.Tuesday && dayName != StringTable.aap(35134))
                    || (date.DayOfWeek == DayOfWeek.Wednesday && dayName != StringTable.aap(35122)))
                {
                    throw new FormatException(StringTable.aap(35126));
                }
            }

            // For numeric zones, the sign is the first character, hours are characters 1–2 and
            // minutes are characters 3–4. A sign other than the two accepted table strings throws
            // and skips the adjustment.
            if (Regex.IsMatch(zone, StringTable.aap(35098)))
            {
                string hours = zone.Substring(1, 2);
                string minutes = zone.Substring(3, 2);
                int sign;

                if (zone.Substring(0, 1) == StringTable.aap(35300))
                {
                    sign = 1;
                }
                else if (zone.Substring(0, 1) == StringTable.aap(35193))
                {
                    sign = -1;
                }
                else
                {
                    throw new FormatException(StringTable.aap(35302));
                }

                // The offset is subtracted, matching the named zones. Example: a zone of "+0130"
                // subtracts 1 hour 30 minutes.
                date = date.AddHours(-sign * Convert.ToInt32(hours));
                date = date.AddMinutes(-sign * Convert.ToInt32(minutes));
            }
            else
            {
                int offset;

                // Named zones are looked up case-sensitively. An unknown name leaves the time
                // unadjusted, and a known one adds its whole-hour value.
                if (timeZoneOffsets.TryGetValue(zone, out offset))
                {
                    date = date.AddHours(offset);
                }
            }
        }
        catch (Exception)
        {
        }

        return date;
    }
}
