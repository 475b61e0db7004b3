using System.Xml;

namespace Independentsoft.Office.Word
{
	/// <summary>
    /// A theme color mapping part defines the relationship betwen names of color within a theme, such as "dk2" and "accent4", and a schemeClr name, as used within original design formatting (for example: tx2, or accent4). This relationship is defined in this part for a single theme. Within a single package there shall be only one theme color mapping part.
	/// </summary>
	public class ThemeColorMapping
	{
        /// <summary>
        /// A field that neither Parse nor a setter assigns keeps its initial value. ToString leaves
        /// out only the fields equal to ThemeColorReference.None.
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
						
		public ThemeColorMapping()
		{
		}

		/// <summary>
		/// Expects the reader on the w:clrSchemeMapping start element. On return it rests on that
		/// element's end tag, or on the element itself if it is empty.
		/// </summary>
		internal ThemeColorMapping(InternalXmlReader reader)
		{
			Parse(reader);
		}

        private void Parse(InternalXmlReader reader)
        {
            // GetAttribute returns null for an absent attribute. Absent and empty attributes both
            // leave the matching field unchanged.
            string accent1Value = reader.XmlReader.GetAttribute("accent1", SchemaNames.WordNamespace);
            string accent2Value = reader.XmlReader.GetAttribute("accent2", SchemaNames.WordNamespace);
            string accent3Value = reader.XmlReader.GetAttribute("accent3", SchemaNames.WordNamespace);
            string accent4Value = reader.XmlReader.GetAttribute("accent4", SchemaNames.WordNamespace);
            string accent5Value = reader.XmlReader.GetAttribute("accent5", SchemaNames.WordNamespace);
            string accent6Value = reader.XmlReader.GetAttribute("accent6", SchemaNames.WordNamespace);
            string background1Value = reader.XmlReader.GetAttribute("background1", SchemaNames.WordNamespace);
            string background2Value = reader.XmlReader.GetAttribute("background2", SchemaNames.WordNamespace);
            string followedHyperlinkValue = reader.XmlReader.GetAttribute("followedHyperlink", SchemaNames.WordNamespace);
            string hyperlinkValue = reader.XmlReader.GetAttribute("hyperlink", SchemaNames.WordNamespace);
            string text1Value = reader.XmlReader.GetAttribute("text1", SchemaNames.WordNamespace);
            string text2Value = reader.XmlReader.GetAttribute("text2", SchemaNames.WordNamespace);

            if (accent1Value != null && accent1Value.Length > 0)
            {
                accent1 = EnumConverter.ParseThemeColorReference(accent1Value);
            }

            if (accent2Value != null && accent2Value.Length > 0)
            {
                accent2 = EnumConverter.ParseThemeColorReference(accent2Value);
            }

            if (accent3Value != null && accent3Value.Length > 0)
            {
                accent3 = EnumConverter.ParseThemeColorReference(accent3Value);
            }

            if (accent4Value != null && accent4Value.Length > 0)
            {
                accent4 = EnumConverter.ParseThemeColorReference(accent4Value);
            }

            if (accent5Value != null && accent5Value.Length > 0)
            {
                accent5 = EnumConverter.ParseThemeColorReference(accent5Value);
            }

            if (accent6Value != null && accent6Value.Length > 0)
            {
                accent6 = EnumConverter.ParseThemeColorReference(accent6Value);
            }

            if (background1Value != null && background1Value.Length > 0)
            {
                background1 = EnumConverter.ParseThemeColorReference(background1Value);
            }

            if (background2Value != null && background2Value.Length > 0)
            {
                background2 = EnumConverter.ParseThemeColorReference(background2Value);
            }

            if (followedHyperlinkValue != null && followedHyperlinkValue.Length > 0)
            {
                followedHyperlink = EnumConverter.ParseThemeColorReference(followedHyperlinkValue);
            }

            if (hyperlinkValue != null && hyperlinkValue.Length > 0)
            {
                hyperlink = EnumConverter.ParseThemeColorReference(hyperlinkValue);
            }

            if (text1Value != null && text1Value.Length > 0)
            {
                text1 = EnumConverter.ParseThemeColorReference(text1Value);
            }

            if (text2Value != null && text2Value.Length > 0)
            {
                text2 = EnumConverter.ParseThemeColorReference(text2Value);
            }

            // Skips any content until this element closes. The check runs before the first Read,
            // so an empty element stops the loop at once and the reader is not moved past it.
            while (true)
            {
                // Both the local name and the namespace must match, so an element with the same
                // local name in another namespace does not end the loop.
                if (reader.XmlReader.LocalName == "clrSchemeMapping" && reader.XmlReader.NamespaceURI == SchemaNames.WordNamespace && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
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
            // Every field must be listed here. A field left out would keep its initial value in
            // the copy.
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

		/// <summary>
		/// Writes attributes in a fixed order that differs from the order Parse reads them: the
		/// background and text pairs first, then the accents, then the two hyperlink colours.
		/// Reading and then writing can therefore reorder attributes compared with the source
		/// markup.
		/// </summary>
		public override string ToString()
		{		
			string str = "";
            if (background1 != ThemeColorReference.None)
            {
                str += " w:background1=\"" + EnumConverter.ConvertToString(background1) + "\"";
            }

            if (text1 != ThemeColorReference.None)
            {
                str += " w:text1=\"" + EnumConverter.ConvertToString(text1) + "\"";
            }

            if (background2 != ThemeColorReference.None)
            {
                str += " w:background2=\"" + EnumConverter.ConvertToString(background2) + "\"";
            }

            if (text2 != ThemeColorReference.None)
            {
                str += " w:text2=\"" + EnumConverter.ConvertToString(text2) + "\"";
            }

            if (accent1 != ThemeColorReference.None)
            {
                str += " w:accent1=\"" + EnumConverter.ConvertToString(accent1) + "\"";
            }

            if (accent2 != ThemeColorReference.None)
            {
                str += " w:accent2=\"" + EnumConverter.ConvertToString(accent2) + "\"";
            }

            if (accent3 != ThemeColorReference.None)
            {
                str += " w:accent3=\"" + EnumConverter.ConvertToString(accent3) + "\"";
            }

            if (accent4 != ThemeColorReference.None)
            {
                str += " w:accent4=\"" + EnumConverter.ConvertToString(accent4) + "\"";
            }

            if (accent5 != ThemeColorReference.None)
            {
                str += " w:accent5=\"" + EnumConverter.ConvertToString(accent5) + "\"";
            }

            if (accent6 != ThemeColorReference.None)
            {
                str += " w:accent6=\"" + EnumConverter.ConvertToString(accent6) + "\"";
            }

            if (hyperlink != ThemeColorReference.None)
            {
                str += " w:hyperlink=\"" + EnumConverter.ConvertToString(hyperlink) + "\"";
            }

            if (followedHyperlink != ThemeColorReference.None)
            {
                str += " w:followedHyperlink=\"" + EnumConverter.ConvertToString(followedHyperlink) + "\"";
            }

            // The element is always self-closing. When no colour is mapped, the result is
            // <w:clrSchemeMapping />.
            return "<w:clrSchemeMapping" + str + " />";
		}			
	}
}
