/*
 * Holds the character formatting of a DrawingML text run and converts it between the a:rPr XML
 * element and an object. The internal constructor reads the attributes of the element the reader
 * is positioned on. It then walks the child elements, giving each recognized one to the matching
 * child type's constructor. ToString writes the data back as an a:rPr string, with attributes and
 * children in a fixed order that does not depend on the order they were read in. Optional scalar
 * settings are kept as nullable booleans, as sentinel numbers or behind separate Set flags, so
 * only values that were read or assigned are written out.
 */
using System.Xml;

namespace Independentsoft.Office.Drawing
{
    /// <summary>
    /// An instance made with the public constructor has nothing set and serializes to
    /// "&lt;a:rPr&gt;&lt;/a:rPr&gt;", the exact string that IsEmpty recognizes.
    /// </summary>
    public class TextRunProperties
    {
        private string alternativeLanguage;
        /// <summary>
        /// int.MinValue marks the baseline as unset; ToString writes baseline only when the value
        /// is above it.
        /// </summary>
        private int baseline = int.MinValue;
        /// <summary>
        /// Null means the b attribute was neither read nor assigned. The nullable booleans below
        /// follow the same rule, so false is still written once it has been set explicitly.
        /// </summary>
        private bool? bold;
        private string bookmarkLinkTarget;
        /// <summary>
        /// The default None is not written by itself; only capSet decides whether the cap attribute
        /// appears.
        /// </summary>
        private TextCapsType cap = TextCapsType.None;
        private bool capSet;
        private ClickHyperlink clickHyperlink;
        private PictureFill pictureFill;
        private ComplexScriptFont complexScriptFont;
        private EastAsianFont eastAsianFont;
        private EffectDag effectDag;
        private EffectList effectList;
        private ExtensionList extensionList;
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
        private bool underlineFillPropertiesFollowText;
        private UnderlineStroke underlineStroke;
        private bool underlineFollowsText;
        private MouseOverHyperlink mouseOverHyperlink;
        /// <summary>
        /// Defaults to true, and ToString writes dirty="0" only when it is false, so a true value
        /// is expressed by leaving the attribute out.
        /// </summary>
        private bool dirty = true;
        private bool? spellingError;
        private bool? italic;
        /// <summary>
        /// -1 marks kerning as unset; ToString writes kern only for values of zero or more.
        /// </summary>
        private int kerning = -1;
        private bool? kumimoji;
        private string language;
        private bool? noProofing;
        private bool? normalizeHeights;
        private bool? rightToLeft;
        /// <summary>
        /// Like dirty, this defaults to true and is written only as smtClean="0" when false.
        /// </summary>
        private bool smartTagClean = true;
        /// <summary>
        /// -1 marks the smart tag id as unset; zero and above are written as smtId.
        /// </summary>
        private int smartTagID = -1;
        /// <summary>
        /// int.MinValue marks spacing as unset, because negative spacing values are valid and
        /// cannot serve as the marker.
        /// </summary>
        private int spacing = int.MinValue;
        private TextStrikeType strike = TextStrikeType.None;
        private bool strikeSet;
        /// <summary>
        /// Kept in points, not in the hundredths stored in the sz attribute. Zero means unset, and
        /// ToString writes only values from 1 to 4000.
        /// </summary>
        private double fontSize;
        private TextUnderlineType underline = TextUnderlineType.None;
        private bool underlineSet;
        /// <summary>
        /// True only for instances built by Parse, or cloned from one. It lets ToString emit a
        /// self-closing "&lt;a:rPr/&gt;" for an element that was read but carries nothing, instead
        /// of the open/close pair that IsEmpty matches.
        /// </summary>
        private bool present;

        /// <summary>
        /// Leaves every field at its declared default, so nothing is written until a property is
        /// assigned.
        /// </summary>
        public TextRunProperties()
        {
        }

