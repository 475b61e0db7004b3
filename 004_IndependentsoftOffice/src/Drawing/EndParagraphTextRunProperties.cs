/*
 * Holds the run properties of a DrawingML end-of-paragraph mark (the endParaRPr element): it reads
 * them from XML, copies them, and writes them back as markup. The internal constructor hands the
 * reader to Parse. Parse first reads every attribute of the start element, then walks the child
 * nodes until the matching end tag, building one object or flag per known child. Absent scalar
 * values are held as sentinels (null, -1, int.MinValue, 0 or a false "set" flag), and ToString
 * writes only values that differ from their sentinel. Clone copies every field and calls Clone on
 * each non-null child object, and the present flag decides whether an element with no content is
 * written self-closed.
 */
using System.Xml;

namespace Independentsoft.Office.Drawing
{
    /// <summary>
    /// Specifies the last run's set of run properties applied to the paragraph mark.
    /// </summary>
    public class EndParagraphTextRunProperties
    {
        /// <summary>
        /// Child element objects. Null means the child was not in the markup or was never assigned.
        /// Parse leaves a field null when its child is missing, and ToString skips every null
        /// child.
        /// </summary>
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
        /// Set true only when an empty uFillTx child is met. ToString then writes it back as a bare
        /// &lt;a:uFillTx/&gt;.
        /// </summary>
        private bool underlineFillPropertiesFollowText;
        private UnderlineStroke underlineStroke;
        /// <summary>
        /// Set true only when a uLnTx child is met. ToString writes it back as a bare
        /// &lt;a:uLnTx/&gt; element.
        /// </summary>
        private bool underlineFollowsText;
        /// <summary>
        /// Null means the altLang attribute was absent. A non-null value, even an empty one, is
        /// written back escaped.
        /// </summary>
        private string alternativeLanguage;
        /// <summary>
        /// The nullable booleans keep "attribute absent" (null) apart from an explicit false.
        /// ToString writes "1" or "0" only when the value is non-null, while the public getters
        /// turn null into false.
        /// </summary>
        private bool? bold;
        /// <summary>
        /// int.MinValue marks an absent baseline attribute. ToString writes the value only when it
        /// is greater than int.MinValue, so any real offset, including 0 or a negative one, is
        /// kept.
        /// </summary>
        private int baseline = int.MinValue;
        private string bookmarkLinkTarget;
        private TextCapsType cap = TextCapsType.None;
        /// <summary>
        /// The capSet, strikeSet and underlineSet flags record that the attribute came from the
        /// markup, because the enum default None cannot tell "absent" from an explicit value. The
        /// Cap, Strike and Underline setters also set these flags, so a value assigned through the
        /// property is written by ToString.
        /// </summary>
        private bool capSet;
        /// <summary>
        /// Defaults to true, and ToString writes only dirty="0". An explicit dirty="1" therefore
        /// reads back the same as no attribute and is not written again.
        /// </summary>
        private bool dirty = true;
        private bool? spellingError;
        private bool? italic;
        /// <summary>
        /// -1 marks an absent kern attribute. ToString writes any value above -1, so a kerning of 0
        /// is still written.
        /// </summary>
        private int kerning = -1;
        private bool? kumimoji;
        private string language;
        private bool? noProofing;
        private bool? normalizeHeights;
        /// <summary>
        /// Defaults to true, and ToString writes only smtClean="0". An explicit true is dropped on
        /// output.
        /// </summary>
        private bool smartTagClean = true;
        /// <summary>
        /// -1 marks an absent smtId attribute. Values from 0 upward are written back.
        /// </summary>
        private int smartTagID = -1;
        /// <summary>
        /// int.MinValue marks an absent spc attribute. Negative spacings other than int.MinValue
        /// are still written.
        /// </summary>
        private int spacing = int.MinValue;
        private TextStrikeType strike = TextStrikeType.None;
        private bool strikeSet;
        /// <summary>
        /// Font size in points. 0 means unset, and ToString writes it only between 1 and 4000
        /// points.
        /// </summary>
        private double fontSize = 0;
        private TextUnderlineType underline = TextUnderlineType.None;
        private bool underlineSet;
        /// <summary>
        /// Set true only by Parse, and copied by Clone. When the element has nothing inside it,
        /// this flag makes ToString return a self-closing tag instead of an empty open/close pair.
        /// </summary>
        private bool present;

