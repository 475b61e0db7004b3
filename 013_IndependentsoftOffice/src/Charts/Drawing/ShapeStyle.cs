/*
 * Reads, holds and writes back a chart c:style element made of four DrawingML theme references:
 * line, fill, effect and font. The internal reader constructor walks from the style start tag to
 * its chart-namespace end. Each recognised reference element goes to that reference type's reader
 * constructor. Clone copies each set reference, and ToString rebuilds the element with the unset
 * references left out.
 */
using Independentsoft.Office.Drawing;
using System.Xml;
using System.Xml.XPath;

namespace Independentsoft.Office.Charts.Drawing
{
    public class ShapeStyle
    {
        #region Public Constructors

        public ShapeStyle()
        {
        }

        #endregion Public Constructors

        #region Internal Constructors

        /// <summary>
        /// The reader must start on the opening c:style element. On return it rests on the matching
        /// end tag or, for &lt;c:style/&gt;, on the element itself, because the loop body never
        /// runs in that case.
        /// </summary>
        internal ShapeStyle(XmlReader reader)
        {
            Parse(reader);
        }

        #endregion Internal Constructors

        #region Public Properties

        public Independentsoft.Office.Drawing.EffectReference EffectReference
        {
            get { return effectReference; }
            set { effectReference = value; }
        }

        public Independentsoft.Office.Drawing.FillReference FillReference
        {
            get { return fillReference; }
            set { fillReference = value; }
        }

        public Independentsoft.Office.Drawing.FontReference FontReference
        {
            get { return fontReference; }
            set { fontReference = value; }
        }

        public Independentsoft.Office.Drawing.LineReference LineReference
        {
            get { return lineReference; }
            set { lineReference = value; }
        }

        #endregion Public Properties

        #region Private Fields

        private EffectReference effectReference;
        private FillReference fillReference;
        private FontReference fontReference;
        private LineReference lineReference;

        #endregion Private Fields

        #region Private Methods

        private void Parse(XmlReader reader)
        {
            // Each main-namespace effectRef, fillRef, fontRef or lnRef start tag is handed to its
            // type, and a repeated reference replaces the earlier one. Every other node, end tags
            // included, is only stepped over by the Read below. Unlike spPr, no attributes are
            // read from the style element.
            while (!(reader.LocalName == "style" && reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && (reader.IsEmptyElement || reader.NodeType == XmlNodeType.EndElement)))
            {
                if (reader.IsStartElement() && reader.LocalName == "effectRef" && reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main")
                {
                    effectReference = new EffectReference(reader);
                }
                else if (reader.IsStartElement() && reader.LocalName == "fillRef" && reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main")
                {
                    fillReference = new FillReference(reader);
                }
                else if (reader.IsStartElement() && reader.LocalName == "fontRef" && reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main")
                {
                    fontReference = new FontReference(reader);
                }
                else if (reader.IsStartElement() && reader.LocalName == "lnRef" && reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main")
                {
                    lineReference = new LineReference(reader);
                }

                reader.Read();
            }
        }

        #endregion Private Methods

        /// <summary>
        /// Copies each set reference through its own Clone, so the copy shares no reference objects
        /// with this instance. Unset references stay null.
        /// </summary>
        public ShapeStyle Clone()
        {
            ShapeStyle copy = new ShapeStyle();

            if (effectReference != null)
            {
                copy.effectReference = effectReference.Clone();
            }

            if (fillReference != null)
            {
                copy.fillReference = fillReference.Clone();
            }

            if (fontReference != null)
            {
                copy.fontReference = fontReference.Clone();
            }

            if (lineReference != null)
            {
                copy.lineReference = lineReference.Clone();
            }

            return copy;
        }

        /// <summary>
        /// Writes no attributes and emits the references in the order lnRef, fillRef, effectRef,
        /// fontRef, whatever order they were parsed in. With none set the result is
        /// &lt;c:style&gt;&lt;/c:style&gt;. As with spPr, the enclosing document has to bind the c:
        /// prefix.
        /// </summary>
        public override string ToString()
        {
            string value = "<c:style>";

            if (lineReference != null)
            {
                value += lineReference.ToString();
            }

            if (fillReference != null)
            {
                value += fillReference.ToString();
            }

            if (effectReference != null)
            {
                value += effectReference.ToString();
            }

            if (fontReference != null)
            {
                value += fontReference.ToString();
            }

            value += "</c:style>";

            return value;
        }
    }
}
