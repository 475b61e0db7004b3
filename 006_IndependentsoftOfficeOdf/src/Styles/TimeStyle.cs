/*
 * Models an ODF number:time-style element: it reads the element and its children from an
 * InternalXmlReader, keeps the attributes, text properties, style maps, the hours, minutes,
 * seconds and am-pm components and the literal text after each, and writes it all back as an XML
 * string. Parse records the order in which component elements appear in componentOrder, and
 * ToString follows that order, so a parsed style is written with its components in the same
 * sequence. Each number:text element is attached to the component read just before it, or to the
 * style's leading text if no component has been read yet. Clone makes an independent copy,
 * duplicating the components, mappings and text properties.
 */
using System.Xml;
using Independentsoft.Office.Odf.Enums;
using System.Collections.Generic;

namespace Independentsoft.Office.Odf.Styles
{
    public class TimeStyle : Style
    {
        private string language;
        private string country;
        private string title;
        private bool isVolatile;
        /// <summary>
        /// Stays FormatSource.NotSet unless parsed or set, and ToString leaves the format-source
        /// attribute out while it is NotSet.
        /// </summary>
        private FormatSource formatSource;

        private string transliterationFormat;
        private string transliterationLanguage;
        private string transliterationCountry;
        /// <summary>
        /// Like formatSource, the NotSet value means the transliteration-style attribute is not
        /// written.
        /// </summary>
        private TransliterationStyle transliterationStyle;
        /// <summary>
        /// Nullable so that "never set" differs from an explicit false: null leaves the attribute
        /// out of ToString, while false writes truncate-on-overflow="false".
        /// </summary>
        private bool? truncateOnOverflow;
        private string text;
        private Hours hours;
        private AmPm amPm;
        private Minutes minutes;
        private Seconds seconds;

        /// <summary>
        /// Literal text written straight after the matching component; each is filled from the
        /// number:text element that follows that component in the source XML.
        /// </summary>
        private string hoursText;
        private string amPmText;
        private string minutesText;
        private string secondsText;

        /// <summary>
        /// Component names ("hours", "minutes", "seconds", "amPm") in the order their elements were
        /// read; ToString writes components in this order, then any of the four left out of the
        /// list.
        /// </summary>
        private readonly List<string> componentOrder = new List<string>();

        private TextProperties textProperties = new TextProperties();
        private IList<StyleMapping> styleMappings = new List<StyleMapping>();

        public TimeStyle()
        {
        }

        /// <summary>
        /// Only the name is set here; ToString returns an empty string while the name is null or
        /// empty, so a style built by the parameterless constructor writes nothing until a name is
        /// given.
        /// </summary>
        public TimeStyle(string name)
        {
            this.name = name;
        }

