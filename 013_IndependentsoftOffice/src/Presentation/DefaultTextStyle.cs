/*
 * Holds the presentation-wide default paragraph properties: one default entry and nine list-level
 * entries, each a Drawing TextParagraphProperties. The public constructor fills all ten with fresh
 * objects. The parsing constructor starts from those and replaces each entry whose a:defPPr or
 * a:lvlNpPr child appears in the XML. Clone copies all ten through their own Clone. ToString
 * writes them in a fixed order inside p:defaultTextStyle and drops any that
 * TextParagraphProperties.IsEmpty reports as carrying nothing.
 */
using Independentsoft.Office.Drawing;
using System;
using System.Xml;

namespace Independentsoft.Office.Presentation
{
    /// <summary>
    /// Represents the default text styles for a PresentationML Package.
    /// </summary>
    public class DefaultTextStyle
    {
        /// <summary>
        /// Every slot starts as a new TextParagraphProperties rather than null. ToString calls
        /// ToXml on each without a null check, and because there are no setters, the getters hand
        /// callers an object they can edit.
        /// </summary>
        public DefaultTextStyle()
        {
            defaultParagraphStyle = new Independentsoft.Office.Drawing.TextParagraphProperties();
            listLevel1TextStyle = new Independentsoft.Office.Drawing.TextParagraphProperties();
            listLevel2TextStyle = new Independentsoft.Office.Drawing.TextParagraphProperties();
            listLevel3TextStyle = new Independentsoft.Office.Drawing.TextParagraphProperties();
            listLevel4TextStyle = new Independentsoft.Office.Drawing.TextParagraphProperties();
            listLevel5TextStyle = new Independentsoft.Office.Drawing.TextParagraphProperties();
            listLevel6TextStyle = new Independentsoft.Office.Drawing.TextParagraphProperties();
            listLevel7TextStyle = new Independentsoft.Office.Drawing.TextParagraphProperties();
            listLevel8TextStyle = new Independentsoft.Office.Drawing.TextParagraphProperties();
            listLevel9TextStyle = new Independentsoft.Office.Drawing.TextParagraphProperties();
        }

        /// <summary>
        /// Chaining to this() means levels absent from the XML keep their constructor defaults
        /// instead of staying null.
        /// </summary>
        internal DefaultTextStyle(InternalXmlReader parser)
            : this()
        {
            Parse(parser);
        }

        /// <summary>
        /// Expects the reader on the p:defaultTextStyle start tag. Each pass tests the current node
        /// against the ten style children and extLst, then checks for the closing tag, then reads
        /// one node.
        /// </summary>
        private void Parse(InternalXmlReader parser)
        {
            string elementName = "defaultTextStyle";

            while (true)
            {
                // Children are matched in the DrawingML namespace (Namespace.A), while the closing
                // test below uses PresentationML (Namespace.P). The element name passed to each
                // TextParagraphProperties constructor tells it which tag it is reading.
                if (parser.XmlReader.IsStartElement() && (parser.XmlReader.LocalName == "defPPr" && parser.XmlReader.NamespaceURI == Namespace.A))
                {
                    defaultParagraphStyle = new Independentsoft.Office.Drawing.TextParagraphProperties(parser, "defPPr");
                }
                else if (parser.XmlReader.IsStartElement() && (parser.XmlReader.LocalName == "lvl1pPr" && parser.XmlReader.NamespaceURI == Namespace.A))
                {
                    // If a level appears twice, the later element replaces the earlier one; the
                    // last occurrence wins for every slot.
                    listLevel1TextStyle = new Independentsoft.Office.Drawing.TextParagraphProperties(parser, "lvl1pPr");
                }
                else if (parser.XmlReader.IsStartElement() && (parser.XmlReader.LocalName == "lvl2pPr" && parser.XmlReader.NamespaceURI == Namespace.A))
                {
                    listLevel2TextStyle = new Independentsoft.Office.Drawing.TextParagraphProperties(parser, "lvl2pPr");
                }
                else if (parser.XmlReader.IsStartElement() && (parser.XmlReader.LocalName == "lvl3pPr" && parser.XmlReader.NamespaceURI == Namespace.A))
                {
                    listLevel3TextStyle = new Independentsoft.Office.Drawing.TextParagraphProperties(parser, "lvl3pPr");
                }
                else if (parser.XmlReader.IsStartElement() && (parser.XmlReader.LocalName == "lvl4pPr" && parser.XmlReader.NamespaceURI == Namespace.A))
                {
                    listLevel4TextStyle = new Independentsoft.Office.Drawing.TextParagraphProperties(parser, "lvl4pPr");
                }
                else if (parser.XmlReader.IsStartElement() && (parser.XmlReader.LocalName == "lvl5pPr" && parser.XmlReader.NamespaceURI == Namespace.A))
                {
                    listLevel5TextStyle = new Independentsoft.Office.Drawing.TextParagraphProperties(parser, "lvl5pPr");
                }
                else if (parser.XmlReader.IsStartElement() && (parser.XmlReader.LocalName == "lvl6pPr" && parser.XmlReader.NamespaceURI == Namespace.A))
                {
                    listLevel6TextStyle = new Independentsoft.Office.Drawing.TextParagraphProperties(parser, "lvl6pPr");
                }
                else if (parser.XmlReader.IsStartElement() && (parser.XmlReader.LocalName == "lvl7pPr" && parser.XmlReader.NamespaceURI == Namespace.A))
                {
                    listLevel7TextStyle = new Independentsoft.Office.Drawing.TextParagraphProperties(parser, "lvl7pPr");
                }
                else if (parser.XmlReader.IsStartElement() && (parser.XmlReader.LocalName == "lvl8pPr" && parser.XmlReader.NamespaceURI == Namespace.A))
                {
                    listLevel8TextStyle = new Independentsoft.Office.Drawing.TextParagraphProperties(parser, "lvl8pPr");
                }
                else if (parser.XmlReader.IsStartElement() && (parser.XmlReader.LocalName == "lvl9pPr" && parser.XmlReader.NamespaceURI == Namespace.A))
                {
                    listLevel9TextStyle = new Independentsoft.Office.Drawing.TextParagraphProperties(parser, "lvl9pPr");
                }
                else if (parser.XmlReader.LocalName == "extLst" && parser.XmlReader.NamespaceURI == Namespace.A && parser.XmlReader.IsStartElement())
                {
                    // ReadInnerXml consumes the extension list's content without storing it, so
                    // its inner elements are not matched as style children, and nothing of it is
                    // written back by ToString.
                    parser.XmlReader.ReadInnerXml();
                }

                // This test runs after the dispatch, so a self-closing <p:defaultTextStyle/> ends
                // the loop on its first pass and leaves all ten slots at their constructor
                // defaults.
                if (parser.XmlReader.LocalName == elementName && parser.XmlReader.NamespaceURI == Namespace.P && (parser.XmlReader.NodeType == XmlNodeType.EndElement || parser.XmlReader.IsEmptyElement))
                {
                    break;
                }

                parser.XmlReader.Read();
            }
        }

