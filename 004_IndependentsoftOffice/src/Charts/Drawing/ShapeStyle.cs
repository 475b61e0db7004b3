using System;
using System.Xml;
using Independentsoft.Office.Drawing;

namespace Independentsoft.Office.Charts.Drawing
{
    /// <summary>
    /// Represents metadata for where a drawing shape may fall within a presentation style scheme.
    /// </summary>
    public class ShapeStyle
    {
        private Independentsoft.Office.Drawing.EffectReference effectReference;
        private Independentsoft.Office.Drawing.FillReference fillReference;
        private Independentsoft.Office.Drawing.FontReference fontReference;    
        private Independentsoft.Office.Drawing.LineReference lineReference;
        
        /// <summary>
        /// Default constructor	
        /// </summary>
		public ShapeStyle()
        {
        }

        internal ShapeStyle(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string endElementLocalName = "style";

            while (true)
            {
                // The references are matched only as start elements in the DrawingML main
                // namespace.
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "effectRef" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main")
                {
                    effectReference = new Independentsoft.Office.Drawing.EffectReference(reader);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "fillRef" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main")
                {
                    fillReference = new Independentsoft.Office.Drawing.FillReference(reader);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "fontRef" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main")
                {
                    fontReference = new Independentsoft.Office.Drawing.FontReference(reader);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "lnRef" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main")
                {
                    lineReference = new Independentsoft.Office.Drawing.LineReference(reader);
                }

                // A self-closing cdr:style ends the loop at once and leaves all four references
                // null.
                if (reader.XmlReader.LocalName == endElementLocalName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chartDrawing" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Creates a new deep copy of this object
        /// </summary>
        /// <returns>Returns a new object of this type</returns>
        public ShapeStyle Clone()
        {
            // Each null reference stays null in the copy, and non-null ones are cloned.
            ShapeStyle copy = new ShapeStyle();

            if (this.effectReference != null)
            {
                copy.effectReference = this.effectReference.Clone();
            }

            if (this.fillReference != null)
            {
                copy.fillReference = this.fillReference.Clone();
            }

            if (this.fontReference != null)
            {
                copy.fontReference = this.fontReference.Clone();
            }

            if (this.lineReference != null)
            {
                copy.lineReference = this.lineReference.Clone();
            }

            return copy;
        }

        /// <summary>
        /// Returns the OOXML for this element.
        /// </summary>
        /// <returns>The XML as a String</returns>
	    public override string ToString()
	    {
		    // Written in schema order, lnRef, fillRef, effectRef, fontRef, which differs from the
		    // field order.
		    string value = "<cdr:style>";

            // A null reference is left out, so the output can be a bare <cdr:style></cdr:style>.
            if (this.lineReference != null)
            {
                value += this.lineReference.ToString();
            }

            if (this.fillReference != null)
            {
                value += this.fillReference.ToString();
            }

            if (this.effectReference != null)
            {
                value += this.effectReference.ToString();
            }

            if (this.fontReference != null)
            {
                value += this.fontReference.ToString();
            }

            value += "</cdr:style>";

		    return value;
	    }

        /// <summary>
        /// Reference to an effect that is part of current style scheme.
        /// </summary>
        public Independentsoft.Office.Drawing.EffectReference EffectReference
        {
            get { return effectReference; }
            set { effectReference = value; }
        }

        /// <summary>
        /// Reference to a fill that is part of current style scheme.
        /// </summary>
        public Independentsoft.Office.Drawing.FillReference FillReference
        {
            get { return fillReference; }
            set { fillReference = value; }
        }

        /// <summary>
        /// Reference to a font that is part of current style scheme.
        /// </summary>
        public Independentsoft.Office.Drawing.FontReference FontReference
        {
            get { return fontReference; }
            set { fontReference = value; }
        }

        /// <summary>
        /// Reference to a line style that is part of current style scheme.
        /// </summary>
        public Independentsoft.Office.Drawing.LineReference LineReference
        {
            get { return lineReference; }
            set { lineReference = value; }
        }
    }
}
