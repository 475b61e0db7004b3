/*
 * Holds the default run formatting carried by a DrawingML defRPr element in the A namespace: font
 * size, bold and italic flags, language tags, underline, strike and caps styles, fills, effects,
 * fonts and raw extension XML. The internal constructor reads the attributes and child elements of
 * the element the EventReader is positioned on. Clone deep-copies it, and ToString writes it back
 * as an "a:defRPr" element. Every optional value has an "unset" form: a null reference, a null
 * nullable bool, a sentinel number or a false *Specified flag. ToString writes only values that
 * are set, so a round trip keeps absent attributes absent.
 */
using System;
using System.Xml;

namespace Independentsoft.Office.Drawing
{
    public class DefaultTextRunProperties
    {
        private PictureFill pictureFill;
        /// <summary>
        /// Raw inner XML of the extLst child, kept as a string rather than parsed; ToString writes
        /// it back unescaped between extLst tags.
        /// </summary>
        private String extensionListXml;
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
        /// True when a uFillTx child was present; it has no content, so only the flag is kept and
        /// ToString emits an empty uFillTx element.
        /// </summary>
        private bool underlineFillPropertiesFollowText;
        private UnderlineStroke underlineStroke;
        /// <summary>
        /// True when a uLnTx child was present; like the uFillTx flag, only presence is recorded.
        /// </summary>
        private bool underlineFollowsText;
        private String alternativeLanguage;
        /// <summary>
        /// Null means the b attribute is absent, which is distinct from an explicit false; the
        /// other bool? fields below follow the same rule.
        /// </summary>
        private bool? bold;
        /// <summary>
        /// Int32.MinValue marks baseline as unset; any other value, including 0 or a negative one,
        /// is written by ToString.
        /// </summary>
        private int baseline = Int32.MinValue;
        private String bookmarkLinkTarget;
        private TextCapsType cap = TextCapsType.None;
        /// <summary>
        /// Set when cap is parsed or assigned, so an explicit None is still written while a default
        /// None is not; strikeSpecified and underlineSpecified work the same way.
        /// </summary>
        private bool capSpecified;
        /// <summary>
        /// Defaults to true, and ToString writes dirty="0" only when it is false, so a true value
        /// is never written explicitly.
        /// </summary>
        private bool dirty = true;
        private bool? spellingError;
        private bool? italic;
        /// <summary>
        /// -1 marks kerning as unset; ToString writes it only when it is 0 or greater.
        /// </summary>
        private int kerning = -1;
        private bool? kumimoji;
        private String language;
        private bool? noProofing;
        private bool? normalizeHeights;
        /// <summary>
        /// Defaults to true and is written as smtClean="0" only when false, mirroring dirty.
        /// </summary>
        private bool smartTagClean = true;
        /// <summary>
        /// -1 marks the smart tag id as unset; only values of 0 or greater are written.
        /// </summary>
        private int smartTagID = -1;
        /// <summary>
        /// Int32.MinValue marks spacing as unset, because negative spacing values are legitimate
        /// and cannot serve as the marker.
        /// </summary>
        private int spacing = Int32.MinValue;
        private TextStrikeType strike = TextStrikeType.None;
        private bool strikeSpecified;
        /// <summary>
        /// Stored in points after dividing the sz attribute by 100; 0 is the unset default and
        /// falls outside the written range of 1 to 4000.
        /// </summary>
        private double fontSize;
        private TextUnderlineType underline = TextUnderlineType.None;
        private bool underlineSpecified;

        /// <summary>
        /// Creates an instance with every value unset, so ToString yields an "a:defRPr" element
        /// with no attributes and no children.
        /// </summary>
        public DefaultTextRunProperties()
        {
        }

        /// <summary>
        /// The reader must be positioned on the defRPr start element, because parsing reads the
        /// attributes from the current node before walking the children.
        /// </summary>
        internal DefaultTextRunProperties(EventReader reader)
        {
            ParseElement(reader);
        }

