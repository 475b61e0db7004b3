/*
 * Models an OpenDocument number:date-style element as a subclass of Style. It holds locale and
 * transliteration attributes, optional text properties, conditional style mappings, and up to
 * eleven date and time component objects, each of which may carry one literal text string that
 * follows it. The internal Document constructor fills these fields by walking the shared XmlReader
 * from the date-style start element to its end, and it attaches each number:text to whichever
 * component was read last. Clone and the Copy override make deep copies of components, mappings
 * and text properties. ToString writes the fields back out as XML markup in a fixed component
 * order, not in the order they were read.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Odf.Styles
{
    /// <summary>
    /// Represents a date style.
    /// </summary>
    public class DateStyle : Style
    {
        /// <summary>
        /// Locale, title and transliteration strings are kept exactly as read, with null meaning
        /// the attribute is absent. ToString writes each one only when it is non-null, so an empty
        /// string still produces an attribute with an empty value.
        /// </summary>
        private string language = null;
        private string country = null;
        private string title = null;
        /// <summary>
        /// Both flags default to false, and ToString writes them only when true, so a false value
        /// comes back out as an absent attribute.
        /// </summary>
        private bool isVolatile = false;
        private bool autoOrder = false;
        /// <summary>
        /// The None members of formatSource and transliterationStyle mean unset. Parse leaves them
        /// at None when the attribute is missing or empty, and ToString skips them in that case.
        /// </summary>
        private FormatSource formatSource = FormatSource.None;
        private string transliterationFormat = null;
        private string transliterationLanguage = null;
        private string transliterationCountry = null;
        private TransliterationStyle transliterationStyle = TransliterationStyle.None;
        /// <summary>
        /// Created eagerly and exposed without a setter, so the TextProperties getter, Clone and
        /// ToString never see null. Parse replaces it with a parsed instance when a
        /// style:text-properties child appears.
        /// </summary>
        private TextProperties textProperties = new TextProperties();
        /// <summary>
        /// Literal text that comes before every date or time component. Parse assigns number:text
        /// here only until the first component element has been read.
        /// </summary>
        private string text = null;
        /// <summary>
        /// Conditional mappings in the order they were added. The list is created here, exposed by
        /// reference through StyleMappings, and appended by ToString after all components.
        /// </summary>
        private IList<StyleMapping> styleMappings = new List<StyleMapping>();
        /// <summary>
        /// Each component is null when absent. Parse creates a fresh object on every matching
        /// element, so a repeated component keeps only its last occurrence, and ToString emits only
        /// the non-null ones.
        /// </summary>
        private Day day = null;
        private Month month = null;
        private Year year = null;
        private Era era = null;
        private DayOfWeek dayOfWeek = null;
        private WeekOfYear weekOfYear = null;
        private Quarter quarter = null;
        private Hours hours = null;
        private AmPm amPm = null;
        private Minutes minutes = null;
        private Seconds seconds = null;
        /// <summary>
        /// Text that follows the matching component; for example, dayText holds the separator
        /// written after number:day. Parse keeps only the last number:text read after that
        /// component, and ToString writes it only when the component itself is non-null.
        /// </summary>
        private string dayText = null;
        private string monthText = null;
        private string yearText = null;
        private string eraText = null;
        private string dayOfWeekText = null;
        private string weekOfYearText = null;
        private string quarterText = null;
        private string hoursText = null;
        private string minutesText = null;
        private string secondsText = null;
        private string amPmText = null;

        /// <summary>
        /// Initializes a new instance of <see cref="DateStyle"/> class.
        /// </summary>
        public DateStyle()
        {

        }

        /// <summary>
        /// Initializes a new instance of <see cref="DateStyle"/> class with the specified name.
        /// </summary>
        /// <param name="name">The name of date style.</param>
        public DateStyle(string name)
        {
            // The name field is inherited from Style and is written by ToString as the style:name
            // attribute. All other fields keep their defaults.
            this.name = name;
        }

        /// <summary>
        /// Used while loading. The reader in document must be positioned on the number:date-style
        /// start element, because Parse reads the attributes from the current node before it
        /// advances.
        /// </summary>
        internal DateStyle(Document document)
        {
            Parse(document);
        }

        /// <summary>
        /// Reads the attributes of the current date-style element, then advances the shared reader
        /// node by node until the matching end, storing each recognized child. Elements that match
        /// no branch are passed over without being stored. The loop stops on the closing date-style
        /// node, on an empty date-style element, or when Read reports the end of input.
        /// </summary>
        private void Parse(Document document)
        {
            // Name and display name come from the style namespace. The inherited fields are
            // assigned only when the attribute exists, so they keep any earlier value otherwise.
            if (document.xmlReader.GetAttribute("name", "urn:oasis:names:tc:opendocument:xmlns:style:1.0") != null)
            {
                this.name = document.xmlReader.GetAttribute("name", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            }

            if (document.xmlReader.GetAttribute("display-name", "urn:oasis:names:tc:opendocument:xmlns:style:1.0") != null)
            {
                displayName = document.xmlReader.GetAttribute("display-name", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            }

            // Plain string attributes are tested against null only, so an attribute present with
            // an empty value is still stored as an empty string.
            if (document.xmlReader.GetAttribute("language", "urn:oasis:names:tc:opendocument:xmlns:number:1.0") != null)
            {
                language = document.xmlReader.GetAttribute("language", "urn:oasis:names:tc:opendocument:xmlns:number:1.0");
            }

            if (document.xmlReader.GetAttribute("country", "urn:oasis:names:tc:opendocument:xmlns:number:1.0") != null)
            {
                country = document.xmlReader.GetAttribute("country", "urn:oasis:names:tc:opendocument:xmlns:number:1.0");
            }

            if (document.xmlReader.GetAttribute("title", "urn:oasis:names:tc:opendocument:xmlns:number:1.0") != null)
            {
                title = document.xmlReader.GetAttribute("title", "urn:oasis:names:tc:opendocument:xmlns:number:1.0");
            }

            // Converted attributes use IsNullOrEmpty instead, so an empty value never reaches the
            // Util converters and the field keeps its default of false or None.
            if (!String.IsNullOrEmpty(document.xmlReader.GetAttribute("volatile", "urn:oasis:names:tc:opendocument:xmlns:style:1.0")))
            {
                isVolatile = Util.ConvertStringToBool(document.xmlReader.GetAttribute("volatile", "urn:oasis:names:tc:opendocument:xmlns:style:1.0"));
            }

            if (!String.IsNullOrEmpty(document.xmlReader.GetAttribute("auto-order", "urn:oasis:names:tc:opendocument:xmlns:number:1.0")))
            {
                autoOrder = Util.ConvertStringToBool(document.xmlReader.GetAttribute("auto-order", "urn:oasis:names:tc:opendocument:xmlns:number:1.0"));
            }

            if (!String.IsNullOrEmpty(document.xmlReader.GetAttribute("format-source", "urn:oasis:names:tc:opendocument:xmlns:number:1.0")))
            {
                formatSource = Util.ConvertStringToFormatSource(document.xmlReader.GetAttribute("format-source", "urn:oasis:names:tc:opendocument:xmlns:number:1.0"));
            }

            // Transliteration style is read from the number namespace here, while ToString writes
            // it with the style prefix.
            if (!String.IsNullOrEmpty(document.xmlReader.GetAttribute("transliteration-style", "urn:oasis:names:tc:opendocument:xmlns:number:1.0")))
            {
                transliterationStyle = Util.ConvertStringToTransliterationStyle(document.xmlReader.GetAttribute("transliteration-style", "urn:oasis:names:tc:opendocument:xmlns:number:1.0"));
            }

            if (document.xmlReader.GetAttribute("transliteration-format", "urn:oasis:names:tc:opendocument:xmlns:number:1.0") != null)
            {
                transliterationFormat = document.xmlReader.GetAttribute("transliteration-format", "urn:oasis:names:tc:opendocument:xmlns:number:1.0");
            }

            if (document.xmlReader.GetAttribute("transliteration-language", "urn:oasis:names:tc:opendocument:xmlns:number:1.0") != null)
            {
                transliterationLanguage = document.xmlReader.GetAttribute("transliteration-language", "urn:oasis:names:tc:opendocument:xmlns:number:1.0");
            }

            if (document.xmlReader.GetAttribute("transliteration-country", "urn:oasis:names:tc:opendocument:xmlns:number:1.0") != null)
            {
                transliterationCountry = document.xmlReader.GetAttribute("transliteration-country", "urn:oasis:names:tc:opendocument:xmlns:number:1.0");
            }

            // State for routing number:text, with exactly one flag true at a time. isText starts
            // true so that text before any component goes to text. Each component branch clears
            // every flag and sets its own, and nothing sets isText back to true.
            bool isText = true;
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

            // A do-while is used so the first pass looks at the date-style element itself. That
            // node matches none of the child branches, and if it is an empty element the end test
            // below stops the loop before any Read.
            do
            {
                if (document.xmlReader.IsStartElement() && document.xmlReader.LocalName == "text-properties" && document.xmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:style:1.0")
                {
                    // A later text-properties element replaces the earlier instance; only the last
                    // one is kept.
                    textProperties = new TextProperties(document);
                }
                else if (document.xmlReader.IsStartElement() && document.xmlReader.LocalName == "map" && document.xmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:style:1.0")
                {
                    // Unlike text-properties, every map element is appended, so several mappings
                    // are kept in document order.
                    StyleMapping styleMapping = new StyleMapping(document);
                    styleMappings.Add(styleMapping);
                }
                else if (document.xmlReader.IsStartElement() && document.xmlReader.LocalName == "day" && document.xmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:number:1.0")
                {
                    // A new Day replaces any earlier one. Style and calendar are applied only when
                    // non-empty; otherwise the Day keeps whatever defaults its own constructor
                    // gives.
                    day = new Day();

                    string displayFormat = document.xmlReader.GetAttribute("style", "urn:oasis:names:tc:opendocument:xmlns:number:1.0");
                    string calendar = document.xmlReader.GetAttribute("calendar", "urn:oasis:names:tc:opendocument:xmlns:number:1.0");

                    if (displayFormat != null && displayFormat.Length > 0)
                    {
                        day.DisplayFormat = Util.ConvertStringToDateStyleFormat(displayFormat);
                    }

                    if (calendar != null && calendar.Length > 0)
                    {
                        day.Calendar = calendar;
                    }

                    // Route text to the day: the next number:text becomes dayText until another
                    // component element is read.
                    isText = false;
                    isDay = true;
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

                    // continue jumps straight to the while condition and Read, skipping the end
                    // test. That is harmless here because the current node is a day element, not
                    // date-style.
                    continue;
                }
                else if (document.xmlReader.IsStartElement() && document.xmlReader.LocalName == "month" && document.xmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:number:1.0")
                {
                    // Month follows the day pattern and adds two month-only attributes, textual
                    // and possessive-form, which are converted to booleans and likewise left
                    // untouched when empty.
                    month = new Month();

                    string displayFormat = document.xmlReader.GetAttribute("style", "urn:oasis:names:tc:opendocument:xmlns:number:1.0");
                    string calendar = document.xmlReader.GetAttribute("calendar", "urn:oasis:names:tc:opendocument:xmlns:number:1.0");
                    string textual = document.xmlReader.GetAttribute("textual", "urn:oasis:names:tc:opendocument:xmlns:number:1.0");
                    string possessiveForm = document.xmlReader.GetAttribute("possessive-form", "urn:oasis:names:tc:opendocument:xmlns:number:1.0");

                    if (displayFormat != null && displayFormat.Length > 0)
                    {
                        month.DisplayFormat = Util.ConvertStringToDateStyleFormat(displayFormat);
                    }

                    if (calendar != null && calendar.Length > 0)
                    {
                        month.Calendar = calendar;
                    }

                    if (textual != null && textual.Length > 0)
                    {
                        month.IsTextual = Util.ConvertStringToBool(textual);
                    }

                    if (possessiveForm != null && possessiveForm.Length > 0)
                    {
                        month.IsPossessiveForm = Util.ConvertStringToBool(possessiveForm);
                    }

                    // From here on, text goes to monthText.
                    isText = false;
                    isDay = false;
                    isMonth = true;
                    isYear = false;
                    isEra = false;
                    isDayOfWeek = false;
                    isWeekOfYear = false;
                    isQuarter = false;
                    isHours = false;
                    isAmPm = false;
                    isMinutes = false;
                    isSeconds = false;

                    continue;
                }
                else if (document.xmlReader.IsStartElement() && document.xmlReader.LocalName == "year" && document.xmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:number:1.0")
                {
                    // Same steps as day: replace the component, apply non-empty style and
                    // calendar, then route the following text to yearText.
                    year = new Year();

                    string displayFormat = document.xmlReader.GetAttribute("style", "urn:oasis:names:tc:opendocument:xmlns:number:1.0");
                    string calendar = document.xmlReader.GetAttribute("calendar", "urn:oasis:names:tc:opendocument:xmlns:number:1.0");

                    if (displayFormat != null && displayFormat.Length > 0)
                    {
                        year.DisplayFormat = Util.ConvertStringToDateStyleFormat(displayFormat);
                    }

                    if (calendar != null && calendar.Length > 0)
                    {
                        year.Calendar = calendar;
                    }

                    isText = false;
                    isDay = false;
                    isMonth = false;
                    isYear = true;
                    isEra = false;
                    isDayOfWeek = false;
                    isWeekOfYear = false;
                    isQuarter = false;
                    isHours = false;
                    isAmPm = false;
                    isMinutes = false;
                    isSeconds = false;

                    continue;
                }
                else if (document.xmlReader.IsStartElement() && document.xmlReader.LocalName == "era" && document.xmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:number:1.0")
                {
                    // Same steps for era; the following text goes to eraText.
                    era = new Era();

                    string displayFormat = document.xmlReader.GetAttribute("style", "urn:oasis:names:tc:opendocument:xmlns:number:1.0");
                    string calendar = document.xmlReader.GetAttribute("calendar", "urn:oasis:names:tc:opendocument:xmlns:number:1.0");

                    if (displayFormat != null && displayFormat.Length > 0)
                    {
                        era.DisplayFormat = Util.ConvertStringToDateStyleFormat(displayFormat);
                    }

                    if (calendar != null && calendar.Length > 0)
                    {
                        era.Calendar = calendar;
                    }

                    isText = false;
                    isDay = false;
                    isMonth = false;
                    isYear = false;
                    isEra = true;
                    isDayOfWeek = false;
                    isWeekOfYear = false;
                    isQuarter = false;
                    isHours = false;
                    isAmPm = false;
                    isMinutes = false;
                    isSeconds = false;

                    continue;
                }
                else if (document.xmlReader.IsStartElement() && document.xmlReader.LocalName == "day-of-week" && document.xmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:number:1.0")
                {
                    // DayOfWeek here is not System.DayOfWeek. It is called with Clone and
                    // DisplayFormat, and a type in an enclosing namespace takes precedence over
                    // the one imported by the using System directive.
                    dayOfWeek = new DayOfWeek();

                    string displayFormat = document.xmlReader.GetAttribute("style", "urn:oasis:names:tc:opendocument:xmlns:number:1.0");
                    string calendar = document.xmlReader.GetAttribute("calendar", "urn:oasis:names:tc:opendocument:xmlns:number:1.0");

                    if (displayFormat != null && displayFormat.Length > 0)
                    {
                        dayOfWeek.DisplayFormat = Util.ConvertStringToDateStyleFormat(displayFormat);
                    }

                    if (calendar != null && calendar.Length > 0)
                    {
                        dayOfWeek.Calendar = calendar;
                    }

                    isText = false;
                    isDay = false;
                    isMonth = false;
                    isYear = false;
                    isEra = false;
                    isDayOfWeek = true;
                    isWeekOfYear = false;
                    isQuarter = false;
                    isHours = false;
                    isAmPm = false;
                    isMinutes = false;
                    isSeconds = false;

                    continue;
                }
                else if (document.xmlReader.IsStartElement() && document.xmlReader.LocalName == "week-of-year" && document.xmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:number:1.0")
                {
                    // week-of-year reads only the calendar attribute; there is no style attribute
                    // to convert for this component.
                    weekOfYear = new WeekOfYear();

                    string calendar = document.xmlReader.GetAttribute("calendar", "urn:oasis:names:tc:opendocument:xmlns:number:1.0");

                    if (calendar != null && calendar.Length > 0)
                    {
                        weekOfYear.Calendar = calendar;
                    }

                    isText = false;
                    isDay = false;
                    isMonth = false;
                    isYear = false;
                    isEra = false;
                    isDayOfWeek = false;
                    isWeekOfYear = true;
                    isQuarter = false;
                    isHours = false;
                    isAmPm = false;
                    isMinutes = false;
                    isSeconds = false;

                    continue;
                }
                else if (document.xmlReader.IsStartElement() && document.xmlReader.LocalName == "quarter" && document.xmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:number:1.0")
                {
                    // Quarter reads both style and calendar, like day, and routes the following
                    // text to quarterText.
                    quarter = new Quarter();

                    string displayFormat = document.xmlReader.GetAttribute("style", "urn:oasis:names:tc:opendocument:xmlns:number:1.0");
                    string calendar = document.xmlReader.GetAttribute("calendar", "urn:oasis:names:tc:opendocument:xmlns:number:1.0");

                    if (displayFormat != null && displayFormat.Length > 0)
                    {
                        quarter.DisplayFormat = Util.ConvertStringToDateStyleFormat(displayFormat);
                    }

                    if (calendar != null && calendar.Length > 0)
                    {
                        quarter.Calendar = calendar;
                    }

                    isText = false;
                    isDay = false;
                    isMonth = false;
                    isYear = false;
                    isEra = false;
                    isDayOfWeek = false;
                    isWeekOfYear = false;
                    isQuarter = true;
                    isHours = false;
                    isAmPm = false;
                    isMinutes = false;
                    isSeconds = false;

                    continue;
                }
                else if (document.xmlReader.IsStartElement() && document.xmlReader.LocalName == "hours" && document.xmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:number:1.0")
                {
                    // The time components read only the style attribute; no calendar is taken for
                    // hours, minutes or seconds.
                    hours = new Hours();

                    string displayFormat = document.xmlReader.GetAttribute("style", "urn:oasis:names:tc:opendocument:xmlns:number:1.0");

                    if (displayFormat != null && displayFormat.Length > 0)
                    {
                        hours.DisplayFormat = Util.ConvertStringToDateStyleFormat(displayFormat);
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
                    isAmPm = false;
                    isMinutes = false;
                    isSeconds = false;

                    continue;
                }
                else if (document.xmlReader.IsStartElement() && document.xmlReader.LocalName == "am-pm" && document.xmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:number:1.0")
                {
                    // No attributes are read for am-pm. The component is built with the true
                    // argument, and the following text goes to amPmText.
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
                    isMinutes = false;
                    isSeconds = false;

                    continue;
                }
                else if (document.xmlReader.IsStartElement() && document.xmlReader.LocalName == "minutes" && document.xmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:number:1.0")
                {
                    // Minutes read only style; the following text goes to minutesText.
                    minutes = new Minutes();

                    string displayFormat = document.xmlReader.GetAttribute("style", "urn:oasis:names:tc:opendocument:xmlns:number:1.0");

                    if (displayFormat != null && displayFormat.Length > 0)
                    {
                        minutes.DisplayFormat = Util.ConvertStringToDateStyleFormat(displayFormat);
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
                    isSeconds = false;

                    continue;
                }
                else if (document.xmlReader.IsStartElement() && document.xmlReader.LocalName == "seconds" && document.xmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:number:1.0")
                {
                    // Seconds read only style; the following text goes to secondsText.
                    seconds = new Seconds();

                    string displayFormat = document.xmlReader.GetAttribute("style", "urn:oasis:names:tc:opendocument:xmlns:number:1.0");

                    if (displayFormat != null && displayFormat.Length > 0)
                    {
                        seconds.DisplayFormat = Util.ConvertStringToDateStyleFormat(displayFormat);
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

                    continue;
                }
                else if (document.xmlReader.IsStartElement() && document.xmlReader.LocalName == "text" && document.xmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:number:1.0")
                {
                    // The value is sent to the one field whose flag is set. Because the flags are
                    // exclusive, the order of these tests does not matter, and a second text after
                    // the same component overwrites the first. Example: for number:day, text ".",
                    // number:month, the result is dayText "." with monthText still null.
                    string val = document.ReadElementValue();

                    if (isText)
                    {
                        text = val;
                    }
                    else if (isDay)
                    {
                        dayText = val;
                    }
                    else if (isMonth)
                    {
                        monthText = val;
                    }
                    else if (isYear)
                    {
                        yearText = val;
                    }
                    else if (isEra)
                    {
                        eraText = val;
                    }
                    else if (isDayOfWeek)
                    {
                        dayOfWeekText = val;
                    }
                    else if (isWeekOfYear)
                    {
                        weekOfYearText = val;
                    }
                    else if (isQuarter)
                    {
                        quarterText = val;
                    }
                    else if (isHours)
                    {
                        hoursText = val;
                    }
                    else if (isMinutes)
                    {
                        minutesText = val;
                    }
                    else if (isSeconds)
                    {
                        secondsText = val;
                    }
                    else if (isAmPm)
                    {
                        amPmText = val;
                    }
                }

                // The end test runs after every node that does not take a component branch,
                // including the initial element. It stops on the closing date-style tag, or on a
                // date-style element written as empty, which has no closing tag.
                if (document.xmlReader.LocalName == "date-style" && document.xmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:number:1.0")
                {
                    if (document.xmlReader.NodeType == XmlNodeType.EndElement)
                    {
                        break;
                    }
                    else if (document.xmlReader.IsEmptyElement)
                    {
                        break;
                    }
                }
            }
            while (document.xmlReader.Read());
        }

        /// <summary>
        /// Gets or sets the language.
        /// </summary>
        public string Language
        {
            // Plain accessor with no validation. Any string is stored, and ToString XML-encodes it
            // when writing number:language.
            get
            {
                return language;
            }
            set
            {
                language = value;
            }
        }

        /// <summary>
        /// Gets or sets the country.
        /// </summary>
        public string Country
        {
            get
            {
                return country;
            }
            set
            {
                country = value;
            }
        }

        /// <summary>
        /// Gets or sets the title.
        /// </summary>
        public string Title
        {
            get
            {
                return title;
            }
            set
            {
                title = value;
            }
        }

        /// <summary>
        /// Gets or sets whether this date style is volatile.
        /// </summary>
        public bool IsVolatile
        {
            get
            {
                return isVolatile;
            }
            // Setting false removes style:volatile from the ToString output rather than writing a
            // false value.
            set
            {
                isVolatile = value;
            }
        }

        /// <summary>
        /// Gets or sets the automatic ordering of elements.
        /// </summary>
        public bool AutoOrder
        {
            get
            {
                return autoOrder;
            }
            // Setting false removes number:auto-order from the ToString output.
            set
            {
                autoOrder = value;
            }
        }

        /// <summary>
        /// Gets or sets the format source.
        /// </summary>
        public FormatSource FormatSource
        {
            get
            {
                return formatSource;
            }
            // Setting None suppresses the attribute in ToString.
            set
            {
                formatSource = value;
            }
        }

        /// <summary>
        /// Corresponds to the transliteration-format attribute from the number namespace. Gets or sets how the number is transliterated.
        /// </summary>
        public string TransliterationFormat
        {
            get
            {
                return transliterationFormat;
            }
            set
            {
                transliterationFormat = value;
            }
        }

        /// <summary>
        /// Corresponds to the transliteration-language attribute from the number namespace. Gets or sets the language and country for transliteration.
        /// </summary>
        public string TransliterationLanguage
        {
            get
            {
                return transliterationLanguage;
            }
            set
            {
                transliterationLanguage = value;
            }
        }

        /// <summary>
        /// Corresponds to the transliteration-country attribute from the number namespace. Gets or sets the transliteration country.
        /// </summary>
        public string TransliterationCountry
        {
            get
            {
                return transliterationCountry;
            }
            set
            {
                transliterationCountry = value;
            }
        }

        /// <summary>
        /// Gets or set how the number is transliterated.
        /// </summary>
        public TransliterationStyle TransliterationStyle
        {
            get
            {
                return transliterationStyle;
            }
            set
            {
                transliterationStyle = value;
            }
        }

        /// <summary>
        /// Corresponds to the text-properties element from the style namespace. Gets the text properties.
        /// </summary>
        public TextProperties TextProperties
        {
            // Getter only, so callers edit the returned instance in place. Only Parse and Clone
            // assign a different object.
            get
            {
                return textProperties;
            }
        }

        /// <summary>
        /// Gets or sets the text.
        /// </summary>
        public string Text
        {
            get
            {
                return text;
            }
            set
            {
                text = value;
            }
        }

        /// <summary>
        /// Gets the style mappings.
        /// </summary>
        public IList<StyleMapping> StyleMappings
        {
            // Returns the live list, so adding or removing mappings through it changes what
            // ToString and Clone see.
            get
            {
                return styleMappings;
            }
        }

        /// <summary>
        /// Gets or sets the day.
        /// </summary>
        public Day Day
        {
            // A null Day removes the day element from ToString and also suppresses DayText, even
            // when DayText is still set.
            get
            {
                return day;
            }
            set
            {
                day = value;
            }
        }

        /// <summary>
        /// Gets or sets the month.
        /// </summary>
        public Month Month
        {
            get
            {
                // A null Month likewise drops both the month element and MonthText from the
                // output.
                return month;
            }
            set
            {
                month = value;
            }
        }

        /// <summary>
        /// Gets or sets the year.
        /// </summary>
        public Year Year
        {
            get
            {
                // Same null rule: without a Year, YearText is not written.
                return year;
            }
            set
            {
                year = value;
            }
        }

        /// <summary>
        /// Gets or sets the Era.
        /// </summary>
        public Era Era
        {
            get
            {
                return era;
            }
            set
            {
                era = value;
            }
        }

        /// <summary>
        /// Gets or sets the day of week.
        /// </summary>
        public DayOfWeek DayOfWeek
        {
            get
            {
                return dayOfWeek;
            }
            set
            {
                dayOfWeek = value;
            }
        }

        /// <summary>
        /// Gets or sets the week of year.
        /// </summary>
        public WeekOfYear WeekOfYear
        {
            get
            {
                return weekOfYear;
            }
            set
            {
                weekOfYear = value;
            }
        }

        /// <summary>
        /// Gets or sets the quarter.
        /// </summary>
        public Quarter Quarter
        {
            get
            {
                return quarter;
            }
            set
            {
                quarter = value;
            }
        }

        /// <summary>
        /// Gets or sets the hours.
        /// </summary>
        public Hours Hours
        {
            get
            {
                // A null Hours drops HoursText as well.
                return hours;
            }
            set
            {
                hours = value;
            }
        }

        /// <summary>
        /// Gets or sets the minutes.
        /// </summary>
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

        /// <summary>
        /// Gets or sets the seconds.
        /// </summary>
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

        /// <summary>
        /// Gets or sets the AM/PM element.
        /// </summary>
        public AmPm AmPm
        {
            get
            {
                return amPm;
            }
            // In ToString, amPm is written between hours and minutes, wherever it appeared when
            // parsed.
            set
            {
                amPm = value;
            }
        }

        /// <summary>
        /// Gets or sets the day text.
        /// </summary>
        public string DayText
        {
            get
            {
                // Written only when Day is non-null, directly after the day element.
                return dayText;
            }
            set
            {
                dayText = value;
            }
        }

        /// <summary>
        /// Gets or sets the month text.
        /// </summary>
        public string MonthText
        {
            get
            {
                return monthText;
            }
            set
            {
                monthText = value;
            }
        }

        /// <summary>
        /// Gets or sets the year text.
        /// </summary>
        public string YearText
        {
            get
            {
                return yearText;
            }
            set
            {
                yearText = value;
            }
        }

        /// <summary>
        /// Gets or sets the era text.
        /// </summary>
        public string EraText
        {
            get
            {
                return eraText;
            }
            set
            {
                eraText = value;
            }
        }

        /// <summary>
        /// Gets or sets the day of week text.
        /// </summary>
        public string DayOfWeekText
        {
            get
            {
                return dayOfWeekText;
            }
            set
            {
                dayOfWeekText = value;
            }
        }

        /// <summary>
        /// Gets or sets the week of year text.
        /// </summary>
        public string WeekOfYearText
        {
            get
            {
                return weekOfYearText;
            }
            set
            {
                weekOfYearText = value;
            }
        }

        /// <summary>
        /// Gets or sets the quarter text.
        /// </summary>
        public string QuarterText
        {
            get
            {
                return quarterText;
            }
            set
            {
                quarterText = value;
            }
        }

        /// <summary>
        /// Gets or sets the hours text.
        /// </summary>
        public string HoursText
        {
            get
            {
                return hoursText;
            }
            set
            {
                hoursText = value;
            }
        }

        /// <summary>
        /// Gets or sets the minutes text.
        /// </summary>
        public string MinutesText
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

        /// <summary>
        /// Gets or sets the seconds text.
        /// </summary>
        public string SecondsText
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

        /// <summary>
        /// Gets or sets the AM/PM text.
        /// </summary>
        public string AmPmText
        {
            get
            {
                // Written only when AmPm is non-null, directly after the am-pm element.
                return amPmText;
            }
            set
            {
                amPmText = value;
            }
        }

        /// <summary>
        /// Returns a copy of DateStyle.
        /// </summary>
        /// <returns>A copy of DateStyle.</returns>
        public DateStyle Clone()
        {
            // Starts from the parameterless constructor, so copy.styleMappings is a fresh empty
            // list and copy.textProperties a default instance that is replaced below.
            DateStyle copy = new DateStyle();

            // Components are cloned only when present and stay null on the copy otherwise. Strings
            // and enum values are assigned directly because they are immutable values.
            if (amPm != null)
            {
                copy.amPm = amPm.Clone();
            }

            copy.amPmText = amPmText;
            copy.autoOrder = autoOrder;
            copy.country = country;

            if (day != null)
            {
                copy.day = day.Clone();
            }

            if (dayOfWeek != null)
            {
                copy.dayOfWeek = dayOfWeek.Clone();
            }

            copy.dayOfWeekText = dayOfWeekText;
            copy.dayText = dayText;
            // displayName and name are inherited from Style and are copied too, so the copy keeps
            // the same style name.
            copy.displayName = displayName;

            if (era != null)
            {
                copy.era = era.Clone();
            }

            copy.eraText = eraText;
            copy.formatSource = formatSource;

            if (hours != null)
            {
                copy.hours = hours.Clone();
            }

            copy.hoursText = hoursText;
            copy.isVolatile = isVolatile;
            copy.language = language;

            if (minutes != null)
            {
                copy.minutes = minutes.Clone();
            }

            copy.minutesText = minutesText;

            if (month != null)
            {
                copy.month = month.Clone();
            }

            copy.monthText = monthText;
            copy.name = name;

            if (quarter != null)
            {
                copy.quarter = quarter.Clone();
            }

            copy.quarterText = quarterText;

            if (seconds != null)
            {
                copy.seconds = seconds.Clone();
            }

            copy.secondsText = secondsText;

            // Each mapping is cloned individually, so edits to the copy's mappings do not reach
            // this instance's list.
            for (int i = 0; i < StyleMappings.Count; i++)
            {
                copy.styleMappings.Add(StyleMappings[i].Clone());
            }

            copy.text = text;
            // Cloned without a null check, which relies on textProperties never being null.
            copy.textProperties = textProperties.Clone();
            copy.title = title;
            copy.transliterationCountry = transliterationCountry;
            copy.transliterationFormat = transliterationFormat;
            copy.transliterationLanguage = transliterationLanguage;
            copy.transliterationStyle = transliterationStyle;

            if (weekOfYear != null)
            {
                copy.weekOfYear = weekOfYear.Clone();
            }

            copy.weekOfYearText = weekOfYearText;

            if (year != null)
            {
                copy.year = year.Clone();
            }

            copy.yearText = yearText;

            return copy;
        }

        /// <summary>
        /// Lets code holding a Style reference get a deep copy through the same Clone logic.
        /// </summary>
        internal override Style Copy()
        {
            return Clone();
        }

        /// <summary>
        /// Converts this instianse to it's string representation.
        /// </summary>
        /// <returns>The string representation of current object.</returns>
        public override string ToString()
        {
            // NAME collects the attribute list, and each attribute adds its own trailing space.
            // String values pass through Util.EncodeToXml, and enum values through their Util
            // converters.
            string NAME = "";

            if (name != null)
            {
                NAME = "style:name=\"" + Util.EncodeToXml(name) + "\" ";
            }

            if (displayName != null)
            {
                NAME = NAME + "style:display-name=\"" + Util.EncodeToXml(displayName) + "\" ";
            }
            if (language != null)
            {
                NAME = NAME + "number:language=\"" + Util.EncodeToXml(language) + "\" ";
            }
            if (country != null)
            {
                NAME = NAME + "number:country=\"" + Util.EncodeToXml(country) + "\" ";
            }
            if (title != null)
            {
                NAME = NAME + "number:title=\"" + Util.EncodeToXml(title) + "\" ";
            }
            // Boolean attributes are only ever written as true; a false value leaves them out.
            if (isVolatile)
            {
                NAME = NAME + "style:volatile=\"true\" ";
            }
            if (autoOrder)
            {
                NAME = NAME + "number:auto-order=\"true\" ";
            }
            // Written under the calcext prefix, and only when the value is not None.
            if (formatSource != FormatSource.None)
            {
                NAME = NAME + "calcext:format-source=\"" + Util.ConvertFormatSourceToString(formatSource) + "\" ";
            }
            if (transliterationFormat != null)
            {
                NAME = NAME + "number:transliteration-format=\"" + Util.EncodeToXml(transliterationFormat) + "\" ";
            }
            if (transliterationLanguage != null)
            {
                NAME = NAME + "number:transliteration-language=\"" + Util.EncodeToXml(transliterationLanguage) + "\" ";
            }
            if (transliterationCountry != null)
            {
                NAME = NAME + "number:transliteration-country=\"" + Util.EncodeToXml(transliterationCountry) + "\" ";
            }
            // Written under the style prefix, and only when the value is not None.
            if (transliterationStyle != TransliterationStyle.None)
            {
                NAME = NAME + "style:transliteration-style=\"" + Util.ConvertTransliterationStyleToString(transliterationStyle) + "\" ";
            }

            // The attribute string ends with a space when any attribute is present, for example
            // `<number:date-style style:name="N1" >`.
            string value = "<number:date-style " + NAME + ">";

            // Text properties come first inside the element, and only when their string form is
            // non-empty.
            string textPropertiesString = textProperties.ToString();
            if (!String.IsNullOrEmpty(textPropertiesString))
            {
                value = value + textPropertiesString;
            }

            // The leading text is written before any component, which is where Parse collected it
            // from.
            if (text != null)
            {
                value = value + "<number:text>" + Util.EncodeToXml(text) + "</number:text>";
            }

            // Components are written in a fixed order, each followed by its own text: day, month,
            // year, era, day of week, week of year, quarter, hours, am/pm, minutes, seconds. The
            // order they had when parsed is not kept. Example: parsing year, "-", month, "-", day
            // gives yearText "-" and monthText "-". ToString then writes day, month, "-", year,
            // "-".
            if (day != null)
            {
                value = value + day.ToString();

                if (dayText != null)
                {
                    value = value + "<number:text>" + Util.EncodeToXml(dayText) + "</number:text>";
                }
            }

            if (month != null)
            {
                value = value + month.ToString();

                if (monthText != null)
                {
                    value = value + "<number:text>" + Util.EncodeToXml(monthText) + "</number:text>";
                }
            }

            if (year != null)
            {
                value = value + year.ToString();

                if (yearText != null)
                {
                    value = value + "<number:text>" + Util.EncodeToXml(yearText) + "</number:text>";
                }
            }

            if (era != null)
            {
                value = value + era.ToString();

                if (eraText != null)
                {
                    value = value + "<number:text>" + Util.EncodeToXml(eraText) + "</number:text>";
                }
            }

            if (dayOfWeek != null)
            {
                value = value + dayOfWeek.ToString();

                if (dayOfWeekText != null)
                {
                    value = value + "<number:text>" + Util.EncodeToXml(dayOfWeekText) + "</number:text>";
                }
            }

            if (weekOfYear != null)
            {
                value = value + weekOfYear.ToString();

                if (weekOfYearText != null)
                {
                    value = value + "<number:text>" + Util.EncodeToXml(weekOfYearText) + "</number:text>";
                }
            }

            if (quarter != null)
            {
                value = value + quarter.ToString();

                if (quarterText != null)
                {
                    value = value + "<number:text>" + Util.EncodeToXml(quarterText) + "</number:text>";
                }
            }

            if (hours != null)
            {
                value = value + hours.ToString();

                if (hoursText != null)
                {
                    value = value + "<number:text>" + Util.EncodeToXml(hoursText) + "</number:text>";
                }
            }

            // am-pm sits between hours and minutes in this sequence, so a parsed layout with am-pm
            // after seconds is written in a different place.
            if (amPm != null)
            {
                value = value + amPm.ToString();

                if (amPmText != null)
                {
                    value = value + "<number:text>" + Util.EncodeToXml(amPmText) + "</number:text>";
                }
            }

            if (minutes != null)
            {
                value = value + minutes.ToString();

                if (minutesText != null)
                {
                    value = value + "<number:text>" + Util.EncodeToXml(minutesText) + "</number:text>";
                }
            }

            if (seconds != null)
            {
                value = value + seconds.ToString();

                if (secondsText != null)
                {
                    value = value + "<number:text>" + Util.EncodeToXml(secondsText) + "</number:text>";
                }
            }

            // Mappings are appended after every component, in list order.
            for (int i = 0; i < styleMappings.Count; i++)
            {
                value += styleMappings[i].ToString();
            }

            // The closing tag is always written, so a style with no content still becomes an open
            // and close pair rather than an empty element.
            value += "</number:date-style>";

            return value;
        }
    }
}
