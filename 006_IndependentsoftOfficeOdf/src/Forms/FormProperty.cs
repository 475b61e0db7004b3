/*
 * Models one ODF form:property element as a name, a value type and a single string value. It is
 * read from an XML reader positioned on the element, copied with Clone, and written back as XML
 * text by ToString. Parse keeps the first value attribute it finds in a fixed order, reads the
 * value-type, then moves the reader to the element's end so the caller resumes after it. ToString
 * picks the output attribute from the value type, so the attribute read and the attribute written
 * can differ.
 */
using System;
using System.Xml;
using System.Xml.Schema;

namespace Independentsoft.Office.Odf.Forms
{
    public class FormProperty
    {
        private string name;
        private FormPropertyValueType valueType;
        private string val;

        public FormProperty()
        {
        }

        /// <summary>
        /// Expects the reader to sit on a form:property start element. It leaves the reader on that
        /// element's end tag, or on the element itself when it is empty.
        /// </summary>
        internal FormProperty(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string localName = "property";
            string mainNamespace = "urn:oasis:names:tc:opendocument:xmlns:form:1.0";

            // A missing attribute leaves name null. ToString then writes nothing for this
            // property.
            name = reader.XmlReader.GetAttribute("property-name", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");

            string value = reader.XmlReader.GetAttribute("value", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
            string dateValue = reader.XmlReader.GetAttribute("date-value", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
            string timeValue = reader.XmlReader.GetAttribute("time-value", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
            string booleanValue = reader.XmlReader.GetAttribute("boolean-value", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
            string stringValue = reader.XmlReader.GetAttribute("string-value", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
            string currencyValue = reader.XmlReader.GetAttribute("currency", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");

            // Only one value is kept, in the priority value, date-value, time-value,
            // boolean-value, string-value, currency. Example: value="5" with string-value="x"
            // keeps "5". With none of these present, val stays null.
            if (value != null)
            {
                val = value;
            }
            else if (dateValue != null)
            {
                val = dateValue;
            }
            else if (timeValue != null)
            {
                val = timeValue;
            }
            else if (booleanValue != null)
            {
                val = booleanValue;
            }
            else if (stringValue != null)
            {
                val = stringValue;
            }
            else if (currencyValue != null)
            {
                val = currencyValue;
            }

            string valuetype = reader.XmlReader.GetAttribute("value-type", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");

            // A missing or empty value-type leaves valueType at its default, so the read value
            // alone decides nothing about how it is written.
            if (valuetype != null && valuetype.Length > 0)
            {
                valueType = EnumUtil.ParseFormPropertyValueType(valuetype);
            }

            // Skips any child content until it reaches the form:property end tag. An empty
            // form:property element matches on the first check, so no Read happens and the reader
            // stays on that element.
            while (true)
            {
                if (reader.XmlReader.LocalName == localName && reader.XmlReader.NamespaceURI == mainNamespace && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// The fields are strings and an enum, so the copy shares no mutable state with this
        /// instance.
        /// </summary>
        public FormProperty Clone()
        {
            FormProperty copy = new FormProperty();
            copy.name = name;
            copy.val = val;
            copy.valueType = valueType;

            return copy;
        }

        public override string ToString()
        {
            // An unnamed property produces no element at all, not an element without a name.
            if (name == null || name.Length == 0)
            {
                return "";
            }

            string attributes = "";

            attributes += " form:property-name=\"" + Util.EncodeEscapeCharacters(name) + "\"";

            // The value-type attribute is written only when valueType is not None.
            if (valueType != FormPropertyValueType.None)
            {
                attributes += " office:value-type=\"" + EnumUtil.ParseFormPropertyValueType(valueType) + "\"";
            }

            // The output attribute follows valueType, not the attribute the value was read from.
            // Float, Percentage and Currency share office:value; every other type, None included, goes to
            // office:string-value. Example: office:value="3" read with no value-type, while
            // valueType is None, is written back as office:string-value="3".
            if (valueType == FormPropertyValueType.Float)
            {
                attributes += " office:value=\"" + Util.EncodeEscapeCharacters(val) + "\"";
            }
            else if (valueType == FormPropertyValueType.Percentage)
            {
                attributes += " office:value=\"" + Util.EncodeEscapeCharacters(val) + "\"";
            }
            else if (valueType == FormPropertyValueType.Currency)
            {
                attributes += " office:value=\"" + Util.EncodeEscapeCharacters(val) + "\"";
            }
            else if (valueType == FormPropertyValueType.Date)
            {
                attributes += " office:date-value=\"" + Util.EncodeEscapeCharacters(val) + "\"";
            }
            else if (valueType == FormPropertyValueType.Time)
            {
                attributes += " office:time-value=\"" + Util.EncodeEscapeCharacters(val) + "\"";
            }
            else if (valueType == FormPropertyValueType.Boolean)
            {
                attributes += " office:boolean-value=\"" + Util.EncodeEscapeCharacters(val) + "\"";
            }
            else
            {
                attributes += " office:string-value=\"" + Util.EncodeEscapeCharacters(val) + "\"";
            }

            // The element is always written as a start tag and an end tag, never self-closing.
            string xml = "<form:property" + attributes + ">";
            xml += "</form:property>";

            return xml;
        }

        /// <summary>
        /// A null or empty name makes ToString return an empty string.
        /// </summary>
        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }

        /// <summary>
        /// This setting alone decides which value attribute ToString writes, whatever attribute the
        /// value was read from.
        /// </summary>
        public FormPropertyValueType ValueType
        {
            get
            {
                return valueType;
            }
            set
            {
                valueType = value;
            }
        }

        /// <summary>
        /// Setting this leaves ValueType unchanged, so set ValueType as well to control which
        /// attribute carries the value on output.
        /// </summary>
        public string Value
        {
            get
            {
                return val;
            }
            set
            {
                val = value;
            }
        }
    }
}
