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

        internal SlideTarget(InternalXmlReader xmlReader)
        {
            Parse(xmlReader);
        }

        /// <summary>
        /// A slide target carries no data of its own. Parsing only moves the reader to the end of
        /// the element.
        /// </summary>
        private void Parse(InternalXmlReader xmlReader)
        {
            string elementName = "sldTgt";
            
            while (!(xmlReader.XmlReader.LocalName == elementName && xmlReader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/presentationml/2006/main" && (xmlReader.XmlReader.NodeType == XmlNodeType.EndElement || xmlReader.XmlReader.IsEmptyElement)))
            {
                xmlReader.XmlReader.Read();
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
            return "<p:sldTgt />";
        }
    }
}
