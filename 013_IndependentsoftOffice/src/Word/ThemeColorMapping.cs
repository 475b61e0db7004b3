/*
 * Reads and writes the mapping from theme color names to color references as a w:clrSchemeMapping
 * element in the W namespace. The internal constructor hands an XmlReader wrapper to Parse, which
 * reads twelve attributes and turns each non-empty one into a ThemeColorReference through Utils.
 * Parse then moves the reader to the end of the element. Public properties expose the twelve
 * values unchecked, Clone copies them field by field, and ToString writes back only those not
 * equal to ThemeColorReference.None, each through Utils.GetThemeColorReferenceString.
 */
using System.Xml;

namespace Independentsoft.Office.Word
{
	/// <summary>
    /// A theme color mapping part defines the relationship betwen names of color within a theme, such as "dk2" and "accent4", and a schemeClr name, as used within original design formatting (for example: tx2, or accent4). This relationship is defined in this part for a single theme. Within a single package there shall be only one theme color mapping part.
	/// </summary>
	public class ThemeColorMapping
	{
        /// <summary>
        /// One slot per mapping attribute. Parse sets a slot only when its attribute is present and
        /// non-empty, so the others keep whatever value the field already had.
        /// </summary>
        private ThemeColorReference accent1;
        private ThemeColorReference accent2;
        private ThemeColorReference accent3;
        private ThemeColorReference accent4;
        private ThemeColorReference accent5;
        private ThemeColorReference accent6;
        private ThemeColorReference background1;
        private ThemeColorReference background2;
        private ThemeColorReference followedHyperlink;
        private ThemeColorReference hyperlink;
        private ThemeColorReference text1;
        private ThemeColorReference text2;
						
		/// <summary>
		/// Leaves all twelve slots at their field defaults. The caller sets the wanted mappings
		/// through the properties before calling ToString.
		/// </summary>
		public ThemeColorMapping()
		{
		}

		/// <summary>
		/// The reader must be on the clrSchemeMapping start element. Parse reads that node's
		/// attributes before it moves on.
		/// </summary>
		internal ThemeColorMapping(InternalXmlReader reader)
		{
			Parse(reader);
		}

