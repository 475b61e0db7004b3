/*
 * Reads, copies and writes a DrawingML clrScheme element. The element has an optional name
 * attribute, the child color elements dk1, lt1, dk2, lt2, accent1 to accent6, hlink and folHlink,
 * and an optional extLst. The internal constructor hands an InternalXmlReader positioned on the
 * clrScheme start tag to Parse. Parse records the name, then dispatches each recognised child
 * start tag to the matching class's reader constructor until it reaches the clrScheme end tag.
 * Each child is held as its own object and may be null. Clone deep-copies every non-null child,
 * and ToString concatenates their XML inside a clrScheme element in a fixed order.
 */
using System.Xml;
using Independentsoft.Office.Drawing;

namespace Independentsoft.Office.Themes
{
    public class ColorScheme 
    {
        /// <summary>
        /// Each of these child fields stays null until its element is parsed or assigned. Null
        /// children are left out of both Clone and ToString.
        /// </summary>
        private Accent1 accent1;
        private Accent2 accent2;
        private Accent3 accent3;
        private Accent4 accent4;
        private Accent5 accent5;
        private Accent6 accent6;
        private Dark1 dark1;
        private Dark2 dark2;
        private FollowedHyperlink followedHyperlink;
        private HyperlinkColor hyperlinkColor;
        private Light1 light1;
        private Light2 light2;
        private ExtensionList extensionList;
        /// <summary>
        /// Value of the name attribute. It is null when the attribute is absent, which drops it
        /// from ToString output; an empty string still writes name="".
        /// </summary>
        private string name;

        /// <summary>
        /// Creates a scheme with no name and no children; ToString on it yields
        /// &lt;a:clrScheme&gt;&lt;/a:clrScheme&gt;.
        /// </summary>
        public ColorScheme()
        {
        }

