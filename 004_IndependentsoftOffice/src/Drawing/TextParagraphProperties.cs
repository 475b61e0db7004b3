/*
 * Holds the paragraph-level settings of a DrawingML text paragraph, reads them from an XML element
 * whose local name the caller supplies, and writes them back as an "a:"-prefixed element string.
 * Parse reads the attributes first, then walks the child nodes with the same reader until that
 * element closes, building a child object for each known element. In the fields, int.MinValue, a
 * None enum member or a null nullable bool means "not set", and ToXml writes only settings that
 * are set and children that are non-null. Clone builds a new instance, calls Clone on each child
 * and copies the value fields. The present and hasTabList flags let ToXml write an empty element
 * or an empty tab list back the same way it was read, and IsEmpty lets callers recognise output
 * with no content.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Drawing
{
    public class TextParagraphProperties
    {
        /// <summary>
        /// Child-element values. Null means the element is absent, and ToXml skips it.
        /// </summary>
        private ExtensionList           extensionList;
        private TextSpacing             lineSpacing;
        private TextSpacing             spaceBefore;
        private TextSpacing             spaceAfter;
        private TextBulletColor         textBulletColor;
        private TextBulletSize          textBulletSize;
        private TextBulletTypeface      textBulletTypeface;
        private TextBullet              textBullet;
        /// <summary>
        /// Starts empty, not null, so Clone and ToXml can loop over it without a check.
        /// </summary>
        private IList<TabStop>          tabStops = new List<TabStop>();
        /// <summary>
        /// Kept non-null: it starts as an empty instance, the setter replaces null with a new one,
        /// and Parse only ever assigns a constructed object. Clone and ToXml depend on this.
        /// </summary>
        private DefaultTextRunProperties defaultTextRunProperties = new DefaultTextRunProperties();

        /// <summary>
        /// Attribute values. int.MinValue, None or null means "not set", and ToXml leaves such
        /// attributes out.
        /// </summary>
        private TextAlignmentType       alignment = TextAlignmentType.None;
        private int                     defaultTabSize = int.MinValue;
        private Nullable<bool>          eastAsianLineBreak;
        private TextFontAlignmentType   fontAlignment = TextFontAlignmentType.None;
        private Nullable<bool>          hangingPunctuation;
        private int                     indent = int.MinValue;
        private Nullable<bool>          latinLineBreak;
        private TextIndentLevelType     level = TextIndentLevelType.None;
        private int                     leftMargin = int.MinValue;
        private int                     rightMargin = int.MinValue;
        private Nullable<bool>          rightToLeft;
        
        /// <summary>
        /// True only when the instance was filled by Parse (or copied from one that was). ToXml
        /// then writes an empty result as a self-closing tag.
        /// </summary>
        private bool                    present = false; 
        /// <summary>
        /// Records that a tabLst element was read, even an empty one, so that ToXml can write
        /// "&lt;a:tabLst/&gt;" when no tab stops are left.
        /// </summary>
        private bool                    hasTabList = false;

        public TextParagraphProperties()
        {
        }
        
        /// <summary>
        /// The reader must be positioned on the start of the element named localName. That name is
        /// also the end tag Parse looks for.
        /// </summary>
        internal TextParagraphProperties(InternalXmlReader reader, string localName)
        {
            Parse(reader, localName);
        }

        private void Parse(InternalXmlReader reader, string localName)
        {
            // Set before any parsing, so an element with no attributes or children still counts as
            // present.
            present = true;

            // GetAttribute returns null for a missing attribute. Each value below is applied only
            // when it is non-null and non-empty, so missing or blank attributes keep their "not
            // set" defaults.
            string algn = reader.XmlReader.GetAttribute("algn");
            string defTabSz = reader.XmlReader.GetAttribute("defTabSz");
            string eaLnBrk = reader.XmlReader.GetAttribute("eaLnBrk");
            string fontAlgn = reader.XmlReader.GetAttribute("fontAlgn");
            string hangingPunct = reader.XmlReader.GetAttribute("hangingPunct");
            string indent = reader.XmlReader.GetAttribute("indent");
            string latinLnBrk = reader.XmlReader.GetAttribute("latinLnBrk");
            string lvl = reader.XmlReader.GetAttribute("lvl");
            string marL = reader.XmlReader.GetAttribute("marL");
            string marR = reader.XmlReader.GetAttribute("marR");
            string rtl = reader.XmlReader.GetAttribute("rtl");


            if (algn != null && algn.Length > 0)
            {
                alignment = DrawingEnumUtil.ParseTextAlignmentType(algn);
            }

            if (defTabSz != null && defTabSz.Length > 0)
            {
                // int.Parse throws on text that is not an integer or does not fit in an int. The
                // same applies to indent, marL and marR.
                defaultTabSize = int.Parse(defTabSz);
            }

            if (eaLnBrk != null && eaLnBrk.Length > 0)
            {
                eastAsianLineBreak = DrawingEnumUtil.ParseBoolean(eaLnBrk);
            }

            if (fontAlgn != null && fontAlgn.Length > 0)
            {
                fontAlignment = DrawingEnumUtil.ParseTextFontAlignmentType(fontAlgn);
            }

            if (hangingPunct != null && hangingPunct.Length > 0)
            {
                hangingPunctuation = DrawingEnumUtil.ParseBoolean(hangingPunct);
            }

            if (indent != null && indent.Length > 0)
            {
                // "this." is needed because the local string named indent hides the field.
                this.indent = int.Parse(indent);
            }

            if (latinLnBrk != null && latinLnBrk.Length > 0)
            {
                latinLineBreak = DrawingEnumUtil.ParseBoolean(latinLnBrk);
            }

            if (lvl != null && lvl.Length > 0)
            {
                level = DrawingEnumUtil.ParseTextIndentLevelType(lvl);
            }

            if (marL != null && marL.Length > 0)
            {
                leftMargin = int.Parse(marL);
            }

            if (marR != null && marR.Length > 0)
            {
                rightMargin = int.Parse(marR);
            }

            if (rtl != null && rtl.Length > 0)
            {
                rightToLeft = DrawingEnumUtil.ParseBoolean(rtl);
            }

            // On each pass the current node is checked against the known child elements, the
            // matching child object is built from the same reader, and then the code checks
            // whether the reader sits on the end of the localName element. If it does not, it
            // advances one node. Unknown elements are stepped over node by node. For a
            // self-closing element such as "<a:pPr/>", the first pass breaks at once.
            while (true)
            {
                if (reader.XmlReader.LocalName == "lnSpc" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    lineSpacing = new TextSpacing(reader, "lnSpc");
                }
                else if (reader.XmlReader.LocalName == "spcBef" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    spaceBefore = new TextSpacing(reader, "spcBef");
                }
                else if (reader.XmlReader.LocalName == "spcAft" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    spaceAfter = new TextSpacing(reader, "spcAft");
                }
                else if (reader.XmlReader.LocalName == "buClrTx" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    // The two bullet-colour elements share one field, so if both appear, whichever
                    // comes later in the input wins. The same holds for bullet size, bullet
                    // typeface and bullet kind below.
                    textBulletColor = new TextBulletColorFollowText();
                }
                else if (reader.XmlReader.LocalName == "buClr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    textBulletColor = new TextBulletColorSpecified(reader);
                }
                else if (reader.XmlReader.LocalName == "buSzTx" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    textBulletSize = new TextBulletSizeFollowText();
                }
                else if (reader.XmlReader.LocalName == "buSzPct" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    textBulletSize = new TextBulletSizePercent(reader);
                }
                else if (reader.XmlReader.LocalName == "buSzPts" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    textBulletSize = new TextBulletSizePoint(reader);
                }
                else if (reader.XmlReader.LocalName == "buFontTx" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    textBulletTypeface = new TextBulletTypefaceFollowText();
                }
                else if (reader.XmlReader.LocalName == "buFont" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    textBulletTypeface = new TextFont(reader);
                }
                else if (reader.XmlReader.LocalName == "buNone" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    textBullet = new NoBullet();
                }
                else if (reader.XmlReader.LocalName == "buAutoNum" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    textBullet = new AutoNumberedBullet(reader);
                }
                else if (reader.XmlReader.LocalName == "buChar" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    textBullet = new CharacterBullet(reader);
                }
                else if (reader.XmlReader.LocalName == "buBlip" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    textBullet = new PictureBullet(reader);
                }
                else if (reader.XmlReader.LocalName == "tabLst" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    // Set before reading any tabs, so "<a:tabLst/>" with no children is still
                    // remembered.
                    hasTabList = true;
                    // Collects every tab child until the reader reaches the tabLst end tag, or
                    // sees that tabLst is self-closing. Other nodes inside are skipped.
                    while (true)
                    {
                        if (reader.XmlReader.LocalName == "tab" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                        {
                            TabStop tabStop = new TabStop(reader);
                            tabStops.Add(tabStop);
                        }

                        if (reader.XmlReader.LocalName == "tabLst" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" &&
                            (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                        {
                            break;
                        }

                        reader.XmlReader.Read();
                    }
                }
                else if (reader.XmlReader.LocalName == "defRPr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    defaultTextRunProperties = new DefaultTextRunProperties(reader);
                }
                else if (reader.XmlReader.LocalName == "extLst" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    extensionList = new ExtensionList(reader);
                }

                // IsEmptyElement covers the self-closing form of the element, which has no
                // separate end node.
                if (reader.XmlReader.LocalName == localName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && 
                    (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        public TextParagraphProperties Clone()
        {
            // The copy starts from the public constructor, so its present flag is false until it
            // is copied below.
            TextParagraphProperties textParagraphPropertiesCopy = new TextParagraphProperties();

            if (lineSpacing != null)
            {
                textParagraphPropertiesCopy.lineSpacing = lineSpacing.Clone();
            }

            if (spaceBefore != null)
            {
                textParagraphPropertiesCopy.spaceBefore = spaceBefore.Clone();
            }

            if (spaceAfter != null)
            {
                textParagraphPropertiesCopy.spaceAfter = spaceAfter.Clone();
            }

            if (textBulletColor != null)
            {
                textParagraphPropertiesCopy.textBulletColor = textBulletColor.CloneTextBulletColor();
            }

            if (textBulletSize != null)
            {
                textParagraphPropertiesCopy.textBulletSize = textBulletSize.CloneTextBulletSize();
            }

            if (textBulletTypeface != null)
            {
                textParagraphPropertiesCopy.textBulletTypeface = textBulletTypeface.CloneTextBulletTypeface();
            }

            if (textBullet != null)
            {
                textParagraphPropertiesCopy.textBullet = textBullet.CloneTextBullet();
            }
            
            // Each tab stop is cloned into the copy's own list, so adding or removing tabs on one
            // object does not affect the other.
            foreach (TabStop tabStop in tabStops)
            {
                textParagraphPropertiesCopy.tabStops.Add(tabStop.Clone());
            }
           
            // No null check is needed here, because this field is never null.
            textParagraphPropertiesCopy.defaultTextRunProperties = defaultTextRunProperties.Clone();

            textParagraphPropertiesCopy.alignment = alignment;
            textParagraphPropertiesCopy.defaultTabSize = defaultTabSize;
            textParagraphPropertiesCopy.eastAsianLineBreak = eastAsianLineBreak;
            textParagraphPropertiesCopy.fontAlignment = fontAlignment;
            textParagraphPropertiesCopy.hangingPunctuation = hangingPunctuation;
            textParagraphPropertiesCopy.indent = indent;
            textParagraphPropertiesCopy.latinLineBreak = latinLineBreak;
            textParagraphPropertiesCopy.level = level;
            textParagraphPropertiesCopy.leftMargin = leftMargin;
            textParagraphPropertiesCopy.rightMargin = rightMargin;
            textParagraphPropertiesCopy.rightToLeft = rightToLeft;
            textParagraphPropertiesCopy.present = present;
            textParagraphPropertiesCopy.hasTabList = hasTabList;

            if (extensionList != null)
            {
                textParagraphPropertiesCopy.extensionList = extensionList.Clone();
            }

            return textParagraphPropertiesCopy;
        }

        /// <summary>
        /// Builds the element by string concatenation. Attributes come out in a fixed order (marL,
        /// marR, lvl, indent, algn, defTabSz, rtl, eaLnBrk, fontAlgn, latinLnBrk, hangingPunct),
        /// which differs from the order Parse reads them. Attribute order has no meaning in XML.
        /// </summary>
        internal string ToXml(string localName)
        {
            string attributeString = "";

            // Any value above int.MinValue is written, including zero and negative numbers.
            // Setting LeftMargin to int.MinValue removes the attribute.
            if (leftMargin > int.MinValue)
            {
                attributeString = attributeString + " marL=\"" + leftMargin.ToString() + "\"";
            }
        
            if (rightMargin > int.MinValue)
            {
                attributeString = attributeString + " marR=\"" + rightMargin.ToString() + "\"";
            }
        
            if (level != TextIndentLevelType.None)
            {
                // The same DrawingEnumUtil method name is used in the other direction, turning the
                // enum back into attribute text.
                attributeString = attributeString + " lvl=\"" + DrawingEnumUtil.ParseTextIndentLevelType(level) + "\"";
            }

            if (indent > int.MinValue)
            {
                attributeString = attributeString + " indent=\"" + indent.ToString() + "\"";
            }

            if (alignment != TextAlignmentType.None)
            {
                attributeString = attributeString + " algn=\"" + DrawingEnumUtil.ParseTextAlignmentType(alignment) + "\"";
            }

            if (defaultTabSize > int.MinValue)
            {
                attributeString = attributeString + " defTabSz=\"" + defaultTabSize.ToString() + "\"";
            }

            // A nullable bool is written whenever it has a value. For example, RightToLeft = false
            // stores false, not null, so rtl="0" is emitted.
            if (rightToLeft != null)
            {
                attributeString = attributeString + " rtl=\"" + (rightToLeft == true ? "1" : "0") + "\"";
            }

            if (eastAsianLineBreak != null)
            {
                attributeString = attributeString + " eaLnBrk=\"" + (eastAsianLineBreak == true ? "1" : "0") + "\"";
            }

            if (fontAlignment != TextFontAlignmentType.None)
            {
                attributeString = attributeString + " fontAlgn=\"" + DrawingEnumUtil.ParseTextFontAlignmentType(fontAlignment) + "\"";
            }

            if (latinLineBreak != null)
            {
                attributeString = attributeString + " latinLnBrk=\"" + (latinLineBreak == true ? "1" : "0") + "\"";
            }

            if (hangingPunctuation != null)
            {
                attributeString = attributeString + " hangingPunct=\"" + (hangingPunctuation == true ? "1" : "0") + "\"";
            }

            // Child elements are appended after the open tag in a fixed order: spacing, bullet
            // colour, size, typeface, bullet, tabLst, defRPr, extLst.
            string propertiesString = "<a:" + localName + attributeString + ">";

            if (lineSpacing != null)
            {
                propertiesString += lineSpacing.ToXml("lnSpc");
            }

            if (spaceBefore != null)
            {
                propertiesString += spaceBefore.ToXml("spcBef");
            }

            if (spaceAfter != null)
            {
                propertiesString += spaceAfter.ToXml("spcAft");
            }

            // The bullet objects are serialised through ToString, not ToXml, so their element
            // names come from their own classes.
            if (textBulletColor != null)
            {
                propertiesString += textBulletColor.ToString();
            }

            if (textBulletSize != null)
            {
                propertiesString += textBulletSize.ToString();
            }

            if (textBulletTypeface != null)
            {
                propertiesString += textBulletTypeface.ToString();
            }

            if (textBullet != null)
            {
                propertiesString += textBullet.ToString();
            }
            
            // A non-empty list is written in full. An empty list is written as "<a:tabLst/>" only
            // when the input had a tabLst. Otherwise it is left out.
            if (tabStops.Count > 0)
            {
                propertiesString += "<a:tabLst>";
            
                for (int i = 0; i < tabStops.Count; i++)
                {
                    propertiesString += tabStops[i].ToString();
                }

                propertiesString += "</a:tabLst>";
            }
            else if (hasTabList)
            {
                propertiesString += "<a:tabLst/>";
            }

            // The default run properties are always serialised, then dropped when
            // DefaultTextRunProperties.IsEmpty reports the string as empty.
            string defaultTextRunPropertiesString = defaultTextRunProperties.ToString();

            if (!Independentsoft.Office.Drawing.DefaultTextRunProperties.IsEmpty(defaultTextRunPropertiesString))
            {
                propertiesString += defaultTextRunPropertiesString;
            }

            if (extensionList != null)
            {
                propertiesString += extensionList.ToXml("a:extLst");
            }

            propertiesString = propertiesString + "</a:" + localName + ">";

            // Only a parsed instance collapses to the self-closing form. For example, a parsed
            // "<a:pPr/>" gives "<a:pPr/>", while new TextParagraphProperties().ToXml("pPr") gives
            // "<a:pPr></a:pPr>".
            if (present && propertiesString == "<a:" + localName + "></a:" + localName + ">")
            {
                return "<a:" + localName + "/>";
            }

            return propertiesString;
        }

        /// <summary>
        /// Matches only the open/close pair with nothing between, so it returns true for the output
        /// of an unparsed, empty instance and false for the self-closing form.
        /// </summary>
        internal static bool IsEmpty(string value, string localName)
        {
            if (value == "<a:" + localName + "></a:" + localName + ">")
            {
                return true;
            }

            return false;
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

        public TextSpacing LineSpacing
        {
            get
            {
                return lineSpacing;
            }
            set
            {
                lineSpacing = value;
            }
        }

        public TextSpacing SpaceBefore
        {
            get
            {
                return spaceBefore;
            }
            set
            {
                spaceBefore = value;
            }
        }

        public TextSpacing SpaceAfter
        {
            get
            {
                return spaceAfter;
            }
            set
            {
                spaceAfter = value;
            }
        }

        public TextBulletColor TextBulletColor
        {
            get
            {
                return textBulletColor;
            }
            set
            {
                textBulletColor = value;
            }
        }

        public TextBulletSize TextBulletSize
        {
            get
            {
                return textBulletSize;
            }
            set
            {
                textBulletSize = value;
            }
        }
        
        public TextBulletTypeface TextBulletTypeface
        {
            get
            {
                return textBulletTypeface;
            }
            set
            {
                textBulletTypeface = value;
            }
        }

        public TextBullet TextBullet
        {
            get
            {
                return textBullet;
            }
            set
            {
                textBullet = value;
            }
        }

        /// <summary>
        /// Returns the live list, with no setter. Adding or removing items here changes what ToXml
        /// writes.
        /// </summary>
        public IList<TabStop> TabStops
        {
            get
            {
                return tabStops;
            }
        }
        
        public DefaultTextRunProperties DefaultTextRunProperties
        {
            get
            {
                return defaultTextRunProperties;
            }
            set
            {
                // A null assignment is replaced with an empty instance to keep the field non-null.
                defaultTextRunProperties = (value != null) ? value : new DefaultTextRunProperties();
            }
        }
        
        public TextAlignmentType Alignment
        {
            get
            {
                return alignment;
            }
            set
            {
                alignment = value;
            }
        }

        /// <summary>
        /// Returns int.MinValue when the value is not set. Assigning int.MinValue clears it.
        /// </summary>
        public int DefaultTabSize
        {
            get
            {
                return defaultTabSize;
            }
            set
            {
                defaultTabSize = value;
            }
        }

        /// <summary>
        /// Returns false both when the value is unset and when it is false, so the getter cannot
        /// tell the two apart. Any assignment makes the field non-null, so eaLnBrk is then always
        /// written.
        /// </summary>
        public bool EastAsianLineBreak
        {
            get
            {
                if (eastAsianLineBreak != null)
                {
                    return (bool)eastAsianLineBreak;
                }
                else
                {
                    return false;
                }
            }
            set
            {
                eastAsianLineBreak = value;
            }
        }
        
        public TextFontAlignmentType FontAlignment
        {
            get
            {
                return fontAlignment;
            }
            set
            {
                fontAlignment = value;
            }
        }

        /// <summary>
        /// Same pattern as EastAsianLineBreak: unset reads as false, and any assignment causes
        /// hangingPunct to be written.
        /// </summary>
        public bool HangingPunctuation
        {
            get
            {
                if (hangingPunctuation != null)
                {
                    return (bool)hangingPunctuation;
                }
                else
                {
                    return false;
                }
            }
            set
            {
                hangingPunctuation = value;
            }
        }
        
        /// <summary>
        /// int.MinValue means unset, both on read and on write.
        /// </summary>
        public int Indent
        {
            get
            {
                return indent;
            }
            set
            {
                indent = value;
            }
        }

        /// <summary>
        /// Unset reads as false, and any assignment causes latinLnBrk to be written.
        /// </summary>
        public bool LatinLineBreak
        {
            get
            {
                if (latinLineBreak != null)
                {
                    return (bool)latinLineBreak;
                }
                else
                {
                    return false;
                }
            }
            set
            {
                latinLineBreak = value;
            }
        }
        
        public TextIndentLevelType Level
        {
            get
            {
                return level;
            }
            set
            {
                level = value;
            }
        }

        /// <summary>
        /// int.MinValue means unset. Both margins follow this rule.
        /// </summary>
        public int LeftMargin
        {
            get
            {
                return leftMargin;
            }
            set
            {
                leftMargin = value;
            }
        }

        public int RightMargin
        {
            get
            {
                return rightMargin;
            }
            set
            {
                rightMargin = value;
            }
        }
        
        /// <summary>
        /// Unset reads as false, and any assignment causes rtl to be written as "1" or "0".
        /// </summary>
        public bool RightToLeft
        {
            get
            {
                if (rightToLeft != null)
                {
                    return (bool)rightToLeft;
                }
                else
                {
                    return false;
                }
            }
            set
            {
                rightToLeft = value;
            }
        }
    }
}