        /// <summary>
        /// Reads all attributes of the current element first, then advances through child nodes
        /// until the matching defRPr end tag, or until the element itself when it is empty, filling
        /// one field per recognized child.
        /// </summary>
        private void ParseElement(EventReader reader)
        {
            String lang = reader.Reader.GetAttribute("lang");
            String altLang = reader.Reader.GetAttribute("altLang");
            String sz = reader.Reader.GetAttribute("sz");
            String b = reader.Reader.GetAttribute("b");
            String bookmarkLinkTarget = reader.Reader.GetAttribute("bookmarkLinkTarget");
            String baseline = reader.Reader.GetAttribute("baseline");
            String normalizeH = reader.Reader.GetAttribute("normalizeH");
            String noProof = reader.Reader.GetAttribute("noProof");
            String dirty = reader.Reader.GetAttribute("dirty");            
            String spc = reader.Reader.GetAttribute("spc");
            String i = reader.Reader.GetAttribute("i");
            String smartTagClean = reader.Reader.GetAttribute("smtClean");
            String smartTagId = reader.Reader.GetAttribute("smtId");
            String u = reader.Reader.GetAttribute("u");
            String strike = reader.Reader.GetAttribute("strike");
            String kern = reader.Reader.GetAttribute("kern");
            String cap = reader.Reader.GetAttribute("cap");
            String kumimoji = reader.Reader.GetAttribute("kumimoji");
            String spellingError = reader.Reader.GetAttribute("err");

            // Empty attributes are treated like absent ones throughout, so their fields keep their
            // unset defaults; a non-numeric value makes Int32.Parse throw FormatException.
            if (sz != null && sz.Length > 0)
            {                
                // sz is in hundredths of a point, so "1800" becomes 18.0; dividing by 100d keeps
                // the fraction, so "1050" becomes 10.5.
                fontSize = Int32.Parse(sz) / 100d;
            }

            // Language, alternative language and bookmark target are copied as they are, so an
            // absent attribute leaves the field null and ToString omits it.
            language = lang;

            alternativeLanguage = altLang;

            if (b != null && b.Length > 0)
            {
                bold = Util.ConvertStringToBool(b);
            }

            this.bookmarkLinkTarget = bookmarkLinkTarget;

            if (baseline != null && baseline.Length > 0)
            {
                this.baseline = Int32.Parse(baseline);
            }

            if (normalizeH != null && normalizeH.Length > 0)
            {
                normalizeHeights = Util.ConvertStringToBool(normalizeH);
            }

            if (noProof != null && noProof.Length > 0)
            {
                noProofing = Util.ConvertStringToBool(noProof);
            }

            if (dirty != null && dirty.Length > 0)
            {
                this.dirty = Util.ConvertStringToBool(dirty);
            }
           
            if (spc != null && spc.Length > 0)
            {
                spacing = Int32.Parse(spc);
            }

            if (i != null && i.Length > 0)
            {
                italic = Util.ConvertStringToBool(i);
            }

            if (smartTagClean != null && smartTagClean.Length > 0)
            {
                this.smartTagClean = Util.ConvertStringToBool(smartTagClean);
            }

            if (smartTagId != null && smartTagId.Length > 0)
            {
                this.smartTagID = Int32.Parse(smartTagId);
            }

            if (u != null && u.Length > 0)
            {
                // Setting the Specified flag here lets ToString reproduce the attribute even when
                // the parsed value equals the None default.
                underline = Util.ConvertStringToTextUnderlineType(u);
                underlineSpecified = true;
            }

            if (strike != null && strike.Length > 0)
            {
                this.strike = Util.ConvertStringToTextStrikeType(strike);
                strikeSpecified = true;
            }

            if (kern != null && kern.Length > 0)
            {
                kerning = Int32.Parse(kern);
            }

            if (cap != null && cap.Length > 0)
            {
                this.cap = Util.ConvertStringToTextCapsType(cap);
                capSpecified = true;
            }

            if (kumimoji != null && kumimoji.Length > 0)
            {
                this.kumimoji = Util.ConvertStringToBool(kumimoji);
            }

            if (spellingError != null && spellingError.Length > 0)
            {
                this.spellingError = Util.ConvertStringToBool(spellingError);
            }

            // Each iteration examines the current node. A matched child start element is handed to
            // the constructor of its type with the same reader; a repeated child overwrites the
            // earlier one. Unmatched nodes are stepped over by the Read at the bottom.
            while (true)
            {
                if (reader.Reader.LocalName == "blipFill" && reader.Reader.NamespaceURI == Namespace.A && reader.Reader.IsStartElement())
                {
                    pictureFill = new PictureFill(reader);
                }
                else if (reader.Reader.LocalName == "cs" && reader.Reader.NamespaceURI == Namespace.A && reader.Reader.IsStartElement())
                {
                    complexScriptFont = new ComplexScriptFont(reader);
                }
                else if (reader.Reader.LocalName == "ea" && reader.Reader.NamespaceURI == Namespace.A && reader.Reader.IsStartElement())
                {
                    eastAsianFont = new EastAsianFont(reader);
                }
                else if (reader.Reader.LocalName == "effectDag" && reader.Reader.NamespaceURI == Namespace.A && reader.Reader.IsStartElement())
                {
                    effectDag = new EffectDag(reader);
                }
                else if (reader.Reader.LocalName == "effectLst" && reader.Reader.NamespaceURI == Namespace.A && reader.Reader.IsStartElement())
                {
                    effectList = new EffectList(reader);
                }
                else if (reader.Reader.LocalName == "gradFill" && reader.Reader.NamespaceURI == Namespace.A && reader.Reader.IsStartElement())
                {
                    gradientFill = new GradientFill(reader);
                }
                else if (reader.Reader.LocalName == "grpFill" && reader.Reader.NamespaceURI == Namespace.A && reader.Reader.IsStartElement())
                {
                    // grpFill and noFill carry no content that is read, so their objects are built
                    // without passing the reader.
                    groupFill = new GroupFill();
                }
                else if (reader.Reader.LocalName == "highlight" && reader.Reader.NamespaceURI == Namespace.A && reader.Reader.IsStartElement())
                {
                    highlightColor = new HighlightColor(reader);
                }
                else if (reader.Reader.LocalName == "latin" && reader.Reader.NamespaceURI == Namespace.A && reader.Reader.IsStartElement())
                {
                    latinFont = new LatinFont(reader);
                }
                else if (reader.Reader.LocalName == "ln" && reader.Reader.NamespaceURI == Namespace.A && reader.Reader.IsStartElement())
                {
                    outline = new Outline(reader);
                }
                else if (reader.Reader.LocalName == "noFill" && reader.Reader.NamespaceURI == Namespace.A && reader.Reader.IsStartElement())
                {
                    noFill = new NoFill();
                }
                else if (reader.Reader.LocalName == "pattFill" && reader.Reader.NamespaceURI == Namespace.A && reader.Reader.IsStartElement())
                {
                    patternFill = new PatternFill(reader);
                }
                else if (reader.Reader.LocalName == "solidFill" && reader.Reader.NamespaceURI == Namespace.A && reader.Reader.IsStartElement())
                {
                    solidFill = new SolidFill(reader);
                }
                else if (reader.Reader.LocalName == "sym" && reader.Reader.NamespaceURI == Namespace.A && reader.Reader.IsStartElement())
                {
                    symbolFont = new SymbolFont(reader);
                }
                else if (reader.Reader.LocalName == "uFill" && reader.Reader.NamespaceURI == Namespace.A && reader.Reader.IsStartElement())
                {
                    underlineFill = new UnderlineFill(reader);
                }
                else if (reader.Reader.LocalName == "uFillTx" && reader.Reader.NamespaceURI == Namespace.A && reader.Reader.IsStartElement())
                {
                    // Only the presence of uFillTx matters; no object is created for it.
                    underlineFillPropertiesFollowText = true;
                }
                else if (reader.Reader.LocalName == "uLn" && reader.Reader.NamespaceURI == Namespace.A && reader.Reader.IsStartElement())
                {
                    underlineStroke = new UnderlineStroke(reader);
                }
                else if (reader.Reader.LocalName == "uLnTx" && reader.Reader.NamespaceURI == Namespace.A && reader.Reader.IsStartElement())
                {
                    underlineFollowsText = true;
                }
                else if (reader.Reader.LocalName == "extLst" && reader.Reader.NamespaceURI == Namespace.A && reader.Reader.IsStartElement())
                {
                    // Both Skip and ReadInnerXml leave the reader on the node after extLst, so the
                    // continue that follows bypasses the Read at the bottom; calling Read as well
                    // would skip a node, possibly the closing defRPr tag.
                    if (reader.Reader.IsEmptyElement)
                    {
                        reader.Reader.Skip();
                    }
                    else
                    {
                        // The inner XML string excludes the extLst tags themselves; ToString adds
                        // them back around it.
                        extensionListXml = reader.Reader.ReadInnerXml();
                    }

                    continue;
                }

                // Stop condition: the closing defRPr tag, or the starting element itself when it
                // is self-closing. In the second case the loop ends on its first pass, because the
                // reader is still on that element.
                if (reader.Reader.LocalName == "defRPr" && reader.Reader.NamespaceURI == Namespace.A)
                {
                    // A non-empty defRPr start tag matches the name but fails this test, so the
                    // loop reads past it into its children.
                    if (reader.Reader.NodeType == XmlNodeType.EndElement || reader.Reader.IsEmptyElement)
                    {
                        break;
                    }
                }

                // Advances to the next node for any case other than extLst, including after a
                // child constructor has run.
                reader.Reader.Read();
            }
        }

