/*
 * Holds the twelve slot objects and the name of a DrawingML colour scheme, and converts it between
 * XML and objects. An OpenXmlReader on an a:clrScheme start element goes to the internal
 * constructor. Its Parse walks the children and builds one object per recognised slot. ToString
 * writes them back as an a:clrScheme string, and Clone copies each non-null slot. A null field
 * means the slot is absent, and both Clone and ToString skip it.
 */
using System.Xml;

namespace Independentsoft.Office.Themes
{
	public class ColorScheme
	{
		/// <summary>
		/// Each of the twelve slot fields holds at most one parsed child. All start null and stay
		/// null unless Parse meets the matching element or a setter assigns one.
		/// </summary>
		private Independentsoft.Office.Drawing.Accent1 accent1;
		private Independentsoft.Office.Drawing.Accent2 accent2;
		private Independentsoft.Office.Drawing.Accent3 accent3;
		private Independentsoft.Office.Drawing.Accent4 accent4;
		private Independentsoft.Office.Drawing.Accent5 accent5;
		private Independentsoft.Office.Drawing.Accent6 accent6;
		private Independentsoft.Office.Drawing.Dark1 dark1;
		private Independentsoft.Office.Drawing.Dark2 dark2;
		private Independentsoft.Office.Drawing.FollowedHyperlink followedHyperlink;
		private Independentsoft.Office.Drawing.HyperlinkColor hyperlinkColor;
		private Independentsoft.Office.Drawing.Light1 light1;
		private Independentsoft.Office.Drawing.Light2 light2;
        /// <summary>
        /// Null until Parse or the setter assigns it; ToString writes the name attribute only when
        /// this is non-null.
        /// </summary>
        private string name;

		/// <summary>
		/// Creates an empty scheme with every slot and the name null; ToString then yields an
		/// a:clrScheme element with no attribute and no children.
		/// </summary>
		public ColorScheme()
		{
		}

		/// <summary>
		/// The reader must already sit on the a:clrScheme start element, because Parse takes the
		/// name attribute from the current node before moving.
		/// </summary>
		internal ColorScheme(OpenXmlReader reader)
		{
			Parse(reader);
		}

