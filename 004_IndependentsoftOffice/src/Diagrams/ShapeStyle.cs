/*
 * Holds the four theme references of a diagram shape style: effect, fill, font and line. The
 * internal constructor reads them from a style element through the shared reader. Clone copies
 * each present reference through its own Clone. ToString writes them inside a dgm:style element.
 * Each reference is optional, and a null one is skipped both when copying and on output.
 */
using Independentsoft.Office.Drawing;
using System.Xml;

namespace Independentsoft.Office.Diagrams
{
    /// <summary>
    /// Represents a style applied to shapes contained within a diagram.
    /// </summary>
    public class ShapeStyle
    {
        private EffectReference effectReference;
        private FillReference fillReference;
        private FontReference fontReference;
        private LineReference lineReference;

        /// <summary>
        /// Empty constructor.
        /// </summary>
        public ShapeStyle()
        {
            
        }

        internal ShapeStyle(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Reads child references until the closing style tag; no attributes are read from the
        /// element. A repeated child overwrites the earlier one, since each branch assigns.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            string qName = "style";

            while (true)
            {
                // References are matched in the main drawing namespace; only the closing tag check
                // uses the diagram namespace.
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "effectRef" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main")
                {
                    effectReference = new EffectReference(reader);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "fillRef" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main")
                {
                    fillReference = new FillReference(reader);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "fontRef" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main")
                {
                    fontReference = new FontReference(reader);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "lnRef" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main")
                {
                    lineReference = new LineReference(reader);
                }

                // A self-closing style element ends the loop on its first pass, leaving all four
                // references null.
                if (reader.XmlReader.LocalName == qName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/diagram" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Creates new object that is a copy of the current instance.
        /// </summary>
        /// <returns></returns>
        public ShapeStyle Clone()
        {
            // Copies are made through each reference's own Clone, so later changes to one style do
            // not reach the other.
            ShapeStyle shapeStyle = new ShapeStyle();

            if (effectReference != null)
            {
                shapeStyle.effectReference = effectReference.Clone();
            }

            if (fillReference != null)
            {
                shapeStyle.fillReference = fillReference.Clone();
            }

            if (fontReference != null)
            {
                shapeStyle.fontReference = fontReference.Clone();
            }

            if (lineReference != null)
            {
                shapeStyle.lineReference = lineReference.Clone();
            }

            return shapeStyle;
        }

        /// <summary>
        /// Returns element xml string representation.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Writes line, fill, effect and font in that order, whatever order they were read in.
            // With nothing set, it still emits an empty dgm:style element.
            string xml = "<dgm:style>";

            if (lineReference != null)
            {
                xml += lineReference.ToString();
            }

            if (fillReference != null)
            {
                xml += fillReference.ToString();
            }

            if (effectReference != null)
            {
                xml += effectReference.ToString();
            }

            if (fontReference != null)
            {
                xml += fontReference.ToString();
            }

            xml += "</dgm:style>";

            return xml;
        }

        /// <summary>
        /// Gets or sets the effect reference.
        /// </summary>
        public EffectReference EffectReference
        {
            get{return effectReference;}
            // Setting null removes the effect reference from the ToString output.
            set{effectReference = value;}
        }

        /// <summary>
        /// Gets or sets the fill reference.
        /// </summary>
        public FillReference FillReference
        {
            get{return fillReference;}
            // Setting null removes the fill reference from the ToString output.
            set{fillReference = value;}
        }

        /// <summary>
        /// Gets or sets the font reference.
        /// </summary>
        public FontReference FontReference
        {
            get{return fontReference;}
            // Setting null removes the font reference from the ToString output.
            set{fontReference = value;}
        }

        /// <summary>
        /// Gets or sets the line reference.
        /// </summary>
        public LineReference LineReference
        {
            get{return lineReference;}
            // Setting null removes the line reference from the ToString output.
            set{lineReference = value;}
        }
    }
}
