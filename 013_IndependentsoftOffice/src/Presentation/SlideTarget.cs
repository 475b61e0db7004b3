using System.Xml;
using System.Xml.Serialization;

namespace Independentsoft.Office.Presentation
{
    /// <summary>
    /// Represents the link to a slide.
    /// </summary>	
    public class SlideTarget : Target
    {
        /// <summary>
        /// The SlideTarget constructor.
        /// </summary>
        public SlideTarget()
        {
        }

        internal SlideTarget(XmlReader xmlReader)
        {
            Parse(xmlReader);
        }

        /// <summary>
        /// A slide target carries no data of its own. Parsing only moves the reader to the end of
        /// the element.
        /// </summary>
        private void Parse(XmlReader xmlReader)
        {
            string elementName = "a:sldTgt";
            
            while (!(xmlReader.LocalName == elementName && xmlReader.NamespaceURI == "http://schemas.openxmlformats.org/presentationml/2006/main" && (xmlReader.NodeType == XmlNodeType.EndElement || xmlReader.IsEmptyElement)))
            {
                xmlReader.Read();
            }
        }

        /// <summary>
        /// Creates a new SlideTarget with the same property values as the current instance.
        /// </summary>
        public SlideTarget Clone()
        {
            // With no state to copy, a new instance is equivalent to this one.
            return new SlideTarget();
        }

        internal override Target CloneTarget()
        {
            return Clone();
        }

        /// <summary>
        /// Returns a string that represents the current SlideTarget object.
        /// </summary>
        public override string ToString()
        {
            return "<a:sldTgt />";
        }
    }
}
