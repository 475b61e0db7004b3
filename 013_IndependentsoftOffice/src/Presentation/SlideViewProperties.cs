using System;
using System.Xml;

namespace Independentsoft.Office.Presentation
{
    /// <summary>
    /// Properties regarding the view for a slide.
    /// </summary>  
    public class SlideViewProperties
    {
        /// <summary>
        /// Starts non-null, so ToString and Clone need no null check even when no cSldViewPr
        /// element is parsed.
        /// </summary>
        private CommonSlideViewProperties commonSlideViewProperties = new CommonSlideViewProperties();

        /// <summary>
        /// Initializes a new instance of the SlideViewProperties class.
        /// </summary>
        public SlideViewProperties()
        {
        }

        internal SlideViewProperties(InternalXmlReader xmlReader)
        {
            Parse(xmlReader);
        }

        private void Parse(InternalXmlReader xmlReader)
        {
            // Reads until the closing slideViewPr, or until the element itself if it is
            // self-closing. A cSldViewPr child replaces the default common properties.
            while (true)
            {
                if (xmlReader.XmlReader.LocalName == "cSldViewPr" && xmlReader.XmlReader.NamespaceURI == Namespace.P && xmlReader.XmlReader.IsStartElement())
                {
                    commonSlideViewProperties = new CommonSlideViewProperties(xmlReader);
                }

                if (xmlReader.XmlReader.LocalName == "slideViewPr" && xmlReader.XmlReader.NamespaceURI == Namespace.P && (xmlReader.XmlReader.NodeType == XmlNodeType.EndElement || xmlReader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                xmlReader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Creates a copy of the SlideViewProperties instance.
        /// </summary> 
        /// <returns>A copy of the SlideViewProperties instance.</returns>
        public SlideViewProperties Clone()
        {
            // Object initializer syntax can set the private field because the initializer runs
            // inside the class.
            return new SlideViewProperties() { commonSlideViewProperties = commonSlideViewProperties.Clone() };
        }

        /// <summary>
        /// Returns a String that represents the current Object.
        /// </summary>
        /// <returns>A String that represents the current Object.</returns>
        public override string ToString()
        {
            string value = "<p:slideViewPr>";

            // The common properties are left out when their XML is judged empty by
            // CommonSlideViewProperties.IsEmpty. In that case only the bare wrapper element is
            // written.
            string commonViewProperties = commonSlideViewProperties.ToString();

            if (!CommonSlideViewProperties.IsEmpty(commonViewProperties))
            {
                value = value + commonViewProperties;
            }

            value = value + "</p:slideViewPr>";

            return value;
        }
        
        /// <summary>
        /// Plain string equality with the output of ToString, so it only recognizes the exact
        /// wrapper that ToString writes with no content.
        /// </summary>
        internal static bool IsEmpty(string xml)
        {
            if (xml == "<p:slideViewPr></p:slideViewPr>")
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Common presentation related properties.
        /// </summary>
        public CommonSlideViewProperties CommonSlideViewProperties
        {
            get { return commonSlideViewProperties; }
        }
    }
}
