/*
 * Holds up to four references (effect, fill, font and line) read from a "style" element, and
 * writes them back out as markup. The internal constructor hands an XmlDescendantsReader to Parse,
 * which walks the child nodes. When Parse meets a matching start element, it passes the reader to
 * that reference type's own constructor. Clone makes an independent copy by cloning each present
 * reference, and ToString assembles the markup in a fixed order. Any of the four may be null, and
 * every method checks for that before using it.
 */
namespace Independentsoft.Office.Drawing
{

    /// <summary>
    /// Represents shape style.
    /// </summary> 
    public class ShapeStyle
    {
        /// <summary>
        /// Null until parsed or set; Clone and ToString skip null references, so a style may carry
        /// any subset of the four.
        /// </summary>
        private EffectReference effectReference;
        private FillReference fillReference;
        private FontReference fontReference;
        private LineReference lineReference;

        public ShapeStyle()
        {
        }

        internal ShapeStyle(XmlDescendantsReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Accepts the four children in any order; if one name occurs more than once, the later
        /// element replaces the earlier reference.
        /// </summary>
        private void Parse(XmlDescendantsReader reader)
        {
            string nodeName = "style";

            if (reader.xmlReader.IsStartElement() && reader.xmlReader.LocalName == "effectRef" && reader.xmlReader.NamespaceURI == Namespace.drawingMain)
            {
                effectReference = new EffectReference(reader);
            }
            else if (reader.xmlReader.IsStartElement() && reader.xmlReader.LocalName == "fillRef" && reader.xmlReader.NamespaceURI == Namespace.drawingMain)
            {
                fillReference = new FillReference(reader);
            }
            else if (reader.xmlReader.IsStartElement() && reader.xmlReader.LocalName == "fontRef" && reader.xmlReader.NamespaceURI == Namespace.drawingMain)
            {
                fontReference = new FontReference(reader);
            }
            else if (reader.xmlReader.IsStartElement() && reader.xmlReader.LocalName == "lnRef" && reader.xmlReader.NamespaceURI == Namespace.drawingMain)
            {
                lineReference = new LineReference(reader);
            }


            // Runs until the reader stands on a "style" node in the drawingMain namespace that is
            // either its end tag or a self-closing element; for <style/> the loop never runs, so
            // all four references stay null.
            while (!(reader.xmlReader.LocalName == nodeName && reader.xmlReader.NamespaceURI == Namespace.drawingMain)
                || (reader.xmlReader.NodeType != System.Xml.XmlNodeType.EndElement && !reader.xmlReader.IsEmptyElement))
            {
                if (reader.xmlReader.IsStartElement() && reader.xmlReader.LocalName == "effectRef" && reader.xmlReader.NamespaceURI == Namespace.drawingMain)
                {
                    effectReference = new EffectReference(reader);
                }
                else if (reader.xmlReader.IsStartElement() && reader.xmlReader.LocalName == "fillRef" && reader.xmlReader.NamespaceURI == Namespace.drawingMain)
                {
                    fillReference = new FillReference(reader);
                }
                else if (reader.xmlReader.IsStartElement() && reader.xmlReader.LocalName == "fontRef" && reader.xmlReader.NamespaceURI == Namespace.drawingMain)
                {
                    fontReference = new FontReference(reader);
                }
                else if (reader.xmlReader.IsStartElement() && reader.xmlReader.LocalName == "lnRef" && reader.xmlReader.NamespaceURI == Namespace.drawingMain)
                {
                    lineReference = new LineReference(reader);
                }

                // Advances one node per pass; without it the loop would test the same node
                // forever. After a child constructor returns, this Read also moves on from
                // wherever that constructor left the reader.
                reader.xmlReader.Read();
            }
        }

        /// <summary>
        /// Deep copy: each non-null reference is replaced by its own Clone, so changing the copy
        /// leaves this style unchanged; null references stay null.
        /// </summary>
        public ShapeStyle Clone()
        {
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
        /// Writes children in the order line, fill, effect, font, whatever order they were read in.
        /// For example, a style holding only a fill and a font reference yields "&lt;p:style&gt;"
        /// plus the fill markup, the font markup and "&lt;/p:style&gt;"; with no references the
        /// result is "&lt;p:style&gt;&lt;/p:style&gt;".
        /// </summary>
        public override string ToString()
        {
            string content = "";

            if (lineReference != null)
            {
                content += lineReference.ToString();
            }
            
            if (fillReference != null)
            {
                content += fillReference.ToString();
            }
            
            if (effectReference != null)
            {
                content += effectReference.ToString();
            }
            
            if (fontReference != null)
            {
                content += fontReference.ToString();
            }

            return "<p:style>" + content + "</p:style>";
        }

        /// <summary>
        /// Gets the effect reference.
        /// </summary>
        /// <value>The effect reference.</value>
        public EffectReference EffectReference
        {
            get { return effectReference; }
            // Accepts null, which drops the effect reference from Clone and ToString output.
            set { this.effectReference = value; }
        }

        /// <summary>
        /// Gets the fill reference.
        /// </summary>
        /// <value>The fill reference.</value>
        public FillReference FillReference
        {
            get { return fillReference; }
            set { this.fillReference = value; }
        }

        /// <summary>
        /// Gets the font reference.
        /// </summary>
        /// <value>The font reference.</value>
        public FontReference FontReference
        {
            get { return fontReference; }
            set { this.fontReference = value; }
        }

        /// <summary>
        /// Gets the line reference.
        /// </summary>
        /// <value>The line reference.</value>
        public LineReference LineReference
        {
            get { return lineReference; }
            set { this.lineReference = value; }
        }

    }
}