        /// <summary>
        /// Deep copy: every non-null child object is duplicated through its own Clone, so editing
        /// the copy's fills, fonts or effects leaves this instance untouched. Strings, enums,
        /// numbers and nullable bools are copied by value, along with the *Specified flags and
        /// sentinels, so the clone serializes the same way.
        /// </summary>
        public DefaultTextRunProperties Clone()
        {
            DefaultTextRunProperties clone = new DefaultTextRunProperties();

            if (this.pictureFill != null)
            {
                clone.pictureFill = this.pictureFill.Clone();
            }

            if (this.complexScriptFont != null)
            {
                clone.complexScriptFont = this.complexScriptFont.Clone();
            }

            if (this.eastAsianFont != null)
            {
                clone.eastAsianFont = this.eastAsianFont.Clone();
            }

            if (this.effectDag != null)
            {
                clone.effectDag = this.effectDag.Clone();
            }

            if (this.effectList != null)
            {
                clone.effectList = this.effectList.Clone();
            }

            if (this.gradientFill != null)
            {
                clone.gradientFill = this.gradientFill.Clone();
            }

            if (this.groupFill != null)
            {
                clone.groupFill = this.groupFill.Clone();
            }

            if (this.highlightColor != null)
            {
                clone.highlightColor = this.highlightColor.Clone();
            }

            if (this.latinFont != null)
            {
                clone.latinFont = this.latinFont.Clone();
            }

            if (this.outline != null)
            {
                clone.outline = this.outline.Clone();
            }

            if (this.noFill != null)
            {
                clone.noFill = this.noFill.Clone();
            }
            if (this.patternFill != null)
            {
                clone.patternFill = this.patternFill.Clone();
            }

            if (this.solidFill != null)
            {
                clone.solidFill = this.solidFill.Clone();
            }

            if (this.symbolFont != null)
            {
                clone.symbolFont = this.symbolFont.Clone();
            }

            if (this.underlineFill != null)
            {
                clone.underlineFill = this.underlineFill.Clone();
            }

            // Flags and scalars are copied even when unset, so sentinel values such as
            // Int32.MinValue and -1 carry over and stay unset in the clone.
            clone.underlineFillPropertiesFollowText = this.underlineFillPropertiesFollowText;

            if (this.underlineStroke != null)
            {
                clone.underlineStroke = this.underlineStroke.Clone();
            }

            clone.underlineFollowsText = this.underlineFollowsText;
            clone.alternativeLanguage = this.alternativeLanguage;
            clone.bold = this.bold;
            clone.baseline = this.baseline;
            clone.bookmarkLinkTarget = this.bookmarkLinkTarget;
            clone.cap = this.cap;
            clone.capSpecified = this.capSpecified;
            clone.dirty = this.dirty;
            clone.spellingError = this.spellingError;
            clone.italic = this.italic;
            clone.kerning = this.kerning;
            clone.kumimoji = this.kumimoji;
            clone.language = this.language;
            clone.noProofing = this.noProofing;
            clone.normalizeHeights = this.normalizeHeights;
            clone.smartTagClean = this.smartTagClean;
            clone.smartTagID = this.smartTagID;
            clone.spacing = this.spacing;
            clone.strike = this.strike;
            clone.strikeSpecified = this.strikeSpecified;
            clone.fontSize = this.fontSize;
            clone.underline = this.underline;
            clone.underlineSpecified = this.underlineSpecified;
            clone.extensionListXml = this.extensionListXml;

            return clone;
        }

