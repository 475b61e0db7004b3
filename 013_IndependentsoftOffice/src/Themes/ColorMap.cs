/*
 * Holds twelve color slots (two background, two text, six accent and two hyperlink colors), each a
 * ThemeColorReference that is None until set. Parse reads the matching attributes of an a:clrMap
 * element, converts each non-empty one through ThemeColorConverter.lju, and then moves the reader
 * to the element's end. ToString turns every slot other than None back into an attribute through
 * ThemeColorConverter.ljv and emits a self-closing a:clrMap. Clone assigns all twelve slots to a
 * new instance.
 */
using Independentsoft.Office.Drawing;

namespace Independentsoft.Office.Themes
{
    public class ColorMap
    {
        public ColorMap()
        {
        }

        /// <summary>
        /// Expects xmlReader.wat to be positioned on the clrMap start element, because Parse reads
        /// that element's attributes before it moves on.
        /// </summary>
        internal ColorMap(XmlPartReader xmlReader)
        {
            Parse(xmlReader);
        }

        private void Parse(XmlPartReader xmlReader)
        {
            // All twelve attributes are read up front, while the reader is still on the start
            // element. GetAttribute returns null for an absent attribute.
            string accent1 = xmlReader.wat.GetAttribute("accent1");
            string accent2 = xmlReader.wat.GetAttribute("accent2");
            string accent3 = xmlReader.wat.GetAttribute("accent3");
            string accent4 = xmlReader.wat.GetAttribute("accent4");
            string accent5 = xmlReader.wat.GetAttribute("accent5");
            string accent6 = xmlReader.wat.GetAttribute("accent6");
            string bg1 = xmlReader.wat.GetAttribute("bg1");
            string bg2 = xmlReader.wat.GetAttribute("bg2");
            string folHlink = xmlReader.wat.GetAttribute("folHlink");
            string hlink = xmlReader.wat.GetAttribute("hlink");
            string tx1 = xmlReader.wat.GetAttribute("tx1");
            string tx2 = xmlReader.wat.GetAttribute("tx2");

            // A null or empty value leaves the slot at None, which also keeps it out of ToString's
            // output. Any other text goes through ThemeColorConverter.lju, and the result is
            // stored as it is.
            if (accent1 != null && accent1.Length > 0)
            {
                accent1Color = ThemeColorConverter.lju(accent1);
            }

            if (accent2 != null && accent2.Length > 0)
            {
                accent2Color = ThemeColorConverter.lju(accent2);
            }

            if (accent3 != null && accent3.Length > 0)
            {
                accent3Color = ThemeColorConverter.lju(accent3);
            }

            if (accent4 != null && accent4.Length > 0)
            {
                accent4Color = ThemeColorConverter.lju(accent4);
            }

            if (accent5 != null && accent5.Length > 0)
            {
                accent5Color = ThemeColorConverter.lju(accent5);
            }

            if (accent6 != null && accent6.Length > 0)
            {
                accent6Color = ThemeColorConverter.lju(accent6);
            }

            if (bg1 != null && bg1.Length > 0)
            {
                background1Color = ThemeColorConverter.lju(bg1);
            }

            if (bg2 != null && bg2.Length > 0)
            {
                background2Color = ThemeColorConverter.lju(bg2);
            }

            if (folHlink != null && folHlink.Length > 0)
            {
                followedHyperlinkColor = ThemeColorConverter.lju(folHlink);
            }

            if (hlink != null && hlink.Length > 0)
            {
                hyperlinkColor = ThemeColorConverter.lju(hlink);
            }

            if (tx1 != null && tx1.Length > 0)
            {
                text1Color = ThemeColorConverter.lju(tx1);
            }

            if (tx2 != null && tx2.Length > 0)
            {
                text2Color = ThemeColorConverter.lju(tx2);
            }

            // Moves forward until the reader reaches the closing clrMap tag in the DrawingML main
            // namespace, or an empty clrMap element. An attribute-only clrMap is empty, so for it
            // the loop ends on the first pass with the reader still on that element.
            while (true)
            {
                // A bg1 child element in the DrawingML namespace has its contents consumed by
                // ReadInnerXml; the text is not kept in any field.
                if (xmlReader.wat.LocalName == "bg1" && xmlReader.wat.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && xmlReader.wat.IsStartElement())
                {
                    xmlReader.wat.ReadInnerXml();
                }

                if (xmlReader.wat.LocalName == "clrMap" && xmlReader.wat.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && (xmlReader.wat.NodeType == System.Xml.XmlNodeType.EndElement || xmlReader.wat.IsEmptyElement))
                {
                    break;
                }

                xmlReader.wat.Read();
            }
        }

        /// <summary>
        /// Each field is assigned directly to the copy, so setting a slot on the copy through its
        /// property does not change this instance.
        /// </summary>
        public ColorMap Clone()
        {
            ColorMap copy = new ColorMap();
            copy.accent1Color = accent1Color;
            copy.accent2Color = accent2Color;
            copy.accent3Color = accent3Color;
            copy.accent4Color = accent4Color;
            copy.accent5Color = accent5Color;
            copy.accent6Color = accent6Color;
            copy.background1Color = background1Color;
            copy.background2Color = background2Color;
            copy.followedHyperlinkColor = followedHyperlinkColor;
            copy.hyperlinkColor = hyperlinkColor;
            copy.text1Color = text1Color;
            copy.text2Color = text2Color;

            return copy;
        }

