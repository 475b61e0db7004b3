/*
 * Models the chart colour-map override element, c:clrMapOvr, whose twelve attributes each assign a
 * ThemeColorReference to a slot (bg1, tx1, bg2, tx2, six accents, hlink, folHlink), plus an
 * optional extension list. Parsing reads all attributes first, while the reader still sits on the
 * element, then walks child nodes until the element closes, picking up extLst.
 * ThemeColorReference.None marks a slot as unset: a missing or empty attribute leaves it there,
 * and ToString writes only slots that are not None, so a default instance serialises to a bare
 * self-closing element. Clone gives a separate copy.
 */
using Independentsoft.Office.Drawing;

namespace Independentsoft.Office.Charts
{
    public class ColorMapOverride
    {
        /// <summary>
        /// Null unless an a:extLst child was parsed or the property was set; ToString chooses
        /// between the self-closing and the open/close form based on this field.
        /// </summary>
        private ExtensionList extensionList;

        /// <summary>
        /// None is the unset marker for every slot below; it is never written out, so assigning
        /// None through a property removes that attribute from the output.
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

        public ColorMapOverride()
        {           
        }


        internal ColorMapOverride(InternalXmlReader reader)
        {
            Parse(reader);
        }


        private void Parse(InternalXmlReader reader)
        {
            // The loop exits when it sees this name as an end tag or as a self-closing element,
            // and leaves the reader on that node for the caller.
            string endElementName = "clrMapOvr";

            // Attributes are read here, before any Read call, because XmlReader.GetAttribute only
            // looks at the current node; once the loop moves into children these values would no
            // longer be reachable.
            string attributeAccent1 = reader.XmlReader.GetAttribute("accent1");
            string attributeAccent2 = reader.XmlReader.GetAttribute("accent2");
            string attributeAccent3 = reader.XmlReader.GetAttribute("accent3");
            string attributeAccent4 = reader.XmlReader.GetAttribute("accent4");
            string attributeAccent5 = reader.XmlReader.GetAttribute("accent5");
            string attributeAccent6 = reader.XmlReader.GetAttribute("accent6");
            string attributeBackground1 = reader.XmlReader.GetAttribute("bg1");
            string attributeBackground2 = reader.XmlReader.GetAttribute("bg2");
            string attributeFollowedHyperlink = reader.XmlReader.GetAttribute("folHlink");
            string attributeHyperlink = reader.XmlReader.GetAttribute("hlink");
            string attributeText1 = reader.XmlReader.GetAttribute("tx1");
            string attributeText2 = reader.XmlReader.GetAttribute("tx2");

            // A missing attribute gives null and an empty one gives an empty string; both leave
            // the slot at None instead of passing an empty value to the parser.
            if (attributeAccent1 != null && attributeAccent1.Length > 0)
            {
                // The string overload of ParseThemeColorReference maps attribute text to the enum;
                // ToString uses the enum overload to go back to text.
                accent1 = DrawingEnumUtil.ParseThemeColorReference(attributeAccent1);
            }

            if (attributeAccent2 != null && attributeAccent2.Length > 0)
            {
                accent2 = DrawingEnumUtil.ParseThemeColorReference(attributeAccent2);
            }

            if (attributeAccent3 != null && attributeAccent3.Length > 0)
            {
                accent3 = DrawingEnumUtil.ParseThemeColorReference(attributeAccent3);
            }

            if (attributeAccent4 != null && attributeAccent4.Length > 0)
            {
                accent4 = DrawingEnumUtil.ParseThemeColorReference(attributeAccent4);
            }

            if (attributeAccent5 != null && attributeAccent5.Length > 0)
            {
                accent5 = DrawingEnumUtil.ParseThemeColorReference(attributeAccent5);
            }

            if (attributeAccent6 != null && attributeAccent6.Length > 0)
            {
                accent6 = DrawingEnumUtil.ParseThemeColorReference(attributeAccent6);
            }

            if (attributeBackground1 != null && attributeBackground1.Length > 0)
            {
                background1 = DrawingEnumUtil.ParseThemeColorReference(attributeBackground1);
            }

            if (attributeBackground2 != null && attributeBackground2.Length > 0)
            {
                background2 = DrawingEnumUtil.ParseThemeColorReference(attributeBackground2);
            }

            if (attributeFollowedHyperlink != null && attributeFollowedHyperlink.Length > 0)
            {
                followedHyperlink = DrawingEnumUtil.ParseThemeColorReference(attributeFollowedHyperlink);
            }

            if (attributeHyperlink != null && attributeHyperlink.Length > 0)
            {
                hyperlink = DrawingEnumUtil.ParseThemeColorReference(attributeHyperlink);
            }

            if (attributeText1 != null && attributeText1.Length > 0)
            {
                text1 = DrawingEnumUtil.ParseThemeColorReference(attributeText1);
            }

            if (attributeText2 != null && attributeText2.Length > 0)
            {
                text2 = DrawingEnumUtil.ParseThemeColorReference(attributeText2);
            }

            // The walk starts at the clrMapOvr start tag itself, so for a self-closing element the
            // end check below succeeds on the first pass without reading further.
            while (true)
            {
                // The extension list is matched in the DrawingML main namespace, not the chart
                // namespace used for the end tag, and is serialised back with the a: prefix to
                // match.
                if (reader.XmlReader.LocalName == "extLst" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    extensionList = new ExtensionList(reader);
                }
                
                if (reader.XmlReader.LocalName == endElementName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Enum slots are copied by value; the extension list is not shared but replaced by the
        /// result of its own Clone, and stays null when this one is null.
        /// </summary>
        public ColorMapOverride Clone()
        {
            ColorMapOverride colorMapOverride = new ColorMapOverride();

            colorMapOverride.accent1 = accent1;
            colorMapOverride.accent2 = accent2;
            colorMapOverride.accent3 = accent3;
            colorMapOverride.accent4 = accent4;
            colorMapOverride.accent5 = accent5;
            colorMapOverride.accent6 = accent6;
            colorMapOverride.background1 = background1;
            colorMapOverride.background2 = background2;
            colorMapOverride.followedHyperlink = followedHyperlink;
            colorMapOverride.hyperlink = hyperlink;
            colorMapOverride.text1 = text1;
            colorMapOverride.text2 = text2;
            
            if (extensionList != null)
            {
                colorMapOverride.extensionList = extensionList.Clone();
            }

            return colorMapOverride;
        }
        
        /// <summary>
        /// Attributes are emitted in a fixed order, bg1, tx1, bg2, tx2, accent1 to accent6, hlink,
        /// folHlink, which differs from the order Parse reads them, so input attribute order is not
        /// preserved.
        /// </summary>
        public override string ToString()
        {
            string attributeText = "";

            if (background1 != ThemeColorReference.None)
            {
                // Each attribute piece starts with a space so the pieces can be appended straight
                // after the element name. For example, with only Text1 set, attributeText holds a
                // single space-prefixed tx1 attribute and the result is a self-closed c:clrMapOvr
                // carrying just that attribute.
                attributeText += " bg1=\"" + DrawingEnumUtil.ParseThemeColorReference(background1) + "\"";
            }

            if (text1 != ThemeColorReference.None)
            {
                attributeText += " tx1=\"" + DrawingEnumUtil.ParseThemeColorReference(text1) + "\"";
            }

            if (background2 != ThemeColorReference.None)
            {
                attributeText += " bg2=\"" + DrawingEnumUtil.ParseThemeColorReference(background2) + "\"";
            }

            if (text2 != ThemeColorReference.None)
            {
                attributeText += " tx2=\"" + DrawingEnumUtil.ParseThemeColorReference(text2) + "\"";
            }

            if (accent1 != ThemeColorReference.None)
            {
                attributeText += " accent1=\"" + DrawingEnumUtil.ParseThemeColorReference(accent1) + "\"";
            }

            if (accent2 != ThemeColorReference.None)
            {
                attributeText += " accent2=\"" + DrawingEnumUtil.ParseThemeColorReference(accent2) + "\"";
            }

            if (accent3 != ThemeColorReference.None)
            {
                attributeText += " accent3=\"" + DrawingEnumUtil.ParseThemeColorReference(accent3) + "\"";
            }

            if (accent4 != ThemeColorReference.None)
            {
                attributeText += " accent4=\"" + DrawingEnumUtil.ParseThemeColorReference(accent4) + "\"";
            }

            if (accent5 != ThemeColorReference.None)
            {
                attributeText += " accent5=\"" + DrawingEnumUtil.ParseThemeColorReference(accent5) + "\"";
            }

            if (accent6 != ThemeColorReference.None)
            {
                attributeText += " accent6=\"" + DrawingEnumUtil.ParseThemeColorReference(accent6) + "\"";
            }

            if (hyperlink != ThemeColorReference.None)
            {
                attributeText += " hlink=\"" + DrawingEnumUtil.ParseThemeColorReference(hyperlink) + "\"";
            }

            if (followedHyperlink != ThemeColorReference.None)
            {
                attributeText += " folHlink=\"" + DrawingEnumUtil.ParseThemeColorReference(followedHyperlink) + "\"";
            }
            
            string element = "";

            // With an extension list the element needs content, so it is written as an open and
            // close pair around the list's a:extLst markup; otherwise the attributes go on a
            // self-closing tag.
            if (extensionList != null)
            {
                element += "<c:clrMapOvr" + attributeText + ">" + extensionList.ToXml("a:extLst") +"</c:clrMapOvr>";
            }
            else
            {
                element += "<c:clrMapOvr" + attributeText + "/>";
            }

            return element;
        }

        /// <summary>
        /// Setting this to null makes ToString fall back to the self-closing form.
        /// </summary>
        public ExtensionList ExtensionList
        {
            get {return extensionList;}
            set {extensionList = value;}
        }
        
        /// <summary>
        /// Each slot property is a plain accessor with no validation; any ThemeColorReference other
        /// than None will be written by ToString.
        /// </summary>
        public ThemeColorReference Accent1
        {
            get{return accent1;}
            set{accent1 = value;}
        }
      
        public ThemeColorReference Accent2
        {
            get{return accent2;}
            set{accent2 = value;}
        }
      
        public ThemeColorReference Accent3
        {
            get{return accent3;}
            set{accent3 = value;}
        }
      
        public ThemeColorReference Accent4
        {
            get{return accent4;}
            set{accent4 = value;}
        }
        
        public ThemeColorReference Accent5
        {
            get{return accent5;}
            set{accent5 = value;}
        }
      
        public ThemeColorReference Accent6
        {
            get{return accent6;}
            set{accent6 = value;}
        }
        
        public ThemeColorReference Background1
        {
            get{return background1;}
            set{background1 = value;}
        }
      
        public ThemeColorReference Background2
        {
            get{return background2;}
            set{background2 = value;}
        }
      
        public ThemeColorReference FollowedHyperlink
        {
            get{return followedHyperlink;}
            set{followedHyperlink = value;}
        }
      
        public ThemeColorReference Hyperlink
        {
            get{return hyperlink;}
            set{hyperlink = value;}
        }
        
        public ThemeColorReference Text1
        {
            get{return text1;}
            set{text1 = value;}
        }
      
        public ThemeColorReference Text2
        {
            get{return text2;}
            set{text2 = value;}
        }        
    }
}
