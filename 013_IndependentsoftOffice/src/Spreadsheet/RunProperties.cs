/*
 * Holds the character formatting of a spreadsheet text run (bold, italic, font, size, color,
 * underline and so on), read from an rPr element and written back as XML. The internal constructor
 * hands a reader to Parse, which walks node by node, filling fields, until it reaches the end of
 * rPr. ToString writes the set values in a fixed order, and Clone makes an independent copy. Unset
 * values are marked by null for the on/off flags, -1 for the numbers and None for the enums, so
 * ToString writes only what was read or assigned.
 */
using System;
using System.Globalization;
using System.Xml;

namespace Independentsoft.Office.Spreadsheet
{
	public class RunProperties
    {
        /// <summary>
        /// The nullable flags have three states: null means absent and ToString skips the element,
        /// while true and false are written as, for example, &lt;b/&gt; and &lt;b val="0"/&gt;.
        /// </summary>
        private bool? bold;
        /// <summary>
        /// -1 marks unset. ToString writes charset only when the value is greater than -1, so any
        /// negative value is dropped on output.
        /// </summary>
        private int characterSet = -1;
        private DataBarColor color;
        private bool? condense;
        private bool? extend;
        /// <summary>
        /// -1 marks unset, and as with characterSet only values above -1 are written as family.
        /// </summary>
        private int fontFamily = -1;
        private bool? italic;
        private string font;
        private bool? outline;
        /// <summary>
        /// None marks unset, and ToString then writes no scheme element.
        /// </summary>
        private FontScheme scheme = FontScheme.None;
        private bool? shadow;
        private bool? strikeThrough;
        /// <summary>
        /// -1 marks unset. Because ToString tests size &gt; -1, a size of 0 is still written, as sz
        /// val="0".
        /// </summary>
        private double size = -1;
        private Underline underline;
        /// <summary>
        /// None marks unset, and ToString then writes no vertAlign element.
        /// </summary>
        private RunVerticalAlignment runVerticalAlignment = RunVerticalAlignment.None;

   
        public RunProperties()
		{

		}

