/*
 * Holds the default character formatting of a DrawingML text run and converts it between the
 * "defRPr" element and objects. The internal constructor hands an XML reader to Parse, which
 * copies the attributes into fields and then walks the child elements, building a child object for
 * each one it recognises. ToString runs the other way: it writes attributes only when they differ
 * from their "unset" marker and appends each child object that is present. Several fields stand
 * for "not given" with a sentinel value (int.MinValue or -1), a null nullable bool, or a separate
 * "Set" flag. The "present" flag and IsEmpty decide whether an empty element is written in full or
 * as a self-closing tag.
 */
using System.Xml;

namespace Independentsoft.Office.Drawing
{
	public class DefaultTextRunProperties
	{
        private PictureFill pictureFill;
        private ExtensionList extensionList;
        private ComplexScriptFont complexScriptFont;
        private EastAsianFont eastAsianFont;
        private EffectDag effectDag;
        private EffectList effectList;
        private GradientFill gradientFill;
        private GroupFill groupFill;
        private HighlightColor highlightColor;
        private LatinFont latinFont;
        private Outline outline;
        private NoFill noFill;
        private PatternFill patternFill;
        private SolidFill solidFill;
        private SymbolFont symbolFont;
        private UnderlineFill underlineFill;
        /// <summary>
        /// True when a "uFillTx" child was read or the flag was set; it is written as an empty
        /// "&lt;a:uFillTx/&gt;" element with no object behind it.
        /// </summary>
        private bool underlineFillPropertiesFollowText;
        private UnderlineStroke underlineStroke;
        /// <summary>
        /// True when a "uLnTx" child was read or the flag was set; like the fill flag above, it is
        /// written as an empty "&lt;a:uLnTx/&gt;" element.
        /// </summary>
        private bool underlineFollowsText;
        private string alternativeLanguage;
        /// <summary>
        /// Null means the "b" attribute was never given, so ToString leaves it out; the Bold getter
        /// still reports false in that case.
        /// </summary>
        private bool? bold;
        /// <summary>
        /// int.MinValue marks the baseline as unset; ToString writes "baseline" only when the value
        /// is greater than int.MinValue, so a real baseline can never be int.MinValue.
        /// </summary>
        private int baseline = int.MinValue;
        private string bookmarkLinkTarget;
        /// <summary>
        /// The enum value alone cannot tell "not given" from an explicit None, so capSet records
        /// whether cap was parsed or assigned; ToString writes "cap" only when capSet is true.
        /// </summary>
        private TextCapsType cap = TextCapsType.None;
        private bool capSet;
        /// <summary>
        /// Starts as true and is written only as dirty="0", so a value of true never shows up in
        /// the output.
        /// </summary>
        private bool dirty = true;
        private bool? spellingError;
        private bool? italic;
        /// <summary>
        /// -1 marks kerning as unset; any value from 0 upward is written, so 0 is a real value that
        /// does appear as kern="0".
        /// </summary>
        private int kerning = -1;
        private bool? kumimoji;
        private string language;
        private bool? noProofing;
        private bool? normalizeHeights;
        /// <summary>
        /// Starts as true and, like dirty, is written only when false, as smtClean="0".
        /// </summary>
        private bool smartTagClean = true;
        /// <summary>
        /// -1 marks the smart tag id as unset; ToString writes "smtId" only for values of 0 or
        /// more.
        /// </summary>
        private int smartTagID = -1;
        /// <summary>
        /// Same int.MinValue sentinel as baseline; a negative spacing such as -50 is still written.
        /// </summary>
        private int spacing = int.MinValue;
        private TextStrikeType strike = TextStrikeType.None;
        private bool strikeSet;
        /// <summary>
        /// Stored in points, while the XML holds hundredths of a point; 0 means unset, and ToString
        /// writes only values from 1 to 4000.
        /// </summary>
        private double fontSize;
        private TextUnderlineType underline = TextUnderlineType.None;
        private bool underlineSet;
        /// <summary>
        /// Set only by Parse, and copied by Clone; it makes an empty parsed element come back out
        /// as "&lt;a:defRPr/&gt;" and not as an open and close tag pair.
        /// </summary>
        private bool present;
        private ClickHyperlink clickHyperlink;
        private MouseOverHyperlink mouseOverHyperlink;
        private bool? rightToLeft;