        /// <summary>
        /// The new object already has ten fresh slots. Each non-null source slot replaces the
        /// copy's slot with its own Clone, and a null source slot would leave the copy's default in
        /// place.
        /// </summary>
        public DefaultTextStyle Clone()
        {
            DefaultTextStyle defaultTextStyle = new DefaultTextStyle();

            if (defaultParagraphStyle != null)
            {
                defaultTextStyle.defaultParagraphStyle = defaultParagraphStyle.Clone();
            }
            if (listLevel1TextStyle != null)
            {
                defaultTextStyle.listLevel1TextStyle = listLevel1TextStyle.Clone();
            }
            if (listLevel2TextStyle != null)
            {
                defaultTextStyle.listLevel2TextStyle = listLevel2TextStyle.Clone();
            }
            if (listLevel3TextStyle != null)
            {
                defaultTextStyle.listLevel3TextStyle = listLevel3TextStyle.Clone();
            }
            if (listLevel4TextStyle != null)
            {
                defaultTextStyle.listLevel4TextStyle = listLevel4TextStyle.Clone();
            }
            if (listLevel5TextStyle != null)
            {
                defaultTextStyle.listLevel5TextStyle = listLevel5TextStyle.Clone();
            }
            if (listLevel6TextStyle != null)
            {
                defaultTextStyle.listLevel6TextStyle = listLevel6TextStyle.Clone();
            }
            if (listLevel7TextStyle != null)
            {
                defaultTextStyle.listLevel7TextStyle = listLevel7TextStyle.Clone();
            }
            if (listLevel8TextStyle != null)
            {
                defaultTextStyle.listLevel8TextStyle = listLevel8TextStyle.Clone();
            }
            if (listLevel9TextStyle != null)
            {
                defaultTextStyle.listLevel9TextStyle = listLevel9TextStyle.Clone();
            }

            return defaultTextStyle;
        }

