using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;

namespace Independentsoft.Office.Drawing
{
    /// <summary>
    /// Specifies properties that are applied to text runs to modify the appearance of the text and properties for an ending paragraph text run.
    /// </summary>
    public class EndParagraphTextRunProperties
    {
        /// <summary>
        /// Each child element is held in its own field and stays null until Parse sees it or a
        /// caller sets it. ToString writes only the fields that are not null.
        /// </summary>
        private PictureFill pictureFill;
        private string extensionListXml;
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
        /// Set when an empty uFillTx element is present. It is written back as &lt;a:uFillTx/&gt;
        /// and has no other content.
        /// </summary>
        private bool underlineFillPropertiesFollowText;
        private UnderlineStroke underlineStroke;
        /// <summary>
        /// Set when an empty uLnTx element is present. It is written back as &lt;a:uLnTx/&gt;.
        /// </summary>
        private bool underlineFollowsText;
        private string alternativeLanguage;
        /// <summary>
        /// The nullable flags use null to mean the attribute was absent, so ToString can leave it
        /// out instead of writing "0". The public getters turn null into false.
        /// </summary>
        private bool? bold;
        /// <summary>
        /// Int32.MinValue marks "not set". ToString writes baseline only when the value is above
        /// it, so a parsed value of exactly Int32.MinValue would not be written back.
        /// </summary>
        private int baseline = Int32.MinValue;
        private string bookmarkLinkTarget;
        /// <summary>
        /// The cap, strike and underline enums come with a companion "Set" flag because the default
        /// enum value cannot tell "absent" apart from an explicit value. Parse, Clone and the
        /// property setters change the flags, and ToString checks only the flags.
        /// </summary>
        private TextCapsType cap = TextCapsType.None;
        private bool capSet;
        /// <summary>
        /// The default of true matches an absent attribute. Only false is ever written, as
        /// dirty="0".
        /// </summary>
        private bool dirty = true;
        private bool? spellingError;
        private bool? italic;
        /// <summary>
        /// -1 marks "not set". ToString writes kern only for values of zero or above.
        /// </summary>
        private int kerning = -1;
        private bool? kumimoji;
        private string language;
        private bool? noProofing;
        private bool? normalizeHeights;
        /// <summary>
        /// The default of true matches an absent attribute. Only false is written, as smtClean="0".
        /// </summary>
        private bool smartTagClean = true;
        /// <summary>
        /// -1 marks "not set". ToString writes smtId only for values of zero or above.
        /// </summary>
        private int smartTagID = -1;
        /// <summary>
        /// Int32.MinValue marks "not set". Every other value, including negative spacing, is
        /// written.
        /// </summary>
        private int spacing = Int32.MinValue;
        private TextStrikeType strike = TextStrikeType.None;
        private bool strikeSet;
        /// <summary>
        /// Held in points, while the XML holds hundredths of a point. 0 means "not set", because
        /// ToString writes it only when it falls in 1 to 4000.
        /// </summary>
        private double fontSize;
        private TextUnderlineType underline = TextUnderlineType.None;
        private bool underlineSet;

        /// <summary>
        /// Initializes a new instance of the EndParagraphTextRunProperties class.
        /// </summary>
        public EndParagraphTextRunProperties()
        {
        }

        /// <summary>
        /// The reader must be positioned on the start of this element, so that its attributes can
        /// be read before Parse moves into the children.
        /// </summary>
        internal EndParagraphTextRunProperties(Nook nook)
        {
            Parse(nook);
        }

