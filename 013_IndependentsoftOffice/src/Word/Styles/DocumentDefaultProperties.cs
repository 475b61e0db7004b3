using System.Xml;

namespace Independentsoft.Office.Word.Styles
{
    /// <summary>
    /// Specifies the default document properties.
    /// </summary>
    public class DocumentDefaultProperties
    {
        private ParagraphProperties paragraphProperties = new ParagraphProperties();
        private RunProperties runProperties = new RunProperties();

        /// <summary>
        /// Initializes a new instance of the DocumentDefaultProperties class.
        /// </summary>
        public DocumentDefaultProperties()
        {
        }

        internal DocumentDefaultProperties(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// rPr and pPr may appear at any depth before docDefaults closes, including inside
        /// rPrDefault and pPrDefault.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            string endName = "docDefaults";

            while (true)
            {
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "pPr" && reader.XmlReader.NamespaceURI == Namespace.W)
                {
                    paragraphProperties = new ParagraphProperties(reader);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "rPr" && reader.XmlReader.NamespaceURI == Namespace.W)
                {
                    runProperties = new RunProperties(reader);
                }

                if (reader.XmlReader.LocalName == endName && reader.XmlReader.NamespaceURI == Namespace.W && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }

        }

        /// <summary>
        /// Gets a deep copy of the current object.
        /// </summary>
        /// <returns>A deep copy of the current object.</returns>
        public DocumentDefaultProperties Clone()
        {
            DocumentDefaultProperties copy = new DocumentDefaultProperties();
            copy.runProperties = runProperties.Clone();
            copy.paragraphProperties = paragraphProperties.Clone();

            return copy;
        }

        /// <summary>
        /// Gets a string that represents the current object.
        /// </summary>
        /// <returns>A string that represents the current object.</returns>
        public override string ToString()
        {
            // The rPrDefault and pPrDefault wrappers are always written, even when they contain no
            // properties.
            string returnValue = "<w:docDefaults>";

            returnValue += "<w:rPrDefault>";

            string tempValue = runProperties.ToString();

            if (!RunProperties.IsEmpty(tempValue))
            {
                returnValue += tempValue;
            }

            returnValue += "</w:rPrDefault>";
            returnValue += "<w:pPrDefault>";

            string paragraphPropertiesValue = paragraphProperties.ToString();

            if (!ParagraphProperties.IsEmpty(paragraphPropertiesValue))
            {
                returnValue += paragraphPropertiesValue;
            }

            returnValue += "</w:pPrDefault>";
            returnValue += "</w:docDefaults>";

            return returnValue;
        }

        /// <summary>
        /// Gets the paragraph default properties.
        /// </summary>
        public ParagraphProperties ParagraphProperties
        {
            get
            {
                return paragraphProperties;
            }
        }

        /// <summary>
        /// Gets the run default properties.
        /// </summary>
        public RunProperties RunProperties
        {
            get
            {
                return runProperties;
            }
        }
    }
}
