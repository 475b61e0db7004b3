/*
 * Holds the paragraph-level properties of a DrawingML text paragraph: it reads them from an
 * element in the "a" namespace through OpenXmlReader, keeps them in fields, deep-copies them and
 * writes them back out as an XML string. Parse reads the element's attributes first, then walks
 * its child nodes until the element's own end, picking out spacing, bullet, tab list, default run
 * properties and the extension list. Unset integers are kept as int.MinValue, unset enums as None
 * and unset booleans as null, so ToString writes only what was read or assigned. IsEmpty lets a
 * caller recognise output that carries no attributes and no children.
 */
using System.Xml;
using System.Xml.Serialization;
using System.Collections.Generic;

namespace Independentsoft.Office.Drawing
{
    public class TextParagraphProperties
    {
        /// <summary>
        /// Raw inner XML of the extLst child, kept as text and written back unchanged; it is never
        /// parsed into objects.
        /// </summary>
        private string extensionListXml;
        private TextSpacing lineSpacing;
        private TextSpacing spaceBefore;
        private TextSpacing spaceAfter;
        private TextBulletColor textBulletColor;
        private TextBulletSize textBulletSize;
        private TextBulletTypeface textBulletTypeface;
        private TextBullet textBullet;
        /// <summary>
        /// Starts as an empty list and is never replaced, so it is never null; TabStops hands out
        /// this same list, so callers edit it in place.
        /// </summary>
        private IList<TabStop> tabStops = new List<TabStop>();
        /// <summary>
        /// Starts as an instance and is only replaced by another instance, never by null, which is
        /// why Clone and ToString use it without a null check.
        /// </summary>
        private DefaultTextRunProperties defaultTextRunProperties = new DefaultTextRunProperties();
        /// <summary>
        /// None is the "not set" marker; ToString writes no algn attribute while it holds.
        /// </summary>
        private TextAlignmentType alignment = TextAlignmentType.None;
        /// <summary>
        /// int.MinValue is the "not set" marker for this and the other integer fields; ToString
        /// writes the attribute only when the value is greater than it.
        /// </summary>
        private int defaultTabSize = int.MinValue;
        /// <summary>
        /// Null means the attribute was absent; the public getter turns null into false, so reading
        /// the property cannot tell absent from false.
        /// </summary>
        private bool? eastAsianLineBreak = null;
        private TextFontAlignmentType fontAlignment = TextFontAlignmentType.None;
        private int indent = int.MinValue;
        private bool? hangingPunctuation = null;
        private bool? latinLineBreak = null;
        private TextIndentLevelType level = TextIndentLevelType.None;
        private int leftMargin = int.MinValue;
        private int rightMargin = int.MinValue;
        private bool? rightToLeft = null;

        public TextParagraphProperties()
        {

        }

        /// <summary>
        /// The reader must be positioned on the start element called name; parsing consumes nodes
        /// through that element's end.
        /// </summary>
        internal TextParagraphProperties(OpenXmlReader reader, string name)
        {
            Parse(reader, name);
        }

