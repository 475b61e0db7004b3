/*
 * Holds twelve theme color slots for a chart's color mapping, each starting at
 * ThemeColorReference.None, which stands for "not set". The internal constructor takes an
 * XmlPartReader already on the clrMapOvr element. Parse reads that element's attributes into the
 * slots, then moves forward until the element closes. Clone copies every slot into a fresh
 * instance. ToString writes back only the slots that are not None, as attributes of a c:clrMapOvr
 * element, in a fixed order unrelated to the order they were read.
 */
using System.Xml;
using Independentsoft.Office.Drawing;

namespace Independentsoft.Office.Charts
{
    /// <summary>
    /// Represent the way colors are mapped for a chart.
    /// </summary>
    public class ColorMapOverride
    {
        /// <summary>
        /// None is the unset marker for every slot. ToString skips any slot equal to None, so
        /// setting a property back to None drops its attribute from the output.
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
        /// Default constructor.
        /// </summary>
        public ColorMapOverride()
        {

        }

        /// <summary>
        /// The reader must be positioned on the clrMapOvr start element, because Parse reads
        /// attributes from the current node before it moves. When Parse returns, the reader is on
        /// the closing tag or on the empty element itself.
        /// </summary>
        internal ColorMapOverride(XmlPartReader reader)
        {
            Parse(reader);
        }	

		/// <summary>
		/// Two phases: it copies attributes into fields, then walks nodes until the element ends.
		/// Child content other than extLst is passed over, and extLst is discarded, so only the
		/// attributes survive a read and write round trip.
		/// </summary>
		private void Parse(XmlPartReader reader)
        {
            // Every attribute is fetched before the loop calls Read, since GetAttribute answers
            // for the current node only. An absent attribute comes back as null.
            string accent1String = reader.Reader.GetAttribute("accent1");
            string accent2String = reader.Reader.GetAttribute("accent2");
            string accent3String = reader.Reader.GetAttribute("accent3");
            string accent4String = reader.Reader.GetAttribute("accent4");
            string accent5String = reader.Reader.GetAttribute("accent5");
            string accent6String = reader.Reader.GetAttribute("accent6");
            string bg1String = reader.Reader.GetAttribute("bg1");
            string bg2String = reader.Reader.GetAttribute("bg2");
            string folHlinkString = reader.Reader.GetAttribute("folHlink");
            string hlinkString = reader.Reader.GetAttribute("hlink");
            string tx1String = reader.Reader.GetAttribute("tx1");
            string tx2String = reader.Reader.GetAttribute("tx2");

            // A null (missing) or zero-length attribute leaves the slot at None. Only non-empty
            // text reaches the converter, and each of the twelve attributes is handled the same
            // way below.
            if (accent1String != null && accent1String.Length > 0)
            {
                accent1 = ThemeColorConverter.ToThemeColor(accent1String);
            }

            if (accent2String != null && accent2String.Length > 0)
            {
                accent2 = ThemeColorConverter.ToThemeColor(accent2String);
            }

            if (accent3String != null && accent3String.Length > 0)
            {
                accent3 = ThemeColorConverter.ToThemeColor(accent3String);
            }

            if (accent4String != null && accent4String.Length > 0)
            {
                accent4 = ThemeColorConverter.ToThemeColor(accent4String);
            }

            if (accent5String != null && accent5String.Length > 0)
            {
                accent5 = ThemeColorConverter.ToThemeColor(accent5String);
            }

            if (accent6String != null && accent6String.Length > 0)
            {
                accent6 = ThemeColorConverter.ToThemeColor(accent6String);
            }

            if (bg1String != null && bg1String.Length > 0)
            {
                background1 = ThemeColorConverter.ToThemeColor(bg1String);
            }

            if (bg2String != null && bg2String.Length > 0)
            {
                background2 = ThemeColorConverter.ToThemeColor(bg2String);
            }

            if (folHlinkString != null && folHlinkString.Length > 0)
            {
                followedHyperlink = ThemeColorConverter.ToThemeColor(folHlinkString);
            }

            if (hlinkString != null && hlinkString.Length > 0)
            {
                hyperlink = ThemeColorConverter.ToThemeColor(hlinkString);
            }

            if (tx1String != null && tx1String.Length > 0)
            {
                text1 = ThemeColorConverter.ToThemeColor(tx1String);
            }

            if (tx2String != null && tx2String.Length > 0)
            {
                text2 = ThemeColorConverter.ToThemeColor(tx2String);
            }

			// The loop stops on one of two conditions: the clrMapOvr end tag, or any node
			// reporting IsEmptyElement.
			while(true)
			{
				// ReadInnerXml moves the reader past the extLst subtree and returns its markup.
				// The markup is not stored, so extensions are dropped and never written back by
				// ToString.
				if(reader.Reader.LocalName == "extLst" && reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.Reader.IsStartElement())
				{
					reader.Reader.ReadInnerXml();
				}

				if(reader.Reader.LocalName == "clrMapOvr" && reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.Reader.NodeType == XmlNodeType.EndElement)
				{
					break;
				}
				else if(reader.Reader.IsEmptyElement)
				{
					// A clrMapOvr written self-closing, which is common when it has only
					// attributes, is caught here on the first pass. The loop exits without calling
					// Read, leaving the reader on that element.
					break;
				}

				// Read moves one node forward. Without it the same node would be tested forever.
				reader.Reader.Read();
			}
        }

        /// <summary>
        /// Returns a new copy of the ColorMapOverride object.
        /// </summary>
        public ColorMapOverride Clone()
        {
            // The twelve fields are assigned one to one, so the copy produces the same ToString
            // output as the source. Changes to one object's slots afterwards do not affect the
            // other.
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

            return colorMapOverride;
        }