        /// <summary>
        /// Parse moves the reader forward, so afterwards reader.Value sits on the closing rPr node,
        /// or on the rPr node itself if it was self-closing.
        /// </summary>
        internal RunProperties(Iso29500ExpressionReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Each pass matches the current node against the known child names in the main namespace
        /// and ignores anything else. It then checks for the end of rPr and otherwise reads one
        /// node. A repeated child overwrites the earlier value.
        /// </summary>
        private void Parse(Iso29500ExpressionReader reader)
        {
            while (true)
            {
                if (reader.Value.IsStartElement() && reader.Value.LocalName == "b" && reader.Value.NamespaceURI == Namespace.Main)
                {
                    // A toggle with no val or an empty val means on, so <b/> sets bold true. Any
                    // other text, such as "0", goes to StringHelper.ParseBoolean.
                    string val = reader.Value.GetAttribute("val");

                    if (val != null && val.Length > 0)
                    {
                        bold = StringHelper.ParseBoolean(val);
                    }
                    else
                    {
                        bold = true;
                    }
                }
                else if (reader.Value.IsStartElement() && reader.Value.LocalName == "charset" && reader.Value.NamespaceURI == Namespace.Main)
                {
                    string val = reader.Value.GetAttribute("val");

                    if (val != null && val.Length > 0)
                    {
                        // Int32.Parse throws on text that is not an integer, and the exception
                        // propagates out of the constructor.
                        characterSet = Int32.Parse(val);
                    }
                }
                else if (reader.Value.IsStartElement() && reader.Value.LocalName == "color" && reader.Value.NamespaceURI == Namespace.Main)
                {
                    // The color element is handed to DataBarColor's reader-taking constructor, and
                    // a later color element replaces the earlier object.
                    color = new DataBarColor(reader);
                }
                else if (reader.Value.IsStartElement() && reader.Value.LocalName == "condense" && reader.Value.NamespaceURI == Namespace.Main)
                {
                    string val = reader.Value.GetAttribute("val");

                    if (val != null && val.Length > 0)
                    {
                        condense = StringHelper.ParseBoolean(val);
                    }
                    else
                    {
                        condense = true;
                    }
                }
                else if (reader.Value.IsStartElement() && reader.Value.LocalName == "extend" && reader.Value.NamespaceURI == Namespace.Main)
                {
                    string val = reader.Value.GetAttribute("val");

                    if (val != null && val.Length > 0)
                    {
                        extend = StringHelper.ParseBoolean(val);
                    }
                    else
                    {
                        extend = true;
                    }
                }
                else if (reader.Value.IsStartElement() && reader.Value.LocalName == "family" && reader.Value.NamespaceURI == Namespace.Main)
                {
                    string val = reader.Value.GetAttribute("val");

                    if (val != null && val.Length > 0)
                    {
                        fontFamily = Int32.Parse(val);
                    }
                }
                else if (reader.Value.IsStartElement() && reader.Value.LocalName == "i" && reader.Value.NamespaceURI == Namespace.Main)
                {
                    string val = reader.Value.GetAttribute("val");

                    if (val != null && val.Length > 0)
                    {
                        italic = StringHelper.ParseBoolean(val);
                    }
                    else
                    {
                        italic = true;
                    }
                }
                else if (reader.Value.IsStartElement() && (reader.Value.LocalName == "rFont" || reader.Value.LocalName == "name") && reader.Value.NamespaceURI == Namespace.Main)
                {
                    // Both rFont and name fill the same font field. Only a null val is rejected,
                    // so an empty val is kept as an empty font name.
                    string val = reader.Value.GetAttribute("val");

                    if (val != null)
                    {
                        font = val;
                    }
                }
                else if (reader.Value.IsStartElement() && reader.Value.LocalName == "outline" && reader.Value.NamespaceURI == Namespace.Main)
                {
                    string val = reader.Value.GetAttribute("val");

                    if (val != null && val.Length > 0)
                    {
                        outline = StringHelper.ParseBoolean(val);
                    }
                    else
                    {
                        outline = true;
                    }
                }
                else if (reader.Value.IsStartElement() && reader.Value.LocalName == "scheme" && reader.Value.NamespaceURI == Namespace.Main)
                {
                    string val = reader.Value.GetAttribute("val");

                    if (val != null && val.Length > 0)
                    {
                        scheme = StringHelper.ParseFontScheme(val);
                    }
                }
                else if (reader.Value.IsStartElement() && reader.Value.LocalName == "shadow" && reader.Value.NamespaceURI == Namespace.Main)
                {
                    string val = reader.Value.GetAttribute("val");

                    if (val != null && val.Length > 0)
                    {
                        shadow = StringHelper.ParseBoolean(val);
                    }
                    else
                    {
                        shadow = true;
                    }
                }
                else if (reader.Value.IsStartElement() && reader.Value.LocalName == "strike" && reader.Value.NamespaceURI == Namespace.Main)
                {
                    string val = reader.Value.GetAttribute("val");

                    if (val != null && val.Length > 0)
                    {
                        strikeThrough = StringHelper.ParseBoolean(val);
                    }
                    else
                    {
                        strikeThrough = true;
                    }
                }
                else if (reader.Value.IsStartElement() && reader.Value.LocalName == "sz" && reader.Value.NamespaceURI == Namespace.Main)
                {
                    string val = reader.Value.GetAttribute("val");

                    if (val != null && val.Length > 0)
                    {
                        // The invariant culture makes "10.5" parse the same under any locale.
                        size = Double.Parse(val, CultureInfo.InvariantCulture);
                    }
                }
                else if (reader.Value.IsStartElement() && reader.Value.LocalName == "u" && reader.Value.NamespaceURI == Namespace.Main)
                {
                    // The u element is passed to Underline's reader-taking constructor, and the
                    // result replaces any earlier underline.
                    underline = new Underline(reader);
                }
                else if (reader.Value.IsStartElement() && reader.Value.LocalName == "vertAlign" && reader.Value.NamespaceURI == Namespace.Main)
                {
                    string val = reader.Value.GetAttribute("val");

                    if (val != null && val.Length > 0)
                    {
                        runVerticalAlignment = StringHelper.ParseRunVerticalAlignment(val);
                    }
                }

                // This test runs after the matching on every node. A self-closing <rPr/> therefore
                // ends the loop on the first pass with nothing set, and an open rPr ends at its
                // EndElement.
                if (reader.Value.LocalName == "rPr" && reader.Value.NamespaceURI == Namespace.Main && (reader.Value.NodeType == XmlNodeType.EndElement || reader.Value.IsEmptyElement))
                {
                    break;
                }

                // The reader advances one node at a time, so elements nested inside a child are
                // also visited and matched by their local name.
                reader.Value.Read();
            }

        }

        /// <summary>
        /// Value fields and the font string are copied directly. Color and underline get their own
        /// clones, so editing them through the copy does not reach this instance.
        /// </summary>
        public RunProperties Clone()
        {
            RunProperties runProperties = new RunProperties();
            runProperties.bold = bold;
         
            if (color != null)
            {
                runProperties.color = color.Clone();
            }
            
            runProperties.condense = condense;
            runProperties.extend = extend;
            runProperties.characterSet = characterSet;
            runProperties.fontFamily = fontFamily;
            runProperties.italic = italic;
            runProperties.font = font;
            runProperties.outline = outline;
            runProperties.scheme = scheme;
            runProperties.shadow = shadow;
            runProperties.strikeThrough = strikeThrough;
            runProperties.size = size;
            // Underline is cloned like color, so changing it through the copy leaves the original
            // as it was.
            runProperties.underline = underline != null ? underline.Clone() : null;
            runProperties.runVerticalAlignment = runVerticalAlignment;

            return runProperties;
        }

        /// <summary>
        /// Elements are written in this order: rFont, charset, family, b, i, strike, outline,
        /// shadow, condense, extend, color, sz, u, vertAlign, scheme. For example, bold true and
        /// size 11 give &lt;rPr&gt;&lt;b/&gt;&lt;sz val="11"/&gt;&lt;/rPr&gt;, and a new instance
        /// gives &lt;rPr&gt;&lt;/rPr&gt;.
        /// </summary>
        public override string ToString()
        {
            string value = "<rPr>";

            // Only the font text is escaped, because the other values are numbers or names
            // produced by StringHelper.
            if (font != null)
            {
                // Reading accepts an rFont or a name element; this always writes rFont.
                value = value + "<rFont val=\"" + NamespaceManager.GetEscapedXml(font) + "\"/>"; ;
            }

            if (characterSet > -1)
            {
                value = value + "<charset val=\"" + characterSet.ToString() + "\"/>";
            }

            if (fontFamily > -1)
            {
                value = value + "<family val=\"" + fontFamily.ToString() + "\"/>";
            }

            if (bold != null)
            {
                // True is written as a bare element, which Parse reads back as true. False needs
                // an explicit val="0".
                value = value + (((bool)bold) ? "<b/>" : "<b val=\"0\"/>");
            }

            if (italic != null)
            {
                value = value + (((bool)italic) ? "<i/>" : "<i val=\"0\"/>");
            }

            if (strikeThrough != null)
            {
                value = value + (((bool)strikeThrough) ? "<strike/>" : "<strike val=\"0\"/>");
            }

            if (outline != null)
            {
                value = value + (((bool)outline) ? "<outline/>" : "<outline val=\"0\"/>");
            }

            if (shadow != null)
            {
                value = value + (((bool)shadow) ? "<shadow/>" : "<shadow val=\"0\"/>");
            }

            if (condense != null)
            {
                // Unlike the other flags, condense and extend are always written with an explicit
                // val of "1" or "0".
                value = value + (((bool)condense) ? "<condense val=\"1\"/>" : "<condense val=\"0\"/>");
            }

            if (extend != null)
            {
                value = value + (((bool)extend) ? "<extend val=\"1\"/>" : "<extend val=\"0\"/>");
            }

            if (color != null)
            {
                value = value + color.ToString();
            }

            if (size > -1)
            {
                // The invariant culture writes 10.5 as "10.5" rather than "10,5".
                value = value + "<sz val=\"" + size.ToString(CultureInfo.InvariantCulture) + "\"/>";
            }

            if (underline != null)
            {
                value = value + underline.ToString();
            }

            if (runVerticalAlignment != Office.Spreadsheet.RunVerticalAlignment.None)
            {
                // The enum value is turned back into attribute text by StringHelper, the
                // counterpart of ParseRunVerticalAlignment in Parse.
                value = value + "<vertAlign val=\"" + StringHelper.GetRunVerticalAlignment(runVerticalAlignment) + "\"/>";
            }

            if (scheme != FontScheme.None)
            {
                value = value + "<scheme val=\"" + StringHelper.GetFontScheme(scheme) + "\"/>";
            }

            value = value + "</rPr>";

            return value;
        }

        /// <summary>
        /// Only reports whether an element name is exactly "rPr", compared case-sensitively. It
        /// builds no object.
        /// </summary>
        internal static bool TryParse(string value)
        {
            if (value == "rPr")
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Reading returns false both when bold is unset and when it is explicitly false. Any
        /// assignment, including false, makes ToString write a b element.
        /// </summary>
        public bool Bold
        {
            get
            {
                return bold ?? false;
            }
            set
            {
                bold = value;
            }
        }

        /// <summary>
        /// Returns -1 when no charset was read or set.
        /// </summary>
        public int CharacterSet
        {
            get
            {
                return characterSet;
            }
            set
            {
                characterSet = value;
            }
        }

        /// <summary>
        /// Null means no color element is written. The object is stored as given, so later changes
        /// to it show up in this instance.
        /// </summary>
        public DataBarColor Color
        {
            get
            {
                return color;
            }
            set
            {
                color = value;
            }
        }

        /// <summary>
        /// As with Bold, reading cannot tell unset from false, and any assignment causes a condense
        /// element to be written.
        /// </summary>
        public bool Condense
        {
            get
            {
                return condense ?? false;
            }
            set
            {
                condense = value;
            }
        }

        /// <summary>
        /// Reading returns false when unset. Any assignment causes an extend element to be written.
        /// </summary>
        public bool Extend
        {
            get
            {
                return extend ?? false;
            }
            set
            {
                extend = value;
            }
        }

        /// <summary>
        /// Returns -1 when no family was read or set.
        /// </summary>
        public int FontFamily
        {
            get
            {
                return fontFamily;
            }
            set
            {
                fontFamily = value;
            }
        }        

        /// <summary>
        /// Reading returns false when unset. Any assignment causes an i element to be written.
        /// </summary>
        public bool Italic
        {
            get
            {
                return italic ?? false;
            }
            set
            {
                italic = value;
            }
        }

        /// <summary>
        /// Null writes no rFont element, while an empty string writes rFont with an empty val.
        /// </summary>
        public string Font
        {
            get
            {
                return font;
            }
            set
            {
                font = value;
            }
        }

        /// <summary>
        /// Reading returns false when unset. Any assignment causes an outline element to be
        /// written.
        /// </summary>
        public bool Outline
        {
            get
            {
                return outline ?? false;
            }
            set
            {
                outline = value;
            }
        }


        /// <summary>
        /// FontScheme.None suppresses the scheme element.
        /// </summary>
        public FontScheme Scheme
        {
            get
            {
                return scheme;
            }
            set
            {
                scheme = value;
            }
        }


        /// <summary>
        /// Reading returns false when unset. Any assignment causes a shadow element to be written.
        /// </summary>
        public bool Shadow
        {
            get
            {
                return shadow ?? false;
            }
            set
            {
                shadow = value;
            }
        }


        /// <summary>
        /// Reading returns false when unset. Any assignment causes a strike element to be written.
        /// </summary>
        public bool StrikeThrough
        {
            get
            {
                return strikeThrough ?? false;
            }
            set
            {
                strikeThrough = value;
            }
        }

        /// <summary>
        /// Returns -1 when no size was read or set, and assigning -1 removes sz from the output.
        /// </summary>
        public double Size
        {
            get
            {
                return size;
            }
            set
            {
                size = value;
            }
        }

        /// <summary>
        /// Null writes no u element. The assigned object is kept by reference, not cloned.
        /// </summary>
        public Underline Underline
        {
            get
            {
                return underline;
            }
            set
            {
                underline = value;
            }
        }

        /// <summary>
        /// RunVerticalAlignment.None suppresses the vertAlign element.
        /// </summary>
        public RunVerticalAlignment RunVerticalAlignment
        {
            get
            {
                return runVerticalAlignment;
            }
            set
            {
                runVerticalAlignment = value;
            }
        }
    }
}
