/*
 * Reads and writes the p:htmlPubPr element that holds the settings for exporting a presentation to
 * HTML: the title, browser support, whether speaker notes are shown and which slides go out. The
 * internal constructor hands an XmlReader positioned on the start tag to Parse, which reads the
 * attributes and walks the child elements until the element closes. ToString writes the same
 * element back with only the attributes that differ from their defaults. Clone copies the fields
 * into a new instance, and the two static helpers let callers test a namespace or an already
 * serialised string.
 */
using System.Xml;

namespace Independentsoft.Office.Presentation
{    
    /// <summary>
    /// Represents html publishing settings.
    /// </summary>
    public class HtmlPublishingProperties
    {
        /// <summary>
        /// These defaults (None, false, null, null) are also the values ToString treats as absent,
        /// so a fresh instance serialises to a bare element.
        /// </summary>
        private WebBrowserSupport webBrowserSupport = WebBrowserSupport.None;
        private bool showSpeakerNotes = false;
        private string title;
        private SlideList slideList;

        /// <summary>
        /// Initializes a new instance of the HtmlPublishingProperties class.
        /// </summary>
        public HtmlPublishingProperties()
        {
        }

        /// <summary>
        /// The reader must be positioned on the htmlPubPr start tag, because Parse reads the
        /// attributes from the current node.
        /// </summary>
        internal HtmlPublishingProperties(InternalXmlReader packagePart)
        {
            Parse(packagePart);
        }

        /// <summary>
        /// Gets or sets web Browser Support Option.
        /// </summary>
        public WebBrowserSupport WebBrowserSupport
        {
            get { return webBrowserSupport; }
            set { webBrowserSupport = value; }
        }

        /// <summary>
        /// Gets or sets whether speaker notes are rendered.
        /// </summary>
        public bool ShowSpeakerNotes
        {
            get { return showSpeakerNotes; }
            set { showSpeakerNotes = value; }
        }

        /// <summary>
        /// Gets or sets name of html document.
        /// </summary>        
        public string Title
        {
            get { return title; }
            set { title = value; }
        }

        /// <summary>
        /// Gets or sets slides to include in HTML export.
        /// </summary>
        public SlideList SlideList
        {
            get { return slideList; }
            set { slideList = value; }
        }

        private void Parse(InternalXmlReader packagePart)
        {
            string localName = "htmlPubPr";
            // GetAttribute gives null when the attribute is missing, so title stays null and
            // ToString then leaves it out.
            title = packagePart.XmlReader.GetAttribute("title");
            string webAttValue = packagePart.XmlReader.GetAttribute("webp");
            string showAttValue = packagePart.XmlReader.GetAttribute("showNotes");

            if (webAttValue != null && webAttValue.Length > 0)
            {
                webBrowserSupport = Independentsoft.Office.EnumConverter.ParseWebBrowserSupport(webAttValue);
            }

            if (showAttValue != null && showAttValue.Length > 0)
            {
                showSpeakerNotes = Independentsoft.Office.Util.ParseBoolean(showAttValue);
            }

            // The loop ends on the matching end tag, or at once if the start tag was self-closing,
            // so the reader is left on the last node of this element.
            while (!(packagePart.XmlReader.LocalName == localName && packagePart.XmlReader.NamespaceURI == Namespace.P && (packagePart.XmlReader.NodeType == XmlNodeType.EndElement || packagePart.XmlReader.IsEmptyElement)))
            {
                packagePart.XmlReader.Read();

                // Each child is checked after Read moves the reader on. If more than one slide
                // list element appears, the last one read replaces the earlier ones.
                if (packagePart.XmlReader.IsStartElement() && packagePart.XmlReader.LocalName == "sldAll" && packagePart.XmlReader.NamespaceURI == Namespace.P)
                {
                    slideList = new AllSlides(packagePart);
                }
                else if (packagePart.XmlReader.IsStartElement() && packagePart.XmlReader.LocalName == "sldRg" && packagePart.XmlReader.NamespaceURI == Namespace.P)
                {
                    slideList = new SlideRange(packagePart);
                }
                else if (packagePart.XmlReader.IsStartElement() && packagePart.XmlReader.LocalName == "custShow" && packagePart.XmlReader.NamespaceURI == Namespace.P)
                {
                    slideList = new CustomShow(packagePart);
                }
            }
        }

        /// <summary>
        /// Creates a new deep copy of the html publishing properties.
        /// </summary>
        public HtmlPublishingProperties Clone()
        {
            HtmlPublishingProperties copy = new HtmlPublishingProperties();
            copy.webBrowserSupport = webBrowserSupport;
            copy.showSpeakerNotes = showSpeakerNotes;
            copy.title = title;

            // A null slide list stays null in the copy; otherwise the copy gets whatever the
            // list's Copy returns.
            if (slideList != null)
            {
                copy.slideList = slideList.Copy();
            }            

            return copy;
        }

        /// <summary>
        /// Returns the XML representation of the html publishing properties.
        /// </summary>
        public override string ToString()
        {
            string attributes = "";

            // showNotes is written only when true, so a false value is left implicit rather than
            // written as "false".
            if (showSpeakerNotes)
            {
                attributes = attributes + " showNotes=\"true\"";
            }

            if (webBrowserSupport != WebBrowserSupport.None)
            {
                attributes = attributes + " webp=" + "\"" + Independentsoft.Office.EnumConverter.FormatWebBrowserSupport(webBrowserSupport) + "\"";
            }

            if (title != null)
            {
                attributes = attributes + " title=" + "\"" + Independentsoft.Office.Util.EncodeEscapeCharacters(title) + "\"";
            }

            // The element is always written with an open and a close tag, even with no slide list,
            // which gives "<p:htmlPubPr></p:htmlPubPr>" for a default instance.
            string value = "<p:htmlPubPr" + attributes + ">";

            if (slideList != null)
            {
                value += slideList.ToString();
            }

            value += "</p:htmlPubPr>";

            return value;
        }

        /// <summary>
        /// Returns true only for the Namespace.MC URI and false for every other value, null
        /// included.
        /// </summary>
        internal static bool ShouldSerializeHtmlPublishingProperties(string namespaceURI)
        {
            if (namespaceURI == Namespace.MC)
            {
                return true;
            }
            
            return false;
        }

        /// <summary>
        /// True when the serialised text is a bare p:htmlPubPr element with no attributes and no content.
        /// </summary>
        internal static bool IsEmpty(string xml)
        {
            // Matches both the self-closing form and the empty open/close form, with optional
            // whitespace around them. For example, "<p:htmlPubPr></p:htmlPubPr>" from a default
            // ToString matches, but any attribute or child element makes it fail.
            return xml == null || System.Text.RegularExpressions.Regex.IsMatch(xml, "^\\s*<p:htmlPubPr\\s*(/>|></p:htmlPubPr>)\\s*$");
        }
    }
}
