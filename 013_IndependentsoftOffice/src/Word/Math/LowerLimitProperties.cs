/*
 * Represents the m:limLowPr block of a lower-limit structure, which here carries only control
 * properties. LowerLimit builds it from the reader when it meets a limLowPr start tag, and calls
 * ToString and IsDefault on it when writing itself out. The contained ControlProperties starts as
 * a fresh object and is replaced only by one parsed from a ctrlPr child, so it is never null.
 */
using System.Xml;

namespace Independentsoft.Office.Word.Math
{
    public class LowerLimitProperties
    {
        private ControlProperties controlProperties = new ControlProperties();

        public LowerLimitProperties()
        {
        }

        /// <summary>
        /// Starts on the limLowPr tag and stops on its closing tag, or on the tag itself if it is
        /// empty. Any child other than ctrlPr is read past without effect.
        /// </summary>
        internal LowerLimitProperties(InternalXmlReader tokenStream)
        {
            Parse(tokenStream);
        }

        private void Parse(InternalXmlReader tokenStream)
        {
            while (true)
            {
                if (tokenStream.XmlReader.LocalName == "ctrlPr" && tokenStream.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && tokenStream.XmlReader.IsStartElement())
                {
                    controlProperties = new ControlProperties(tokenStream);
                }

                if (tokenStream.XmlReader.LocalName == "limLowPr" && tokenStream.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && tokenStream.XmlReader.NodeType == XmlNodeType.EndElement)
                {
                    break;
                }
                else if (tokenStream.XmlReader.LocalName == "limLowPr" && tokenStream.XmlReader.IsEmptyElement)
                {
                    break;
                }

                tokenStream.XmlReader.Read();
            }
        }

        public LowerLimitProperties Clone()
        {
            LowerLimitProperties lowerLimitProperties = new LowerLimitProperties();
            // The clone gets its own copy of the control properties rather than a shared
            // reference.
            lowerLimitProperties.controlProperties = controlProperties.Clone();
            return lowerLimitProperties;
        }

        public override string ToString()
        {
            string outputXML = "<m:limLowPr>";

            string controlPropertiesXML = controlProperties.ToString();

            // The ctrlPr markup is built first and then kept only when ControlProperties.IsEmpty
            // rejects it.
            if (!ControlProperties.IsEmpty(controlPropertiesXML))
            {
                outputXML += controlPropertiesXML;
            }

            outputXML += "</m:limLowPr>";

            return outputXML;
        }

        /// <summary>
        /// An exact, case-sensitive string match against one markup form. Any other spacing,
        /// attribute or child makes the block count as non-default.
        /// </summary>
        internal static bool IsDefault(string s)
        {
            if (s == "<m:limLowPr><m:ctrlPr /></m:limLowPr>")
            {
                return true;
            }

            return false;
        }

        public ControlProperties ControlProperties
        {
            get { return controlProperties; }
        }
    }
}