        private void Parse(OpenXmlReader reader, string name)
        {
            // All attributes are read before any Read call, because GetAttribute works on the
            // current node and the paragraph element's attributes are no longer reachable once the
            // child loop advances.
            string alignmentString = reader.reader.GetAttribute("algn");
            string defaultTabSizeString = reader.reader.GetAttribute("defTabSz");
            string eastAsianLineBreakString = reader.reader.GetAttribute("eaLnBrk");
            string fontAlignmentString = reader.reader.GetAttribute("fontAlgn");
            string hangingPunctuationString = reader.reader.GetAttribute("hangingPunct");
            string indentString = reader.reader.GetAttribute("indent");
            string latinLineBreakString = reader.reader.GetAttribute("latinLnBrk");
            string levelString = reader.reader.GetAttribute("lvl");
            string leftMarginString = reader.reader.GetAttribute("marL");
            string rightMarginString = reader.reader.GetAttribute("marR");
            string rightToLeftString = reader.reader.GetAttribute("rtl");

            // A missing or empty attribute leaves the field at its not-set marker, so an empty
            // string is treated the same as absence.
            if (alignmentString != null && alignmentString.Length > 0)
            {
                alignment = StringEnum.GetTextAlignmentType(alignmentString);
            }

            if (defaultTabSizeString != null && defaultTabSizeString.Length > 0)
            {
                // int.Parse throws on text that is not a whole number or does not fit an int, such
                // as "12.5", and that exception leaves the constructor.
                defaultTabSize = int.Parse(defaultTabSizeString);
            }

            if (eastAsianLineBreakString != null && eastAsianLineBreakString.Length > 0)
            {
                eastAsianLineBreak = OpenXmlBoolean.Parse(eastAsianLineBreakString);
            }

            if (fontAlignmentString != null && fontAlignmentString.Length > 0)
            {
                fontAlignment = StringEnum.GetTextFontAlignmentType(fontAlignmentString);
            }

            if (hangingPunctuationString != null && hangingPunctuationString.Length > 0)
            {
                hangingPunctuation = OpenXmlBoolean.Parse(hangingPunctuationString);
            }

            if (indentString != null && indentString.Length > 0)
            {
                indent = int.Parse(indentString);
            }

            if (latinLineBreakString != null && latinLineBreakString.Length > 0)
            {
                latinLineBreak = OpenXmlBoolean.Parse(latinLineBreakString);
            }

            if (levelString != null && levelString.Length > 0)
            {
                level = StringEnum.GetTextIndentLevelType(levelString);
            }

            if (leftMarginString != null && leftMarginString.Length > 0)
            {
                leftMargin = int.Parse(leftMarginString);
            }

            if (rightMarginString != null && rightMarginString.Length > 0)
            {
                rightMargin = int.Parse(rightMarginString);
            }

            if (rightToLeftString != null && rightToLeftString.Length > 0)
            {
                rightToLeft = OpenXmlBoolean.Parse(rightToLeftString);
            }


            // The loop ends on this element's end tag, or at once when the start element is
            // self-closing, so an element like <a:x marL="0"/> yields attributes but no children.
            while (!(reader.reader.LocalName == name && reader.reader.NamespaceURI == Namespace.A && (reader.reader.NodeType == XmlNodeType.EndElement || reader.reader.IsEmptyElement)))
            {
                if (reader.reader.LocalName == "lnSpc" && reader.reader.NamespaceURI == Namespace.A && reader.reader.IsStartElement())
                {
                    // Child constructors take the shared reader and advance it themselves; the
                    // Read at the bottom of the loop then steps on from wherever they stopped.
                    lineSpacing = new TextSpacing(reader, "lnSpc");
                }
                else if (reader.reader.LocalName == "spcBef" && reader.reader.NamespaceURI == Namespace.A && reader.reader.IsStartElement())
                {
                    spaceBefore = new TextSpacing(reader, "spcBef");
                }
                else if (reader.reader.LocalName == "spcAft" && reader.reader.NamespaceURI == Namespace.A && reader.reader.IsStartElement())
                {
                    spaceAfter = new TextSpacing(reader, "spcAft");
                }
                else if (reader.reader.LocalName == "buClrTx" && reader.reader.NamespaceURI == Namespace.A && reader.reader.IsStartElement())
                {
                    // buClrTx carries no data, so no reader is passed; buClrTx and buClr assign
                    // the same field, so when both appear the later one wins, and the same holds
                    // for the size, typeface and bullet groups below.
                    textBulletColor = new TextBulletColorFollowText();
                }
                else if (reader.reader.LocalName == "buClr" && reader.reader.NamespaceURI == Namespace.A && reader.reader.IsStartElement())
                {
                    textBulletColor = new TextBulletColorSpecified(reader);
                }
                else if (reader.reader.LocalName == "buSzTx" && reader.reader.NamespaceURI == Namespace.A && reader.reader.IsStartElement())
                {
                    textBulletSize = new TextBulletSizeFollowText();
                }
                else if (reader.reader.LocalName == "buSzPct" && reader.reader.NamespaceURI == Namespace.A && reader.reader.IsStartElement())
                {
                    textBulletSize = new TextBulletSizePercent(reader);
                }
                else if (reader.reader.LocalName == "buSzPts" && reader.reader.NamespaceURI == Namespace.A && reader.reader.IsStartElement())
                {
                    textBulletSize = new TextBulletSizePoint(reader);
                }
                else if (reader.reader.LocalName == "buFontTx" && reader.reader.NamespaceURI == Namespace.A && reader.reader.IsStartElement())
                {
                    textBulletTypeface = new TextBulletTypefaceFollowText();
                }
                else if (reader.reader.LocalName == "buFont" && reader.reader.NamespaceURI == Namespace.A && reader.reader.IsStartElement())
                {
                    textBulletTypeface = new TextFont(reader);
                }
                else if (reader.reader.LocalName == "buNone" && reader.reader.NamespaceURI == Namespace.A && reader.reader.IsStartElement())
                {
                    textBullet = new NoBullet();
                }
                else if (reader.reader.LocalName == "buAutoNum" && reader.reader.NamespaceURI == Namespace.A && reader.reader.IsStartElement())
                {
                    textBullet = new AutoNumberedBullet(reader);
                }
                else if (reader.reader.LocalName == "buChar" && reader.reader.NamespaceURI == Namespace.A && reader.reader.IsStartElement())
                {
                    textBullet = new CharacterBullet(reader);
                }
                else if (reader.reader.LocalName == "buBlip" && reader.reader.NamespaceURI == Namespace.A && reader.reader.IsStartElement())
                {
                    textBullet = new PictureBullet(reader);
                }
                else if (reader.reader.LocalName == "tabLst" && reader.reader.NamespaceURI == Namespace.A && reader.reader.IsStartElement())
                {
                    // Reads tab entries until the tabLst end tag, or stops at once on a
                    // self-closing tabLst; entries are appended in document order to whatever the
                    // list already holds.
                    while (!(reader.reader.LocalName == "tabLst" && reader.reader.NamespaceURI == Namespace.A && (reader.reader.NodeType == XmlNodeType.EndElement || reader.reader.IsEmptyElement)))
                    {
                        if (reader.reader.LocalName == "tab" && reader.reader.NamespaceURI == Namespace.A && reader.reader.IsStartElement())
                        {
                            TabStop item = new TabStop(reader);
                            tabStops.Add(item);
                        }

                        // Advances one node per pass; the outer loop's Read then moves past the
                        // tabLst end tag after this inner loop finishes.
                        reader.reader.Read();
                    }
                }
                else if (reader.reader.LocalName == "defRPr" && reader.reader.NamespaceURI == Namespace.A && reader.reader.IsStartElement())
                {
                    // Replaces the empty instance set by the field initializer.
                    defaultTextRunProperties = new DefaultTextRunProperties(reader);
                }
                else if (reader.reader.LocalName == "extLst" && reader.reader.NamespaceURI == Namespace.A && reader.reader.IsStartElement())
                {
                    // An empty extLst has no inner XML; Skip moves past it and continue avoids the
                    // bottom Read, which would otherwise skip one more node, leaving
                    // extensionListXml null.
                    if (reader.reader.IsEmptyElement)
                    {
                        reader.reader.Skip();
                        continue;
                    }

                    // ReadInnerXml leaves the reader on the node after extLst's end tag; continue
                    // is needed because an extra Read could step past this element's own end tag
                    // when extLst is the last child, and the loop would then never see its exit
                    // condition.
                    extensionListXml = reader.reader.ReadInnerXml();
                    continue;
                }

                // Any node not matched above, including whitespace, text and end tags, is passed
                // over one node at a time.
                reader.reader.Read();
            }
        }