        private void Parse(InternalXmlReader reader)
        {
            // All attributes are read before any Read call, because GetAttribute works on the
            // current node and would see a different node once the reader advances. The lookup is
            // namespace-qualified, so an attribute without the W namespace returns null and counts
            // as absent.
            string accent1Value = reader.XmlReader.GetAttribute("accent1", Namespace.W);
            string accent2Value = reader.XmlReader.GetAttribute("accent2", Namespace.W);
            string accent3Value = reader.XmlReader.GetAttribute("accent3", Namespace.W);
            string accent4Value = reader.XmlReader.GetAttribute("accent4", Namespace.W);
            string accent5Value = reader.XmlReader.GetAttribute("accent5", Namespace.W);
            string accent6Value = reader.XmlReader.GetAttribute("accent6", Namespace.W);
            string background1Value = reader.XmlReader.GetAttribute("background1", Namespace.W);
            string background2Value = reader.XmlReader.GetAttribute("background2", Namespace.W);
            string followedHyperlinkValue = reader.XmlReader.GetAttribute("followedHyperlink", Namespace.W);
            string hyperlinkValue = reader.XmlReader.GetAttribute("hyperlink", Namespace.W);
            string text1Value = reader.XmlReader.GetAttribute("text1", Namespace.W);
            string text2Value = reader.XmlReader.GetAttribute("text2", Namespace.W);

            // A null value means the attribute is missing, and an empty one means it is present
            // with no text. Both are skipped, so for example accent1="" leaves accent1 as it was
            // and does not call Utils.
            if (accent1Value != null && accent1Value.Length > 0)
            {
                accent1 = Utils.GetThemeColorReference(accent1Value);
            }

            if (accent2Value != null && accent2Value.Length > 0)
            {
                accent2 = Utils.GetThemeColorReference(accent2Value);
            }

            if (accent3Value != null && accent3Value.Length > 0)
            {
                accent3 = Utils.GetThemeColorReference(accent3Value);
            }

            if (accent4Value != null && accent4Value.Length > 0)
            {
                accent4 = Utils.GetThemeColorReference(accent4Value);
            }

            if (accent5Value != null && accent5Value.Length > 0)
            {
                accent5 = Utils.GetThemeColorReference(accent5Value);
            }

            if (accent6Value != null && accent6Value.Length > 0)
            {
                accent6 = Utils.GetThemeColorReference(accent6Value);
            }

            if (background1Value != null && background1Value.Length > 0)
            {
                background1 = Utils.GetThemeColorReference(background1Value);
            }

            if (background2Value != null && background2Value.Length > 0)
            {
                background2 = Utils.GetThemeColorReference(background2Value);
            }

            if (followedHyperlinkValue != null && followedHyperlinkValue.Length > 0)
            {
                followedHyperlink = Utils.GetThemeColorReference(followedHyperlinkValue);
            }

            if (hyperlinkValue != null && hyperlinkValue.Length > 0)
            {
                hyperlink = Utils.GetThemeColorReference(hyperlinkValue);
            }

            if (text1Value != null && text1Value.Length > 0)
            {
                text1 = Utils.GetThemeColorReference(text1Value);
            }

            if (text2Value != null && text2Value.Length > 0)
            {
                text2 = Utils.GetThemeColorReference(text2Value);
            }

            // Advances node by node until the reader stands on this element's closing tag, or on
            // the element itself when it is self-closing. Any child content is passed over unread.
            while (true)
            {
                // For a self-closing element, the first check already sees IsEmptyElement, so the
                // loop ends without any Read. In both cases the reader is left on the last node of
                // the element, so the caller's next Read moves past it.
                if (reader.XmlReader.LocalName == "clrSchemeMapping" && reader.XmlReader.NamespaceURI == Namespace.W && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Gets or sets color reference. 
        /// </summary>
        public ThemeColorReference Accent1
        {
            // No validation. Assigning ThemeColorReference.None makes ToString leave out this
            // attribute.
            get { return accent1; }
            set { accent1 = value; }
        }

        /// <summary>
        /// Gets or sets color reference. 
        /// </summary>
        public ThemeColorReference Accent2
        {
            get { return accent2; }
            set { accent2 = value; }
        }

        /// <summary>
        /// Gets or sets color reference. 
        /// </summary>
        public ThemeColorReference Accent3
        {
            get { return accent3; }
            set { accent3 = value; }
        }

        /// <summary>
        /// Gets or sets color reference. 
        /// </summary>
        public ThemeColorReference Accent4
        {
            get { return accent4; }
            set { accent4 = value; }
        }

        /// <summary>
        /// Gets or sets color reference. 
        /// </summary>
        public ThemeColorReference Accent5
        {
            get { return accent5; }
            set { accent5 = value; }
        }

        /// <summary>
        /// Gets or sets color reference. 
        /// </summary>
        public ThemeColorReference Accent6
        {
            get { return accent6; }
            set { accent6 = value; }
        }

        /// <summary>
        /// Gets or sets color reference. 
        /// </summary>
        public ThemeColorReference Background1
        {
            get { return background1; }
            set { background1 = value; }
        }

        /// <summary>
        /// Gets or sets color reference. 
        /// </summary>
        public ThemeColorReference Background2
        {
            get { return background2; }
            set { background2 = value; }
        }

        /// <summary>
        /// Gets or sets color reference. 
        /// </summary>
        public ThemeColorReference FollowedHyperlink
        {
            get { return followedHyperlink; }
            set { followedHyperlink = value; }
        }

        /// <summary>
        /// Gets or sets color reference. 
        /// </summary>
        public ThemeColorReference Hyperlink
        {
            get { return hyperlink; }
            set { hyperlink = value; }
        }

        /// <summary>
        /// Gets or sets color reference. 
        /// </summary>
        public ThemeColorReference Text1
        {
            get { return text1; }
            set { text1 = value; }
        }

        /// <summary>
        /// Gets or sets color reference. 
        /// </summary>
        public ThemeColorReference Text2
        {
            get { return text2; }
            set { text2 = value; }
        }

        /// <summary>
        /// Creates a new copy of the ThemeColorMapping.
        /// </summary>
        /// <returns>New copy of the ThemeColorMapping</returns>
        public ThemeColorMapping Clone()
        {						
            // Each slot is assigned directly, so the copy holds the same twelve values. Later
            // changes to either object's properties do not reach the other.
            ThemeColorMapping copy = new ThemeColorMapping();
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

		public override string ToString()
		{		
			// Attributes are emitted in a fixed order: background1, text1, background2, text2,
			// accent1 to accent6, hyperlink, followedHyperlink. This differs from the order Parse
			// reads them, which does not matter for XML attributes.
			string str = "";
            // Every slot goes through the same test: a slot equal to ThemeColorReference.None is
            // left out entirely rather than written with an empty value.
            if (background1 != ThemeColorReference.None)
            {
                str += " w:background1=\"" + Utils.GetThemeColorReferenceString(background1) + "\"";
            }

            if (text1 != ThemeColorReference.None)
            {
                str += " w:text1=\"" + Utils.GetThemeColorReferenceString(text1) + "\"";
            }

            if (background2 != ThemeColorReference.None)
            {
                str += " w:background2=\"" + Utils.GetThemeColorReferenceString(background2) + "\"";
            }

            if (text2 != ThemeColorReference.None)
            {
                str += " w:text2=\"" + Utils.GetThemeColorReferenceString(text2) + "\"";
            }

            if (accent1 != ThemeColorReference.None)
            {
                str += " w:accent1=\"" + Utils.GetThemeColorReferenceString(accent1) + "\"";
            }

            if (accent2 != ThemeColorReference.None)
            {
                str += " w:accent2=\"" + Utils.GetThemeColorReferenceString(accent2) + "\"";
            }

            if (accent3 != ThemeColorReference.None)
            {
                str += " w:accent3=\"" + Utils.GetThemeColorReferenceString(accent3) + "\"";
            }

            if (accent4 != ThemeColorReference.None)
            {
                str += " w:accent4=\"" + Utils.GetThemeColorReferenceString(accent4) + "\"";
            }

            if (accent5 != ThemeColorReference.None)
            {
                str += " w:accent5=\"" + Utils.GetThemeColorReferenceString(accent5) + "\"";
            }

            if (accent6 != ThemeColorReference.None)
            {
                str += " w:accent6=\"" + Utils.GetThemeColorReferenceString(accent6) + "\"";
            }

            if (hyperlink != ThemeColorReference.None)
            {
                str += " w:hyperlink=\"" + Utils.GetThemeColorReferenceString(hyperlink) + "\"";
            }

            if (followedHyperlink != ThemeColorReference.None)
            {
                str += " w:followedHyperlink=\"" + Utils.GetThemeColorReferenceString(followedHyperlink) + "\"";
            }

            // The element is always self-closing. With only text1 and accent1 set, the result is
            // "<w:clrSchemeMapping", then w:text1="…" and w:accent1="…", then " />". With every
            // slot equal to None, it is "<w:clrSchemeMapping />".
            return "<w:clrSchemeMapping" + str + " />";
		}			
	}
}
