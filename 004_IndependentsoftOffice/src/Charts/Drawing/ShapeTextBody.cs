/*
 * Holds the txBody of a chart drawing shape: body properties, an optional list style and an
 * ordered list of paragraphs. Parsing walks forward until the closing txBody in the chartDrawing
 * namespace, replacing the body properties and list style when their elements are found and
 * appending one paragraph for each p element in document order. ToString writes body properties,
 * then list style, then paragraphs, and Clone copies all three.
 */
using System;
using System.Collections.Generic;   
using System.Xml;
using Independentsoft.Office.Drawing;

namespace Independentsoft.Office.Charts.Drawing
{
    /// <summary>
    /// Represents the text body that will appear within a drawing shape.
    /// </summary>
    public class ShapeTextBody
    {
        private Independentsoft.Office.Drawing.TextListStyle textListStyle;
        /// <summary>
        /// Created with the object so ToString and Clone can use it without a null check even when
        /// no bodyPr is read; the property has no setter, so callers change it in place.
        /// </summary>
        private Independentsoft.Office.Drawing.TextBodyProperties textBodyProperties = new Independentsoft.Office.Drawing.TextBodyProperties();
        /// <summary>
        /// Exposed directly through Paragraphs, so callers add or remove paragraphs on this list
        /// and ToString writes them in list order.
        /// </summary>
        private IList<Independentsoft.Office.Drawing.TextParagraph> paragraphs = new List<Independentsoft.Office.Drawing.TextParagraph>();
        
        /// <summary>
        /// Default constructor	   
        /// </summary>
		public ShapeTextBody()
        {
        }

        internal ShapeTextBody(InternalXmlReader reader)
        {
            Parse(reader);
        }
        
        private void Parse(InternalXmlReader reader)
        {
            // The loop ends on the closing txBody, or on an empty txBody, in the chartDrawing
            // namespace.
            string endElementLocalName = "txBody";

            while (true)
            {
                if (reader.XmlReader.LocalName == "bodyPr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    // Replaces the default body properties created at construction.
                    textBodyProperties = new Independentsoft.Office.Drawing.TextBodyProperties(reader);
                }
                else if (reader.XmlReader.LocalName == "lstStyle" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    textListStyle = new Independentsoft.Office.Drawing.TextListStyle(reader);
                }
                else if (reader.XmlReader.LocalName == "p" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    Independentsoft.Office.Drawing.TextParagraph paragraph = new Independentsoft.Office.Drawing.TextParagraph(reader);
                    // Each p start element adds one paragraph, so two p elements give a list of
                    // two in source order.
                    paragraphs.Add(paragraph);
                }

                if (reader.XmlReader.LocalName == endElementLocalName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chartDrawing" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                // One node per pass; unknown children are stepped over until the end of txBody.
                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Creates a new deep copy of this object
        /// </summary>
        /// <returns>Returns a new object of this type</returns>
        public ShapeTextBody Clone()
        {
            ShapeTextBody copy = new ShapeTextBody();
            // Cloned without a null check, relying on the field being set at construction and only
            // ever replaced by parsing.
            copy.textBodyProperties = this.textBodyProperties.Clone();

            // Each paragraph is cloned into the copy's own list, so adding or removing paragraphs
            // on one list leaves the other unchanged.
            foreach (Independentsoft.Office.Drawing.TextParagraph paragraph in paragraphs)
            {
                copy.paragraphs.Add(paragraph.Clone());
            }

            if (this.textListStyle != null)
            {
                copy.textListStyle = this.textListStyle.Clone();
            }

            return copy;
        }

        /// <summary>
        /// Returns the OOXML for this element.
        /// </summary>
        /// <returns>The XML as a String</returns>
	    public override string ToString()
	    {
            string value = "<cdr:txBody>";

            // Body properties are always written first, even when only the default object is
            // present.
            string textBodyPropertiesString = textBodyProperties.ToString();
            value += textBodyPropertiesString;

            if (textListStyle != null)
            {
                value += textListStyle.ToString();
            }

            // With no paragraphs nothing is written here; a new ShapeTextBody renders as txBody
            // wrapping only the body properties markup.
            for (int i = 0; i < paragraphs.Count; i++)
            {
                value += paragraphs[i].ToString();
            }
        
            value += "</cdr:txBody>";

		    return value;
	    }

        /// <summary>
        /// Specifies the body properties for the text body within a drawing shape.
        /// </summary>
        public Independentsoft.Office.Drawing.TextBodyProperties TextBodyProperties
        {
            // No setter: the body properties object can be changed but not replaced through this
            // property.
            get
            {
                return textBodyProperties;
            }
        }

        /// <summary>
        /// Specifies the list of styles that the parent element uses.
        /// </summary>
        public Independentsoft.Office.Drawing.TextListStyle TextListStyle
        {
            get
            {
                return textListStyle;
            }
            set
            {
                textListStyle = value;
            }
        }

        /// <summary>
        /// Specifies the paragraphs of text that are displayed within the drawing shape.
        /// </summary>
        public IList<Independentsoft.Office.Drawing.TextParagraph> Paragraphs
        {
            // Returns the live list, not a copy.
            get
            {
                return paragraphs;
            }
        }
    }
}
