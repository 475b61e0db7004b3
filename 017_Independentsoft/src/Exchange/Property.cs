/*
 * Holds one item or folder property as a path plus either a single string value or a list of
 * strings, and renders it into XML text for update requests. The typed constructors turn numbers,
 * booleans, dates and byte arrays into a string once, so every later rendering works on strings
 * only. Byte arrays are stored as Base64 and flagged, so they are written without XML escaping.
 * ToUpdateXmlString picks its element layout from the runtime kind of the path (unindexed, indexed
 * or extended), and ToSoapUpdateXmlString does the same for a narrower set of cases. Both fall
 * back on ToString for extended paths.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Independentsoft.Exchange
{
    public class Property
    {
        internal PropertyPath propertyPath;
        internal string value;
        /// <summary>
        /// Starts as an empty list, so the default and single-value constructors leave Values
        /// non-null; the list constructor replaces it with the caller's list as given.
        /// </summary>
        internal IList<string> values = new List<string>();
        /// <summary>
        /// Set only by the byte-array constructor; it marks value as Base64 text, which the render
        /// methods insert without escaping.
        /// </summary>
        internal bool compressed;

        public Property()
        { 
        }

        public Property(PropertyPath propertyPath)
        {
            this.propertyPath = propertyPath;
        }

        public Property(PropertyPath propertyPath, string value)
        {
            this.propertyPath = propertyPath;
            this.value = value;
        }

        public Property(PropertyPath propertyPath, long value)
        {
            this.propertyPath = propertyPath;
            this.value = value.ToString();
        }

        public Property(PropertyPath propertyPath, double value)
        {
            this.propertyPath = propertyPath;
            // Invariant culture keeps a period as the decimal separator whatever the machine
            // settings, so 1.5 is stored as "1.5".
            this.value = value.ToString(System.Globalization.CultureInfo.InvariantCulture);
        }

        public Property(PropertyPath propertyPath, bool value)
        {
            this.propertyPath = propertyPath;
            // Boolean.ToString gives "True" or "False"; lowering it stores "true" or "false".
            this.value = value.ToString().ToLower();
        }

        public Property(PropertyPath propertyPath, byte[] value)
        {
            // A null array is rejected before conversion, because the Base64 call reads its
            // length.
            if (value == null)
            {
                throw new ArgumentNullException("value");
            }

            this.propertyPath = propertyPath;

            this.value = Convert.ToBase64String(value, 0, value.Length);
            compressed = true;
        }

        public Property(PropertyPath propertyPath, DateTime value)
        {
            this.propertyPath = propertyPath;
            // The value is converted to UTC first so the trailing Z is accurate, and the format
            // keeps milliseconds as three fractional digits.
            this.value = value.ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ss.fffZ", System.Globalization.CultureInfo.InvariantCulture);
        }

        public Property(PropertyPath propertyPath, IList<string> values)
        {
            this.propertyPath = propertyPath;
            this.values = values;
        }

        public PropertyPath PropertyPath
        {
            get
            { 
                return propertyPath;
            }
            set
            {
                propertyPath = value;
            }
        }

        public string Value
        {
            get
            { 
                return value;
            }
            set
            {
                this.value = value;
            }
        }

        /// <summary>
        /// There is no setter, so callers add or remove strings on the returned list in place.
        /// </summary>
        public IList<string> Values
        {
            get
            { 
                return values;
            }
        }

        /// <summary>
        /// Appends the path's own text, then the escaped value. A single value takes precedence,
        /// and the list is used only when value is null, with null entries skipped.
        /// </summary>
        public override string ToString()
        {
            string xml = "";

            if (propertyPath != null)
            {
                xml += propertyPath.ToString();
            }

            if (this.value != null)
            {
                xml += ">" + Util.EscapeXml(this.value) + "</";
            }
            else if (values != null)
            {
                xml += ">";

                for (int i = 0; i < values.Count; i++)
                {
                    if (values[i] != null)
                    {
                        xml += ">" + Util.EscapeXml(values[i]) + "</";
                    }
                }

                xml += "</";
            }

            return xml;
        }

        internal virtual string ToUpdateXmlString()
        {
            string xml = "";

            // An unindexed path with a single value is wrapped in an outer element named by the
            // Uri prefix and an inner element named by the Uri name.
            if (value != null && propertyPath is UnindexedPropertyPath)
            {
                UnindexedPropertyPath unindexedProperyPath = (UnindexedPropertyPath)propertyPath;

                xml += unindexedProperyPath.ToString();

                string prefix = XmlHelper.GetPrefix(unindexedProperyPath.Uri);
                string name = XmlHelper.GetName(unindexedProperyPath.Uri);

                xml += "<t:" + prefix + ">";

                // For these paths a Base64 value is inserted as it is, directly inside the prefix
                // element, with no inner name element.
                if (compressed == true &&
                    (propertyPath == ItemPropertyPath.Body ||
                    propertyPath == AppointmentPropertyPath.MeetingTimeZone ||
                    propertyPath == AppointmentPropertyPath.Recurrence ||
                    propertyPath == AppointmentPropertyPath.StartTimeZone ||
                    propertyPath == AppointmentPropertyPath.EndTimeZone ||
                    propertyPath == ItemPropertyPath.Flag ||
                    propertyPath == TaskPropertyPath.Recurrence))
                {
                    xml += value;
                }
                else if (compressed == true)
                {
                    // Other Base64 values keep the inner element but skip escaping, since Base64
                    // text has no characters that need it.
                    xml += "<t:" + name + ">" + value + "</t:" + name + ">";
                }
                else
                {
                    xml += "<t:" + name + ">" + Util.EscapeXml(value) + "</t:" + name + ">";
                }

                xml += "</t:" + prefix + ">";
            }
            else if (values.Count > 0 && propertyPath is UnindexedPropertyPath)
            {
                UnindexedPropertyPath unindexedProperyPath = (UnindexedPropertyPath)propertyPath;

                xml += unindexedProperyPath.ToString();

                string prefix = XmlHelper.GetPrefix(unindexedProperyPath.Uri);
                string name = XmlHelper.GetName(unindexedProperyPath.Uri);

                xml += "<t:" + prefix + ">";
                xml += "<t:" + name + ">";

                for (int i = 0; i < values.Count; i++)
                {
                    xml += "<t:String>" + Util.EscapeXml(values[i]) + "</t:String>";
                }

                xml += "</t:" + name + ">";
                xml += "</t:" + prefix + ">";
            }
            else if (value != null && propertyPath is IndexedPropertyPath)
            {
                IndexedPropertyPath indexedProperyPath = (IndexedPropertyPath)propertyPath;

                xml += indexedProperyPath.ToString();

                xml += Util.GetIndexedPropertyPath(indexedProperyPath.Uri, indexedProperyPath.Index, value.ToString());
            }
            else if (propertyPath is ExtendedPropertyPath)
            {
                // The field is saved because the RTF wrapping below overwrites value, and ToString
                // reads the field rather than a parameter.
                string storedValue = value;

                // Only PR_RTF_COMPRESSED with Base64 data is wrapped; other extended properties go
                // through with their stored text.
                if (compressed == true && value != null && propertyPath == MapiPropertyTag.PR_RTF_COMPRESSED)
                {
                    byte[] rtfData = Convert.FromBase64String(value);

                    MemoryStream output = new MemoryStream(rtfData.Length);

                    try
                    {
                        BinaryWriter writer = new BinaryWriter(output);

                        uint magic = 0x414C454D; // "MELA"
                        uint rawLength = (uint)rtfData.Length;
                        // The length counts the data plus the raw-length, magic and CRC fields,
                        // which are 4 bytes each. For 100 data bytes it is 112, and the whole
                        // buffer is 116 bytes once the 4-byte length field itself is written.
                        uint compressedLength = (uint)(rtfData.Length + 12); //added "MELA" length + raw length + crc length

                        // Header order is fixed: compressed length, raw length, magic, CRC, then
                        // the data bytes.
                        writer.Write(compressedLength);
                        writer.Write(rawLength);
                        writer.Write(magic);

                        Crc32 crc = new Crc32();

                        crc.Update(rtfData, 0, rtfData.Length);

                        writer.Write(crc.Value);
                        writer.Write(rtfData);

                        // GetBuffer can return more bytes than were written, so only output.Length
                        // bytes are copied.
                        byte[] compressedRtfData = new byte[output.Length];

                        Array.Copy(output.GetBuffer(), 0, compressedRtfData, 0, compressedRtfData.Length);

                        // The wrapped value is written below and the stored value is put back
                        // after it, so each call wraps the stored value once.
                        value = Convert.ToBase64String(compressedRtfData, 0, compressedRtfData.Length);
                    }
                    finally
                    {
                        if (output != null)
                        {
                            output.Dispose();
                        }
                    }
                }

                if (propertyPath != null)
                {
                    xml += propertyPath.ToString();
                }

                xml += ">";
                // At this point the field holds the wrapped Base64 form for RTF data, so ToString
                // emits that form.
                xml += ToString();
                xml += "</";

                value = storedValue;
            }

            return xml;
        }

        /// <summary>
        /// Builds the SOAP update form. An unindexed path with a value gets one of four layouts, an
        /// extended path reuses ToString inside t:Value, and anything else yields an empty string.
        /// </summary>
        internal virtual string ToSoapUpdateXmlString()
        {
            string xml = "";

            if (value != null && propertyPath is UnindexedPropertyPath)
            {
                UnindexedPropertyPath unindexedProperyPath = (UnindexedPropertyPath)propertyPath;

                xml += unindexedProperyPath.ToString();

                string name = XmlHelper.GetName(unindexedProperyPath.Uri);

                // The PermissionSet branches turn on whether the value contains a hyphen and on
                // the Base64 flag. A value without a hyphen that is not flagged takes the second
                // branch; one with a hyphen that is flagged goes inside t:UserId.
                if (value.IndexOf("-") == -1 && compressed == true && unindexedProperyPath == FolderPropertyPath.PermissionSet)
                {
                    xml += "<t:Value>";
                    xml += value;
                    xml += "</t:Value>";
                }
                else if (value.IndexOf("-") == -1 && unindexedProperyPath == FolderPropertyPath.PermissionSet)
                {
                    xml += "<t:Value>";
                    xml += "<t:" + name + ">" + Util.EscapeXml(value) + "</t:" + name + ">";
                    xml += "</t:Value>";
                }
                else if (compressed == true && unindexedProperyPath == FolderPropertyPath.PermissionSet)
                {
                    xml += "<t:UserId><t:DistinguishedUser>";
                    xml += value;
                    xml += "</t:DistinguishedUser></t:UserId>";
                }
                else
                {
                    // Every other unindexed path, and PermissionSet values with a hyphen that are
                    // not flagged, get an escaped name element inside t:Value.
                    xml += "<t:Value>";
                    xml += "<t:" + name + ">" + Util.EscapeXml(value) + "</t:" + name + ">";
                    xml += "</t:Value>";
                }
            }
            else if (propertyPath is ExtendedPropertyPath)
            {
                xml += propertyPath.ToString();
                xml += "<t:Value>";
                xml += ">";
                xml += ToString();
                xml += "</";
                xml += "</t:Value>";
            }

            return xml;
        }
    }
}
