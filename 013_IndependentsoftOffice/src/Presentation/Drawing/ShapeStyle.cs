/*
 * Reads, copies and writes an a:style element, which holds up to four theme references: line,
 * fill, effect and font. Each reference is parsed and written by its own type. Parsing moves
 * forward from the start tag to the matching end tag, and ToString writes lnRef, fillRef,
 * effectRef, fontRef in that fixed order, leaving out null slots.
 */
using Independentsoft.Office.Drawing;
using System.Xml;

namespace Independentsoft.Office.Presentation.Drawing
{
    public class ShapeStyle
    {
        private EffectReference effectReference;
        private FillReference fillReference;
        private FontReference fontReference;
        private LineReference lineReference;

        public ShapeStyle()
        {

        }

        /// <summary>
        /// The reader must sit on the a:style start tag; parsing stops at that element's end tag,
        /// or at once if the element is empty.
        /// </summary>
        internal ShapeStyle(InternalXmlReader reader)
        {
            Parse(reader);
        }        

        private void Parse(InternalXmlReader reader)
        {
            string endElement = "style";

            while (true)
            {
                // A repeated reference element replaces the earlier one, since each kind has a
                // single slot.
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "effectRef" && reader.XmlReader.NamespaceURI == Namespace.A)
                {
                    effectReference = new EffectReference(reader);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "fillRef" && reader.XmlReader.NamespaceURI == Namespace.A)
                {
                    fillReference = new FillReference(reader);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "fontRef" && reader.XmlReader.NamespaceURI == Namespace.A)
                {
                    fontReference = new FontReference(reader);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "lnRef" && reader.XmlReader.NamespaceURI == Namespace.A)
                {
                    lineReference = new LineReference(reader);
                }

                // Unlike ShapeProperties, the end tag is matched in the drawing namespace A, not
                // the presentation namespace.
                if (reader.XmlReader.LocalName == endElement && reader.XmlReader.NamespaceURI == Namespace.A && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Each non-null reference is deep-copied through its own Clone; null slots stay null.
        /// </summary>
        public ShapeStyle Clone()
        {
            ShapeStyle item = new ShapeStyle();
            
            if (effectReference != null)
            {
                item.effectReference = effectReference.Clone();
            }

            if (fillReference != null)
            {
                item.fillReference = fillReference.Clone();
            }

            if (fontReference != null)
            {
                item.fontReference = fontReference.Clone();
            }

            if (lineReference != null)
            {
                item.lineReference = lineReference.Clone();
            }
            
            return item;
        }

        public override string ToString()
        {
            // With every slot null the result is the bare pair "<a:style></a:style>".
            string value = "<a:style>";         
     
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

            value += "</a:style>";

            return value;
        }

        public EffectReference EffectReference
        {
            get { return effectReference; }
            set { effectReference = value; }
        }

        public FillReference FillReference
        {
            get { return fillReference; }
            set { fillReference = value; }
        }

        public FontReference FontReference
        {
            get { return fontReference; }
            set { fontReference = value; }
        }

        public LineReference LineReference
        {
            get { return lineReference; }
            set { lineReference = value; }
        }
        
    }
}
