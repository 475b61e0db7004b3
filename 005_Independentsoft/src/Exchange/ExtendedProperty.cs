/*
 * Converts an EWS extended property between typed .NET values, the t:ExtendedProperty XML the
 * service returns, and the XML sent back to it. The public constructors set the property path and
 * turn the value into its wire string at construction time, so later serialization only
 * concatenates text. The internal reader constructor runs Parse, which picks the path kind from
 * the ExtendedFieldURI attributes and collects either one Value or a Values list. ToString emits
 * the element, and the two ToXmlFor methods put the path markup before that element wrapped in an
 * item or folder tag.
 */
using System;
using System.Globalization;
using System.Xml;
using System.Collections.Generic;

namespace Independentsoft.Exchange
{
	/// <summary>
	/// Defines custom properties that can be applied to Web service operations and elements of the item schema.
	/// </summary>
	public class ExtendedProperty : Property
	{
		/// <summary>
		/// Creates a new ExtendedProperty object.
		/// </summary>
		public ExtendedProperty()
		{
		}

		/// <summary>
		/// Creates a new ExtendedProperty object.
		/// </summary>
		/// <param name="propertyPath">Property path (PidTag).</param>
		public ExtendedProperty(ExtendedPropertyPath propertyPath)
		{
			// No value is set, so ToString writes only the path markup inside the element.
			this.propertyPath = propertyPath;
		}

		/// <summary>
		/// Creates a new ExtendedProperty object.
		/// </summary>
		/// <param name="propertyPath">Property path (PidTag).</param>
        /// <param name="value">Property value.</param>
		public ExtendedProperty(ExtendedPropertyPath propertyPath, string value)
		{
			this.propertyPath = propertyPath;
			this.strValue = value;
		}

		/// <summary>
		/// Creates a new ExtendedProperty object.
		/// </summary>
		/// <param name="propertyPath">Property path (PidTag).</param>
		/// <param name="value">Property value.</param>
		public ExtendedProperty(ExtendedPropertyPath propertyPath, long value)
		{
			this.propertyPath = propertyPath;
			// The long is turned into a string right away, so later changes to the caller's
			// variable have no effect.
			this.strValue = value.ToString();
		}