        /// <summary>
        /// Returns the string representation of the ColorMapOverride object.
        /// </summary>
        public override string ToString()
        {
            // Attributes are emitted in the order bg1, tx1, bg2, tx2, accent1 to accent6, hlink,
            // folHlink, whatever order Parse saw them in.
            string xml = "";

            // Each fragment begins with a space, so fragments can be joined directly after the tag
            // name. For example, if only Accent1 and Hyperlink are set, the output has those two
            // attributes in that order, with nothing between them but the leading spaces.
            if (background1 != ThemeColorReference.None)
            {
                xml += " bg1=\"" + ThemeColorConverter.FromThemeColor(background1) + "\"";
            }

            if (text1 != ThemeColorReference.None)
            {
                xml += " tx1=\"" + ThemeColorConverter.FromThemeColor(text1) + "\"";
            }

            if (background2 != ThemeColorReference.None)
            {
                xml += " bg2=\"" + ThemeColorConverter.FromThemeColor(background2) + "\"";
            }

            if (text2 != ThemeColorReference.None)
            {
                xml += " tx2=\"" + ThemeColorConverter.FromThemeColor(text2) + "\"";
            }

            if (accent1 != ThemeColorReference.None)
            {
                xml += " accent1=\"" + ThemeColorConverter.FromThemeColor(accent1) + "\"";
            }

            if (accent2 != ThemeColorReference.None)
            {
                xml += " accent2=\"" + ThemeColorConverter.FromThemeColor(accent2) + "\"";
            }

            if (accent3 != ThemeColorReference.None)
            {
                xml += " accent3=\"" + ThemeColorConverter.FromThemeColor(accent3) + "\"";
            }

            if (accent4 != ThemeColorReference.None)
            {
                xml += " accent4=\"" + ThemeColorConverter.FromThemeColor(accent4) + "\"";
            }

            if (accent5 != ThemeColorReference.None)
            {
                xml += " accent5=\"" + ThemeColorConverter.FromThemeColor(accent5) + "\"";
            }

            if (accent6 != ThemeColorReference.None)
            {
                xml+= " accent6=\"" + ThemeColorConverter.FromThemeColor(accent6) + "\"";
            }

            // hlink comes after the six accents and before folHlink, the reverse of how the two
            // hyperlink fields are declared.
            if (hyperlink != ThemeColorReference.None)
            {
                xml += " hlink=\"" + ThemeColorConverter.FromThemeColor(hyperlink) + "\"";
            }   

            if (followedHyperlink != ThemeColorReference.None)
            {
                xml += " folHlink=\"" + ThemeColorConverter.FromThemeColor(followedHyperlink) + "\"";
            }

            // The element always gets an explicit start and end tag, never a self-closing one.
            // With every slot at None the result is "<c:clrMapOvr></c:clrMapOvr>". The c prefix
            // must be bound by the surrounding chart XML, since no namespace declaration is
            // written here.
            return "<c:clrMapOvr" + xml + "></c:clrMapOvr>";
        }

        /// <summary>
        /// Gets or sets accent 1 theme color.
        /// </summary>
        public ThemeColorReference Accent1
        {
            // The setter stores any value without checking it. Assigning None removes accent1 from
            // ToString output.
            get { return accent1; }
            set { accent1 = value; }
        }

        /// <summary>
        /// Gets or sets accent 2 theme color.
        /// </summary>
        public ThemeColorReference Accent2
        {
            get { return accent2; }
            set { accent2 = value; }
        }

        /// <summary>
        /// Gets or sets accent 3 theme color.
        /// </summary>
        public ThemeColorReference Accent3
        {
            get { return accent3; }
            set { accent3 = value; }
        }

        /// <summary>
        /// Gets or sets accent 4 theme color.
        /// </summary>
        public ThemeColorReference Accent4
        {
            get { return accent4; }
            set { accent4 = value; }
        }

        /// <summary>
        /// Gets or sets accent 5 theme color.
        /// </summary>
        public ThemeColorReference Accent5
        {
            get { return accent5; }
            set { accent5 = value; }
        }

        /// <summary>
        /// Gets or sets accent 6 theme color.
        /// </summary>
        public ThemeColorReference Accent6
        {
            get { return accent6; }
            set { accent6 = value; }
        }

        /// <summary>
        /// Gets or sets background 1 theme color.
        /// </summary>
        public ThemeColorReference Background1
        {
            get { return background1; }
            set { background1 = value; }
        }

        /// <summary>
        /// Gets or sets background 2 theme color.
        /// </summary>
        public ThemeColorReference Background2
        {
            get { return background2; }
            set { background2 = value; }
        }

        /// <summary>
        /// Gets or sets followed hyperlink theme color.
        /// </summary>
        public ThemeColorReference FollowedHyperlink
        {
            get { return followedHyperlink; }
            set { followedHyperlink = value; }
        }

        /// <summary>
        /// Gets or sets hyperlink theme color.
        /// </summary>
        public ThemeColorReference Hyperlink
        {
            // Maps to the hlink attribute both when parsed and when written.
            get { return hyperlink; }
            set { hyperlink = value; }
        }

        /// <summary>
        /// Gets or sets text 1 theme color.
        /// </summary>
        public ThemeColorReference Text1
        {
            get { return text1; }
            set { text1 = value; }
        }

        /// <summary>
        /// Gets or sets text 2 theme color.
        /// </summary>
        public ThemeColorReference Text2
        {
            // Maps to the tx2 attribute. ToString writes it fourth, right after bg2.
            get { return text2; }
            set { text2 = value; }
        }        
    }
}