        /// <summary>
        /// All attributes are read first because once the reader advances to a child element, the
        /// attributes of this element are no longer available. An empty or missing attribute leaves
        /// the field at its default. A malformed number makes Int32.Parse throw, which ends the
        /// whole parse.
        /// </summary>
        private void Parse(Nook nook)
        {
            alternativeLanguage = nook.Reader.GetAttribute("altLang");
            bookmarkLinkTarget = nook.Reader.GetAttribute("bmk");
            language = nook.Reader.GetAttribute("lang");
            string bold = nook.Reader.GetAttribute("b");
            string baseline = nook.Reader.GetAttribute("baseline");
            string cap = nook.Reader.GetAttribute("cap");
            string dirty = nook.Reader.GetAttribute("dirty");
            string spellingError = nook.Reader.GetAttribute("err");
            string italic = nook.Reader.GetAttribute("i");
            string kerning = nook.Reader.GetAttribute("kern");
            string kumimoji = nook.Reader.GetAttribute("kumimoji");
            string noProofing = nook.Reader.GetAttribute("noProof");
            string normalizeHeights = nook.Reader.GetAttribute("normalizeH");
            string smartTagClean = nook.Reader.GetAttribute("smtClean");
            string smartTagID = nook.Reader.GetAttribute("smtId");
            string spacing = nook.Reader.GetAttribute("spc");
            string strike = nook.Reader.GetAttribute("strike");
            string fontSize = nook.Reader.GetAttribute("sz");
            string underline = nook.Reader.GetAttribute("u");

            // A null or empty attribute value means absent, so the nullable field stays null.
            if (bold != null && bold.Length > 0)
            {
                this.bold = DrawingHelper.ParseBool(bold);
            }

            if (baseline != null && baseline.Length > 0)
            {
                this.baseline = Int32.Parse(baseline);
            }

            if (cap != null && cap.Length > 0)
            {
                this.cap = DrawingHelper.ParseTextCapsType(cap);
                // The flag records that cap came from the document, so ToString writes it back
                // even when the value equals the default.
                capSet = true;
            }

            if (dirty != null && dirty.Length > 0)
            {
                this.dirty = DrawingHelper.ParseBool(dirty);
            }

            if (spellingError != null && spellingError.Length > 0)
            {
                this.spellingError = DrawingHelper.ParseBool(spellingError);
            }

            if (italic != null && italic.Length > 0)
            {
                this.italic = DrawingHelper.ParseBool(italic);
            }

            if (kerning != null && kerning.Length > 0)
            {
                this.kerning = Int32.Parse(kerning);
            }

            if (kumimoji != null && kumimoji.Length > 0)
            {
                this.kumimoji = DrawingHelper.ParseBool(kumimoji);
            }

            if (noProofing != null && noProofing.Length > 0)
            {
                this.noProofing = DrawingHelper.ParseBool(noProofing);
            }
            if (normalizeHeights != null && normalizeHeights.Length > 0)
            {
                this.normalizeHeights = DrawingHelper.ParseBool(normalizeHeights);
            }

            if (smartTagClean != null && smartTagClean.Length > 0)
            {
                this.smartTagClean = DrawingHelper.ParseBool(smartTagClean);
            }
            if (smartTagID != null && smartTagID.Length > 0)
            {
                this.smartTagID = Int32.Parse(smartTagID);
            }
            if (spacing != null && spacing.Length > 0)
            {
                this.spacing = Int32.Parse(spacing);
            }

            if (strike != null && strike.Length > 0)
            {
                this.strike = DrawingHelper.ParseTextStrikeType(strike);
                // The flag makes strike round-trip even when the parsed value equals the default.
                strikeSet = true;
            }

            // The value is integer hundredths of a point, and the division runs on the double
            // field. For example, sz="1250" gives 12.5, and sz="1200" gives 12. A fractional or
            // out-of-range value makes Int32.Parse throw.
            if (fontSize != null && fontSize.Length > 0)
            {
                this.fontSize = Int32.Parse(fontSize);
                this.fontSize /= 100;
            }

            if (underline != null && underline.Length > 0)
            {
                this.underline = DrawingHelper.ParseTextUnderlineType(underline);
                // The flag makes underline round-trip even when the parsed value equals the
                // default.
                underlineSet = true;
            }

            // This loop walks the child nodes until it meets the end of an endParaRPr element in
            // the drawing namespace, or an empty one. Each recognised child is parsed by its own
            // constructor. A child that appears twice keeps only the last occurrence.
            while (true)
            {
                if (nook.Reader.LocalName == "blipFill" && nook.Reader.NamespaceURI == Namespace.A && nook.Reader.IsStartElement())
                {
                    pictureFill = new PictureFill(nook);
                }
                else if (nook.Reader.LocalName == "cs" && nook.Reader.NamespaceURI == Namespace.A && nook.Reader.IsStartElement())
                {
                    complexScriptFont = new ComplexScriptFont(nook);
                }
                else if (nook.Reader.LocalName == "ea" && nook.Reader.NamespaceURI == Namespace.A && nook.Reader.IsStartElement())
                {
                    eastAsianFont = new EastAsianFont(nook);
                }
                else if (nook.Reader.LocalName == "effectDag" && nook.Reader.NamespaceURI == Namespace.A && nook.Reader.IsStartElement())
                {
                    effectDag = new EffectDag(nook);
                }
                else if (nook.Reader.LocalName == "effectLst" && nook.Reader.NamespaceURI == Namespace.A && nook.Reader.IsStartElement())
                {
                    effectList = new EffectList(nook);
                }
                else if (nook.Reader.LocalName == "gradFill" && nook.Reader.NamespaceURI == Namespace.A && nook.Reader.IsStartElement())
                {
                    gradientFill = new GradientFill(nook);
                }
                else if (nook.Reader.LocalName == "grpFill" && nook.Reader.NamespaceURI == Namespace.A && nook.Reader.IsStartElement())
                {
                    // GroupFill and NoFill take no reader, so the reader is moved on by the Read
                    // at the bottom of the loop.
                    groupFill = new GroupFill();
                }
                else if (nook.Reader.LocalName == "highlight" && nook.Reader.NamespaceURI == Namespace.A && nook.Reader.IsStartElement())
                {
                    highlightColor = new HighlightColor(nook);
                }
                else if (nook.Reader.LocalName == "latin" && nook.Reader.NamespaceURI == Namespace.A && nook.Reader.IsStartElement())
                {
                    latinFont = new LatinFont(nook);
                }
                else if (nook.Reader.LocalName == "ln" && nook.Reader.NamespaceURI == Namespace.A && nook.Reader.IsStartElement())
                {
                    outline = new Outline(nook);
                }
                else if (nook.Reader.LocalName == "noFill" && nook.Reader.NamespaceURI == Namespace.A && nook.Reader.IsStartElement())
                {
                    noFill = new NoFill();
                }
                else if (nook.Reader.LocalName == "pattFill" && nook.Reader.NamespaceURI == Namespace.A && nook.Reader.IsStartElement())
                {
                    patternFill = new PatternFill(nook);
                }
                else if (nook.Reader.LocalName == "solidFill" && nook.Reader.NamespaceURI == Namespace.A && nook.Reader.IsStartElement())
                {
                    solidFill = new SolidFill(nook);
                }
                else if (nook.Reader.LocalName == "sym" && nook.Reader.NamespaceURI == Namespace.A && nook.Reader.IsStartElement())
                {
                    symbolFont = new SymbolFont(nook);
                }
                else if (nook.Reader.LocalName == "uFill" && nook.Reader.NamespaceURI == Namespace.A && nook.Reader.IsStartElement())
                {
                    underlineFill = new UnderlineFill(nook);
                }
                else if (nook.Reader.LocalName == "uFillTx" && nook.Reader.NamespaceURI == Namespace.A && nook.Reader.IsStartElement())
                {
                    // Only the presence of this element matters; its content is not read.
                    underlineFillPropertiesFollowText = true;
                }
                else if (nook.Reader.LocalName == "uLn" && nook.Reader.NamespaceURI == Namespace.A && nook.Reader.IsStartElement())
                {
                    underlineStroke = new UnderlineStroke(nook);
                }
                else if (nook.Reader.LocalName == "uLnTx" && nook.Reader.NamespaceURI == Namespace.A && nook.Reader.IsStartElement())
                {
                    underlineFollowsText = true;
                }
                else if (nook.Reader.LocalName == "extLst" && nook.Reader.NamespaceURI == Namespace.A && nook.Reader.IsStartElement())
                {
                    // The extension list is kept as raw inner XML and not modelled. An empty
                    // element stores nothing, so extensionListXml stays null and no extLst is
                    // written back.
                    if (nook.Reader.IsEmptyElement)
                    {
                        nook.Reader.Skip();
                    }
                    else
                    {
                        extensionListXml = nook.Reader.ReadInnerXml();
                    }
                    // Skip and ReadInnerXml both already leave the reader on the node after
                    // extLst. Without this continue, the Read below would also pass over that next
                    // node, which could be the closing tag that ends the loop.
                    continue;
                }

                // The end test comes after the child checks, so the loop stops only once the
                // current node is no longer a child that is being handled.
                if (nook.Reader.LocalName == "endParaRPr" && nook.Reader.NamespaceURI == Namespace.A && (nook.Reader.NodeType == XmlNodeType.EndElement || nook.Reader.IsEmptyElement))
                {
                    break;
                }

                nook.Reader.Read();
            }
        }