		/// <summary>
		/// Creates an instance with every field at its unset value, so ToString on it produces
		/// "&lt;a:defRPr&gt;&lt;/a:defRPr&gt;" until something is assigned.
		/// </summary>
		public DefaultTextRunProperties()
		{

		}

        /// <summary>
        /// Expects the reader to be positioned on the "defRPr" start element; Parse reads the
        /// attributes from that node and then moves the reader forward.
        /// </summary>
        internal DefaultTextRunProperties(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Reads the attributes first, while the reader still sits on the "defRPr" element itself,
        /// and only then walks the children. Swapping these steps would make GetAttribute look at a
        /// child node.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            // Name of the closing element that ends the child loop below.
            string elementName = "defRPr";

            // Marks that this instance came from XML, which changes how ToString writes an empty
            // element.
            present = true;

            // Null when the attribute is missing; these three strings are stored as they come, and
            // ToString escapes them again when it writes them.
            alternativeLanguage = reader.XmlReader.GetAttribute("altLang");
            bookmarkLinkTarget = reader.XmlReader.GetAttribute("bmk");
            language = reader.XmlReader.GetAttribute("lang");

            string boldAttribute = reader.XmlReader.GetAttribute("b");
            string baselineAttribute = reader.XmlReader.GetAttribute("baseline");
            string capAttribute = reader.XmlReader.GetAttribute("cap");
            string dirtyAttribute = reader.XmlReader.GetAttribute("dirty");
            string spellingErrorAttribute = reader.XmlReader.GetAttribute("err");
            string italicAttribute = reader.XmlReader.GetAttribute("i");
            string kerningAttribute = reader.XmlReader.GetAttribute("kern");
            string kumimojiAttribute = reader.XmlReader.GetAttribute("kumimoji");
            string noProofAttribute = reader.XmlReader.GetAttribute("noProof");
            string normalizeHeightsAttribute = reader.XmlReader.GetAttribute("normalizeH");
            string smartTagCleanAttribute = reader.XmlReader.GetAttribute("smtClean");
            string smartTagIDAttribute = reader.XmlReader.GetAttribute("smtId");
            string spacingAttribute = reader.XmlReader.GetAttribute("spc");
            string strikeAttribute = reader.XmlReader.GetAttribute("strike");
            string fontSizeAttribute = reader.XmlReader.GetAttribute("sz");
            string underlineAttribute = reader.XmlReader.GetAttribute("u");

            // Each attribute is parsed only when it is present and non-empty, so a missing or
            // blank attribute keeps the field's default or sentinel value from the declarations
            // above.
            if (boldAttribute != null && boldAttribute.Length > 0)
            {
                bold = DrawingEnumUtil.ParseBoolean(boldAttribute);
            }

            // int.Parse throws on non-numeric text or on a value outside the int range, so a
            // malformed "baseline" stops the whole parse with an exception.
            if (baselineAttribute != null && baselineAttribute.Length > 0)
            {
                baseline = int.Parse(baselineAttribute);
            }

            // Setting capSet here means that a parsed cap, even one equal to None, is written back
            // out on serialisation.
            if (capAttribute != null && capAttribute.Length > 0)
            {
                cap = DrawingEnumUtil.ParseTextCapsType(capAttribute);
                capSet = true;
            }

            // An explicit dirty="1" keeps the default of true, and ToString then leaves the
            // attribute out again.
            if (dirtyAttribute != null && dirtyAttribute.Length > 0)
            {
                dirty = DrawingEnumUtil.ParseBoolean(dirtyAttribute);
            }

            if (spellingErrorAttribute != null && spellingErrorAttribute.Length > 0)
            {
                spellingError = DrawingEnumUtil.ParseBoolean(spellingErrorAttribute);
            }

            if (italicAttribute != null && italicAttribute.Length > 0)
            {
                italic = DrawingEnumUtil.ParseBoolean(italicAttribute);
            }

            if (kerningAttribute != null && kerningAttribute.Length > 0)
            {
                kerning = int.Parse(kerningAttribute);
            }

            if (kumimojiAttribute != null && kumimojiAttribute.Length > 0)
            {
                kumimoji = DrawingEnumUtil.ParseBoolean(kumimojiAttribute);
            }

            if (noProofAttribute != null && noProofAttribute.Length > 0)
            {
                noProofing = DrawingEnumUtil.ParseBoolean(noProofAttribute);
            }

            if (normalizeHeightsAttribute != null && normalizeHeightsAttribute.Length > 0)
            {
                normalizeHeights = DrawingEnumUtil.ParseBoolean(normalizeHeightsAttribute);
            }

            // smtClean follows the same pattern as dirty: only a parsed false changes what
            // ToString writes.
            if (smartTagCleanAttribute != null && smartTagCleanAttribute.Length > 0)
            {
                smartTagClean = DrawingEnumUtil.ParseBoolean(smartTagCleanAttribute);
            }

            if (smartTagIDAttribute != null && smartTagIDAttribute.Length > 0)
            {
                smartTagID = int.Parse(smartTagIDAttribute);
            }

            if (spacingAttribute != null && spacingAttribute.Length > 0)
            {
                spacing = int.Parse(spacingAttribute);
            }

            // As with cap, strikeSet records that the attribute was present, so the parsed value
            // survives a round trip.
            if (strikeAttribute != null && strikeAttribute.Length > 0)
            {
                strike = DrawingEnumUtil.ParseTextStrikeType(strikeAttribute);
                strikeSet = true;
            }

            // The attribute must be an integer; text with a decimal point makes int.Parse throw.
            if (fontSizeAttribute != null && fontSizeAttribute.Length > 0)
            {
                fontSize = int.Parse(fontSizeAttribute);
                // fontSize is a double, so this is floating-point division and fractions are kept,
                // for example sz="1850" gives 18.5 points.
                fontSize = fontSize / 100;
            }

            // underlineSet marks the value as explicit, so ToString writes "u" even when the
            // parsed value equals the default None.
            if (underlineAttribute != null && underlineAttribute.Length > 0)
            {
                underline = DrawingEnumUtil.ParseTextUnderlineType(underlineAttribute);
                underlineSet = true;
            }

            // Starts on the "defRPr" node itself and advances one node per pass. On each node it
            // checks for a known child start element in the DrawingML main namespace, then checks
            // whether the element end has been reached. Elements with other names or namespaces
            // are passed over and not stored.
            while (true)
            {
                // IsStartElement is needed because an end tag has the same LocalName; without it
                // the closing "blipFill" tag would build a second object.
                if (reader.XmlReader.LocalName == "blipFill" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    pictureFill = new PictureFill(reader);
                }
                else if (reader.XmlReader.LocalName == "cs" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    complexScriptFont = new ComplexScriptFont(reader);
                }
                else if (reader.XmlReader.LocalName == "ea" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    eastAsianFont = new EastAsianFont(reader);
                }
                else if (reader.XmlReader.LocalName == "effectDag" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    effectDag = new EffectDag(reader);
                }
                else if (reader.XmlReader.LocalName == "effectLst" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    effectList = new EffectList(reader);
                }                    
                else if (reader.XmlReader.LocalName == "gradFill" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    gradientFill = new GradientFill(reader);
                }
                else if (reader.XmlReader.LocalName == "grpFill" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    // A group fill element takes no data from the reader here, so only its
                    // presence is recorded.
                    groupFill = new GroupFill();
                }
                else if (reader.XmlReader.LocalName == "highlight" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    highlightColor = new HighlightColor(reader);
                }
                else if (reader.XmlReader.LocalName == "latin" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    latinFont = new LatinFont(reader);
                }
                else if (reader.XmlReader.LocalName == "ln" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    outline = new Outline(reader);
                }
                else if (reader.XmlReader.LocalName == "noFill" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    // Like the group fill, a noFill child is recorded by presence alone, with no
                    // reader passed to the object.
                    noFill = new NoFill();
                }
                else if (reader.XmlReader.LocalName == "pattFill" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    patternFill = new PatternFill(reader);
                }
                else if (reader.XmlReader.LocalName == "solidFill" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    solidFill = new SolidFill(reader);
                }
                else if (reader.XmlReader.LocalName == "sym" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    symbolFont = new SymbolFont(reader);
                }
                else if (reader.XmlReader.LocalName == "uFill" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    underlineFill = new UnderlineFill(reader);
                }
                else if (reader.XmlReader.LocalName == "uFillTx" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    // Only the presence of "uFillTx" matters, so a flag is set and no object is
                    // built.
                    underlineFillPropertiesFollowText = true;
                }
                else if (reader.XmlReader.LocalName == "uLn" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    underlineStroke = new UnderlineStroke(reader);
                }
                else if (reader.XmlReader.LocalName == "uLnTx" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    // The "uLnTx" child is recorded by presence alone, the same way as "uFillTx".
                    underlineFollowsText = true;
                }
                else if (reader.XmlReader.LocalName == "hlinkClick" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    ClickHyperlink hyperlink = new ClickHyperlink(reader);
                    clickHyperlink = hyperlink;
                }
                else if (reader.XmlReader.LocalName == "rtl" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    // The "rtl" element carries its value in a "val" attribute, not in element
                    // text.
                    string value = reader.XmlReader.GetAttribute("val");

                    // A missing or empty "val" is read as true, so "<a:rtl/>" switches
                    // right-to-left on.
                    if (value == null || value.Length == 0)
                    {
                        rightToLeft = true;
                    }
                    else
                    {
                        rightToLeft = DrawingEnumUtil.ParseBoolean(value);
                    }
                }
                else if (reader.XmlReader.LocalName == "hlinkMouseOver" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    MouseOverHyperlink hyperlink = new MouseOverHyperlink(reader);
                    mouseOverHyperlink = hyperlink;
                }
                else if (reader.XmlReader.LocalName == "extLst" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    extensionList = new ExtensionList(reader);
                }

                // Ends the loop on the closing "defRPr" tag, or at once when the element was
                // written as self-closing. In that case the first pass matches no child and
                // IsEmptyElement is true, so the reader stays on the element.
                if (reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                // Moves to the next node; the child constructors above are handed the same reader,
                // so where the reader sits when control comes back here depends on them.
                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Builds an independent copy: each non-null child object is copied through its own Clone,
        /// and the scalars, strings and nullable bools are assigned directly. The Set flags and
        /// "present" are copied too, so the clone serialises exactly like the source.
        /// </summary>
        public DefaultTextRunProperties Clone()
        {
            DefaultTextRunProperties copy = new DefaultTextRunProperties();

            if (pictureFill != null)
            {
                copy.pictureFill = pictureFill.Clone();
            }

            if (complexScriptFont != null)
            {
                copy.complexScriptFont = complexScriptFont.Clone();
            }

            if (eastAsianFont != null)
            {
                copy.eastAsianFont = eastAsianFont.Clone();
            }

            if (effectDag != null)
            {
                copy.effectDag = effectDag.Clone();
            }

            if (effectList != null)
            {
                copy.effectList = effectList.Clone();
            }

            if (gradientFill != null)
            {
                copy.gradientFill = gradientFill.Clone();
            }

            if (groupFill != null)
            {
                copy.groupFill = groupFill.Clone();
            }

            if (highlightColor != null)
            {
                copy.highlightColor = highlightColor.Clone();
            }

            if (latinFont != null)
            {
                copy.latinFont = latinFont.Clone();
            }

            if (outline != null)
            {
                copy.outline = outline.Clone();
            }

            if (noFill != null)
            {
                copy.noFill = noFill.Clone();
            }

            if (patternFill != null)
            {
                copy.patternFill = patternFill.Clone();
            }

            if (solidFill != null)
            {
                copy.solidFill = solidFill.Clone();
            }

            if (symbolFont != null)
            {
                copy.symbolFont = symbolFont.Clone();
            }

            if (underlineFill != null)
            {
                copy.underlineFill = underlineFill.Clone();
            }

            // The flag is copied even when underlineFill is null, because ToString writes
            // "uFillTx" on the flag alone.
            copy.underlineFillPropertiesFollowText = underlineFillPropertiesFollowText;
            if (underlineStroke != null)
            {
                copy.underlineStroke = underlineStroke.Clone();
            }

            copy.underlineFollowsText = underlineFollowsText;            
            copy.alternativeLanguage = alternativeLanguage;
            copy.bold = bold;
            copy.baseline = baseline;
            copy.bookmarkLinkTarget = bookmarkLinkTarget;
            copy.cap = cap;
            copy.capSet = capSet;
            copy.dirty = dirty;
            copy.spellingError = spellingError;
            copy.italic = italic;
            copy.kerning = kerning;
            copy.kumimoji = kumimoji;
            copy.language = language;
            copy.noProofing = noProofing;
            copy.normalizeHeights = normalizeHeights;
            copy.smartTagClean = smartTagClean;
            copy.smartTagID = smartTagID;
            copy.spacing = spacing;
            copy.strike = strike;
            copy.strikeSet = strikeSet;
            copy.fontSize = fontSize;
            copy.underline = underline;
            copy.underlineSet = underlineSet;
            // Copying "present" keeps the self-closing output of an empty parsed element in the
            // copy as well.
            copy.present = present;

            if (clickHyperlink != null)
            {
                copy.clickHyperlink = clickHyperlink.Clone();
            }

            if (mouseOverHyperlink != null)
            {
                copy.mouseOverHyperlink = mouseOverHyperlink.Clone();
            }

            copy.rightToLeft = rightToLeft;

            if (extensionList != null)
            {
                copy.extensionList = extensionList.Clone();
            }

            return copy;
        }

        /// <summary>
        /// Builds the XML by string concatenation in two passes: first the attribute list, then the
        /// child elements in a fixed order. Every optional value is tested against its unset
        /// marker, so only values that were parsed or assigned appear. Changing the order of the
        /// child blocks changes the element order in the output.
        /// </summary>
        public override string ToString()
        {
            // Each attribute is appended with a leading space so it can follow the element name
            // directly.
            string attributes = "";
            string xmlString = "";

            // Nullable bools are written only when non-null, as "1" or "0"; a value set to false
            // through its property therefore appears as "0" and is not dropped.
            if (kumimoji != null)
            {
                attributes = attributes + " kumimoji=" + "\"" + (kumimoji.Value ? "1" : "0") + "\"";
            }

            if (language != null)
            {
                // Free-text values go through Util.EncodeEscapeCharacters so characters such as
                // quotes cannot break the attribute; numeric values are written as they are.
                attributes = attributes + " lang=" + "\"" + Util.EncodeEscapeCharacters(language) + "\"";
            }

            if (alternativeLanguage != null)
            {
                attributes = attributes + " altLang=" + "\"" + Util.EncodeEscapeCharacters(alternativeLanguage) + "\"";
            }

            // Sizes outside 1 to 4000 points, including the unset 0, produce no "sz" attribute.
            if (fontSize >= 1 && fontSize <= 4000)
            {
                // Converts back to hundredths: 18.5 gives 1850; the cast truncates, so 10.005
                // gives 1000 and not 1001.
                int value = (int)(fontSize * 100);

                attributes = attributes + " sz=" + "\"" + value.ToString() + "\"";
            }

            if (bold != null)
            {
                attributes = attributes + " b=" + "\"" + (bold.Value ? "1" : "0") + "\"";
            }

            if (italic != null)
            {
                attributes = attributes + " i=" + "\"" + (italic.Value ? "1" : "0") + "\"";
            }

            // The Set flags, not the enum values, decide whether these attributes appear, so an
            // underline left at the default None is omitted while one explicitly set to None is
            // written.
            if (underlineSet == true)
            {
                attributes = attributes + " u=" + "\"" + DrawingEnumUtil.ParseTextUnderlineType(underline) + "\"";
            }

            if (strikeSet == true)
            {
                attributes = attributes + " strike=" + "\"" + DrawingEnumUtil.ParseTextStrikeType(strike) + "\"";
            }

            // Uses the -1 sentinel, so kern="0" is written but the default is not.
            if (kerning > -1)
            {
                attributes = attributes + " kern=" + "\"" + kerning.ToString() + "\"";
            }

            if (capSet == true)
            {
                attributes = attributes + " cap=" + "\"" + DrawingEnumUtil.ParseTextCapsType(cap) + "\"";
            }

            // spacing and baseline are written for any value above int.MinValue, including zero
            // and negative numbers.
            if (spacing > int.MinValue)
            {
                attributes = attributes + " spc=" + "\"" + spacing.ToString() + "\"";
            }

            if (normalizeHeights != null)
            {
                attributes = attributes + " normalizeH=" + "\"" + (normalizeHeights.Value ? "1" : "0") + "\"";
            }

            if (baseline > int.MinValue)
            {
                attributes = attributes + " baseline=" + "\"" + baseline.ToString() + "\"";
            }

            if (noProofing != null)
            {
                attributes = attributes + " noProof=" + "\"" + (noProofing.Value ? "1" : "0") + "\"";
            }

            // Only a non-default value is written; dirty defaults to true.
            if (dirty == false)
            {
                attributes = attributes + " dirty=" + "\"" + "0" + "\"";
            }

            if (spellingError != null)
            {
                attributes = attributes + " err=" + "\"" + (spellingError.Value ? "1" : "0") + "\"";
            }

            // Mirrors dirty: smtClean is written only when it is false.
            if (smartTagClean == false)
            {
                attributes = attributes + " smtClean=" + "\"" + "0" + "\"";
            }

            if (smartTagID > -1)
            {
                attributes = attributes + " smtId=" + "\"" + smartTagID.ToString() + "\"";
            }

            if (bookmarkLinkTarget != null)
            {
                attributes = attributes + " bmk=" + "\"" + Util.EncodeEscapeCharacters(bookmarkLinkTarget) + "\"";
            }

            // The start tag is always written in its open form here; the self-closing form is
            // chosen only at the end.
            xmlString = "<a:defRPr" + attributes + ">";

            // The line comes first, then whichever fill objects are set. Each non-null fill is
            // written, so setting two fill properties puts two fill elements in the output.
            if (outline != null)
            {
                xmlString = xmlString + outline.ToString();
            }

            if (noFill != null)
            {
                xmlString = xmlString + noFill.ToString();
            }

            if (solidFill != null)
            {
                xmlString = xmlString + solidFill.ToString();
            }

            if (gradientFill != null)
            {
                xmlString = xmlString + gradientFill.ToString();
            }

            if (pictureFill != null)
            {
                xmlString = xmlString + pictureFill.ToString();
            }

            if (patternFill != null)
            {
                xmlString = xmlString + patternFill.ToString();
            }

            if (groupFill != null)
            {
                xmlString = xmlString + groupFill.ToString();
            }

            if (effectList != null)
            {
                xmlString = xmlString + effectList.ToString();
            }

            if (effectDag != null)
            {
                xmlString = xmlString + effectDag.ToString();
            }

            if (highlightColor != null)
            {
                xmlString = xmlString + highlightColor.ToString();
            }

            // Each flag comes before its matching object: "uLnTx" before "uLn" and "uFillTx"
            // before "uFill".
            if (underlineFollowsText == true)
            {
                xmlString = xmlString + "<a:uLnTx/>";
            }

            if (underlineStroke != null)
            {
                xmlString = xmlString + underlineStroke.ToString();
            }

            if (underlineFillPropertiesFollowText == true)
            {
                xmlString = xmlString + "<a:uFillTx/>";
            }

            if (underlineFill != null)
            {
                xmlString = xmlString + underlineFill.ToString();
            }

            // The four font children follow in the order latin, east Asian, complex script, then
            // symbol.
            if (latinFont != null)
            {
                xmlString = xmlString + latinFont.ToString();
            }

            if (eastAsianFont != null)
            {
                xmlString = xmlString + eastAsianFont.ToString();
            }

            if (complexScriptFont != null)
            {
                xmlString = xmlString + complexScriptFont.ToString();
            }

            if (symbolFont != null)
            {
                xmlString = xmlString + symbolFont.ToString();
            }

            if (clickHyperlink != null)
            {
                xmlString = xmlString + clickHyperlink.ToString();
            }

            if (mouseOverHyperlink != null)
            {
                xmlString = xmlString + mouseOverHyperlink.ToString();
            }

            // rtl is written whenever it was parsed or set, with an explicit "1" or "0", even
            // though Parse accepts an element without "val".
            if (rightToLeft != null)
            {
                xmlString = xmlString + "<a:rtl val=\"" + (rightToLeft.Value ? "1" : "0") + "\"/>";
            }

            if (extensionList != null)
            {
                // The extension list takes the qualified element name as an argument, so the same
                // type can be written under other prefixes.
                xmlString = xmlString + extensionList.ToXml("a:extLst");
            }

            xmlString = xmlString + "</a:defRPr>";

            // An empty element is collapsed to "<a:defRPr/>" only when it came from parsing. An
            // empty instance built in code returns the open and close pair, which is exactly the
            // string IsEmpty matches.
            if (present == true && xmlString == "<a:defRPr></a:defRPr>")
            {
                return "<a:defRPr/>";
            }
            else
            {
                return xmlString;
            }
        }

        /// <summary>
        /// Returns true only for the exact text "&lt;a:defRPr&gt;&lt;/a:defRPr&gt;", which is what
        /// ToString returns for an empty instance that was not parsed. The self-closing form of a
        /// parsed one is not treated as empty, and neither is any text with extra whitespace.
        /// </summary>
        internal static bool IsEmpty(string value)
        {
            if (value == "<a:defRPr></a:defRPr>")
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Replaced as a reference: the setter does not copy, so later changes to the assigned
        /// object show up in this instance's output.
        /// </summary>
        public ClickHyperlink ClickHyperlink
        {
            get
            {
                return clickHyperlink;
            }
            set
            {
                clickHyperlink = value;
            }
        }

        public MouseOverHyperlink MouseOverHyperlink
        {
            get
            {
                return mouseOverHyperlink;
            }
            set
            {
                mouseOverHyperlink = value;
            }
        }

        public ExtensionList ExtensionList
        {
            get
            {
                return extensionList;
            }
            set
            {
                extensionList = value;
            }
        }

        public PictureFill PictureFill
        {
            get
            {
                return pictureFill;
            }
            set
            {
                pictureFill = value;
            }
        }

        public ComplexScriptFont ComplexScriptFont
        {
            get
            {
                return complexScriptFont;
            }
            set
            {
                complexScriptFont = value;
            }
        }

        public EastAsianFont EastAsianFont
        {
            get
            {
                return eastAsianFont;
            }
            set
            {
                eastAsianFont = value;
            }
        }

        public EffectDag EffectDag
        {
            get
            {
                return effectDag;
            }
            set
            {
                effectDag = value;
            }
        }

        public EffectList EffectList
        {
            get
            {
                return effectList;
            }
            set
            {
                effectList = value;
            }
        }

        public GradientFill GradientFill
        {
            get
            {
                return gradientFill;
            }
            set
            {
                gradientFill = value;
            }
        }

        public GroupFill GroupFill
        {
            get
            {
                return groupFill;
            }
            set
            {
                groupFill = value;
            }
        }

        public HighlightColor HighlightColor
        {
            get
            {
                return highlightColor;
            }
            set
            {
                highlightColor = value;
            }
        }

        public LatinFont LatinFont
        {
            get
            {
                return latinFont;
            }
            set
            {
                latinFont = value;
            }
        }

        public Outline Outline
        {
            get
            {
                return outline;
            }
            set
            {
                outline = value;
            }
        }

        public NoFill NoFill
        {
            get
            {
                return noFill;
            }
            set
            {
                noFill = value;
            }
        }

        public PatternFill PatternFill
        {
            get
            {
                return patternFill;
            }
            set
            {
                patternFill = value;
            }
        }

        public SolidFill SolidFill
        {
            get
            {
                return solidFill;
            }
            set
            {
                solidFill = value;
            }
        }

        public SymbolFont SymbolFont
        {
            get
            {
                return symbolFont;
            }
            set
            {
                symbolFont = value;
            }
        }

        public UnderlineFill UnderlineFill
        {
            get
            {
                return underlineFill;
            }
            set
            {
                underlineFill = value;
            }
        }

        /// <summary>
        /// Setting this to true is enough to emit "&lt;a:uFillTx/&gt;"; no UnderlineFill object is
        /// needed.
        /// </summary>
        public bool UnderlineFillPropertiesFollowText
        {
            get
            {
                return underlineFillPropertiesFollowText;
            }
            set
            {
                underlineFillPropertiesFollowText = value;
            }
        }

        public UnderlineStroke UnderlineStroke
        {
            get
            {
                return underlineStroke;
            }
            set
            {
                underlineStroke = value;
            }
        }

        /// <summary>
        /// Setting this to true is enough to emit "&lt;a:uLnTx/&gt;" on its own.
        /// </summary>
        public bool UnderlineFollowsText
        {
            get
            {
                return underlineFollowsText;
            }
            set
            {
                underlineFollowsText = value;
            }
        }

        public string AlternativeLanguage
        {
            get
            {
                return alternativeLanguage;
            }
            set
            {
                alternativeLanguage = value;
            }
        }

        /// <summary>
        /// Returns false both when bold is off and when it was never given. Any assignment,
        /// including false, makes it non-null, so it is written from then on.
        /// </summary>
        public bool Bold
        {
            get
            {
                if (bold == null)
                {
                    return false;
                }

                return (bool)bold;
            }
            set
            {
                bold = value;
            }
        }

        /// <summary>
        /// Returns int.MinValue when unset; assigning int.MinValue makes ToString leave the
        /// attribute out.
        /// </summary>
        public int Baseline
        {
            get
            {
                return baseline;
            }
            set
            {
                baseline = value;
            }
        }

        public string BookmarkLinkTarget
        {
            get
            {
                return bookmarkLinkTarget;
            }
            set
            {
                bookmarkLinkTarget = value;
            }
        }

        /// <summary>
        /// The setter also sets capSet, so once assigned the value is always written; no property
        /// clears the flag again.
        /// </summary>
        public TextCapsType Cap
        {
            get
            {
                return cap;
            }
            set
            {
                cap = value;
                capSet = true;
            }
        }

        /// <summary>
        /// Assigning false adds dirty="0" to the output; true leaves the attribute out.
        /// </summary>
        public bool Dirty
        {
            get
            {
                return dirty;
            }
            set
            {
                dirty = value;
            }
        }

        /// <summary>
        /// Like Bold, the getter cannot tell an unset value from false, while any assignment makes
        /// "err" appear in the output.
        /// </summary>
        public bool SpellingError
        {
            get
            {
                if (spellingError == null)
                {
                    return false;
                }

                return (bool)spellingError;
            }
            set
            {
                spellingError = value;
            }
        }

        public bool Italic
        {
            get
            {
                if (italic == null)
                {
                    return false;
                }

                return (bool)italic;
            }
            set
            {
                italic = value;
            }
        }

        /// <summary>
        /// Returns -1 when unset; assigning any negative value hides the attribute, and 0 or more
        /// is written.
        /// </summary>
        public int Kerning
        {
            get
            {
                return kerning;
            }
            set
            {
                kerning = value;
            }
        }

        /// <summary>
        /// Reports false when "kumimoji" was never given; assigning either value makes it appear in
        /// the output.
        /// </summary>
        public bool Kumimoji
        {
            get
            {
                if (kumimoji == null)
                {
                    return false;
                }

                return (bool)kumimoji;
            }
            set
            {
                kumimoji = value;
            }
        }

        public string Language
        {
            get
            {
                return language;
            }
            set
            {
                language = value;
            }
        }

        public bool NoProofing
        {
            get
            {
                if (noProofing == null)
                {
                    return false;
                }

                return (bool)noProofing;
            }
            set
            {
                noProofing = value;
            }
        }

        public bool NormalizeHeights
        {
            get
            {
                if (normalizeHeights == null)
                {
                    return false;
                }

                return (bool)normalizeHeights;
            }
            set
            {
                normalizeHeights = value;
            }
        }

        /// <summary>
        /// Assigning false adds smtClean="0"; true leaves the attribute out.
        /// </summary>
        public bool SmartTagClean
        {
            get
            {
                return smartTagClean;
            }
            set
            {
                smartTagClean = value;
            }
        }

        /// <summary>
        /// Returns -1 when unset; only values of 0 or more are written.
        /// </summary>
        public int SmartTagID
        {
            get
            {
                return smartTagID;
            }
            set
            {
                smartTagID = value;
            }
        }

        /// <summary>
        /// int.MinValue is the unset marker; every other value, including 0, is written as "spc".
        /// </summary>
        public int Spacing
        {
            get
            {
                return spacing;
            }
            set
            {
                spacing = value;
            }
        }

        public TextStrikeType Strike
        {
            get
            {
                return strike;
            }
            set
            {
                strike = value;
                strikeSet = true;
            }
        }

        /// <summary>
        /// Expressed in points. ToString multiplies by 100 and writes only values from 1 to 4000,
        /// so 0.5 or 5000 are kept in memory but not written.
        /// </summary>
        public double FontSize
        {
            get
            {
                return fontSize;
            }
            set
            {
                fontSize = value;
            }
        }

        /// <summary>
        /// Like Cap and Strike, assigning sets underlineSet, so the "u" attribute is written from
        /// then on, even for None.
        /// </summary>
        public TextUnderlineType Underline
        {
            get
            {
                return underline;
            }
            set
            {
                underline = value;
                underlineSet = true;
            }
        }
	}
}