        private ClickHyperlink clickHyperlink;
        private MouseOverHyperlink mouseOverHyperlink;
        /// <summary>
        /// Taken from the rtl child element's val attribute, not from an attribute of this element.
        /// Null means no rtl child.
        /// </summary>
        private bool? rightToLeft;

        /// <summary>
        /// Initializes a new instance of the EndParagraphTextRunProperties class.
        /// </summary>
        public EndParagraphTextRunProperties()
        {
        }

        /// <summary>
        /// Expects the reader to sit on the endParaRPr start element, because Parse reads the
        /// attributes from the current node before it moves on.
        /// </summary>
        internal EndParagraphTextRunProperties(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Reads all attributes, then walks the children. The attributes must be read before the
        /// first Read call, because after that GetAttribute would look at a different node.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            string endTag = "endParaRPr";

            // Marks the instance as read from markup, which ToString uses to choose the
            // self-closing form for an element with no content.
            present = true;
            // These three strings are stored as returned, so they stay null when the attribute is
            // missing.
            alternativeLanguage = reader.XmlReader.GetAttribute("altLang");
            bookmarkLinkTarget = reader.XmlReader.GetAttribute("bmk");
            language = reader.XmlReader.GetAttribute("lang");

            // Each raw attribute is read into a local of the same name as its field. That is why
            // the assignments below use this. to reach the fields.
            string bold = reader.XmlReader.GetAttribute("b");
            string baseline = reader.XmlReader.GetAttribute("baseline");
            string cap = reader.XmlReader.GetAttribute("cap");
            string dirty = reader.XmlReader.GetAttribute("dirty");
            string spellingError = reader.XmlReader.GetAttribute("err");
            string italic = reader.XmlReader.GetAttribute("i");
            string kerning = reader.XmlReader.GetAttribute("kern");
            string kumimoji = reader.XmlReader.GetAttribute("kumimoji");
            string proofing = reader.XmlReader.GetAttribute("noProof");
            string normalizeHeights = reader.XmlReader.GetAttribute("normalizeH");
            string smartTagClean = reader.XmlReader.GetAttribute("smtClean");
            string smartTagID = reader.XmlReader.GetAttribute("smtId");
            string spacing = reader.XmlReader.GetAttribute("spc");
            string strike = reader.XmlReader.GetAttribute("strike");
            string size = reader.XmlReader.GetAttribute("sz");
            string underline = reader.XmlReader.GetAttribute("u");

            // Each attribute is applied only when present and non-empty. A missing or empty
            // attribute leaves the field at its sentinel or default.
            if (bold != null && bold.Length > 0)
            {
                this.bold = DrawingEnumUtil.ParseBoolean(bold);
            }

            if (baseline != null && baseline.Length > 0)
            {
                // int.Parse throws on text that is not an integer or is outside the int range, so
                // malformed numeric attributes stop the whole parse.
                this.baseline = int.Parse(baseline);
            }

            if (cap != null && cap.Length > 0)
            {
                // The "set" flag goes with the parsed value so that ToString writes cap back even
                // when it parsed to None.
                this.cap = DrawingEnumUtil.ParseTextCapsType(cap);
                this.capSet = true;
            }

            if (dirty != null && dirty.Length > 0)
            {
                // Only a parsed false changes the output, since ToString writes dirty only when it
                // is false.
                this.dirty = DrawingEnumUtil.ParseBoolean(dirty);
            }

            if (spellingError != null && spellingError.Length > 0)
            {
                this.spellingError = DrawingEnumUtil.ParseBoolean(spellingError);
            }

            if (italic != null && italic.Length > 0)
            {
                this.italic = DrawingEnumUtil.ParseBoolean(italic);
            }

            if (kerning != null && kerning.Length > 0)
            {
                this.kerning = int.Parse(kerning);
            }

            if (kumimoji != null && kumimoji.Length > 0)
            {
                this.kumimoji = DrawingEnumUtil.ParseBoolean(kumimoji);
            }

            if (proofing != null && proofing.Length > 0)
            {
                this.noProofing = DrawingEnumUtil.ParseBoolean(proofing);
            }

            if (normalizeHeights != null && normalizeHeights.Length > 0)
            {
                this.normalizeHeights = DrawingEnumUtil.ParseBoolean(normalizeHeights);
            }

            if (smartTagClean != null && smartTagClean.Length > 0)
            {
                // A parsed true leaves the default unchanged. Only false is written back by
                // ToString.
                this.smartTagClean = DrawingEnumUtil.ParseBoolean(smartTagClean);
            }

            if (smartTagID != null && smartTagID.Length > 0)
            {
                this.smartTagID = int.Parse(smartTagID);
            }

            if (spacing != null && spacing.Length > 0)
            {
                this.spacing = int.Parse(spacing);
            }

            if (strike != null && strike.Length > 0)
            {
                // As with cap, the flag records that strike came from the markup, so ToString
                // writes it back even if it equals the default None.
                this.strike = DrawingEnumUtil.ParseTextStrikeType(strike);
                this.strikeSet = true;
            }

            if (size != null && size.Length > 0)
            {
                // sz is stored in hundredths of a point. For example "1800" gives 1800 / 100 =
                // 18.0 points. Because int.Parse is used, a value such as "1800.5" throws.
                this.fontSize = int.Parse(size);

                this.fontSize = this.fontSize / 100d;
            }

            if (underline != null && underline.Length > 0)
            {
                // Marks underline as given, so that ToString writes u back even if it parsed to
                // None.
                this.underline = DrawingEnumUtil.ParseTextUnderlineType(underline);
                this.underlineSet = true;
            }

            // Each pass checks the current node against every known child start element, then
            // checks for this element's end, then advances. On the first pass the reader is still
            // on endParaRPr itself, so no child matches. If that tag is empty, the loop ends at
            // once.
            while (true)
            {
                // Every child test requires the DrawingML main namespace and a start element, so
                // same-named elements from other namespaces, and unknown children, are stepped
                // over by the Read at the bottom.
                if (reader.XmlReader.LocalName == "blipFill" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    // Each child constructor gets the reader positioned on its own start element.
                    // A repeated child of the same kind replaces the earlier object.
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
                    // grpFill and noFill are created without the reader, so only the child's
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
                    // uFillTx carries no data here, so only its presence is kept.
                    underlineFillPropertiesFollowText = true;
                }
                else if (reader.XmlReader.LocalName == "uLn" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    underlineStroke = new UnderlineStroke(reader);
                }
                else if (reader.XmlReader.LocalName == "uLnTx" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    underlineFollowsText = true;
                }
                else if (reader.XmlReader.LocalName == "hlinkClick" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    clickHyperlink = new ClickHyperlink(reader);
                }
                else if (reader.XmlReader.LocalName == "rtl" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    // The rtl child's val decides the flag. A missing or empty val counts as true,
                    // so <a:rtl/> gives true, while val="0" gives whatever ParseBoolean returns
                    // for "0".
                    string rightToLeftValue = reader.XmlReader.GetAttribute("val");

                    this.rightToLeft = rightToLeftValue == null || rightToLeftValue.Length == 0 || DrawingEnumUtil.ParseBoolean(rightToLeftValue);
                }
                else if (reader.XmlReader.LocalName == "hlinkMouseOver" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    mouseOverHyperlink = new MouseOverHyperlink(reader);
                }
                else if (reader.XmlReader.LocalName == "extLst" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    extensionList = new ExtensionList(reader);
                }

                // The loop ends on this element's end tag, or right away when the start tag itself
                // is empty. This check runs after the child tests in the same pass, so it sees the
                // node the reader is on after any child constructor has run.
                if (reader.XmlReader.LocalName == endTag && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                // Moves to the next node. Children that are not recognised, and their content, are
                // passed over one node at a time.
                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Clones this instance.
        /// </summary>
        public EndParagraphTextRunProperties Clone()
        {
            // Built with the public constructor, so every field starts at its default and is then
            // overwritten. present is copied below, so a clone of a parsed instance keeps the
            // self-closing behaviour.
            EndParagraphTextRunProperties value = new EndParagraphTextRunProperties();

            if(pictureFill != null)
            {
                // Every child object is copied through its own Clone. A null child stays null in
                // the copy.
                value.pictureFill = pictureFill.Clone();
            }

            if(complexScriptFont != null)
            {
                value.complexScriptFont = complexScriptFont.Clone();
            }

            if(eastAsianFont != null)
            {
                value.eastAsianFont = eastAsianFont.Clone();
            }

            if(effectDag != null)
            {
                value.effectDag = effectDag.Clone();
            }

            if(effectList != null)
            {
                value.effectList = effectList.Clone();
            }

            if(gradientFill != null)
            {
                value.gradientFill = gradientFill.Clone();
            }

            if(groupFill != null)
            {
                value.groupFill = groupFill.Clone();
            }

            if (highlightColor != null)
            {
                value.highlightColor = highlightColor.Clone();
            }

            if (latinFont != null)
            {
                value.latinFont = latinFont.Clone();
            }

            if (outline != null)
            {
                value.outline = outline.Clone();
            }

            if (noFill != null)
            {
                value.noFill = noFill.Clone();
            }

            if (patternFill != null)
            {
                value.patternFill = patternFill.Clone();
            }

            if (solidFill != null)
            {
                value.solidFill = solidFill.Clone();
            }

            if (symbolFont != null)
            {
                value.symbolFont = symbolFont.Clone();
            }

            if (underlineFill != null)
            {
                value.underlineFill = underlineFill.Clone();
            }

            // Flags, strings, nullables, sentinels and the "set" flags are copied as values, so
            // the copy writes exactly the same attributes as the source.
            value.underlineFillPropertiesFollowText = underlineFillPropertiesFollowText;

            if (underlineStroke != null)
            {
                value.underlineStroke = underlineStroke.Clone();
            }

            value.underlineFollowsText = underlineFollowsText;
            value.alternativeLanguage = alternativeLanguage;
            value.bold = bold;
            value.baseline = baseline;
            value.bookmarkLinkTarget = bookmarkLinkTarget;
            value.cap = cap;
            value.capSet = capSet;
            value.dirty = dirty;
            value.spellingError = spellingError;
            value.italic = italic;
            value.kerning = kerning;
            value.kumimoji = kumimoji;
            value.language = language;
            value.noProofing = noProofing;
            value.normalizeHeights = normalizeHeights;
            value.smartTagClean = smartTagClean;
            value.smartTagID = smartTagID;
            value.spacing = spacing;
            value.strike = strike;
            value.strikeSet = strikeSet;
            value.fontSize = fontSize;
            value.underline = underline;
            value.underlineSet = underlineSet;
            // Copying present keeps ToString output the same for the clone and the original when
            // both have no content.
            value.present = present;

            if (clickHyperlink != null)
            {
                value.clickHyperlink = clickHyperlink.Clone();
            }

            if (mouseOverHyperlink != null)
            {
                value.mouseOverHyperlink = mouseOverHyperlink.Clone();
            }

            value.rightToLeft = rightToLeft;

            if (extensionList != null)
            {
                value.extensionList = extensionList.Clone();
            }

            return value;
        }

        /// <summary>
        /// Returns drawingML content as string.
        /// </summary>
        public override string ToString()
        {
            // Collects the attribute text for the start tag in a fixed order, independent of the
            // order the attributes had in the source markup.
            string startTag = "";

            if (kumimoji != null)
            {
                // Nullable booleans are written as "1" or "0", and only when they are non-null.
                startTag += " kumimoji=\"" + ((bool)kumimoji ? "1" : "0") + "\"";
            }

            if (language != null)
            {
                // String attributes pass through Util.EncodeEscapeCharacters before being quoted.
                startTag += " lang=\"" + Util.EncodeEscapeCharacters(language) + "\"";
            }

            if (alternativeLanguage != null)
            {
                startTag += " altLang=\"" + Util.EncodeEscapeCharacters(alternativeLanguage) + "\"";
            }

            // Points are turned back into hundredths and truncated. For example, 10.5 gives 1050,
            // and 12.345 gives 1234. A size below 1 point, including the unset 0, or above 4000
            // points is not written.
            if (fontSize >= 1 && fontSize <= 4000)
            {
                int fontHeightValue = (int)(fontSize * 100d);
                startTag += " sz=\"" + fontHeightValue.ToString() + "\"";
            }

            if (bold != null)
            {
                startTag += " b=\"" + ((bool)bold ? "1" : "0") + "\"";
            }

            if (italic != null)
            {
                startTag += " i=\"" + ((bool)italic ? "1" : "0") + "\"";
            }

            if (underlineSet)
            {
                // Written only when underline came from the markup or the Underline setter. The
                // enum-taking overload of the helper turns the value back into its attribute text.
                startTag += " u=\"" + DrawingEnumUtil.ParseTextUnderlineType(underline) + "\"";
            }

            if (strikeSet)
            {
                startTag += " strike=\"" + DrawingEnumUtil.ParseTextStrikeType(strike) + "\"";
            }

            // Written for 0 and above. The -1 sentinel and any other negative value are left out.
            if (kerning > -1)
            {
                startTag += " kern=\"" + kerning.ToString() + "\"";
            }

            if (capSet)
            {
                startTag += " cap=\"" + DrawingEnumUtil.ParseTextCapsType(cap) + "\"";
            }

            // Any spacing other than int.MinValue is written, negative values included.
            if (spacing > int.MinValue)
            {
                startTag += " spc=\"" + spacing.ToString() + "\"";
            }

            if (normalizeHeights != null)
            {
                startTag += " normalizeH=\"" + ((bool)normalizeHeights ? "1" : "0") + "\"";
            }

            if (baseline > int.MinValue)
            {
                startTag += " baseline=\"" + baseline.ToString() + "\"";
            }

            if (noProofing != null)
            {
                startTag += " noProof=\"" + ((bool)noProofing ? "1" : "0") + "\"";
            }

            // The default true is never written, so only an explicit false is written.
            if (!dirty)
            {
                startTag += " dirty=\"0\"";
            }

            if (spellingError != null)
            {
                startTag += " err=\"" + ((bool)spellingError ? "1" : "0") + "\"";
            }

            if (!smartTagClean)
            {
                startTag += " smtClean=\"0\"";
            }

            // Written for 0 and above. The -1 sentinel is left out.
            if (smartTagID > -1)
            {
                startTag += " smtId=\"" + smartTagID.ToString() + "\"";
            }

            if (bookmarkLinkTarget != null)
            {
                startTag += " bmk=\"" + Util.EncodeEscapeCharacters(bookmarkLinkTarget) + "\"";
            }

            // The start tag is always closed with ">" so that child markup can be added after it.
            // The choice of a self-closing tag is made only once the whole string is built.
            string endParagraphTextRunPropertiesTag = "<a:endParaRPr" + startTag + ">";

            // Children are added in this fixed order, not in the order Parse met them. Each one
            // appears only when its field is non-null or its flag is true.
            if (outline != null)
            {
                endParagraphTextRunPropertiesTag += outline.ToString();
            }

            if (noFill != null)
            {
                endParagraphTextRunPropertiesTag += noFill.ToString();
            }

            if (solidFill != null)
            {
                endParagraphTextRunPropertiesTag += solidFill.ToString();
            }

            if (gradientFill != null)
            {
                endParagraphTextRunPropertiesTag += gradientFill.ToString();
            }

            if (pictureFill != null)
            {
                endParagraphTextRunPropertiesTag += pictureFill.ToString();
            }

            if (patternFill != null)
            {
                endParagraphTextRunPropertiesTag += patternFill.ToString();
            }

            if (groupFill != null)
            {
                endParagraphTextRunPropertiesTag += groupFill.ToString();
            }

            if (effectList != null)
            {
                endParagraphTextRunPropertiesTag += effectList.ToString();
            }

            if (effectDag != null)
            {
                endParagraphTextRunPropertiesTag += effectDag.ToString();
            }

            if (highlightColor != null)
            {
                endParagraphTextRunPropertiesTag += highlightColor.ToString();
            }

            // The uLnTx and uFillTx flags are written as bare elements, each placed before the
            // matching underline stroke or fill object.
            if (underlineFollowsText)
            {
                endParagraphTextRunPropertiesTag += "<a:uLnTx/>";
            }

            if (underlineStroke != null)
            {
                endParagraphTextRunPropertiesTag += underlineStroke.ToString();
            }

            if (underlineFillPropertiesFollowText)
            {
                endParagraphTextRunPropertiesTag += "<a:uFillTx/>";
            }

            if (underlineFill != null)
            {
                endParagraphTextRunPropertiesTag += underlineFill.ToString();
            }

            if (latinFont != null)
            {
                endParagraphTextRunPropertiesTag += latinFont.ToString();
            }

            if (eastAsianFont != null)
            {
                endParagraphTextRunPropertiesTag += eastAsianFont.ToString();
            }

            if (complexScriptFont != null)
            {
                endParagraphTextRunPropertiesTag += complexScriptFont.ToString();
            }

            if (symbolFont != null)
            {
                endParagraphTextRunPropertiesTag += symbolFont.ToString();
            }

            if (clickHyperlink != null)
            {
                endParagraphTextRunPropertiesTag += clickHyperlink.ToString();
            }

            if (mouseOverHyperlink != null)
            {
                endParagraphTextRunPropertiesTag += mouseOverHyperlink.ToString();
            }

            if (rightToLeft != null)
            {
                // rightToLeft is written as a child element with an explicit val, so a parsed
                // <a:rtl/> comes back as <a:rtl val="1"/>.
                endParagraphTextRunPropertiesTag += "<a:rtl val=\"" + ((bool)rightToLeft ? "1" : "0") + "\"/>";
            }

            if (extensionList != null)
            {
                // The extension list is given the prefixed element name so that it writes itself
                // as a:extLst.
                endParagraphTextRunPropertiesTag += extensionList.ToXml("a:extLst");
            }

            endParagraphTextRunPropertiesTag += "</a:endParaRPr>";

            // If nothing was added between the tags, a parsed instance returns the self-closing
            // form. For example, a parsed bare <a:endParaRPr/> comes back unchanged, while a new
            // default instance returns "<a:endParaRPr></a:endParaRPr>".
            if (present && endParagraphTextRunPropertiesTag == "<a:endParaRPr></a:endParaRPr>")
            {
                return "<a:endParaRPr/>";
            }

            return endParagraphTextRunPropertiesTag;
        }

        /// <summary>
        /// Exact string comparison against the empty open/close pair that ToString returns for an
        /// instance with no content that was not parsed. The self-closing form, or any string with
        /// attributes or children, gives false.
        /// </summary>
        internal static bool IsEmpty(string value)
        {
            if (value == "<a:endParaRPr></a:endParaRPr>")
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Gets or sets the click hyperlink.
        /// </summary>
        public ClickHyperlink ClickHyperlink
        {
            // Assigning null removes the child from the next ToString output. The same holds for
            // every object-valued property below.
            get { return clickHyperlink; }
            set { this.clickHyperlink = value; }
        }

        /// <summary>
        /// Gets or sets the mouse over hyperlink.
        /// </summary>
        public MouseOverHyperlink MouseOverHyperlink
        {
            get { return mouseOverHyperlink; }
            set { this.mouseOverHyperlink = value; }
        }

        /// <summary>
        /// Gets or sets extension list.
        /// </summary>
        public ExtensionList ExtensionList
        {
            get { return extensionList; }
            set { extensionList = value; }
        }

        /// <summary>
        /// Gets or sets picture fill.
        /// </summary>
        public PictureFill PictureFill
        {
            get { return pictureFill; }
            set { this.pictureFill = value; }
        }

        /// <summary>
        /// Gets or sets complex script font.
        /// </summary>
        public ComplexScriptFont ComplexScriptFont
        {
            get { return complexScriptFont; }
            set { this.complexScriptFont = value; }
        }

        /// <summary>
        /// Gets or sets font for East Asian text.
        /// </summary>
        public EastAsianFont EastAsianFont
        {
            get { return eastAsianFont; }
            set { this.eastAsianFont = value; }
        }

        /// <summary>
        /// Gets or sets effect DAG.
        /// </summary>
        public EffectDag EffectDag
        {
            get { return effectDag; }
            set { this.effectDag = value; }
        }

        /// <summary>
        /// Gets or sets effect list.
        /// </summary>
        public EffectList EffectList
        {
            get { return effectList; }
            set { this.effectList = value; }
        }

        /// <summary>
        /// Gets or sets text gradient fill.
        /// </summary>
        public GradientFill GradientFill
        {
            get { return gradientFill; }
            set { this.gradientFill = value; }
        }

        /// <summary>
        /// Gets or sets text group fill.
        /// </summary>
        public GroupFill GroupFill
        {
            get { return groupFill; }
            set { this.groupFill = value; }
        }

        /// <summary>
        /// Gets or sets text highlight color.
        /// </summary>
        public HighlightColor HighlightColor
        {
            get { return highlightColor; }
            set { this.highlightColor = value; }
        }

        /// <summary>
        /// Gets or sets text Latin font.
        /// </summary>
        public LatinFont LatinFont
        {
            get { return latinFont; }
            set { this.latinFont = value; }
        }

        /// <summary>
        /// Gets or sets text outline.
        /// </summary>
        public Outline Outline
        {
            get { return outline; }
            set { this.outline = value; }
        }

        /// <summary>
        /// Gets or sets no text fill.
        /// </summary>
        public NoFill NoFill
        {
            get { return noFill; }
            set { this.noFill = value; }
        }

        /// <summary>
        /// Gets or sets text pattern fill.
        /// </summary>
        public PatternFill PatternFill
        {
            get { return patternFill; }
            set { this.patternFill = value; }
        }

        /// <summary>
        /// Gets or sets text solid fill.
        /// </summary>
        public SolidFill SolidFill
        {
            get { return solidFill; }
            set { this.solidFill = value; }
        }

        /// <summary>
        /// Gets or sets symbol font.
        /// </summary>
        public SymbolFont SymbolFont
        {
            get { return symbolFont; }
            set { this.symbolFont = value; }
        }

        /// <summary>
        /// Gets or sets underline fill.
        /// </summary>
        public UnderlineFill UnderlineFill
        {
            get { return underlineFill; }
            set { this.underlineFill = value; }
        }

        /// <summary>
        /// Gets or sets text underline fill properties that follow text.
        /// </summary>
        public bool UnderlineFillPropertiesFollowText
        {
            get { return underlineFillPropertiesFollowText; }
            set { underlineFillPropertiesFollowText = value; }
        }

        /// <summary>
        /// Gets or sets underline stroke.
        /// </summary>
        public UnderlineStroke UnderlineStroke
        {
            get { return underlineStroke; }
            set { this.underlineStroke = value; }
        }

        /// <summary>
        /// Gets or sets underline follows text.
        /// </summary>
        public bool UnderlineFollowsText
        {
            get { return underlineFollowsText; }
            set { underlineFollowsText = value; }
        }

        /// <summary>
        /// Gets or sets alternative language for this run of text.
        /// </summary>
        public string AlternativeLanguage
        {
            // Setting null removes the attribute from output, while a non-null value, even an
            // empty string, is written.
            get { return alternativeLanguage; }
            set { alternativeLanguage = value; }
        }

        /// <summary>
        /// Gets or sets bold.
        /// </summary>
        public bool Bold
        {
            get
            {
                // A null backing value reads as false, so this getter cannot tell an absent
                // attribute from an explicit b="0". Any assignment, even false, makes b appear in
                // the output.
                if (bold == null)
                {
                    return false;
                }

                return (bool)bold;
            }
            set { bold = value; }
        }

        /// <summary>
        /// Gets or sets the baseline offset from the normal baseline for both super and subscript.
        /// </summary>
        public int Baseline
        {
            // Returns int.MinValue when the attribute is absent. Setting int.MinValue stops the
            // attribute from being written.
            get { return baseline; }
            set { this.baseline = value; }
        }

        /// <summary>
        /// Gets or sets bookmark link target.
        /// </summary>
        public string BookmarkLinkTarget
        {
            get { return bookmarkLinkTarget; }
            set { this.bookmarkLinkTarget = value; }
        }

        /// <summary>
        /// Gets or sets cap.
        /// </summary>
        public TextCapsType Cap
        {
            get { return cap; }
            // Any assignment, including TextCapsType.None, marks cap as given, and there is no
            // property to clear that mark.
            set { this.cap = value; this.capSet = true; }
        }

        /// <summary>
        /// Gets or sets dirty.
        /// </summary>
        public bool Dirty
        {
            // Setting false writes dirty="0". Setting true writes nothing, since true is the
            // default.
            get { return dirty; }
            set { this.dirty = value; }
        }

        /// <summary>
        /// Gets or sets spelling error.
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
            // Assigning through the setter makes the value non-null, so err is written even when
            // set to false.
            set { spellingError = value; }
        }

        /// <summary>
        /// Gets or sets italic.
        /// </summary>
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
            set { italic = value; }
        }

        /// <summary>
        /// Gets or sets default sizes at which character kerning occurs.
        /// </summary>
        public int Kerning
        {
            // Returns -1 when kern was absent. Setting any negative value keeps it out of the
            // output.
            get { return kerning; }
            set { this.kerning = value; }
        }

        /// <summary>
        /// Gets or sets kumimoji.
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
            // As with Bold, null reads as false, and any assignment makes kumimoji appear in the
            // output.
            set { kumimoji = value; }
        }

        /// <summary>
        /// Gets or sets language.
        /// </summary>
        public string Language
        {
            get { return language; }
            set { language = value; }
        }

        /// <summary>
        /// Gets or sets no proofing.
        /// </summary>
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
            // Null reads as false. Setting the property, even to false, writes noProof.
            set { noProofing = value; }
        }

