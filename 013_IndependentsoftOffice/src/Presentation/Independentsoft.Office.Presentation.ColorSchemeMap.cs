/*
 * Holds the mapping for a p:clrMap element in twelve slots (bg1, tx1, bg2, tx2, accent1 to
 * accent6, hlink, folHlink), each a ThemeColorReference that starts as None. The internal
 * constructor fills the slots from the attributes of the element the reader is on, then moves the
 * reader to that element's end, skipping any extLst content. ToString writes the slots back as a
 * p:clrMap element and leaves out every slot still at None, and Clone copies all twelve values
 * into a new map. The public properties read and write the slots directly, so a slot set back to
 * None drops out of the output.
 */
namespace Independentsoft.Office.Presentation
{
    public class ColorSchemeMap 
    {
        /// <summary>
        /// Every slot defaults to None, which stands for an absent attribute after parsing and
        /// makes ToString omit it.
        /// </summary>
        private Office.Drawing.ThemeColorReference accent1 = Office.Drawing.ThemeColorReference.None;
        private Office.Drawing.ThemeColorReference accent2 = Office.Drawing.ThemeColorReference.None;
        private Office.Drawing.ThemeColorReference accent3 = Office.Drawing.ThemeColorReference.None;
        private Office.Drawing.ThemeColorReference accent4 = Office.Drawing.ThemeColorReference.None;
        private Office.Drawing.ThemeColorReference accent5 = Office.Drawing.ThemeColorReference.None;
        private Office.Drawing.ThemeColorReference accent6 = Office.Drawing.ThemeColorReference.None;
        private Office.Drawing.ThemeColorReference background1 = Office.Drawing.ThemeColorReference.None;
        private Office.Drawing.ThemeColorReference background2 = Office.Drawing.ThemeColorReference.None;
        private Office.Drawing.ThemeColorReference followedHyperlink = Office.Drawing.ThemeColorReference.None;
        private Office.Drawing.ThemeColorReference hyperlink = Office.Drawing.ThemeColorReference.None;
        private Office.Drawing.ThemeColorReference text1 = Office.Drawing.ThemeColorReference.None;
        private Office.Drawing.ThemeColorReference text2 = Office.Drawing.ThemeColorReference.None;

        /// <summary>
        /// Creates a map with every slot at None, which ToString renders as an element with no
        /// attributes.
        /// </summary>
        public ColorSchemeMap()
        {
        }

