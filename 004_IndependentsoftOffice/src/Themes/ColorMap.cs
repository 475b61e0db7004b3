/*
 * Reads, copies and writes a DrawingML clrMap element. The element maps twelve slots onto
 * ThemeColorReference values: bg1, tx1, bg2, tx2, accent1 to accent6, hlink and folHlink. It may
 * also carry an extLst. The internal constructor takes an InternalXmlReader positioned on the
 * clrMap start tag. Parse first pulls all twelve attributes, then walks forward to the matching
 * end tag, building an ExtensionList if one appears. ThemeColorReference.None marks a slot as
 * unset: Clone copies every slot and deep-copies the extension list, and ToString writes back only
 * the slots that differ from None.
 */
using System.Xml;
using Independentsoft.Office.Drawing;

namespace Independentsoft.Office.Themes
{
    public class ColorMap 
    {
        /// <summary>
        /// Optional extLst child. When it is null, ToString emits a self-closing clrMap; otherwise
        /// it emits an element that wraps the list's XML.
        /// </summary>
        private ExtensionList extensionList;
        /// <summary>
        /// Every slot starts as None, meaning no attribute was read or set. ToString omits slots
        /// still at None, so a new ColorMap() prints as a bare &lt;a:clrMap/&gt; with no
        /// attributes.
        /// </summary>
        private ThemeColorReference accent1 = ThemeColorReference.None;
        private ThemeColorReference accent2 = ThemeColorReference.None;
        private ThemeColorReference accent3 = ThemeColorReference.None;
        private ThemeColorReference accent4 = ThemeColorReference.None;
        private ThemeColorReference accent5 = ThemeColorReference.None;
        private ThemeColorReference accent6 = ThemeColorReference.None;
        private ThemeColorReference background1 = ThemeColorReference.None;
        private ThemeColorReference background2 = ThemeColorReference.None;
        private ThemeColorReference followedHyperlink = ThemeColorReference.None;
        private ThemeColorReference hyperlink = ThemeColorReference.None;
        private ThemeColorReference text1 = ThemeColorReference.None;
        private ThemeColorReference text2 = ThemeColorReference.None;

        /// <summary>
        /// Creates an empty map with all twelve slots at None and no extension list; callers fill
        /// it in through the properties.
        /// </summary>
        public ColorMap()
        { 
        }

