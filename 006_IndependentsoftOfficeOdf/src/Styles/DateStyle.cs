/*
 * Reads and writes an OpenDocument `number:date-style` element. The internal constructor calls
 * `Parse`, which first reads the element's attributes and then walks its children. While walking,
 * it stores each date or time component, appends that component's name to `componentOrder`, and
 * sends every `number:text` literal to the component that came just before it. `ToString` rebuilds
 * the XML from the same fields: attributes, then text properties, the leading literal, each
 * component with its trailing literal in recorded order, and finally the `style:map` children.
 * `Clone` builds a separate copy, giving it its own components, mappings, text properties and
 * order list.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Globalization;

namespace Independentsoft.Office.Odf.Styles
{
    /// <summary>
    /// Holds one date style. `name` and `displayName` are fields inherited from `Style`, and
    /// `ToString` writes them as `style:` attributes.
    /// </summary>
    public class DateStyle : Style
    {
        private string language;
        private string country;
        private string title;
        private bool isVolatile;
        private bool autoOrder;
        private FormatSource formatSource;
        private string transliterationFormat;
        private string transliterationLanguage;
        private string transliterationCountry;
        private TransliterationStyle transliterationStyle;
        /// <summary>
        /// Lists component names in the order they appeared while parsing. `ToString` writes
        /// components in this order. It starts empty for a style built in code, and in that case
        /// `DefaultOrder` is used instead.
        /// </summary>
        private readonly List<string> componentOrder = new List<string>();
        private TextProperties textProperties = new TextProperties();
        /// <summary>
        /// Holds the `number:text` literal that `Parse` found before any component. `ToString`
        /// writes it right after the text properties and ahead of the first component.
        /// </summary>
        private string text;
        /// <summary>
        /// Holds the `style:map` children in document order. `ToString` writes them after all
        /// components.
        /// </summary>
        private IList<StyleMapping> styleMappings = new List<StyleMapping>();
        private Day day;
        private Month month;
        private Year year;
        private Era era;
        private DayOfWeek dayOfWeek;
        private WeekOfYear weekOfYear;
        private Quarter quarter;
        private Hours hours;
        private AmPm amPm;
        private Minutes minutes;
        private Seconds seconds;
        /// <summary>
        /// Each of these `*Text` fields holds the `number:text` literal that directly follows its
        /// component, such as the "/" after a day. `ToString` writes it only when the matching
        /// component is not null.
        /// </summary>
        private string dayText;
        private string monthText;
        private string yearText;
        private string eraText;
        private string dayOfWeekText;
        private string weekOfYearText;
        private string quarterText;
        private string hoursText;
        private string amPmText;
        private string minutesText;
        private string secondsText;
        /// <summary>
        /// Used as the output order when `componentOrder` is empty. Note that `amPm` comes last
        /// here, after `seconds`.
        /// </summary>
        private static readonly string[] DefaultOrder = { "day", "month", "year", "era", "dayOfWeek", "weekOfYear", "quarter", "hours", "minutes", "seconds", "amPm" };

        /// <summary>
        /// Leaves `name` null. `ToString` returns an empty string until a name is assigned.
        /// </summary>
        public DateStyle()
        {
        }

        public DateStyle(string name)
        {
            this.name = name;
        }

        /// <summary>
        /// The reader must sit on the `date-style` start element, because `Parse` reads attributes
        /// from the current node before it moves forward.
        /// </summary>
        internal DateStyle(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Fills every field from the XML. On return the reader sits on the closing `date-style`
        /// tag, or on the start tag itself when the element is empty.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            string localName = "date-style";
            string nsUri = "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0";
            // `name`, `display-name` and `volatile` come from the style namespace. All other
            // attributes come from the datastyle namespace, which `ToString` writes with the
            // `number:` prefix.
            name = reader.XmlReader.GetAttribute("name", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            displayName = reader.XmlReader.GetAttribute("display-name", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            language = reader.XmlReader.GetAttribute("language", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
            country = reader.XmlReader.GetAttribute("country", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
            title = reader.XmlReader.GetAttribute("title", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
            transliterationFormat = reader.XmlReader.GetAttribute("transliteration-format", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
            transliterationLanguage = reader.XmlReader.GetAttribute("transliteration-language", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
            transliterationCountry = reader.XmlReader.GetAttribute("transliteration-country", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");

            string isVolatileInput = reader.XmlReader.GetAttribute("volatile", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            string transliterationStyleInput = reader.XmlReader.GetAttribute("transliteration-style", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
            string autoOrderInput = reader.XmlReader.GetAttribute("automatic-order", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
            string formatSourceInput = reader.XmlReader.GetAttribute("format-source", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");

            // An absent attribute (null) and an empty attribute are treated alike. Both leave the
            // field at its default, so `false` for the booleans.
            if (isVolatileInput != null && isVolatileInput.Length > 0)
            {
                isVolatile = Util.ParseBoolean(isVolatileInput);
            }

            if (transliterationStyleInput != null && transliterationStyleInput.Length > 0)
            {
                transliterationStyle = EnumUtil.ParseTransliterationStyle(transliterationStyleInput);
            }

            if (autoOrderInput != null && autoOrderInput.Length > 0)
            {
                autoOrder = Util.ParseBoolean(autoOrderInput);
            }

            if (formatSourceInput != null && formatSourceInput.Length > 0)
            {
                formatSource = EnumUtil.ParseFormatSource(formatSourceInput);
            }

            // Only one of these flags is true at a time. It names the component read most
            // recently, so the next `number:text` literal can be assigned to it.
            bool isDay = false;
            bool isMonth = false;
            bool isYear = false;
            bool isEra = false;
            bool isDayOfWeek = false;
            bool isWeekOfYear = false;
            bool isQuarter = false;
            bool isHours = false;
            bool isAmPm = false;
            bool isMinutes = false;
            bool isSeconds = false;
            // Starts true so that a literal before any component goes into `text`. Every component
            // branch clears it, and nothing sets it back.
            bool isText = true;

            // Handles one node per pass: first it checks the node against each known child
            // element, then it checks for the end of the date style, and only after that does it
            // advance. Nodes that match no branch are skipped.
            while (true)
            {
                // A later `text-properties` element replaces an earlier one, because each match
                // builds a new object.
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "text-properties" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:style:1.0")
                {
                    textProperties = new TextProperties(reader);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "map" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:style:1.0")
                {
                    // Unlike the components, each map is appended, so repeated `map` elements are
                    // all kept.
                    StyleMapping styleMapping = new StyleMapping(reader);
                    styleMappings.Add(styleMapping);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "day" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0")
                {
                    // Reads `style` and `calendar` here as well as in the `Day` constructor. This
                    // copy assigns them only when the value is non-empty.
                    day = new Day(reader);
                    string styleInput = reader.XmlReader.GetAttribute("style", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
                    string calendarInput = reader.XmlReader.GetAttribute("calendar", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");

                    if (styleInput != null && styleInput.Length > 0)
                    {
                        day.DisplayFormat = EnumUtil.ParseDisplayFormat(styleInput);
                    }

                    if (calendarInput != null && calendarInput.Length > 0)
                    {
                        day.Calendar = calendarInput;
                    }

                    // Clears every other flag so that only `isDay` routes the next literal. Each
                    // component branch below follows the same pattern for its own flag.
                    isText = false;
                    isDay = true;
                    // A repeated `day` element replaces the stored `Day` but adds another "day"
                    // entry to the order list. `ToString` then writes the last `Day` once for each
                    // entry.
                    componentOrder.Add("day");

                    isMonth = false;
                    isYear = false;
                    isEra = false;
                    isDayOfWeek = false;
                    isWeekOfYear = false;
                    isQuarter = false;
                    isHours = false;
                    isAmPm = false;
                    isMinutes = false;
                    isSeconds = false;
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "month" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0")
                {
                    month = new Month(reader);
                    string styleInput = reader.XmlReader.GetAttribute("style", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
                    string calendarInput = reader.XmlReader.GetAttribute("calendar", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
                    string isTextualInput = reader.XmlReader.GetAttribute("textual", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
                    string isPossessiveFormInput = reader.XmlReader.GetAttribute("possessive-form", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");

                    if (styleInput != null && styleInput.Length > 0)
                    {
                        month.DisplayFormat = EnumUtil.ParseDisplayFormat(styleInput);
                    }

                    if (calendarInput != null && calendarInput.Length > 0)
                    {
                        month.Calendar = calendarInput;
                    }

                    if (isTextualInput != null && isTextualInput.Length > 0)
                    {
                        month.IsTextual = Util.ParseBoolean(isTextualInput);
                    }

                    if (isPossessiveFormInput != null && isPossessiveFormInput.Length > 0)
                    {
                        month.IsPossessiveForm = Util.ParseBoolean(isPossessiveFormInput);
                    }

                    isText = false;
                    isDay = false;
                    isMonth = true;
                    componentOrder.Add("month");

                    isYear = false;
                    isEra = false;
                    isDayOfWeek = false;
                    isWeekOfYear = false;
                    isQuarter = false;
                    isHours = false;
                    isAmPm = false;
                    isMinutes = false;
                    isSeconds = false;
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "year" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0")
                {
                    year = new Year(reader);
                    string styleInput = reader.XmlReader.GetAttribute("style", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
                    string calendarInput = reader.XmlReader.GetAttribute("calendar", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");

                    if (styleInput != null && styleInput.Length > 0)
                    {
                        year.DisplayFormat = EnumUtil.ParseDisplayFormat(styleInput);
                    }

                    if (calendarInput != null && calendarInput.Length > 0)
                    {
                        year.Calendar = calendarInput;
                    }

                    isText = false;
                    isDay = false;
                    isMonth = false;
                    isYear = true;
                    componentOrder.Add("year");

                    isEra = false;
                    isDayOfWeek = false;
                    isWeekOfYear = false;
                    isQuarter = false;
                    isHours = false;
                    isAmPm = false;
                    isMinutes = false;
                    isSeconds = false;
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "era" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0")
                {
                    era = new Era(reader);
                    string styleInput = reader.XmlReader.GetAttribute("style", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
                    string calendarInput = reader.XmlReader.GetAttribute("calendar", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");

                    if (styleInput != null && styleInput.Length > 0)
                    {
                        era.DisplayFormat = EnumUtil.ParseDisplayFormat(styleInput);
                    }

                    if (calendarInput != null && calendarInput.Length > 0)
                    {
                        era.Calendar = calendarInput;
                    }

                    isText = false;
                    isDay = false;
                    isMonth = false;
                    isYear = false;
                    isEra = true;
                    componentOrder.Add("era");

                    isDayOfWeek = false;
                    isWeekOfYear = false;
                    isQuarter = false;
                    isHours = false;
                    isAmPm = false;
                    isMinutes = false;
                    isSeconds = false;
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "day-of-week" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0")
                {
                    dayOfWeek = new DayOfWeek(reader);
                    string styleInput = reader.XmlReader.GetAttribute("style", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
                    string calendarInput = reader.XmlReader.GetAttribute("calendar", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");

                    if (styleInput != null && styleInput.Length > 0)
                    {
                        dayOfWeek.DisplayFormat = EnumUtil.ParseDisplayFormat(styleInput);
                    }

                    if (calendarInput != null && calendarInput.Length > 0)
                    {
                        dayOfWeek.Calendar = calendarInput;
                    }

                    isText = false;
                    isDay = false;
                    isMonth = false;
                    isYear = false;
                    isEra = false;
                    isDayOfWeek = true;
                    componentOrder.Add("dayOfWeek");

                    isWeekOfYear = false;
                    isQuarter = false;
                    isHours = false;
                    isAmPm = false;
                    isMinutes = false;
                    isSeconds = false;
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "week-of-year" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0")
                {
                    // `week-of-year` takes only a `calendar` attribute here. No style is read for
                    // it.
                    weekOfYear = new WeekOfYear(reader);
                    string calendarInput = reader.XmlReader.GetAttribute("calendar", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");

                    if (calendarInput != null && calendarInput.Length > 0)
                    {
                        weekOfYear.Calendar = calendarInput;
                    }

                    isText = false;
                    isDay = false;
                    isMonth = false;
                    isYear = false;
                    isEra = false;
                    isDayOfWeek = false;
                    isWeekOfYear = true;
                    componentOrder.Add("weekOfYear");

                    isQuarter = false;
                    isHours = false;
                    isAmPm = false;
                    isMinutes = false;
                    isSeconds = false;
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "quarter" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0")
                {
                    quarter = new Quarter(reader);
                    string styleInput = reader.XmlReader.GetAttribute("style", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
                    string calendarInput = reader.XmlReader.GetAttribute("calendar", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");

                    if (styleInput != null && styleInput.Length > 0)
                    {
                        quarter.DisplayFormat = EnumUtil.ParseDisplayFormat(styleInput);
                    }

                    if (calendarInput != null && calendarInput.Length > 0)
                    {
                        quarter.Calendar = calendarInput;
                    }

                    isText = false;
                    isDay = false;
                    isMonth = false;
                    isYear = false;
                    isEra = false;
                    isDayOfWeek = false;
                    isWeekOfYear = false;
                    isQuarter = true;
                    componentOrder.Add("quarter");

                    isHours = false;
                    isAmPm = false;
                    isMinutes = false;
                    isSeconds = false;
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "hours" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0")
                {
                    // `hours`, `minutes` and `seconds` take only a `style` attribute here. No
                    // calendar is read for them.
                    hours = new Hours(reader);
                    string styleInput = reader.XmlReader.GetAttribute("style", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");

                    if (styleInput != null && styleInput.Length > 0)
                    {
                        hours.DisplayFormat = EnumUtil.ParseDisplayFormat(styleInput);
                    }

                    isText = false;
                    isDay = false;
                    isMonth = false;
                    isYear = false;
                    isEra = false;
                    isDayOfWeek = false;
                    isWeekOfYear = false;
                    isQuarter = false;
                    isHours = true;
                    componentOrder.Add("hours");

                    isAmPm = false;
                    isMinutes = false;
                    isSeconds = false;
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "am-pm" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0")
                {
                    // No attributes are read for `am-pm`. The object is built from a constant
                    // argument rather than from the reader.
                    amPm = new AmPm(true);
                    isText = false;
                    isDay = false;
                    isMonth = false;
                    isYear = false;
                    isEra = false;
                    isDayOfWeek = false;
                    isWeekOfYear = false;
                    isQuarter = false;
                    isHours = false;
                    isAmPm = true;
                    componentOrder.Add("amPm");

                    isMinutes = false;
                    isSeconds = false;
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "minutes" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0")
                {
                    minutes = new Minutes(reader);
                    string styleInput = reader.XmlReader.GetAttribute("style", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");

                    if (styleInput != null && styleInput.Length > 0)
                    {
                        minutes.DisplayFormat = EnumUtil.ParseDisplayFormat(styleInput);
                    }

                    isText = false;
                    isDay = false;
                    isMonth = false;
                    isYear = false;
                    isEra = false;
                    isDayOfWeek = false;
                    isWeekOfYear = false;
                    isQuarter = false;
                    isHours = false;
                    isAmPm = false;
                    isMinutes = true;
                    componentOrder.Add("minutes");

                    isSeconds = false;
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "seconds" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0")
                {
                    seconds = new Seconds(reader);
                    string styleInput = reader.XmlReader.GetAttribute("style", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");

                    if (styleInput != null && styleInput.Length > 0)
                    {
                        seconds.DisplayFormat = EnumUtil.ParseDisplayFormat(styleInput);
                    }

                    isText = false;
                    isDay = false;
                    isMonth = false;
                    isYear = false;
                    isEra = false;
                    isDayOfWeek = false;
                    isWeekOfYear = false;
                    isQuarter = false;
                    isHours = false;
                    isAmPm = false;
                    isMinutes = false;
                    isSeconds = true;
                    componentOrder.Add("seconds");
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "text" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0")
                {
                    // The literal goes to exactly one field, chosen by the flags. A second literal
                    // after the same component overwrites the first. For example, the children
                    // day, "/", month, "/", year give `dayText` = "/", `monthText` = "/" and leave
                    // `yearText` null.
                    string value = reader.ReadString();

                    if (isText)
                    {
                        text = value;
                    }
                    else if (isDay)
                    {
                        dayText = value;
                    }
                    else if (isMonth)
                    {
                        monthText = value;
                    }
                    else if (isYear)
                    {
                        yearText = value;
                    }
                    else if (isEra)
                    {
                        eraText = value;
                    }
                    else if (isDayOfWeek)
                    {
                        dayOfWeekText = value;
                    }
                    else if (isWeekOfYear)
                    {
                        weekOfYearText = value;
                    }
                    else if (isQuarter)
                    {
                        quarterText = value;
                    }
                    else if (isHours)
                    {
                        hoursText = value;
                    }
                    else if (isAmPm)
                    {
                        amPmText = value;
                    }
                    else if (isMinutes)
                    {
                        minutesText = value;
                    }
                    else if (isSeconds)
                    {
                        secondsText = value;
                    }
                }


                // Stops on the closing `date-style` tag, or on the start tag when it is
                // self-closing. In the self-closing case, for example `<number:date-style
                // style:name="N1"/>`, the check succeeds on the first pass and the reader never
                // moves into following content.
                if (reader.XmlReader.LocalName == localName && reader.XmlReader.NamespaceURI == nsUri && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                // Advances only after the end check, so the reader is never moved past the closing
                // tag of this style.
                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Builds the copy field by field. Each non-null component, each mapping and the text
        /// properties are cloned, so editing the copy does not affect this instance. Strings,
        /// booleans and enums are assigned directly.
        /// </summary>
        public DateStyle Clone()
        {
            DateStyle styleCopy = new DateStyle();
            // Copies the entries into the new instance's own list rather than sharing this list.
            styleCopy.componentOrder.AddRange(componentOrder);

            if (amPm != null)
            {
                styleCopy.amPm = amPm.Clone();
            }

            styleCopy.amPmText = amPmText;
            styleCopy.autoOrder = autoOrder;
            styleCopy.country = country;

            if (day != null)
            {
                styleCopy.day = day.Clone();
            }

            if (dayOfWeek != null)
            {
                styleCopy.dayOfWeek = dayOfWeek.Clone();
            }

            styleCopy.dayOfWeekText = dayOfWeekText;
            styleCopy.dayText = dayText;
            styleCopy.displayName = displayName;

            if (era != null)
            {
                styleCopy.era = era.Clone();
            }

            styleCopy.eraText = eraText;
            styleCopy.formatSource = formatSource;

            if (hours != null)
            {
                styleCopy.hours = hours.Clone();
            }

            styleCopy.hoursText = hoursText;
            styleCopy.isVolatile = isVolatile;
            styleCopy.language = language;

            if (minutes != null)
            {
                styleCopy.minutes = minutes.Clone();
            }

            styleCopy.minutesText = minutesText;

            if (month != null)
            {
                styleCopy.month = month.Clone();
            }

            styleCopy.monthText = monthText;
            styleCopy.name = name;

            if (quarter != null)
            {
                styleCopy.quarter = quarter.Clone();
            }

            styleCopy.quarterText = quarterText;

            if (seconds != null)
            {
                styleCopy.seconds = seconds.Clone();
            }

            styleCopy.secondsText = secondsText;

            foreach (StyleMapping mapping in styleMappings)
            {
                styleCopy.styleMappings.Add(mapping.Clone());
            }

            styleCopy.text = text;
            // `textProperties` starts out set and can only be replaced by `Parse` with a new
            // object, so it is not null here.
            styleCopy.textProperties = textProperties.Clone();
            styleCopy.title = title;
            styleCopy.transliterationCountry = transliterationCountry;
            styleCopy.transliterationFormat = transliterationFormat;
            styleCopy.transliterationLanguage = transliterationLanguage;
            styleCopy.transliterationStyle = transliterationStyle;

            if (weekOfYear != null)
            {
                styleCopy.weekOfYear = weekOfYear.Clone();
            }

            styleCopy.weekOfYearText = weekOfYearText;

            if (year != null)
            {
                styleCopy.year = year.Clone();
            }

            styleCopy.yearText = yearText;

            return styleCopy;
        }

        /// <summary>
        /// Lets callers that hold a `Style` get a `DateStyle` copy through the `Clone` logic above.
        /// </summary>
        internal override Style CloneStyle()
        {
            return Clone();
        }

        /// <summary>
        /// Produces the `number:date-style` element as a string. Attribute values and literals pass
        /// through `Util.EncodeEscapeCharacters`. Optional attributes are written only when set.
        /// </summary>
        public override string ToString()
        {
            // A style without a name yields an empty string, so nothing is written for it.
            if (name == null || name.Length == 0)
            {
                return "";
            }

            string style = "";
            style += " style:name=\"" + Util.EncodeEscapeCharacters(name) + "\"";

            if (displayName != null)
            {
                style += " style:display-name=\"" + Util.EncodeEscapeCharacters(displayName) + "\"";
            }

            if (language != null)
            {
                style += " number:language=\"" + Util.EncodeEscapeCharacters(language) + "\"";
            }

            if (country != null)
            {
                style += " number:country=\"" + Util.EncodeEscapeCharacters(country) + "\"";
            }

            if (title != null)
            {
                style += " number:title=\"" + Util.EncodeEscapeCharacters(title) + "\"";
            }

            // The booleans are written only when true. A false value and an absent attribute
            // produce the same output.
            if (isVolatile)
            {
                style += " style:volatile=\"true\"";
            }

            if (autoOrder)
            {
                style += " number:automatic-order=\"true\"";
            }

            // Enum attributes are left out when their value is `None`. `EnumUtil` maps the value
            // back to its attribute text.
            if (formatSource != FormatSource.None)
            {
                style += " number:format-source=\"" + EnumUtil.ParseFormatSource(formatSource) + "\"";
            }

            if (transliterationFormat != null)
            {
                style += " number:transliteration-format=\"" + Util.EncodeEscapeCharacters(transliterationFormat) + "\"";
            }

            if (transliterationLanguage != null)
            {
                style += " number:transliteration-language=\"" + Util.EncodeEscapeCharacters(transliterationLanguage) + "\"";
            }

            if (transliterationCountry != null)
            {
                style += " number:transliteration-country=\"" + Util.EncodeEscapeCharacters(transliterationCountry) + "\"";
            }

            if (transliterationStyle != TransliterationStyle.None)
            {
                style += " number:transliteration-style=\"" + EnumUtil.ParseTransliterationStyle(transliterationStyle) + "\"";
            }

            // The attribute string built above starts with a space, so it can be appended directly
            // after the tag name.
            string xml = "<number:date-style" + style + ">";

            string properties = textProperties.ToString();

            // Text properties are written if they were marked present or if their serialized form
            // is not empty.
            if (textProperties.present || !TextProperties.IsEmpty(properties))
            {
                xml += properties;
            }

            if (text != null)
            {
                xml += "<number:text>" + Util.EncodeEscapeCharacters(text) + "</number:text>";
            }

            // When the order list has entries, only components named in it are written. For
            // example, with an order of [month, day], assigning `Year` adds no year to the output.
            // With an empty list, every non-null component is written in `DefaultOrder`.
            IList<string> order = componentOrder.Count > 0 ? componentOrder : new List<string>(DefaultOrder);

            // Names that match no case are ignored. A name whose component is null writes nothing,
            // not even its literal.
            foreach (string component in order)
            {
                switch (component)
                {
                    case "day":
                        if (day != null)
                        {
                            xml += day.ToString();

                            // A literal is written right after its component, so the separators
                            // stay between the same parts they were parsed between.
                            if (dayText != null)
                            {
                                xml += "<number:text>" + Util.EncodeEscapeCharacters(dayText) + "</number:text>";
                            }
                        }

                        break;
                    case "month":

                        if (month != null)
                        {
                            xml += month.ToString();

                            if (monthText != null)
                            {
                                xml += "<number:text>" + Util.EncodeEscapeCharacters(monthText) + "</number:text>";
                            }
                        }

                        break;
                    case "year":

                        if (year != null)
                        {
                            xml += year.ToString();

                            if (yearText != null)
                            {
                                xml += "<number:text>" + Util.EncodeEscapeCharacters(yearText) + "</number:text>";
                            }
                        }

                        break;
                    case "era":

                        if (era != null)
                        {
                            xml += era.ToString();

                            if (eraText != null)
                            {
                                xml += "<number:text>" + Util.EncodeEscapeCharacters(eraText) + "</number:text>";
                            }
                        }

                        break;
                    case "dayOfWeek":

                        if (dayOfWeek != null)
                        {
                            xml += dayOfWeek.ToString();

                            if (dayOfWeekText != null)
                            {
                                xml += "<number:text>" + Util.EncodeEscapeCharacters(dayOfWeekText) + "</number:text>";
                            }
                        }

                        break;
                    case "weekOfYear":

                        if (weekOfYear != null)
                        {
                            xml += weekOfYear.ToString();

                            if (weekOfYearText != null)
                            {
                                xml += "<number:text>" + Util.EncodeEscapeCharacters(weekOfYearText) + "</number:text>";
                            }
                        }

                        break;
                    case "quarter":

                        if (quarter != null)
                        {
                            xml += quarter.ToString();

                            if (quarterText != null)
                            {
                                xml += "<number:text>" + Util.EncodeEscapeCharacters(quarterText) + "</number:text>";
                            }
                        }

                        break;
                    case "hours":

                        if (hours != null)
                        {
                            xml += hours.ToString();

                            if (hoursText != null)
                            {
                                xml += "<number:text>" + Util.EncodeEscapeCharacters(hoursText) + "</number:text>";
                            }
                        }

                        break;
                    case "amPm":

                        if (amPm != null)
                        {
                            xml += amPm.ToString();

                            if (amPmText != null)
                            {
                                xml += "<number:text>" + Util.EncodeEscapeCharacters(amPmText) + "</number:text>";
                            }
                        }

                        break;
                    case "minutes":

                        if (minutes != null)
                        {
                            xml += minutes.ToString();

                            if (minutesText != null)
                            {
                                xml += "<number:text>" + Util.EncodeEscapeCharacters(minutesText) + "</number:text>";
                            }
                        }

                        break;
                    case "seconds":

                        if (seconds != null)
                        {
                            xml += seconds.ToString();

                            if (secondsText != null)
                            {
                                xml += "<number:text>" + Util.EncodeEscapeCharacters(secondsText) + "</number:text>";
                            }
                        }

                        break;
                }
            }

            // Maps are written after every component, in list order.
            for (int i = 0; i < styleMappings.Count; i++)
            {
                xml += styleMappings[i].ToString();
            }

            xml += "</number:date-style>";

            return xml;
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

        /// <summary>
        /// Has no setter. Callers change the existing object, and `Parse` is the only place that
        /// replaces it.
        /// </summary>
        public TextProperties TextProperties
        {
            get { return textProperties; }
        }

        public string Text
        {
            get { return text; }
            set { text = value; }
        }

        public bool IsVolatile
        {
            get { return isVolatile; }
            set { isVolatile = value; }
        }

        public bool AutoOrder
        {
            get { return autoOrder; }
            set { autoOrder = value; }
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

        /// <summary>
        /// Returns the live list, so adding or removing entries changes what `ToString` and `Clone`
        /// see.
        /// </summary>
        public IList<StyleMapping> StyleMappings
        {
            get { return styleMappings; }
        }

        public Day Day
        {
            get { return day; }
            set { day = value; }
        }

        public Month Month
        {
            get { return month; }
            set { month = value; }
        }

        public Year Year
        {
            get { return year; }
            set { year = value; }
        }

        public Era Era
        {
            get { return era; }
            set { era = value; }
        }

        /// <summary>
        /// Inside this namespace, `DayOfWeek` means the local class, not `System.DayOfWeek`. Types
        /// of the enclosing namespace are found before those brought in by a `using` directive.
        /// </summary>
        public DayOfWeek DayOfWeek
        {
            get { return dayOfWeek; }
            set { dayOfWeek = value; }
        }

        public WeekOfYear WeekOfYear
        {
            get { return weekOfYear; }
            set { weekOfYear = value; }
        }

        public Quarter Quarter
        {
            get { return quarter; }
            set { quarter = value; }
        }

        public Hours Hours
        {
            get { return hours; }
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

        public string DayText
        {
            get { return dayText; }
            set { dayText = value; }
        }

        public string MonthText
        {
            get { return monthText; }
            set { monthText = value; }
        }

        public string YearText
        {
            get { return yearText; }
            set { yearText = value; }
        }

        public string EraText
        {
            get { return eraText; }
            set { eraText = value; }
        }

        public string DayOfWeekText
        {
            get { return dayOfWeekText; }
            set { dayOfWeekText = value; }
        }

        public string WeekOfYearText
        {
            get { return weekOfYearText; }
            set { weekOfYearText = value; }
        }

        public string QuarterText
        {
            get { return quarterText; }
            set { quarterText = value; }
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
        /// This is the live order list. Editing it changes which components `ToString` writes and
        /// in what order.
        /// </summary>
        public IList<string> ComponentOrder
        {
            get { return componentOrder; }
        }
    }
}
