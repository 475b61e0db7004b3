/*
 * Holds the run-level font properties of spreadsheet text and moves them between the object and
 * XML. They are filled either through the setters or by the internal constructor, which reads an
 * rPr element from a shared reader. ToString writes them back out as an rPr string. On/off flags
 * are nullable bools, so an absent element differs from an explicit false; numeric fields use -1
 * and enum fields use None to mean "not set", and ToString writes only the fields that differ from
 * these markers. Clone copies every field into a new instance.
 */
using System.Collections.Generic;
using System.Xml;
using System.Globalization;

namespace Independentsoft.Office.Spreadsheet
{
    /// <summary>
    /// Specifies the font properties of a text run.
    /// </summary>
    public class Font
    {
        /// <summary>
        /// Null means no b element was read and Bold was never set; ToString then omits the
        /// element, while the Bold getter reports null as false.
        /// </summary>
        private bool? bold;
        /// <summary>
        /// -1 means unset; ToString writes charset only when the value is above -1, so 0 is still
        /// written.
        /// </summary>
        private int characterSet = -1;
        /// <summary>
        /// Null means no color element is written.
        /// </summary>
        private DataBarColor color;
        private bool? condense;
        private bool? extend;
        private int family = -1;
        private bool? italic;
        private string name;
        private bool? outline;
        /// <summary>
        /// None means unset, and ToString skips the scheme element.
        /// </summary>
        private FontScheme scheme = FontScheme.None;
        private bool? shadow;
        private bool? strikeThrough;
        /// <summary>
        /// -1 means unset; ToString writes sz for any value above -1, so 0 or 11 is written but -1
        /// is not.
        /// </summary>
        private double size = -1;
        /// <summary>
        /// Null means no u element is written.
        /// </summary>
        private Underline underline;
        /// <summary>
        /// None means unset, and ToString skips the vertAlign element.
        /// </summary>
        private RunVerticalAlignment runVerticalAlignment = RunVerticalAlignment.None;

        /// <summary>
        /// Initializes a new instance of the Font class.
        /// </summary>
        public Font()
        {
        }

        /// <summary>
        /// Fills the fields from the reader's current position until the enclosing rPr element
        /// ends.
        /// </summary>
        internal Font(ReadXmlFileHandler reader)
        {
            ParseElement(reader);
        }

