/*
 * Converts an extended property between its XML form and in-memory state: a property path plus
 * either a single string value or a list of string values. The typed constructors turn long,
 * double, bool and DateTime values into strings up front, so ParseProperty and ToString deal only
 * with text. The internal reader constructor fills the path and values from an ExtendedProperty
 * element. ToString writes the element back out with the t: prefix, and ToGetXml and ToDeleteXml
 * wrap that output between constant prefix and suffix strings.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Independentsoft.Webdav;
using System.Globalization;

namespace Independentsoft.Exchange
{
    /// <summary>
    /// Stores either a single value or a list of values as strings; when both are set, ToString
    /// writes only the single value.
    /// </summary>
    public class ExtendedProperty : Property
    {
        /// <summary>
        /// Initializes a new instance of the ExtendedProperty class.
        /// </summary>
        public ExtendedProperty()
        {

        }

        /// <summary>
        /// Initializes a new instance of the ExtendedProperty class.
        /// </summary>
        /// <param name="propertyPath">Specifies the extended property path.</param>
        public ExtendedProperty(ExtendedPropertyPath propertyPath)
        {
            this.propertyPath = propertyPath;
        }

        /// <summary>
        /// Initializes a new instance of the ExtendedProperty class.
        /// </summary>
        /// <param name="propertyPath">Specifies the extended property path.</param>
        /// <param name="value">Specifies the string value.</param>
        public ExtendedProperty(ExtendedPropertyPath propertyPath, string value)
        {
            this.propertyPath = propertyPath;
            this.value = value;
        }

        /// <summary>
        /// Initializes a new instance of the ExtendedProperty class.
        /// </summary>
        /// <param name="propertyPath">Specifies the extended property path.</param>
        /// <param name="value">Specifies the long value.</param>
        public ExtendedProperty(ExtendedPropertyPath propertyPath, long value)
        {
            this.propertyPath = propertyPath;
            this.value = value.ToString();
        }

        /// <summary>
        /// Initializes a new instance of the ExtendedProperty class.
        /// </summary>
        /// <param name="propertyPath">Specifies the extended property path.</param>
        /// <param name="value">Specifies the double value.</param>
        public ExtendedProperty(ExtendedPropertyPath propertyPath, double value)
        {
            this.propertyPath = propertyPath;
            // The invariant culture keeps the decimal point fixed, so 1.5 becomes "1.5" even under
            // a culture that uses a comma.
            this.value = value.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Initializes a new instance of the ExtendedProperty class.
        /// </summary>
        /// <param name="propertyPath">Specifies the extended property path.</param>
        /// <param name="value">Specifies the boolean value.</param>
        public ExtendedProperty(ExtendedPropertyPath propertyPath, bool value)
        {
            this.propertyPath = propertyPath;
            // bool.ToString gives "True" or "False", and lowering it yields "true" or "false".
            this.value = value.ToString().ToLower();
        }

        /// <summary>
        /// Initializes a new instance of the ExtendedProperty class.
        /// </summary>
        /// <param name="propertyPath">Specifies the extended property path.</param>
        /// <param name="value">Specifies the DateTime value.</param>
        public ExtendedProperty(ExtendedPropertyPath propertyPath, DateTime value)
        {
            this.propertyPath = propertyPath;
            // The value is shifted to UTC before formatting; a DateTime of Unspecified kind is
            // treated as local time by ToUniversalTime.
            this.value = value.ToUniversalTime().ToString(Const.FolderTimeformat, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Initializes a new instance of the ExtendedProperty class. This constructor is used when sending a multi-valued extended property.
        /// </summary>
        /// <param name="propertyPath">Specifies the extended property path.</param>
        /// <param name="values">Specifies the array of string values.</param>
        public ExtendedProperty(ExtendedPropertyPath propertyPath, IList<string> values)
        {
            this.propertyPath = propertyPath;
            // Only the reference is stored, so later changes to the caller's list show up in the
            // ToString output.
            this.values = values;
        }

        /// <summary>
        /// Expects the reader on an ExtendedProperty element and leaves it on that element's end
        /// tag, or on the element itself if it is self-closing.
        /// </summary>
        internal ExtendedProperty(XmlTextReader reader)
        {
            ParseProperty(reader);
        }

        /// <summary>
        /// Walks the reader node by node, filling propertyPath, value or values as their elements
        /// appear, until the enclosing ExtendedProperty element closes.
        /// </summary>
        private void ParseProperty(XmlTextReader reader)
        {
            while (true)
            {
                // ExtendedFieldURI carries the path only in attributes; an attribute that is
                // absent comes back as null.
                if (reader.IsStartElement() && reader.LocalName == Const.ExtendedFieldURI && reader.NamespaceURI == Const.ExchangeTypesNamespace)
                {
                    string propertyTag = reader.GetAttribute(Const.PropertyTagAttribute);
                    string distinguishedPropertySetId = reader.GetAttribute(Const.DistinguishPropertySetIDAttribute);
                    string propertySetId = reader.GetAttribute(Const.PropertySetIDAttribute);
                    string name = reader.GetAttribute(Const.PropertyNameAttribute);
                    string id = reader.GetAttribute(Const.PropertyIDAttribute);
                    string type = reader.GetAttribute(Const.PropertyTypeAttribute);

                    // PropertyTag is checked first, then DistinguishedPropertySetId, then
                    // PropertySetId; if none is present, propertyPath keeps its earlier value.
                    if (propertyTag != null)
                    {
                        // The tag is read as hexadecimal, so "1000" becomes 4096.
                        int intTag = Convert.ToInt32(propertyTag, 16);
                        MapiPropertyType mapiType = EnumUtil.GetMapiPropertyType(type);

                        propertyPath = new PropertyTag(intTag, mapiType);
                    }
                    else if (distinguishedPropertySetId != null)
                    {
                        // A name takes precedence over a numeric id when both attributes are
                        // present.
                        if (name != null)
                        {
                            StandardPropertySet standardPropertySet = global::EnumUtil.ParseStandardPropertySet(distinguishedPropertySetId);
                            MapiPropertyType mapiType = EnumUtil.GetMapiPropertyType(type);

                            propertyPath = new PropertyName(name, standardPropertySet, mapiType);
                        }
                        else
                        {
                            // Without a name, id must hold a decimal integer; int.Parse throws if
                            // it is missing or not numeric.
                            int parsedId = int.Parse(id);
                            StandardPropertySet standardPropertySet = global::EnumUtil.ParseStandardPropertySet(distinguishedPropertySetId);
                            MapiPropertyType parsedType = EnumUtil.GetMapiPropertyType(type);

                            propertyPath = new PropertyId(parsedId, standardPropertySet, parsedType);
                        }
                    }
                    else if (propertySetId != null)
                    {
                        if (name != null)
                        {
                            MapiPropertyType parsedType = EnumUtil.GetMapiPropertyType(type);

                            propertyPath = new CustomPropertyName(name, propertySetId, parsedType);
                        }
                        else
                        {
                            int parsedId = int.Parse(id);
                            MapiPropertyType parsedType = EnumUtil.GetMapiPropertyType(type);

                            propertyPath = new CustomPropertyId(parsedId, propertySetId, parsedType);
                        }
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == Const.Value && reader.NamespaceURI == Const.ExchangeTypesNamespace)
                {
                    // ReadString leaves the reader on the Value end tag, and the outer Read then
                    // moves past it.
                    value = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == Const.Values && reader.NamespaceURI == Const.ExchangeTypesNamespace)
                {
                    // A new list replaces any earlier one; the inner loop gathers each Value child
                    // until the Values element ends.
                    values = new List<string>();
                    while (true)
                    {                    		
                    	if (reader.IsStartElement() && reader.LocalName == Const.Value && reader.NamespaceURI == Const.ExchangeTypesNamespace)
                        {
                            string parsedValue = reader.ReadString();
                            values.Add(parsedValue);
                        }
                        // A self-closing Values element ends the loop at once, which leaves an
                        // empty list.
                        if (reader.LocalName == Const.Values && reader.NamespaceURI == Const.ExchangeTypesNamespace)
                        {
                            if (reader.NodeType == XmlNodeType.EndElement)
                            {
                                break;
                            }
                            else if (reader.IsEmptyElement == true)
                            {
                                break;
                            }
                        }

                        reader.Read();
                    }
                }

                // This exit check runs after every branch, so it also catches an ExtendedProperty
                // element that is self-closing.
                if (reader.LocalName == Const.ExtendedProperty && reader.NamespaceURI == Const.ExchangeTypesNamespace)
                {
                    if (reader.NodeType == XmlNodeType.EndElement)
                    {
                        return;
                    }
                    else if (reader.IsEmptyElement == true)
                    {
                        return;
                    }
                }

                reader.Read();
            }
        }

        /// <summary>
        /// Builds the element by string concatenation: the path's own XML first, then the value or
        /// values escaped with Util.EscapeXml.
        /// </summary>
        public override string ToString()
        {
            string xml = "<t:ExtendedProperty>";

            if (propertyPath != null)
            {
                xml += propertyPath.ToString();
            }

            if (value != null)
            {
                xml += "<t:Value>" + Util.EscapeXml(value) + "</t:Value>";
            }
            else if (values != null)
            {
                xml += "<t:Values>";
                for (int i = 0; i < values.Count; i++)
                {
                    // Null entries are dropped, and an empty list still produces an empty Values
                    // element.
                    if (values[i] != null)
                    {
                        xml += "<t:Value>" + Util.EscapeXml(values[i]) + "</t:Value>";
                    }
                }
                xml += "</t:Values>";
            }

            xml += "</t:ExtendedProperty>";

            return xml;
        }

        /// <summary>
        /// Writes the path XML, then the constant prefix, the full ExtendedProperty element and the
        /// suffix, so a set path appears twice: standalone and inside the element.
        /// </summary>
        internal string ToGetXml()
        {
            string xml = "";

            if (propertyPath != null)
            {
                xml += propertyPath.ToString();
            }

            xml += Const.GetXmlPrefix;
            xml += ToString();
            xml += Const.GetXmlSuffix;

            return xml;
        }

        /// <summary>
        /// Same layout as ToGetXml, using the delete prefix and suffix constants.
        /// </summary>
        internal string ToDeleteXml()
        {
            string xml = "";

            if (propertyPath != null)
            {
                xml += propertyPath.ToString();
            }

            xml += Const.DeleteXmlPrefix;
            xml += ToString();
            xml += Const.DeleteXmlSuffix;

            return xml;
        }

        /// <summary>Gets or sets property path of extended property.</summary>
        public ExtendedPropertyPath PropertyPath
        {
            // The setter accepts only ExtendedPropertyPath, so a path set through this property
            // passes the cast when read back.
            get { return (ExtendedPropertyPath)propertyPath; }
            set { propertyPath = value; }
        }
    }
}