        /// <summary>
        /// Gets or sets normalize heights.
        /// </summary>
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
            // Null reads as false. Any assignment writes normalizeH.
            set { normalizeHeights = value; }
        }

        /// <summary>
        /// Gets or sets smart tag clean.
        /// </summary>
        public bool SmartTagClean
        {
            // Only false is written back, as smtClean="0".
            get { return smartTagClean; }
            set { this.smartTagClean = value; }
        }

        /// <summary>
        /// Gets or sets smart tag ID.
        /// </summary>
        public int SmartTagID
        {
            // Returns -1 when smtId was absent. Negative values are not written.
            get { return smartTagID; }
            set { this.smartTagID = value; }
        }

        /// <summary>
        /// Gets or sets spacing.
        /// </summary>
        public int Spacing
        {
            // Returns int.MinValue when spc was absent. Setting that value hides the attribute
            // again.
            get { return spacing; }
            set { this.spacing = value; }
        }

        /// <summary>
        /// Gets or sets strike.
        /// </summary>
        public TextStrikeType Strike
        {
            get { return strike; }
            // Like Cap, any assignment marks strike as given, so even None is written afterwards.
            set { this.strike = value; this.strikeSet = true; }
        }

        /// <summary>
        /// Gets or sets font size in points.
        /// </summary>
        public double FontSize
        {
            // Points, where 0 means unset. ToString multiplies by 100 and truncates, and writes
            // only values from 1 to 4000.
            get { return fontSize; }
            set { this.fontSize = value; }
        }

        /// <summary>
        /// Gets or sets underline.
        /// </summary>
        public TextUnderlineType Underline
        {
            get { return underline; }
            // Any assignment marks underline as given and causes u to be written, even for
            // TextUnderlineType.None.
            set { this.underline = value; this.underlineSet = true; }
        }
    }
}