        /// <summary>
        /// Builds the attribute string first, then wraps the children in a fixed order. The element
        /// always has an explicit closing tag, even when it has no children. Attributes appear in a
        /// set order, and each one is added only when its field is set.
        /// </summary>
        public override string ToString()
        {
            String str = "";

            string attributesStr = "";

            if (kumimoji != null)
            {
                // Nullable bools are written as "1" or "0", so an explicit false is kept as "0"
                // instead of being dropped.
                attributesStr += " kumimoji=\"" + (kumimoji.Value ? "1" : "0") + "\"";
            }

            if (language != null)
            {
                // SecurityElement.Escape replaces <, >, &, quote and apostrophe with entity
                // references, so free-text values cannot break the attribute quoting.
                attributesStr += " lang=\"" + System.Security.SecurityElement.Escape(language) + "\"";
            }

            if (alternativeLanguage != null)
            {
                attributesStr += " altLang=\"" + System.Security.SecurityElement.Escape(alternativeLanguage) + "\"";
            }

            // Only sizes from 1 through 4000 points are written; the default 0 or any value
            // outside the range is omitted.
            if (fontSize >= 1d && fontSize <= 4000d)
            {
                // Converts back to hundredths with truncation toward zero: 18.0 gives 1800, and
                // 10.555 gives 1055 after the multiply.
                int size = (int)(fontSize * 100d);

                attributesStr += " sz=\"" + size.ToString() + "\"";
            }

            if (bold != null)
            {
                attributesStr += " b=\"" + (bold.Value ? "1" : "0") + "\"";
            }

            if (italic != null)
            {                
                attributesStr += " i=\"" + (italic.Value ? "1" : "0") + "\"";
            }

            if (underlineSpecified)
            {
                attributesStr += " u=\"" + Util.ConvertTextUnderlineTypeToString(underline) + "\"";
            }

            if (strikeSpecified)
            {
                attributesStr += " strike=\"" + Util.ConvertTextStrikeTypeToString(strike) + "\"";
            }

            // Kerning of 0 is written as kern="0"; only negative values, the -1 sentinel among
            // them, are omitted.
            if (kerning > -1)
            {
                attributesStr += " kern=\"" + kerning + "\"";
            }

            if (capSpecified)
            {
                attributesStr += " cap=\"" + Util.ConvertTextCapsTypeToString(cap) + "\"";
            }

            if (spacing != Int32.MinValue)
            {
                attributesStr += " spc=\"" + spacing + "\"";
            }

            if (normalizeHeights != null)
            {
                attributesStr += " normalizeH=\"" + (normalizeHeights.Value ? "1" : "0") + "\"";
            }

            if (baseline != Int32.MinValue)
            {
                attributesStr += " baseline=\"" + baseline + "\"";
            }

            if (noProofing != null)
            {
                attributesStr += " noProof=\"" + (noProofing.Value ? "1" : "0") + "\"";
            }

            // Only the false state is written, because true is the assumed default when dirty is
            // absent.
            if (dirty != true)
            {
                attributesStr += " dirty=\"0\"";
            }
           
            if (spellingError != null)
            {
                attributesStr += " err=\"" + (spellingError.Value ? "1" : "0") + "\"";
            }

            if (smartTagClean != true)
            {
                attributesStr += " smtClean=\"0\"";
            }
          
            if (smartTagID > -1)
            {
                attributesStr += " smtId=\"" + smartTagID + "\"";
            }

            if (bookmarkLinkTarget != null)
            {
                attributesStr += " bookmarkLinkTarget=\"" + System.Security.SecurityElement.Escape(bookmarkLinkTarget) + "\"";
            }

            // The opening tag is completed here, before any child is appended.
            str = "<a:defRPr" + attributesStr + ">";

            // Children follow in a fixed sequence: outline, then the fill elements, effects,
            // highlight, underline elements, the four fonts, and finally extLst. Each non-null
            // child is appended in that order, whatever order it had in the source.
            if (outline != null)
            {
                str += outline.ToString();
            }

            if (noFill != null)
            {
                str += noFill.ToString();
            }

            if (solidFill != null)
            {
                str += solidFill.ToString();
            }

            if (gradientFill != null)
            {
                str += gradientFill.ToString();
            }

            if (pictureFill != null)
            {
                str += pictureFill.ToString();
            }

            if (patternFill != null)
            {
                str += patternFill.ToString();
            }

            if (groupFill != null)
            {
                str += groupFill.ToString();
            }

            if (effectList != null)
            {
                str += effectList.ToString();
            }

            if (effectDag != null)
            {
                str += effectDag.ToString();
            }

            if (highlightColor != null)
            {
                str += highlightColor.ToString();
            }

            // Written as a self-closing element because only its presence was recorded during
            // parsing.
            if (underlineFollowsText)
            {
                str += "<a:uLnTx />";
            }

            if (underlineStroke != null)
            {
                str += underlineStroke.ToString();
            }

            if (underlineFillPropertiesFollowText)
            {
                str += "<a:uFillTx />";
            }

            if (underlineFill != null)
            {
                str += underlineFill.ToString();
            }

            if (latinFont != null)
            {
                str += latinFont.ToString();
            }

            if (eastAsianFont != null)
            {
                str += eastAsianFont.ToString();
            }

            if (complexScriptFont != null)
            {
                str += complexScriptFont.ToString();
            }

            if (symbolFont != null)
            {
                str += symbolFont.ToString();
            }

            // The stored inner XML is inserted as it is, without escaping, so it must already be
            // well-formed XML.
            if (extensionListXml != null)
            {
                str += "<a:extLst>" + extensionListXml + "</a:extLst>";
            }

            str += "</a:defRPr>";

            return str;
        }

