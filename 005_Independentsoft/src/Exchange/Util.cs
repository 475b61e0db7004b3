/*
 * Provides static helpers: joining and XML-escaping strings, pulling entity names and text out of
 * values containing "<", building indexed property path strings, decoding a MAPI property type
 * word and mapping it to the Msg library's property types, returning fixed 16-byte property-set
 * identifiers, building binary participant and address-list encodings, and decompressing
 * compressed RTF. The methods keep no shared state and can be called in any order.
 * GetIndexedPropertyPath escapes its value through EscapeXml. DecompressRtf reads its header and
 * tokens through the two private byte readers at the end.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Independentsoft.Exchange
{
    /// <summary>
    /// Holds only static members and has no instance fields, so every call works only from its
    /// arguments.
    /// </summary>
    internal class Util
    {
        /// <summary>
        /// Joins the entries with "|" and adds no separator after the last one, so ["a", "b", "c"]
        /// gives "a|b|c" and a single entry comes back unchanged.
        /// </summary>
        internal static string Join(IList<string> userDomains)
        {
            var stringBuilder = "";

            // A null list and an empty list both give the empty string, never null.
            if (userDomains != null && userDomains.Count > 0)
            {
                for (int i = 0; i < userDomains.Count; i++)
                {
                    stringBuilder += userDomains[i];

                    // Adds the separator only between entries, so the result never ends with "|".
                    if (i < userDomains.Count - 1)
                    {
                        stringBuilder += "|";
                    }
                }
            }
            else
            {
                stringBuilder = "";
            }

            return stringBuilder;
        }

        /// <summary>
        /// Decodes the low 16 bits of a property tag into a MapiPropertyType; the higher bits, such
        /// as a property id, are masked away and ignored.
        /// </summary>
        internal static MapiPropertyType GetMapiPropertyType(long type)
        {
            MapiPropertyType returnType = MapiPropertyType.Null;

            // The low 12 bits give the base type and the top 4 bits mark a multi-valued type; for
            // example 0x0037001F gives base 0x01F (31) with no high bits, so String, while 0x101E
            // gives base 30 with high bit 0x1000, so StringArray.
            ushort propType = (ushort)(type & 0xFFFF);
            ushort propFlags = (ushort)(propType & 0x0FFF);
            int propFlags2 = propType & 0xF000;

            // No high bits set means a single value; any nonzero value in bits 12 to 15 sends the
            // code to the array table below.
            if (propFlags2 == 0)
            {
                // Case labels are decimal, so 30 is 0x1E, 64 is 0x40, 72 is 0x48 and 258 is 0x102.
                // Any base code not listed leaves the result at Null.
                switch (propFlags)
                {
                    case 0:
                        returnType = MapiPropertyType.Null;
                        break;
                    case 2:
                        returnType = MapiPropertyType.Short;
                        break;
                    case 3:
                        returnType = MapiPropertyType.Integer;
                        break;
                    case 4:
                        returnType = MapiPropertyType.Float;
                        break;
                    case 5:
                        returnType = MapiPropertyType.Double;
                        break;
                    case 6:
                        returnType = MapiPropertyType.Currency;
                        break;
                    case 7:
                        returnType = MapiPropertyType.ApplicationTime;
                        break;
                    case 10:
                        returnType = MapiPropertyType.Error;
                        break;
                    case 11:
                        returnType = MapiPropertyType.Boolean;
                        break;
                    case 20:
                        returnType = MapiPropertyType.Long;
                        break;
                    case 30:
                        returnType = MapiPropertyType.String;
                        break;
                    case 31:
                        returnType = MapiPropertyType.String;
                        break;
                    case 64:
                        returnType = MapiPropertyType.SystemTime;
                        break;
                    case 72:
                        returnType = MapiPropertyType.Clsid;
                        break;
                    case 258:
                        returnType = MapiPropertyType.Binary;
                        break;
                }
            }
            else
            {
                // The array table has no entries for codes 0, 10 or 11, so those and any other
                // unlisted code with a high bit set come back as Null.
                switch (propFlags)
                {
                    case 2:
                        returnType = MapiPropertyType.ShortArray;
                        break;
                    case 3:
                        returnType = MapiPropertyType.IntegerArray;
                        break;
                    case 4:
                        returnType = MapiPropertyType.FloatArray;
                        break;
                    case 5:
                        returnType = MapiPropertyType.DoubleArray;
                        break;
                    case 6:
                        returnType = MapiPropertyType.CurrencyArray;
                        break;
                    case 7:
                        returnType = MapiPropertyType.ApplicationTimeArray;
                        break;
                    case 20:
                        returnType = MapiPropertyType.LongArray;
                        break;
                    case 30:
                        returnType = MapiPropertyType.StringArray;
                        break;
                    case 31:
                        returnType = MapiPropertyType.StringArray;
                        break;
                    case 64:
                        returnType = MapiPropertyType.SystemTimeArray;
                        break;
                    case 72:
                        returnType = MapiPropertyType.ClsidArray;
                        break;
                    case 258:
                        returnType = MapiPropertyType.BinaryArray;
                        break;
                }
            }

            return returnType;
        }

        /// <summary>
        /// Parses with the invariant culture so the result does not depend on the machine's
        /// regional settings.
        /// </summary>
        internal static DateTime ParseDateTime(string value)
        {
            DateTime dateTime = DateTime.MinValue;

            try
            {
                // Null or empty input skips parsing and gives DateTime.MinValue.
                if (value != null && value.Length > 0)
                {
                    // Any parse failure is swallowed by the catch below, so unparseable text also
                    // gives DateTime.MinValue and no exception reaches the caller.
                    dateTime = DateTime.Parse(value, System.Globalization.CultureInfo.InvariantCulture);
                }
            }
            catch (Exception) { }

            return dateTime;
        }

        /// <summary>
        /// Replaces the five XML special characters with entities; null stays null and a string
        /// without them comes back with the same content.
        /// </summary>
        internal static string EscapeXml(string url)
        {
            string urlValue = url;

            if (urlValue == null)
            {
                return null;
            }

            // "&" is replaced first so the "&" inside entities added by the later replacements is
            // not escaped again; "a<b" becomes "a&lt;b", while text that already holds "&lt;"
            // becomes "&amp;lt;".
            urlValue = urlValue.Replace("&", "&amp;");
            urlValue = urlValue.Replace("<", "&lt;");
            urlValue = urlValue.Replace(">", "&gt;");
            urlValue = urlValue.Replace("\"", "&quot;");
            urlValue = urlValue.Replace("'", "&#39;");

            return urlValue;
        }

        /// <summary>
        /// Returns a new 16-byte array on each call, so callers may change the result without
        /// touching later results.
        /// </summary>
        internal static byte[] GetPropertySetBytes(StandardPropertySet propertySet)
        {
            switch (propertySet)
            {
                case StandardPropertySet.Address:
                    return new byte[] { 0x04, 0x20, 0x06, 0x00, 0x00, 0x00, 0x00, 0x00, 0xC0, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x46 };
                case StandardPropertySet.Appointment:
                    return new byte[] { 0x02, 0x20, 0x06, 0x00, 0x00, 0x00, 0x00, 0x00, 0xC0, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x46 };
                case StandardPropertySet.Common:
                    return new byte[] { 0x08, 0x20, 0x06, 0x00, 0x00, 0x00, 0x00, 0x00, 0xC0, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x46 };
                case StandardPropertySet.InternetHeaders:
                    return new byte[] { 0x86, 0x03, 0x02, 0x00, 0x00, 0x00, 0x00, 0x00, 0xC0, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x46 };
                case StandardPropertySet.PublicStrings:
                    return new byte[] { 0x29, 0x03, 0x02, 0x00, 0x00, 0x00, 0x00, 0x00, 0xC0, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x46 };
                case StandardPropertySet.Task:
                    return new byte[] { 0x03, 0x20, 0x06, 0x00, 0x00, 0x00, 0x00, 0x00, 0xC0, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x46 };
                // Any enum value without its own case, including values outside the named members,
                // gets this array.
                default:
                    return new byte[] { 0x28, 0x03, 0x02, 0x00, 0x00, 0x00, 0x00, 0x00, 0xC0, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x46 };
            }
        }

        /// <summary>
        /// Maps a decoded MAPI type onto the Msg library's type enumeration.
        /// </summary>
        internal static Independentsoft.Msg.PropertyType ToMsgPropertyType(MapiPropertyType returnType)
        {
            switch (returnType)
            {
                // Both time kinds collapse to the single Time type.
                case MapiPropertyType.ApplicationTime:
                    return Independentsoft.Msg.PropertyType.Time;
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
            }

            // Every type not matched above falls through to String: String itself, Null, Error and
            // all the array types.
            return Independentsoft.Msg.PropertyType.String;
        }

        /// <summary>
        /// Takes the text before the first "&lt;", lowercases it and maps a known name to its
        /// entity, for example "LT&lt;x" gives "lt" and then "&amp;lt;".
        /// </summary>
        internal static string MapPrefix(string mailbox)
        {
            string nameValue = mailbox;

            if (nameValue == null)
            {
                return null;
            }

            int index = mailbox.IndexOf("<");

            // Returns null both when there is no "<" (index -1) and when "<" is the first
            // character (index 0), because then there is no prefix.
            if (index < 1)
            {
                return null;
            }

            string prefix = mailbox.Substring(0, index);

            // Lowercasing lets "Quote", "QUOTE" and "quote" all match the same branch.
            prefix = prefix.ToLower();

            if (prefix.Equals("quote"))
            {
                return "&quot;";
            }
            else if (prefix.Equals("apos"))
            {
                return "&apos;";
            }
            else if (prefix.Equals("lt"))
            {
                return "&lt;";
            }
            else if (prefix.Equals("gt"))
            {
                return "&gt;";
            }
            else if (prefix.Equals("amp"))
            {
                return "&amp;";
            }
            else if (prefix.Equals("nbsp"))
            {
                return "&nbsp;";
            }
            else if (prefix.Equals("copy"))
            {
                return "&copy;";
            }

            // A prefix that matches none of the names gives "&amp;", never null.
            return "&amp;";
        }

        /// <summary>
        /// Returns everything after the first "&lt;", so "ab&lt;cd&gt;" gives "cd&gt;" and any
        /// closing "&gt;" is kept.
        /// </summary>
        internal static string GetTextAfterBracket(string uid)
        {
            string uriValue = uid;

            if (uriValue == null)
            {
                return null;
            }

            int index = uriValue.IndexOf("<");

            // As in MapPrefix, a missing "<" or a "<" in the first position gives null.
            if (index < 1)
            {
                return null;
            }

            return uriValue.Substring(index + 1);
        }

        /// <summary>
        /// Builds a path string from a fixed field name, companyId and the escaped value; an enum
        /// value with no case returns the empty string.
        /// </summary>
        internal static string GetIndexedPropertyPath(IndexedPropertyPathUri enumType, string companyId, string value)
        {
            string returnString = "";

            switch (enumType)
            {
                // For the email, phone and instant-messenger cases the shape is name, ":",
                // companyId, ":", escaped value, "']", then "Field:"; with companyId "X" and value
                // "a&b" this case gives "AddressEmail:X:a&amp;b']Field:".
                case IndexedPropertyPathUri.EmailAddress:
                    returnString += "Address";
                    returnString += "Email";

                    string[] emailAddress = new string[6];

                    emailAddress[0] = returnString;
                    emailAddress[1] = ":";
                    emailAddress[2] = companyId;
                    emailAddress[3] = ":";
                    emailAddress[4] = EscapeXml(value);
                    emailAddress[5] = "']";

                    // String.Concat treats null array elements as empty, so a null companyId or a
                    // null value still gives a string.
                    returnString = System.String.Concat(emailAddress);
                    returnString += "Field";
                    returnString += ":";
                    break;
                case IndexedPropertyPathUri.PhoneNumber:
                    returnString += "Address";
                    returnString += "Phone";

                    string[] phoneNumber = new string[6];

                    phoneNumber[0] = returnString;
                    phoneNumber[1] = ":";
                    phoneNumber[2] = companyId;
                    phoneNumber[3] = ":";
                    phoneNumber[4] = EscapeXml(value);
                    phoneNumber[5] = "']";

                    returnString = System.String.Concat(phoneNumber);
                    returnString += "Field";
                    returnString += ":";
                    break;
                case IndexedPropertyPathUri.InstantMessengerAddress:
                    returnString += "Address";
                    returnString += "ImAddress";

                    string[] instantMessengerAddress = new string[6];

                    instantMessengerAddress[0] = returnString;
                    instantMessengerAddress[1] = ":";
                    instantMessengerAddress[2] = companyId;
                    instantMessengerAddress[3] = ":";
                    instantMessengerAddress[4] = EscapeXml(value);
                    instantMessengerAddress[5] = "']";

                    returnString = System.String.Concat(instantMessengerAddress);
                    returnString += "Field";
                    returnString += ":";
                    break;
                // The address-part cases put the part name straight after companyId with no colon
                // and no colon before the value; with companyId "X" and value "Main" this case
                // gives "AddressCompany:XStreetMain']Field:".
                case IndexedPropertyPathUri.Street:
                    returnString += "Address";
                    returnString += "Company";
                    string street = returnString;
                    string[] streetAddress = new string[6];

                    streetAddress[0] = street;
                    streetAddress[1] = ":";
                    streetAddress[2] = companyId;
                    streetAddress[3] = "Street";
                    streetAddress[4] = EscapeXml(value);
                    streetAddress[5] = "']";

                    returnString = System.String.Concat(streetAddress);
                    returnString += "Field";
                    returnString += ":";
                    break;
                case IndexedPropertyPathUri.City:
                    returnString += "Address";
                    returnString += "Company";
                    string cityStreetValue = returnString;

                    string[] cityAddress = new string[6];

                    cityAddress[0] = cityStreetValue;
                    cityAddress[1] = ":";
                    cityAddress[2] = companyId;
                    cityAddress[3] = "City";
                    cityAddress[4] = EscapeXml(value);
                    cityAddress[5] = "']";

                    returnString = System.String.Concat(cityAddress);
                    returnString += "Field";
                    returnString += ":";
                    break;
                case IndexedPropertyPathUri.Country:
                    returnString += "Address";
                    returnString += "Company";
                    string countryStreet = returnString;

                    string[] countryAddress = new string[6];

                    countryAddress[0] = countryStreet;
                    countryAddress[1] = ":";
                    countryAddress[2] = companyId;
                    countryAddress[3] = "Country";
                    countryAddress[4] = EscapeXml(value);
                    countryAddress[5] = "']";

                    returnString = System.String.Concat(countryAddress);
                    returnString += "Field";
                    returnString += ":";
                    break;
                case IndexedPropertyPathUri.PostalCode:
                    returnString += "Address";
                    returnString += "Company";
                    string postalCodeValue = returnString;
                    string[] postalCodeAddress = new string[6];

                    postalCodeAddress[0] = postalCodeValue;
                    postalCodeAddress[1] = ":";
                    postalCodeAddress[2] = companyId;
                    postalCodeAddress[3] = "PostalCode";
                    postalCodeAddress[4] = EscapeXml(value);
                    postalCodeAddress[5] = "']";

                    returnString = System.String.Concat(postalCodeAddress);
                    returnString += "Field";
                    returnString += ":";
                    break;
                case IndexedPropertyPathUri.State:
                    returnString += "Address";
                    returnString += "Company";
                    string state = returnString;
                    string[] stateAddress = new string[6];

                    stateAddress[0] = state;
                    stateAddress[1] = ":";
                    stateAddress[2] = companyId;
                    stateAddress[3] = "State";
                    stateAddress[4] = EscapeXml(value);
                    stateAddress[5] = "']";

                    returnString = System.String.Concat(stateAddress);
                    returnString += "Field";
                    returnString += ":";
                    break;
            }

            return returnString;
        }

        /// <summary>
        /// Builds a byte array from a fixed 24-byte header followed by the UTF-16 little-endian
        /// bytes of the address written twice.
        /// </summary>
        internal static byte[] CreateParticipantEntry(string emailAddress)
        {
            byte[] participantSections = { 0, 0, 0, 0, 0x81, 0x2B, 0x1F, 0xA4, 0xBE, 0xA3, 0x10, 0x19, 0x9D, 0x6E, 0x00, 0xDD, 0x01, 0x0F, 0x54, 0x02, 0x00, 0x00, 0x01, 0x80 };

            // The address appears twice, separated by ";" and ending with ":", with no terminating
            // zero; "a@b" becomes "a@b;a@b:", 8 characters or 16 bytes, giving 40 bytes in all.
            string smtpAddress = emailAddress + ";" + emailAddress + ":";
            byte[] byteEmailAddress = Encoding.Unicode.GetBytes(smtpAddress);

            // The header is copied first and the encoded text straight after it, with no gap
            // between them.
            byte[] content = new byte[participantSections.Length + byteEmailAddress.Length];
            Array.Copy(participantSections, 0, content, 0, participantSections.Length);
            Array.Copy(byteEmailAddress, 0, content, participantSections.Length, byteEmailAddress.Length);

            return content;
        }

        /// <summary>
        /// Writes a byte stream and returns it as Base64: the four bytes of "SP00", then each
        /// address twice in single-byte form, then ":", then each address twice in two-byte form
        /// with zero high bytes.
        /// </summary>
        internal static string EncodeAddressList(IList<string> addresses)
        {
            byte[] firstSection = Encoding.Default.GetBytes("SP00");
            byte[] entrySection = Encoding.Default.GetBytes(",");
            byte[] secondSection = Encoding.Default.GetBytes(";");
            byte[] thirdSection = Encoding.Default.GetBytes(":");
            MemoryStream stream = new MemoryStream();
            BinaryWriter writer = new BinaryWriter(stream);

            // For ["ab"] the stream is "SP00", 2, 'a', 'b', ',', 2, 'a', 'b', ':', 2, 'a', 0, 'b',
            // 0, 2, 'a', 0, 'b', 0, which is 22 bytes before the patch at index 2.
            writer.Write(firstSection);

            for (int i = 0; i < addresses.Count; i++)
            {
                byte[] emailAddress = Encoding.Default.GetBytes(addresses[i]);

                // Each copy is prefixed with a one-byte length; the cast keeps only the low 8 bits
                // of the byte count.
                writer.Write((byte)emailAddress.Length);
                writer.Write(emailAddress);
                writer.Write(entrySection);
                writer.Write((byte)emailAddress.Length);
                writer.Write(emailAddress);

                // ";" separates entries and is not written after the last address in the first
                // section.
                if (i < addresses.Count - 1)
                {
                    writer.Write(secondSection);
                }
            }

            writer.Write(thirdSection);

            // The second section repeats every address in the same order, again twice each.
            for (int i = 0; i < addresses.Count; i++)
            {
                byte[] emailAddress = Encoding.Default.GetBytes(addresses[i]);

                // This length prefix counts the address bytes, not the doubled byte count written
                // after it.
                writer.Write((byte)emailAddress.Length);

                for (int j = 0; j < emailAddress.Length; j++)
                {
                    writer.Write(emailAddress[j]);
                    writer.Write((byte)0);
                }

                writer.Write((byte)emailAddress.Length);

                for (int j = 0; j < emailAddress.Length; j++)
                {
                    writer.Write(emailAddress[j]);
                    writer.Write((byte)0);
                }
            }

            // GetBuffer can return an array larger than the data written, so only stream.Length
            // bytes are copied.
            byte[] buffer = new byte[stream.Length];
            Array.Copy(stream.GetBuffer(), 0, buffer, 0, buffer.Length);

            // Overwrites the third byte, the first "0" of "SP00", with the address count plus 4,
            // so two addresses put 6 there.
            buffer[2] = (byte)(addresses.Count + 4);
            return System.Convert.ToBase64String(buffer, 0, buffer.Length);
        }

        /// <summary>
        /// Decodes a buffer that starts with a 16-byte little-endian header: compressed size, raw
        /// size, compression type, and a fourth value that is read and ignored.
        /// </summary>
        internal static byte[] DecompressRtf(byte[] input)
        {
            // This fixed ASCII text is placed at the front of the output buffer so that
            // back-references can point into it before any real output exists; it is stripped off
            // again before the result is returned.
            byte[] rtf = Encoding.ASCII.GetBytes("{\\rtf1\\ansi\\mac\\deff0\\deftab720{\\fonttbl;}{\\f0\\fnil \\froman \\fswiss \\fmodern \\fscript \\fdecor MS Sans SerifSymbolArialTimes New RomanCourier{\\colortbl\\red0\\green0\\blue0\r\n\\par \\pard\\plain\\f0\\fs20\\b\\i\\u\\tab\\tx");
            int inpos = 0;
            int outpos = 0;

            // Input shorter than the 16-byte header is rejected before any field is read.
            if (input == null || input.Length < 16)
            {
                throw new ArgumentException("input");
            }

            int compressedSize = (int)ReadUInt32(input, inpos);
            inpos += 4;
            int rawSize = (int)ReadUInt32(input, inpos);
            inpos += 4;
            int compressionType = (int)ReadUInt32(input, inpos);
            inpos += 4;
            ReadUInt32(input, inpos);
            inpos += 4;

            // The stored compressed size must equal the buffer length minus 4, the size of that
            // field itself.
            if (compressedSize != input.Length - 4)
            {
                throw new ArgumentException("invalid");
            }

            // ReadUInt32 returns an unsigned value, so a raw size of 2^31 or more turns negative
            // in the int cast and is rejected here.
            if (rawSize < 0)
            {
                throw new ArgumentException("invalid");
            }

            byte[] buffer;

            // With this compression type the data after the header is returned as it stands, after
            // checking that rawSize bytes are really present.
            if (compressionType == 1095517517)
            {
                if (rawSize > input.Length - inpos)
                {
                    throw new ArgumentException("invalid");
                }

                buffer = new byte[rawSize];
                Array.Copy(input, inpos, buffer, outpos, rawSize);
                return buffer;
            }

            if (compressionType != 1967544908)
            {
                throw new ArgumentException("");
            }

            // The multiply is done in long arithmetic so a large input length cannot overflow; a
            // raw size more than nine times the remaining input is rejected before anything is
            // allocated.
            if ((long)rawSize > (long)(input.Length - inpos) * 9L)
            {
                throw new ArgumentException("invalid");
            }

            // The output buffer holds the prefix text plus rawSize bytes, and outpos starts right
            // after the prefix.
            buffer = new byte[rtf.Length + rawSize];
            Array.Copy(rtf, 0, buffer, 0, rtf.Length);
            outpos = rtf.Length;

            int flagCount = 0;
            int flags = 0;

            while (outpos < buffer.Length)
            {
                // One flag byte controls the next 8 tokens and its bits are used from the lowest
                // up; the first pass, and every 8th pass after it, reads a new flag byte and the
                // others shift the current one right.
                if (flagCount++ % 8 != 0)
                {
                    flags = flags >> 1;
                }
                else
                {
                    if (inpos >= input.Length)
                    {
                        throw new ArgumentException("invalid");
                    }

                    flags = ReadByte(input, inpos++);
                }

                // A set bit means a two-byte back-reference and a clear bit means one literal byte
                // copied from the input.
                if ((flags & 1) == 1)
                {
                    if (inpos + 1 >= input.Length)
                    {
                        throw new ArgumentException("invalid");
                    }

                    int offset = ReadByte(input, inpos++);
                    int length = ReadByte(input, inpos++);

                    // The 12-bit offset comes from the first byte and the high nibble of the
                    // second, and the length is the low nibble plus 2, so 2 to 17 bytes; bytes
                    // 0x12, 0x34 give offset 0x123 (291) and length 6.
                    offset = (offset << 4) | (length >> 4);
                    length = (length & 0xF) + 2;
                    // The offset is placed in the current 4096-byte block of the output; with
                    // outpos 5000 this gives 4096 + 291 = 4387, which is used as it stands.
                    offset = outpos / 4096 * 4096 + offset;

                    // A position at or after outpos points into the previous block, so with outpos
                    // 4200 the value 4387 drops to 291.
                    if (offset >= outpos)
                    {
                        offset -= 4096;
                    }

                    // A reference that would fall before the start of the buffer is rejected.
                    if (offset < 0)
                    {
                        throw new ArgumentException("invalid");
                    }

                    int end = offset + length;

                    // Bytes are copied one at a time, so a reference that overlaps the bytes being
                    // written repeats the most recent output, and copying stops at the end of the
                    // buffer even if the length is not used up.
                    while (offset < end && outpos < buffer.Length)
                    {
                        buffer[outpos++] = buffer[offset++];
                    }
                }
                else
                {
                    if (inpos >= input.Length)
                    {
                        throw new ArgumentException("invalid");
                    }

                    buffer[outpos++] = input[inpos++];
                }
            }

            // Drops the prefix by copying only the rawSize bytes that follow it into a new array.
            input = buffer;
            buffer = new byte[rawSize];

            Array.Copy(input, rtf.Length, buffer, 0, rawSize);

            return buffer;
        }

        /// <summary>
        /// Returns the byte at readPos as an int in the range 0 to 255.
        /// </summary>
        private static int ReadByte(byte[] compressedRTF, int readPos)
        {
            return compressedRTF[readPos] & 0xFF;
        }

        /// <summary>
        /// Reads four bytes at pos as a little-endian unsigned 32-bit value; bytes 0x01, 0x02,
        /// 0x00, 0x00 give 0x0201 (513).
        /// </summary>
        private static long ReadUInt32(byte[] input, int pos)
        {
            long value = (input[pos] & 0xFFL) | ((input[pos + 1] & 0xFFL) << 8) |
                           ((input[pos + 2] & 0xFFL) << 16) | ((input[pos + 3] & 0xFFL) << 24);
            return value & 0xFFFFFFFFL;
        }
    }
}
