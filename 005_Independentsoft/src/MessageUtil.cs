/*
 * Static helpers for message property data: turning stored minute counts into dates, building
 * lookup keys, finding extended property ids, unpacking offset-indexed string arrays, sizing and
 * coding property types, and packing recipient entry blobs. Decompress expands a compressed body
 * against a preset RTF dictionary. ParseHtmlBody turns RTF text back into HTML:
 * GetCodePageEncoding reads the document code page, ParseFontTable maps font keys to encodings,
 * and FindFontEncoding picks the encoding in force at each hex escape before control markup is
 * stripped. ConvertTextToRtf works the other way, wrapping text and tags in RTF tokens. The class
 * has no fields, so no call depends on an earlier one.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.IO;

using Independentsoft.Msg;

internal class MessageUtil
{
    /// <summary>
    /// Treats the argument as a count of minutes after midnight on 1 January 1601 and returns that
    /// moment, so 1440 gives 2 January 1601; zero or negative counts give DateTime.MinValue. The
    /// result's Kind is Unspecified.
    /// </summary>
    internal static DateTime ToDateTime(int minutes)
    {
        if (minutes <= 0)
        {
            return DateTime.MinValue;
        }

        DateTime utc = new DateTime(1601, 1, 1);

        try
        {
            return utc.AddMinutes(minutes);
        }
        catch (Exception)
        {
        }

        return DateTime.MinValue;
    }

    /// <summary>
    /// With a 16-byte search key, reads its two halves as unsigned 64-bit integers in machine byte
    /// order and joins binaryId and both numbers with semicolons, e.g. 5 with halves 1 and 2 gives
    /// "5;1;2". With a null key or any other length, the key is just the decimal binaryId.
    /// </summary>
    internal static String CreateKey(uint binaryId, byte[] searchKey)
    {
        ulong mailboxGuid = 0, localId = 0;
        string tempString = String.Empty;
        string[] keyParts = null;

        if (searchKey != null)
        {
            if (searchKey.Length == 16)
            {
                mailboxGuid = BitConverter.ToUInt64(searchKey, 0);
                localId = BitConverter.ToUInt64(searchKey, 8);

                keyParts = new string[5];
                keyParts[0] = binaryId.ToString();
                keyParts[1] = ";";
                keyParts[2] = mailboxGuid.ToString();
                keyParts[3] = ";";
                keyParts[4] = localId.ToString();

                tempString = String.Join("", keyParts);
                return tempString;
            }
        }

        return binaryId.ToString();
    }

    /// <summary>
    /// Same composition as the overload above, but starting from a name; a null or non-16-byte key
    /// returns name unchanged, null included. A null name with a valid key gives an empty first
    /// field, e.g. ";1;2", because String.Join treats null elements as empty.
    /// </summary>
    internal static String CreateKey(String name, byte[] searchKey)
    {
        ulong mailboxGuid = 0, localId = 0;
        string tempString = String.Empty;
        string[] keyParts = null;

        if (searchKey != null)
        {
            if (searchKey.Length == 16)
            {
                mailboxGuid = BitConverter.ToUInt64(searchKey, 0);
                localId = BitConverter.ToUInt64(searchKey, 8);

                keyParts = new string[5];
                keyParts[0] = name;
                keyParts[1] = ";";
                keyParts[2] = mailboxGuid.ToString();
                keyParts[3] = ";";
                keyParts[4] = localId.ToString();

                tempString = String.Join("", keyParts);
                return tempString;
            }
        }

        return name;
    }

    /// <summary>
    /// Linear search returning the first position whose entry matches item by identity and by
    /// property set, or -1. Identity holds when item has a non-null Name equal to the entry's, or
    /// failing that when the tags are equal and item's TagType is Id; the entry's own TagType is
    /// never consulted.
    /// </summary>
    internal static int IndexOf(IList<ExtendedPropertyId> array, ExtendedPropertyId item)
    {
        if (array.Count == 0)
        {
            return -1;
        }

        for (int i = 0; i < array.Count; i++)
        {
            ExtendedPropertyId current = array[i];
            bool match = false;

            if (item.Name != null && current.Name == item.Name)
            {
                match = true;
            }
            else if (current.Tag == item.Tag && item.TagType == PropertyTagType.Id)
            {
                match = true;
            }

            if (!match)
            {
                continue;
            }

            // Both property sets must be non-null, equally long and equal byte for byte; a null
            // set on either side never matches, so an entry without a set cannot be found here.
            bool samePropertySet = true;

            if (current.PropertySetId != null && item.PropertySetId != null && current.PropertySetId.Length == item.PropertySetId.Length)
            {
                for (int j = 0; j < current.PropertySetId.Length; j++)
                {
                    if (current.PropertySetId[j] != item.PropertySetId[j])
                    {
                        samePropertySet = false;
                    }
                }
            }
            else
            {
                samePropertySet = false;
            }

            if (samePropertySet)
            {
                return i;
            }
        }

        return -1;
    }

    /// <summary>
    /// Reads a 32-bit count at offset 0, then that many 32-bit start offsets from offset 4, then
    /// the string bytes. Each string runs from its start to the next string's start, and the last
    /// one to the end of data. For example, count 2 with offsets 12 and 15 in a 20-byte array
    /// decodes bytes 12–14 and 15–19.
    /// </summary>
    internal static String[] ParseStringArray(byte[] data, Encoding encoding)
    {
        uint count;
        String[] array;
        int start;
        int end;

        if (data == null)
        {
            return new String[0];
        }

        if (data.Length < 4)
        {
            return new String[0];
        }

        count = BitConverter.ToUInt32(data, 0);

        // Counts above 65535 give an empty array, so the header value alone cannot drive a huge
        // allocation.
        if (count > UInt16.MaxValue)
        {
            return new String[0];
        }

        array = new String[count];

        for (int position = 0; position < count; position++)
        {
            start = BitConverter.ToInt32(data, position * 4 + 4);

            if (position < count - 1)
            {
                end = BitConverter.ToInt32(data, position * 4 + 8);
            }
            else
            {
                end = data.Length;
            }

            // A start offset above the following one leaves that slot null instead of decoding a
            // negative length.
            if (end >= start)
            {
                array[position] = encoding.GetString(data, start, end - start);
            }
        }

        return array;
    }

    /// <summary>
    /// String types add one terminator, measured in the given encoding, to the data length, so 10
    /// bytes in a two-byte-per-character encoding give 12. A null string counts as 1 whatever the
    /// encoding, and null data of any other type counts as 0.
    /// </summary>
    internal static UInt32 GetSize(byte[] data, PropertyType type, Encoding encoding)
    {
        if (data == null)
        {
            if (type == PropertyType.String8 || type == PropertyType.String)
            {
                return 1;
            }

            return 0;
        }

        if (type == PropertyType.String8 || type == PropertyType.String)
        {
            return (UInt32)(data.Length + encoding.GetBytes("\0").Length);
        }

        return (UInt32)data.Length;
    }

    /// <summary>
    /// Maps each PropertyType to a numeric code. Each Multiple type is its single-valued code plus
    /// 4096 (0x1000), e.g. Binary 258 becomes 4354 and String 31 becomes 4127. Any type not listed
    /// falls back to 30, the String8 code.
    /// </summary>
    internal static UInt32 GetPropertyTypeCode(PropertyType type)
    {
        if (type == PropertyType.Integer16)
        {
            return 2;
        }
        else if (type == PropertyType.Integer32)
        {
            return 3;
        }
        else if (type == PropertyType.Floating32)
        {
            return 4;
        }
        else if (type == PropertyType.Floating64)
        {
            return 5;
        }
        else if (type == PropertyType.Currency)
        {
            return 6;
        }
        else if (type == PropertyType.FloatingTime)
        {
            return 7;
        }
        else if (type == PropertyType.Boolean)
        {
            return 11;
        }
        else if (type == PropertyType.Object)
        {
            return 13;
        }
        else if (type == PropertyType.Integer64)
        {
            return 20;
        }
        else if (type == PropertyType.String8)
        {
            return 30;
        }
        else if (type == PropertyType.String)
        {
            return 31;
        }
        else if (type == PropertyType.Time)
        {
            return 64;
        }
        else if (type == PropertyType.Guid)
        {
            return 72;
        }
        else if (type == PropertyType.Binary)
        {
            return 258;
        }
        else if (type == PropertyType.MultipleInteger16)
        {
            return 4098;
        }
        else if (type == PropertyType.MultipleInteger32)
        {
            return 4099;
        }
        else if (type == PropertyType.MultipleFloating32)
        {
            return 4100;
        }
        else if (type == PropertyType.MultipleFloating64)
        {
            return 4101;
        }
        else if (type == PropertyType.MultipleCurrency)
        {
            return 4102;
        }
        else if (type == PropertyType.MultipleFloatingTime)
        {
            return 4103;
        }
        else if (type == PropertyType.MultipleInteger64)
        {
            return 4116;
        }
        else if (type == PropertyType.MultipleString8)
        {
            return 4126;
        }
        else if (type == PropertyType.MultipleString)
        {
            return 4127;
        }
        else if (type == PropertyType.MultipleTime)
        {
            return 4160;
        }
        else if (type == PropertyType.MultipleGuid)
        {
            return 4168;
        }
        else if (type == PropertyType.MultipleBinary)
        {
            return 4354;
        }

        return 30;
    }

    /// <summary>
    /// Splits value on semicolons and writes one entry per item, keeping empty items, so "a;;b"
    /// gives three entries and "" gives one. Each entry is a 4-byte length, the fixed 24-byte
    /// header, the item as UTF-16 text in the form item:item with a terminating null character, and
    /// two zero bytes.
    /// </summary>
    internal static byte[] CreateRecipientEntries(string value)
    {
        byte[] header = { 0x00, 0x00, 0x00, 0x00, 0x81, 0x2b, 0x1f, 0xa4, 0xbe, 0xa3, 0x10, 0x19, 0x9d, 0x6e, 0x00, 0xdd,
                             0x01, 0x0f, 0x54, 0x02, 0x00, 0x00, 0x01, 0x80};

        int internalBodyLength = 0;

        string[] items = value.Split(';');

        MemoryStream s = new MemoryStream();

        for (int i = 0; i < items.Length; i++)
        {
            byte[] body = Encoding.Unicode.GetBytes(items[i] + ":" + items[i] + "\0");

            // The stored length covers the header and the text but not the two padding bytes. For
            // item "ab", the text "ab:ab" plus null is 6 characters or 12 bytes, so the length is
            // 36 and the whole entry takes 4 + 24 + 12 + 2 = 42 bytes.
            internalBodyLength = header.Length + body.Length;

            byte[] padding = new byte[2];

            s.Write(BitConverter.GetBytes(internalBodyLength), 0, 4);
            s.Write(header, 0, header.Length);
            s.Write(body, 0, body.Length);
            s.Write(padding, 0, padding.Length);
        }

        // The result is prefixed with the item count and the byte length of all entries; for the
        // single item "ab" that is count 1, length 42, and a 50-byte buffer.
        byte[] buffer = new byte[s.Position + 8];

        int itemCount = items.Length;
        int dataLength = buffer.Length - 8;

        Array.Copy(BitConverter.GetBytes(itemCount), 0, buffer, 0, 4);
        Array.Copy(BitConverter.GetBytes(dataLength), 0, buffer, 4, 4);
        // GetBuffer returns the stream's backing array, which can be longer than what was written,
        // so only Position bytes are copied.
        Array.Copy(s.GetBuffer(), 0, buffer, 8, s.Position);

        return buffer;
    }

    /// <summary>
    /// Finds the first "ansicpg" keyword and parses the digits between its seven letters and the
    /// next StringTable.Get(23107) token as a code page. For example, "ansicpg1252" followed by
    /// that token gives code page 1252. A missing keyword or terminator, unparsable digits or an
    /// unsupported code page all leave Encoding.Default.
    /// </summary>
    private static Encoding GetCodePageEncoding(String str)
    {
        int start;
        int end;

        Encoding encoding = Encoding.Default;

        start = str.IndexOf("ansicpg", StringComparison.Ordinal);

        if (start > -1)
        {
            end = str.IndexOf(StringTable.Get(23107), start + 7, StringComparison.Ordinal);

            if (end > -1)
            {
                String charSetString = str.Substring(start + 7, end - start - 7);

                try
                {
                    int codePage = Int32.Parse(charSetString);
                    encoding = Encoding.GetEncoding(codePage);
                }
                catch { } // failure should be okay
            }
        }

        return encoding;
    }

    /// <summary>
    /// Maps font keys to encodings by reading the section between the 117743 and 117753 markers
    /// line by line. On each line, the text between the first 121157 token and the next 121159
    /// token is split on spaces and backslashes. The second part is the key when it starts with the
    /// 117756 token, and the later parts are checked against a fixed list of tokens that each
    /// select an encoding.
    /// </summary>
    private static IDictionary<String, Encoding> ParseFontTable(String str)
    {
        Dictionary<String, Encoding> dicEncoding = new Dictionary<string, Encoding>();
        StringReader sr;
        int currentPos = str.IndexOf(StringTable.Get(117743), StringComparison.Ordinal);

        // A section marker at index 0 is handled like a missing one, because only a positive index
        // continues.
        if (currentPos > 0)
        {
            int endPos = str.IndexOf(StringTable.Get(117753), currentPos, StringComparison.Ordinal);

            if (endPos > 0)
            {
                String s = str.Substring(currentPos + 8, endPos - currentPos);

                sr = new StringReader(s);

                while ((s = sr.ReadLine()) != null)
                {
                    int idxCharsetName = s.IndexOf(StringTable.Get(121157), StringComparison.Ordinal);

                    if (idxCharsetName > -1)
                    {
                        int idxCharsetEnd = s.IndexOf(StringTable.Get(121159), idxCharsetName, StringComparison.Ordinal);

                        if (idxCharsetEnd > -1)
                        {
                            s = s.Substring(idxCharsetName + 1, idxCharsetEnd - idxCharsetName - 1);

                            string[] parts = s.Split(new char[2] { ' ', '\\' });

                            if (parts.Length > 1)
                            {
                                if (parts[1].StartsWith(StringTable.Get(117756), StringComparison.Ordinal))
                                {
                                    String key = parts[1];
                                    Encoding e = null;

                                    // When several parts match, the last one decides. When none
                                    // match, the key maps to null, which FindFontEncoding treats
                                    // as the document encoding.
                                    for (int idx = 2; idx < parts.Length; idx++)
                                    {
                                        if (parts[idx] == StringTable.Get(117758))
                                        {
                                            e = Encoding.GetEncoding(932);
                                        }
                                        else if (parts[idx] == StringTable.Get(117706))
                                        {
                                            e = Encoding.GetEncoding(StringTable.Get(117702));
                                        }
                                        else if (parts[idx] == StringTable.Get(117717))
                                        {
                                            e = Encoding.GetEncoding(StringTable.Get(116769));
                                        }
                                        else if (parts[idx] == StringTable.Get(116792))
                                        {
                                            e = Encoding.GetEncoding(StringTable.Get(116788));
                                        }
                                        else if (parts[idx] == StringTable.Get(116745))
                                        {
                                            e = Encoding.GetEncoding(StringTable.Get(116741));
                                        }
                                        else if (parts[idx] == StringTable.Get(116754))
                                        {
                                            e = Encoding.GetEncoding(StringTable.Get(116846));
                                        }
                                        else if (parts[idx] == StringTable.Get(116859))
                                        {
                                            e = Encoding.GetEncoding(StringTable.Get(116855));
                                        }
                                        else if (parts[idx] == StringTable.Get(116804))
                                        {
                                            e = Encoding.GetEncoding(StringTable.Get(116816));
                                        }
                                        else if (parts[idx] == StringTable.Get(116909))
                                        {
                                            e = Encoding.GetEncoding(StringTable.Get(116921));
                                        }
                                        else if (parts[idx] == StringTable.Get(116918))
                                        {
                                            e = Encoding.GetEncoding(StringTable.Get(116866));
                                        }
                                        else if (parts[idx] == StringTable.Get(116895))
                                        {
                                            e = Encoding.GetEncoding(StringTable.Get(116971));
                                        }
                                        else if (parts[idx] == StringTable.Get(116984))
                                        {
                                            e = Encoding.GetEncoding(StringTable.Get(116980));
                                        }
                                        else if (parts[idx] == StringTable.Get(116928))
                                        {
                                            e = Encoding.GetEncoding(StringTable.Get(116956));
                                        }
                                    }

                                    // A key seen again on a later line is ignored, so the first
                                    // definition of a font wins.
                                    if (!dicEncoding.ContainsKey(key))
                                    {
                                        dicEncoding.Add(key, e);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        return dicEncoding;
    }

    /// <summary>
    /// Chooses the encoding in force at unknownBodyPos. Among all keys, the one whose last
    /// occurrence of the 23107 token followed by the key lies furthest right before that position
    /// wins; with key A last seen at 40 and key B at 70, B's encoding is used. A tie keeps the key
    /// enumerated first. A null entry, or no occurrence of any key, gives htmlEncoding.
    /// </summary>
    private static Encoding FindFontEncoding(String html, IDictionary<String, Encoding> encodingDic, Encoding htmlEncoding, int unknownBodyPos)
    {
        String section = html.Substring(0, unknownBodyPos);

        Encoding tempEncoding = htmlEncoding;
        int lastPos = -1;

        foreach (String key in encodingDic.Keys)
        {
            int charSetStart = section.LastIndexOf(StringTable.Get(23107) + key, StringComparison.Ordinal);

            if (charSetStart <= -1)
            {
                continue;
            }

            if (charSetStart <= lastPos)
            {
                continue;
            }

            if (encodingDic[key] != null)
            {
                tempEncoding = encodingDic[key];
            }
            else
            {
                tempEncoding = htmlEncoding;
            }

            lastPos = charSetStart;
        }

        return tempEncoding;
    }

    /// <summary>
    /// Turns RTF-wrapped HTML into plain HTML in stages, each working on the previous stage's
    /// output: decode hex escapes, unwrap markers, cut out three kinds of ranges, apply fixed
    /// replacements, then resolve numeric character escapes. Returns null when the 117037 marker
    /// never appears. Everything before its first occurrence is discarded.
    /// </summary>
    internal static MessageBodyParts ParseHtmlBody(byte[] data)
    {
        String rtfText = System.Text.Encoding.UTF8.GetString(data, 0, data.Length);

        // The code page and the font table are read before any replacement, so both scans see the
        // header exactly as decoded from UTF-8.
        Encoding encoding = GetCodePageEncoding(rtfText);

        IDictionary<String, Encoding> encodingDic = ParseFontTable(rtfText);

        rtfText = rtfText.Replace(StringTable.Get(117033), StringTable.Get(121157));

        String html = null;

        int bodyStart = rtfText.IndexOf(StringTable.Get(117037), StringComparison.Ordinal);

        if (bodyStart > -1)
        {
            html = rtfText.Substring(bodyStart);

            int escapePos = html.IndexOf(StringTable.Get(117049), StringComparison.Ordinal);

            // Each pass searches for the escape marker from the start again. The loop ends because
            // every branch removes the escape it found: either it is replaced with decoded text,
            // or it loses its first character so the marker no longer matches there.
            while (escapePos > -1)
            {
                // The encoding comes from the font switches that precede this escape, so bytes
                // under different fonts decode differently.
                Encoding charEncoding = FindFontEncoding(html, encodingDic, encoding, escapePos);

                int nextEscapePos = html.IndexOf(StringTable.Get(117049), escapePos + 2, StringComparison.Ordinal);

                String binaryString = null;
                byte[] ret = null;

                try
                {
                    // An escape is handled as a two-character marker plus two hex digits. When the
                    // next escape starts exactly four characters later, both bytes go to the
                    // encoding together so two-byte characters survive; e.g. digits 82 and A0
                    // become the byte pair {0x82, 0xA0}.
                    if (nextEscapePos == escapePos + 4)
                    {
                        binaryString = html.Substring(escapePos, 8);

                        String firstHex = binaryString.Substring(2, 2);
                        String secondHex = binaryString.Substring(6, 2);

                        byte firstByte = Convert.ToByte(firstHex, 16);
                        byte secondByte = Convert.ToByte(secondHex, 16);

                        byte[] ret2 = new byte[2];
                        ret2[0] = firstByte;
                        ret2[1] = secondByte;
                        ret = ret2;
                    }
                    else
                    {
                        binaryString = html.Substring(escapePos, 4);

                        byte singleByte = Convert.ToByte(binaryString.Substring(2), 16);

                        ret = new byte[1];
                        ret[0] = singleByte;
                    }

                    if (ret != null && binaryString != null)
                    {
                        String buf = charEncoding.GetString(ret, 0, ret.Length);
                        // Replace rewrites every identical escape sequence in the text with the
                        // string decoded at this position, not only this occurrence.
                        html = html.Replace(binaryString, buf);
                    }
                }
                catch (FormatException)
                {
                    // Unparsable digits leave the sequence minus its first character, which stops
                    // the next search from landing on it again.
                    html = html.Replace(binaryString, binaryString.Substring(1));
                }
                catch (ArgumentException)
                {
                    html = html.Replace(binaryString, binaryString.Substring(1));
                }

                escapePos = html.IndexOf(StringTable.Get(117049), StringComparison.Ordinal);
            }

            int tagPos = 0;

            // Unwraps each remaining 117037 marker, always searching from the start; the loop
            // stops once no marker is left.
            while (tagPos > -1)
            {
                tagPos = html.IndexOf(StringTable.Get(117037), 0, StringComparison.Ordinal);

                if (tagPos > -1)
                {
                    int endPos = html.IndexOf(StringTable.Get(121159), tagPos, StringComparison.Ordinal);
                    int spacePos = html.IndexOf(StringTable.Get(23239), tagPos, StringComparison.Ordinal);
                    int innerPos = html.IndexOf(StringTable.Get(23111), tagPos, StringComparison.Ordinal);

                    // If the 23111 token comes before both the next 121159 closer and the next
                    // 23239 token, the text from that token up to the closer is kept. If only a
                    // 23239 token precedes the closer, the text after it is kept; otherwise the
                    // marker and everything up to the closer are dropped. A missing 23239 token
                    // rules out the first case. The closer itself stays for the later global
                    // removal.
                    if (innerPos > -1 && endPos > -1 && innerPos < endPos && innerPos < spacePos)
                    {
                        String deleteString = html.Substring(tagPos, endPos - tagPos);
                        String keepString = html.Substring(innerPos, endPos - innerPos);
                        html = html.Replace(deleteString, keepString);
                    }
                    else if (spacePos > -1 && endPos > -1 && spacePos < endPos)
                    {
                        String deleteString = html.Substring(tagPos, endPos - tagPos);
                        String keepString = html.Substring(spacePos + 1, endPos - spacePos - 1);
                        html = html.Replace(deleteString, keepString);
                    }
                    else
                    {
                        String deleteString = html.Substring(tagPos, endPos - tagPos);
                        html = html.Replace(deleteString, "");
                    }
                }
            }

            // Collects start and end pairs for ranges that open with the 117052 marker and close
            // past the 117045 marker, then copies the text around them in one pass. A range
            // extends 10 characters past the end marker when the 117007 token is found at that
            // same place, otherwise 9. An opening marker with no end marker stops the scan and
            // stays in the text.
            List<int> removeRanges = new List<int>();
            int rangeStart = 0;
            int rangeEnd = 0;

            while (rangeStart > -1 && rangeEnd > -1)
            {
                rangeStart = html.IndexOf(StringTable.Get(117052), rangeStart, StringComparison.Ordinal);

                if (rangeStart > -1)
                {
                    rangeEnd = html.IndexOf(StringTable.Get(117045), rangeStart, StringComparison.Ordinal);
                    int alternateEnd = html.IndexOf(StringTable.Get(117007), rangeStart, StringComparison.Ordinal);
                    int endLength = rangeEnd == alternateEnd ? 10 : 9;

                    if (rangeEnd > -1)
                    {
                        removeRanges.Add(rangeStart);
                        removeRanges.Add(rangeEnd + endLength);
                        rangeStart = rangeEnd + endLength;
                    }
                }
                else
                {
                    rangeEnd = -1;
                }
            }

            // Each search resumes after the previous range's end, so the ranges are increasing and
            // do not overlap, and appending the gaps in order rebuilds the text without them.
            StringBuilder builder = new StringBuilder(html.Length);
            int lastPos = 0;

            for (int i = 0; i < removeRanges.Count - 1; i += 2)
            {
                int removeStart = removeRanges[i];
                int removeEnd = removeRanges[i + 1];

                builder.Append(html.Substring(lastPos, removeStart - lastPos));
                lastPos = removeEnd;
            }

            builder.Append(html.Substring(lastPos, html.Length - lastPos));
            html = builder.ToString();

            // Same removal for ranges running from each 117018 marker through the next 121159
            // closer; here the closer is removed too (groupEnd + 1).
            List<int> groupRanges = new List<int>();
            int groupStart = 0;
            int groupEnd = 0;

            while (groupStart > -1 && groupEnd > -1)
            {
                groupStart = html.IndexOf(StringTable.Get(117018), groupStart, StringComparison.Ordinal);

                if (groupStart > -1)
                {
                    groupEnd = html.IndexOf(StringTable.Get(121159), groupStart, StringComparison.Ordinal);

                    if (groupEnd > -1)
                    {
                        groupRanges.Add(groupStart);
                        groupRanges.Add(groupEnd + 1);
                        groupStart = groupEnd + 1;
                    }
                }
                else
                {
                    groupEnd = -1;
                }
            }

            builder = new StringBuilder(html.Length);
            lastPos = 0;

            for (int i = 0; i < groupRanges.Count - 1; i += 2)
            {
                int removeStart = groupRanges[i];
                int removeEnd = groupRanges[i + 1];

                builder.Append(html.Substring(lastPos, removeStart - lastPos));
                lastPos = removeEnd;
            }

            builder.Append(html.Substring(lastPos, html.Length - lastPos));
            html = builder.ToString();

            // Removes ranges that start at the 117011 marker and run to the closer that balances
            // it, counting 121157 openers as nesting. Example: marker, opener, closer, closer: the
            // opener raises depth to 1, the first closer brings it back to 0, and the second
            // closer ends the range. The span stops just before that closer, which the blanket
            // replacement below deletes.
            List<int> nestedRanges = new List<int>();
            int nestedStart = html.IndexOf(StringTable.Get(117011), StringComparison.Ordinal);
            int depth = 0;
            int currentPos = nestedStart;

            while (nestedStart > -1)
            {
                int openPos = html.IndexOf(StringTable.Get(121157), currentPos + 1, StringComparison.Ordinal);
                int closePos = html.IndexOf(StringTable.Get(121159), currentPos + 1, StringComparison.Ordinal);

                // With no further closer, the scan ends and the unbalanced range is kept.
                if (closePos == -1)
                {
                    break;
                }

                if (depth == 0)
                {
                    if (closePos < openPos || openPos == -1)
                    {
                        nestedRanges.Add(nestedStart);
                        nestedRanges.Add(closePos);
                        currentPos = closePos;
                        nestedStart = html.IndexOf(StringTable.Get(117011), currentPos + 1, StringComparison.Ordinal);
                        currentPos = nestedStart;
                        continue;
                    }
                }

                if (depth > 0)
                {
                    if (closePos < openPos || openPos == -1)
                    {
                        depth--;
                        currentPos = closePos;
                        continue;
                    }
                }

                // At depth 0 an opener before the closer falls through to here, and so does an
                // opener before the closer at any depth; both go one level deeper.
                if (openPos < closePos)
                {
                    depth++;
                    currentPos = openPos;
                }
            }

            builder = new StringBuilder(html.Length);
            lastPos = 0;

            for (int i = 0; i < nestedRanges.Count - 1; i += 2)
            {
                int removeStart = nestedRanges[i];
                int removeEnd = nestedRanges[i + 1];

                builder.Append(html.Substring(lastPos, removeStart - lastPos));
                lastPos = removeEnd;
            }

            builder.Append(html.Substring(lastPos, html.Length - lastPos));

            html = builder.ToString();
            // Order matters: the 118354 token is first parked as the 117158 placeholder, then
            // every 121159 closer is deleted, and only afterwards does the placeholder become a
            // 121159. Those characters therefore survive the blanket removal.
            html = html.Replace(StringTable.Get(118367), StringTable.Get(121157));
            html = html.Replace(StringTable.Get(118354), StringTable.Get(117158));

            html = html.Replace(StringTable.Get(117155), "");
            html = html.Replace(StringTable.Get(121159), "");
            html = html.Replace(StringTable.Get(117158), StringTable.Get(121159));

            html = html.Replace(StringTable.Get(118395), StringTable.Get(23107));
            html = html.Replace(StringTable.Get(118398), "");
            html = html.Replace(StringTable.Get(118388), "");

            html = html.Replace(StringTable.Get(117225), "");
            // The 117230 token is the one ConvertTextToRtf writes for a tab; here it becomes the
            // 23215 token instead of being deleted.
            html = html.Replace(StringTable.Get(117230), StringTable.Get(23215));
            html = html.Replace(StringTable.Get(117219), "");

            html = html.Replace(StringTable.Get(118312), "");
            html = html.Replace(StringTable.Get(118318), "");
            html = html.Replace(StringTable.Get(118306), "");

            // The deletions run in sequence, so a token that only appears after an earlier
            // deletion is still removed if it comes later in the list.
            html = html.Replace(StringTable.Get(117064), "");
            html = html.Replace(StringTable.Get(117068), "");
            html = html.Replace(StringTable.Get(117056), "");

            html = html.Replace(StringTable.Get(117242), "");
            html = html.Replace(StringTable.Get(117233), "");
            html = html.Replace(StringTable.Get(117192), "");

            html = html.Replace(StringTable.Get(117184), "");
            html = html.Replace(StringTable.Get(117208), "");
            html = html.Replace(StringTable.Get(117200), "");

            html = html.Replace(StringTable.Get(118357), "");
            html = html.Replace(StringTable.Get(118445), "");
            html = html.Replace(StringTable.Get(118437), "");

            html = html.Replace(StringTable.Get(117082), "");
            html = html.Replace(StringTable.Get(117074), "");
            html = html.Replace(StringTable.Get(117161), "");

            html = html.Replace(StringTable.Get(118310), "");
            html = html.Replace(StringTable.Get(118333), "");
            html = html.Replace(StringTable.Get(118324), "");

            html = html.Replace(StringTable.Get(117088), "");
            html = html.Replace(StringTable.Get(117112), "");
            html = html.Replace(StringTable.Get(117104), "");

            html = html.Replace(StringTable.Get(118284), "");
            html = html.Replace(StringTable.Get(118276), "");
            html = html.Replace(StringTable.Get(118300), "");

            html = html.Replace(StringTable.Get(117175), "");
            html = html.Replace(StringTable.Get(117135), "");
            html = html.Replace(StringTable.Get(117125), "");

            html = html.Replace(StringTable.Get(118346), "");
            html = html.Replace(StringTable.Get(118337), "");
            html = html.Replace(StringTable.Get(118360), "");

            html = html.Replace(StringTable.Get(117179), "");
            html = html.Replace(StringTable.Get(117183), "");
            html = html.Replace(StringTable.Get(117171), "");

            html = html.Replace(StringTable.Get(117148), "");
            html = html.Replace(StringTable.Get(117138), "");
            html = html.Replace(StringTable.Get(117142), "");

            html = html.Replace(StringTable.Get(118292), "");
            html = html.Replace(StringTable.Get(118381), "");
            html = html.Replace(StringTable.Get(118372), "");

            // Resolves numeric escapes: a 117152 marker, decimal digits starting two characters
            // in, and a 23211 terminator at most 8 characters after the marker. The whole
            // sequence, terminator included, becomes the character with that code. For example,
            // the marker, "233" and the terminator span 6 characters and yield char 233.
            int unicodePos = 0;

            while (unicodePos > -1)
            {
                unicodePos = html.IndexOf(StringTable.Get(117152), unicodePos, StringComparison.Ordinal);

                if (unicodePos <= -1)
                {
                    break;
                }

                int unicodeEnd = html.IndexOf(StringTable.Get(23211), unicodePos, StringComparison.Ordinal);

                // A missing terminator, or one too far away to belong to this marker, moves the
                // search on by one character.
                if (unicodeEnd <= unicodePos || unicodeEnd > unicodePos + 8)
                {
                    unicodePos++;
                    continue;
                }

                String deleteString = html.Substring(unicodePos, unicodeEnd - unicodePos + 1);
                String subString2 = html.Substring(unicodePos + 2, unicodeEnd - unicodePos - 2);

                try
                {
                    char resultChar = (char)Int32.Parse(subString2);
                    // All identical sequences are replaced at once. unicodePos is not advanced,
                    // because the text at that spot no longer matches.
                    html = html.Replace(deleteString, resultChar.ToString());
                }
                catch (FormatException)
                {
                    // Non-numeric content keeps the sequence minus its first character, so the
                    // next search moves past it.
                    html = html.Replace(deleteString, deleteString.Substring(1));
                }
            }
        }

        if (html != null)
        {
            // The encoding returned is the document-wide code page encoding, not a per-font one.
            return new MessageBodyParts(html, encoding);
        }

        return null;
    }

    /// <summary>
    /// Reads a 16-byte header of four little-endian 32-bit values: stored size, uncompressed size,
    /// a signature, and a fourth value that is read but not compared. Null or short input throws
    /// ArgumentException, and so does an unrecognised signature. A stored size other than
    /// data.Length - 4 returns an empty array.
    /// </summary>
    internal static byte[] Decompress(byte[] data)
    {
        String lzhuTempString = "{\\rtf1\\ansi\\mac\\deff0\\deftab720{\\fonttbl;}{\\f0\\fnil \\froman \\fswiss \\fmodern \\fscript \\fdecor MS Sans SerifSymbolArialTimes New RomanCourier{\\colortbl\\red0\\green0\\blue0\r\n\\par \\pard\\plain\\f0\\fs20\\b\\i\\u\\tab\\tx";
        byte[] buffer = Encoding.ASCII.GetBytes(lzhuTempString);

        int ptr = 0;
        int output = 0;
        int length;
        int inLength;
        int inMagic;
        int magic;
        int flags;
        byte[] inBuf;

        if (data == null || data.Length < 16)
        {
            throw new ArgumentException("LZHuffman data too short");
        }

        inLength = (int)ReadUInt32(data, ptr);
        ptr += 4;

        length = (int)ReadUInt32(data, ptr);
        ptr += 4;

        inMagic = (int)ReadUInt32(data, ptr);
        ptr += 4;

        ReadUInt32(data, ptr);
        ptr += 4;

        if (inLength != data.Length - 4)
        {
            return new byte[0];
        }

        // With the first signature value, the payload is stored as is: up to the uncompressed size
        // of bytes after the header is copied, clipped to what the array holds.
        if (inMagic == 0x414c454d)
        {
            if (length > data.Length - ptr)
            {
                length = data.Length - ptr;
            }

            inBuf = new byte[length];

            Array.Copy(data, ptr, inBuf, output, length);

            return inBuf;
        }

        if (inMagic != 0x75465a4c)
        {
            throw new ArgumentException("unknown LZHuffman compression type");
        }

        // The output buffer is pre-seeded with the preset dictionary bytes so that back-references made
        // before any real output can point into them; these bytes are stripped again at the end.
        inBuf = new byte[buffer.Length + length];

        Array.Copy(buffer, 0, inBuf, 0, buffer.Length);

        output = buffer.Length;
        magic = 0;
        flags = 0;

        // Each flag byte governs the next eight items, read from the lowest bit upward. A clear
        // bit copies one literal byte, and a set bit reads a two-byte back-reference.
        while (output < inBuf.Length)
        {
            if (magic++ % 8 == 0)
            {
                flags = ReadByte(data, ptr++);
            }
            else
            {
                flags >>= 1;
            }

            if ((flags & 1) == 1)
            {
                int currentRefOutputPos = ReadByte(data, ptr++);
                int length2 = ReadByte(data, ptr++);

                // The reference holds a 12-bit offset (the first byte shifted left by 4, plus the
                // high nibble of the second) and a length equal to the low nibble plus 2, so 2 to
                // 17 bytes. Bytes 0x12 and 0x34 give offset 0x123 = 291 and length 4 + 2 = 6.
                currentRefOutputPos = currentRefOutputPos << 4 | length2 >> 4;
                length2 = (length2 & 15) + 2;
                // Offsets are positions within the current 4096-byte block of the buffer, preset
                // bytes included. An offset at or past the write position refers to the previous
                // block: with output 4500 and offset 1000, 4096 + 1000 = 5096 is not yet written,
                // so 1000 is used.
                currentRefOutputPos = output / 4096 * 4096 + currentRefOutputPos;

                if (currentRefOutputPos >= output)
                {
                    currentRefOutputPos -= 4096;
                }

                int refEnd = currentRefOutputPos + length2;

                // Bytes are copied one at a time, so a reference may overlap the bytes it is
                // producing and repeat a short pattern. A reference outside the buffer, or a write
                // past the declared size, returns an empty array.
                while (currentRefOutputPos < refEnd)
                {
                    try
                    {
                        inBuf[output++] = inBuf[currentRefOutputPos++];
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
                    // Literal bytes come straight from data; running past either array here also
                    // returns an empty array.
                    inBuf[output++] = data[ptr++];
                }
                catch (IndexOutOfRangeException)
                {
                    return new byte[0];
                }
            }
        }

        // Drops the preset bytes and returns exactly the declared uncompressed size.
        data = inBuf;

        inBuf = new byte[length];

        Array.Copy(data, buffer.Length, inBuf, 0, length);

        return inBuf;
    }

    /// <summary>
    /// Zero or negative code pages give Encoding.Default; a positive one the platform cannot supply
    /// falls back to UTF-8.
    /// </summary>
    internal static Encoding GetEncoding(long codePage)
    {
        Encoding encoding = Encoding.Default;

        if (codePage > 0)
        {
            try
            {
                encoding = Encoding.GetEncoding((int)codePage);
            }
            catch
            {
                encoding = Encoding.UTF8;
            }
        }

        return encoding;
    }

    private static int ReadByte(byte[] buf, int ptr)
    {
        return (buf[ptr] & 0xff);
    }

    /// <summary>
    /// Combines two bytes in little-endian order, so lo 0x34 and hi 0x12 give 0x1234. Bits above
    /// the low eight of each argument are discarded.
    /// </summary>
    private static int ToUInt16(int lo, int hi)
    {
        return ((((lo & 0xff) << 0) | ((hi & 0xff) << 8)) & 0xffff);
    }

    /// <summary>
    /// Assembles four bytes in little-endian order whatever the machine's byte order. The final
    /// mask with a long keeps the result non-negative, so bytes FF FF FF FF give 4294967295 rather
    /// than -1.
    /// </summary>
    private static long ReadUInt32(byte[] buf, int ptr)
    {
        return (((buf[ptr] & 0xff) << 0) | ((buf[ptr + 1] & 0xff) << 8) | ((buf[ptr + 2] & 0xff) << 16) | ((buf[ptr + 3] & 0xff) << 24)) & 0xffffffffL;
    }

    /// <summary>
    /// Escapes the text, wraps each HTML tag in RTF tokens, then adds a header that carries
    /// bodyCodePage five times. The input comes back unchanged if any '&lt;' has no later '&gt;'.
    /// </summary>
    internal static String ConvertTextToRtf(String body, int bodyCodePage)
    {
        String returnString = null;

        String convertedHTML = body;

        // A code page of 65001 is written into the header as 0.
        if (bodyCodePage == 65001)
        {
            bodyCodePage = 0;
        }

        // Walks backward, so inserting or replacing text at bodyPos never shifts characters still
        // to be visited.
        for (int bodyPos = convertedHTML.Length - 1; bodyPos >= 0; bodyPos--)
        {
            char current = convertedHTML[bodyPos];

            // Backslash and both braces get the 23107 token inserted before them, and a tab
            // becomes the 117230 token. A carriage return directly followed by a line feed gets
            // the 23239 token inserted before it; lone carriage returns, line feeds and other
            // control characters pass through.
            if (current > '\r')
            {
                switch (current)
                {
                    case '\\':
                    case '{':
                    case '}':
                        convertedHTML = convertedHTML.Insert(bodyPos, StringTable.Get(23107));
                        break;
                }
            }
            else if (current == '\t')
            {
                convertedHTML = convertedHTML.Remove(bodyPos, 1);
                convertedHTML = convertedHTML.Insert(bodyPos, StringTable.Get(117230));
            }
            else if (current == '\r')
            {
                if (bodyPos < convertedHTML.Length - 1 && convertedHTML[bodyPos + 1] == '\n')
                {
                    convertedHTML = convertedHTML.Insert(bodyPos, StringTable.Get(23239));
                }
            }

            // Characters above 0x80, not 0x80 itself, are replaced by the 118461 format string
            // applied to the character.
            if (current > 0x80)
            {
                returnString = String.Format(StringTable.Get(118461), current);
                convertedHTML = convertedHTML.Remove(bodyPos, 1);
                convertedHTML = convertedHTML.Insert(bodyPos, returnString);
            }
        }

        int loopEndPos;

        // This second backward pass wraps each '<'...'>' tag, and starting at Length - 2 means a
        // '<' in the last position is never examined. Text inserted for one tag lies to the right
        // of the scan and is not rescanned.
        for (loopEndPos = convertedHTML.Length - 2; loopEndPos >= 0; loopEndPos--)
        {
            if (convertedHTML[loopEndPos] == '<')
            {
                int closeAngleLocation = 0;

                for (int j = loopEndPos + 1; j < convertedHTML.Length; j++)
                {
                    if (convertedHTML[j] == '>')
                    {
                        closeAngleLocation = j;
                        break;
                    }
                }

                // A found '>' always sits at loopEndPos + 1 or later, so 0 can mark "not found".
                if (closeAngleLocation == 0)
                {
                    return body;
                }

                String tempString = convertedHTML.Substring(loopEndPos, closeAngleLocation + 1 - loopEndPos);

                String upperTag = tempString.ToUpper();
                String prefix;

                // The empty prefix is used only when all four comparisons hold at once; in every
                // other case the 118404 token goes before the tag.
                if (upperTag.Substring(0, 2) == StringTable.Get(118454) && upperTag.Substring(0, 2) == StringTable.Get(118409)
                    && upperTag.Substring(0, 3) == StringTable.Get(118412) && upperTag.Substring(0, 3) == StringTable.Get(118400))
                {
                    prefix = "";
                }
                else
                {
                    prefix = StringTable.Get(118404);
                }

                // A tag whose second character is '/' gets the 118426 opener and any other tag
                // gets the 118504 opener; both end with the 121159 closer.
                if (tempString[1] == '/')
                {
                    returnString = StringTable.Get(118426) + prefix + tempString + StringTable.Get(121159);
                }
                else
                {
                    returnString = StringTable.Get(118504) + prefix + tempString + StringTable.Get(121159);
                }

                convertedHTML = convertedHTML.Remove(loopEndPos, closeAngleLocation - loopEndPos + 1);
                convertedHTML = convertedHTML.Insert(loopEndPos, returnString);
            }
        }

        // Five fixed tokens, each followed by bodyCodePage, then the 118651 token, the converted
        // body and a final 121159 closer make up the result.
        returnString = StringTable.Get(118551) + bodyCodePage +
                        StringTable.Get(118470) + bodyCodePage +
                        StringTable.Get(118502) + bodyCodePage +
                        StringTable.Get(118689) + bodyCodePage +
                        StringTable.Get(118582) + bodyCodePage +
                        StringTable.Get(118651) +
                        convertedHTML + StringTable.Get(121159);

        return returnString;
    }
}
