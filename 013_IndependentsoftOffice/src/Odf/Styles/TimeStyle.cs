/*
 * Maps an ODF data-style time-style element to an object model and back. An internal constructor
 * pulls the element's attributes and child elements off a positioned XML reader, public properties
 * let callers read or change them, and ToString writes the element out again as XML text. Reading
 * walks the children in document order and tracks which time part (hours, minutes, seconds or
 * AM/PM) came last. Each following text element is attached to that part or, before any part, to
 * the leading text. Writing does not replay that order but emits children in a fixed sequence, and
 * Clone produces a copy whose parts, style maps and text properties are cloned instead of shared.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Odf.Styles
{
    /// <summary>
    /// A time-style number format made of optional hours, minutes, seconds and AM/PM parts, each
    /// able to carry one literal text that follows it, plus one leading text, text properties and
    /// conditional style maps. Name and display name are the inherited base-class fields.
    /// </summary>
    public class TimeStyle : Style
    {
        private String language;
        private String country;
        private String title;
        private bool isVolatile;
        /// <summary>
        /// Defaults to None, which ToString treats as leaving the attribute out; when reading, only
        /// a nonempty attribute value replaces it.
        /// </summary>
        private FormatSource formatSource = FormatSource.None;
        private String transliterationFormat;
        private String transliterationLanguage;
        private String transliterationCountry;
        /// <summary>
        /// Same None convention as formatSource: None means no attribute is written.
        /// </summary>
        private TransliterationStyle transliterationStyle = TransliterationStyle.None;
        private bool truncateOnOverflow;
        /// <summary>
        /// Never null: it starts as an empty instance, the property has no setter, and Read only
        /// replaces it with a newly built one, so Clone and ToString use it without a check.
        /// </summary>
        private TextProperties textProperties = new TextProperties();
        /// <summary>
        /// Literal text that appears before any time part; text after a part goes to that part's
        /// own text field instead.
        /// </summary>
        private String text;
        /// <summary>
        /// Filled in document order by Read; the list object itself is never replaced, so the
        /// StyleMappings property always hands out this same instance.
        /// </summary>
        private IList<StyleMapping> styleMappings = new List<StyleMapping>();  
        private Hours hours;
        private Minutes minutes;
        private Seconds seconds;
        private AmPm amPm;
        /// <summary>
        /// These four hold the literal text read right after the matching part; each is written
        /// only when its part is non-null.
        /// </summary>
        private String hoursText;
        private String minutesText;
        private String secondsText;
        private String amPmText;     

        /// <summary>
        /// Leaves name null, so ToString writes no style name attribute until one is set.
        /// </summary>
        public TimeStyle()
        {
        }

        /// <summary>
        /// Sets only the inherited name; all other fields keep their defaults until the properties
        /// are set.
        /// </summary>
        public TimeStyle( String name)
        {
            this.name = name;
        }

        /// <summary>
        /// The reader must sit on the time-style start element, since Read takes the attributes
        /// from the current node before moving forward. When it returns, the reader is left on that
        /// element's end tag, or on the element itself if it was empty.
        /// </summary>
        internal TimeStyle(PackageReader packageReader)
        {
            Read(packageReader);
        }
 
        private void Read(PackageReader packageReader)
        {
            XmlReader reader = packageReader.xmlReader;

            String timeStyleName = OdfConstants.DataStyleTimeStyle;
            String dataStyleNamespace = OdfConstants.DataStyleNamespace;

            // first stays true until a time part is seen; the four read flags name the part that
            // came last, and at most one of them is true at a time because each part branch sets
            // all four.
            bool first = true;
            bool readHours = false;
            bool readAmPm = false;
            bool readMinutes = false;
            bool readSeconds = false;

            // Attributes are read while the reader is still on the start element; once the loop
            // calls Read, the reader has moved past it.
            name = reader.GetAttribute(OdfConstants.Name, OdfConstants.StyleNamespace);
            displayName = reader.GetAttribute(OdfConstants.DisplayName, OdfConstants.StyleNamespace);

            language = reader.GetAttribute(OdfConstants.Language, OdfConstants.DataStyleNamespace);
            country = reader.GetAttribute(OdfConstants.Country, OdfConstants.DataStyleNamespace);
            title = reader.GetAttribute(OdfConstants.Title, OdfConstants.DataStyleNamespace);
            transliterationFormat = reader.GetAttribute(OdfConstants.TransliterationFormat, OdfConstants.DataStyleNamespace);
            transliterationLanguage = reader.GetAttribute(OdfConstants.TransliterationLanguage, OdfConstants.DataStyleNamespace);
            transliterationCountry = reader.GetAttribute(OdfConstants.TransliterationCountry, OdfConstants.DataStyleNamespace);

            // Unlike the other data-style attributes, the volatile flag is read from the style
            // namespace, and ToString writes it with the style prefix to match.
            String isVolatileText = reader.GetAttribute(OdfConstants.IsVolatile, OdfConstants.StyleNamespace);

            // A missing or empty attribute leaves the field at its default (false here, None for
            // the enums below), so absent and empty are treated alike.
            if(isVolatileText != null && isVolatileText.Length > 0)
            {
                isVolatile = Utilities.ParseBool(isVolatileText);
            }

            String transliterationStyleText = reader.GetAttribute(OdfConstants.TransliterationStyle, OdfConstants.DataStyleNamespace);

            if(transliterationStyleText != null && transliterationStyleText.Length > 0)
            {
                transliterationStyle = OdfEnumValueConverter.ParseTransliterationStyle(transliterationStyleText);
            }

            String formatSourceText = reader.GetAttribute(OdfConstants.FormatSource, OdfConstants.DataStyleNamespace);

            if(formatSourceText != null && formatSourceText.Length > 0)
            {
                formatSource = OdfEnumValueConverter.ParseFormatSource(formatSourceText);
            }

            String truncateOnOverflowText = reader.GetAttribute(OdfConstants.TruncateOnOverflow, OdfConstants.DataStyleNamespace);

            if(truncateOnOverflowText != null && truncateOnOverflowText.Length > 0)
            {
                truncateOnOverflow = Utilities.ParseBool(truncateOnOverflowText);
            }

            // The first pass looks at the time-style element itself; after that the loop advances
            // one node per pass until the end test below succeeds.
            while(true)
            {
                // A second text-properties child replaces the first; only the last one is kept.
                if(reader.IsStartElement() && reader.LocalName == OdfConstants.TextProperties && reader.NamespaceURI == OdfConstants.StyleNamespace)
                {
                    textProperties = new TextProperties(packageReader);
                }
                else if(reader.IsStartElement() && reader.LocalName == OdfConstants.StyleMap && reader.NamespaceURI == OdfConstants.StyleNamespace)
                {
                    // Style maps accumulate in document order, and ToString writes them back in
                    // that same order after all time parts.
                    StyleMapping styleMapping = new StyleMapping(packageReader);                        
                    styleMappings.Add(styleMapping);      
                }
                else if(reader.IsStartElement() && reader.LocalName == OdfConstants.DataStyleHours && reader.NamespaceURI == OdfConstants.DataStyleNamespace)
                {
                    // A repeated hours element replaces the earlier Hours object; its hoursText is
                    // kept until another text element overwrites it.
                    hours = new Hours();
                    String displayFormatText = reader.GetAttribute(OdfConstants.DisplayFormat, OdfConstants.DataStyleNamespace);

                    if(displayFormatText != null && displayFormatText.Length > 0)
                    {
                        hours.DisplayFormat = OdfEnumValueConverter.ParseDisplayFormat(displayFormatText);
                    }

                    // Marks hours as the part in progress so a following text element becomes
                    // hoursText; for example hours, text ":", minutes gives hoursText ":" and
                    // leaves minutesText null.
                    first = false;
                    readHours = true;
                    readAmPm = false;
                    readMinutes = false;
                    readSeconds = false;
                }
                else if(reader.IsStartElement() && reader.LocalName == OdfConstants.DataStyleAmPm && reader.NamespaceURI == OdfConstants.DataStyleNamespace)
                {
                    // No attribute is read from the AM/PM element; only its presence is recorded.
                    amPm = new AmPm(true); 
                    first = false;
                    readHours = false;
                    readAmPm = true;
                    readMinutes = false;
                    readSeconds = false;
                }
                else if(reader.IsStartElement() && reader.LocalName == OdfConstants.DataStyleMinutes && reader.NamespaceURI == OdfConstants.DataStyleNamespace)
                {
                    minutes = new Minutes();
                    String displayFormatText = reader.GetAttribute(OdfConstants.DisplayFormat, OdfConstants.DataStyleNamespace);

                    if(displayFormatText != null && displayFormatText.Length > 0)
                    {
                        minutes.DisplayFormat = OdfEnumValueConverter.ParseDisplayFormat(displayFormatText);
                    }

                    first = false;
                    readHours = false;
                    readAmPm = false;
                    readMinutes = true;
                    readSeconds = false;
                }
                else if(reader.IsStartElement() && reader.LocalName == OdfConstants.DataStyleSeconds && reader.NamespaceURI == OdfConstants.DataStyleNamespace)
                {
                    seconds = new Seconds();
                    String displayFormatText = reader.GetAttribute(OdfConstants.DisplayFormat, OdfConstants.DataStyleNamespace);

                    if(displayFormatText != null && displayFormatText.Length > 0)
                    {
                        seconds.DisplayFormat = OdfEnumValueConverter.ParseDisplayFormat(displayFormatText);
                    }

                    first = false;
                    readHours = false;
                    readAmPm = false;
                    readMinutes = false;
                    readSeconds = true;
                }
                else if(reader.IsStartElement() && reader.LocalName == OdfConstants.DataStyleText && reader.NamespaceURI == OdfConstants.DataStyleNamespace)
                {
                    // The text content is taken through the package reader, and which field
                    // receives it depends on the flags set by the last part seen.
                    String numberText = packageReader.ReadContentAsString();

                    // Two text elements in a row both land in the same field, so the later one
                    // overwrites the earlier; for example text "T" then text " " before any part
                    // leaves text as " ".
                    if(first == true)
                    {
                        text = numberText;
                    }
                    else if(readHours)
                    {
                        hoursText = numberText;
                    }
                    else if(readAmPm)
                    {
                        amPmText = numberText;
                    }
                    else if(readMinutes)
                    {
                        minutesText = numberText;
                    }
                    else if(readSeconds)
                    {
                        secondsText = numberText;
                    }
                }

                // Stops on the closing time-style tag, or on the very first pass when the element
                // is self-closing and so has no children or end tag. Without the empty check the
                // loop would run past the element into its siblings.
                if(reader.LocalName == timeStyleName && reader.NamespaceURI == dataStyleNamespace && 
                  ((reader.NodeType == XmlNodeType.EndElement) || (reader.IsEmptyElement == true)))
                {
                    break;
                }

                // Advancing happens after the end test so the reader stays on the closing tag when
                // the method returns.
                reader.Read();
            }            
        }

        /// <summary>
        /// The copy gets its own Hours, Minutes, Seconds and AmPm objects, style map list and text
        /// properties, so changing them on one style leaves the other untouched. Strings and enum
        /// values are immutable and are assigned directly.
        /// </summary>
        public TimeStyle Clone()
        {
            TimeStyle timeStyle = new TimeStyle();
            timeStyle.language = language;
            timeStyle.country = country;
            timeStyle.title = title;
            timeStyle.isVolatile = isVolatile;
            timeStyle.formatSource = formatSource;
            timeStyle.transliterationFormat = transliterationFormat;
            timeStyle.transliterationLanguage = transliterationLanguage;
            timeStyle.transliterationCountry = transliterationCountry;
            timeStyle.transliterationStyle = transliterationStyle;
            timeStyle.truncateOnOverflow = truncateOnOverflow;
            timeStyle.displayName = displayName;

            // Null parts stay null in the copy, so a missing part is still left out when the copy
            // is written.
            if(hours != null)
            {
                timeStyle.hours = hours.Clone();
            }

            timeStyle.hoursText = hoursText;
            timeStyle.isVolatile = isVolatile;
            timeStyle.language = language;

            if(minutes != null)
            {
                timeStyle.minutes = minutes.Clone();
            }

            timeStyle.minutesText = minutesText;
            timeStyle.name = name;

            if(seconds != null)
            {
                timeStyle.seconds = seconds.Clone();
            }

            timeStyle.secondsText = secondsText;

            // Each mapping is cloned into the new instance's own list, in the same order.
            foreach (StyleMapping styleMapping in styleMappings)
            {
                timeStyle.styleMappings.Add(styleMapping.Clone());
            }

            timeStyle.text = text;
            timeStyle.textProperties = textProperties.Clone();
            timeStyle.title = title;
            timeStyle.transliterationCountry = transliterationCountry;
            timeStyle.transliterationFormat = transliterationFormat;
            timeStyle.transliterationLanguage = transliterationLanguage;
            timeStyle.transliterationStyle = transliterationStyle;

            if(amPm != null)
            {
                timeStyle.amPm = amPm.Clone();
            }

            timeStyle.amPmText = amPmText;
            timeStyle.truncateOnOverflow = truncateOnOverflow;
            return timeStyle;
        }

        /// <summary>
        /// Lets code holding a base Style get a TimeStyle copy without knowing the concrete type.
        /// </summary>
        internal override Style CloneStyle()
        {
            return Clone();
        }

        /// <summary>
        /// The ampersand must be replaced first: doing it last would turn the "&amp;lt;" produced
        /// for "&lt;" into "&amp;amp;lt;". For example "a&lt;b&amp;c" becomes
        /// "a&amp;lt;b&amp;amp;c". Quotes are not replaced, and the result is only placed as
        /// element content. A null value would throw, so callers check for null first.
        /// </summary>
        private static String EscapeText(String value)
        {
            return value.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;");
        }

        /// <summary>
        /// Builds the XML by string concatenation in this order: the attribute list, the opening
        /// tag, optional text properties, the time parts with their texts, the style maps and the
        /// closing tag. The element is written with a separate end tag even when it has no
        /// children.
        /// </summary>
        public override String ToString()
        {
            // Every attribute appended below starts with a space, so the list can be placed
            // directly after the element name.
            String attributes = "";

            // String attributes are written whenever non-null, so an empty string still yields an
            // attribute with an empty quoted value.
            if(name != null)
            {
                attributes = attributes + " " + OdfConstants.Style + ":" + OdfConstants.Name + "=" + Utilities.Quote(name);
            }

            if(displayName != null)
            {
                attributes = attributes + " " + OdfConstants.Style + ":" + OdfConstants.DisplayName + "=" + Utilities.Quote(displayName);
            }

            if(language != null)
            {
                attributes = attributes + " " + OdfConstants.DataStyle + ":" + OdfConstants.Language + "=" + Utilities.Quote(language);
            }

            if(country != null)
            {
                attributes = attributes + " " + OdfConstants.DataStyle + ":" + OdfConstants.Country + "=" + Utilities.Quote(country);
            }

            if(title != null)
            {
                attributes = attributes + " " + OdfConstants.DataStyle + ":" + OdfConstants.Title + "=" + Utilities.Quote(title);
            }

            // Flags are written only when true, so false and a missing attribute produce the same
            // output, and a read-then-write pass does not add the attribute.
            if(isVolatile == true)
            {
                attributes += " " + OdfConstants.Style + ":" + OdfConstants.IsVolatile + "=" + Utilities.Quote(OdfConstants.True);
            }

            if(formatSource != FormatSource.None)
            {
                attributes = attributes + " " + OdfConstants.DataStyle + ":" + OdfConstants.FormatSource + "=" + Utilities.Quote(OdfEnumValueConverter.ToString(formatSource));
            }

            if(transliterationFormat != null)
            {
                attributes = attributes + " " + OdfConstants.DataStyle + ":" + OdfConstants.TransliterationFormat + "=" + Utilities.Quote(transliterationFormat);
            }

            if(transliterationLanguage != null)
            {
                attributes = attributes + " " + OdfConstants.DataStyle + ":" + OdfConstants.TransliterationLanguage + "=" + Utilities.Quote(transliterationLanguage);
            }

            if(transliterationCountry != null)
            {
                attributes = attributes + " " + OdfConstants.DataStyle + ":" + OdfConstants.TransliterationCountry + "=" +Utilities.Quote(transliterationCountry);
            }

            if(transliterationStyle != TransliterationStyle.None)
            {
                attributes = attributes + " " + OdfConstants.DataStyle + ":" + OdfConstants.TransliterationStyle + "=" + Utilities.Quote(OdfEnumValueConverter.ToString(transliterationStyle));
            }

            if(truncateOnOverflow == true)
            {
                attributes += " " + OdfConstants.DataStyle + ":" + OdfConstants.TruncateOnOverflow + "=" + Utilities.Quote(OdfConstants.True);
            }

            // No namespace declarations are written here; the prefixes come straight from the
            // constants.
            String value = "<" + OdfConstants.DataStyle + ":" + OdfConstants.DataStyleTimeStyle + attributes + ">";

            // Text properties are written only when their own output is neither null nor empty, so
            // the default empty instance adds nothing.
            String textPropertiesValue = textProperties.ToString();

            if(TextProperties.IsNullOrEmpty(textPropertiesValue) == false)
            {
                value += textPropertiesValue;
            }

            // Children are always written in the fixed order text, hours, minutes, seconds, AM/PM,
            // then style maps, whatever order they had in the source. A part's text is written
            // only when that part is present, so hoursText without Hours is dropped.
            if(text != null)
            {
                // Literal text is concatenated with XML special characters escaped.
                value = value + "<" + OdfConstants.DataStyle + ":" + OdfConstants.DataStyleText + ">" + EscapeText(text) + "</" + OdfConstants.DataStyle + ":" + OdfConstants.DataStyleText + ">";
            }

            // Writing the part first and its text right after puts the text where Read expects it,
            // so reading this output back fills the same fields.
            if(hours != null)
            {
                value += hours.ToString();

                if(hoursText != null)
                {
                    value = value + "<" + OdfConstants.DataStyle + ":" + OdfConstants.DataStyleText + ">" + EscapeText(hoursText) + "</" + OdfConstants.DataStyle + ":" + OdfConstants.DataStyleText + ">";
                }
            }

            if(minutes != null)
            {
                value += minutes.ToString();

                if(minutesText != null)
                {
                    value = value + "<" + OdfConstants.DataStyle + ":" + OdfConstants.DataStyleText + ">" + EscapeText(minutesText) + "</" + OdfConstants.DataStyle + ":" + OdfConstants.DataStyleText + ">";
                }
            }

            if(seconds != null)
            {
                value += seconds.ToString();

                if(secondsText != null)
                {
                    value = value + "<" + OdfConstants.DataStyle + ":" + OdfConstants.DataStyleText + ">" + EscapeText(secondsText) + "</" + OdfConstants.DataStyle + ":" + OdfConstants.DataStyleText + ">";
                }
            }

            if(amPm != null)
            {
                value += amPm.ToString();

                if(amPmText != null)
                {
                    value = value + "<" + OdfConstants.DataStyle + ":" + OdfConstants.DataStyleText + ">" + EscapeText(amPmText) + "</" + OdfConstants.DataStyle + ":" + OdfConstants.DataStyleText + ">";
                }
            }

            // Style maps follow every time part, and the list order is the output order.
            for(int i = 0; i < styleMappings.Count; i++)
            {
                value += styleMappings[i].ToString();
            }


            value += "</" + OdfConstants.DataStyle + ":" + OdfConstants.DataStyleTimeStyle + ">";

            return value;
        }

        public String Language
        {
            get
            {
                return language;
            }
            set
            {
                this.language = value;
            }
        }

        public String Country
        {
            get
            {
                return country;
            }
            set
            {
                this.country = value;
            }
        }

        public String Title
        {
            get
            {
                return title;
            }
            set
            {
                this.title = value;
            }
        }

        public bool IsVolatile
        {
            get
            {
                return isVolatile;
            }
            set
            {
                this.isVolatile = value;
            }
        }

        public FormatSource FormatSource
        {
            get
            {
                return formatSource;
            }
            set
            {
                this.formatSource = value;
            }
        }

        public String TransliterationFormat
        {
            get
            {
                return transliterationFormat;
            }
            set
            {
                this.transliterationFormat = value;
            }
        }

        public String TransliterationLanguage
        {
            get
            {
                return transliterationLanguage;
            }
            set
            {
                this.transliterationLanguage = value;
            }
        }

        public String TransliterationCountry
        {
            get
            {
                return transliterationCountry;
            }
            set
            {
                this.transliterationCountry = value;
            }
        }

        public TransliterationStyle TransliterationStyle
        {
            get
            {
                return transliterationStyle;
            }
            set
            {
                this.transliterationStyle = value;
            }
        }

        public bool TruncateOnOverflow
        {
            get
            {
                return truncateOnOverflow;
            }
            set
            {
                this.truncateOnOverflow = value;
            }
        }

        /// <summary>
        /// Only a getter: callers change the returned instance in place and cannot replace it or
        /// set it to null.
        /// </summary>
        public TextProperties TextProperties
        {
            get
            {
                return textProperties;
            }
        }

        public String Text
        {
            get
            {
                return text;
            }
            set
            {
                this.text = value;
            }
        }

        /// <summary>
        /// The live list is returned, so adding or removing mappings here changes what ToString
        /// writes.
        /// </summary>
        public IList<StyleMapping> StyleMappings
        {
            get
            {
                return styleMappings;
            }
        }

        /// <summary>
        /// Setting this to null drops both the hours element and hoursText from ToString, although
        /// hoursText itself stays stored.
        /// </summary>
        public Hours Hours
        {
            get
            {
                return hours;
            }
            set
            {
                this.hours = value;
            }
        }

        public Minutes Minutes
        {
            get
            {
                return minutes;
            }
            set
            {
                minutes = value;
            }
        }

        public Seconds Seconds
        {
            get
            {
                return seconds;
            }
            set
            {
                seconds = value;
            }
        }

        public AmPm AmPm
        {
            get
            {
                return amPm;
            }
            set
            {
                this.amPm = value;
            }
        }

        /// <summary>
        /// Has effect only while Hours is non-null; the same holds for the minutes, seconds and
        /// AM/PM texts below.
        /// </summary>
        public String HoursText
        {
            get
            {
                return hoursText;
            }
            set
            {
                this.hoursText = value;
            }
        }

        public String MinutesText
        {
            get
            {
                return minutesText;
            }
            set
            {
                minutesText = value;
            }
        }

        public String SecondsText
        {
            get
            {
                return secondsText;
            }
            set
            {
                secondsText = value;
            }
        }

        public String AmPmText
        {
            get
            {
                return amPmText;
            }
            set
            {
                amPmText = value;
            }
        }
    }
}