        /// <summary>
        /// Each pass first checks whether the current node is a recognised child start element in
        /// namespace A and, if so, hands the reader to that child's constructor. Only then does it
        /// test for the end of clrScheme and advance with Read. Input order does not matter, other
        /// nodes are stepped over one at a time, and a repeated element replaces the earlier one
        /// because the field is simply reassigned.
        /// </summary>
        private void Parse(OpenXmlReader reader )
		{
            // Done before the loop moves the reader, while it still sits on the element that
            // carries the attribute.
            name = reader.GetAttribute("name");

			while (true)
			{
                // Both local name and namespace must match, so an accent1 element from another
                // namespace is not taken as a slot.
                if (reader.Name == "accent1" && reader.NamespaceUri == Namespace.A && reader.IsStartElement())
				{
                    accent1 = new Independentsoft.Office.Drawing.Accent1(reader);
				}
                else if (reader.Name == "accent2" && reader.NamespaceUri == Namespace.A && reader.IsStartElement())
                {
                    accent2 = new Independentsoft.Office.Drawing.Accent2(reader);
                }
                else if (reader.Name == "accent3" && reader.NamespaceUri == Namespace.A && reader.IsStartElement())
                {
                    accent3 = new Independentsoft.Office.Drawing.Accent3(reader);
                }
                else if (reader.Name == "accent4" && reader.NamespaceUri == Namespace.A && reader.IsStartElement())
                {
                    accent4 = new Independentsoft.Office.Drawing.Accent4(reader);
                }
                else if (reader.Name == "accent5" && reader.NamespaceUri == Namespace.A && reader.IsStartElement())
                {
                    accent5 = new Independentsoft.Office.Drawing.Accent5(reader);
                }
                else if (reader.Name == "accent6" && reader.NamespaceUri == Namespace.A && reader.IsStartElement())
                {
                    accent6 = new Independentsoft.Office.Drawing.Accent6(reader);
                }
                else if (reader.Name == "dk1" && reader.NamespaceUri == Namespace.A && reader.IsStartElement())
                {
                    dark1 = new Independentsoft.Office.Drawing.Dark1(reader);
                }
                else if (reader.Name == "dk2" && reader.NamespaceUri == Namespace.A && reader.IsStartElement())
                {
                    dark2 = new Independentsoft.Office.Drawing.Dark2(reader);
                }
                else if (reader.Name == "folHlink" && reader.NamespaceUri == Namespace.A && reader.IsStartElement())
                {
                    followedHyperlink = new Independentsoft.Office.Drawing.FollowedHyperlink(reader);
                }
                else if (reader.Name == "hlink" && reader.NamespaceUri == Namespace.A && reader.IsStartElement())
                {
                    hyperlinkColor = new Independentsoft.Office.Drawing.HyperlinkColor(reader);
                }
                else if (reader.Name == "lt1" && reader.NamespaceUri == Namespace.A && reader.IsStartElement())
                {
                    light1 = new Independentsoft.Office.Drawing.Light1(reader);
                }
                else if (reader.Name == "lt2" && reader.NamespaceUri == Namespace.A && reader.IsStartElement())
                {
                    light2 = new Independentsoft.Office.Drawing.Light2(reader);
                }
                else if (reader.Name == "extLst" && reader.NamespaceUri == Namespace.A && reader.IsStartElement())
                {
                    // The extension content is read and thrown away rather than stored, so
                    // ToString never writes an extLst back out.
                    reader.ReadInnerXml();
                }

                // Runs on every pass, also right after a child constructor returns. It accepts
                // either the closing clrScheme tag or a self-closing clrScheme element, so
                // <a:clrScheme/> ends the loop on the first pass with all slots null.
                if (reader.Name == "clrScheme" && reader.NamespaceUri == Namespace.A && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                {
                    break;
                }

                // Advancing only after the end check leaves the reader on the clrScheme end node
                // when Parse returns, so an enclosing parser continues from there.
                reader.Read();
			}
        }

        /// <summary>
        /// Each non-null slot in the new scheme comes from that slot's own Clone, null slots stay
        /// null, and the name reference is copied as is.
        /// </summary>
        public ColorScheme Clone()
        {
            ColorScheme newColorScheme = new ColorScheme();

            if (accent1 != null)
            {  
                newColorScheme.accent1 = accent1.Clone();
            }
            if (accent2 != null)
            {
                newColorScheme.accent2 = accent2.Clone();
            }
            if (accent3 != null)
            {
                newColorScheme.accent3 = accent3.Clone();
            }
            if (accent4 != null)
            {
                newColorScheme.accent4 = accent4.Clone();
            }
            if (accent5 != null)
            {
                newColorScheme.accent5 = accent5.Clone();
            }
            if (accent6 != null)
            {
                newColorScheme.accent6 = accent6.Clone();
            }
            if (dark1 != null)
            {
                newColorScheme.dark1 = dark1.Clone();
            }
            if (dark2 != null)
            {
                newColorScheme.dark2 = dark2.Clone();
            }
            if (followedHyperlink != null)
            {
                newColorScheme.followedHyperlink = followedHyperlink.Clone();
            }
            if (hyperlinkColor != null)
            {
                newColorScheme.hyperlinkColor = hyperlinkColor.Clone();
            }
            if (light1 != null)
            {
                newColorScheme.light1 = light1.Clone();
            }
            if (light2 != null)
            {
                newColorScheme.light2 = light2.Clone();
            }

            newColorScheme.name = name;

            return newColorScheme;
        }

        /// <summary>
        /// Builds the XML by concatenation: the optional name attribute, then the slots in a fixed
        /// order, skipping any null slot. The order is dark1, light1, dark2, light2, accent1 to
        /// accent6, hyperlinkColor, followedHyperlink, and it does not depend on the order they
        /// were read in. Example: Name = "Custom" with only Dark1 set gives &lt;a:clrScheme
        /// name="Custom"&gt;, then Dark1.ToString(), then &lt;/a:clrScheme&gt;.
        /// </summary>
        public override string ToString()
        {
            string attributes = "";

                if (name != null)
                {
                    // The name passes through Util.EscapeString before going inside the double
                    // quotes; the leading space separates it from the tag name.
                    attributes += " name=\"" + Util.EscapeString(name) + "\"";
                }

            // The opening and closing tags are written even when no slot is set.
            string xml = "<a:clrScheme" + attributes + ">";

                if (dark1 != null)
                {
                    xml += dark1.ToString();
                }
                if (light1 != null)
                {
                    xml += light1.ToString();
                }
                if (dark2 != null)
                {
                    xml += dark2.ToString();
                }
                if (light2 != null)
                {
                    xml += light2.ToString();
                }

                if (accent1 != null)
                {
                    xml += accent1.ToString();
                }
                if (accent2 != null)
                {
                    xml += accent2.ToString();
                }
                if (accent3 != null)
                {
                    xml += accent3.ToString();
                }
                if (accent4 != null)
                {
                    xml += accent4.ToString();
                }
                if (accent5 != null)
                {
                    xml += accent5.ToString();
                }
                if (accent6 != null)
                {
                    xml += accent6.ToString();
                }

                if (hyperlinkColor != null)
                {
                    xml += hyperlinkColor.ToString();
                }

                if (followedHyperlink != null)
                {
                    xml += followedHyperlink.ToString();
                }

                xml += "</a:clrScheme>";
                return xml;
        }

        /// <summary>
        /// Slot setters store the given object as is, with no copy and no check; assigning null
        /// drops that slot from ToString and Clone.
        /// </summary>
        public Independentsoft.Office.Drawing.Accent1 Accent1
        {
            get {return accent1;}
            set { accent1 = value; }
        }

        public Independentsoft.Office.Drawing.Accent2 Accent2
        {
            get { return accent2; }
            set { accent2 = value; }
        }

        public Independentsoft.Office.Drawing.Accent3 Accent3
        {
            get { return accent3; }
            set { accent3 = value; }
        }

        public Independentsoft.Office.Drawing.Accent4 Accent4
        {
            get { return accent4; }
            set { accent4 = value; }
        }

        public Independentsoft.Office.Drawing.Accent5 Accent5
        {
            get { return accent5; }
            set { accent5 = value; }
        }

        public Independentsoft.Office.Drawing.Accent6 Accent6
        {
            get { return accent6; }
            set { accent6 = value; }
        }

        public Independentsoft.Office.Drawing.Dark1 Dark1
        {
            get { return dark1; }
            set { dark1 = value; }
        }

        public Independentsoft.Office.Drawing.Dark2 Dark2
        {
            get { return dark2; }
            set { dark2 = value; }
        }

        public Independentsoft.Office.Drawing.FollowedHyperlink FollowedHyperlink
        {
            get { return followedHyperlink; }
            set { followedHyperlink = value; }
        }

        public Independentsoft.Office.Drawing.HyperlinkColor HyperlinkColor
        {
            get { return hyperlinkColor; }
            set { hyperlinkColor = value; }
        }

        public Independentsoft.Office.Drawing.Light1 Light1
        {
            get { return light1; }
            set { light1 = value; }
        }

        public Independentsoft.Office.Drawing.Light2 Light2
        {
            get { return light2; }
            set { light2 = value; }
        }

        /// <summary>
        /// Setting null removes the name attribute from the written XML.
        /// </summary>
        public string Name
        {
            get { return name; }
            set { name = value; }
        }
    }
}
