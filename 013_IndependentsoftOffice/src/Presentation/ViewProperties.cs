using System.IO;

namespace Independentsoft.Office.Presentation
{
    /// <summary>
    /// Represents the type of parameters persisted for the view properties part of a presentation.
    /// </summary>
    public class ViewProperties
    {
        private GridSpacing gridSpacing;
        private bool showComments;

        private NormalViewProperties normalViewProperties = new NormalViewProperties();
        private NotesTextViewProperties notesTextViewProperties = new NotesTextViewProperties();
        private NotesViewProperties notesViewProperties = new NotesViewProperties();
        private OutlineViewProperties outlineViewProperties = new OutlineViewProperties();
        private SlideViewProperties slideViewProperties = new SlideViewProperties();
        private SlideSorterViewProperties slideSorterViewProperties = new SlideSorterViewProperties();
        private ViewType lastView = ViewType.None;

        /// <summary>
        /// Creates a new ViewProperties class.
        /// </summary>
        public ViewProperties()
        {
        }

        /// <summary>
        /// Creates a new ViewProperties class from the XML content of a view properties part.
        /// </summary>
        /// <param name="buffer">The XML content</param>
        public ViewProperties(byte[] buffer)
        {
            // The reader is assumed to start on the root p:viewPr element, since its attributes
            // are read before the first Read call.
            using (MemoryStream stream = new MemoryStream(buffer))
            {
                InternalXmlReader b = new InternalXmlReader(stream);

                string lastView = b.XmlReader.GetAttribute("lastView");

                if (lastView != null && lastView.Length > 0)
                {
                    this.lastView = Independentsoft.Office.Presentation.EnumConverter.ParseViewType(lastView);
                }

                string showComments = b.XmlReader.GetAttribute("showComments");

                if (showComments != null && showComments.Length > 0)
                {
                    this.showComments = Independentsoft.Office.Util.ParseBoolean(showComments);
                }

                // Each child reader is created while the reader sits on its start tag. The inner
                // IsStartElement checks repeat the outer one and do not change which branch runs.
                while (b.XmlReader.Read())
                {
                    if (b.XmlReader.IsStartElement()) 
                    { 
                        if (b.XmlReader.LocalName == "cViewPr" && b.XmlReader.NamespaceURI == Namespace.P)
                        {
                            // Grid spacing stays null unless a cViewPr element is present, unlike
                            // the other view settings, which always get a default object.
                            gridSpacing = new GridSpacing(b);
                        }
                        else if (b.XmlReader.IsStartElement())
                        {
                            if (b.XmlReader.LocalName == "normalViewPr" && b.XmlReader.NamespaceURI == Namespace.P)
                            {
                                normalViewProperties = new NormalViewProperties(b);
                            }
                            else if (b.XmlReader.IsStartElement())
                            {
                                if (b.XmlReader.LocalName == "notesTextViewPr" && b.XmlReader.NamespaceURI == Namespace.P)
                                {
                                    notesTextViewProperties = new NotesTextViewProperties(b);
                                }
                                else if (b.XmlReader.IsStartElement())
                                {
                                    if (b.XmlReader.LocalName == "notesViewPr" && b.XmlReader.NamespaceURI == Namespace.P)
                                    {
                                        notesViewProperties = new NotesViewProperties(b);
                                    }
                                    else if (b.XmlReader.IsStartElement())
                                    {
                                        if (b.XmlReader.LocalName == "outlineViewPr" && b.XmlReader.NamespaceURI == Namespace.P)
                                        {
                                            outlineViewProperties = new OutlineViewProperties(b);
                                        }
                                        else if (b.XmlReader.IsStartElement())
                                        {
                                            if (b.XmlReader.LocalName == "slideViewPr" && b.XmlReader.NamespaceURI == Namespace.P)
                                            {
                                                slideViewProperties = new SlideViewProperties(b);
                                            }
                                            else if (b.XmlReader.IsStartElement())
                                            {
                                                if (b.XmlReader.LocalName == "sldSorterViewPr" && b.XmlReader.NamespaceURI == Namespace.P)
                                                {
                                                    slideSorterViewProperties = new SlideSorterViewProperties(b);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Creates a new instance of the ViewProperties class as a copy of the existing one.
        /// </summary>
        /// <returns>New ViewProperties object</returns>
        public ViewProperties Clone()
        {
            // Each child is cloned so that the copy shares no mutable state with this object. Grid
            // spacing may be null, so it is cloned only when present.
            ViewProperties viewProperties = new ViewProperties();

            if (gridSpacing != null)
            {
                viewProperties.gridSpacing = gridSpacing.Clone();
            }

            viewProperties.normalViewProperties = normalViewProperties.Clone();
            viewProperties.notesTextViewProperties = notesTextViewProperties.Clone();
            viewProperties.notesViewProperties = notesViewProperties.Clone();
            viewProperties.outlineViewProperties = outlineViewProperties.Clone();
            viewProperties.slideViewProperties = slideViewProperties.Clone();
            viewProperties.slideSorterViewProperties = slideSorterViewProperties.Clone();

            viewProperties.lastView = lastView;
            viewProperties.showComments = showComments;

            return viewProperties;
        }

        /// <summary>
        /// Returns the XML representation of the object.
        /// </summary>
        /// <returns>The XML representation</returns>
        public override string ToString()
        {
            string str = "";

            // ViewType.None marks an unset last view, so the attribute is left out. showComments
            // is written only when true, so false is the default and is dropped.
            if (lastView != ViewType.None)
            {
                str += @" lastView=""" + Independentsoft.Office.Presentation.EnumConverter.GetViewTypeString(lastView) + @"""";
            }

            if (showComments)
            {
                str += @" showComments=""1""";
            }

            // The child elements are written in a fixed order, starting with normal, slide and
            // outline view. This order may differ from the order in which they were read.
            string xml = "<p:viewPr xmlns:p=\"" + Namespace.P + "\"" + str + ">";
 
            string normalViewPropertiesXml = normalViewProperties.ToString();

            // IsEmpty is true for a child's empty form, so a child with nothing set is left out of
            // the output.
            if (!NormalViewProperties.IsEmpty(normalViewPropertiesXml))
            {
                xml += normalViewPropertiesXml;
            }

            string slideViewPropertiesXml = slideViewProperties.ToString();

            if (!SlideViewProperties.IsEmpty(slideViewPropertiesXml))
            {
                xml += slideViewPropertiesXml;
            }

            string outlineViewPropertiesXml = outlineViewProperties.ToString();

            if (!OutlineViewProperties.IsEmpty(outlineViewPropertiesXml))
            {
                xml += outlineViewPropertiesXml;
            }

            string notesTextViewPropertiesXml = notesTextViewProperties.ToString();

            if (!NotesTextViewProperties.IsEmpty(notesTextViewPropertiesXml))
            {
                xml += notesTextViewPropertiesXml;
            }

            string sorterViewPropertiesXml = slideSorterViewProperties.ToString();

            if (!SlideSorterViewProperties.IsValid(sorterViewPropertiesXml))
            {
                xml += sorterViewPropertiesXml;
            }

            string notesViewPropertiesXml = notesViewProperties.ToString();

            if (!NotesViewProperties.IsEmpty(notesViewPropertiesXml))
            {
                xml += notesViewPropertiesXml;
            }

            // Grid spacing is written last, after the six view children.
            if (gridSpacing != null)
            {
                xml += gridSpacing.ToString();
            }

            xml += "</p:viewPr>";

            return xml;
        }

        /// <summary>
        /// This is true only when the exact text of an empty viewPr is given. The namespace URI
        /// must match the one ToString writes through Namespace.P.
        /// </summary>
        internal static bool IsValid(string str)
        {
            if (str == @"<p:viewPr xmlns:p=""http://schemas.openxmlformats.org/presentationml/2006/main""></p:viewPr>")
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Gets or sets the drawing guide settings for a specific workspace.
        /// </summary>
        public GridSpacing GridSpacing
        {
            get { return gridSpacing; }
            set { gridSpacing = value; }
        }

        /// <summary>
        /// Gets the properties for the presentation when it is in the normal view mode.
        /// </summary>
        public NormalViewProperties NormalViewProperties
        {
            get { return normalViewProperties; }
        }

        /// <summary>
        /// Gets the view properties for the notes text view pane.
        /// </summary>
        public NotesTextViewProperties NotesTextViewProperties
        {
            get { return notesTextViewProperties; }
        }

        /// <summary>
        /// Gets the view properties for the notes view pane.
        /// </summary>
        public NotesViewProperties NotesViewProperties
        {
            get { return notesViewProperties; }
        }

        /// <summary>
        /// Gets the view properties for the presentation slide outline when the presentation is in outline view.
        /// </summary>
        public OutlineViewProperties OutlineViewProperties
        {
            get { return outlineViewProperties; }
        }

        /// <summary>
        /// Gets the properties for the presentation slide when the presentation is in slide view.
        /// </summary>
        public SlideViewProperties SlideViewProperties
        {
            get { return slideViewProperties; }
        }

        /// <summary>
        /// Gets the view properties for the slide sorter view pane.
        /// </summary>
        public SlideSorterViewProperties SlideSorterViewProperties
        {
            get { return slideSorterViewProperties; }
        }

        /// <summary>
        /// Gets or sets the last pane in the Presentation window viewed for this presentation.
        /// </summary>
        public ViewType LastView
        {
            get { return lastView; }
            set { lastView = value; }
        }

        /// <summary>
        /// Gets or sets whether to display the slide annotations that have been collected for this slide show.
        /// </summary>
        public bool ShowComments
        {
            get { return showComments; }
            set { showComments = value; }
        }
    }
}
