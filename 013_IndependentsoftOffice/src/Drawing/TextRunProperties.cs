/*
 * Holds the formatting of a DrawingML text run, read from and written back to an a:rPr element.
 * The internal constructor reads the element's attributes first and then walks its child elements
 * until the closing rPr tag, filling one field per recognised child. ToString goes the other way:
 * it writes only the attributes that were read or assigned, then the child elements in a fixed
 * order. Unset values are told apart by nullable booleans, sentinel numbers (Int32.MinValue or
 * -1), null references and the has* flags, and Clone copies all of these so a copy serialises the
 * same way.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Drawing
{
    /// <summary>
    /// Child objects are held by reference and exposed through plain setters, so callers can swap
    /// or null them at any time; a null child is simply left out of the output.
    /// </summary>
    public class TextRunProperties
    {
        private PictureFill pictureFill;
        /// <summary>
        /// Inner XML of the extLst element, kept as raw text and written back unchanged between
        /// a:extLst tags.
        /// </summary>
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
        /// Set when an empty uFillTx element is present; it has no object of its own and is written
        /// back as a:uFillTx.
        /// </summary>
        private bool underlineFill_PropertiesFollowText;
        private UnderlineStroke underlineStroke;
        /// <summary>
        /// Set when an empty uLnTx element is present; written back as a:uLnTx just before any uLn
        /// stroke.
        /// </summary>
        private bool underlineStroke_FollowsText;
        private string alternativeLanguage;
        private bool? bold;
        /// <summary>
        /// Int32.MinValue means the baseline attribute is absent, so every other integer, zero and
        /// negative shifts included, is written.
        /// </summary>
        private int baseline = Int32.MinValue;
        private string bookmarkLinkTarget;
        /// <summary>
        /// The has* flags record whether the attribute appeared in the source or was assigned. Only then do cap,
        /// strike and u get written, so a default enum value alone never produces an attribute.
        /// </summary>
        private TextCapsType cap = TextCapsType.None;
        private bool hasCap = false;
        /// <summary>
        /// Starts true and is written only when false, so a run that never had dirty="0" produces
        /// no dirty attribute.
        /// </summary>
        private bool dirty = true;
        private bool? spellingError;
        private bool? italic;
        /// <summary>
        /// -1 means no kern attribute; ToString writes any value from 0 upward.
        /// </summary>
        private int kerning = -1;
        private bool? kumimoji;
        private string language;
        private bool? noProofing;
        private bool? normalizeHeights;
        /// <summary>
        /// Starts true and is written only as smtClean="0" once it becomes false.
        /// </summary>
        private bool smartTagClean = true;
        /// <summary>
        /// -1 means no smtId attribute; zero and any positive ID are written.
        /// </summary>
        private int smartTagID = -1;
        /// <summary>
        /// Int32.MinValue marks an absent spc attribute, as for baseline.
        /// </summary>
        private int spacing = Int32.MinValue;
        private TextStrikeType strike = TextStrikeType.None;
        private bool hasStrike = false;
        /// <summary>
        /// The sz attribute divided by 100, so sz="1050" is kept as 10.5; zero means no size was
        /// read or set.
        /// </summary>
        private double fontSize;
        private TextUnderlineType underline = TextUnderlineType.None;
        private bool hasUnderline = false;

        /// <summary>
        /// A new instance writes as "&lt;a:rPr &gt;&lt;/a:rPr&gt;": every nullable is empty, every
        /// sentinel is unset, and dirty and smtClean keep their defaults, which are not written.
        /// </summary>
        public TextRunProperties()
        { 
        }

        /// <summary>
        /// The reader must be on the rPr start element, because Parse reads that element's
        /// attributes before moving on; when it returns, the reader is on the closing rPr tag or on
        /// the empty rPr element.
        /// </summary>
        internal TextRunProperties(XmlNamespaceReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Reads the attributes from the current element, then walks forward node by node, building
        /// a child object for each known element in the DrawingML main namespace, until it reaches
        /// the end of this rPr.
        /// </summary>
        private void Parse(XmlNamespaceReader reader)
        {
            // GetAttribute returns null for an absent attribute, so these three strings stay null
            // and ToString then leaves them out.
            this.alternativeLanguage = reader.Reader.GetAttribute("altLang");
            this.bookmarkLinkTarget = reader.Reader.GetAttribute("bmk");
            this.language = reader.Reader.GetAttribute("lang");

            // Each optional attribute is applied only when present and non-empty; an empty value
            // such as err="" leaves the field at its default, just as if the attribute were
            // missing.
            if (reader.Reader.GetAttribute("err") != null && reader.Reader.GetAttribute("err").Length > 0)
            {
                this.spellingError = Util.ParseBool(reader.Reader.GetAttribute("err"));
            }

            if (reader.Reader.GetAttribute("baseline") != null && reader.Reader.GetAttribute("baseline").Length > 0)
            {
                // Int32.Parse accepts only a whole number inside Int32's range; anything else
                // throws out of Parse and no instance is built.
                this.baseline = Int32.Parse(reader.Reader.GetAttribute("baseline"));
            }

            if (reader.Reader.GetAttribute("b") != null && reader.Reader.GetAttribute("b").Length > 0)
            {
                this.bold = Util.ParseBool(reader.Reader.GetAttribute("b"));
            }

            if (reader.Reader.GetAttribute("cap") != null && reader.Reader.GetAttribute("cap").Length > 0)
            {
                // The has flag is set together with the value, so even an explicit cap that equals
                // the default None is written back.
                this.cap = Util.GetTextCapsType(reader.Reader.GetAttribute("cap"));
                this.hasCap = true;
            }

            if (reader.Reader.GetAttribute("dirty") != null && reader.Reader.GetAttribute("dirty").Length > 0)
            {
                // A dirty value that parses to true leaves the field as it started, and nothing is
                // written on output.
                this.dirty = Util.ParseBool(reader.Reader.GetAttribute("dirty"));
            }

            if (reader.Reader.GetAttribute("i") != null && reader.Reader.GetAttribute("i").Length > 0)
            {
                this.italic = Util.ParseBool(reader.Reader.GetAttribute("i"));
            }

            if (reader.Reader.GetAttribute("kern") != null && reader.Reader.GetAttribute("kern").Length > 0)
            {
                this.kerning = Int32.Parse(reader.Reader.GetAttribute("kern"));
            }

            if (reader.Reader.GetAttribute("kumimoji") != null && reader.Reader.GetAttribute("kumimoji").Length > 0)
            {
                this.kumimoji = Util.ParseBool(reader.Reader.GetAttribute("kumimoji"));
            }

            if (reader.Reader.GetAttribute("noProof") != null && reader.Reader.GetAttribute("noProof").Length > 0)
            {
                this.noProofing = Util.ParseBool(reader.Reader.GetAttribute("noProof"));
            }

            if (reader.Reader.GetAttribute("normalizeH") != null && reader.Reader.GetAttribute("normalizeH").Length > 0)
            {
                this.normalizeHeights = Util.ParseBool(reader.Reader.GetAttribute("normalizeH"));
            }

            if (reader.Reader.GetAttribute("smtClean") != null && reader.Reader.GetAttribute("smtClean").Length > 0)
            {
                this.smartTagClean = Util.ParseBool(reader.Reader.GetAttribute("smtClean"));
            }

            if (reader.Reader.GetAttribute("smtId") != null && reader.Reader.GetAttribute("smtId").Length > 0)
            {
                this.smartTagID = Int32.Parse(reader.Reader.GetAttribute("smtId"));
            }

            if (reader.Reader.GetAttribute("spc") != null && reader.Reader.GetAttribute("spc").Length > 0)
            {
                this.spacing = Int32.Parse(reader.Reader.GetAttribute("spc"));
            }

            if (reader.Reader.GetAttribute("sz") != null && reader.Reader.GetAttribute("sz").Length > 0)
            {
                // Parsed as an integer first, so a fractional sz is rejected; the division then
                // takes place in double, e.g. 1050 becomes 1050.0 and then 10.5.
                this.fontSize = Int32.Parse(reader.Reader.GetAttribute("sz"));
                this.fontSize = this.fontSize / 100;
            }

            if (reader.Reader.GetAttribute("strike") != null && reader.Reader.GetAttribute("strike").Length > 0)
            {
                this.strike = Util.GetTextStrikeType(reader.Reader.GetAttribute("strike"));
                this.hasStrike = true;
            }

            if (reader.Reader.GetAttribute("u") != null && reader.Reader.GetAttribute("u").Length > 0)
            {
                // Like cap and strike, u sets its has flag as well, so a parsed u="none" survives
                // a round trip as an attribute.
                this.underline = Util.GetTextUnderlineType(reader.Reader.GetAttribute("u"));
                this.hasUnderline = true;
            }

            // On the first pass the reader still stands on rPr itself, which matches no child
            // branch; an empty <a:rPr/> therefore breaks out on that same pass.
            while (true)
            {
                // Each branch requires both the local name and the DrawingML main namespace on a
                // start element, so an element with the same name in another namespace is passed
                // over by the Read at the bottom.
                if (reader.Reader.LocalName == "blipFill" && reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.Reader.IsStartElement())
                {
                    this.pictureFill = new PictureFill(reader);
                } 
                else if (reader.Reader.LocalName == "cs" && reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.Reader.IsStartElement())
                {
                    this.complexScriptFont = new ComplexScriptFont(reader);
                }
                else if (reader.Reader.LocalName == "ea" && reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.Reader.IsStartElement())
                {
                    this.eastAsianFont = new EastAsianFont(reader);
                }
                else if (reader.Reader.LocalName == "effectDag" && reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.Reader.IsStartElement())
                {
                    this.effectDag = new EffectDag(reader);
                }
                else if (reader.Reader.LocalName == "effectLst" && reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.Reader.IsStartElement())
                {
                    this.effectList = new EffectList(reader);
                }
                else if (reader.Reader.LocalName == "gradFill" && reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.Reader.IsStartElement())
                {
                    this.gradientFill = new GradientFill(reader);
                }
                else if (reader.Reader.LocalName == "grpFill" && reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.Reader.IsStartElement())
                {
                    // grpFill and noFill are built without the reader, so nothing inside those
                    // elements is read; the loop goes on with Read as usual.
                    this.groupFill = new GroupFill();
                }
                else if (reader.Reader.LocalName == "highlight" && reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.Reader.IsStartElement())
                {
                    this.highlightColor = new HighlightColor(reader);
                }
                else if (reader.Reader.LocalName == "latin" && reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.Reader.IsStartElement())
                {
                    this.latinFont = new LatinFont(reader);
                }
                else if (reader.Reader.LocalName == "ln" && reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.Reader.IsStartElement())
                {
                    this.outline = new Outline(reader);
                }
                else if (reader.Reader.LocalName == "noFill" && reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.Reader.IsStartElement())
                {
                    this.noFill = new NoFill();
                }
                else if (reader.Reader.LocalName == "pattFill" && reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.Reader.IsStartElement())
                {
                    this.patternFill = new PatternFill(reader);
                }
                else if (reader.Reader.LocalName == "solidFill" && reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.Reader.IsStartElement())
                {
                    this.solidFill = new SolidFill(reader);
                }
                else if (reader.Reader.LocalName == "sym" && reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.Reader.IsStartElement())
                {
                    this.symbolFont = new SymbolFont(reader);
                }
                else if (reader.Reader.LocalName == "uFill" && reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.Reader.IsStartElement())
                {
                    this.underlineFill = new UnderlineFill(reader);
                }
                else if (reader.Reader.LocalName == "uFillTx" && reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.Reader.IsStartElement())
                {
                    // Only the presence of uFillTx counts; no object is built and the loop moves
                    // past it as a plain node.
                    this.underlineFill_PropertiesFollowText = true;
                }
                else if (reader.Reader.LocalName == "uLn" && reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.Reader.IsStartElement())
                {
                    this.underlineStroke = new UnderlineStroke(reader);
                }
                else if (reader.Reader.LocalName == "uLnTx" && reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.Reader.IsStartElement())
                {
                    this.underlineStroke_FollowsText = true;
                }
                else if(reader.Reader.LocalName == "extLst" && reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.Reader.IsStartElement())
                {
                    // ReadInnerXml on a non-empty element returns its content and leaves the
                    // reader after the end tag; Skip does the same for an empty element, leaving
                    // extensionListXml null.
                    if (!reader.Reader.IsEmptyElement)
                    {
                        this.extensionListXml = reader.Reader.ReadInnerXml();
                    }
                    else
                    {
                        reader.Reader.Skip();
                    }

                    // The reader already stands on the node after extLst, so skipping the Read
                    // below keeps that node, possibly the closing rPr, from being passed over
                    // unchecked.
                    continue;
                }

                // Only the rPr element itself may end the loop, whether as its end tag or as an
                // empty start tag; an empty child element such as <a:latin/> does not match this
                // name.
                if (reader.Reader.LocalName == "rPr" && reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && (reader.Reader.NodeType == System.Xml.XmlNodeType.EndElement || reader.Reader.IsEmptyElement))
                {
                    break;
                }

                // Moves one node on; for the child branches the node after the constructor's work
                // is examined on the next pass.
                reader.Reader.Read();
            }
        }

        /// <summary>
        /// Builds a new instance field by field; every child object is cloned by its own Clone, so
        /// the copy can be changed without touching the source.
        /// </summary>
        public TextRunProperties Clone()
        {
            TextRunProperties textRunProperties = new TextRunProperties();
            
            if (this.pictureFill != null)
            {
                textRunProperties.pictureFill = this.pictureFill.Clone();
            }

            if (this.complexScriptFont != null)
            {
                textRunProperties.complexScriptFont = this.complexScriptFont.Clone();
            }

            if (this.eastAsianFont != null)
            {
                textRunProperties.eastAsianFont = this.eastAsianFont.Clone();
            }

            if (this.effectDag != null)
            {
                textRunProperties.effectDag = this.effectDag.Clone();
            }

            if (this.effectList != null)
            {
                textRunProperties.effectList = this.effectList.Clone();
            }

            if (this.gradientFill != null)
            {
                textRunProperties.gradientFill = this.gradientFill.Clone();
            }

            if (this.groupFill != null)
            {
                textRunProperties.groupFill = this.groupFill.Clone();
            }

            if (this.highlightColor != null)
            {
                textRunProperties.highlightColor = this.highlightColor.Clone();
            }

            if (this.latinFont != null)
            {
                textRunProperties.latinFont = this.latinFont.Clone();
            }

            if (this.outline != null)
            {
                textRunProperties.outline = this.outline.Clone();
            }

            if (this.noFill != null)
            {
                textRunProperties.noFill = this.noFill.Clone();
            }

            if (this.patternFill != null)
            {
                textRunProperties.patternFill = this.patternFill.Clone();
            }

            if (this.solidFill != null)
            {
                textRunProperties.solidFill = this.solidFill.Clone();
            }

            if (this.symbolFont != null)
            {
                textRunProperties.symbolFont = this.symbolFont.Clone();
            }

            if (this.underlineFill != null)
            {
                textRunProperties.underlineFill = this.underlineFill.Clone();
            }

            // The two follow-text flags are plain booleans and are copied whether or not any
            // underline object exists.
            textRunProperties.underlineFill_PropertiesFollowText = this.underlineFill_PropertiesFollowText;

            if (this.underlineStroke != null)
            {
                textRunProperties.underlineStroke = this.underlineStroke.Clone();
            }

            textRunProperties.underlineStroke_FollowsText = this.underlineStroke_FollowsText;
            // Strings are immutable, so sharing the same references between the source and the
            // copy is enough.
            textRunProperties.alternativeLanguage = this.alternativeLanguage;
            textRunProperties.bold = this.bold;
            textRunProperties.baseline = this.baseline;
            textRunProperties.bookmarkLinkTarget = this.bookmarkLinkTarget;
            // The has flags are copied with their values; without them the copy would drop cap,
            // strike and u on output even though the enum values matched.
            textRunProperties.cap = this.cap;
            textRunProperties.hasCap = this.hasCap;
            textRunProperties.dirty = this.dirty;
            textRunProperties.spellingError = this.spellingError;
            textRunProperties.italic = this.italic;
            textRunProperties.kerning = this.kerning;
            textRunProperties.kumimoji = this.kumimoji;
            textRunProperties.language = this.language;
            textRunProperties.noProofing = this.noProofing;
            textRunProperties.normalizeHeights = this.normalizeHeights;
            textRunProperties.smartTagClean = this.smartTagClean;
            textRunProperties.smartTagID = this.smartTagID;
            textRunProperties.spacing = this.spacing;
            textRunProperties.strike = this.strike;
            textRunProperties.hasStrike = this.hasStrike;
            textRunProperties.fontSize = this.fontSize;
            textRunProperties.hasUnderline = this.hasUnderline;
            textRunProperties.underline = this.underline;

            // The raw extension XML is shared as the same immutable string.
            textRunProperties.extensionListXml = this.extensionListXml;

            return textRunProperties;
        }

        /// <summary>
        /// Builds the rPr element by string concatenation: an attribute string, then a
        /// child-element string, then both wrapped in a:rPr tags.
        /// </summary>
        public override string ToString()
        {
            string returnValue = "";
            string attributesValue = "";

            // Each attribute fragment ends in a space, so the fragments can be appended one after
            // another; the order of attributes carries no meaning in XML.
            if (this.kumimoji.HasValue)
            {
                attributesValue = attributesValue + "kumimoji=\"" + (this.kumimoji.Value ? "1" : "0") + "\" ";
            }

            if (this.language != null)
            {
                // Free-text values are passed through XmlUtil.EncodeXml before they go inside the
                // double quotes.
                attributesValue = attributesValue + "lang=\"" + XmlUtil.EncodeXml(this.language) + "\" ";
            }

            if (this.alternativeLanguage != null)
            {
                attributesValue = attributesValue + "altLang=\"" + XmlUtil.EncodeXml(this.alternativeLanguage) + "\" ";
            }

            // A size outside 1 to 4000 is left out, which also covers the unset value 0.
            if (this.fontSize >= 1 && this.fontSize <= 4000)
            {
                // The cast truncates: 10.5 gives 1050, while a value stored as 10.555 gives 1055.5
                // before the cast and so 1055.
                int size = (int)(this.fontSize * 100);
                attributesValue = attributesValue + "sz=\"" + size.ToString() + "\" ";
            }

            if (this.bold.HasValue)
            {
                attributesValue = attributesValue + "b=\"" + (this.bold.Value ? "1" : "0") + "\" ";
            }

            if (this.italic.HasValue)
            {
                attributesValue = attributesValue + "i=\"" + (this.italic.Value ? "1" : "0") + "\" ";
            }

            // hasUnderline, not the enum value, decides; once u has been parsed or Underline
            // assigned, the attribute is always written.
            if (this.hasUnderline)
            {
                attributesValue = attributesValue + "u=\"" + Util.GetTextUnderlineType(this.underline) + "\" ";
            }

            if (this.hasStrike)
            {
                attributesValue = attributesValue + "strike=\"" + Util.GetTextStrikeType(this.strike) + "\" ";
            }

            // Any value of 0 or more is written, so Kerning = 0 produces kern="0", while -1 or
            // lower leaves the attribute out.
            if (this.kerning > -1)
            {
                attributesValue = attributesValue + "kern=\"" + this.kerning.ToString() + "\" ";
            }

            if (this.hasCap)
            {
                attributesValue = attributesValue + "cap=\"" + Util.GetTextCapsType(this.cap) + "\" ";
            }

            // Any spacing other than Int32.MinValue is written, negative values included.
            if (this.spacing != Int32.MinValue)
            {
                attributesValue = attributesValue + "spc=\"" + this.spacing.ToString() + "\" ";
            }

            if (this.normalizeHeights.HasValue)
            {
                attributesValue = attributesValue + "normalizeH=\"" + (this.normalizeHeights.Value ? "1" : "0") + "\" ";
            }

            if (this.baseline != Int32.MinValue)
            {
                attributesValue = attributesValue + "baseline=\"" + this.baseline.ToString() + "\" ";
            }

            if (this.noProofing.HasValue)
            {
                attributesValue = attributesValue + "noProof=\"" + (this.noProofing.Value ? "1" : "0") + "\" ";
            }

            // Only the non-default false is written, the true default never is.
            if (!this.dirty)
            {
                attributesValue = attributesValue + "dirty= \"0\" ";
            }

            if (this.spellingError.HasValue)
            {
                attributesValue = attributesValue + "err=\"" + (this.spellingError.Value ? "1" : "0") + "\" ";
            }

            // Like dirty, only the false state of smtClean is written.
            if (!this.smartTagClean)
            {
                attributesValue = attributesValue + "smtClean=\"0\" ";
            }

            if (this.smartTagID > -1)
            {
                attributesValue = attributesValue + "smtId=\"" + this.smartTagID.ToString() + "\" ";
            }

            if (this.bookmarkLinkTarget != null)
            {
                attributesValue = attributesValue + "bmk=\"" + XmlUtil.EncodeXml(this.bookmarkLinkTarget) + "\" ";
            }

            // Children are appended in the order of the DrawingML text-character-properties
            // sequence: outline, fills, effects, highlight, underline stroke, underline fill,
            // fonts, then extLst; reordering these blocks can produce output that schema-aware
            // readers reject.
            string elementsValue = "";

            if (this.outline != null)
            {
                elementsValue += this.outline.ToString();
            }

            // The fill branches are tested one after another, and every fill that is set gets
            // written, in this order.
            if (this.noFill != null)
            {
                elementsValue += this.noFill.ToString();
            }

            if (this.solidFill != null)
            {
                elementsValue += this.solidFill.ToString();
            }

            if (this.gradientFill != null)
            {
                elementsValue += this.gradientFill.ToString();
            }

            if (this.pictureFill != null)
            {
                elementsValue += this.pictureFill.ToString();
            }

            if (this.patternFill != null)
            {
                elementsValue += this.patternFill.ToString();
            }

            if (this.groupFill != null)
            {
                elementsValue += this.groupFill.ToString();
            }

            if (this.effectList != null)
            {
                elementsValue += this.effectList.ToString();
            }

            if (this.effectDag != null)
            {
                elementsValue += this.effectDag.ToString();
            }

            if (this.highlightColor != null)
            {
                elementsValue += this.highlightColor.ToString();
            }

            // uLnTx is written before uLn, and uFillTx before uFill below, matching where each
            // pair sits in the element sequence.
            if (this.underlineStroke_FollowsText)
            {
                elementsValue += "<a:uLnTx/>";
            }

            if (this.underlineStroke != null)
            {
                elementsValue += this.underlineStroke.ToString();
            }

            if (this.underlineFill_PropertiesFollowText)
            {
                elementsValue += "<a:uFillTx/>";
            }

            if (this.underlineFill != null)
            {
                elementsValue += this.underlineFill.ToString();
            }

            if (this.latinFont != null)
            {
                elementsValue += this.latinFont.ToString();
            }

            if (this.eastAsianFont != null)
            {
                elementsValue += this.eastAsianFont.ToString();
            }

            if (this.complexScriptFont != null)
            {
                elementsValue += this.complexScriptFont.ToString();
            }

            if (this.symbolFont != null)
            {
                elementsValue += this.symbolFont.ToString();
            }

            // The stored inner XML is inserted as it is, with no encoding, so it must already be
            // well-formed markup in scope of the prefixes that its parent declares.
            if (this.extensionListXml != null)
            {
                elementsValue += "<a:extLst>";
                elementsValue += this.extensionListXml;
                elementsValue += "</a:extLst>";
            }

            // The a: prefix is not declared here, so the fragment is only well-formed inside a
            // parent that binds a to the DrawingML main namespace; the empty attribute case still
            // leaves the space after rPr.
            returnValue = "<a:rPr " + attributesValue + ">" + elementsValue + "</a:rPr>";
            return returnValue;
        }

        /// <summary>
        /// Returns true only for the exact string "1"; "true", "on", null and every other value
        /// give false.
        /// </summary>
        internal static bool ParseNs(string value)
        {
            if (value == "1")
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Raw inner XML of extLst with no surrounding tags; setting it to null removes the
        /// a:extLst element from the output.
        /// </summary>
        public string ExtensionListXml
        {
            get { return extensionListXml; }
            set { extensionListXml = value; }
        }

        public PictureFill PictureFill
        {
            get { return this.pictureFill; }
            set 
            { 
                this.pictureFill = value;
            }
        }

        public ComplexScriptFont ComplexScriptFont
        {
            get { return this.complexScriptFont; }
            set 
            { 
                this.complexScriptFont = value;
            }
        }

        public EastAsianFont EastAsianFont
        {
            get { return this.eastAsianFont; }
            set 
            { 
                this.eastAsianFont = value;
            }
        }

        public EffectDag EffectDag
        {
            get { return this.effectDag; }
            set 
            { 
                this.effectDag = value;
            }
        }

        public EffectList EffectList
        {
            get { return this.effectList; }
            set 
            { 
                this.effectList = value;
            }
        }

        public GradientFill GradientFill
        {
            get { return this.gradientFill; }
            set 
            { 
                this.gradientFill = value;
            }
        }

        public GroupFill GroupFill
        {
            get { return this.groupFill; }
            set
            {
                this.groupFill = value;
            }
        }

        public HighlightColor HighlightColor
        {
            get { return this.highlightColor; }
            set 
            { 
                this.highlightColor = value;
            }
        }

        public LatinFont LatinFont
        {
            get { return this.latinFont; }
            set 
            { 
                this.latinFont = value;
            }
        }

        public Outline Outline
        {
            get { return this.outline; }
            set 
            { 
                this.outline = value;
            }
        }

        public NoFill NoFill
        {
            get { return this.noFill; }
            set 
            { 
                this.noFill = value;
            }
        }

        public PatternFill PatternFill
        {
            get { return this.patternFill; }
            set 
            { 
                this.patternFill = value;
            }
        }

        public SolidFill SolidFill
        {
            get { return this.solidFill; }
            set 
            { 
                this.solidFill = value;
            }
        }

        public SymbolFont SymbolFont
        {
            get { return this.symbolFont; }
            set 
            { 
                this.symbolFont = value;
            }
        }

        public UnderlineFill UnderlineFill
        {
            get { return this.underlineFill; }
            set 
            { 
                this.underlineFill = value;
            }
        }

        public bool UnderlineFillPropertiesFollowText
        {
            get { return this.underlineFill_PropertiesFollowText; }
            set
            {
                this.underlineFill_PropertiesFollowText = value;
            }
        }

        public UnderlineStroke UnderlineStroke
        {
            get { return this.underlineStroke; }
            set 
            { 
                this.underlineStroke = value;
            }
        }

        public bool UnderlineFollowsText
        {
            get { return this.underlineStroke_FollowsText; }
            set
            {
                this.underlineStroke_FollowsText = value;
            }
        }

        public string AlternativeLanguage
        {
            get { return this.alternativeLanguage; }
            set
            {
                this.alternativeLanguage = value;
            }
        }

        /// <summary>
        /// Reads false when b was never set; setting false still marks it as set, so b="0" is then
        /// written.
        /// </summary>
        public bool Bold
        {
            get { return this.bold.GetValueOrDefault(); }
            set
            {
                this.bold = value;
            }
        }

        /// <summary>
        /// Returns Int32.MinValue when no baseline is set; assigning that value makes ToString
        /// leave the attribute out again.
        /// </summary>
        public int Baseline
        {
            get { return this.baseline; }
            set
            {
                this.baseline = value;
            }
        }

        public string BookmarkLinkTarget
        {
            get { return this.bookmarkLinkTarget; }
            set
            {
                this.bookmarkLinkTarget = value;
            }
        }

        /// <summary>
        /// Assigning any value, None included, turns on the cap attribute, and no member here turns
        /// it back off.
        /// </summary>
        public TextCapsType Cap
        {
            get { return this.cap; }
            set
            {
                this.cap = value;
                this.hasCap = true;
            }
        }

        /// <summary>
        /// Setting false causes the dirty attribute to be written; setting true again leaves it
        /// out.
        /// </summary>
        public bool Dirty
        {
            get { return this.dirty; }
            set
            {
                this.dirty = value;
            }
        }

        /// <summary>
        /// Like Bold, reads false when unset, and any assignment causes err to be written.
        /// </summary>
        public bool SpellingError
        {
            get { return this.spellingError.GetValueOrDefault(); }
            set
            {
                this.spellingError = value;
            }
        }

        public bool Italic
        {
            get { return this.italic.GetValueOrDefault(); }
            set
            {
                this.italic = value;
            }
        }

        /// <summary>
        /// -1 reads as unset; assigning a value below zero leaves kern out of the output.
        /// </summary>
        public int Kerning
        {
            get { return this.kerning; }
            set
            {
                this.kerning = value;
            }
        }

        /// <summary>
        /// Reads false when kumimoji was never set; any assignment causes it to be written as 1 or
        /// 0.
        /// </summary>
        public bool Kumimoji
        {
            get { return this.kumimoji.GetValueOrDefault(); }
            set
            {
                this.kumimoji = value;
            }
        }

        public string Language
        {
            get { return this.language; }
            set
            {
                this.language = value;
            }
        }

        /// <summary>
        /// Reads false when unset; setting it either way writes noProof.
        /// </summary>
        public bool NoProofing
        {
            get { return this.noProofing.GetValueOrDefault(); }
            set
            {
                this.noProofing = value;
            }
        }

        /// <summary>
        /// Reads false when unset; setting it either way writes normalizeH.
        /// </summary>
        public bool NormalizeHeights
        {
            get { return this.normalizeHeights.GetValueOrDefault(); }
            set
            {
                this.normalizeHeights = value;
            }
        }

        /// <summary>
        /// true is the default and is not written; false writes smtClean="0".
        /// </summary>
        public bool SmartTagClean
        {
            get { return this.smartTagClean; }
            set
            {
                this.smartTagClean = value;
            }
        }

        /// <summary>
        /// -1 reads as unset; any value of 0 or more is written as smtId.
        /// </summary>
        public int SmartTagID
        {
            get { return this.smartTagID; }
            set
            {
                this.smartTagID = value;
            }
        }

        /// <summary>
        /// Int32.MinValue reads as unset and is the only value ToString leaves out.
        /// </summary>
        public int Spacing
        {
            get { return this.spacing; }
            set
            {
                this.spacing = value;
            }
        }

        /// <summary>
        /// Assigning any value, None included, turns on the strike attribute for output.
        /// </summary>
        public TextStrikeType Strike
        {
            get { return this.strike; }
            set
            {
                this.strike = value;
                this.hasStrike = true;
            }
        }

        /// <summary>
        /// Size in whole points, 100 times smaller than sz; a value of 0 or outside 1 to 4000 is
        /// kept but not written.
        /// </summary>
        public double FontSize
        {
            get { return this.fontSize; }
            set
            {
                this.fontSize = value;
            }
        }

        /// <summary>
        /// Assigning any value, None included, turns on the u attribute for output, and Clone
        /// carries that flag over.
        /// </summary>
        public TextUnderlineType Underline
        {
            get { return this.underline; }
            set
            {
                this.underline = value;
                this.hasUnderline = true;
            }
        }
    }
}