        /// <summary>
        /// The reader must be on the clrMap start element, because the attributes are read from the
        /// current node before anything advances it. On return the reader sits on that element's
        /// end tag, or on the element itself if it was empty.
        /// </summary>
        internal ColorSchemeMap(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader xmlReader)
        {
            // This name identifies the closing node that ends the scan loop below.
            string elementName = "clrMap";

            // All twelve attributes are read up front while the reader is still on the clrMap
            // start node, because once the loop below calls Read, GetAttribute would refer to
            // other nodes.
            string accent1 = xmlReader.XmlReader.GetAttribute("accent1"); 
            string accent2 = xmlReader.XmlReader.GetAttribute("accent2");
            string accent3 = xmlReader.XmlReader.GetAttribute("accent3");
            string accent4 = xmlReader.XmlReader.GetAttribute("accent4"); 
            string accent5 = xmlReader.XmlReader.GetAttribute("accent5"); 
            string accent6 = xmlReader.XmlReader.GetAttribute("accent6");
            string background1 = xmlReader.XmlReader.GetAttribute("bg1");
            string background2 = xmlReader.XmlReader.GetAttribute("bg2");
            string followedHyperlink = xmlReader.XmlReader.GetAttribute("folHlink");
            string hyperlink = xmlReader.XmlReader.GetAttribute("hlink");
            string text1 = xmlReader.XmlReader.GetAttribute("tx1");
            string text2 = xmlReader.XmlReader.GetAttribute("tx2");
               
            // Only present, non-empty attributes are converted. A missing or empty one leaves its
            // field at None, and each of the twelve checks below follows this same rule.
            if(accent1 != null && accent1.Length > 0)
            {
                this.accent1 = Independentsoft.Office.Drawing.DrawingEnumUtil.ParseThemeColorReference(accent1);
            }

            if(accent2 != null && accent2.Length > 0)
            {
                this.accent2 = Independentsoft.Office.Drawing.DrawingEnumUtil.ParseThemeColorReference(accent2);
            }

            if(accent3 != null && accent3.Length > 0)
            {
                this.accent3 = Independentsoft.Office.Drawing.DrawingEnumUtil.ParseThemeColorReference(accent3);
            }
            
            if(accent4 != null && accent4.Length > 0)
            {
                this.accent4 = Independentsoft.Office.Drawing.DrawingEnumUtil.ParseThemeColorReference(accent4);
            }

            if(accent5 != null && accent5.Length > 0)
            {
                this.accent5 = Independentsoft.Office.Drawing.DrawingEnumUtil.ParseThemeColorReference(accent5);
            }

            if(accent6 != null && accent6.Length > 0)
            {
                this.accent6 = Independentsoft.Office.Drawing.DrawingEnumUtil.ParseThemeColorReference(accent6);
            }

            if(background1 != null && background1.Length > 0)
            {
                this.background1 = Independentsoft.Office.Drawing.DrawingEnumUtil.ParseThemeColorReference(background1);
            }

            if(background2 != null && background2.Length > 0)
            {
                this.background2 = Independentsoft.Office.Drawing.DrawingEnumUtil.ParseThemeColorReference(background2);
            }

            if(followedHyperlink != null && followedHyperlink.Length > 0)
            {
                this.followedHyperlink = Independentsoft.Office.Drawing.DrawingEnumUtil.ParseThemeColorReference(followedHyperlink);
            }

            if(hyperlink != null && hyperlink.Length > 0)
            {
                this.hyperlink = Independentsoft.Office.Drawing.DrawingEnumUtil.ParseThemeColorReference(hyperlink);
            }

            if(text1 != null && text1.Length > 0)
            {
                this.text1 = Independentsoft.Office.Drawing.DrawingEnumUtil.ParseThemeColorReference(text1);
            }

            if(text2 != null && text2.Length > 0)
            {
                this.text2 = Independentsoft.Office.Drawing.DrawingEnumUtil.ParseThemeColorReference(text2);
            }
      
            // Walks forward until the closing clrMap tag in the P namespace. It stops at once when
            // clrMap was written as an empty element, because that node is then both the start and
            // the end.
            while(true)
            {
                // An a:extLst child is not modelled here. ReadInnerXml consumes it whole, so this
                // loop visits none of its descendants.
                if(xmlReader.XmlReader.LocalName == "extLst" && xmlReader.XmlReader.NamespaceURI == Namespace.A)
                {
                    if(xmlReader.XmlReader.IsStartElement())
                    {   
                        xmlReader.XmlReader.ReadInnerXml();
                    }
                }

                // This test comes after the extLst skip because ReadInnerXml already leaves the
                // reader on the next node, which may be the clrMap end tag. Checking it before
                // Read keeps that end tag from being stepped over.
                if(xmlReader.XmlReader.LocalName == elementName && xmlReader.XmlReader.NamespaceURI == Namespace.P && (xmlReader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || xmlReader.XmlReader.IsEmptyElement))
                {
                    break;
                }
                
                xmlReader.XmlReader.Read();
            }
        }

        /// <summary>
        /// The slots are enum values, so the copy shares nothing with this map. The object
        /// initializer can set the private fields because it runs inside the same class.
        /// </summary>
        public ColorSchemeMap Clone()
        {
            return new ColorSchemeMap() {accent1 = accent1, accent2 = accent2, accent3 = accent3, accent4 = accent4, accent5 = accent5, accent6 = accent6, background1 = background1, background2 = background2, 
                                         followedHyperlink = followedHyperlink, hyperlink = hyperlink, text1 = text1, text2 = text2};
        }

