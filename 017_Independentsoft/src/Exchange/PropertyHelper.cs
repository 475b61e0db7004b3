/*
 * Static helpers that convert property data between forms: they join and split address strings,
 * build search path strings with escaped values, map numeric type tags to enum values, and build
 * or decode byte buffers. The methods share no state. Each call uses only its arguments plus fixed
 * strings and byte tables, so the methods can be called in any order. GetIndexedPropertyPath runs
 * EscapeSql on the caller's value before inserting it. DecompressRtf reads its header and tokens
 * through the private ReadUInt32 and ReadByte readers. Most methods return null or a default for
 * null or unsplittable input, while DecompressRtf throws ArgumentException on a malformed buffer.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace Independentsoft.Exchange
{
    /// <summary>
    /// Declares no fields and only static members, so nothing here depends on an instance.
    /// </summary>
    internal class PropertyHelper
    {
        /// <summary>
        /// Concatenates the items with a fixed separator between neighbours and none after the
        /// last. For example, ["a","b","c"] gives a, sep, b, sep, c, and a one-item list gives just
        /// that item.
        /// </summary>
        internal static string Join(IList<string> values)
        {
            string text = "";

            // A null or empty list returns a fixed string instead of an empty one, so callers
            // never get "" from an empty input.
            if (values == null || values.Count <= 0)
            {
                return ch.hgy(117677);
            }

            for (int i = 0; i < values.Count; i++)
            {
                // A null element adds nothing, because appending null to a string leaves it
                // unchanged.
                text += values[i];

                if (i < values.Count - 1)
                {
                    text += ch.hgy(18524);
                }
            }

            return text;
        }

        /// <summary>
        /// Only the low 16 bits of the tag are used. Any nonzero bit in the top nibble of those 16
        /// bits selects the multi-value branch, and the low 12 bits pick the base type. For
        /// example, tag 0x1003 has type 0x1003, its top nibble 0x1000 is set, and its base 3 gives
        /// IntegerArray. Tag 0x0037001F has type 0x001F = 31 with no top bits, which gives String.
        /// </summary>
        internal static MapiPropertyType GetMapiPropertyType(long tag)
        {
            ushort type = (ushort)(tag & 0xFFFF);
            ushort baseType = (ushort)(type & 0xFFF);

            if ((type & 0xF000) != 0)
            {
                // The array branch has no cases for base types 10 and 11, so those tags fall to
                // Null here even though the single-value switch maps them.
                switch (baseType)
                {
                    case 2:
                        return MapiPropertyType.ShortArray;
                    case 3:
                        return MapiPropertyType.IntegerArray;
                    case 4:
                        return MapiPropertyType.FloatArray;
                    case 5:
                        return MapiPropertyType.DoubleArray;
                    case 6:
                        return MapiPropertyType.CurrencyArray;
                    case 7:
                        return MapiPropertyType.ApplicationTimeArray;
                    case 20:
                        return MapiPropertyType.LongArray;
                    case 30:
                    case 31:
                        return MapiPropertyType.StringArray;
                    case 64:
                        return MapiPropertyType.SystemTimeArray;
                    case 72:
                        return MapiPropertyType.ClsidArray;
                    // Base 258 is 0x102. For example, tag 0x1102 masks to base 0x102 and gives
                    // BinaryArray.
                    case 258:
                        return MapiPropertyType.BinaryArray;
                    default:
                        return MapiPropertyType.Null;
                }
            }

            switch (baseType)
            {
                case 2:
                    return MapiPropertyType.Short;
                case 3:
                    return MapiPropertyType.Integer;
                case 4:
                    return MapiPropertyType.Float;
                case 5:
                    return MapiPropertyType.Double;
                case 6:
                    return MapiPropertyType.Currency;
                case 7:
                    return MapiPropertyType.ApplicationTime;
                case 10:
                    return MapiPropertyType.Error;
                case 11:
                    return MapiPropertyType.Boolean;
                case 20:
                    return MapiPropertyType.Long;
                case 30:
                case 31:
                    return MapiPropertyType.String;
                case 64:
                    return MapiPropertyType.SystemTime;
                case 72:
                    return MapiPropertyType.Clsid;
                case 258:
                    return MapiPropertyType.Binary;
                default:
                    return MapiPropertyType.Null;
            }
        }

        /// <summary>
        /// Returns DateTime.MinValue both for null or empty input and for any parse failure. A
        /// caller therefore cannot tell a failed parse from a real MinValue.
        /// </summary>
        internal static DateTime ParseDateTime(string value)
        {
            DateTime result = DateTime.MinValue;

            try
            {
                if (value != null && value.Length > 0)
                {
                    // Uses the invariant culture so the result does not depend on the machine's
                    // regional settings.
                    result = DateTime.Parse(value, CultureInfo.InvariantCulture);
                }
            }
            catch (Exception)
            {
            }

            return result;
        }

        /// <summary>
        /// Null input returns null. Otherwise five Replace calls run in sequence, each on the
        /// previous result. Reordering them can change the output whenever one replacement produces
        /// text that a later pattern matches.
        /// </summary>
        internal static string EscapeSql(string value)
        {
            if (value == null)
            {
                return null;
            }

            string text2 = value.Replace(ch.hgy(18585), ch.hgy(20364));
            text2 = text2.Replace(ch.hgy(19024), ch.hgy(20327));
            text2 = text2.Replace(ch.hgy(19026), ch.hgy(20362));
            text2 = text2.Replace(ch.hgy(20350), ch.hgy(20344));
            text2 = text2.Replace(ch.hgy(18644), ch.hgy(20343));

            return text2;
        }

        /// <summary>
        /// Returns a newly allocated 16-byte array on every call, so a caller can modify the result
        /// without affecting later calls. Any enum value without its own case falls through to the
        /// final table.
        /// </summary>
        internal static byte[] GetPropertySetGuid(StandardPropertySet propertySet)
        {
            switch (propertySet)
            {
                case StandardPropertySet.Address:
                    return new byte[16]
                    {
                    4,
                    32,
                    6,
                    0,
                    0,
                    0,
                    0,
                    0,
                    192,
                    0,
                    0,
                    0,
                    0,
                    0,
                    0,
                    70
                    };
                case StandardPropertySet.Appointment:
                    return new byte[16]
                    {
                    2,
                    32,
                    6,
                    0,
                    0,
                    0,
                    0,
                    0,
                    192,
                    0,
                    0,
                    0,
                    0,
                    0,
                    0,
                    70
                    };
                case StandardPropertySet.Common:
                    return new byte[16]
                    {
                    8,
                    32,
                    6,
                    0,
                    0,
                    0,
                    0,
                    0,
                    192,
                    0,
                    0,
                    0,
                    0,
                    0,
                    0,
                    70
                    };
                case StandardPropertySet.InternetHeaders:
                    return new byte[16]
                    {
                    134,
                    3,
                    2,
                    0,
                    0,
                    0,
                    0,
                    0,
                    192,
                    0,
                    0,
                    0,
                    0,
                    0,
                    0,
                    70
                    };
                case StandardPropertySet.PublicStrings:
                    return new byte[16]
                    {
                    41,
                    3,
                    2,
                    0,
                    0,
                    0,
                    0,
                    0,
                    192,
                    0,
                    0,
                    0,
                    0,
                    0,
                    0,
                    70
                    };
                case StandardPropertySet.Task:
                    return new byte[16]
                    {
                    3,
                    32,
                    6,
                    0,
                    0,
                    0,
                    0,
                    0,
                    192,
                    0,
                    0,
                    0,
                    0,
                    0,
                    0,
                    70
                    };
            }

            return new byte[16]
            {
            40,
            3,
            2,
            0,
            0,
            0,
            0,
            0,
            192,
            0,
            0,
            0,
            0,
            0,
            0,
            70
            };
        }

        /// <summary>
        /// ApplicationTime and SystemTime both map to Time. Every unlisted value, including the
        /// array types, Error and Null, falls to String.
        /// </summary>
        internal static Independentsoft.Msg.PropertyType GetPropertyType(MapiPropertyType type)
        {
            switch (type)
            {
                case MapiPropertyType.ApplicationTime:
                case MapiPropertyType.SystemTime:
                    return Independentsoft.Msg.PropertyType.Time;
                case MapiPropertyType.Binary:
                    return Independentsoft.Msg.PropertyType.Binary;
                case MapiPropertyType.Boolean:
                    return Independentsoft.Msg.PropertyType.Boolean;
                case MapiPropertyType.Clsid:
                    return Independentsoft.Msg.PropertyType.Guid;
                case MapiPropertyType.Currency:
                    return Independentsoft.Msg.PropertyType.Currency;
                case MapiPropertyType.Double:
                    return Independentsoft.Msg.PropertyType.Floating64;
                case MapiPropertyType.Float:
                    return Independentsoft.Msg.PropertyType.Floating32;
                case MapiPropertyType.Integer:
                    return Independentsoft.Msg.PropertyType.Integer32;
                case MapiPropertyType.Long:
                    return Independentsoft.Msg.PropertyType.Integer64;
                case MapiPropertyType.Short:
                    return Independentsoft.Msg.PropertyType.Integer16;
                default:
                    return Independentsoft.Msg.PropertyType.String;
            }
        }

        /// <summary>
        /// Splits at the first occurrence of a fixed separator and classifies the lowercased prefix
        /// against a fixed set. An unknown prefix returns a fallback value, not null.
        /// </summary>
        internal static string GetAddressType(string address)
        {
            if (address == null)
            {
                return null;
            }

            int index = address.IndexOf(ch.hgy(18744));

            // An index below 1 covers two cases: the separator is missing (-1), or it sits at
            // position 0 and leaves an empty prefix. Both return null.
            if (index < 1)
            {
                return null;
            }

            string text = address.Substring(0, index);
            // ToLower uses the current culture, so the comparison is case-insensitive for the
            // prefix.
            text = text.ToLower();

            if (text == ch.hgy(19641))
            {
                return ch.hgy(20550);
            }

            if (text == ch.hgy(8248))
            {
                return ch.hgy(25647);
            }

            if (text == ch.hgy(8225))
            {
                return ch.hgy(334);
            }

            if (text == ch.hgy(117620))
            {
                return ch.hgy(4130);
            }

            if (text == ch.hgy(117617))
            {
                return ch.hgy(4183);
            }

            if (text == ch.hgy(117625))
            {
                return ch.hgy(4143);
            }

            if (text == ch.hgy(117602))
            {
                return ch.hgy(4215);
            }

            return ch.hgy(28217);
        }

        /// <summary>
        /// Uses the same split rule as GetAddressType, so both return null for the same inputs.
        /// </summary>
        internal static string GetAddress(string address)
        {
            if (address == null)
            {
                return null;
            }

            int index = address.IndexOf(ch.hgy(18744));

            if (index < 1)
            {
                return null;
            }

            // Skips exactly one character at the match position and returns the rest. A prefix of
            // length 3 returns everything from index 4 on.
            return address.Substring(index + 1);
        }

        /// <summary>
        /// Builds a path from fixed pieces with the caller's index and the escaped value inserted.
        /// The five address-part cases share the same opening and closing pieces and differ only in
        /// the text around index and value. An unlisted enum value returns the empty string.
        /// </summary>
        internal static string GetIndexedPropertyPath(IndexedPropertyPathUri uri, string index, string value)
        {
            string path = "";

            switch (uri)
            {
                case IndexedPropertyPathUri.EmailAddress:
                    path += ch.hgy(310);
                    path += ch.hgy(117570);
                    // The value passes through EscapeSql, so a null value is inserted as nothing,
                    // because string.Concat treats null as empty.
                    path = string.Concat(path, ch.hgy(117587), index, ch.hgy(27224), EscapeSql(value), ch.hgy(526));
                    path += ch.hgy(117565);
                    path += ch.hgy(1823);
                    break;

                case IndexedPropertyPathUri.PhoneNumber:
                    path += ch.hgy(310);
                    path += ch.hgy(959);
                    path = string.Concat(path, ch.hgy(117587), index, ch.hgy(27224), EscapeSql(value), ch.hgy(526));
                    path += ch.hgy(1449);
                    path += ch.hgy(1823);
                    break;

                case IndexedPropertyPathUri.InstantMessengerAddress:
                    path += ch.hgy(310);
                    path += ch.hgy(1700);
                    path = string.Concat(path, ch.hgy(117587), index, ch.hgy(27224), EscapeSql(value), ch.hgy(526));
                    path += ch.hgy(1605);
                    path += ch.hgy(1823);
                    break;

                case IndexedPropertyPathUri.Street:
                    path += ch.hgy(310);
                    path += ch.hgy(700);
                    path = string.Concat(path, ch.hgy(117587), index, ch.hgy(117545), EscapeSql(value), ch.hgy(117534));
                    path += ch.hgy(960);
                    path += ch.hgy(1823);
                    break;

                case IndexedPropertyPathUri.City:
                    path += ch.hgy(310);
                    path += ch.hgy(700);
                    path = string.Concat(path, ch.hgy(117587), index, ch.hgy(118004), EscapeSql(value), ch.hgy(118015));
                    path += ch.hgy(960);
                    path += ch.hgy(1823);
                    break;

                case IndexedPropertyPathUri.Country:
                    path += ch.hgy(310);
                    path += ch.hgy(700);
                    path = string.Concat(path, ch.hgy(117587), index, ch.hgy(117995), EscapeSql(value), ch.hgy(117953));
                    path += ch.hgy(960);
                    path += ch.hgy(1823);
                    break;

                case IndexedPropertyPathUri.PostalCode:
                    path += ch.hgy(310);
                    path += ch.hgy(700);
                    path = string.Concat(path, ch.hgy(117587), index, ch.hgy(117920), EscapeSql(value), ch.hgy(117905));
                    path += ch.hgy(960);
                    path += ch.hgy(1823);
                    break;

                case IndexedPropertyPathUri.State:
                    path += ch.hgy(310);
                    path += ch.hgy(700);
                    path = string.Concat(path, ch.hgy(117587), index, ch.hgy(117899), EscapeSql(value), ch.hgy(117887));
                    path += ch.hgy(960);
                    path += ch.hgy(1823);
                    break;
            }

            return path;
        }

        /// <summary>
        /// Returns a fixed 24-byte prefix followed by the UTF-16 little-endian bytes of the
        /// address, a fixed piece, the address again, and another piece. The length is 24 + 2 ×
        /// (total characters). For example, a 2-character address with pieces totalling k
        /// characters gives 24 + 2 × (4 + k) bytes.
        /// </summary>
        internal static byte[] GetAddressEntryId(string address)
        {
            byte[] array = new byte[24]
            {
            0,        0,     0,     0,     129,   43,    31,    164,
            190,    163,  16,    25,   157,  110,  0,     221,
            1,        15,   84,     2,    0,      0,    1,       128
            };

            // A null address becomes empty text here, because string concatenation treats null as
            // "".
            string text = address + ch.hgy(117844) + address + ch.hgy(18496);
            byte[] bytes = Encoding.Unicode.GetBytes(text);

            byte[] result = new byte[array.Length + bytes.Length];
            Array.Copy(array, 0, result, 0, array.Length);
            Array.Copy(bytes, 0, result, array.Length, bytes.Length);

            return result;
        }

        /// <summary>
        /// Writes two sections. The first holds a header, then each value as a length byte, its
        /// bytes, a separator, and the length and bytes again, with a delimiter between entries and
        /// a footer after the last. The second section repeats each value twice more with every
        /// byte followed by a zero byte. A null list throws on the first Count access.
        /// </summary>
        internal static string EncodeStringList(IList<string> values)
        {
            string header = ch.hgy(117843);
            string separator = ch.hgy(118055);
            string delimiter = ch.hgy(118105);
            string footer = ch.hgy(118058);

            // Encoding.Default depends on the runtime and machine: UTF-8 on .NET Core and the ANSI
            // code page on .NET Framework. The byte lengths written therefore count encoded bytes,
            // not characters.
            byte[] headerBytes = Encoding.Default.GetBytes(header);
            byte[] separatorBytes = Encoding.Default.GetBytes(separator);
            byte[] delimiterBytes = Encoding.Default.GetBytes(delimiter);
            byte[] footerBytes = Encoding.Default.GetBytes(footer);

            MemoryStream memoryStream = new MemoryStream();
            BinaryWriter binaryWriter = new BinaryWriter(memoryStream);
            binaryWriter.Write(headerBytes);

            for (int i = 0; i < values.Count; i++)
            {
                byte[] bytes = Encoding.Default.GetBytes(values[i]);
                // The length prefix is one byte and comes before each copy of the value, so a
                // reader can skip each copy.
                binaryWriter.Write((byte)bytes.Length);
                binaryWriter.Write(bytes);
                binaryWriter.Write(separatorBytes);
                binaryWriter.Write((byte)bytes.Length);
                binaryWriter.Write(bytes);

                if (i < values.Count - 1)
                {
                    binaryWriter.Write(delimiterBytes);
                }
            }

            binaryWriter.Write(footerBytes);

            // Worked example for ["ab"]: this loop writes 2, a, 0, b, 0, then 2, a, 0, b, 0. No
            // delimiter appears in the first section because there is only one value.
            for (int i = 0; i < values.Count; i++)
            {
                byte[] bytes = Encoding.Default.GetBytes(values[i]);

                binaryWriter.Write((byte)bytes.Length);

                // Each byte is followed by a zero, doubling the length. The length byte before it
                // still holds the undoubled count.
                for (int j = 0; j < bytes.Length; j++)
                {
                    binaryWriter.Write(bytes[j]);
                    binaryWriter.Write((byte)0);
                }

                binaryWriter.Write((byte)bytes.Length);

                for (int j = 0; j < bytes.Length; j++)
                {
                    binaryWriter.Write(bytes[j]);
                    binaryWriter.Write((byte)0);
                }
            }

            // GetBuffer can return an array longer than the written data, so only
            // memoryStream.Length bytes are copied.
            byte[] array2 = new byte[memoryStream.Length];
            Array.Copy(memoryStream.GetBuffer(), 0, array2, 0, array2.Length);
            // Overwrites the third byte of the output with the value count plus 4. For example,
            // three values put 7 there.
            array2[2] = (byte)(values.Count + 4);

            return Convert.ToBase64String(array2, 0, array2.Length);
        }

        /// <summary>
        /// Reads a 16-byte header of four little-endian 32-bit fields: total size, output size, a
        /// kind marker, and a fourth field that is read and ignored. One marker value means the
        /// payload after the header is stored as-is, another means it is back-reference compressed,
        /// and anything else throws.
        /// </summary>
        internal static byte[] DecompressRtf(byte[] data)
        {
            byte[] dictionary = Encoding.ASCII.GetBytes(ch.hgy(118417));
            int position = 0;
            int outPosition = 0;

            if (data == null || data.Length < 16)
            {
                throw new ArgumentException(ch.hgy(118722));
            }

            int compressedSize = (int)ReadUInt32(data, position);
            position += 4;
            int rawSize = (int)ReadUInt32(data, position);
            position += 4;
            int magic = (int)ReadUInt32(data, position);
            position += 4;
            ReadUInt32(data, position);
            position += 4;

            // The first field must equal the buffer length minus 4, so it counts every byte after
            // itself. A field with its top bit set becomes negative after the int cast, which the
            // rawSize check rejects.
            if (compressedSize != data.Length - 4 || rawSize < 0)
            {
                throw new ArgumentException(ch.hgy(118700));
            }

            byte[] output;

            // Stored form: the payload is copied straight out after confirming that enough bytes
            // follow the header.
            if (magic == 1095517517)
            {
                if (rawSize > data.Length - position)
                {
                    throw new ArgumentException(ch.hgy(118700));
                }

                output = new byte[rawSize];
                Array.Copy(data, position, output, outPosition, rawSize);
                return output;
            }

            if (magic != 1967544908)
            {
                throw new ArgumentException(ch.hgy(118669));
            }

            // A reference token takes two input bytes and yields at most 17 output bytes.
            if ((long)rawSize > (long)(data.Length - position) * 17 / 2)
            {
                throw new ArgumentException(ch.hgy(118700));
            }

            // The output starts with a preset dictionary so that early back-references can point
            // into it. Decoded bytes begin right after it, and the dictionary is removed at the
            // end.
            output = new byte[dictionary.Length + rawSize];
            Array.Copy(dictionary, 0, output, 0, dictionary.Length);
            outPosition = dictionary.Length;

            int tokenCount = 0;
            int flags = 0;

            while (outPosition < output.Length)
            {
                // Every eighth token needs a new control byte. Running out of input at that point
                // means the data ended before rawSize bytes were produced.
                if (tokenCount % 8 == 0 && position >= data.Length)
                {
                    throw new ArgumentException(ch.hgy(118700));
                }

                // Control bits are consumed lowest first: a new byte is read on tokens 0, 8, 16
                // and so on, and is shifted right once per token in between.
                flags = (tokenCount++ % 8 == 0) ? ReadByte(data, position++) : flags >> 1;

                // A set bit means a two-byte back-reference. A clear bit means one literal byte
                // copied from the input.
                if ((flags & 1) == 1)
                {
                    if (position + 1 >= data.Length)
                    {
                        throw new ArgumentException(ch.hgy(118700));
                    }

                    int offset = ReadByte(data, position++);
                    int length = ReadByte(data, position++);
                    // The offset takes 12 bits: the first byte shifted left 4, plus the high
                    // nibble of the second byte. The low nibble plus 2 gives a length from 2 to
                    // 17.
                    offset = offset << 4 | length >> 4;
                    length = (length & 15) + 2;
                    // The offset is relative to a 4096-byte window, so it is placed inside the
                    // window that holds outPosition. If that spot is not behind the write
                    // position, it moves back one window. For example, at outPosition 5000, offset
                    // 100 gives 4196, while offset 1000 gives 5096, which steps back to 1000.
                    offset = outPosition / 4096 * 4096 + offset;

                    if (offset >= outPosition)
                    {
                        offset -= 4096;
                    }

                    if (offset < 0)
                    {
                        throw new ArgumentException(ch.hgy(118700));
                    }

                    int end = offset + length;

                    // Copying one byte at a time lets a reference overlap the bytes it is
                    // producing and repeat them. The copy also stops at the end of output, so a
                    // final reference may be cut short.
                    while (offset < end && outPosition < output.Length)
                    {
                        output[outPosition++] = output[offset++];
                    }
                }
                else
                {
                    if (position >= data.Length)
                    {
                        throw new ArgumentException(ch.hgy(118700));
                    }

                    output[outPosition++] = data[position++];
                }
            }

            // Drops the dictionary prefix, leaving exactly rawSize decoded bytes.
            byte[] result = new byte[rawSize];
            Array.Copy(output, dictionary.Length, result, 0, rawSize);
            return result;
        }

        /// <summary>
        /// Returns the byte as an int from 0 to 255.
        /// </summary>
        private static int ReadByte(byte[] data, int index)
        {
            return data[index] & 255;
        }

        /// <summary>
        /// Combines two bytes little-endian. For example, ToUInt16(0x34, 0x12) gives 0x1234 = 4660.
        /// </summary>
        private static int ToUInt16(int low, int high)
        {
            return (low & 0xFF | (high & 0xFF) << 8) & 65535;
        }

        /// <summary>
        /// Reads four bytes little-endian into a value from 0 to 4294967295. The int shift can go
        /// negative when the top bit is set, and the 32-bit mask restores the unsigned value. For
        /// example, bytes 01 02 00 00 give 0x0201 = 513.
        /// </summary>
        private static long ReadUInt32(byte[] data, int index)
        {
            return (long)((data[index] & 255 | (data[index + 1] & 255) << 8 | (data[index + 2] & 255) << 16 | (data[index + 3] & 255) << 24) & 4294967295u);
        }
    }
}
