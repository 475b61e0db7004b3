using System.Xml;

namespace Independentsoft.Office.Presentation
{
    /// <summary>
    /// Represents a node in the timing tree which causes a video media to start playing on a slide.
    /// </summary>
    public class Video : TimeNode
    {
        private CommonMediaNodeProperties commonMediaNodeProperties = new CommonMediaNodeProperties();
        private bool fullScreen;

        /// <summary>
        /// Creates a new Video class.
        /// </summary>
        public Video()
        {
        }

        /// <summary>
        /// Attributes are read on every node up to the closing p:video tag, so a fullScrn found on
        /// a descendant would also set this flag.
        /// </summary>
        internal Video(InternalXmlReader b)
        {
            string x = "video";

            while (true)
            {
                string y = b.XmlReader.GetAttribute("fullScrn");

                if (y != null && y.Length > 0)
                {
                    // When fullScrn is absent the flag keeps its default of false.
                    fullScreen = Independentsoft.Office.Util.ParseBoolean(y);
                }

                if (b.XmlReader.LocalName == "cMediaNode" && b.XmlReader.NamespaceURI == Namespace.P)
                {
                    if (b.XmlReader.IsStartElement())
                    {
                        commonMediaNodeProperties = new CommonMediaNodeProperties(b);
                    }
                }

                // This stops on the p:video end tag, or on p:video itself when it is empty, so the
                // parent parser resumes right after it.
                if (b.XmlReader.LocalName == x && b.XmlReader.NamespaceURI == Namespace.P && (b.XmlReader.NodeType == XmlNodeType.EndElement || b.XmlReader.IsEmptyElement))
                {
                    break;
                }
                else
                {
                    b.XmlReader.Read();
                }
            }
        }

        /// <summary>
        /// Creates a new instance of the Video class as a copy of the existing one.
        /// </summary>
        /// <returns>New Video object</returns>
        public Video Clone()
        {
            // The media node properties are cloned so that the copy and the original do not share
            // one object.
            return new Video { commonMediaNodeProperties = commonMediaNodeProperties.Clone(), fullScreen = fullScreen};
        }

        /// <summary>
        /// Returns a new TimeNode object that is a copy of the current TimeNode instance.
        /// </summary>
        /// <returns>New TimeNode object</returns>
        public override TimeNode CloneTimeNode()
        {
            return Clone();
        }

        /// <summary>
        /// Returns the XML representation of the object.
        /// </summary>
        /// <returns>The XML representation</returns>
        public override string ToString()
        {
            string shapeSourceLinkXml = "";

            // fullScrn is written only when the flag is true, since false is the default.
            if (fullScreen)
            {
                shapeSourceLinkXml += @" fullScrn=""1""";
            }

            string xml = "<p:video" + shapeSourceLinkXml + ">";

            string cMediaNodeXml = commonMediaNodeProperties.ToString();

            // IsEmpty is true for the empty form of the element, so this negated test writes
            // cMediaNode only when it has content.
            if (!CommonMediaNodeProperties.IsEmpty(cMediaNodeXml))
            {
                xml += cMediaNodeXml;
            }

            xml += "</p:video>";

            return xml;
        }

        /// <summary>
        /// Gets the common properties of the media node.
        /// </summary>
        public CommonMediaNodeProperties CommonMediaNodeProperties
        {
            get { return commonMediaNodeProperties; }
        }

        /// <summary>
        /// Gets or sets whether to display the video in full-screen mode.
        /// </summary>
        public bool FullScreen
        {
            get { return fullScreen; }
            set { fullScreen = value; }
        }
    }
}
