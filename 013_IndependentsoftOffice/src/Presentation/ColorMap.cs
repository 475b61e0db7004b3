/*
 * Reads, copies and writes a slide color map made of twelve theme color slots, each held as a
 * ThemeColorReference that starts as None. The reader constructor takes the slot values from the
 * attributes of the current clrMap element and parses each non-empty one. It then moves the shared
 * reader forward until it sits on the clrMap end tag, or on the element itself when it is
 * self-closing, so the caller can carry on from there. ToString writes back only the slots that
 * are not None, and Clone copies all twelve slots into a new instance; the properties read and
 * write the same fields.
 */
using System;

namespace Independentsoft.Office.Presentation
{
    /// <summary>
    /// Specifies the mapping between one set of colors and another.
    /// </summary>
    public class ColorMap
    {
        /// <summary>
        /// None marks a slot that was never set: the parser leaves it in place when the attribute
        /// is missing or empty, and ToString leaves such a slot out of the output.
        /// </summary>
        private Independentsoft.Office.Drawing.ThemeColorReference accent1 = Office.Drawing.ThemeColorReference.None;
        private Independentsoft.Office.Drawing.ThemeColorReference accent2 = Office.Drawing.ThemeColorReference.None;
        private Independentsoft.Office.Drawing.ThemeColorReference accent3 = Office.Drawing.ThemeColorReference.None;
        private Independentsoft.Office.Drawing.ThemeColorReference accent4 = Office.Drawing.ThemeColorReference.None;
        private Independentsoft.Office.Drawing.ThemeColorReference accent5 = Office.Drawing.ThemeColorReference.None;
        private Independentsoft.Office.Drawing.ThemeColorReference accent6 = Office.Drawing.ThemeColorReference.None;
        private Independentsoft.Office.Drawing.ThemeColorReference background1 = Office.Drawing.ThemeColorReference.None;
        private Independentsoft.Office.Drawing.ThemeColorReference background2 = Office.Drawing.ThemeColorReference.None;        
        private Independentsoft.Office.Drawing.ThemeColorReference followedHyperlink = Office.Drawing.ThemeColorReference.None;
        private Independentsoft.Office.Drawing.ThemeColorReference hyperlink = Office.Drawing.ThemeColorReference.None;        
        private Independentsoft.Office.Drawing.ThemeColorReference text1 = Office.Drawing.ThemeColorReference.None;
        private Independentsoft.Office.Drawing.ThemeColorReference text2 = Office.Drawing.ThemeColorReference.None;
        
        /// <summary>
        /// Initializes a new instance of the ColorMap class.
        /// </summary>
        public ColorMap()
        {
        }

        /// <summary>
        /// The reader must be positioned on the clrMap start element, because ParseElement reads
        /// the attributes from the current node before it moves.
        /// </summary>
        internal ColorMap(InternalXmlReader reader)
        {
            ParseElement(reader);
        }