        /// <summary>
        /// Builds the attribute list in a fixed order: bg1, tx1, bg2, tx2, accent1 to accent6,
        /// hlink, then folHlink. This order differs from the one Parse reads in. Each slot still at
        /// None is skipped. For example, with only Background1 and Accent1 set, the list holds bg1
        /// and then accent1 and nothing else.
        /// </summary>
        public override string ToString()
        {
            string xml = "";

            if (background1Color != ThemeColorReference.None)
            {
                xml = xml + " bg1=\"" + ThemeColorConverter.ljv(background1Color) + "\"";
            }

            if (text1Color != ThemeColorReference.None)
            {
                xml = xml + " tx1=\"" + ThemeColorConverter.ljv(text1Color) + "\"";
            }

            if (background2Color != ThemeColorReference.None)
            {
                xml = xml + " bg2=\"" + ThemeColorConverter.ljv(background2Color) + "\"";
            }

            if (text2Color != ThemeColorReference.None)
            {
                xml = xml + " tx2=\"" + ThemeColorConverter.ljv(text2Color) + "\"";
            }

            if (accent1Color != ThemeColorReference.None)
            {
                xml = xml + " accent1=\"" + ThemeColorConverter.ljv(accent1Color) + "\"";
            }

            if (accent2Color != ThemeColorReference.None)
            {
                xml = xml + " accent2=\"" + ThemeColorConverter.ljv(accent2Color) + "\"";
            }

            if (accent3Color != ThemeColorReference.None)
            {
                xml = xml + " accent3=\"" + ThemeColorConverter.ljv(accent3Color) + "\"";
            }

            if (accent4Color != ThemeColorReference.None)
            {
                xml = xml + " accent4=\"" + ThemeColorConverter.ljv(accent4Color) + "\"";
            }

            if (accent5Color != ThemeColorReference.None)
            {
                xml = xml + " accent5=\"" + ThemeColorConverter.ljv(accent5Color) + "\"";
            }

            if (accent6Color != ThemeColorReference.None)
            {
                xml = xml + " accent6=\"" + ThemeColorConverter.ljv(accent6Color) + "\"";
            }

            if (hyperlinkColor != ThemeColorReference.None)
            {
                xml = xml + " hlink=\"" + ThemeColorConverter.ljv(hyperlinkColor) + "\"";
            }

            if (followedHyperlinkColor != ThemeColorReference.None)
            {
                xml = xml + " folHlink=\"" + ThemeColorConverter.ljv(followedHyperlinkColor) + "\"";
            }

            // The element is always written self-closing. With every slot at None the result is
            // just "<a:clrMap/>".
            xml = "<a:clrMap" + xml + "/>";

            return xml;
        }

        /// <summary>
        /// None is the unset marker for every slot. Parse leaves it in place when an attribute is
        /// missing or empty, and ToString writes no attribute for it.
        /// </summary>
        private ThemeColorReference accent1Color = ThemeColorReference.None;
        private ThemeColorReference accent2Color = ThemeColorReference.None;
        private ThemeColorReference accent3Color = ThemeColorReference.None;
        private ThemeColorReference accent4Color = ThemeColorReference.None;
        private ThemeColorReference accent5Color = ThemeColorReference.None;
        private ThemeColorReference accent6Color = ThemeColorReference.None;
        private ThemeColorReference background1Color = ThemeColorReference.None;
        private ThemeColorReference background2Color = ThemeColorReference.None;
        private ThemeColorReference followedHyperlinkColor = ThemeColorReference.None;
        private ThemeColorReference hyperlinkColor = ThemeColorReference.None;
        private ThemeColorReference text1Color = ThemeColorReference.None;
        private ThemeColorReference text2Color = ThemeColorReference.None;

        /// <summary>
        /// Setting a slot back to None removes its attribute from ToString's output.
        /// </summary>
        public ThemeColorReference Accent1
        {
            get { return accent1Color; }
            set { accent1Color = value; }
        }

        public ThemeColorReference Accent2
        {
            get { return accent2Color; }
            set { accent2Color = value; }
        }

        public ThemeColorReference Accent3
        {
            get { return accent3Color; }
            set { accent3Color = value; }
        }

        public ThemeColorReference Accent4
        {
            get { return accent4Color; }
            set { accent4Color = value; }
        }

        public ThemeColorReference Accent5
        {
            get { return accent5Color; }
            set { accent5Color = value; }
        }

        public ThemeColorReference Accent6
        {
            get { return accent6Color; }
            set { accent6Color = value; }
        }

        public ThemeColorReference Background1
        {
            get { return background1Color; }
            set { background1Color = value; }
        }

        public ThemeColorReference Background2
        {
            get { return background2Color; }
            set { background2Color = value; }
        }

        /// <summary>
        /// FollowedHyperlink is carried by the folHlink attribute, which ToString writes last.
        /// </summary>
        public ThemeColorReference FollowedHyperlink
        {
            get { return followedHyperlinkColor; }
            set { followedHyperlinkColor = value; }
        }

        public ThemeColorReference Hyperlink
        {
            get { return hyperlinkColor; }
            set { hyperlinkColor = value; }
        }

        /// <summary>
        /// Text1 and Text2 are read from and written as tx1 and tx2, just as Background1 and
        /// Background2 use bg1 and bg2 and Hyperlink uses hlink.
        /// </summary>
        public ThemeColorReference Text1
        {
            get { return text1Color; }
            set { text1Color = value; }
        }

        public ThemeColorReference Text2
        {
            get { return text2Color; }
            set { text2Color = value; }
        }
    }
}