        /// <summary>
        /// Returns true only for the exact string "1"; null, "0", "true" or any other text gives
        /// false.
        /// </summary>
        internal static bool IsBold(string s)
        {
            if (s == "1")
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Raw XML for the extension list. Setting null removes the extLst element from ToString
        /// output, and any non-null string is emitted verbatim.
        /// </summary>
        public String ExtensionListXml
        {
            get
            {
                return extensionListXml;
            }
            set
            {
                extensionListXml = value;
            }
        }

        public PictureFill PictureFill
        {
            get { return pictureFill; }
            set { pictureFill = value; }
        }

        public ComplexScriptFont ComplexScriptFont
        {
            get { return complexScriptFont; }
            set { complexScriptFont = value; }
        }

        public EastAsianFont EastAsianFont
        {
            get { return eastAsianFont; }
            set { eastAsianFont = value; }
        }

        public EffectDag EffectDag
        {
            get { return effectDag; }
            set { effectDag = value; }
        }

        public EffectList EffectList
        {
            get { return effectList; }
            set { effectList = value; }
        }

        public GradientFill GradientFill
        {
            get { return gradientFill; }
            set { gradientFill = value; }
        }

        public GroupFill GroupFill
        {
            get { return groupFill; }
            set { groupFill = value; }
        }

        public HighlightColor HighlightColor
        {
            get { return highlightColor; }
            set { highlightColor = value; }
        }

        public LatinFont LatinFont
        {
            get { return latinFont; }
            set { latinFont = value; }
        }

        public Outline Outline
        {
            get { return outline; }
            set { outline = value; }
        }

        public NoFill NoFill
        {
            get { return noFill; }
            set { noFill = value; }
        }

        public PatternFill PatternFill
        {
            get { return patternFill; }
            set { patternFill = value; }
        }

        public SolidFill SolidFill
        {
            get { return solidFill; }
            set { solidFill = value; }
        }

        public SymbolFont SymbolFont
        {
            get { return symbolFont; }
            set { symbolFont = value; }
        }

        public UnderlineFill UnderlineFill
        {
            get { return underlineFill; }
            set { underlineFill = value; }
        }

        /// <summary>
        /// When true, ToString emits an empty uFillTx child.
        /// </summary>
        public bool UnderlineFillPropertiesFollowText
        {
            get { return underlineFillPropertiesFollowText; }
            set { underlineFillPropertiesFollowText = value; }
        }

        public UnderlineStroke UnderlineStroke
        {
            get { return underlineStroke; }
            set { underlineStroke = value; }
        }

        /// <summary>
        /// When true, ToString emits an empty uLnTx child.
        /// </summary>
        public bool UnderlineFollowsText
        {
            get { return underlineFollowsText; }
            set { underlineFollowsText = value; }
        }

        public String AlternativeLanguage
        {
            get { return alternativeLanguage; }
            set { alternativeLanguage = value; }
        }

        /// <summary>
        /// The getter returns false both when bold is unset and when it is explicitly false. Any
        /// assignment, false included, makes the b attribute appear in ToString output, and the
        /// property offers no way back to unset.
        /// </summary>
        public bool Bold
        {
            get { return bold.GetValueOrDefault(); }
            set { bold = value; }
        }

        /// <summary>
        /// Assign Int32.MinValue to make the baseline attribute disappear from the output again.
        /// </summary>
        public int Baseline
        {
            get { return baseline; }
            set { baseline = value; }
        }

        public String BookmarkLinkTarget
        {
            get { return bookmarkLinkTarget; }
            set { bookmarkLinkTarget = value; }
        }

        /// <summary>
        /// The setter also marks cap as specified, so even assigning None causes cap="none"-style
        /// output from the converter; it cannot be cleared back to absent through this property.
        /// </summary>
        public TextCapsType Cap
        {
            get { return cap; }
            set { cap = value; capSpecified = true; }
        }

        /// <summary>
        /// Setting false makes ToString write dirty="0"; true writes nothing.
        /// </summary>
        public bool Dirty
        {
            get { return dirty; }
            set { dirty = value; }
        }

        /// <summary>
        /// Reads as false when err is unset; assigning any value makes err appear in the output.
        /// </summary>
        public bool SpellingError
        {
            get { return spellingError.GetValueOrDefault(); }
            set { spellingError = value; }
        }

        public bool Italic
        {
            get { return italic.GetValueOrDefault(); }
            set { italic = value; }
        }

        /// <summary>
        /// Values below 0 suppress the kern attribute; -1 is the unset default.
        /// </summary>
        public int Kerning
        {
            get { return kerning; }
            set { kerning = value; }
        }

        public bool Kumimoji
        {
            get { return kumimoji.GetValueOrDefault(); }
            set { kumimoji = value; }
        }

        public String Language
        {
            get { return language; }
            set { language = value; }
        }

        /// <summary>
        /// As with the other bool? wrappers, an unset value reads as false and any assignment
        /// causes noProof to be written.
        /// </summary>
        public bool NoProofing
        {
            get { return noProofing.GetValueOrDefault(); }
            set { noProofing = value; }
        }

        public bool NormalizeHeights
        {
            get { return normalizeHeights.GetValueOrDefault(); }
            set { normalizeHeights = value; }
        }

        /// <summary>
        /// Setting false makes ToString write smtClean="0"; true writes nothing.
        /// </summary>
        public bool SmartTagClean
        {
            get { return smartTagClean; }
            set { smartTagClean = value; }
        }

        /// <summary>
        /// Values below 0 suppress smtId; -1 is the unset default.
        /// </summary>
        public int SmartTagID
        {
            get { return smartTagID; }
            set { smartTagID = value; }
        }

        /// <summary>
        /// Assign Int32.MinValue to drop the spc attribute; every other value is written.
        /// </summary>
        public int Spacing
        {
            get { return spacing; }
            set { spacing = value; }
        }

        /// <summary>
        /// Assignment also marks strike as specified, so the value is written from then on, even if
        /// it is None.
        /// </summary>
        public TextStrikeType Strike
        {
            get { return strike; }
            set { strike = value; strikeSpecified = true; }
        }

        /// <summary>
        /// In points, with no range check on assignment; values outside 1 to 4000 are stored but
        /// left out of the serialized sz attribute.
        /// </summary>
        public double FontSize
        {
            get { return fontSize; }
            set { fontSize = value; }
        }

        /// <summary>
        /// Assignment also marks underline as specified, so the u attribute is written from then
        /// on, whatever the value.
        /// </summary>
        public TextUnderlineType Underline
        {
            get { return underline; }
            set { underline = value; underlineSpecified = true; }
        }
    }
}