        /// <summary>
        /// Reads one node per loop pass until the reader sits on rPr in the SpreadsheetML main
        /// namespace. Only child elements in that namespace with a known name change a field; any
        /// other node is passed over. If the same child appears twice, the later one overwrites the
        /// earlier value.
        /// </summary>
        private void ParseElement(ReadXmlFileHandler reader)
        {
            string startElementLocalName = "rPr";

            // The IsEmptyElement test covers a self-closing <rPr/>, which has no separate end tag;
            // without it the loop would run past the element. If the reader starts on such an
            // element, nothing is parsed.
            while (!(reader.XmlFileReader.LocalName == startElementLocalName && reader.XmlFileReader.NamespaceURI == OpenXmlNamespaces.SpreadsheetmlMain && (reader.XmlFileReader.NodeType == XmlNodeType.EndElement || reader.XmlFileReader.IsEmptyElement)))
            {
                if (reader.XmlFileReader.IsStartElement())
                {
                    if (reader.XmlFileReader.LocalName == "b" && reader.XmlFileReader.NamespaceURI == OpenXmlNamespaces.SpreadsheetmlMain)
                    {
                        // For on/off elements, a missing or empty val means on: <b/> sets bold to
                        // true, while <b val="0"/> is passed to Util.ParseBool.
                        string val = reader.XmlFileReader.GetAttribute("val");

                        if (val != null && val.Length > 0)
                        {
                            bold = Util.ParseBool(val);
                        }
                        else
                        {
                            bold = true;
                        }
                    }
                    else if (reader.XmlFileReader.LocalName == "charset" && reader.XmlFileReader.NamespaceURI == OpenXmlNamespaces.SpreadsheetmlMain)
                    {
                        string val = reader.XmlFileReader.GetAttribute("val");

                        if (val != null && val.Length > 0)
                        {
                            // int.Parse throws on text that is not an integer, which aborts the
                            // whole parse.
                            characterSet = int.Parse(val);
                        }
                    }
                    else if (reader.XmlFileReader.LocalName == "color" && reader.XmlFileReader.NamespaceURI == OpenXmlNamespaces.SpreadsheetmlMain)
                    {
                        // Hands the shared reader to DataBarColor, which reads the color element
                        // itself; the loop's Read then continues from wherever that constructor
                        // left the reader.
                        color = new DataBarColor(reader);
                    }
                    else if (reader.XmlFileReader.LocalName == "condense" && reader.XmlFileReader.NamespaceURI == OpenXmlNamespaces.SpreadsheetmlMain)
                    {
                        string val = reader.XmlFileReader.GetAttribute("val");

                        if (val != null && val.Length > 0)
                        {
                            condense = Util.ParseBool(val);
                        }
                        else
                        {
                            condense = true;
                        }
                    }
                    else if (reader.XmlFileReader.LocalName == "extend" && reader.XmlFileReader.NamespaceURI == OpenXmlNamespaces.SpreadsheetmlMain)
                    {
                        string val = reader.XmlFileReader.GetAttribute("val");

                        if (val != null && val.Length > 0)
                        {
                            extend = Util.ParseBool(val);
                        }
                        else
                        {
                            extend = true;
                        }
                    }
                    else if (reader.XmlFileReader.LocalName == "family" && reader.XmlFileReader.NamespaceURI == OpenXmlNamespaces.SpreadsheetmlMain)
                    {
                        string val = reader.XmlFileReader.GetAttribute("val");

                        if (val != null && val.Length > 0)
                        {
                            family = int.Parse(val);
                        }
                    }
                    else if (reader.XmlFileReader.LocalName == "i" && reader.XmlFileReader.NamespaceURI == OpenXmlNamespaces.SpreadsheetmlMain)
                    {
                        string val = reader.XmlFileReader.GetAttribute("val");

                        if (val != null && val.Length > 0)
                        {
                            italic = Util.ParseBool(val);
                        }
                        else
                        {
                            italic = true;
                        }
                    }
                    else if (reader.XmlFileReader.LocalName == "name" && reader.XmlFileReader.NamespaceURI == OpenXmlNamespaces.SpreadsheetmlMain)
                    {
                        string val = reader.XmlFileReader.GetAttribute("val");

                        // Unlike the other elements, only null is rejected here, so <name val=""/>
                        // stores an empty name, and ToString later writes it back as an empty val.
                        if (val != null)
                        {
                            name = val;
                        }
                    }
                    else if (reader.XmlFileReader.LocalName == "outline" && reader.XmlFileReader.NamespaceURI == OpenXmlNamespaces.SpreadsheetmlMain)
                    {
                        string val = reader.XmlFileReader.GetAttribute("val");

                        if (val != null && val.Length > 0)
                        {
                            outline = Util.ParseBool(val);
                        }
                        else
                        {
                            outline = true;
                        }
                    }
                    else if (reader.XmlFileReader.LocalName == "scheme" && reader.XmlFileReader.NamespaceURI == OpenXmlNamespaces.SpreadsheetmlMain)
                    {
                        string val = reader.XmlFileReader.GetAttribute("val");

                        if (val != null && val.Length > 0)
                        {
                            // Util.ParseFontScheme turns the text into the enum; the stored value
                            // decides whether ToString writes scheme.
                            scheme = Util.ParseFontScheme(val);
                        }
                    }
                    else if (reader.XmlFileReader.LocalName == "shadow" && reader.XmlFileReader.NamespaceURI == OpenXmlNamespaces.SpreadsheetmlMain)
                    {
                        string val = reader.XmlFileReader.GetAttribute("val");

                        if (val != null && val.Length > 0)
                        {
                            shadow = Util.ParseBool(val);
                        }
                        else
                        {
                            shadow = true;
                        }
                    }
                    else if (reader.XmlFileReader.LocalName == "strike" && reader.XmlFileReader.NamespaceURI == OpenXmlNamespaces.SpreadsheetmlMain)
                    {
                        string val = reader.XmlFileReader.GetAttribute("val");

                        if (val != null && val.Length > 0)
                        {
                            strikeThrough = Util.ParseBool(val);
                        }
                        else
                        {
                            strikeThrough = true;
                        }
                    }
                    else if (reader.XmlFileReader.LocalName == "sz" && reader.XmlFileReader.NamespaceURI == OpenXmlNamespaces.SpreadsheetmlMain)
                    {
                        string val = reader.XmlFileReader.GetAttribute("val");

                        if (val != null && val.Length > 0)
                        {
                            // The invariant culture makes "11.5" parse the same on every machine,
                            // matching the invariant formatting in ToString.
                            size = double.Parse(val, CultureInfo.InvariantCulture);
                        }
                    }
                    else if (reader.XmlFileReader.LocalName == "u" && reader.XmlFileReader.NamespaceURI == OpenXmlNamespaces.SpreadsheetmlMain)
                    {
                        // As with color, Underline consumes the u element from the same reader.
                        underline = new Underline(reader);
                    }
                    else if (reader.XmlFileReader.LocalName == "vertAlign" && reader.XmlFileReader.NamespaceURI == OpenXmlNamespaces.SpreadsheetmlMain)
                    {
                        string val = reader.XmlFileReader.GetAttribute("val");

                        if (val != null && val.Length > 0)
                        {
                            // A parsed None would be treated as unset when writing.
                            runVerticalAlignment = Util.ParseRunVerticalAlignment(val);
                        }
                    }
                }

                // Advances exactly one node; the end test runs before the next read, so the reader
                // stops on the closing rPr tag.
                reader.XmlFileReader.Read();
            }
        }