        /// <summary>
        /// Expects the reader to sit on the clrMap start tag. On return the reader rests on that
        /// element's end tag, or on the start tag itself when the element is self-closing, so the
        /// caller's next Read moves past it.
        /// </summary>
        internal ColorMap(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            // Local name that, together with the DrawingML namespace, ends the scan loop below.
            string endTagName = "clrMap";

            // All attributes are fetched before the loop because GetAttribute reads from the
            // current node. Once Read advances into the children, the clrMap attributes are no
            // longer reachable.
            string accent1 = reader.XmlReader.GetAttribute("accent1");
            string accent2 = reader.XmlReader.GetAttribute("accent2");
            string accent3 = reader.XmlReader.GetAttribute("accent3");
            string accent4 = reader.XmlReader.GetAttribute("accent4");
            string accent5 = reader.XmlReader.GetAttribute("accent5");
            string accent6 = reader.XmlReader.GetAttribute("accent6");
            string bg1 = reader.XmlReader.GetAttribute("bg1");
            string bg2 = reader.XmlReader.GetAttribute("bg2");
            string folHlink = reader.XmlReader.GetAttribute("folHlink");
            string hlink = reader.XmlReader.GetAttribute("hlink");
            string tx1 = reader.XmlReader.GetAttribute("tx1");
            string tx2 = reader.XmlReader.GetAttribute("tx2");

            // A missing attribute (null) and an empty one are both skipped, leaving the slot at
            // None. The same check guards each of the twelve attributes below.
            if (accent1 != null && accent1.Length > 0)
            {
                this.accent1 = DrawingEnumUtil.ParseThemeColorReference(accent1);
            }

            if (accent2 != null && accent2.Length > 0)
            {
                this.accent2 = DrawingEnumUtil.ParseThemeColorReference(accent2);
            }

            if (accent3 != null && accent3.Length > 0)
            {
                this.accent3 = DrawingEnumUtil.ParseThemeColorReference(accent3);
            }

            if (accent4 != null && accent4.Length > 0)
            {
                this.accent4 = DrawingEnumUtil.ParseThemeColorReference(accent4);
            }

            if (accent5 != null && accent5.Length > 0)
            {
                this.accent5 = DrawingEnumUtil.ParseThemeColorReference(accent5);
            }

            if (accent6 != null && accent6.Length > 0)
            {
                this.accent6 = DrawingEnumUtil.ParseThemeColorReference(accent6);
            }

            if (bg1 != null && bg1.Length > 0)
            {
                this.background1 = DrawingEnumUtil.ParseThemeColorReference(bg1);
            }

            if (bg2 != null && bg2.Length > 0)
            {
                this.background2 = DrawingEnumUtil.ParseThemeColorReference(bg2);
            }

            if (folHlink != null && folHlink.Length > 0)
            {
                this.followedHyperlink = DrawingEnumUtil.ParseThemeColorReference(folHlink);
            }

            if (hlink != null && hlink.Length > 0)
            {
                this.hyperlink = DrawingEnumUtil.ParseThemeColorReference(hlink);
            }

            if (tx1 != null && tx1.Length > 0)
            {
                this.text1 = DrawingEnumUtil.ParseThemeColorReference(tx1);
            }

            if (tx2 != null && tx2.Length > 0)
            {
                this.text2 = DrawingEnumUtil.ParseThemeColorReference(tx2);
            }

            // Loops until the reader reaches clrMap in the DrawingML namespace, either as an end
            // tag or still on clrMap as a self-closing element. For a self-closing clrMap the test
            // is true at once, so no Read happens and no child is inspected.
            while (!(reader.XmlReader.LocalName == endTagName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement)))
            {

                // Only an extLst start tag in the DrawingML namespace is acted on; every other
                // node, including unknown children, is passed over by the Read below. A second
                // extLst would replace the first.
                if (reader.XmlReader.LocalName == "extLst" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    extensionList = new ExtensionList(reader);
                }

                // Advances one node. The loop relies on this to make progress, so it must run on
                // every pass.
                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Returns an independent copy. The enum slots are values and copy directly, and the
        /// extension list, if present, is cloned through its own Clone, so edits to the copy do not
        /// reach this instance.
        /// </summary>
        public ColorMap Clone()
        {
            ColorMap colorMap = new ColorMap();

            colorMap.accent1 = this.accent1;
            colorMap.accent2 = this.accent2;
            colorMap.accent3 = this.accent3;
            colorMap.accent4 = this.accent4;
            colorMap.accent5 = this.accent5;
            colorMap.accent6 = this.accent6;
            colorMap.background1 = this.background1;
            colorMap.background2 = this.background2;
            colorMap.followedHyperlink = this.followedHyperlink;
            colorMap.hyperlink = this.hyperlink;
            colorMap.text1 = this.text1;
            colorMap.text2 = this.text2;

            if (this.extensionList != null)
            {
                colorMap.extensionList = this.extensionList.Clone();
            }

            return colorMap;
        }

        /// <summary>
        /// Builds the clrMap XML by string concatenation. Each slot not equal to None adds an
        /// attribute whose text comes from DrawingEnumUtil.ParseThemeColorReference. Attributes are
        /// emitted in a fixed order (bg1, tx1, bg2, tx2, accent1 to accent6, hlink, folHlink)
        /// regardless of the order they were parsed in. For example, with only Background1 and
        /// Text1 set and no extension list, the result is &lt;a:clrMap bg1="…" tx1="…"/&gt;.
        /// </summary>
        public override string ToString()
        {
            string parameters = "";          

            if (background1 != ThemeColorReference.None)
            {
                parameters = parameters + " bg1=\"" + DrawingEnumUtil.ParseThemeColorReference(background1) + "\"";
            }

            if (text1 != ThemeColorReference.None)
            {
                parameters = parameters + " tx1=\"" + DrawingEnumUtil.ParseThemeColorReference(text1) + "\"";
            }

            if (background2 != ThemeColorReference.None)
            {
                parameters = parameters + " bg2=\"" + DrawingEnumUtil.ParseThemeColorReference(background2) + "\"";
            }

            if (text2 != ThemeColorReference.None)
            {
                parameters = parameters + " tx2=\"" + DrawingEnumUtil.ParseThemeColorReference(text2) + "\"";
            }

            if (accent1 != ThemeColorReference.None)
            {
                parameters = parameters + " accent1=\"" + DrawingEnumUtil.ParseThemeColorReference(accent1) + "\"";
            }

            if (accent2 != ThemeColorReference.None)
            {
                parameters = parameters + " accent2=\"" + DrawingEnumUtil.ParseThemeColorReference(accent2) + "\"";
            }

            if (accent3 != ThemeColorReference.None)
            {
                parameters = parameters + " accent3=\"" + DrawingEnumUtil.ParseThemeColorReference(accent3) + "\"";
            }

            if (accent4 != ThemeColorReference.None)
            {
                parameters = parameters + " accent4=\"" + DrawingEnumUtil.ParseThemeColorReference(accent4) + "\"";
            }

            if (accent5 != ThemeColorReference.None)
            {
                parameters = parameters + " accent5=\"" + DrawingEnumUtil.ParseThemeColorReference(accent5) + "\"";
            }

            if (accent6 != ThemeColorReference.None)
            {
                parameters = parameters + " accent6=\"" + DrawingEnumUtil.ParseThemeColorReference(accent6) + "\"";
            }

            if (hyperlink != ThemeColorReference.None)
            {
                parameters = parameters + " hlink=\"" + DrawingEnumUtil.ParseThemeColorReference(hyperlink) + "\"";
            }

            if (followedHyperlink != ThemeColorReference.None)
            {
                parameters = parameters + " folHlink=\"" + DrawingEnumUtil.ParseThemeColorReference(followedHyperlink) + "\"";
            }

            string returnValue;

            // With an extension list the element needs a separate closing tag around the extLst
            // XML; without one, a self-closing tag is enough.
            if (extensionList != null)
            {
                returnValue = "<a:clrMap" + parameters + ">" + extensionList.ToXml("a:extLst") + "</a:clrMap>";
            }
            else
            {
                returnValue = "<a:clrMap" + parameters + "/>";
            }

            return returnValue;
        }

        /// <summary>
        /// The assigned object is stored as is, not copied; setting null removes the extLst from
        /// ToString output.
        /// </summary>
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
        /// Setting ThemeColorReference.None removes accent1 from the XML written by ToString; the
        /// same holds for each slot property below.
        /// </summary>
        public ThemeColorReference Accent1
        {
            get
            {
                return accent1;
            }
            set
            {
                accent1 = value;
            }
        }

        public ThemeColorReference Accent2
        {
            get
            {
                return accent2;
            }
            set
            {
                accent2 = value;
            }
        }

        public ThemeColorReference Accent3
        {
            get
            {
                return accent3;
            }
            set
            {
                accent3 = value;
            }
        }

        public ThemeColorReference Accent4
        {
            get
            {
                return accent4;
            }
            set
            {
                accent4 = value;
            }
        }

        public ThemeColorReference Accent5
        {
            get
            {
                return accent5;
            }
            set
            {
                accent5 = value;
            }
        }

        public ThemeColorReference Accent6
        {
            get
            {
                return accent6;
            }
            set
            {
                accent6 = value;
            }
        }

        public ThemeColorReference Background1
        {
            get
            {
                return background1;
            }
            set
            {
                background1 = value;
            }
        }

        public ThemeColorReference Background2
        {
            get
            {
                return background2;
            }
            set
            {
                background2 = value;
            }
        }

        public ThemeColorReference FollowedHyperlink
        {
            get
            {
                return followedHyperlink;
            }
            set
            {
                followedHyperlink = value;
            }
        }

        public ThemeColorReference Hyperlink
        {
            get
            {
                return hyperlink;
            }
            set
            {
                hyperlink = value;
            }
        }

        public ThemeColorReference Text1
        {
            get
            {
                return text1;
            }
            set
            {
                text1 = value;
            }
        }

        public ThemeColorReference Text2
        {
            get
            {
                return text2;
            }
            set
            {
                text2 = value;
            }
        }
    }
}