        /// <summary>
        /// Returns a deep copy: each object member is copied through its own Clone or GetClone and
        /// null members stay null, while enums, integers, nullable booleans and the immutable
        /// extension string are copied by value.
        /// </summary>
        public TextParagraphProperties Clone()
        {
            TextParagraphProperties properties = new TextParagraphProperties();


            if (lineSpacing != null)
            {
                properties.lineSpacing = lineSpacing.Clone();
            }

            if (spaceBefore != null)
            {
                properties.spaceBefore = spaceBefore.Clone();
            }

            if (spaceAfter != null)
            {
                properties.spaceAfter = spaceAfter.Clone();
            }

            if (textBulletColor != null)
            {
                properties.textBulletColor = textBulletColor.GetClone();
            }

            if (textBulletSize != null)
            {
                properties.textBulletSize = textBulletSize.GetClone();
            }

            if (textBulletTypeface != null)
            {
                properties.textBulletTypeface = textBulletTypeface.GetClone();
            }

            if (textBullet != null)
            {
                properties.textBullet = textBullet.GetClone();
            }

            // Every tab stop is cloned, so edits to the copy's list or its items do not reach the
            // original.
            foreach (TabStop item in tabStops)
            {
                properties.tabStops.Add(item.Clone());
            }

            properties.defaultTextRunProperties = defaultTextRunProperties.Clone();
            properties.alignment = alignment;
            properties.defaultTabSize = defaultTabSize;
            properties.eastAsianLineBreak = eastAsianLineBreak;
            properties.fontAlignment = fontAlignment;
            properties.hangingPunctuation = hangingPunctuation;
            properties.indent = indent;
            properties.latinLineBreak = latinLineBreak;
            properties.level = level;
            properties.leftMargin = leftMargin;
            properties.rightMargin = rightMargin;
            properties.rightToLeft = rightToLeft;
            properties.extensionListXml = extensionListXml;

            return properties;
        }

