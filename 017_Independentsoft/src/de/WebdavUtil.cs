/*
 * Static text and binary helpers for message handling: line splitting, paired escape and unescape
 * replacements, cleanup of names and addresses, percent decoding and UTF-8 percent encoding,
 * random integers, building encoded address blocks and entry ids, splitting recipient strings into
 * mailboxes, and decompressing a compressed RTF body. The methods share no state except two static
 * fields that the static constructor fills once: the random generator used by NextRandom and the
 * 256-entry escape table used by UrlEncode. Most text methods are chains of String.Replace calls,
 * each running on the result of the one before, so the order of each chain matters. DecompressRtf
 * reads its header through ReadUInt32 and its stream through ReadByte, and it throws
 * ArgumentException on inconsistent input.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace de
{
    /// <summary>
    /// Has only static members. The static constructor at the end fills the shared fields before
    /// any member runs.
    /// </summary>
    internal class WebdavUtil
    {
        /// <summary>
        /// Created once in the static constructor and shared by every NextRandom call.
        /// </summary>
        private static RandomNumberGenerator random;
        /// <summary>
        /// Holds 256 entries, one per byte value. UrlEncode indexes it by an ASCII code or by a
        /// UTF-8 byte value, and every index it computes falls between 0 and 255.
        /// </summary>
        private static readonly string[] escapes;

        /// <summary>
        /// Returns an empty array for null or whitespace-only text. Otherwise it applies three
        /// replacements, the last two of which delete their search string, and splits on '\n'.
        /// Split is called without options, so empty entries between consecutive newlines are kept.
        /// </summary>
        internal static string[] SplitLines(string text)
        {
            if (text == null || text.Trim().Length == 0)
            {
                return new string[0];
            }

            text = text.Replace(ch.hgy(163129), ch.hgy(19665));
            text = text.Replace(ch.hgy(163100), "");
            text = text.Replace(ch.hgy(163081), "");

            char[] separators = new char[1];
            separators[0] = '\n';

            return text.Split(separators);
        }

        /// <summary>
        /// Null passes through as null. The five replacements run in order, each over the output of
        /// the previous one, so the first replacement never sees strings that the later ones
        /// insert.
        /// </summary>
        internal static string EscapeXml(string text)
        {
            if (text == null)
            {
                return null;
            }

            string result = text.Replace(ch.hgy(18585), ch.hgy(20364));
            result = result.Replace(ch.hgy(19024), ch.hgy(20327));
            result = result.Replace(ch.hgy(19026), ch.hgy(20362));
            result = result.Replace(ch.hgy(20350), ch.hgy(20344));
            result = result.Replace(ch.hgy(18644), ch.hgy(20343));

            return result;
        }

        /// <summary>
        /// Reverses the EscapeXml pairs: each line swaps the two strings of one pair. The four
        /// later pairs are undone in EscapeXml's order, and the pair EscapeXml applies first is
        /// undone last.
        /// </summary>
        internal static string UnescapeXml(string text)
        {
            if (text == null)
            {
                return null;
            }

            string result = text.Replace(ch.hgy(20327), ch.hgy(19024));
            result = result.Replace(ch.hgy(20362), ch.hgy(19026));
            result = result.Replace(ch.hgy(20344), ch.hgy(20350));
            result = result.Replace(ch.hgy(20343), ch.hgy(18644));
            result = result.Replace(ch.hgy(20364), ch.hgy(18585));

            return result;
        }

        /// <summary>
        /// Null becomes an empty string. Five different search strings all map to the same
        /// replacement. After that every char above 127 becomes '_', so the result holds only chars
        /// 0 to 127; for example, 'é' (233) is replaced by '_'.
        /// </summary>
        internal static string ToSafeName(string name)
        {
            if (name == null)
            {
                return "";
            }

            name = name.Replace(ch.hgy(18587), ch.hgy(19693));
            name = name.Replace(ch.hgy(18640), ch.hgy(19693));
            name = name.Replace(ch.hgy(19048), ch.hgy(19693));
            name = name.Replace(ch.hgy(156260), ch.hgy(19693));
            name = name.Replace(ch.hgy(18567), ch.hgy(19693));

            // Rebuilds the string one char at a time from the modified array.
            char[] chars = name.ToCharArray();
            name = "";

            for (int i = 0; i < chars.Length; i++)
            {
                if (chars[i] > 127)
                {
                    chars[i] = '_';
                }

                name += chars[i].ToString();
            }

            return name;
        }

        /// <summary>
        /// Applies sixteen replacements in a fixed order, each on the result of the one before. The
        /// first step runs before any replacement text is inserted, so it never rewrites text that
        /// later steps add.
        /// </summary>
        internal static string EscapeAddress(string text)
        {
            text = text.Replace(ch.hgy(152443), ch.hgy(156284));
            text = text.Replace(ch.hgy(18524), ch.hgy(156272));
            text = text.Replace(ch.hgy(18644), ch.hgy(163580));
            text = text.Replace(ch.hgy(19024), ch.hgy(163566));
            text = text.Replace(ch.hgy(19026), ch.hgy(163522));
            text = text.Replace(ch.hgy(156260), ch.hgy(156262));
            text = text.Replace(ch.hgy(18817), ch.hgy(163548));
            text = text.Replace(ch.hgy(18819), ch.hgy(163558));
            text = text.Replace(ch.hgy(19671), ch.hgy(163562));
            text = text.Replace(ch.hgy(18640), ch.hgy(163568));
            text = text.Replace(ch.hgy(163524), ch.hgy(163526));
            text = text.Replace(ch.hgy(163542), ch.hgy(163536));
            text = text.Replace(ch.hgy(19123), ch.hgy(163534));
            text = text.Replace(ch.hgy(19133), ch.hgy(163544));
            text = text.Replace(ch.hgy(163576), ch.hgy(163578));
            text = text.Replace(ch.hgy(19048), ch.hgy(163554));

            return text;
        }

        /// <summary>
        /// Null gives null. Each run of %XX triples is collected into one byte array and decoded as
        /// UTF-8 in one go, so a multi-byte character spread over several triples comes out whole.
        /// A '+' becomes a space and other chars are copied. If nothing was decoded, the input
        /// string itself is returned.
        /// </summary>
        internal static string UrlDecode(string text)
        {
            if (text == null)
            {
                return null;
            }

            bool decoded = false;
            StringBuilder result = new StringBuilder();
            int length = text.Length;
            int index = 0;

            while (index < length)
            {
                char c = text[index];

                // A '%' needs two more chars after it to start a run, so a '%' in one of the last
                // two positions is copied unchanged.
                if (c == '%' && index + 2 < length)
                {
                    // Each triple uses three chars, so (length - index) / 3 slots always fit the
                    // run. For "%C3%A9" at index 0 that is 6 / 3 = 2 bytes, which decode to one
                    // char.
                    byte[] bytes = new byte[(length - index) / 3];
                    int count = 0;

                    // The run continues while the current char is '%' and at least two chars
                    // follow it.
                    while (index + 2 < length && c == '%')
                    {
                        // Hex that does not parse is skipped: the catch leaves count unchanged,
                        // but index still moves past the three chars, so they do not appear in the
                        // output.
                        try
                        {
                            byte value = (byte)Convert.ToInt32(text.Substring(index + 1, 2), 16);
                            bytes[count++] = value;
                        }
                        catch
                        {
                        }

                        index += 3;

                        // c is refreshed only while index is in bounds. At the end of the text the
                        // loop conditions stop on index alone.
                        if (index < length)
                        {
                            c = text[index];
                        }
                    }

                    result.Append(Encoding.UTF8.GetString(bytes, 0, count));
                    decoded = true;
                }
                else if (c == '+')
                {
                    result.Append(' ');
                    index++;
                    decoded = true;
                }
                else
                {
                    result.Append(c);
                    index++;
                }
            }

            // decoded is also set by '+', so text whose only change is '+' signs still returns the
            // rebuilt string.
            if (decoded)
            {
                return result.ToString();
            }

            return text;
        }

        /// <summary>
        /// Copies ASCII letters, digits and the nine marks -_.!~*'() unchanged. Every other char is
        /// replaced by entries looked up in escapes.
        /// </summary>
        internal static string UrlEncode(string text)
        {
            StringBuilder result = new StringBuilder();
            int length = text.Length;

            for (int i = 0; i < length; i++)
            {
                // c is a UTF-16 code unit, so a char outside the Basic Multilingual Plane arrives
                // as two units.
                int c = text[i];

                if ('A' <= c && c <= 'Z')
                {
                    result.Append((char)c);
                }
                else if ('a' <= c && c <= 'z')
                {
                    result.Append((char)c);
                }
                else if ('0' <= c && c <= '9')
                {
                    result.Append((char)c);
                }
                else if (c == ' ')
                {
                    // Space is not in the unchanged set; it is looked up in the table at index 32,
                    // the same as other ASCII.
                    result.Append(escapes[c]);
                }
                else if (c == '-' || c == '_' || c == '.' || c == '!' || c == '~' || c == '*' || c == '\'' || c == '(' || c == ')')
                {
                    result.Append((char)c);
                }
                else if (c <= 127)
                {
                    result.Append(escapes[c]);
                }
                else if (c <= 2047)
                {
                    // Characters above 127 are written as their UTF-8 bytes, each looked up in the
                    // escape table: two bytes up to 2047, four for a surrogate pair, three otherwise.
                    result.Append(escapes[192 | c >> 6]);
                    // For c = 233: 192 | 233 >> 6 = 195 and 128 | 233 & 63 = 169.
                    result.Append(escapes[128 | c & 63]);
                }
                else if (char.IsHighSurrogate((char)c) && i + 1 < length && char.IsLowSurrogate(text[i + 1]))
                {
                    // Characters outside the Basic Multilingual Plane are combined from their
                    // surrogate pair and written as one four-byte sequence.
                    int codePoint = char.ConvertToUtf32((char)c, text[++i]);
                    // For U+1F600 (128512) the four indices are 240, 159, 152 and 128. The highest
                    // code point gives 244 for the first index, so the 256 entries are always
                    // enough.
                    result.Append(escapes[240 | codePoint >> 18]);
                    result.Append(escapes[128 | codePoint >> 12 & 63]);
                    result.Append(escapes[128 | codePoint >> 6 & 63]);
                    result.Append(escapes[128 | codePoint & 63]);
                }
                else
                {
                    // Remaining characters in the Basic Multilingual Plane are written as three
                    // bytes.
                    result.Append(escapes[224 | c >> 12]);
                    // For c = 8364 the three indices are 226, 130 and 172. A lone surrogate
                    // without its partner also lands in this branch and is written as three bytes.
                    result.Append(escapes[128 | c >> 6 & 63]);
                    result.Append(escapes[128 | c & 63]);
                }
            }

            return result.ToString();
        }

        /// <summary>
        /// Reads four random bytes as an unsigned 32-bit value and reduces it modulo int.MaxValue,
        /// so the result lies between 0 and int.MaxValue - 1 and is never negative.
        /// </summary>
        internal static int NextRandom()
        {
            byte[] bytes = new byte[4];
            random.GetBytes(bytes);

            return (int)(BitConverter.ToUInt32(bytes, 0) % (uint)int.MaxValue);
        }

        /// <summary>
        /// Builds a binary block and returns it as Base64. The first part is a header, then for
        /// each value a length byte and its bytes, a separator, and the same length byte and bytes
        /// again, with a delimiter between values only; a terminator ends this part. The second
        /// part writes each value twice more, with every byte followed by a zero byte. Bytes come
        /// from Encoding.Default, so the output depends on the system code page.
        /// </summary>
        internal static string EncodeAddressList(string[] values)
        {
            string header = ch.hgy(117843);
            string separator = ch.hgy(118055);
            string delimiter = ch.hgy(118105);
            string terminator = ch.hgy(118058);

            byte[] headerBytes = Encoding.Default.GetBytes(header);
            byte[] separatorBytes = Encoding.Default.GetBytes(separator);
            byte[] delimiterBytes = Encoding.Default.GetBytes(delimiter);
            byte[] terminatorBytes = Encoding.Default.GetBytes(terminator);

            MemoryStream stream = new MemoryStream();
            BinaryWriter writer = new BinaryWriter(stream);

            writer.Write(headerBytes);

            for (int i = 0; i < values.Length; i++)
            {
                byte[] bytes = Encoding.Default.GetBytes(values[i]);

                // The length is cast to a byte, so for a value longer than 255 bytes only the low
                // eight bits are written.
                writer.Write((byte)bytes.Length);
                writer.Write(bytes);
                writer.Write(separatorBytes);
                writer.Write((byte)bytes.Length);
                writer.Write(bytes);

                if (i < values.Length - 1)
                {
                    writer.Write(delimiterBytes);
                }
            }

            writer.Write(terminatorBytes);

            for (int i = 0; i < values.Length; i++)
            {
                byte[] bytes = Encoding.Default.GetBytes(values[i]);

                writer.Write((byte)bytes.Length);

                // Writes each byte followed by a zero byte, so this copy takes two bytes per
                // source byte.
                for (int j = 0; j < bytes.Length; j++)
                {
                    writer.Write(bytes[j]);
                    writer.Write((byte)0);
                }

                writer.Write((byte)bytes.Length);

                for (int j = 0; j < bytes.Length; j++)
                {
                    writer.Write(bytes[j]);
                    writer.Write((byte)0);
                }
            }

            // GetBuffer can return an array longer than the data written, so only stream.Length
            // bytes are copied.
            byte[] buffer = new byte[stream.Length];
            Array.Copy(stream.GetBuffer(), 0, buffer, 0, buffer.Length);
            // Overwrites the third byte of the finished block with the value count plus 4, cast to
            // a byte; with no values it becomes 4.
            buffer[2] = (byte)(values.Length + 4);

            return Convert.ToBase64String(buffer, 0, buffer.Length);
        }

        /// <summary>
        /// Returns a fixed 24-byte prefix followed by the UTF-16LE bytes of the address, a fixed
        /// string, the address again and a second fixed string. The prefix bytes are identical in
        /// every result.
        /// </summary>
        internal static byte[] CreateParticipantEntry(string address)
        {
            byte[] header = new byte[] { 0, 0, 0, 0, 129, 43, 31, 164, 190, 163, 16, 19, 157, 110, 0, 221, 1, 15, 84, 2, 0, 0, 1, 128 };

            string text = address + ch.hgy(117844) + address + ch.hgy(18496);
            byte[] textBytes = Encoding.Unicode.GetBytes(text);

            byte[] entryId = new byte[header.Length + textBytes.Length];
            Array.Copy(header, 0, entryId, 0, header.Length);
            Array.Copy(textBytes, 0, entryId, header.Length, textBytes.Length);

            return entryId;
        }

        /// <summary>
        /// Splits addresses into RecipientMailbox entries at whichever of two separator strings
        /// occurs first. It does not split at a separator lying between the first two quote strings
        /// of the text still left. The remainder after the last split is always added, so an empty
        /// input still yields one mailbox.
        /// </summary>
        internal static Independentsoft.Webdav.Exchange.RecipientMailboxCollection ParseRecipients(string addresses, string names)
        {
            Independentsoft.Webdav.Exchange.RecipientMailboxCollection recipients = new Independentsoft.Webdav.Exchange.RecipientMailboxCollection();

            int separator = addresses.IndexOf(ch.hgy(19502));
            int alternativeSeparator = addresses.IndexOf(ch.hgy(18565));
            int index = separator;

            // The alternative separator is used when it is the only one present or when it comes
            // earlier.
            if ((separator == -1 && alternativeSeparator > -1) || (separator > -1 && alternativeSeparator > -1 && alternativeSeparator < separator))
            {
                index = alternativeSeparator;
            }

            while (index > -1)
            {
                int firstQuote = addresses.IndexOf(ch.hgy(18644));
                int secondQuote = addresses.IndexOf(ch.hgy(18644), firstQuote + 1);

                // A separator inside the quoted span is not consumed. The search restarts after
                // the closing quote, and the loop runs again on the same remaining text.
                if (firstQuote < index && index < secondQuote)
                {
                    separator = addresses.IndexOf(ch.hgy(19502), secondQuote + 1);
                    alternativeSeparator = addresses.IndexOf(ch.hgy(18565), secondQuote + 1);
                }
                else
                {
                    // The piece before the separator becomes a mailbox as it stands, without
                    // trimming, and the text after it becomes the new remainder.
                    string address = addresses.Substring(0, index);
                    addresses = addresses.Substring(index + 1);

                    Independentsoft.Webdav.Exchange.RecipientMailbox mailbox = new Independentsoft.Webdav.Exchange.RecipientMailbox(address);
                    recipients.Add(mailbox);

                    separator = addresses.IndexOf(ch.hgy(19502));
                    alternativeSeparator = addresses.IndexOf(ch.hgy(18565));
                }

                index = separator;

                if ((separator == -1 && alternativeSeparator > -1) || (separator > -1 && alternativeSeparator > -1 && alternativeSeparator < separator))
                {
                    index = alternativeSeparator;
                }
            }

            Independentsoft.Webdav.Exchange.RecipientMailbox lastMailbox = new Independentsoft.Webdav.Exchange.RecipientMailbox(addresses);
            recipients.Add(lastMailbox);

            // Names are split on ';', trimmed and assigned by position only when their count
            // equals the mailbox count. For example, three mailboxes with "A; B; C" get "A", "B"
            // and "C", while two names for three mailboxes assign none.
            if (names == null || names.Length <= 0)
            {
                return recipients;
            }

            char[] nameSeparators = new char[1];
            nameSeparators[0] = ';';
            string[] nameList = names.Split(nameSeparators);

            if (nameList.Length != recipients.Count)
            {
                return recipients;
            }

            for (int i = 0; i < recipients.Count; i++)
            {
                recipients[i].Name = nameList[i].Trim();
            }

            return recipients;
        }

        /// <summary>
        /// Reads a 16-byte little-endian header: compressed size, raw size, a type value, and a
        /// fourth field that is read and ignored. One type value means the raw bytes follow the
        /// header and are copied out directly; the other selects the back-reference decoding below.
        /// Any other type, a buffer shorter than 16 bytes, or an inconsistent size throws
        /// ArgumentException.
        /// </summary>
        internal static byte[] DecompressRtf(byte[] data)
        {
            // These bytes seed the output buffer so that back-references can point into them
            // before any real output exists. They are dropped again at the end.
            byte[] dictionary = Encoding.ASCII.GetBytes(ch.hgy(118417));
            int position = 0;
            int outputPosition = 0;

            if (data == null || data.Length < 16)
            {
                throw new ArgumentException(ch.hgy(118722));
            }

            int compressedSize = (int)ReadUInt32(data, position);
            position += 4;
            int rawSize = (int)ReadUInt32(data, position);
            position += 4;

            // A raw size of 2^31 or more becomes negative after the cast and is rejected.
            if (rawSize < 0)
            {
                throw new ArgumentException(ch.hgy(118700));
            }

            int compressionType = (int)ReadUInt32(data, position);
            position += 4;
            ReadUInt32(data, position);
            position += 4;

            // The stored compressed size counts every byte after its own four-byte field.
            if (compressedSize != data.Length - 4)
            {
                throw new ArgumentException(ch.hgy(118700));
            }

            byte[] output;

            if (compressionType == 1095517517)
            {
                if (rawSize > data.Length - position)
                {
                    throw new ArgumentException(ch.hgy(118700));
                }

                output = new byte[rawSize];
                Array.Copy(data, position, output, outputPosition, rawSize);
                return output;
            }

            if (compressionType != 1967544908)
            {
                throw new ArgumentException(ch.hgy(118669));
            }

            // Limits the allocation to eight output bytes per remaining input byte, so a large raw
            // size in a small input is rejected before any buffer is created.
            if ((long)rawSize > (long)(data.Length - position) * 8)
            {
                throw new ArgumentException(ch.hgy(118700));
            }

            output = new byte[dictionary.Length + rawSize];
            Array.Copy(dictionary, 0, output, 0, dictionary.Length);
            outputPosition = dictionary.Length;

            int flagCount = 0;
            int flags = 0;

            // Output positions include the dictionary length, so the 4096-byte blocks below are
            // counted from the start of the dictionary.
            while (outputPosition < output.Length)
            {
                if (flagCount % 8 == 0 && position >= data.Length)
                {
                    throw new ArgumentException(ch.hgy(118700));
                }

                // A new flag byte is read before each group of eight tokens. Its bits are then
                // used from lowest to highest, one per token.
                flags = flagCount++ % 8 == 0 ? ReadByte(data, position++) : flags >> 1;

                // A set bit means a two-byte back-reference; a clear bit means one literal byte.
                if ((flags & 1) == 1)
                {
                    if (position + 2 > data.Length)
                    {
                        throw new ArgumentException(ch.hgy(118700));
                    }

                    int offset = ReadByte(data, position++);
                    int length = ReadByte(data, position++);

                    // The two bytes hold a 12-bit offset and a 4-bit length. Adding 2 gives a copy
                    // length of 2 to 17 bytes.
                    offset = offset << 4 | length >> 4;
                    length = (length & 15) + 2;
                    // The offset is placed within the 4096-byte block that contains
                    // outputPosition, and moved one block back if it is not behind the current
                    // position. For outputPosition 5000, offset 100 gives 4196, which is kept;
                    // offset 1000 gives 5096, so it becomes 1000.
                    offset = outputPosition / 4096 * 4096 + offset;

                    if (offset >= outputPosition)
                    {
                        offset -= 4096;
                    }

                    if (offset < 0)
                    {
                        throw new ArgumentException(ch.hgy(118700));
                    }

                    int end = offset + length;

                    // Copies byte by byte, so a reference that overlaps the bytes it is writing
                    // repeats them. For example, offset outputPosition - 1 with length 5 writes
                    // the same byte five times. The copy also stops at the end of the buffer.
                    while (offset < end && outputPosition < output.Length)
                    {
                        output[outputPosition++] = output[offset++];
                    }
                }
                else
                {
                    if (position >= data.Length)
                    {
                        throw new ArgumentException(ch.hgy(118700));
                    }

                    output[outputPosition++] = data[position++];
                }
            }

            // Drops the dictionary prefix so that only the rawSize decoded bytes are returned.
            byte[] result = new byte[rawSize];
            Array.Copy(output, dictionary.Length, result, 0, rawSize);

            return result;
        }

        /// <summary>
        /// Returns the byte at position as a value from 0 to 255.
        /// </summary>
        private static int ReadByte(byte[] data, int position)
        {
            return data[position] & 255;
        }

        /// <summary>
        /// Assembles four bytes in little-endian order. The int result is sign-extended to long and
        /// masked, giving 0 to 4294967295; for example, bytes 1, 0, 0, 128 give 2147483649.
        /// </summary>
        private static long ReadUInt32(byte[] data, int position)
        {
            return (data[position] & 255 | (data[position + 1] & 255) << 8 | (data[position + 2] & 255) << 16 | (data[position + 3] & 255) << 24) & 4294967295L;
        }

        /// <summary>
        /// Runs once before the class is first used and fills both shared static fields.
        /// </summary>
        static WebdavUtil()
        {
            random = new RNGCryptoServiceProvider();

            // Entries are listed in index order, so entry n is the escape text for byte value n.
            escapes = new string[]
            {
                ch.hgy(159894), ch.hgy(159890), ch.hgy(159902), ch.hgy(159898), ch.hgy(159878), ch.hgy(159874), ch.hgy(159886), ch.hgy(159882),
                ch.hgy(159862), ch.hgy(159858), ch.hgy(163530), ch.hgy(163478), ch.hgy(163502), ch.hgy(163514), ch.hgy(163498), ch.hgy(163506),
                ch.hgy(163490), ch.hgy(163510), ch.hgy(163518), ch.hgy(163494), ch.hgy(163474), ch.hgy(159810), ch.hgy(159822), ch.hgy(159818),
                ch.hgy(159798), ch.hgy(159794), ch.hgy(159806), ch.hgy(159802), ch.hgy(159782), ch.hgy(159778), ch.hgy(159790), ch.hgy(159786),
                ch.hgy(156272), ch.hgy(163426), ch.hgy(163580), ch.hgy(156262), ch.hgy(163438), ch.hgy(156284), ch.hgy(156280), ch.hgy(163434),
                ch.hgy(163414), ch.hgy(163410), ch.hgy(163422), ch.hgy(159870), ch.hgy(159866), ch.hgy(159846), ch.hgy(159842), ch.hgy(159854),
                ch.hgy(159850), ch.hgy(159830), ch.hgy(159826), ch.hgy(159838), ch.hgy(159834), ch.hgy(159814), ch.hgy(159998), ch.hgy(159994),
                ch.hgy(159974), ch.hgy(159970), ch.hgy(159982), ch.hgy(159978), ch.hgy(159958), ch.hgy(159954), ch.hgy(159966), ch.hgy(159962),
                ch.hgy(159942), ch.hgy(160206), ch.hgy(160202), ch.hgy(160182), ch.hgy(160178), ch.hgy(160190), ch.hgy(160186), ch.hgy(160166),
                ch.hgy(160162), ch.hgy(160174), ch.hgy(160170), ch.hgy(160150), ch.hgy(163486), ch.hgy(163482), ch.hgy(163462), ch.hgy(163458),
                ch.hgy(163470), ch.hgy(163466), ch.hgy(163446), ch.hgy(163442), ch.hgy(163454), ch.hgy(163450), ch.hgy(163430), ch.hgy(163374),
                ch.hgy(163370), ch.hgy(163350), ch.hgy(163346), ch.hgy(163358), ch.hgy(163354), ch.hgy(163334), ch.hgy(163330), ch.hgy(163342),
                ch.hgy(163578), ch.hgy(163338), ch.hgy(159938), ch.hgy(159922), ch.hgy(159934), ch.hgy(159914), ch.hgy(159946), ch.hgy(159910),
                ch.hgy(159930), ch.hgy(159918), ch.hgy(159906), ch.hgy(159926), ch.hgy(159950), ch.hgy(163626), ch.hgy(163606), ch.hgy(163602),
                ch.hgy(163614), ch.hgy(163610), ch.hgy(163590), ch.hgy(163586), ch.hgy(163598), ch.hgy(163594), ch.hgy(159990), ch.hgy(159986),
                ch.hgy(160102), ch.hgy(160098), ch.hgy(160110), ch.hgy(160106), ch.hgy(160086), ch.hgy(160082), ch.hgy(160094), ch.hgy(160090),
                ch.hgy(160070), ch.hgy(160066), ch.hgy(160078), ch.hgy(163654), ch.hgy(163650), ch.hgy(163662), ch.hgy(163658), ch.hgy(163638),
                ch.hgy(163634), ch.hgy(163646), ch.hgy(163642), ch.hgy(163622), ch.hgy(163618), ch.hgy(163630), ch.hgy(163830), ch.hgy(163826),
                ch.hgy(163838), ch.hgy(163834), ch.hgy(163814), ch.hgy(163810), ch.hgy(163822), ch.hgy(163818), ch.hgy(163798), ch.hgy(163794),
                ch.hgy(163806), ch.hgy(160250), ch.hgy(160230), ch.hgy(160226), ch.hgy(160238), ch.hgy(160234), ch.hgy(160214), ch.hgy(160210),
                ch.hgy(160222), ch.hgy(160218), ch.hgy(160198), ch.hgy(160194), ch.hgy(159766), ch.hgy(159762), ch.hgy(159774), ch.hgy(159770),
                ch.hgy(159750), ch.hgy(159746), ch.hgy(159758), ch.hgy(159754), ch.hgy(160246), ch.hgy(160242), ch.hgy(160254), ch.hgy(163418),
                ch.hgy(163398), ch.hgy(163394), ch.hgy(163406), ch.hgy(163402), ch.hgy(163382), ch.hgy(163378), ch.hgy(163390), ch.hgy(163386),
                ch.hgy(163366), ch.hgy(163362), ch.hgy(163802), ch.hgy(163782), ch.hgy(163778), ch.hgy(163790), ch.hgy(163786), ch.hgy(163766),
                ch.hgy(163762), ch.hgy(163774), ch.hgy(163770), ch.hgy(163750), ch.hgy(163746), ch.hgy(163698), ch.hgy(163710), ch.hgy(163706),
                ch.hgy(163686), ch.hgy(163682), ch.hgy(163694), ch.hgy(163690), ch.hgy(163670), ch.hgy(163666), ch.hgy(163678), ch.hgy(163674),
                ch.hgy(163758), ch.hgy(163754), ch.hgy(163734), ch.hgy(163730), ch.hgy(163742), ch.hgy(163738), ch.hgy(163718), ch.hgy(163714),
                ch.hgy(163726), ch.hgy(163722), ch.hgy(163702), ch.hgy(160146), ch.hgy(160158), ch.hgy(160154), ch.hgy(160134), ch.hgy(160130),
                ch.hgy(160142), ch.hgy(160138), ch.hgy(160118), ch.hgy(160114), ch.hgy(160126), ch.hgy(160122), ch.hgy(160074), ch.hgy(160054),
                ch.hgy(160050), ch.hgy(160062), ch.hgy(160058), ch.hgy(160038), ch.hgy(160034), ch.hgy(160046), ch.hgy(160042), ch.hgy(160022),
                ch.hgy(160018), ch.hgy(160030), ch.hgy(160026), ch.hgy(160006), ch.hgy(160002), ch.hgy(160014), ch.hgy(160010), ch.hgy(160502),
                ch.hgy(160498), ch.hgy(160510), ch.hgy(160506), ch.hgy(160486), ch.hgy(160482), ch.hgy(160494), ch.hgy(160490), ch.hgy(160470)
            };
        }
    }
}