        /// <summary>
        /// Returns a clone of Font instance.
        /// </summary>
        /// <returns>Clone of Font instance.</returns>
        public Font Clone()
        {
            // Color and Underline are deep-copied, so changing either on the clone leaves the
            // source unchanged.
            Font clone = new Font();
            // Nullable flags, numbers and enums are value types, so the clone gets independent
            // copies of them.
            clone.bold = bold;
            clone.characterSet = characterSet;

            if(color != null)
            {
                clone.color = color.Clone();
            }

            clone.condense = condense;
            clone.extend = extend;
            clone.family = family;
            clone.italic = italic;
            // The name string is shared with the source; because strings cannot be changed, the
            // clone's name stays independent.
            clone.name = name;
            clone.outline = outline;
            clone.scheme = scheme;
            clone.shadow = shadow;
            clone.strikeThrough = strikeThrough;
            clone.size = size;
            clone.underline = underline != null ? underline.Clone() : null;
            clone.runVerticalAlignment = runVerticalAlignment;     

            return clone;
        }

        /// <summary>
        /// Returns the XML representation.
        /// </summary>
        /// <returns>XML representation.</returns>
        public override string ToString()
        {
            // Builds the XML by string concatenation in a fixed child order (b, i, u, vertAlign,
            // sz, color, name, family, scheme, charset, strike, outline, shadow, condense,
            // extend), whatever order the input had. For example, Bold=true, Size=11 and
            // Name="Sans" give <rPr><b val="1"/><sz val="11"/><name val="Sans"/></rPr>.
            string xml = "<rPr>";

            if (bold != null)
            {
                // A flag set to false still appears as val="0"; only a null flag is left out.
                xml += "<b val=\"" + (bold.Value ? "1" : "0") + "\"/>";
            }

            if (italic != null)
            {
                xml += "<i val=\"" + (italic.Value ? "1" : "0") + "\"/>";
            }

            if(underline != null)
            {
                // Underline produces its own element text, which is inserted unchanged.
                xml += underline.ToString();
            }

            if(runVerticalAlignment != RunVerticalAlignment.None)
            {
                xml += "<vertAlign val=\"" + Util.ConvertToString(runVerticalAlignment) + "\"/>";
            }

            if (size > -1)
            {
                // Invariant formatting keeps the decimal point as "." (for example, 10.5 becomes
                // "10.5") whatever the current culture.
                xml += "<sz val=\"" + size.ToString(CultureInfo.InvariantCulture) + "\"/>";
            }

            if(color != null)
            {
                // Color supplies its own element markup.
                xml += color.ToString();
            }

            if(name != null)
            {
                // The name goes through Util.ConvertToValidXml before it is placed inside the
                // attribute quotes.
                xml += "<name val=\"" + Util.ConvertToValidXml(name) + "\"/>";
            }

            if (family > -1)
            {
                // Family and charset are written only when above -1, so setting either to a
                // negative value removes its element.
                xml += "<family val=\"" + family.ToString() + "\"/>";
            }

            if (scheme != FontScheme.None)
            {
                xml += "<scheme val=\"" + Util.ConvertToString(scheme) + "\"/>";
            }

            if (characterSet > -1)
            {
                xml += "<charset val=\"" + characterSet.ToString() + "\"/>";
            }

            // The remaining flags follow the same rule: null is left out, true becomes "1" and
            // false becomes "0".
            if (strikeThrough != null)
            {
                xml += "<strike val=\"" + (strikeThrough.Value ? "1" : "0") + "\"/>";
            }

            if (outline != null)
            {
                xml += "<outline val=\"" + (outline.Value ? "1" : "0") + "\"/>";
            }

            if (shadow != null)
            {
                xml += "<shadow val=\"" + (shadow.Value ? "1" : "0") + "\"/>";
            }

            if (condense != null)
            {
                xml += "<condense val=\"" + (condense.Value ? "1" : "0") + "\"/>";
            }

            if (extend != null)
            {
                xml += "<extend val=\"" + (extend.Value ? "1" : "0") + "\"/>";
            }


            // With no fields set, the result is just <rPr></rPr>.
            xml += "</rPr>";

            return xml;
        }