        /// <summary>
        /// Builds the element as "&lt;a:" + name + "&gt;" with attributes only for values that are
        /// set, then children in a fixed order: line spacing, space before, space after, bullet
        /// color, size, typeface, bullet, tab list, default run properties, extension list. For
        /// example, with name "x", leftMargin 342900 and rightToLeft true, the result is &lt;a:x
        /// marL="342900" rtl="1"&gt;&lt;/a:x&gt;.
        /// </summary>
        internal string ToString(string name)
        {
            string result = "";

            string attributes = "";

            // Attribute order here is marL, marR, lvl, indent, algn, defTabSz, rtl, eaLnBrk,
            // fontAlgn, latinLnBrk, hangingPunct, which differs from the order Parse reads them;
            // attribute order has no meaning in XML.
            if (leftMargin > int.MinValue)
            {
                attributes = attributes + " marL=\"" + leftMargin.ToString() + "\"";
            }

            if (rightMargin > int.MinValue)
            {
                attributes = attributes + " marR=\"" + rightMargin.ToString() + "\"";
            }

            if (level != TextIndentLevelType.None)
            {
                attributes = attributes + " lvl=\"" + StringEnum.GetTextIndentLevelType(level) + "\"";
            }

            // Zero and negative values are written because only the int.MinValue marker is
            // excluded; an indent of -342900 gives indent="-342900".
            if (indent > int.MinValue)
            {
                attributes = attributes + " indent=\"" + indent.ToString() + "\"";
            }

            if (alignment != TextAlignmentType.None)
            {
                attributes = attributes + " algn=\"" + StringEnum.GetTextAlignmentType(alignment) + "\"";
            }

            if (defaultTabSize > int.MinValue)
            {
                attributes = attributes + " defTabSz=\"" + defaultTabSize.ToString() + "\"";
            }

            if (rightToLeft.HasValue)
            {
                // Booleans are written as "1" or "0", and a stored false is written as well, since
                // only null is skipped.
                attributes = attributes + " rtl=\"" + ((bool)rightToLeft == true ? "1" : "0") + "\"";
            }

            if (eastAsianLineBreak.HasValue)
            {
                attributes = attributes + " eaLnBrk=\"" + ((bool)eastAsianLineBreak == true ? "1" : "0") + "\"";
            }

            if (fontAlignment != TextFontAlignmentType.None)
            {
                attributes = attributes + " fontAlgn=\"" + StringEnum.GetTextFontAlignmentType(fontAlignment) + "\"";
            }

            if (latinLineBreak.HasValue)
            {
                attributes = attributes + " latinLnBrk=\"" + ((bool)latinLineBreak == true ? "1" : "0") + "\"";
            }

            if (hangingPunctuation.HasValue)
            {
                attributes = attributes + " hangingPunct=\"" + ((bool)hangingPunctuation == true ? "1" : "0") + "\"";
            }

            // A start tag and a separate end tag are always written, never a self-closing element,
            // even with no attributes or children; this is the exact shape IsEmpty compares
            // against.
            result = "<a:" + name + attributes + ">";

            if (lineSpacing != null)
            {
                result += lineSpacing.ToString("lnSpc");
            }

            if (spaceBefore != null)
            {
                result += spaceBefore.ToString("spcBef");
            }

            if (spaceAfter != null)
            {
                result += spaceAfter.ToString("spcAft");
            }

            if (textBulletColor != null)
            {
                result += textBulletColor.ToString();
            }

            if (textBulletSize != null)
            {
                result += textBulletSize.ToString();
            }

            if (textBulletTypeface != null)
            {
                result += textBulletTypeface.ToString();
            }

            if (textBullet != null)
            {
                result += textBullet.ToString();
            }

            // An empty list writes no tabLst at all, rather than an empty one.
            if (tabStops.Count > 0)
            {
                result += "<a:tabLst>";
                for (int i = 0; i < tabStops.Count; i++)
                {
                    result += tabStops[i].ToString();
                }
                result += "</a:tabLst>";
            }

            // The default run properties are always serialized, but appended only when
            // DefaultTextRunProperties.IsEmpty reports that the text carries something.
            string defaultPropertiesResult = defaultTextRunProperties.ToString();

            if (!DefaultTextRunProperties.IsEmpty(defaultPropertiesResult))
            {
                result += defaultPropertiesResult;
            }

            if (extensionListXml != null)
            {
                // The stored XML is wrapped back in extLst without any change or escaping.
                result += "<a:extLst>" + extensionListXml + "</a:extLst>";
            }

            result = result + "</a:" + name + ">";

            return result;
        }