        /// <summary>
        /// Expects the reader on the clrScheme start tag and leaves it on the end tag, or on the
        /// start tag if the element is self-closing.
        /// </summary>
        internal ColorScheme(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string endTagName = "clrScheme";

            // Read before the loop because GetAttribute applies to the node under the reader, and
            // that node changes on each Read.
            name = reader.XmlReader.GetAttribute("name");

            // Stops on the DrawingML clrScheme end tag. If the clrScheme tag itself is
            // self-closing, it stops immediately and no children are read.
            while (!(reader.XmlReader.LocalName == endTagName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement)))
            {
                // Children are matched by local name and DrawingML namespace, on start tags only.
                // The order of these tests places no constraint on document order, and a repeated
                // child replaces the earlier object. Each child constructor receives the shared
                // reader and reads that child's content from it.
                if (reader.XmlReader.LocalName == "accent1" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    accent1 = new Accent1(reader);
                }
                else if (reader.XmlReader.LocalName == "accent2" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    accent2 = new Accent2(reader);
                }
                else if (reader.XmlReader.LocalName == "accent3" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    accent3 = new Accent3(reader);
                }
                else if (reader.XmlReader.LocalName == "accent4" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    accent4 = new Accent4(reader);
                }
                else if (reader.XmlReader.LocalName == "accent5" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    accent5 = new Accent5(reader);
                }
                else if (reader.XmlReader.LocalName == "accent6" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    accent6 = new Accent6(reader);
                }
                else if (reader.XmlReader.LocalName == "dk1" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    dark1 = new Dark1(reader);
                }
                else if (reader.XmlReader.LocalName == "dk2" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    dark2 = new Dark2(reader);
                }
                else if (reader.XmlReader.LocalName == "folHlink" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    followedHyperlink = new FollowedHyperlink(reader);
                }
                else if (reader.XmlReader.LocalName == "hlink" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    hyperlinkColor = new HyperlinkColor(reader);
                }
                else if (reader.XmlReader.LocalName == "lt1" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    light1 = new Light1(reader);
                }
                else if (reader.XmlReader.LocalName == "lt2" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    light2 = new Light2(reader);
                }
                else if (reader.XmlReader.LocalName == "extLst" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    extensionList = new ExtensionList(reader);
                }

                // Advances past the current node, whether it was a recognised child just handed
                // off, an unknown element or whitespace. Without this the loop would never
                // progress.
                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Produces a deep copy: every non-null child is cloned through its own Clone, so the copy
        /// shares no child objects with this scheme. The name string is shared, which has no effect
        /// because strings are immutable.
        /// </summary>
        public ColorScheme Clone()
        {
            ColorScheme colorScheme = new ColorScheme();

            if (this.accent1 != null)
            {
                colorScheme.accent1 = this.accent1.Clone();
            }

            if (this.accent2 != null)
            {
                colorScheme.accent2 = this.accent2.Clone();
            }

            if (this.accent3 != null)
            {
                colorScheme.accent3 = this.accent3.Clone();
            }

            if (this.accent4 != null)
            {
                colorScheme.accent4 = this.accent4.Clone();
            }

            if (this.accent5 != null)
            {
                colorScheme.accent5 = this.accent5.Clone();
            }

            if (this.accent6 != null)
            {
                colorScheme.accent6 = this.accent6.Clone();
            }

            if (this.dark1 != null)
            {
                colorScheme.dark1 = this.dark1.Clone();
            }

            if (this.dark2 != null)
            {
                colorScheme.dark2 = this.dark2.Clone();
            }

            if (this.followedHyperlink != null)
            {
                colorScheme.followedHyperlink = this.followedHyperlink.Clone();
            }

            if (this.hyperlinkColor != null)
            {
                colorScheme.hyperlinkColor = this.hyperlinkColor.Clone();
            }

            if (this.light1 != null)
            {
                colorScheme.light1 = this.light1.Clone();
            }

            if (this.light2 != null)
            {
                colorScheme.light2 = this.light2.Clone();
            }

            if (this.extensionList != null)
            {
                colorScheme.extensionList = this.extensionList.Clone();
            }

            colorScheme.name = this.name;

            return colorScheme;
        }

        /// <summary>
        /// Writes the element with the name attribute passed through Util.EncodeEscapeCharacters.
        /// It then appends each non-null child's own ToString in the order dk1, lt1, dk2, lt2,
        /// accent1 to accent6, hlink, folHlink, and finally extLst. This method sets that order,
        /// not the parse order, so a scheme read with its children in any order is written back in
        /// this order. Unlike ColorMap, it always writes separate open and close tags, even with no
        /// children.
        /// </summary>
        public override string ToString()
        {
            string parameters = "";

            if (name != null)
            {
                parameters = parameters + " name=\"" + Util.EncodeEscapeCharacters(name) + "\"";
            }

            string xml = "<a:clrScheme" + parameters + ">";

            // Child XML is appended exactly as each child renders it; no escaping is applied here
            // beyond the name attribute.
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

            // The extension list is written last, after all the color children, using the a:extLst
            // tag name passed in.
            if (extensionList != null)
            {
                xml += extensionList.ToXml("a:extLst");
            }

            xml += "</a:clrScheme>";

            return xml;
        }

        /// <summary>
        /// Stores the given list by reference; null removes extLst from the output.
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
        /// Each child property stores the object by reference, so later changes to an assigned
        /// child show up in this scheme's ToString. Assigning null removes the child from the
        /// output.
        /// </summary>
        public Accent1 Accent1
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

        public Accent2 Accent2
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

        public Accent3 Accent3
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

        public Accent4 Accent4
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

        public Accent5 Accent5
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

        public Accent6 Accent6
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

        public Dark1 Dark1
        {
            get
            {
                return dark1;
            }
            set
            {
                dark1 = value;
            }
        }

        public Dark2 Dark2
        {
            get
            {
                return dark2;
            }
            set
            {
                dark2 = value;
            }
        }

        public FollowedHyperlink FollowedHyperlink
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

        public HyperlinkColor HyperlinkColor
        {
            get
            {
                return hyperlinkColor;
            }
            set
            {
                hyperlinkColor = value;
            }
        }

        public Light1 Light1
        {
            get
            {
                return light1;
            }
            set
            {
                light1 = value;
            }
        }

        public Light2 Light2
        {
            get
            {
                return light2;
            }
            set
            {
                light2 = value;
            }
        }

        /// <summary>
        /// Holds the raw, unescaped name; escaping happens only when ToString writes it.
        /// </summary>
        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }
    }
}