        /// <summary>
        /// The reader must be positioned on the rPr start element, because Parse reads its
        /// attributes before advancing.
        /// </summary>
        internal TextRunProperties(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Reads every attribute first, while the reader is still on rPr, because advancing into
        /// the children moves GetAttribute onto other elements. It then loops node by node until it
        /// reaches the end of rPr.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            // The element name that ends the loop below; it must match the tag that the
            // constructor was positioned on.
            string localName = "rPr";

            // Marks the instance as read from XML, which changes how ToString renders an otherwise
            // empty result.
            present = true;
            // GetAttribute returns null for an absent attribute, so these three strings stay null
            // and ToString later skips them.
            alternativeLanguage = reader.XmlReader.GetAttribute("altLang");
            bookmarkLinkTarget = reader.XmlReader.GetAttribute("bmk");
            language = reader.XmlReader.GetAttribute("lang");

            string boldString = reader.XmlReader.GetAttribute("b");
            string baselineString = reader.XmlReader.GetAttribute("baseline");
            string capString = reader.XmlReader.GetAttribute("cap");
            string dirtyString = reader.XmlReader.GetAttribute("dirty");
            string spellingErrorString = reader.XmlReader.GetAttribute("err");
            string italicString = reader.XmlReader.GetAttribute("i");
            string kerningString = reader.XmlReader.GetAttribute("kern");
            string kumimojiString = reader.XmlReader.GetAttribute("kumimoji");
            string noProofingString = reader.XmlReader.GetAttribute("noProof");
            string normalizeHeightsString = reader.XmlReader.GetAttribute("normalizeH");
            string smartTagCleanString = reader.XmlReader.GetAttribute("smtClean");
            string smartTagIDString = reader.XmlReader.GetAttribute("smtId");
            string spacingString = reader.XmlReader.GetAttribute("spc");
            string strikeString = reader.XmlReader.GetAttribute("strike");
            string sizeString = reader.XmlReader.GetAttribute("sz");
            string underlineString = reader.XmlReader.GetAttribute("u");

            // An empty attribute value is treated the same as a missing one, leaving the field at
            // its default.
            if (boldString != null && boldString.Length > 0)
            {
                bold = DrawingEnumUtil.ParseBoolean(boldString);
            }

            if (baselineString != null && baselineString.Length > 0)
            {
                // int.Parse throws on text that is not an integer or that overflows int, and
                // nothing here catches that exception.
                baseline = int.Parse(baselineString);
            }

            if (capString != null && capString.Length > 0)
            {
                // Enum attributes are mapped from their XML text by DrawingEnumUtil.
                cap = DrawingEnumUtil.ParseTextCapsType(capString);
                // Setters for Cap, Strike and Underline also set these flags, so values assigned
                // through the properties after construction are written as well.
                capSet = true;
            }

            if (dirtyString != null && dirtyString.Length > 0)
            {
                // Only an explicit dirty attribute can turn the default true into false.
                dirty = DrawingEnumUtil.ParseBoolean(dirtyString);
            }

            if (spellingErrorString != null && spellingErrorString.Length > 0)
            {
                spellingError = DrawingEnumUtil.ParseBoolean(spellingErrorString);
            }

            if (italicString != null && italicString.Length > 0)
            {
                italic = DrawingEnumUtil.ParseBoolean(italicString);
            }

            if (kerningString != null && kerningString.Length > 0)
            {
                kerning = int.Parse(kerningString);
            }

            if (kumimojiString != null && kumimojiString.Length > 0)
            {
                kumimoji = DrawingEnumUtil.ParseBoolean(kumimojiString);
            }

            if (noProofingString != null && noProofingString.Length > 0)
            {
                noProofing = DrawingEnumUtil.ParseBoolean(noProofingString);
            }

            if (normalizeHeightsString != null && normalizeHeightsString.Length > 0)
            {
                normalizeHeights = DrawingEnumUtil.ParseBoolean(normalizeHeightsString);
            }

            if (smartTagCleanString != null && smartTagCleanString.Length > 0)
            {
                // As with dirty, a missing smtClean leaves the field at true.
                smartTagClean = DrawingEnumUtil.ParseBoolean(smartTagCleanString);
            }

            if (smartTagIDString != null && smartTagIDString.Length > 0)
            {
                smartTagID = int.Parse(smartTagIDString);
            }

            if (spacingString != null && spacingString.Length > 0)
            {
                spacing = int.Parse(spacingString);
            }

            if (strikeString != null && strikeString.Length > 0)
            {
                strike = DrawingEnumUtil.ParseTextStrikeType(strikeString);
                strikeSet = true;
            }

            if (sizeString != null && sizeString.Length > 0)
            {
                // The sz attribute is an integer in hundredths of a point, so "1850" parses to
                // 1850 and the next line turns it into 18.5.
                fontSize = int.Parse(sizeString);
                // fontSize is a double, so this division keeps the fraction: 1850 / 100 gives
                // 18.5, not 18.
                fontSize = fontSize / 100;
            }

            if (underlineString != null && underlineString.Length > 0)
            {
                underline = DrawingEnumUtil.ParseTextUnderlineType(underlineString);
                underlineSet = true;
            }

            // Each pass tests the current node against the known child names, then checks for the
            // end of rPr, then reads one node forward. Unrecognized nodes are stepped over.
            while (true)
            {
                // Each child is matched by both local name and the DrawingML main namespace, so an
                // element with the same local name from another namespace is ignored.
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
                    // Group fill is recorded by its presence alone; no content is read from the
                    // reader for it.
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
                    // Like group fill, noFill is captured by presence only.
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
                    // uFillTx carries no content here; seeing the element simply sets the flag
                    // that ToString turns back into "<a:uFillTx/>".
                    underlineFillPropertiesFollowText = true;
                }
                else if (reader.XmlReader.LocalName == "uLn" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    underlineStroke = new UnderlineStroke(reader);
                }
                else if (reader.XmlReader.LocalName == "uLnTx" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    // Same for uLnTx, which becomes "<a:uLnTx/>" on output.
                    underlineFollowsText = true;
                }
                else if (reader.XmlReader.LocalName == "hlinkClick" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    clickHyperlink = new ClickHyperlink(reader);
                }
                else if (reader.XmlReader.LocalName == "rtl" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    string val = reader.XmlReader.GetAttribute("val");
                    // A missing or empty val counts as true, so "<a:rtl/>" gives rightToLeft =
                    // true. Only a val that DrawingEnumUtil parses as false gives false.
                    if (val == null || val.Length == 0 || DrawingEnumUtil.ParseBoolean(val))
                    {
                        rightToLeft = true;
                    }
                    else
                    {
                        rightToLeft = false;
                    }
                }
                else if (reader.XmlReader.LocalName == "hlinkMouseOver" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    mouseOverHyperlink = new MouseOverHyperlink(reader);
                }
                else if (reader.XmlReader.LocalName == "extLst" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    extensionList = new ExtensionList(reader);
                }
                // IsEmptyElement is tested as well as EndElement because a self-closing "<a:rPr/>"
                // has no end tag. In that case the loop stops on its first pass, without reading
                // past the element.
                if (reader.XmlReader.LocalName == localName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }
                // Advances one node. The loop has no other exit than the rPr end check above, so
                // the reader must eventually reach that node.
                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Copies every field into a new instance, calling Clone on each non-null child object
        /// rather than sharing the reference.
        /// </summary>
        public TextRunProperties Clone()
        {
            // The new instance starts with defaults, such as dirty true and kerning -1, and every
            // one of them is overwritten below.
            TextRunProperties textRunProperties = new TextRunProperties();

            if (pictureFill != null)
            {
                textRunProperties.pictureFill = pictureFill.Clone();
            }

            if (complexScriptFont != null)
            {
                textRunProperties.complexScriptFont = complexScriptFont.Clone();
            }

            if (eastAsianFont != null)
            {
                textRunProperties.eastAsianFont = eastAsianFont.Clone();
            }

            if (effectDag != null)
            {
                textRunProperties.effectDag = effectDag.Clone();
            }

            if (effectList != null)
            {
                textRunProperties.effectList = effectList.Clone();
            }

            if (gradientFill != null)
            {
                textRunProperties.gradientFill = gradientFill.Clone();
            }

            if (groupFill != null)
            {
                textRunProperties.groupFill = groupFill.Clone();
            }

            if (highlightColor != null)
            {
                textRunProperties.highlightColor = highlightColor.Clone();
            }

            if (latinFont != null)
            {
                textRunProperties.latinFont = latinFont.Clone();
            }

            if (outline != null)
            {
                textRunProperties.outline = outline.Clone();
            }

            if (noFill != null)
            {
                textRunProperties.noFill = noFill.Clone();
            }

            if (patternFill != null)
            {
                textRunProperties.patternFill = patternFill.Clone();
            }

            if (solidFill != null)
            {
                textRunProperties.solidFill = solidFill.Clone();
            }

            if (symbolFont != null)
            {
                textRunProperties.symbolFont = symbolFont.Clone();
            }

            if (underlineFill != null)
            {
                textRunProperties.underlineFill = underlineFill.Clone();
            }

            // The flag fields are copied by value alongside the children they relate to.
            textRunProperties.underlineFillPropertiesFollowText = underlineFillPropertiesFollowText;

            if (underlineStroke != null)
            {
                textRunProperties.underlineStroke = underlineStroke.Clone();
            }

            textRunProperties.underlineFollowsText = underlineFollowsText;
            textRunProperties.alternativeLanguage = alternativeLanguage;
            textRunProperties.bold = bold;
            textRunProperties.baseline = baseline;
            textRunProperties.bookmarkLinkTarget = bookmarkLinkTarget;
            textRunProperties.cap = cap;
            // The Set flags are copied with their values, so the clone writes the same cap, strike
            // and u attributes as the source.
            textRunProperties.capSet = capSet;
            textRunProperties.dirty = dirty;
            textRunProperties.spellingError = spellingError;
            textRunProperties.italic = italic;
            textRunProperties.kerning = kerning;
            textRunProperties.kumimoji = kumimoji;
            textRunProperties.language = language;
            textRunProperties.noProofing = noProofing;
            textRunProperties.normalizeHeights = normalizeHeights;
            textRunProperties.smartTagClean = smartTagClean;
            textRunProperties.smartTagID = smartTagID;
            textRunProperties.spacing = spacing;
            textRunProperties.strike = strike;
            textRunProperties.strikeSet = strikeSet;
            textRunProperties.fontSize = fontSize;
            textRunProperties.underline = underline;
            textRunProperties.underlineSet = underlineSet;
            // Copying present keeps the self-closing output of an empty parsed element in the
            // clone.
            textRunProperties.present = present;

            if (clickHyperlink != null)
            {
                textRunProperties.clickHyperlink = clickHyperlink.Clone();
            }

            if (mouseOverHyperlink != null)
            {
                textRunProperties.mouseOverHyperlink = mouseOverHyperlink.Clone();
            }

            textRunProperties.rightToLeft = rightToLeft;

            if (extensionList != null)
            {
                textRunProperties.extensionList = extensionList.Clone();
            }

            return textRunProperties;
        }

        /// <summary>
        /// Builds the XML by string concatenation: attributes first, in a fixed order, and then
        /// child elements in a fixed order. Each part is added only when its field is set according
        /// to that field's sentinel or flag.
        /// </summary>
        public override string ToString()
        {
            string attributeString = "";

            if (kumimoji != null)
            {
                // Booleans are written as "1" and "0", for example kumimoji="1".
                attributeString += " kumimoji=\"" + (((bool)kumimoji) ? "1" : "0") + "\"";
            }

            if (language != null)
            {
                // Free-text attributes are passed through Util.EncodeEscapeCharacters before being
                // placed in quotes.
                attributeString += " lang=\"" + Util.EncodeEscapeCharacters(language) + "\"";
            }

            if (alternativeLanguage != null)
            {
                attributeString += " altLang=\"" + Util.EncodeEscapeCharacters(alternativeLanguage) + "\"";
            }

            // Sizes outside 1 to 4000 points, including the unset value 0, produce no sz
            // attribute. For example, 0.5 and 5000 are both left out.
            if (fontSize >= 1 && fontSize <= 4000)
            {
                // Converts back to hundredths and truncates toward zero. For example, 18.5 becomes
                // 1850, and any fraction finer than a hundredth of a point is dropped.
                int value = (int)(fontSize * 100);
                attributeString += " sz=\"" + (value).ToString() + "\"";
            }

            if (bold != null)
            {
                attributeString += " b=\"" + (((bool)bold) ? "1" : "0") + "\"";
            }

            if (italic != null)
            {
                attributeString += " i=\"" + (((bool)italic) ? "1" : "0") + "\"";
            }

            if (underlineSet)
            {
                // DrawingEnumUtil maps the enum back to its attribute text; the output depends
                // only on underlineSet, not on whether the value differs from None.
                attributeString += " u=\"" + DrawingEnumUtil.ParseTextUnderlineType(underline) + "\"";
            }

            if (strikeSet)
            {
                attributeString += " strike=\"" + DrawingEnumUtil.ParseTextStrikeType(strike) + "\"";
            }

            // Zero is written as kern="0"; only negative values are skipped.
            if (kerning > -1)
            {
                attributeString += " kern=\"" + (kerning).ToString() + "\"";
            }

            if (capSet)
            {
                attributeString += " cap=\"" + DrawingEnumUtil.ParseTextCapsType(cap) + "\"";
            }

            // Any value other than int.MinValue is written, negative values included.
            if (spacing > int.MinValue)
            {
                attributeString += " spc=\"" + (spacing).ToString() + "\"";
            }

            if (normalizeHeights != null)
            {
                attributeString += " normalizeH=\"" + (((bool)normalizeHeights) ? "1" : "0") + "\"";
            }

            if (baseline > int.MinValue)
            {
                // Baseline uses the same int.MinValue rule as spacing.
                attributeString += " baseline=\"" + (baseline).ToString() + "\"";
            }

            if (noProofing != null)
            {
                attributeString += " noProof=\"" + (((bool)noProofing) ? "1" : "0") + "\"";
            }

            // Only the non-default false value is written, since true is implied by the
            // attribute's absence.
            if (!dirty)
            {
                attributeString += " dirty=\"0\"";
            }

            if (spellingError != null)
            {
                attributeString += " err=\"" + (((bool)spellingError) ? "1" : "0") + "\"";
            }

            if (!smartTagClean)
            {
                attributeString += " smtClean=\"0\"";
            }

            // Zero counts as set and is written as smtId="0".
            if (smartTagID > -1)
            {
                attributeString += " smtId=\"" + (smartTagID).ToString() + "\"";
            }

            if (bookmarkLinkTarget != null)
            {
                attributeString += " bmk=\"" + Util.EncodeEscapeCharacters(bookmarkLinkTarget) + "\"";
            }

            // The opening tag is always written unclosed here. Collapsing to a self-closing tag is
            // decided only at the end, once it is known whether any child was added.
            string xmlTag = "<a:rPr" + attributeString + ">";

            // Children are appended in a fixed sequence: outline, fills, effects, highlight,
            // underline settings, fonts, hyperlinks, rtl and extensions.
            if (outline != null)
            {
                xmlTag += outline.ToString();
            }

            // Each fill that is non-null is appended. Setting one fill property does not clear the
            // others, so keeping a single fill is up to the caller.
            if (noFill != null)
            {
                xmlTag += noFill.ToString();
            }

            if (solidFill != null)
            {
                xmlTag += solidFill.ToString();
            }

            if (gradientFill != null)
            {
                xmlTag += gradientFill.ToString();
            }

            if (pictureFill != null)
            {
                xmlTag += pictureFill.ToString();
            }

            if (patternFill != null)
            {
                xmlTag += patternFill.ToString();
            }

            if (groupFill != null)
            {
                xmlTag += groupFill.ToString();
            }

            if (effectList != null)
            {
                xmlTag += effectList.ToString();
            }

            if (effectDag != null)
            {
                xmlTag += effectDag.ToString();
            }

            if (highlightColor != null)
            {
                xmlTag += highlightColor.ToString();
            }

            // The follows-text flags are written as bare empty elements, each placed just before
            // its related underline stroke or fill.
            if (underlineFollowsText)
            {
                xmlTag += "<a:uLnTx/>";
            }

            if (underlineStroke != null)
            {
                xmlTag += underlineStroke.ToString();
            }

            if (underlineFillPropertiesFollowText)
            {
                xmlTag += "<a:uFillTx/>";
            }

            if (underlineFill != null)
            {
                xmlTag += underlineFill.ToString();
            }

            if (latinFont != null)
            {
                xmlTag += latinFont.ToString();
            }

            if (eastAsianFont != null)
            {
                xmlTag += eastAsianFont.ToString();
            }

            if (complexScriptFont != null)
            {
                xmlTag += complexScriptFont.ToString();
            }

            if (symbolFont != null)
            {
                xmlTag += symbolFont.ToString();
            }

            if (clickHyperlink != null)
            {
                xmlTag += clickHyperlink.ToString();
            }

            if (mouseOverHyperlink != null)
            {
                xmlTag += mouseOverHyperlink.ToString();
            }

            if (rightToLeft != null)
            {
                // rtl is always written with an explicit val, for example "<a:rtl val=\"0\"/>" for
                // false, even though Parse reads a missing val as true.
                xmlTag += "<a:rtl val=\"" + (((bool)rightToLeft) ? "1" : "0") + "\"/>";
            }

            if (extensionList != null)
            {
                // The extension list is given the tag name to use, rather than choosing its own.
                xmlTag += extensionList.ToXml("a:extLst");
            }

            xmlTag += "</a:rPr>";          

            // Example: an element parsed from "<a:rPr/>" with no changes returns "<a:rPr/>", while
            // a newly constructed empty instance returns "<a:rPr></a:rPr>".
            if (present && xmlTag == "<a:rPr></a:rPr>")
            {
                return "<a:rPr/>";
            }
            else
            {
                return xmlTag;
            }
        }

        /// <summary>
        /// Matches only the exact open/close pair that ToString returns for an unparsed instance
        /// with nothing set. The self-closing form produced for a parsed element is not considered
        /// empty.
        /// </summary>
        internal static bool IsEmpty(string value)
        {
            if (value == "<a:rPr></a:rPr>")
            {
                return true;
            }

            return false;
        }

        public ClickHyperlink ClickHyperlink
        {
            get
            {
                return clickHyperlink;
            }
            set
            {
                // Assigning null removes the hlinkClick element from the output; no other field is
                // affected.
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

        /// <summary>
        /// Returns the picture fill specified.
        /// </summary>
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

        /// <summary>
        /// Returns the complex text run font (i.e. Arabic/Hebrew).
        /// </summary>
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

        /// <summary>
        /// Returns the East Asian typeface for the parent run properties.
        /// </summary>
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

        /// <summary>
        /// Returns the run property effect dag.
        /// </summary>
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

        /// <summary>
        /// Returns the run property effect list.
        /// </summary>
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

        /// <summary>
        /// Returns the gradient fill.
        /// </summary>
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

        /// <summary>
        /// Returns the group fill which specifies that the run font inherits fill properties.
        /// </summary>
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

        /// <summary>
        /// Returns the highlight color.
        /// </summary>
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

        /// <summary>
        /// Returns the latin font.
        /// </summary>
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

        /// <summary>
        /// Returns the outline properties of a run of text.
        /// </summary>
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

        /// <summary>
        /// Returns the no fill properties which specifies that the run should not have any background present around its edges.
        /// </summary>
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

        /// <summary>
        /// Returns the pattern fill.
        /// </summary>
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

        /// <summary>
        /// Returns the run property solid fill.
        /// </summary>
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

        /// <summary>
        /// Returns the symbol font for a run of text.
        /// </summary>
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

        /// <summary>
        /// Returns the autonomous underline fill which specifies the fill of an underline character within a run containing autonomous underlines.
        /// </summary>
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
        /// Gets and sets a boolean value indicating the an underline fill follows test.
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

        /// <summary>
        /// Gets and sets a boolean value indicating the an underline stroke follows the text.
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

        /// <summary>
        /// Gets and sets the underline stroke.
        /// </summary>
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
        /// Gets and sets the alternative language code.
        /// </summary>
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
        /// Gets and sets a boolean value indicating if the font used should be displayed as bold.
        /// </summary>
        public bool Bold
        {
            get
            {
                // The getter turns unset into false, so it cannot tell an absent b attribute from
                // b="0".
                if (bold != null)
                {
                    return (bool)bold;
                }

                return false;
            }
            set
            {
                // Any assignment, false included, makes the nullable non-null, so ToString then
                // writes b explicitly.
                bold = value;
            }
        }

        /// <summary>
        /// Gets and sets the baseline percentage for superscript or subscript fonts.
        /// </summary>
        public int Baseline
        {
            get
            {
                // Returns int.MinValue when no baseline was read or assigned; assigning that value
                // again suppresses the attribute.
                return baseline;
            }
            set
            {
                baseline = value;
            }
        }

        /// <summary>
        /// Gets and sets the bookmark link target name.
        /// </summary>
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
        /// Gets and sets the capitalization type of the text.
        /// </summary>
        public TextCapsType Cap
        {
            get
            {
                return cap;
            }
            set
            {
                // Assigning TextCapsType.None here still causes a cap attribute to be written,
                // because only the flag is tested on output.
                cap = value;
                capSet = true;
            }
        }

        /// <summary>
        /// Gets and sets a boolean value indicating if the text has been changed since the last proofing check was applied to it.
        /// </summary>
        public bool Dirty
        {
            get
            {
                return dirty;
            }
            set
            {
                // Setting true removes the dirty attribute from the output; setting false writes
                // dirty="0".
                dirty = value;
            }
        }

        /// <summary>
        /// Gets and sets a boolean value indicating if the text contains a spelling error.
        /// </summary>
        public bool SpellingError
        {
            get
            {
                if (spellingError != null)
                {
                    return (bool)spellingError;
                }

                return false;
            }
            set
            {
                // As with Bold, false read from an unset value is not written, but false assigned
                // here is written as err="0".
                spellingError = value;
            }
        }

        /// <summary>
        /// Gets and sets a boolean value indicating if the font should be italics.
        /// </summary>
        public bool Italic
        {
            get
            {
                if (italic != null)
                {
                    return (bool)italic;
                }

                return false;
            }
            set
            {
                italic = value;
            }
        }

        /// <summary>
        /// Gets and sets the minimum font size at which character kerning occurs for this text run.
        /// </summary>
        public int Kerning
        {
            get
            {
                return kerning;
            }
            set
            {
                // Assigning a negative number, such as the default -1, hides kern from the output.
                kerning = value;
            }
        }

        /// <summary>
        /// Gets and sets a boolean value indicating if the Kumimoji version of a font should be used for East Asian characters.
        /// </summary>
        public bool Kumimoji
        {
            get
            {
                if (kumimoji != null)
                {
                    return (bool)kumimoji;
                }

                return false;
            }
            set
            {
                // Assigning false here still causes kumimoji="0" to be written, since the field
                // becomes non-null.
                kumimoji = value;
            }
        }

        /// <summary>
        /// Gets and sets the language code for the text run.
        /// </summary>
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

        /// <summary>
        /// Gets and sets a boolean value indicating if proofing should occur for this text block.
        /// </summary>
        public bool NoProofing
        {
            get
            {
                if (noProofing != null)
                {
                    return (bool)noProofing;
                }

                return false;
            }
            set
            {
                // Same nullable rule: a read of false may mean unset, but an assignment always
                // makes noProof appear.
                noProofing = value;
            }
        }

        /// <summary>
        /// Gets and sets a boolean value indicating if all lines of text should be normalized so that each line is treated as having the same text heights.
        /// </summary>
        public bool NormalizeHeights
        {
            get
            {
                if (normalizeHeights != null)
                {
                    return (bool)normalizeHeights;
                }

                return false;
            }
            set
            {
                // Any assignment makes normalizeH appear in the output, false as well as true.
                normalizeHeights = value;
            }
        }

        /// <summary>
        /// Gets and sets a boolean value indicating if the text is clean or  if either the original string has changed or the itemlist has been modified.
        /// </summary>
        public bool SmartTagClean
        {
            get
            {
                return smartTagClean;
            }
            set
            {
                // Only false changes the output, adding smtClean="0".
                smartTagClean = value;
            }
        }

        /// <summary>
        /// Gets and sets the identifier in table lookup telling proofing system what smart tag item is in the run.
        /// </summary>
        public int SmartTagID
        {
            get
            {
                return smartTagID;
            }
            set
            {
                // Negative values suppress smtId in the output; zero and above are written.
                smartTagID = value;
            }
        }

        /// <summary>
        /// Gets and sets the character spacing adjustment.
        /// </summary>
        public int Spacing
        {
            get
            {
                return spacing;
            }
            set
            {
                // Every value except int.MinValue is written as spc.
                spacing = value;
            }
        }

        /// <summary>
        /// Gets and sets the strikethrough type of test.
        /// </summary>
        public TextStrikeType Strike
        {
            get
            {
                return strike;
            }
            set
            {
                strike = value;
                // Setting the strike through this setter always writes a strike attribute from
                // then on, even for TextStrikeType.None.
                strikeSet = true;
            }
        }

        /// <summary>
        /// Gets and sets size of text in context.
        /// </summary>
        public double FontSize
        {
            get
            {
                return fontSize;
            }
            set
            {
                // The value is in points. It is written as hundredths only when it lies between 1
                // and 4000, so 12 is written as sz="1200" and 0 clears the attribute.
                fontSize = value;
            }
        }

        /// <summary>
        /// Gets and sets the text underline type.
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
                // Once assigned, the u attribute is written on every later ToString, whatever the
                // underline type.
                underlineSet = true;
            }
        }
    }
}