        /// <summary>
        /// Copies all the properties of the current EndParagraphTextRunProperties to a new one.
        /// </summary>
        public EndParagraphTextRunProperties Clone()
        {
            // Child objects are copied through their own Clone methods, so the copy shares none of
            // them with this instance. Strings and value fields are assigned directly.
            EndParagraphTextRunProperties copy = new EndParagraphTextRunProperties();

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

            // This plain flag has no object to clone, so it is copied unconditionally along with
            // the other scalar fields below.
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
            copy.extensionListXml = extensionListXml;

            return copy;
        }

        /// <summary>
        /// Returns information about this object in string format.
        /// </summary>
        public override string ToString()
        {
            // Attributes are added only when set, using each field's own "not set" marker: null,
            // -1, Int32.MinValue, the Set flags, or a true default. Text values pass through
            // StringEncoder so quotes and markup characters stay valid inside the attribute.
            string str = "";

            if (kumimoji != null)
            {
                str += " kumimoji=\"" + (kumimoji.Value ? "1" : "0") + '\"';
            }

            if (language != null)
            {
                str += " lang=\"" + StringEncoder.Encode(language) + '\"';
            }

            if (alternativeLanguage != null)
            {
                str += " altLang=\"" + StringEncoder.Encode(alternativeLanguage) + '\"';
            }

            // Only sizes from 1 to 4000 points are written. The cast truncates, so 12.345 becomes
            // sz="1234", and 0.5 is not written at all.
            if (fontSize >= 1 && fontSize <= 4000)
            {
                int size = (int)(fontSize * 100);
                str += " sz=\"" + size.ToString() + '\"';
            }

            if (bold != null)
            {
                str += " b=\"" + (bold.Value ? "1" : "0") + '\"';
            }

            if (italic != null)
            {
                str += " i=\"" + (italic.Value ? "1" : "0") + '\"';
            }

            if (underlineSet)
            {
                str += " u=\"" + DrawingHelper.ToString(underline) + '\"';
            }

            if (strikeSet)
            {
                str += " strike=\"" + DrawingHelper.ToString(strike) + '\"';
            }

            if (kerning > -1)
            {
                str += " kern=\"" + kerning.ToString() + '\"';
            }

            if (capSet)
            {
                str += " cap=\"" + DrawingHelper.ToString(cap) + '\"';
            }

            if (spacing > Int32.MinValue)
            {
                str += " spc=\"" + spacing.ToString() + '\"';
            }

            if (normalizeHeights != null)
            {
                str += " normalizeH=\"" + (normalizeHeights.Value ? "1" : "0") + '\"';
            }

            if (baseline > Int32.MinValue)
            {
                str += " baseline=\"" + baseline.ToString() + '\"';
            }

            if (noProofing != null)
            {
                str += " noProof=\"" + (noProofing.Value ? "1" : "0") + '\"';
            }

            if (dirty == false)
            {
                str += " dirty=\"0\"";
            }

            if (spellingError != null)
            {
                str += " err=\"" + (spellingError.Value ? "1" : "0") + '\"';
            }

            if (smartTagClean == false)
            {
                str += " smtClean=\"0\"";
            }

            if (smartTagID > -1)
            {
                str += " smtId=\"" + smartTagID.ToString() + '\"';
            }

            if (bookmarkLinkTarget != null)
            {
                str += " bmk=\"" + StringEncoder.Encode(bookmarkLinkTarget) + '\"';
            }

            // The element is always written with separate start and end tags, even when it has no
            // children.
            string xml = "<a:endParaRPr" + str + '>';

            // Children are appended in the order the drawing schema sequence requires, whatever
            // order they were parsed in. That order is: outline, one fill, effects, highlight,
            // underline line, underline fill, the fonts (latin, east asian, complex script,
            // symbol), then extLst. Reordering these can make the output invalid against the
            // schema.
            if (outline != null)
            {
                xml += outline.ToString();
            }

            // Every fill field that is set is written. Nothing here makes the fills exclusive, so
            // a caller that sets more than one gets all of them.
            if (noFill != null)
            {
                xml += noFill.ToString();
            }

            if (solidFill != null)
            {
                xml += solidFill.ToString();
            }

            if (gradientFill != null)
            {
                xml += gradientFill.ToString();
            }

            if (pictureFill != null)
            {
                xml += pictureFill.ToString();
            }

            if (patternFill != null)
            {
                xml += patternFill.ToString();
            }

            if (groupFill != null)
            {
                xml += groupFill.ToString();
            }

            if (effectList != null)
            {
                xml += effectList.ToString();
            }

            if (effectDag != null)
            {
                xml += effectDag.ToString();
            }

            if (highlightColor != null)
            {
                xml += highlightColor.ToString();
            }

            // uLnTx comes before uLn in the sequence, so the flag is written ahead of the stroke
            // object.
            if (underlineFollowsText)
            {
                xml += "<a:uLnTx/>";
            }

            if (underlineStroke != null)
            {
                xml += underlineStroke.ToString();
            }

            // uFillTx comes before uFill in the sequence.
            if (underlineFillPropertiesFollowText)
            {
                xml += "<a:uFillTx/>";
            }

            if (underlineFill != null)
            {
                xml += underlineFill.ToString();
            }

            if (latinFont != null)
            {
                xml += latinFont.ToString();
            }

            if (eastAsianFont != null)
            {
                xml += eastAsianFont.ToString();
            }

            if (complexScriptFont != null)
            {
                xml += complexScriptFont.ToString();
            }

            if (symbolFont != null)
            {
                xml += symbolFont.ToString();
            }

            if (extensionListXml != null)
            {
                // The stored inner XML is inserted as is, with no encoding, because it was read as
                // markup by ReadInnerXml. A value set through ExtensionListXml must therefore
                // already be well-formed XML that uses the a: prefix bindings in scope.
                xml += "<a:extLst>" + extensionListXml + "</a:extLst>";
            }

            xml += "</a:endParaRPr>";

            return xml;
        }