        /// <summary>
        /// Builds the style from the reader's current time-style element; Parse consumes nodes
        /// until that element ends.
        /// </summary>
        internal TimeStyle(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Fallback order ToString appends for components missing from componentOrder, which is how
        /// a style built in code rather than parsed gets hours, minutes, seconds, then am-pm.
        /// </summary>
        private static readonly string[] DefaultOrder = { "hours", "minutes", "seconds", "amPm" };

        /// <summary>
        /// Reads attributes first, while the reader is on the time-style start element, then walks
        /// forward node by node, dispatching on each child element's local name and namespace until
        /// the closing tag of this element.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            string XML_NAME = "time-style";
            string XML_NAMESPACE = "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0";

            name = reader.XmlReader.GetAttribute("name", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            displayName = reader.XmlReader.GetAttribute("display-name", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            language = reader.XmlReader.GetAttribute("language", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
            country = reader.XmlReader.GetAttribute("country", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
            title = reader.XmlReader.GetAttribute("title", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
            transliterationFormat = reader.XmlReader.GetAttribute("transliteration-format", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
            transliterationLanguage = reader.XmlReader.GetAttribute("transliteration-language", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
            transliterationCountry = reader.XmlReader.GetAttribute("transliteration-country", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");

            string isVolatileAttribute = reader.XmlReader.GetAttribute("volatile", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            string transliterationStyleAttribute = reader.XmlReader.GetAttribute("transliteration-style", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
            string formatSourceAttribute = reader.XmlReader.GetAttribute("format-source", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
            string truncateOnOverflowAttribute = reader.XmlReader.GetAttribute("truncate-on-overflow", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");

            // An empty attribute is treated like a missing one, so isVolatile keeps false and the
            // enum fields keep their default rather than being parsed from "".
            if (isVolatileAttribute != null && isVolatileAttribute.Length > 0)
            {
                isVolatile = Util.ParseBoolean(isVolatileAttribute);
            }

            if (transliterationStyleAttribute != null && transliterationStyleAttribute.Length > 0)
            {
                transliterationStyle = EnumUtil.ParseTransliterationStyle(transliterationStyleAttribute);
            }

            if (formatSourceAttribute != null && formatSourceAttribute.Length > 0)
            {
                formatSource = EnumUtil.ParseFormatSource(formatSourceAttribute);
            }

            if (truncateOnOverflowAttribute != null && truncateOnOverflowAttribute.Length > 0)
            {
                truncateOnOverflow = Util.ParseBoolean(truncateOnOverflowAttribute);
            }

            // Tracks which field the next number:text belongs to; at most one flag is true at a
            // time. isTimeText starts true so text before any component becomes the style's own
            // text.
            bool isTimeText = true;
            bool isHoursText = false;
            bool isAmPmText = false;
            bool isMinutesText = false;
            bool isSecondsText = false;

            while (true)
            {
                // Each branch checks both local name and namespace, so an element with a matching
                // name in another namespace falls through and is skipped by the Read at the
                // bottom.
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "text-properties" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:style:1.0")
                {
                    textProperties = new TextProperties(reader);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "map" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:style:1.0")
                {
                    StyleMapping item = new StyleMapping(reader);
                    // Every map element is kept, in document order, and written back in that order
                    // after the components.
                    styleMappings.Add(item);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "hours" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0")
                {
                    hours = new Hours(reader);

                    // When a non-empty data-style style attribute is present, the DisplayFormat it
                    // maps to replaces the one the Hours object holds after construction; an
                    // absent or empty attribute leaves it alone.
                    string displayFormatAttribute = reader.XmlReader.GetAttribute("style", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
                    if (displayFormatAttribute != null && displayFormatAttribute.Length > 0)
                    {
                        hours.DisplayFormat = EnumUtil.ParseDisplayFormat(displayFormatAttribute);
                    }

                    isTimeText = false;
                    isHoursText = true;
                    // A repeated hours element overwrites the field but adds "hours" to the order
                    // again, so ToString would then write the same hours object once per entry.
                    componentOrder.Add("hours");

                    isAmPmText = false;
                    isMinutesText = false;
                    isSecondsText = false;
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "am-pm" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0")
                {
                    // Built without the reader, so no attributes of the am-pm element are read
                    // into it.
                    amPm = new AmPm(true);

                    isTimeText = false;
                    isHoursText = false;
                    isAmPmText = true;
                    componentOrder.Add("amPm");

                    isMinutesText = false;
                    isSecondsText = false;
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "minutes" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0")
                {
                    minutes = new Minutes(reader);

                    string displayFormatAttribute = reader.XmlReader.GetAttribute("style", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
                    if (displayFormatAttribute != null && displayFormatAttribute.Length > 0)
                    {
                        minutes.DisplayFormat = EnumUtil.ParseDisplayFormat(displayFormatAttribute);
                    }

                    isTimeText = false;
                    isHoursText = false;
                    isAmPmText = false;
                    isMinutesText = true;
                    componentOrder.Add("minutes");

                    isSecondsText = false;
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "seconds" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0")
                {
                    seconds = new Seconds(reader);

                    string displayFormatAttribute = reader.XmlReader.GetAttribute("style", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
                    if (displayFormatAttribute != null && displayFormatAttribute.Length > 0)
                    {
                        seconds.DisplayFormat = EnumUtil.ParseDisplayFormat(displayFormatAttribute);
                    }

                    isTimeText = false;
                    isHoursText = false;
                    isAmPmText = false;
                    isMinutesText = false;
                    isSecondsText = true;
                    componentOrder.Add("seconds");
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "text" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0")
                {
                    // Routed by the flags: for example hours, then text ":", then minutes, then
                    // text ":" gives hoursText ":" and minutesText ":". A second text after the
                    // same component replaces the first.
                    string value = reader.ReadString();

                    if (isTimeText)
                    {
                        text = value;
                    }
                    else if (isHoursText)
                    {
                        hoursText = value;
                    }
                    else if (isAmPmText)
                    {
                        amPmText = value;
                    }
                    else if (isMinutesText)
                    {
                        minutesText = value;
                    }
                    else if (isSecondsText)
                    {
                        secondsText = value;
                    }
                }

                // Checked after any branch runs, on whatever node the reader is then on. For an
                // empty <number:time-style/> element the very first pass breaks here, since
                // IsEmptyElement is true on the start tag, leaving all components null and the
                // order empty.
                if (reader.XmlReader.LocalName == XML_NAME && reader.XmlReader.NamespaceURI == XML_NAMESPACE
                    && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Copies every field; strings and enum values are assigned directly, while components,
        /// mappings and text properties are cloned so that editing the copy's objects leaves the
        /// original untouched.
        /// </summary>
        public TimeStyle Clone()
        {
            TimeStyle timeStyle = new TimeStyle();

            // The order list is readonly, so it is filled rather than replaced; this keeps the
            // copy writing components in the same sequence as the source.
            timeStyle.componentOrder.AddRange(componentOrder);

            if (amPm != null)
            {
                timeStyle.amPm = amPm.Clone();
            }

            timeStyle.amPmText = amPmText;
            timeStyle.country = country;
            timeStyle.displayName = displayName;
            timeStyle.formatSource = formatSource;

            if (hours != null)
            {
                timeStyle.hours = hours.Clone();
            }

            timeStyle.hoursText = hoursText;
            timeStyle.isVolatile = isVolatile;
            timeStyle.language = language;

            if (minutes != null)
            {
                timeStyle.minutes = minutes.Clone();
            }

            timeStyle.minutesText = minutesText;
            timeStyle.name = name;

            if (seconds != null)
            {
                timeStyle.seconds = seconds.Clone();
            }

            timeStyle.secondsText = secondsText;

            foreach (StyleMapping styleMapping in styleMappings)
            {
                timeStyle.styleMappings.Add(styleMapping.Clone());
            }

            timeStyle.text = text;
            // Called without a null check; textProperties starts as a new TextProperties and Parse
            // only replaces it with another new instance.
            timeStyle.textProperties = textProperties.Clone();
            timeStyle.title = title;
            timeStyle.transliterationCountry = transliterationCountry;
            timeStyle.transliterationFormat = transliterationFormat;
            timeStyle.transliterationLanguage = transliterationLanguage;
            timeStyle.transliterationStyle = transliterationStyle;
            timeStyle.truncateOnOverflow = truncateOnOverflow;

            return timeStyle;
        }

        /// <summary>
        /// Lets the Style base type copy a time style polymorphically; it returns the same deep
        /// copy as Clone.
        /// </summary>
        internal override Style CloneStyle()
        {
            return Clone();
        }

        public override string ToString()
        {
            // A style without a name cannot be referenced, so nothing at all is written, not even
            // an empty element.
            if (name == null || name.Length == 0)
            {
                return "";
            }

            string attributes = "";

            // Attribute values pass through Util.EncodeEscapeCharacters before being placed inside
            // the double-quoted XML attribute.
            attributes += " style:name=\"" + Util.EncodeEscapeCharacters(name) + "\"";

            if (displayName != null)
            {
                attributes += " style:display-name=\"" + Util.EncodeEscapeCharacters(displayName) + "\"";
            }

            if (language != null)
            {
                attributes += " number:language=\"" + Util.EncodeEscapeCharacters(language) + "\"";
            }

            if (country != null)
            {
                attributes += " number:country=\"" + Util.EncodeEscapeCharacters(country) + "\"";
            }

            if (title != null)
            {
                attributes += " number:title=\"" + Util.EncodeEscapeCharacters(title) + "\"";
            }

            // Only true is written; false and "not set" are the same for this field, so a parsed
            // volatile="false" is written back with no attribute.
            if (isVolatile)
            {
                attributes += " style:volatile=\"true\"";
            }

            if (formatSource != FormatSource.NotSet)
            {
                attributes += " number:format-source=\"" + EnumUtil.ParseFormatSource(formatSource) + "\"";
            }

            if (transliterationFormat != null)
            {
                attributes += " number:transliteration-format=\"" + Util.EncodeEscapeCharacters(transliterationFormat) + "\"";
            }

            if (transliterationLanguage != null)
            {
                attributes += " number:transliteration-language=\"" + Util.EncodeEscapeCharacters(transliterationLanguage) + "\"";
            }

            if (transliterationCountry != null)
            {
                attributes += " number:transliteration-country=\"" + Util.EncodeEscapeCharacters(transliterationCountry) + "\"";
            }

            if (transliterationStyle != TransliterationStyle.NotSet)
            {
                attributes += " number:transliteration-style=\"" + EnumUtil.ParseTransliterationStyle(transliterationStyle) + "\"";
            }

            if (truncateOnOverflow != null)
            {
                // Once TruncateOnOverflow has been assigned through the property, the field is
                // non-null and this attribute is always written, even for false.
                attributes += " number:truncate-on-overflow=\"" + (truncateOnOverflow.Value == true ? "true" : "false") + "\"";
            }

            // The output uses the number: and style: prefixes rather than declaring namespaces
            // itself.
            string content = "<number:time-style" + attributes + ">";

            string textPropertiesString = textProperties.ToString();
            // Text properties are written when they were present in the source or when their
            // string form is not empty.
            if (textProperties.present || !TextProperties.IsEmpty(textPropertiesString))
            {
                content += textPropertiesString;
            }

            // Leading text goes right after the text properties and before any component.
            if (text != null)
            {
                content += "<number:text>" + Util.EncodeEscapeCharacters(text) + "</number:text>";
            }

            // Components that appear in the order but whose field is null are skipped. A component
            // field that is set but missing from the order is written after the ordered ones.
            List<string> parts = new List<string>(componentOrder);
            // Example: componentOrder ["minutes", "hours"] gives parts minutes, hours, seconds,
            // amPm. The list is a copy, so appending defaults never changes componentOrder itself.
            foreach (string defaultPart in DefaultOrder)
            {
                if (!parts.Contains(defaultPart))
                {
                    parts.Add(defaultPart);
                }
            }

            foreach (string part in parts)
            {
                // Names outside the four cases match nothing and are ignored, which matters
                // because callers can add any string through ComponentOrder.
                switch (part)
                {
                    case "hours":
                        if (hours != null)
                        {
                            content += hours.ToString();
                            // A component's trailing text is written only when the component
                            // itself is not null; hoursText set with no hours object is dropped
                            // from the output.
                            if (hoursText != null)
                            {
                                content += "<number:text>" + Util.EncodeEscapeCharacters(hoursText) + "</number:text>";
                            }
                        }
                        break;
                    case "minutes":
                        if (minutes != null)
                        {
                            content += minutes.ToString();
                            if (minutesText != null)
                            {
                                content += "<number:text>" + Util.EncodeEscapeCharacters(minutesText) + "</number:text>";
                            }
                        }
                        break;
                    case "seconds":
                        if (seconds != null)
                        {
                            content += seconds.ToString();
                            if (secondsText != null)
                            {
                                content += "<number:text>" + Util.EncodeEscapeCharacters(secondsText) + "</number:text>";
                            }
                        }
                        break;
                    case "amPm":
                        if (amPm != null)
                        {
                            content += amPm.ToString();
                            if (amPmText != null)
                            {
                                content += "<number:text>" + Util.EncodeEscapeCharacters(amPmText) + "</number:text>";
                            }
                        }
                        break;
                }
            }

            // Style maps come after all components and their text, just before the closing tag.
            for (int i = 0; i < styleMappings.Count; i++)
            {
                content += styleMappings[i].ToString();
            }

            content += "</number:time-style>";

            return content;
        }

        public string Language
        {
            get { return language; }
            set { language = value; }
        }

        public string Country
        {
            get { return country; }
            set { country = value; }
        }

        public string Title
        {
            get { return title; }
            set { title = value; }
        }

        public bool IsVolatile
        {
            get { return isVolatile; }
            set { isVolatile = value; }
        }

        public FormatSource FormatSource
        {
            get { return formatSource; }
            set { formatSource = value; }
        }

        public string TransliterationFormat
        {
            get { return transliterationFormat; }
            set { transliterationFormat = value; }
        }

        public string TransliterationLanguage
        {
            get { return transliterationLanguage; }
            set { transliterationLanguage = value; }
        }

        public string TransliterationCountry
        {
            get { return transliterationCountry; }
            set { transliterationCountry = value; }
        }

        public TransliterationStyle TransliterationStyle
        {
            get { return transliterationStyle; }
            set { transliterationStyle = value; }
        }

        public bool TruncateOnOverflow
        {
            // Reports false when nothing was parsed or set, so a caller cannot tell an unset value
            // from an explicit false through this getter.
            get { return truncateOnOverflow == null ? false : truncateOnOverflow.Value; }
            // Any assignment, including false, makes the field non-null and so makes ToString
            // write the attribute.
            set { truncateOnOverflow = value; }
        }

        public TextProperties TextProperties
        {
            // Read-only: the instance is changed in place rather than replaced.
            get { return textProperties; }
        }

        public string Text
        {
            get { return text; }
            set { text = value; }
        }

        public IList<StyleMapping> StyleMappings
        {
            // The live list is returned, so adding or removing mappings here changes what ToString
            // and Clone see.
            get { return styleMappings; }
        }

        public Hours Hours
        {
            get { return hours; }
            // Setting a component does not touch ComponentOrder; if its name is absent from the
            // order it is still written, in DefaultOrder position after the ordered ones.
            set { hours = value; }
        }

        public Minutes Minutes
        {
            get { return minutes; }
            set { minutes = value; }
        }

        public Seconds Seconds
        {
            get { return seconds; }
            set { seconds = value; }
        }

        public AmPm AmPm
        {
            get { return amPm; }
            set { amPm = value; }
        }

        public string HoursText
        {
            get { return hoursText; }
            set { hoursText = value; }
        }

        public string MinutesText
        {
            get { return minutesText; }
            set { minutesText = value; }
        }

        public string SecondsText
        {
            get { return secondsText; }
            set { secondsText = value; }
        }

        public string AmPmText
        {
            get { return amPmText; }
            set { amPmText = value; }
        }

        /// <summary>
        /// The live order list; editing it reorders the output of ToString, and setting a component
        /// to null makes its entry write nothing.
        /// </summary>
        public IList<string> ComponentOrder
        {
            get { return componentOrder; }
        }
    }
}