        /// <summary>
        /// Attributes are written in the order bg1, tx1, bg2, tx2, accent1 to accent6, hlink,
        /// folHlink, which differs from the order Parse reads them in. For example, with only Text1
        /// and Accent2 set the result is &lt;p:clrMap tx1="..." accent2="..."&gt;&lt;/p:clrMap&gt;,
        /// and with none set it is &lt;p:clrMap&gt;&lt;/p:clrMap&gt;.
        /// </summary>
        public override string ToString()
        {
            string outString = "";

            if(background1 != Office.Drawing.ThemeColorReference.None)
            {
                // The overload of ParseThemeColorReference that takes the enum value turns each
                // slot back into the text placed between the quotes.
                outString = outString + " bg1=" + "\"" + Independentsoft.Office.Drawing.DrawingEnumUtil.ParseThemeColorReference(background1) + "\"";
            }

            if(text1 != Office.Drawing.ThemeColorReference.None)
            {
                outString = outString + " tx1=" + "\"" + Independentsoft.Office.Drawing.DrawingEnumUtil.ParseThemeColorReference(text1) + "\"";
            }

            if(background2 != Office.Drawing.ThemeColorReference.None)
            {
                outString = outString + " bg2=" + "\"" + Independentsoft.Office.Drawing.DrawingEnumUtil.ParseThemeColorReference(background2) + "\"";
            }

            if(text2 != Office.Drawing.ThemeColorReference.None)
            {
                outString = outString + " tx2=" + "\"" + Independentsoft.Office.Drawing.DrawingEnumUtil.ParseThemeColorReference(text2) + "\"";
            }

            if(accent1 != Office.Drawing.ThemeColorReference.None)
            {
                outString = outString + " accent1=" + "\"" + Independentsoft.Office.Drawing.DrawingEnumUtil.ParseThemeColorReference(accent1) + "\"";
            }

            if(accent2 != Office.Drawing.ThemeColorReference.None)
            {
                outString = outString + " accent2=" + "\"" + Independentsoft.Office.Drawing.DrawingEnumUtil.ParseThemeColorReference(accent2) + "\"";
            }

            if(accent3 != Office.Drawing.ThemeColorReference.None)
            {
                outString = outString + " accent3=" + "\"" + Independentsoft.Office.Drawing.DrawingEnumUtil.ParseThemeColorReference(accent3) + "\"";
            }

            if(accent4 != Office.Drawing.ThemeColorReference.None)
            {
                outString = outString + " accent4=" + "\"" + Independentsoft.Office.Drawing.DrawingEnumUtil.ParseThemeColorReference(accent4) + "\"";
            }

            if(accent5 != Office.Drawing.ThemeColorReference.None)
            {
                outString = outString + " accent5=" + "\"" + Independentsoft.Office.Drawing.DrawingEnumUtil.ParseThemeColorReference(accent5) + "\"";
            }

            if(accent6 != Office.Drawing.ThemeColorReference.None)
            {
                outString = outString + " accent6=" + "\"" + Independentsoft.Office.Drawing.DrawingEnumUtil.ParseThemeColorReference(accent6) + "\"";
            }

            if(hyperlink != Office.Drawing.ThemeColorReference.None)
            {
                outString = outString + " hlink=" + "\"" + Independentsoft.Office.Drawing.DrawingEnumUtil.ParseThemeColorReference(hyperlink) + "\"";
            }

            if(followedHyperlink != Office.Drawing.ThemeColorReference.None)
            {
                outString = outString + " folHlink=" + "\"" + Independentsoft.Office.Drawing.DrawingEnumUtil.ParseThemeColorReference(followedHyperlink) + "\"";
            }

            // An explicit end tag is emitted rather than a self-closing one, even when there are
            // no attributes.
            return "<p:clrMap" + outString + "></p:clrMap>";
        }

        /// <summary>
        /// Setting any of these properties to None removes that attribute from the ToString output;
        /// no check is made on other values.
        /// </summary>
        public Office.Drawing.ThemeColorReference Accent1
        {
            get {return accent1;}
            set{accent1 = value;}
        }

        public Office.Drawing.ThemeColorReference Accent2
        {
            get {return accent2;}
            set{accent2 = value;}
        }

        public Office.Drawing.ThemeColorReference Accent3
        {
            get {return accent3;}
            set{accent3 = value;}
        }
        
        public Office.Drawing.ThemeColorReference Accent4
        {
            get {return accent4;}
            set{accent4 = value;}
        }

        public Office.Drawing.ThemeColorReference Accent5
        {
            get {return accent5;}
            set{accent5 = value;}
        }

        public Office.Drawing.ThemeColorReference Accent6
        {
            get {return accent6;}
            set{accent6 = value;}
        }

        public Office.Drawing.ThemeColorReference Background1
        {
            get {return background1;}
            set{background1 = value;}
        }

        public Office.Drawing.ThemeColorReference Background2
        {
            get {return background2;}
            set{background2 = value;}
        }
        public Office.Drawing.ThemeColorReference FollowedHyperlink
        {
            get {return followedHyperlink;}
            set{followedHyperlink = value;}
        }

        public Office.Drawing.ThemeColorReference Hyperlink
        {
            get {return hyperlink;}
            set{hyperlink = value;}
        }

        public Office.Drawing.ThemeColorReference Text1
        {
            get {return text1;}
            set{text1 = value;}
        }

        public Office.Drawing.ThemeColorReference Text2
        {
            get {return text2;}
            set{text2 = value;}
        }
    }
}