        /// <summary>
        /// Tells callers whether an attribute name is the font size attribute. That attribute holds
        /// hundredths of a point, unlike FontSize, which holds points.
        /// </summary>
        internal static bool IsFontSizeAttribute(string name)
        {
            if (name == "sz")
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Gets or sets extension list XML of the current EndParagraphTextRunProperties.
        /// </summary>
        public string ExtensionListXml
        {
            get { return extensionListXml; }
            set { extensionListXml = value; }
        }

        /// <summary>
        /// Gets or sets picture fill format options of the current EndParagraphTextRunProperties.
        /// </summary>
        public PictureFill PictureFill
        {
            get { return pictureFill; }
            set { pictureFill = value; }
        }

        /// <summary>
        /// Gets or sets complex script font of the current EndParagraphTextRunProperties.
        /// </summary>
        public ComplexScriptFont ComplexScriptFont
        {
            get { return complexScriptFont; }
            set { complexScriptFont = value; }
        }

        /// <summary>
        /// Gets or sets east asian font of the current EndParagraphTextRunProperties.
        /// </summary>
        public EastAsianFont EastAsianFont
        {
            get { return eastAsianFont; }
            set { eastAsianFont = value; }
        }

        /// <summary>
        /// Gets or sets effects to be applied to this run of text.
        /// </summary>
        public EffectDag EffectDag
        {
            get { return effectDag; }
            set { effectDag = value; }
        }

        /// <summary>
        /// Gets or sets effects to be applied to this run of text.
        /// </summary>
        public EffectList EffectList
        {
            get { return effectList; }
            set { effectList = value; }
        }

        /// <summary>
        /// Gets or sets gradient fill format options of the current EndParagraphTextRunProperties.
        /// </summary>
        public GradientFill GradientFill
        {
            get { return gradientFill; }
            set { gradientFill = value; }
        }

        /// <summary>
        /// Gets or sets group fill format options of the current EndParagraphTextRunProperties.
        /// </summary>
        public GroupFill GroupFill
        {
            get { return groupFill; }
            set { groupFill = value; }
        }

        /// <summary>
        /// Gets or sets highlight color of the current EndParagraphTextRunProperties.
        /// </summary>
        public HighlightColor HighlightColor
        {
            get { return highlightColor; }
            set { highlightColor = value; }
        }

        /// <summary>
        /// Gets or sets latin font of the current EndParagraphTextRunProperties.
        /// </summary>
        public LatinFont LatinFont
        {
            get { return latinFont; }
            set { latinFont = value; }
        }

        /// <summary>
        /// Gets or sets outline of the current EndParagraphTextRunProperties.
        /// </summary>
        public Outline Outline
        {
            get { return outline; }
            set { outline = value; }
        }

        /// <summary>
        /// Gets or sets no fill format options of the current EndParagraphTextRunProperties.
        /// </summary>
        public NoFill NoFill
        {
            get { return noFill; }
            set { noFill = value; }
        }

        /// <summary>
        /// Gets or sets pattern fill format options of the current EndParagraphTextRunProperties.
        /// </summary>
        public PatternFill PatternFill
        {
            get { return patternFill; }
            set { patternFill = value; }
        }

        /// <summary>
        /// Gets or sets solid fill format options of the current EndParagraphTextRunProperties.
        /// </summary>
        public SolidFill SolidFill
        {
            get { return solidFill; }
            set { solidFill = value; }
        }

        /// <summary>
        /// Gets or sets symbol font of the current EndParagraphTextRunProperties.
        /// </summary>
        public SymbolFont SymbolFont
        {
            get { return symbolFont; }
            set { symbolFont = value; }
        }

        /// <summary>
        /// Gets or sets underline fill of the current EndParagraphTextRunProperties.
        /// </summary>
        public UnderlineFill UnderlineFill
        {
            get { return underlineFill; }
            set { underlineFill = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the underline fill properties associated with this run of text (that being the <a:uFill> element) should follow the associated properties of
        /// the corresponding text as specified by the <a:solidFill> element.
        /// </summary>
        public bool UnderlineFillPropertiesFollowText
        {
            get { return underlineFillPropertiesFollowText; }
            set { underlineFillPropertiesFollowText = value; }
        }

        /// <summary>
        /// Gets or sets underline stroke format options of the current EndParagraphTextRunProperties.
        /// </summary>
        public UnderlineStroke UnderlineStroke
        {
            get { return underlineStroke; }
            set { underlineStroke = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the underline line properties associated with this run of text (that being the <a:uLn> element) should follow the associated properties of the text as
        /// specified by the <a:ln> element.
        /// </summary>
        public bool UnderlineFollowsText
        {
            get { return underlineFollowsText; }
            set { underlineFollowsText = value; }
        }

        /// <summary>
        /// Gets or sets alternative language of the current EndParagraphTextRunProperties.
        /// </summary>
        public string AlternativeLanguage
        {
            get { return alternativeLanguage; }
            set { alternativeLanguage = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether run of text should change to be bold formatted.
        /// </summary>
        public bool Bold
        {
            // Returns false both when bold is absent and when it is explicitly off. Setting any
            // value, false included, makes the b attribute be written.
            get { return bold.GetValueOrDefault(); }
            set { bold = value; }
        }

        /// <summary>
        /// Gets or sets super or sub script baseline to be applied to text. 
        /// </summary>
        public int Baseline
        {
            // Int32.MinValue here means the attribute is absent.
            get { return baseline; }
            set { baseline = value; }
        }

        /// <summary>
        /// Gets or sets bookmark link target of the current EndParagraphTextRunProperties.
        /// </summary>
        public string BookmarkLinkTarget
        {
            get { return bookmarkLinkTarget; }
            set { bookmarkLinkTarget = value; }
        }

        /// <summary>
        /// Gets or sets cap type of the current EndParagraphTextRunProperties.
        /// </summary>
        public TextCapsType Cap
        {
            get { return cap; }
            set { cap = value; capSet = true; }
        }

        /// <summary>
        /// Gets or sets whether the text must be redrawn by the generating application.
        /// </summary>
        public bool Dirty
        {
            get { return dirty; }
            set { dirty = value; }
        }

        /// <summary>
        /// Gets or sets whether to show a spelling error underline for this run.
        /// </summary>
        public bool SpellingError
        {
            get { return spellingError.GetValueOrDefault(); }
            set { spellingError = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether run of text should change to be italic formatted.
        /// </summary>
        public bool Italic
        {
            get { return italic.GetValueOrDefault(); }
            set { italic = value; }
        }

        /// <summary>
        /// Gets or sets character size when the text size is greater than or equal to this size, the text is kerned. 
        /// </summary>
        public int Kerning
        {
            // -1 here means the attribute is absent, and any negative value is left out on write.
            get { return kerning; }
            set { kerning = value; }
        }

        /// <summary>
        /// Gets or sets whether latin text in the presence of Japanese text should use the current language's font, or instead use a latin-style font.
        /// </summary>
        public bool Kumimoji
        {
            get { return kumimoji.GetValueOrDefault(); }
            set { kumimoji = value; }
        }

        /// <summary>
        /// Gets or sets natural language ID that is associated with the parent text run. 
        /// </summary>
        public string Language
        {
            get { return language; }
            set { language = value; }
        }

        /// <summary>
        /// Gets or sets whether the parent run of text has been specifically called out by the user to not be checked for spelling and grammar errors.
        /// </summary>
        public bool NoProofing
        {
            get { return noProofing.GetValueOrDefault(); }
            set { noProofing = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether all of the text in each line of text receives the same line height, even if it is of differing sizes.
        /// </summary>
        public bool NormalizeHeights
        {
            get { return normalizeHeights.GetValueOrDefault(); }
            set { normalizeHeights = value; }
        }

        /// <summary>
        /// Gets or sets whether this run of text that has been specifically marked up by a smart tagging engine or by the user, or that it should be checked.
        /// </summary>
        public bool SmartTagClean
        {
            get { return smartTagClean; }
            set { smartTagClean = value; }
        }

        /// <summary>
        /// Gets or sets the identifier that is associated with the set of smart tags in the parent text run.
        /// </summary>
        public int SmartTagID
        {
            // -1 here means the attribute is absent, and any negative value is left out on write.
            get { return smartTagID; }
            set { smartTagID = value; }
        }

        /// <summary>
        /// Gets or sets spacing of the current EndParagraphTextRunProperties.
        /// </summary>
        public int Spacing
        {
            get { return spacing; }
            set { spacing = value; }
        }

        /// <summary>
        /// Gets or sets strike type of the current EndParagraphTextRunProperties.
        /// </summary>
        public TextStrikeType Strike
        {
            get { return strike; }
            set { strike = value; strikeSet = true; }
        }

        /// <summary>
        /// Gets or sets font size of the current EndParagraphTextRunProperties.
        /// </summary>
        public double FontSize
        {
            // Value in points, for example 12.5. It is written only when it falls in 1 to 4000.
            get { return fontSize; }
            set { fontSize = value; }
        }

        /// <summary>
        /// Gets or sets underline of the current EndParagraphTextRunProperties.
        /// </summary>
        public TextUnderlineType Underline
        {
            get { return underline; }
            set { underline = value; underlineSet = true; }
        }
    }
}
