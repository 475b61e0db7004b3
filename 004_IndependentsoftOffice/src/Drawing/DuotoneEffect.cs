/*
 * Holds the two colors of a DrawingML duotone element, reads them from an XML reader and writes
 * them back as markup. The internal constructor runs Parse, which walks the reader node by node
 * and hands each recognized color element to the matching color type's constructor. It stops on
 * the duotone closing tag, or on the element itself when it is empty. Colors fill the first slot,
 * then the second; Clone copies both slots, and ToString rebuilds the element from whichever slots
 * are set.
 */
using System.Xml;

namespace Independentsoft.Office.Drawing
{
    public class DuotoneEffect
    {
        /// <summary>
        /// Null until Parse meets a color child or the property is assigned; Parse always fills
        /// this slot before the second one.
        /// </summary>
        private ColorChoice colorChoice1;
        /// <summary>
        /// Parse writes here for every color after the first, so with three color children the
        /// third replaces the second.
        /// </summary>
        private ColorChoice colorChoice2;

        public DuotoneEffect()
        {

        }

        /// <summary>
        /// Used while reading a document and expects the reader on the duotone element. Parse
        /// leaves the reader on that element's closing tag (or on the empty element), and the
        /// caller's own read loop then moves past it.
        /// </summary>
        internal DuotoneEffect(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            // Name of this element, used only by the stop test at the end of the loop.
            string elementName = "duotone";

            while (true)
            {
                // Each branch handles one DrawingML color element kind and checks the namespace
                // and start-tag state, so closing tags with the same names are passed over. The
                // null test picks the slot: with hslClr followed by srgbClr, the HSL color lands
                // in colorChoice1 and the hex RGB color in colorChoice2.
                if (reader.XmlReader.LocalName == "hslClr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    if(colorChoice1 == null)
                    {
                        colorChoice1 = new HslColor(reader);
                    }
                    else
                    {
                        colorChoice2 = new HslColor(reader);
                    }
                }
                else if (reader.XmlReader.LocalName == "prstClr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    if (colorChoice1 == null)
                    {
                        colorChoice1 = new PresetColor(reader);
                    }
                    else
                    {
                        colorChoice2 = new PresetColor(reader);
                    }
                }
                else if (reader.XmlReader.LocalName == "schemeClr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    if (colorChoice1 == null)
                    {
                        colorChoice1 = new SchemeColor(reader);
                    }
                    else
                    {
                        colorChoice2 = new SchemeColor(reader);
                    }
                }
                else if (reader.XmlReader.LocalName == "scrgbClr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    if (colorChoice1 == null)
                    {
                        colorChoice1 = new RgbColor(reader);
                    }
                    else
                    {
                        colorChoice2 = new RgbColor(reader);
                    }
                }
                else if (reader.XmlReader.LocalName == "srgbClr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    if (colorChoice1 == null)
                    {
                        colorChoice1 = new RgbHexColor(reader);
                    }
                    else
                    {
                        colorChoice2 = new RgbHexColor(reader);
                    }
                }
                else if (reader.XmlReader.LocalName == "sysClr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    if (colorChoice1 == null)
                    {
                        colorChoice1 = new SystemColor(reader);
                    }
                    else
                    {
                        colorChoice2 = new SystemColor(reader);
                    }
                }
                else if (reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    // Stops on the duotone end tag or on an empty <a:duotone/>, leaving the reader
                    // on that node. The opening duotone start tag is neither, so the first pass
                    // simply reads past it.
                    break;
                }

                // Runs after every branch, including after a color constructor has returned.
                reader.XmlReader.Read();
            }

        }

        /// <summary>
        /// Each set color is copied through CloneColorChoice; an unset slot stays null in the copy.
        /// </summary>
        public DuotoneEffect Clone()
        {
            DuotoneEffect duotoneEffect = new DuotoneEffect();

            if (colorChoice1 != null)
            {
                duotoneEffect.colorChoice1 = colorChoice1.CloneColorChoice();
            }

            if (colorChoice2 != null)
            {
                duotoneEffect.colorChoice2 = colorChoice2.CloneColorChoice();
            }

            return duotoneEffect;
        }   

        /// <summary>
        /// Emits &lt;a:duotone&gt;, then the first and second colors' own markup, then
        /// &lt;/a:duotone&gt;. With no colors the result is &lt;a:duotone&gt;&lt;/a:duotone&gt;. If
        /// only ColorChoice2 is set, one color is written, and parsing that markup again puts it in
        /// ColorChoice1.
        /// </summary>
        public override string ToString()
        {
            string outherXml = "<a:duotone>";

            if (colorChoice1 != null)
            {
                outherXml += colorChoice1.ToString();
            }

            if (colorChoice2 != null)
            {
                outherXml += colorChoice2.ToString();
            }

            outherXml += "</a:duotone>";

            return outherXml;
        }      

        /// <summary>
        /// Assigning here bypasses Parse's fill order; ToString always writes this slot before
        /// ColorChoice2.
        /// </summary>
        public ColorChoice ColorChoice1
        {
            get{return colorChoice1;}
            set{colorChoice1 = value;}
        }

        public ColorChoice ColorChoice2
        {
            get{return colorChoice2;}
            set{colorChoice2 = value;}
        }
    }
}
