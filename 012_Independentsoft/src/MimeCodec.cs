/*
 * Static helpers for reading and writing message data: they turn stored numbers into dates, keys
 * and type tags, parse a length-prefixed string table, build a binary recipient block, unpack
 * compressed RTF, and convert between RTF and escaped text. DecodeMimeBody chains the private
 * helpers. GetDocumentEncoding picks a base encoding, GetFontEncodings maps font tags to
 * encodings, and GetFontEncodingAt chooses the one in force at each escape. A fixed series of
 * string-rewriting passes then runs and its result is wrapped in an RTFConverter.
 * NormalizeHtmlBody goes the other way, escaping text and wrapping it in a fixed RTF header.
 * Decompress reads its header through the little-endian readers ReadByte and ReadUInt32.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Independentsoft.Msg;

/// <summary>
/// Every member is static and no field exists, so methods share nothing except what callers pass in
/// and get back.
/// </summary>
internal class MessageUtil
{
    /// <summary>
    /// Counts minutes forward from midnight, 1 January 1601; for example 1440 gives 2 January 1601.
    /// Zero or negative input returns DateTime.MinValue as the "no date" result.
    /// </summary>
    internal static DateTime MinutesSince1601(int minutes)
    {
        if (minutes <= 0)
        {
            return DateTime.MinValue;
        }
        // The base has DateTimeKind.Unspecified, so the returned value has it too.
        DateTime dt = new DateTime(1601, 1, 1);
        try
        {
            return dt.AddMinutes(minutes);
        }
        catch (Exception)
        {
        }
        // Reached only when AddMinutes throws, so any failure gives the same MinValue result as a
        // non-positive input.
        return DateTime.MinValue;
    }

    /// <summary>
    /// The GUID is split into two 64-bit numbers, giving a key such as
    /// "5;&lt;low&gt;;&lt;high&gt;". Without a 16-byte GUID the bare id is the key. The string
    /// overload builds the same format, so a numeric id 5 and a string id "5" with the same GUID
    /// produce equal keys.
    /// </summary>
    internal static string CreateKey(uint id, byte[] guid)
    {
        if (guid == null || guid.Length != 0x10)
        {
            return id.ToString();
        }
        // BitConverter uses the machine's byte order: low holds bytes 0 to 7 and high holds bytes
        // 8 to 15.
        ulong low = BitConverter.ToUInt64(guid, 0);
        ulong high = BitConverter.ToUInt64(guid, 8);
        string[] parts = { id.ToString(), ";", low.ToString(), ";", high.ToString() };
        return string.Concat(parts);
    }

    internal static string CreateKey(string id, byte[] guid)
    {
        if (guid == null || guid.Length != 0x10)
        {
            return id;
        }
        ulong low = BitConverter.ToUInt64(guid, 0);
        ulong high = BitConverter.ToUInt64(guid, 8);
        string[] parts = { id, ";", low.ToString(), ";", high.ToString() };
        return string.Concat(parts);
    }

    /// <summary>
    /// Returns the first index whose entry matches and whose property set equals the value's set
    /// byte for byte; returns -1 when nothing matches.
    /// </summary>
    internal static int IndexOf(IList<NamedPropertyEntry> list, NamedPropertyEntry value)
    {
        if (list.Count == 0)
        {
            return -1;
        }
        for (int i = 0; i < list.Count; i++)
        {
            NamedPropertyEntry item = list[i];
            bool found = false;
            // When the value has a name but the names differ, control falls to the id test, which
            // only counts when value.Type is 0.
            if (value.Name != null && item.Name == value.Name)
            {
                found = true;
            }
            else if (item.Id == value.Id && value.Type == 0)
            {
                found = true;
            }
            if (!found)
            {
                continue;
            }
            // The flag stays false when either set is null or the lengths differ, so such entries
            // never match. A mismatch inside the loop clears the flag, and later equal bytes
            // cannot set it again.
            bool flag = false;
            if (item.PropertySet != null && value.PropertySet != null && item.PropertySet.Length == value.PropertySet.Length)
            {
                flag = true;
                for (int index = 0; index < item.PropertySet.Length; index++)
                {
                    if (item.PropertySet[index] != value.PropertySet[index])
                    {
                        flag = false;
                    }
                }
            }
            if (flag)
            {
                return i;
            }
        }
        return -1;
    }

    /// <summary>
    /// Layout: a uint32 count, then count int32 offsets measured from the start of data. String i
    /// runs from its offset to the next offset, and the last string runs to the end of data. For
    /// example, count 2 with offsets 12 and 15 in 20 bytes gives the ranges [12,15) and [15,20).
    /// </summary>
    internal static string[] ReadStringTable(byte[] data, Encoding encoding)
    {
        if (data == null || data.Length < 4)
        {
            return new string[0];
        }
        uint count = BitConverter.ToUInt32(data, 0);
        // A count above 0xffff (65535) is treated as corrupt and gives an empty array instead of a
        // huge allocation.
        if (count > 0xffff)
        {
            return new string[0];
        }
        string[] strings = new string[count];
        for (int i = 0; i < count; i++)
        {
            int start = BitConverter.ToInt32(data, (i * 4) + 4);
            int end = data.Length;
            if (i < (count - 1))
            {
                end = BitConverter.ToInt32(data, (i * 4) + 8);
            }
            // When an end lies before its start, that slot is left null rather than throwing.
            if (end >= start)
            {
                strings[i] = encoding.GetString(data, start, end - start);
            }
        }
        return strings;
    }

    /// <summary>
    /// Returns the stored byte size. Strings include a terminator whose width depends on the
    /// encoding: 1 byte for a single-byte encoding, 2 for UTF-16. For example, a 10-byte UTF-16
    /// value gives 12.
    /// </summary>
    internal static uint GetSize(byte[] value, PropertyType type, Encoding encoding)
    {
        if (value == null)
        {
            // A null string still counts one byte for its terminator; any other null value counts
            // as zero.
            if (type == PropertyType.String || type == PropertyType.String8)
            {
                return 1u;
            }
            return 0u;
        }
        if (type == PropertyType.String || type == PropertyType.String8)
        {
            return (uint) (value.Length + encoding.GetBytes("\0").Length);
        }
        return (uint) value.Length;
    }

    /// <summary>
    /// Maps the enum to its numeric type tag. Each multi-valued tag is the single-valued tag plus
    /// 0x1000, for example 0x1f and 0x101f, or 0x102 and 0x1102.
    /// </summary>
    internal static uint GetPropertyTypeCode(PropertyType type)
    {
        if (type == PropertyType.Integer16)
        {
            return 2u;
        }
        if (type == PropertyType.Integer32)
        {
            return 3u;
        }
        if (type == PropertyType.Floating32)
        {
            return 4u;
        }
        if (type == PropertyType.Floating64)
        {
            return 5u;
        }
        if (type == PropertyType.Currency)
        {
            return 6u;
        }
        if (type == PropertyType.FloatingTime)
        {
            return 7u;
        }
        if (type == PropertyType.Boolean)
        {
            return 11u;
        }
        if (type == PropertyType.Object)
        {
            return 13u;
        }
        if (type == PropertyType.Integer64)
        {
            return 20u;
        }
        if (type == PropertyType.String8)
        {
            return 30u;
        }
        if (type == PropertyType.String)
        {
            return 0x1fu;
        }
        if (type == PropertyType.Time)
        {
            return 0x40u;
        }
        if (type == PropertyType.Guid)
        {
            return 0x48u;
        }
        if (type == PropertyType.Binary)
        {
            return 0x102u;
        }
        if (type == PropertyType.MultipleInteger16)
        {
            return 0x1002u;
        }
        if (type == PropertyType.MultipleInteger32)
        {
            return 0x1003u;
        }
        if (type == PropertyType.MultipleFloating32)
        {
            return 0x1004u;
        }
        if (type == PropertyType.MultipleFloating64)
        {
            return 0x1005u;
        }
        if (type == PropertyType.MultipleCurrency)
        {
            return 0x1006u;
        }
        if (type == PropertyType.MultipleFloatingTime)
        {
            return 0x1007u;
        }
        if (type == PropertyType.MultipleInteger64)
        {
            return 0x1014u;
        }
        if (type == PropertyType.MultipleString8)
        {
            return 0x101eu;
        }
        if (type == PropertyType.MultipleString)
        {
            return 0x101fu;
        }
        if (type == PropertyType.MultipleTime)
        {
            return 0x1040u;
        }
        if (type == PropertyType.MultipleGuid)
        {
            return 0x1048u;
        }
        if (type == PropertyType.MultipleBinary)
        {
            return 0x1102u;
        }
        // Any type not listed falls back to 30, the same tag as String8.
        return 30u;
    }

    /// <summary>
    /// Splits on ';' and writes one record per name. Each record has a 4-byte length, a fixed
    /// 24-byte header, the UTF-16 text name + "&lt;" + name + NUL, and 2 zero bytes. The stored
    /// length counts only the header and text. For "ab" the text is 12 bytes, the length is 36, the
    /// record takes 42 bytes, and the result is 50 bytes.
    /// </summary>
    internal static byte[] CreateRecipientEntries(string names)
    {
        byte[] destinationArray;
        using (MemoryStream stream = new MemoryStream())
        {
            // An empty input still yields one element, so one record with an empty name is
            // written.
            string[] nameList = names.Split(';');
            for (int i = 0; i < nameList.Length; i++)
            {
                byte[] header = new byte[] { 
                    0, 0, 0, 0, 0x81, 0x2b, 0x1f, 0xa4, 190, 0xa3, 0x10, 0x19, 0x9d, 110, 0, 
                    0xdd, 1, 15, 0x54, 2, 0, 0, 1, 0x80
                 };
                byte[] bytes = Encoding.Unicode.GetBytes(nameList[i] + "<" + nameList[i] + "\0");
                byte[] padding = new byte[2];
                int recordLength = header.Length + bytes.Length;
                stream.Write(BitConverter.GetBytes(recordLength), 0, 4);
                stream.Write(header, 0, header.Length);
                stream.Write(bytes, 0, bytes.Length);
                stream.Write(padding, 0, padding.Length);
            }
            // The output is an 8-byte prefix followed by the records: the record count, then the
            // byte total of the records excluding that prefix.
            destinationArray = new byte[8L + stream.Position];
            int recordCount = nameList.Length;
            int byteTotal = destinationArray.Length - 8;
            Array.Copy(BitConverter.GetBytes(recordCount), 0, destinationArray, 0, 4);
            Array.Copy(BitConverter.GetBytes(byteTotal), 0, destinationArray, 4, 4);
            // GetBuffer can be longer than the written data, so the copy is limited to
            // stream.Position.
            Array.Copy(stream.GetBuffer(), 0L, destinationArray, 8L, stream.Position);
        }
        return destinationArray;
    }

    /// <summary>
    /// The document code page is read after the "ansicpg" marker. The system default encoding is
    /// kept when the marker is missing or the number is not a known code page.
    /// </summary>
    private static Encoding GetDocumentEncoding(string rtf)
    {
        Encoding encoding = Encoding.Default;
        int startIndex = rtf.IndexOf("ansicpg", StringComparison.Ordinal);
        if (startIndex > -1)
        {
            // The number is read from just after the 7-letter marker up to the next backslash. For
            // example, "\ansicpg1252\deff0" yields "1252" and so code page 1252.
            int endIndex = rtf.IndexOf("\\", startIndex + 7, StringComparison.Ordinal);
            if (endIndex > -1)
            {
                string value = rtf.Substring(startIndex + 7, endIndex - startIndex - 7);
                try
                {
                    int codepage = int.Parse(value);
                    encoding = Encoding.GetEncoding(codepage);
                }
                catch
                {
                }
            }
        }
        return encoding;
    }

    /// <summary>
    /// Finds a block that starts at the marker text and ends at the next CRLF. Each line holding
    /// "font_" and a later "{" can add one entry, keyed by a token that begins with "font_". A
    /// marker at index 0 or missing, or no CRLF after it, gives an empty map.
    /// </summary>
    private static IDictionary<string, Encoding> GetFontEncodings(string rtf)
    {
        IDictionary<string, Encoding> dictionary = new Dictionary<string, Encoding>();
        int i = rtf.IndexOf("x_font = \n", StringComparison.Ordinal);
        if (i <= 0)
        {
            return dictionary;
        }
        int endIndex = rtf.IndexOf("\r\n", i, StringComparison.Ordinal);
        if (endIndex <= 0)
        {
            return dictionary;
        }
        string s = rtf.Substring(i + 8, endIndex - i);
        StringReader reader = new StringReader(s);
        string line;
        while ((line = reader.ReadLine()) != null)
        {
            int startIndex = line.IndexOf("font_", StringComparison.Ordinal);
            if (startIndex <= -1)
            {
                continue;
            }
            int braceIndex = line.IndexOf("{", startIndex, StringComparison.Ordinal);
            if (braceIndex <= -1)
            {
                continue;
            }
            // The kept text starts one character after "font_", so tokens[0] is the rest of that
            // first word and the key has to be the next token.
            line = line.Substring(startIndex + 1, (braceIndex - startIndex) - 1);
            string[] tokens = line.Split(new char[] { ' ', '\\' });
            if ((tokens.Length <= 1) || !tokens[1].StartsWith("font_", StringComparison.Ordinal))
            {
                continue;
            }
            string fontTag = tokens[1];
            Encoding encoding = null;
            // Each later token naming a known charset sets the encoding, so the last recognised
            // one wins. With none recognised the entry stays null.
            for (int index = 2; index < tokens.Length; index++)
            {
                if (tokens[index] == "big5")
                {
                    encoding = Encoding.GetEncoding(950);
                }
                else if (tokens[index] == "cp1250")
                {
                    encoding = Encoding.GetEncoding("windows-1250");
                }
                else if (tokens[index] == "cp1251")
                {
                    encoding = Encoding.GetEncoding("windows-1251");
                }
                else if (tokens[index] == "cp1252")
                {
                    encoding = Encoding.GetEncoding("windows-1252");
                }
                else if (tokens[index] == "cp1253")
                {
                    encoding = Encoding.GetEncoding("windows-1253");
                }
                else if (tokens[index] == "cp1254")
                {
                    encoding = Encoding.GetEncoding("windows-1254");
                }
                else if (tokens[index] == "cp1255")
                {
                    encoding = Encoding.GetEncoding("windows-1255");
                }
                else if (tokens[index] == "cp1256")
                {
                    encoding = Encoding.GetEncoding("windows-1256");
                }
                else if (tokens[index] == "cp1257")
                {
                    encoding = Encoding.GetEncoding("windows-1257");
                }
                else if (tokens[index] == "cp1258")
                {
                    encoding = Encoding.GetEncoding("windows-1258");
                }
                else if (tokens[index] == "cp874")
                {
                    encoding = Encoding.GetEncoding("windows-874");
                }
                else if (tokens[index] == "cp437")
                {
                    encoding = Encoding.GetEncoding("IBM437");
                }
                else if (tokens[index] == "cp850")
                {
                    encoding = Encoding.GetEncoding("IBM850");
                }
            }
            // The first line for a tag wins. A null value is stored and later means "use the
            // document encoding".
            if (!dictionary.ContainsKey(fontTag))
            {
                dictionary.Add(fontTag, encoding);
            }
        }
        return dictionary;
    }

    /// <summary>
    /// Looks at the text before length for the latest "\" + tag among all tags in the map. That
    /// tag's encoding is returned, or current when the tag maps to null or no tag occurs. A tag
    /// that is a prefix of another can match at the same index, and then the key enumerated first
    /// wins.
    /// </summary>
    private static Encoding GetFontEncodingAt(string rtf, IDictionary<string, Encoding> map, Encoding current, int length)
    {
        string str = rtf.Substring(0, length);
        Encoding encoding = current;
        int lastIndex = -1;
        foreach (string key in map.Keys)
        {
            int index = str.LastIndexOf("\\" + key, StringComparison.Ordinal);
            if (index <= -1)
            {
                continue;
            }
            if (index <= lastIndex)
            {
                continue;
            }
            encoding = (map[key] != null) ? map[key] : current;
            lastIndex = index;
        }
        return encoding;
    }

    /// <summary>
    /// Returns null when the text has no "{\rtf1", after discarding everything before it. The
    /// following passes each rescan the whole string. Their order matters because every pass works
    /// on the output of the one before it.
    /// </summary>
    internal static RTFConverter DecodeMimeBody(byte[] data)
    {
        string str = Encoding.UTF8.GetString(data, 0, data.Length);
        Encoding current = GetDocumentEncoding(str);
        IDictionary<string, Encoding> map = GetFontEncodings(str);
        str = str.Replace("\\fbidis\\fnil\\fcharset177\\fprq2{\\*\\fname Arial", "font_");
        string text = null;
        int index = str.IndexOf("{\\rtf1", StringComparison.Ordinal);
        if (index <= -1)
        {
            return null;
        }
        text = str.Substring(index);

        // Escapes are treated as "}" + one character + two hex digits. When the next "}" lies
        // exactly 4 characters later, the two escapes form one 2-byte sequence decoded together.
        // For example, "}'e9" under windows-1252 becomes "é".
        int num2 = text.IndexOf("}", StringComparison.Ordinal);
        while (num2 > -1)
        {
            Encoding encoding = GetFontEncodingAt(text, map, current, num2);
            // The search for the next brace starts 2 characters on so the brace at num2 does not
            // count; Math.Min keeps the start inside the string.
            int startIndex = text.IndexOf("}", Math.Min(num2 + 2, text.Length), StringComparison.Ordinal);
            string escape = null;
            byte[] buffer = null;
            try
            {
                if (startIndex == (num2 + 4))
                {
                    escape = text.Substring(num2, 8);
                    string str8 = escape.Substring(2, 2);
                    string str9 = escape.Substring(6, 2);
                    byte num3 = Convert.ToByte(str8, 0x10);
                    byte num4 = Convert.ToByte(str9, 0x10);
                    buffer = new byte[2];
                    buffer[0] = num3;
                    buffer[1] = num4;
                }
                else
                {
                    escape = text.Substring(num2, 4);
                    string str10 = escape.Substring(2);
                    byte num3 = Convert.ToByte(str10, 0x10);
                    buffer = new byte[] { num3 };
                }
                if ((buffer != null) && (escape != null))
                {
                    string decoded = encoding.GetString(buffer, 0, buffer.Length);
                    // Replace changes every copy of this escape, not only the one at num2, and the
                    // search then restarts at the start of the text.
                    text = text.Replace(escape, decoded);
                }
            }
            catch (FormatException)
            {
                // When the digits are not hex, only the leading "}" is dropped from each copy, so
                // the search moves past it.
                text = text.Replace(escape, escape.Substring(1));
            }
            catch (ArgumentException)
            {
                // Substring past the end throws ArgumentOutOfRangeException, which this handler
                // also catches. escape is still null when the 4-character read failed, so the rest
                // of the text is used.
                if (escape == null)
                {
                    escape = text.Substring(num2);
                }
                text = text.Replace(escape, escape.Substring(1));
            }
            num2 = text.IndexOf("}", StringComparison.Ordinal);
        }

        int num12 = 0;
        // Each pass removes the span from "{\rtf1" to the next "{". That span is replaced by the
        // stylesheet group or by the text after the backslash of "\line" when those fall inside
        // it; otherwise it is replaced by nothing.
        while (num12 > -1)
        {
            num12 = text.IndexOf("{\\rtf1", 0, StringComparison.Ordinal);
            if (num12 > -1)
            {
                int num13 = text.IndexOf("{", num12 + 1, StringComparison.Ordinal);
                int num34 = text.IndexOf("\\line", num12, StringComparison.Ordinal);
                int num36 = text.IndexOf("{\\stylesheet", num12, StringComparison.Ordinal);
                if ((num36 > -1) && (num13 > -1) && (num36 < num13) && (num36 < num34))
                {
                    string whole = text.Substring(num12, num13 - num12);
                    string inner = text.Substring(num36, num13 - num36);
                    text = text.Replace(whole, inner);
                }
                else if ((num34 > -1) && (num13 > -1) && (num34 < num13))
                {
                    string whole = text.Substring(num12, num13 - num12);
                    string inner = text.Substring(num34 + 1, num13 - num34 - 1);
                    text = text.Replace(whole, inner);
                }
                else
                {
                    string str21 = text.Substring(num12, num13 - num12);
                    text = text.Replace(str21, "");
                }
            }
        }

        IList<int> list2 = new List<int>();
        int num14 = 0;
        int num15 = 0;
        // Marks spans that start at each "\'" and end 9 characters past the next space, or 10 when
        // that space and the next "}" share an index, capped at the text length. Searching resumes
        // at each span's end, so spans come out increasing and never overlap, which the copy loop
        // below relies on.
        while ((num14 > -1) && (num15 > -1))
        {
            num14 = text.IndexOf(@"\'", num14, StringComparison.Ordinal);
            if (num14 > -1)
            {
                num15 = text.IndexOf(" ", num14, StringComparison.Ordinal);
                int num16 = text.IndexOf("}", num14, StringComparison.Ordinal);
                int num17 = (num15 != num16) ? 9 : 10;
                if (num15 > -1)
                {
                    list2.Add(num14);
                    list2.Add(Math.Min(num15 + num17, text.Length));
                    num14 = Math.Min(num15 + num17, text.Length);
                }
            }
            else
            {
                num15 = -1;
            }
        }

        // Copies the text between recorded [start, end) pairs, which cuts every span out in a
        // single pass.
        StringBuilder stringBuilder = new StringBuilder(text.Length);
        int position = 0;
        for (int i = 0; i < (list2.Count - 1); i += 2)
        {
            int start = list2[i];
            int end = list2[i + 1];
            stringBuilder.Append(text.Substring(position, start - position));
            position = end;
        }
        stringBuilder.Append(text.Substring(position, text.Length - position));
        text = stringBuilder.ToString();

        IList<int> list4 = new List<int>();
        int num24 = 0;
        int num25 = 0;
        // The "{" of "\{" itself is found first, so each span is exactly those two characters and
        // this pass deletes every "\{".
        while ((num24 > -1) && (num25 > -1))
        {
            num24 = text.IndexOf("\\{", num24, StringComparison.Ordinal);
            if (num24 > -1)
            {
                num25 = text.IndexOf("{", num24, StringComparison.Ordinal);
                if (num25 > -1)
                {
                    list4.Add(num24);
                    list4.Add(num25 + 1);
                    num24 = num25 + 1;
                }
            }
            else
            {
                num25 = -1;
            }
        }

        stringBuilder = new StringBuilder(text.Length);
        position = 0;
        for (int i = 0; i < (list4.Count - 1); i += 2)
        {
            int start = list4[i];
            int end = list4[i + 1];
            stringBuilder.Append(text.Substring(position, start - position));
            position = end;
        }
        stringBuilder.Append(text.Substring(position, text.Length - position));
        text = stringBuilder.ToString();

        // Cuts from each "\[" up to, but not including, the "{" that closes it. A "font_" found
        // before the next "{" raises depth, so that "{" is used up to lower depth again instead of
        // ending the span. The loop stops when no "{" remains.
        IList<int> list3 = new List<int>();
        int num18 = text.IndexOf("\\[", StringComparison.Ordinal);
        int depth = 0;
        int num20 = num18;
        while (num18 > -1)
        {
            int num19 = text.IndexOf("font_", num20 + 1, StringComparison.Ordinal);
            int num21 = text.IndexOf("{", num20 + 1, StringComparison.Ordinal);
            if (num21 == -1)
            {
                break;
            }
            if ((depth == 0) && ((num21 < num19) || (num19 == -1)))
            {
                list3.Add(num18);
                list3.Add(num21);
                num20 = num21;
                num18 = text.IndexOf("\\[", num20 + 1, StringComparison.Ordinal);
                num20 = num18;
                continue;
            }
            if (depth > 0)
            {
                if ((num21 < num19) || (num19 == -1))
                {
                    depth--;
                    num20 = num21;
                    continue;
                }
            }
            if (num19 < num21)
            {
                depth++;
                num20 = num19;
            }
        }

        stringBuilder = new StringBuilder(text.Length);
        position = 0;
        for (int i = 0; i < (list3.Count - 1); i += 2)
        {
            int start = list3[i];
            int end = list3[i + 1];
            stringBuilder.Append(text.Substring(position, start - position));
            position = end;
        }
        stringBuilder.Append(text.Substring(position, text.Length - position));
        text = stringBuilder.ToString();

        // Fixed control words are renamed or dropped. Earlier replacements can create or remove
        // text that later ones match, so their order must be kept.
        text = text.Replace("\\fdecor\\fcharset0", "font_");
        text = text.Replace("\\fdecor\\fcharset2", "\\{");
        text = text.Replace("\\fdecor\\fcharset161", "");
        text = text.Replace("{", "");
        text = text.Replace("\\{", "{");
        text = text.Replace("\\fswiss\\fcharset186", "\\");
        text = text.Replace("\\fcharset162", "");
        text = text.Replace("\\fcharset163", "");
        text = text.Replace("\\fdecor\\fcharset77", "");
        text = text.Replace("\\u9?", "");
        text = text.Replace("\\fdecor\\fcharset254", "");
        text = text.Replace("\\fnil\\fcharset128", "");
        text = text.Replace("\\fcharset204", "");
        text = text.Replace("\\fcharset255", "");
        text = text.Replace("\\kerning2", "");
        text = text.Replace("\\kerning1", "");
        text = text.Replace("\\kerning0", "");
        text = text.Replace("\\charrsid11959194", "");
        text = text.Replace("\\charrsid12209606", "");
        text = text.Replace("\\charrsid8060929", "");
        text = text.Replace("\\charrsid3421287", "");
        text = text.Replace("\\charrsid4086890", "");
        text = text.Replace("\\charrsid3288819", "");
        text = text.Replace("\\charrsid13584678", "");
        text = text.Replace("\\charrsid16405814", "");
        text = text.Replace("\\charrsid16536845", "");
        text = text.Replace("\\charrsid1822454", "");
        text = text.Replace("\\charrsid1646670", "");
        text = text.Replace("\\charrsid5194331", "");
        text = text.Replace("\\charrsid10232461", "");
        text = text.Replace("\\charrsid6565537", "");
        text = text.Replace("\\charrsid1510625", "");
        text = text.Replace("\\charrsid7092326", "");
        text = text.Replace("\\charrsid15291574", "");
        text = text.Replace("\\charrsid10295595", "");
        text = text.Replace("\\charrsid7424256", "");
        text = text.Replace("\\charrsid5517269", "");
        text = text.Replace("\\charrsid16211456", "");
        text = text.Replace("\\charrsid7096757", "");
        text = text.Replace("\\charrsid4869777", "");
        text = text.Replace("\\charrsid16094352", "");
        text = text.Replace("\\charrsid8267081", "");
        text = text.Replace("\\charrsid13978255", "");
        text = text.Replace("\\charrsid2305038", "");
        text = text.Replace("\\charrsid2827712", "");
        text = text.Replace("\\charrsid2833160", "");
        text = text.Replace("\\charrsid2831112", "");
        text = text.Replace("\\insrsid4718026", "");
        text = text.Replace("\\insrsid4201159", "");
        text = text.Replace("\\insrsid11848019", "");
        text = text.Replace("\\insrsid13712691", "");
        text = text.Replace("\\insrsid11916804", "");
        text = text.Replace("\\insrsid12278552", "");

        int num29 = 0;
        // Turns "\'" + decimal digits + "\}" into one character when the "\}" is at most 8
        // characters away; for example "\'65\}" becomes "A". After a successful replacement num29
        // stays put, so text that has moved into that position is checked again.
        while (num29 > -1)
        {
            num29 = text.IndexOf(@"\'", num29, StringComparison.Ordinal);
            if (num29 <= -1)
            {
                continue;
            }
            int num30 = text.IndexOf("\\}", num29, StringComparison.Ordinal);
            // With no "\}" close enough, the search moves on by one character.
            if ((num30 <= num29) || (num30 > (num29 + 8)))
            {
                num29++;
                continue;
            }
            string oldValue = text.Substring(num29, (num30 - num29) + 1);
            string str12 = text.Substring(num29 + 2, (num30 - num29) - 2);
            try
            {
                char character = (char) int.Parse(str12);
                text = text.Replace(oldValue, character.ToString());
            }
            catch (FormatException)
            {
                // When the digits do not parse, only the leading backslash is removed, so this
                // spot no longer matches "\'".
                text = text.Replace(oldValue, oldValue.Substring(1));
            }
        }

        // The document-level encoding is passed on; per-font encodings were only used for the hex
        // escapes above.
        return new RTFConverter(text, current);
    }

    /// <summary>
    /// The 16-byte header holds the compressed size, the raw size, a marker and a fourth value that
    /// is read and skipped. Input under 16 bytes or an unknown marker throws ArgumentException. A
    /// size mismatch returns an empty array instead.
    /// </summary>
    internal static byte[] Decompress(byte[] src)
    {
        byte[] destinationArray = Encoding.ASCII.GetBytes("{\\rtf1\\ansi\\mac\\deff0\\deftab720{\\fonttbl;}{\\f0\\fnil \\froman \\fswiss \\fmodern \\fscript \\fdecor MS Sans SerifSymbolArialTimes New RomanCourier{\\colortbl\\red0\\green0\\blue0\r\n\\par \\pard\\plain\\f0\\fs20\\b\\i\\u\\tab\\tx");
        int i = 0;
        int outIndex = 0;
        if ((src == null) || (src.Length < 0x10))
        {
            throw new ArgumentException();
        }
        int compressedSize = (int) ReadUInt32(src, i);
        i += 4;
        int rawSize = (int) ReadUInt32(src, i);
        i += 4;
        int magic = (int) ReadUInt32(src, i);
        i += 4;
        ReadUInt32(src, i);
        i += 4;
        // The stored size excludes its own 4 bytes; for a 100-byte input it must be 96.
        if (compressedSize != src.Length - 4)
        {
            return new byte[0];
        }
        byte[] sourceArray;
        // With this marker the payload is copied as it stands, trimmed to the bytes actually
        // present.
        if (magic == 0x414c454d)
        {
            if (rawSize > (src.Length - i))
            {
                rawSize = src.Length - i;
            }
            sourceArray = new byte[rawSize];
            Array.Copy(src, i, sourceArray, outIndex, rawSize);
            return sourceArray;
        }
        if (magic != 0x75465a4c)
        {
            throw new ArgumentException();
        }
        // The output buffer starts with the preset dictionary bytes so back-references can reach into
        // that prefix. The prefix is stripped again before returning.
        sourceArray = new byte[destinationArray.Length + rawSize];
        Array.Copy(destinationArray, 0, sourceArray, 0, destinationArray.Length);
        outIndex = destinationArray.Length;
        int num7 = 0;
        int flags = 0;
        while (outIndex < sourceArray.Length)
        {
            // A new flag byte is read before every 8 tokens and shifted right once per token, so
            // bit 0 selects each token in order, lowest bit first.
            flags = ((num7++ % 8) == 0) ? ReadByte(src, i++) : (flags >> 1);
            if ((flags & 1) == 1)
            {
                int offset = ReadByte(src, i++);
                int length = ReadByte(src, i++);
                // The two bytes give a 12-bit offset (first byte << 4, plus the high nibble of the
                // second) and a length of the low nibble + 2, so 2 to 17 bytes.
                offset = (offset << 4) | (length >> 4);
                length = (length & 15) + 2;
                // The offset lies inside the 4096-byte window that holds outIndex, or the window
                // before it when it is not behind outIndex. For example, at outIndex 5000 offset
                // 100 gives 4196, while offset 1000 gives 5096, which is pulled back to 1000.
                offset = ((outIndex / 4096) * 4096) + offset;
                if (offset >= outIndex)
                {
                    offset -= 4096;
                }
                int end = offset + length;
                // Bytes are copied one at a time, so a reference that overlaps the bytes it is
                // writing repeats recent output.
                while (offset < end)
                {
                    try
                    {
                        // An index outside the buffer, including a reference that runs past the
                        // raw size, ends decoding with an empty array.
                        sourceArray[outIndex++] = sourceArray[offset++];
                    }
                    catch (IndexOutOfRangeException)
                    {
                        return new byte[0];
                    }
                }
            }
            else
            {
                try
                {
                    sourceArray[outIndex++] = src[i++];
                }
                catch (IndexOutOfRangeException)
                {
                    return new byte[0];
                }
            }
        }
        src = sourceArray;
        sourceArray = new byte[rawSize];
        // Drops the preset prefix and keeps exactly rawSize decoded bytes.
        Array.Copy(src, destinationArray.Length, sourceArray, 0, rawSize);
        return sourceArray;
    }

    /// <summary>
    /// Zero or negative gives Encoding.Default; a page the platform rejects gives UTF-8, unlike
    /// GetDocumentEncoding, which keeps Default in that case.
    /// </summary>
    internal static Encoding GetEncodingByCodePage(long codePage)
    {
        Encoding encoding = Encoding.Default;
        if (codePage > 0L)
        {
            try
            {
                encoding = Encoding.GetEncoding((int) codePage);
            }
            catch
            {
                encoding = Encoding.UTF8;
            }
        }
        return encoding;
    }

    private static int ReadByte(byte[] data, int index)
    {
        return (data[index] & 0xff);
    }

    /// <summary>
    /// Joins two bytes low-first into a 16-bit value; for example (0x34, 0x12) gives 0x1234.
    /// </summary>
    private static int MakeWord(int low, int high)
    {
        return (((low & 0xff) | ((high & 0xff) << 8)) & 0xffff);
    }

    /// <summary>
    /// Reads little-endian whatever the machine order is. The &lt;&lt; 24 of a byte of 0x80 or more
    /// makes a negative int, and the mask restores the unsigned value: bytes 00 00 00 80 give
    /// 2147483648.
    /// </summary>
    private static long ReadUInt32(byte[] data, int index)
    {
        return ((((data[index] & 0xff) | ((data[index + 1] & 0xff) << 8)) | ((data[index + 2] & 0xff) << 0x10)) | ((data[index + 3] & 0xff) << 0x18)) & 0xffffffffL;
    }

    /// <summary>
    /// Escapes the text and wraps it in a fixed RTF header. Both scans run backwards, so text
    /// inserted at i does not shift positions not yet visited.
    /// </summary>
    internal static string NormalizeHtmlBody(string html, int codePage)
    {
        string text2;
        string s = new string(new char[5]);
        string str5 = html;
        // This one code page value is replaced with 0 before it is written into the header.
        if (codePage == 0xfde9)
        {
            codePage = 0;
        }
        for (int i = str5.Length - 1; i >= 0; i--)
        {
            char ch = str5[i];
            if (ch > '\r')
            {
                switch (ch)
                {
                    case '\\':
                    case '{':
                    case '}':
                        // Backslashes and braces get a leading backslash so they read as literal
                        // characters.
                        str5 = str5.Insert(i, "\\");
                        break;
                }
            }
            else if (ch == '\t')
            {
                str5 = str5.Remove(i, 1);
                str5 = str5.Insert(i, "\\u9?");
            }
            else if (ch == '\r')
            {
                if ((i < (str5.Length - 1)) && (str5[i + 1] == '\n'))
                {
                    // "\line" goes in front of the CR, and the CRLF itself stays in the text.
                    str5 = str5.Insert(i, "\\line");
                }
            }
            if (ch > 0x80)
            {
                s = string.Format(@"\u{0}?", ch);
                str5 = str5.Remove(i, 1);
                str5 = str5.Insert(i, s);
            }
        }
        // Starts one before the end, so a "<" in the last position is never treated as a tag.
        for (int index = str5.Length - 2; index >= 0; index--)
        {
            if (str5[index] == '<')
            {
                int num4 = 0;
                for (int j = index + 1; j < str5.Length; j++)
                {
                    if (str5[j] == '>')
                    {
                        num4 = j;
                        break;
                    }
                }
                if (num4 == 0)
                {
                    // An unclosed "<" discards all escaping and returns the input unchanged.
                    return html;
                }
                string str2 = str5.Substring(index, (num4 + 1) - index);
                string str3 = str2;
                if ((str3.ToUpper().Substring(0, 2) == "A:") && (str3.ToUpper().Substring(0, 2) == "M:") && (str3.ToUpper().Substring(0, 3) == "IMG") && (str3.ToUpper().Substring(0, 3) == "HTTP"))
                {
                    text2 = string.Empty;
                }
                else
                {
                    text2 = @"file:\\";
                }
                if (str2[1] == '/')
                {
                    str2 = "<" + text2 + str2 + "{";
                }
                else
                {
                    str2 = "<" + text2 + str2 + "{";
                }
                str5 = str5.Remove(index, (num4 - index) + 1);
                str5 = str5.Insert(index, str2);
            }
        }
        // The code page is written in five places, beginning after \ansicpg and as the \fcharset
        // of font f0. For 1252 the output begins "{\rtf1\ansi\ansicpg1252\deff2". The escaped body
        // follows the fixed color table and stylesheet, and a final "{" ends the text.
        return string.Concat(new object[] {
            @"{\rtf1\ansi\ansicpg", codePage,
            @"\deff2\deflang1033\deflangfe1033{\fonttbl{\f0\fnil\fcharset", codePage,
            @" Tahoma;}{\f1\froman\fcharset2 Symbol;}{\f2\fmodern\fcharset2 Courier New;}{\f3\fswiss\fcharset161 Tahoma;}{", codePage,
            @"\f4\fswiss\fcharset128 Arial;}{\f5\fbidi \froman\fcharset254\fprq2 Times New Roman;}{\f7\fswiss\fcharset238 Trebuchet MS;}{", codePage,
            @"\f8\fswiss\fcharset204 Verdana;}{\f10\fscript\fcharset134 Comic Sans MS;}}", codePage,
            "\r\n{\\colortbl ;\\red255\\green0\\blue0;\\red0\\green255\\blue0;\\red0\\green0\\blue255;}\r\n{\\*\\generator RICHTASKS;}{\\stylesheet{\\s2 Normal;}{\\*\\s2 Hyperlink;}{\\*\\s3 Hyperlink Followed;}{\\*\\cs4 Default Paragraph Font;}}\r\n\\",
            str5,
            "{" });
    }
}