        /// <summary>
        /// Gets or sets a value that specifies whether the text is bold.
        /// </summary>
        public bool Bold
        {
            get
            {
                // GetValueOrDefault turns unset into false, so reading cannot tell unset from
                // false. Any set, even to false, makes the field non-null, so ToString will then
                // write <b val="0"/>. The Condense, Extend, Italic, Outline, Shadow and
                // StrikeThrough properties behave the same way.
                return bold.GetValueOrDefault();
            }
            set
            {
                bold = value;
            }
        }

        /// <summary>
        /// Gets or sets the character set of the font.
        /// </summary>
        public int CharacterSet
        {
            get
            {
                // Returns -1 when no charset was read or set.
                return characterSet;
            }
            set
            {
                characterSet = value;
            }
        }

        /// <summary>
        /// Gets or sets the color of the font.
        /// </summary>
        public DataBarColor Color
        {
            get
            {
                // Returns and stores the object reference itself, so changes made to it through
                // this property affect this font; use Clone for an independent copy.
                return color;
            }
            set
            {
                color = value;
            }
        }

        /// <summary>
        /// Gets or sets a value that specifies whether the text is condensed.
        /// </summary>
        public bool Condense
        {
            get
            {
                // Unset reads as false here, as it does for Bold.
                return condense.GetValueOrDefault();
            }
            set
            {
                condense = value;
            }
        }

        /// <summary>
        /// Gets or sets a value that specifies whether the text is extended.
        /// </summary>
        public bool Extend
        {
            get
            {
                return extend.GetValueOrDefault();
            }
            set
            {
                extend = value;
            }
        }

        /// <summary>
        /// Gets or sets the font family.
        /// </summary>
        public int Family
        {
            get
            {
                // Returns -1 when no family was read or set.
                return family;
            }
            set
            {
                family = value;
            }
        }

        /// <summary>
        /// Gets or sets a value that specifies whether the text is italic.
        /// </summary>
        public bool Italic
        {
            get
            {
                return italic.GetValueOrDefault();
            }
            set
            {
                italic = value;
            }
        }

        /// <summary>
        /// Gets or sets the name of the font.
        /// </summary>
        public string Name
        {
            get
            {
                // Null means no name element is written; an empty string is still written.
                return name;
            }
            set
            {
                name = value;
            }
        }

        /// <summary>
        /// Gets or sets a value that specifies whether the text is outlined.
        /// </summary>
        public bool Outline
        {
            get
            {
                return outline.GetValueOrDefault();
            }
            set
            {
                outline = value;
            }
        }

        /// <summary>
        /// Gets or sets the font scheme.
        /// </summary>
        public FontScheme Scheme
        {
            get
            {
                // None means the scheme element is left out.
                return scheme;
            }
            set
            {
                scheme = value;
            }
        }

        /// <summary>
        /// Gets or sets a value that specifies whether the text is shadowed.
        /// </summary>
        public bool Shadow
        {
            get
            {
                return shadow.GetValueOrDefault();
            }
            set
            {
                shadow = value;
            }
        }

        /// <summary>
        /// Gets or sets a value that specifies whether the text is struck through.
        /// </summary>
        public bool StrikeThrough
        {
            get
            {
                return strikeThrough.GetValueOrDefault();
            }
            set
            {
                strikeThrough = value;
            }
        }

        /// <summary>
        /// Gets or sets the size of the font.
        /// </summary>
        public double Size
        {
            get
            {
                // Returns -1 when no sz was read or set; a caller can set -1 to remove the sz
                // element.
                return size;
            }
            set
            {
                size = value;
            }
        }

        /// <summary>
        /// Gets or sets the underline of the text.
        /// </summary>
        public Underline Underline
        {
            get
            {
                // Returned and stored by reference, as with Color.
                return underline;
            }
            set
            {
                underline = value;
            }
        }

        /// <summary>
        /// Gets or sets the vertical alignment of the run.
        /// </summary>
        public RunVerticalAlignment RunVerticalAlignment
        {
            get
            {
                // Setting None removes the vertAlign element from the output.
                return runVerticalAlignment;
            }
            set
            {
                runVerticalAlignment = value;
            }
        }
    }
}