        /// <summary>
        /// True only on exact string equality with the output of an element that has no attributes
        /// and no children, for example "&lt;a:x&gt;&lt;/a:x&gt;" for name "x"; the name must match
        /// the one passed to ToString.
        /// </summary>
        internal static bool IsEmpty(string value, string name)
        {
            if (value == "<a:" + name + "></a:" + name + ">")
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Gets or sets extenstion list xml. 
        /// </summary>
        public string ExtensionListXml
        {
            get { return extensionListXml; }
            set { extensionListXml = value; }
        }

        /// <summary>
        /// Gets or sets the line spacing between the lines of text. 
        /// </summary>
        public TextSpacing LineSpacing
        {
            get { return lineSpacing; }
            set { lineSpacing = value; }
        }

        /// <summary>
        /// Gets or sets the space before a paragraph. 
        /// </summary>
        public TextSpacing SpaceBefore
        {
            get { return spaceBefore; }
            set { spaceBefore = value; }
        }

        /// <summary>
        /// Gets or sets the space after a paragraph. 
        /// </summary>
        public TextSpacing SpaceAfter
        {
            get { return spaceAfter; }
            set { spaceAfter = value; }
        }

        /// <summary>
        /// Gets or sets the text bullet color. 
        /// </summary>
        public TextBulletColor TextBulletColor
        {
            get { return textBulletColor; }
            set { textBulletColor = value; }
        }

        /// <summary>
        /// Gets or sets the text bullet size. 
        /// </summary>
        public TextBulletSize TextBulletSize
        {
            get { return textBulletSize; }
            set { textBulletSize = value; }
        }

        /// <summary>
        /// Gets or sets the text bullet typeface. 
        /// </summary>
        public TextBulletTypeface TextBulletTypeface
        {
            get { return textBulletTypeface; }
            set { textBulletTypeface = value; }
        }

        /// <summary>
        /// Gets or sets the text bullet. 
        /// </summary>
        public TextBullet TextBullet
        {
            get { return textBullet; }
            set { textBullet = value; }
        }

        /// <summary>
        /// Gets the tab stops. 
        /// </summary>
        public IList<TabStop> TabStops
        {
            // Getter only, yet the returned list is the live field, so adding or removing items
            // changes what ToString writes.
            get { return tabStops; }
        }

        /// <summary>
        /// Gets the default text run properties. 
        /// </summary>
        public DefaultTextRunProperties DefaultTextRunProperties
        {
            // Getter only; the instance is changed through its own members.
            get { return defaultTextRunProperties; }
        }

        /// <summary>
        /// Gets or sets the aligment type. 
        /// </summary>
        public TextAlignmentType Alignment
        {
            get { return alignment; }
            set { alignment = value; }
        }

        /// <summary>
        /// Gets or sets the default tab size. 
        /// </summary>
        public int DefaultTabSize
        {
            // Returns int.MinValue while unset; assigning int.MinValue makes the value count as
            // unset again and drops defTabSz from the output.
            get { return defaultTabSize; }
            set { defaultTabSize = value; }
        }

        /// <summary>
        /// Gets or sets a value that defines whether East Asian text can break on any character. 
        /// </summary>
        public bool EastAsianLineBreak
        {
            // Null reads as false; any assignment stores a real value, so after setting false the
            // attribute is still written as eaLnBrk="0".
            get { if (eastAsianLineBreak == null) { return false; } else { return (bool)eastAsianLineBreak; } }
            set { eastAsianLineBreak = value; }
        }

        /// <summary>
        /// Gets or sets a value that defines how Latin text is aligned when two scripts' font sizes are different on the same line. 
        /// </summary>
        public TextFontAlignmentType FontAlignment
        {
            get { return fontAlignment; }
            set { fontAlignment = value; }
        }

        /// <summary>
        /// Gets or sets a value that represents indenting. 
        /// </summary>
        public int Indent
        {
            // Shares the int.MinValue marker, so an unset indent reads as int.MinValue, not zero.
            get { return indent; }
            set { indent = value; }
        }

        /// <summary>
        /// Gets or sets a value that specifies whether punctuation marks go on the outside edge of text when justified for this paragraph. 
        /// </summary>
        public bool HangingPunctuation
        {
            // Null reads as false; assigning false still causes hangingPunct="0" to be written.
            get { if (hangingPunctuation == null) { return false; } else { return (bool)hangingPunctuation; } }
            set { hangingPunctuation = value; }
        }

        /// <summary>
        /// Gets or sets a value that defines whether Latin text can break on any character. 
        /// </summary>
        public bool LatinLineBreak
        {
            // Null reads as false; assigning false still causes latinLnBrk="0" to be written.
            get { if (latinLineBreak == null) { return false; } else { return (bool)latinLineBreak; } }
            set { latinLineBreak = value; }
        }

        /// <summary>
        /// Gets or sets the indent level. 
        /// </summary>
        public TextIndentLevelType Level
        {
            // None means unset, and no lvl attribute is written for it.
            get { return level; }
            set { level = value; }
        }

        /// <summary>
        /// Gets or sets a value that represents left margin. 
        /// </summary>
        public int LeftMargin
        {
            // Returns int.MinValue while unset; assigning it clears the margin from the output.
            get { return leftMargin; }
            set { leftMargin = value; }
        }

        /// <summary>
        /// Gets or sets a value that represents right margin. 
        /// </summary>
        public int RightMargin
        {
            get { return rightMargin; }
            set { rightMargin = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the paragraph is formatted as right to left. 
        /// </summary>
        public bool RightToLeft
        {
            // Null reads as false; assigning false still causes rtl="0" to be written.
            get { if (rightToLeft == null) { return false; } else { return (bool)rightToLeft; } }
            set { rightToLeft = value; }
        }
    }
}
