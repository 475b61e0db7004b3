/*
 * Models a fontRef element: a font collection index plus an optional color. Parse maps the idx
 * attribute to the enum through DrawingEnumUtil, then walks the content, keeping the last of six
 * color element kinds it finds, until the closing fontRef tag. Clone copies the index and clones
 * the color. ToString always writes the idx attribute followed by the color, if any.
 */
using System;
using System.Xml;

namespace Independentsoft.Office.Drawing
{
    public class FontReference
    {
        private ColorChoice colorChoice;
        /// <summary>
        /// None is the starting value, and ToString writes idx for every value, this one included.
        /// </summary>
        private FontCollectionIndex index = FontCollectionIndex.None;

        /// <summary>
        /// Constructor
        /// </summary>
        public FontReference()
        {
        }

        /// <summary>
        /// Expects the reader on the fontRef start tag, because idx is read from the current node
        /// before Parse advances.
        /// </summary>
        internal FontReference(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string elementName = "fontRef";

            // A missing or empty idx keeps None. Any other text goes through DrawingEnumUtil,
            // whose handling of unknown text decides the result.
            string indexValue = reader.XmlReader.GetAttribute("idx");

            if (indexValue != null && indexValue.Length > 0)
            {
                index = DrawingEnumUtil.ParseFontCollectionIndex(indexValue);
            }

            // Color elements are handed to their own parsers with the shared reader. A later one
            // replaces an earlier one, and all other nodes are skipped by Read.
            while (true)
            {
                if (reader.XmlReader.LocalName == "hslClr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    colorChoice = new HslColor(reader);
                }
                else if (reader.XmlReader.LocalName == "prstClr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    colorChoice = new PresetColor(reader);
                }
                else if (reader.XmlReader.LocalName == "schemeClr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    colorChoice = new SchemeColor(reader);
                }
                else if (reader.XmlReader.LocalName == "scrgbClr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    colorChoice = new RgbColor(reader);
                }
                else if (reader.XmlReader.LocalName == "srgbClr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    colorChoice = new RgbHexColor(reader);
                }
                else if (reader.XmlReader.LocalName == "sysClr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    colorChoice = new SystemColor(reader);
                }

                // The loop ends on the closing fontRef tag, or in its first pass when the element
                // is self-closing.
                if (reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Deep copies FontReference structure.
        /// </summary>
        /// <returns>Returns copy of FontReference</returns>
        public FontReference Clone()
        {
            // The copy gets its own cloned color, so the two instances do not share a ColorChoice
            // object.
            FontReference fontReference = new FontReference();

            if (colorChoice != null)
            {
                fontReference.colorChoice = colorChoice.CloneColorChoice();
            }

            fontReference.index = this.index;

            return fontReference;
        }

        /// <summary>
        /// Returns the XML representation of FontReference.
        /// </summary>
        /// <returns>Returns the XML representation of FontReference</returns>
        public override string ToString()
        {
            // Unlike FillReference, there is no unset check here. The attribute text is whatever
            // DrawingEnumUtil.ParseFontCollectionIndex returns for the current index.
            string indexXml = " idx=\"" + DrawingEnumUtil.ParseFontCollectionIndex(index) + "\"";

            string returnValue = "<a:fontRef" + indexXml + ">";

            if (colorChoice != null)
            {
                returnValue += colorChoice.ToString();
            }

            returnValue += "</a:fontRef>";

            return returnValue;
        }

        /// <summary>
        /// Gets or sets the color choice.
        /// </summary>
        public ColorChoice ColorChoice
        {
            get 
            { 
                return colorChoice; 
            }
            set 
            { 
                // The assigned object is stored by reference. Null leaves only the fontRef tags
                // with the idx attribute in the output.
                colorChoice = value; 
            }
        }

        /// <summary>
        /// Gets or sets the font collection index.
        /// </summary>
        public FontCollectionIndex Index
        {
            get { return index; }
            // Every value, None included, ends up in the idx attribute.
            set { index = value; }
        }
    }
}