		/// <summary>
		/// Creates a new ExtendedProperty object.
		/// </summary>
		/// <param name="propertyPath">Property path (PidTag).</param>
		/// <param name="value">Property value.</param>
		public ExtendedProperty(ExtendedPropertyPath propertyPath, double value)
		{
			this.propertyPath = propertyPath;
			// Invariant culture keeps a dot as the decimal separator: 1.5 becomes "1.5" even where
			// the current culture would write "1,5".
			this.strValue = value.ToString(CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// Creates a new ExtendedProperty object.
		/// </summary>
		/// <param name="propertyPath">Property path (PidTag).</param>
		/// <param name="value">Property value.</param>
		public ExtendedProperty(ExtendedPropertyPath propertyPath, bool value)
		{
			this.propertyPath = propertyPath;
			// Boolean.ToString yields "True" or "False"; lowering gives "true" or "false", the XML
			// Schema boolean form.
			this.strValue = value.ToString().ToLower();
		}

		/// <summary>
		/// Creates a new ExtendedProperty object.
		/// </summary>
		/// <param name="propertyPath">Property path (PidTag).</param>
		/// <param name="value">Property value.</param>
		public ExtendedProperty(ExtendedPropertyPath propertyPath, DateTime value)
		{
			this.propertyPath = propertyPath;
            // The time is shifted to UTC before formatting, so 10:00 local at UTC+2 is written as
            // 08:00:00.000Z. A DateTime of Unspecified kind is treated as local by
            // ToUniversalTime.
            this.strValue = value.ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ss.fffZ", CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// Creates a new ExtendedProperty object.
		/// </summary>
		/// <param name="propertyPath">Property path (PidTag).</param>
		/// <param name="values">Array of property values.</param>
		public ExtendedProperty(ExtendedPropertyPath propertyPath, IList<string> values)
		{
            this.propertyPath = propertyPath;
            // The caller's list object itself is stored, so items added to it before ToString is
            // called are serialized too.
            this.values = values;
		}

        internal ExtendedProperty(XmlTextReader reader)
        {
            // The reader must be at or inside the ExtendedProperty element; Parse leaves it on
            // that element's end tag, or on the element itself when it is empty.
            Parse(reader);
        }

        private void Parse(XmlTextReader reader)
        {
            string pidTagId = null;
            string pidTagIdDecType = null;
            string pidTagName = null;
            string propertyNameId = null;
            string propertyId = null;
            string propertySetId = null;

            // The set-id default is never used as is, because both branches that read it assign it
            // first.
            MapiPropertyType pidTagDecType = MapiPropertyType.Undefined;
            StandardPropertySet pidNamePropertySetId = StandardPropertySet.CalendarAssistant;
            MapiPropertyType pidNameDecType = MapiPropertyType.Undefined;

            while (true)
            {
                // Attributes decide the path kind in order: PropertyTag first, then
                // DistinguishedPropertySetId, then PropertySetId. In the last two cases
                // PropertyName is preferred over PropertyId. If none of the three is present,
                // propertyPath keeps its earlier value.
                if (reader.IsStartElement() && reader.LocalName == "ExtendedFieldURI" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    pidTagId = reader.GetAttribute("PropertyTag");
                    pidTagIdDecType = reader.GetAttribute("PropertyType");
                    propertyId = reader.GetAttribute("PropertyId");
                    pidTagName = reader.GetAttribute("PropertyName");
                    propertyNameId = reader.GetAttribute("DistinguishedPropertySetId");
                    propertySetId = reader.GetAttribute("PropertySetId");

                    if (pidTagId != null)
                    {
                        // The tag is read as hexadecimal, so "0x1000" or "1000" gives 4096. A
                        // malformed value throws FormatException.
                        int pidTagIdInt = Convert.ToInt32(pidTagId, 16);
                        pidTagDecType = Enums.ParseMapiPropertyType(pidTagIdDecType);

                        propertyPath = new PropertyTag(pidTagIdInt, pidTagDecType);
                    }
                    else if (propertyNameId != null)
                    {
                        if (pidTagName != null)
                        {
                            pidNamePropertySetId = Enums.ParseStandardPropertySet(propertyNameId);
                            pidNameDecType = Enums.ParseMapiPropertyType(pidTagIdDecType);

                            propertyPath = new PropertyName(pidTagName, pidNamePropertySetId, pidNameDecType);
                        }
                        else
                        {
                            // PropertyId is read as a decimal number here. If the attribute is
                            // absent, int.Parse receives null and throws.
                            int propertyIdInt = int.Parse(propertyId);
                            pidNamePropertySetId = Enums.ParseStandardPropertySet(propertyNameId);
                            pidNameDecType = Enums.ParseMapiPropertyType(pidTagIdDecType);

                            propertyPath = new PropertyId(propertyIdInt, pidNamePropertySetId, pidNameDecType);
                        }
                    }
                    else if (propertySetId != null)
                    {
                        if (pidTagName != null)
                        {
                            MapiPropertyType type = Enums.ParseMapiPropertyType(pidTagIdDecType);
                            propertyPath = new CustomPropertyName(pidTagName, propertySetId, type);
                        }
                        else
                        {
                            int propertyIdInt = int.Parse(propertyId);
                            MapiPropertyType type = Enums.ParseMapiPropertyType(pidTagIdDecType);

                            propertyPath = new CustomPropertyId(propertyIdInt, propertySetId, type);
                        }
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "Value" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    // ReadString consumes the text and leaves the reader on the Value end tag; the
                    // end checks below then skip it.
                    strValue = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == "Values" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    // An empty Values element still yields an empty list rather than null, which
                    // later makes ToString write an empty t:Values element.
                    values = new List<string>();

                    while (true)
                    {
                        if (reader.IsStartElement() && reader.LocalName == "Value" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                        {
                            string value = reader.ReadString();
                            values.Add(value);
                        }

                        // The end check runs after every step, including right after ReadString.
                        // An empty Values element satisfies IsEmptyElement at once, so the loop
                        // exits before reading further.
                        if (reader.LocalName == "Values" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types" && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                        {
                            break;
                        }

                        reader.Read();
                    }
                }

                // Parsing stops on the ExtendedProperty end tag or on a self-closing
                // ExtendedProperty, so elements that follow it are left for the caller.
                if (reader.LocalName == "ExtendedProperty" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types" && reader.NodeType == XmlNodeType.EndElement)
                {
                    break;
                }
                else if (reader.LocalName == "ExtendedProperty" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types" && reader.IsEmptyElement)
                {
                    break;
                }

                reader.Read();
            }
        }

        /// <summary>
        /// Returns the string that represents the xml property value.
        /// </summary>
        /// <returns>String that represents the xml property value.</returns>
        public override string ToString()
        {
            // strValue wins over values when both are set. Each value passes through
            // General.EncodeForXml before it is embedded in the markup.
            string source = "<t:ExtendedProperty xmlns:t=\"" + Namespace.T + "\">";

            if (propertyPath != null)
            {
                source = source + propertyPath.ToString();
            }

            if (strValue != null)
            {
                source = source + "<t:Value>" + General.EncodeForXml(strValue) + "</t:Value>";
            }
            else if (values != null)
            {
                source = source + "<t:Values>";

                // Null entries are dropped: the list ["a", null, "b"] produces two t:Value
                // elements.
                for (int i = 0; i < values.Count; i++)
                {
                    if (values[i] != null)
                    {
                        source = source + "<t:Value>" + General.EncodeForXml(values[i]) + "</t:Value>";
                    }
                }

                source = source + "</t:Values>";
            }

            source = source + "</t:ExtendedProperty>";

            return source;
        }

        /// <summary>
        /// Output is the path markup, then the full t:ExtendedProperty element from ToString inside
        /// t:Item, so the path appears twice.
        /// </summary>
        internal override string ToXmlForCreateItem()
        {
            string source = "";

            if (propertyPath != null)
            {
                source = source + propertyPath.ToString();
            }

            source = source + "<t:Item>";
            source = source + ToString();
            source = source + "</t:Item>";

            return source;
        }

        /// <summary>
        /// Same layout as ToXmlForCreateItem, but the wrapper element is t:Folder instead of
        /// t:Item.
        /// </summary>
        internal override string ToXmlForSendItem()
        {
            string source = "";

            if (propertyPath != null)
            {
                source = source + propertyPath.ToString();
            }

            source = source + "<t:Folder>";
            source = source + ToString();
            source = source + "</t:Folder>";

            return source;
        }

        /// <summary>
        /// Gets or sets the property path (PidTag).
        /// </summary>
        public ExtendedPropertyPath PropertyPath
        {
            // The stored field is cast on read, so the getter returns null when no path has been
            // set or parsed.
            get { return (ExtendedPropertyPath)propertyPath; }
            set { propertyPath = value; }
        }
	}
}
