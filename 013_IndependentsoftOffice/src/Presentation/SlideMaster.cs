using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace Independentsoft.Office.Presentation
{
    /// <summary>
    /// Represents a slide master, the slide that its layouts and their slides are built on.
    /// </summary>
    public class SlideMaster
    {
        private CommonSlideData commonSlideData;
        private ColorMap colorMap;
        private SlideTransition transition;
        private SlideTiming timing;
        private HeaderFooter headerFooter;
        private SlideMasterTextStyles textStyles;
        private bool preserve;
        private string extensionList;
        private Themes.Theme theme;
        private IList<SlideLayout> layouts = new List<SlideLayout>();
        private IList<string> layoutRelationshipIds = new List<string>();

        /// <summary>
        /// ToString replaces this collection; Presentation adds the layout, theme and image
        /// relationships to it after the master part is written.
        /// </summary>
        internal Relationship Relationships = new Relationship();

        /// <summary>
        /// Creates a new SlideMaster.
        /// </summary>
        public SlideMaster()
        {
        }

        internal SlideMaster(byte[] content, Relationship relationships)
        {
            Parse(content, relationships);
        }

        private void Parse(byte[] content, Relationship relationships)
        {
            using (MemoryStream stream = new MemoryStream(content))
            {
                InternalXmlReader reader = new InternalXmlReader(stream, relationships);

                string preserveString = reader.XmlReader.GetAttribute("preserve");

                if (preserveString != null && preserveString.Length > 0)
                {
                    preserve = Util.ParseBoolean(preserveString);
                }

                while (reader.XmlReader.Read())
                {
                    if (reader.XmlReader.LocalName == "cSld" && reader.XmlReader.NamespaceURI == Namespace.P && reader.XmlReader.IsStartElement())
                    {
                        commonSlideData = new CommonSlideData(reader);
                    }
                    else if (reader.XmlReader.LocalName == "clrMap" && reader.XmlReader.NamespaceURI == Namespace.P && reader.XmlReader.IsStartElement())
                    {
                        colorMap = new ColorMap(reader);
                    }
                    else if (reader.XmlReader.LocalName == "sldLayoutId" && reader.XmlReader.NamespaceURI == Namespace.P && reader.XmlReader.IsStartElement())
                    {
                        string id = reader.XmlReader.GetAttribute("id", Namespace.R);

                        if (id != null)
                        {
                            layoutRelationshipIds.Add(id);
                        }
                    }
                    else if (reader.XmlReader.LocalName == "transition" && reader.XmlReader.NamespaceURI == Namespace.P && reader.XmlReader.IsStartElement())
                    {
                        transition = new SlideTransition(reader);
                    }
                    else if (reader.XmlReader.LocalName == "timing" && reader.XmlReader.NamespaceURI == Namespace.P && reader.XmlReader.IsStartElement())
                    {
                        timing = new SlideTiming(reader);
                    }
                    else if (reader.XmlReader.LocalName == "hf" && reader.XmlReader.NamespaceURI == Namespace.P && reader.XmlReader.IsStartElement())
                    {
                        headerFooter = new HeaderFooter(reader);
                    }
                    else if (reader.XmlReader.LocalName == "txStyles" && reader.XmlReader.NamespaceURI == Namespace.P && reader.XmlReader.IsStartElement())
                    {
                        textStyles = new SlideMasterTextStyles(reader);
                    }
                    else if (reader.XmlReader.LocalName == "extLst" && reader.XmlReader.NamespaceURI == Namespace.P && reader.XmlReader.IsStartElement() && !reader.XmlReader.IsEmptyElement)
                    {
                        extensionList = reader.XmlReader.ReadInnerXml();
                    }
                }
            }
        }

        /// <summary>
        /// Creates a new SlideMaster that is a copy of the current instance. The layouts are
        /// copied too; relationships are rebuilt on save.
        /// </summary>
        public SlideMaster Clone()
        {
            SlideMaster copy = new SlideMaster();

            if (commonSlideData != null)
            {
                copy.commonSlideData = commonSlideData.Clone();
            }

            if (colorMap != null)
            {
                copy.colorMap = colorMap.Clone();
            }

            if (transition != null)
            {
                copy.transition = transition.Clone();
            }

            if (timing != null)
            {
                copy.timing = timing.Clone();
            }

            if (headerFooter != null)
            {
                copy.headerFooter = headerFooter.Clone();
            }

            if (textStyles != null)
            {
                copy.textStyles = textStyles.Clone();
            }

            if (theme != null)
            {
                copy.theme = theme.Clone();
            }

            foreach (SlideLayout layout in layouts)
            {
                copy.layouts.Add(layout.Clone());
            }

            copy.preserve = preserve;
            copy.extensionList = extensionList;

            return copy;
        }

        /// <summary>
        /// The layout ids are built from each layout's hash code with the same prefix that
        /// Presentation gives the layout relationships, so they resolve once those are added.
        /// </summary>
        public override string ToString()
        {
            Relationships = new Relationship();

            string xml = "<p:sldMaster xmlns:a=\"" + Namespace.A + "\" xmlns:r=\"" + Namespace.R + "\" xmlns:p=\"" + Namespace.P + "\" xmlns:p14=\"" + Namespace.P14 + "\"";

            if (preserve)
            {
                xml += " preserve=\"1\"";
            }

            xml += ">";

            if (commonSlideData != null)
            {
                xml += commonSlideData.ToString();
            }

            if (colorMap != null)
            {
                xml += colorMap.ToString();
            }

            if (layouts.Count > 0)
            {
                xml += "<p:sldLayoutIdLst>";

                for (int index = 0; index < layouts.Count; index++)
                {
                    string relationshipId = StringTable.Get(24891) + layouts[index].GetHashCode().ToString();
                    xml += "<p:sldLayoutId id=\"" + (2147483649L + index).ToString() + "\" r:id=\"" + relationshipId + "\"/>";
                }

                xml += "</p:sldLayoutIdLst>";
            }

            if (transition != null)
            {
                xml += transition.ToString();
            }

            if (timing != null)
            {
                xml += timing.ToString();
            }

            if (headerFooter != null)
            {
                xml += headerFooter.ToString();
            }

            if (textStyles != null)
            {
                xml += textStyles.ToString();
            }

            if (extensionList != null)
            {
                xml = xml + "<p:extLst>" + extensionList + "</p:extLst>";
            }

            xml += "</p:sldMaster>";

            return xml;
        }

        internal IList<string> LayoutRelationshipIds
        {
            get
            {
                return layoutRelationshipIds;
            }
        }

        /// <summary>
        /// Gets the slide layouts of this master.
        /// </summary>
        public IList<SlideLayout> Layouts
        {
            get
            {
                return layouts;
            }
        }

        /// <summary>
        /// Gets or sets the common slide data of the master.
        /// </summary>
        public CommonSlideData CommonSlideData
        {
            get
            {
                return commonSlideData;
            }
            set
            {
                commonSlideData = value;
            }
        }

        /// <summary>
        /// Gets or sets the color map of the master.
        /// </summary>
        public ColorMap ColorMap
        {
            get
            {
                return colorMap;
            }
            set
            {
                colorMap = value;
            }
        }

        /// <summary>
        /// Gets or sets the transition of the master.
        /// </summary>
        public SlideTransition Transition
        {
            get
            {
                return transition;
            }
            set
            {
                transition = value;
            }
        }

        /// <summary>
        /// Gets or sets the timing of the master.
        /// </summary>
        public SlideTiming Timing
        {
            get
            {
                return timing;
            }
            set
            {
                timing = value;
            }
        }

        /// <summary>
        /// Gets or sets the header and footer settings of the master.
        /// </summary>
        public HeaderFooter HeaderFooter
        {
            get
            {
                return headerFooter;
            }
            set
            {
                headerFooter = value;
            }
        }

        /// <summary>
        /// Gets or sets the text styles of the master.
        /// </summary>
        public SlideMasterTextStyles TextStyles
        {
            get
            {
                return textStyles;
            }
            set
            {
                textStyles = value;
            }
        }

        /// <summary>
        /// Gets or sets whether the master is kept when no slide uses it.
        /// </summary>
        public bool Preserve
        {
            get
            {
                return preserve;
            }
            set
            {
                preserve = value;
            }
        }

        /// <summary>
        /// Gets or sets the theme of the master.
        /// </summary>
        public Themes.Theme Theme
        {
            get
            {
                return theme;
            }
            set
            {
                theme = value;
            }
        }
    }
}