        /// <summary>
        /// Output order is fixed: defPPr, then lvl1pPr through lvl9pPr. A slot is written only when
        /// IsEmpty, given the slot's own tag name, says its XML carries something. When no slot is
        /// written, the result is just the opening and closing p:defaultTextStyle tags.
        /// </summary>
        public override String ToString()
        {
            string xml = "<p:defaultTextStyle>";

            // ToXml takes the tag name to write, so one TextParagraphProperties type serves all
            // ten slots; s1 to s10 map in turn to defPPr and lvl1pPr to lvl9pPr.
            string s1 = defaultParagraphStyle.ToXml("defPPr");

            if (!Independentsoft.Office.Drawing.TextParagraphProperties.IsEmpty(s1, "defPPr"))
            {
                xml += s1;
            }

            string s2 = listLevel1TextStyle.ToXml("lvl1pPr");

            if (!Independentsoft.Office.Drawing.TextParagraphProperties.IsEmpty(s2, "lvl1pPr"))
            {
                xml += s2;
            }

            string s3 = listLevel2TextStyle.ToXml("lvl2pPr");

            if (!Independentsoft.Office.Drawing.TextParagraphProperties.IsEmpty(s3, "lvl2pPr"))
            {
                xml += s3;
            }

            string s4 = listLevel3TextStyle.ToXml("lvl3pPr");

            if (!Independentsoft.Office.Drawing.TextParagraphProperties.IsEmpty(s4, "lvl3pPr"))
            {
                xml += s4;
            }

            string s5 = listLevel4TextStyle.ToXml("lvl4pPr");

            if (!Independentsoft.Office.Drawing.TextParagraphProperties.IsEmpty(s5, "lvl4pPr"))
            {
                xml += s5;
            }

            string s6 = listLevel5TextStyle.ToXml("lvl5pPr");

            if (!Independentsoft.Office.Drawing.TextParagraphProperties.IsEmpty(s6, "lvl5pPr"))
            {
                xml += s6;
            }

            string s7 = listLevel6TextStyle.ToXml("lvl6pPr");

            if (!Independentsoft.Office.Drawing.TextParagraphProperties.IsEmpty(s7, "lvl6pPr"))
            {
                xml += s7;
            }

            string s8 = listLevel7TextStyle.ToXml("lvl7pPr");

            if (!Independentsoft.Office.Drawing.TextParagraphProperties.IsEmpty(s8, "lvl7pPr"))
            {
                xml += s8;
            }

            string s9 = listLevel8TextStyle.ToXml("lvl8pPr");

            if (!Independentsoft.Office.Drawing.TextParagraphProperties.IsEmpty(s9, "lvl8pPr"))
            {
                xml += s9;
            }

            string s10 = listLevel9TextStyle.ToXml("lvl9pPr");

            if (!Independentsoft.Office.Drawing.TextParagraphProperties.IsEmpty(s10, "lvl9pPr"))
            {
                xml += s10;
            }

            xml += "</p:defaultTextStyle>";

            return xml;
        }

        /// <summary>
        /// There is no setter: callers change a level by editing the returned object, which is the
        /// slot itself, so ToString picks up the change.
        /// </summary>
        public Independentsoft.Office.Drawing.TextParagraphProperties DefaultParagraphStyle
        {
            get { return defaultParagraphStyle; }
        }

        public Independentsoft.Office.Drawing.TextParagraphProperties ListLevel1TextStyle
        {
            get { return listLevel1TextStyle; }
        }

        public Independentsoft.Office.Drawing.TextParagraphProperties ListLevel2TextStyle
        {
            get { return listLevel2TextStyle; }
        }

        public Independentsoft.Office.Drawing.TextParagraphProperties ListLevel3TextStyle
        {
            get { return listLevel3TextStyle; }
        }

        public Independentsoft.Office.Drawing.TextParagraphProperties ListLevel4TextStyle
        {
            get { return listLevel4TextStyle; }
        }

        public Independentsoft.Office.Drawing.TextParagraphProperties ListLevel5TextStyle
        {
            get { return listLevel5TextStyle; }
        }

        public Independentsoft.Office.Drawing.TextParagraphProperties ListLevel6TextStyle
        {
            get { return listLevel6TextStyle; }
        }

        public Independentsoft.Office.Drawing.TextParagraphProperties ListLevel7TextStyle
        {
            get { return listLevel7TextStyle; }
        }

        public Independentsoft.Office.Drawing.TextParagraphProperties ListLevel8TextStyle
        {
            get { return listLevel8TextStyle; }
        }

        public Independentsoft.Office.Drawing.TextParagraphProperties ListLevel9TextStyle
        {
            get { return listLevel9TextStyle; }
        }

        /// <summary>
        /// These are the ten slots. The constructor makes them non-null, and Parse only swaps one
        /// for a newly parsed object.
        /// </summary>
        private Independentsoft.Office.Drawing.TextParagraphProperties defaultParagraphStyle;
        private Independentsoft.Office.Drawing.TextParagraphProperties listLevel1TextStyle;
        private Independentsoft.Office.Drawing.TextParagraphProperties listLevel2TextStyle;
        private Independentsoft.Office.Drawing.TextParagraphProperties listLevel3TextStyle;
        private Independentsoft.Office.Drawing.TextParagraphProperties listLevel4TextStyle;
        private Independentsoft.Office.Drawing.TextParagraphProperties listLevel5TextStyle;
        private Independentsoft.Office.Drawing.TextParagraphProperties listLevel6TextStyle;
        private Independentsoft.Office.Drawing.TextParagraphProperties listLevel7TextStyle;
        private Independentsoft.Office.Drawing.TextParagraphProperties listLevel8TextStyle;
        private Independentsoft.Office.Drawing.TextParagraphProperties listLevel9TextStyle;
    }
}