        /// <summary>
        /// Reads the attributes first and walks the reader afterwards, so every attribute comes
        /// from the clrMap element itself. When the loop ends, the reader is left on the closing
        /// clrMap node.
        /// </summary>
        private void ParseElement(InternalXmlReader reader)
        {
            // Compared in the loop together with the P namespace to find where this element stops,
            // so a nested element with the same local name in another namespace does not end the
            // walk.
            string startElement = "clrMap";            

            // All twelve GetAttribute calls run before any Read, because GetAttribute only sees
            // attributes of the node the reader is on now.
            string accent1Attribute = reader.XmlReader.GetAttribute("accent1");
            string accent2Attribute = reader.XmlReader.GetAttribute("accent2");
            string accent3Attribute = reader.XmlReader.GetAttribute("accent3");
            string accent4Attribute = reader.XmlReader.GetAttribute("accent4");
            string accent5Attribute = reader.XmlReader.GetAttribute("accent5");
            string accent6Attribute = reader.XmlReader.GetAttribute("accent6");
            string bg1Attribute = reader.XmlReader.GetAttribute("bg1");
            string bg2Attribute = reader.XmlReader.GetAttribute("bg2");
            string tx1Attribute = reader.XmlReader.GetAttribute("tx1");
            string tx2Attribute = reader.XmlReader.GetAttribute("tx2");
            string hyperlinkAttribute = reader.XmlReader.GetAttribute("hlink");
            string followedHyperlinkAttribute = reader.XmlReader.GetAttribute("folHlink");

            // A missing attribute gives null and an empty one gives length 0; both leave the slot
            // at None rather than passing empty text to the parser.
            if (accent1Attribute != null && accent1Attribute.Length > 0)
            {
                // For example, an element that has bg1 but no tx2 ends with background1 parsed
                // from its text while text2 stays None. The same pattern repeats for the other
                // eleven slots.
                accent1 = Independentsoft.Office.Drawing.DrawingEnumUtil.ParseThemeColorReference(accent1Attribute);
            }

            if (accent2Attribute != null && accent2Attribute.Length > 0)
            {
                accent2 = Independentsoft.Office.Drawing.DrawingEnumUtil.ParseThemeColorReference(accent2Attribute);
            }

            if (accent3Attribute != null && accent3Attribute.Length > 0)
            {
                accent3 = Independentsoft.Office.Drawing.DrawingEnumUtil.ParseThemeColorReference(accent3Attribute);
            }

            if (accent4Attribute != null && accent4Attribute.Length > 0)
            {
                accent4 = Independentsoft.Office.Drawing.DrawingEnumUtil.ParseThemeColorReference(accent4Attribute);
            }

            if (accent5Attribute != null && accent5Attribute.Length > 0)
            {
                accent5 = Independentsoft.Office.Drawing.DrawingEnumUtil.ParseThemeColorReference(accent5Attribute);
            }

            if (accent6Attribute != null && accent6Attribute.Length > 0)
            {
                accent6 = Independentsoft.Office.Drawing.DrawingEnumUtil.ParseThemeColorReference(accent6Attribute);
            }

            if (bg1Attribute != null && bg1Attribute.Length > 0)
            {
                background1 = Independentsoft.Office.Drawing.DrawingEnumUtil.ParseThemeColorReference(bg1Attribute);
            }

            if (bg2Attribute != null && bg2Attribute.Length > 0)
            {
                background2 = Independentsoft.Office.Drawing.DrawingEnumUtil.ParseThemeColorReference(bg2Attribute);
            }

            if (tx1Attribute != null && tx1Attribute.Length > 0)
            {
                text1 = Independentsoft.Office.Drawing.DrawingEnumUtil.ParseThemeColorReference(tx1Attribute);
            }

            if (tx2Attribute != null && tx2Attribute.Length > 0)
            {
                text2 = Independentsoft.Office.Drawing.DrawingEnumUtil.ParseThemeColorReference(tx2Attribute);
            }

            if (hyperlinkAttribute != null && hyperlinkAttribute.Length > 0)
            {
                hyperlink = Independentsoft.Office.Drawing.DrawingEnumUtil.ParseThemeColorReference(hyperlinkAttribute);
            }

            if (followedHyperlinkAttribute != null && followedHyperlinkAttribute.Length > 0)
            {
                followedHyperlink = Independentsoft.Office.Drawing.DrawingEnumUtil.ParseThemeColorReference(followedHyperlinkAttribute);
            }

            // Runs until the exit test below succeeds. For a self-closing clrMap the first pass
            // already meets that test, so no Read happens and the reader stays on the element.
            while (true)
            {
                // The element name comes from the string table under a fixed key and must be in
                // the A namespace. Only its start tag is acted on.
                if (reader.XmlReader.LocalName == StringTable.GetString(84042) && reader.XmlReader.NamespaceURI == Namespace.A)
                {
                    if (reader.XmlReader.IsStartElement())
                    {
                        // ReadInnerXml consumes the element's content and moves the reader past
                        // it, so nothing inside it is parsed or kept.
                        reader.XmlReader.ReadInnerXml();
                    }
                }

                // The exit needs the local name clrMap, the P namespace, and either an end tag or
                // an empty element. An open start tag with children does not match, so the walk
                // continues into its content.
                if (reader.XmlReader.LocalName == startElement && reader.XmlReader.NamespaceURI == Namespace.P && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                // Moves one node forward on each pass that did not exit.
                reader.XmlReader.Read();
            }           
        }

        /// <summary>
        /// Creates a new copy.
        /// </summary>
        /// <returns>Copy of current object</returns>
        public ColorMap Clone()
        {
            // Every slot is an enum value, so the copy shares no state with this instance and
            // later changes to either side do not affect the other.
            ColorMap copy = new ColorMap();

            copy.accent1 = accent1;
            copy.accent2 = accent2;
            copy.accent3 = accent3;
            copy.accent4 = accent4;
            copy.accent5 = accent5;
            copy.accent6 = accent6;
            copy.background1 = background1;
            copy.background2 = background2;
            copy.followedHyperlink = followedHyperlink;
            copy.hyperlink = hyperlink;           
            copy.text1 = text1;
            copy.text2 = text2;

            return copy;
        }
                        
        /// <summary>
        /// Converts the value of this object to its equivalent string representation.
        /// </summary>
        /// <returns>String that represents current object</returns>
        public override string ToString()
        {
            // Collects the attribute text that goes between the element name and the self-closing
            // end.
            string colorMap = "";

            // Attributes are written in the order bg1, tx1, bg2, tx2, accent1 to accent6, hlink,
            // folHlink, not in the order the fields are declared or the order the parser reads
            // them.
            if(background1 != Office.Drawing.ThemeColorReference.None)
            {
                // The ParseThemeColorReference overload that takes the enum value gives the text
                // placed inside the quotes. That text is inserted without escaping.
                colorMap = colorMap + " bg1=\"" + Independentsoft.Office.Drawing.DrawingEnumUtil.ParseThemeColorReference(background1) + "\"";
            }
            if(text1 != Office.Drawing.ThemeColorReference.None)
            {
                colorMap = colorMap + " tx1=\"" + Independentsoft.Office.Drawing.DrawingEnumUtil.ParseThemeColorReference(text1) + "\"";
            }
            if(background2 != Office.Drawing.ThemeColorReference.None)
            {
                colorMap = colorMap + " bg2=\"" + Independentsoft.Office.Drawing.DrawingEnumUtil.ParseThemeColorReference(background2) + "\"";
            }
            if(text2 != Office.Drawing.ThemeColorReference.None)
            {
                colorMap = colorMap + " tx2=\"" + Independentsoft.Office.Drawing.DrawingEnumUtil.ParseThemeColorReference(text2) + "\"";
            }
            if(accent1 != Office.Drawing.ThemeColorReference.None)
            {
                colorMap = colorMap + " accent1=\"" + Independentsoft.Office.Drawing.DrawingEnumUtil.ParseThemeColorReference(accent1) + "\"";
            }
            if(accent2 != Office.Drawing.ThemeColorReference.None)
            {
                colorMap = colorMap + " accent2=\"" + Independentsoft.Office.Drawing.DrawingEnumUtil.ParseThemeColorReference(accent2) + "\"";
            }
            if(accent3 != Office.Drawing.ThemeColorReference.None)
            {
                colorMap = colorMap + " accent3=\"" + Independentsoft.Office.Drawing.DrawingEnumUtil.ParseThemeColorReference(accent3) + "\"";
            }
            if(accent4 != Office.Drawing.ThemeColorReference.None)
            {
                colorMap = colorMap + " accent4=\"" + Independentsoft.Office.Drawing.DrawingEnumUtil.ParseThemeColorReference(accent4) + "\"";
            }
            if(accent5 != Office.Drawing.ThemeColorReference.None)
            {
                colorMap = colorMap + " accent5=\"" + Independentsoft.Office.Drawing.DrawingEnumUtil.ParseThemeColorReference(accent5) + "\"";
            }
            if(accent6 != Office.Drawing.ThemeColorReference.None)
            {
                colorMap = colorMap + " accent6=\"" + Independentsoft.Office.Drawing.DrawingEnumUtil.ParseThemeColorReference(accent6) + "\"";
            }
            if(hyperlink != Office.Drawing.ThemeColorReference.None)
            {
                colorMap = colorMap + " hlink=\"" + Independentsoft.Office.Drawing.DrawingEnumUtil.ParseThemeColorReference(hyperlink) + "\"";
            }
            if(followedHyperlink != Office.Drawing.ThemeColorReference.None)
            {
                colorMap = colorMap + " folHlink=\"" + Independentsoft.Office.Drawing.DrawingEnumUtil.ParseThemeColorReference(followedHyperlink) + "\"";
            }

            // When every slot is None the result is just <p:clrMap/>. With only bg1 and accent1
            // set, the result has those two attributes in that order.
            return "<p:clrMap" + colorMap + "/>";
        }

        /// <summary>
        /// Gets or sets  color that corresponds to the accent1 or "Accent 1" color scheme slot.
        /// </summary>
        public Independentsoft.Office.Drawing.ThemeColorReference Accent1
        {
            // Setting a slot to None through any of these properties removes its attribute from
            // the next ToString result.
            get { return accent1; }
            set { accent1=value;}
        }

        /// <summary>
        /// Gets or sets  color that corresponds to the accent2 or "Accent 2" color scheme slot.
        /// </summary>
        public Independentsoft.Office.Drawing.ThemeColorReference Accent2
        {
            get { return accent2; }
            set { accent2=value;}
        }

        /// <summary>
        /// Gets or sets  color that corresponds to the accent3 or "Accent 3" color scheme slot.
        /// </summary>
        public Independentsoft.Office.Drawing.ThemeColorReference Accent3
        {
            get { return accent3; }
            set { accent3=value;}
        }

        /// <summary>
        /// Gets or sets  color that corresponds to the accent4 or "Accent 4" color scheme slot.
        /// </summary>
        public Independentsoft.Office.Drawing.ThemeColorReference Accent4
        {
            get { return accent4; }
            set { accent4=value;}
        }

        /// <summary>
        /// Gets or sets  color that corresponds to the accent5 or "Accent 5" color scheme slot.
        /// </summary>
        public Independentsoft.Office.Drawing.ThemeColorReference Accent5
        {
            get { return accent5; }
            set { accent5=value;}
        }

        /// <summary>
        /// Gets or sets  color that corresponds to the accent6 or "Accent 6" color scheme slot.
        /// </summary>
        public Independentsoft.Office.Drawing.ThemeColorReference Accent6
        {
            get { return accent6; }
            set { accent6=value;}
        }

        /// <summary>
        /// Gets or sets  color that corresponds to the bg1 or "Background 1" color scheme slot.
        /// </summary>
        public Independentsoft.Office.Drawing.ThemeColorReference Background1
        {
            get { return background1; }
            set { background1=value;}
        }

        /// <summary>
        /// Gets or sets  color that corresponds to the background2 or "Background 2" color scheme slot.
        /// </summary>
        public Independentsoft.Office.Drawing.ThemeColorReference Background2
        {
            get { return background2; }
            set { background2=value;}
        }

        /// <summary>
        /// Gets or sets  color that corresponds to the followedHyperlink or "Followed Hyperlink" color scheme slot.
        /// </summary>
        public Independentsoft.Office.Drawing.ThemeColorReference FollowedHyperlink
        {
            get { return followedHyperlink; }
            set { followedHyperlink=value;}
        }

        /// <summary>
        /// Gets or sets  color that corresponds to the hyperlink or "Hyperlink" color scheme slot.
        /// </summary>
        public Independentsoft.Office.Drawing.ThemeColorReference Hyperlink
        {
            get { return hyperlink; }
            set { hyperlink=value;}
        }

        /// <summary>
        /// Gets or sets  color that corresponds to the tx1 or "Text 1" color scheme slot.
        /// </summary>
        public Independentsoft.Office.Drawing.ThemeColorReference Text1
        {
            get { return text1; }
            set { text1=value;}
        }

        /// <summary>
        /// Gets or sets  color that corresponds to the tx2 or "Text 2" color scheme slot.
        /// </summary>
        public Independentsoft.Office.Drawing.ThemeColorReference Text2
        {
            get { return text2; }
            set { text2=value;}
        }        
    }
}
