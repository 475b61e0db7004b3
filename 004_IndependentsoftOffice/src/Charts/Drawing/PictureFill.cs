/*
 * Holds the blipFill part of a chart-drawing picture: the Blip with the image data, plus an
 * optional source rectangle, stretch, tile, dpi and rotate-with-shape flag. Parse reads the two
 * attributes first, then the child elements. ToString writes the parts back in a fixed order, and
 * Clone copies them deeply.
 */
namespace Independentsoft.Office.Charts.Drawing
{
    public class PictureFill
    {      
        /// <summary>
        /// The Blip starts as an empty instance, so Picture can forward to it before any image is
        /// loaded. Parse replaces it only if a blip element is present.
        /// </summary>
        private Independentsoft.Office.Drawing.Blip blip = new Independentsoft.Office.Drawing.Blip();
        private Independentsoft.Office.Drawing.SourceRectangle sourceRectangle;
        private Independentsoft.Office.Drawing.Stretch stretch;
        private Independentsoft.Office.Drawing.Tile tile;
        private bool rotateWithShape;
        /// <summary>
        /// A dpi of -1 means the attribute is absent. ToString writes dpi only when it is above -1,
        /// so a parsed dpi of 0 is kept and written back as dpi="0".
        /// </summary>
        private int dpi = -1;

        public PictureFill()
        {

        }

        internal PictureFill(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string endElementName = "blipFill";

            // Both attributes must be read while the reader is still on the blipFill start
            // element, because the first Read in the loop moves it away. int.Parse throws on a
            // value that is not an integer or that overflows int.
            string dpiValue = reader.XmlReader.GetAttribute("dpi");
            string rotateWithShapeValue = reader.XmlReader.GetAttribute("rotWithShape");

            if (dpiValue != null && dpiValue.Length > 0)
            {
                dpi = int.Parse(dpiValue);
            }

            if (rotateWithShapeValue != null && rotateWithShapeValue.Length > 0)
            {
                rotateWithShape = Independentsoft.Office.Drawing.DrawingEnumUtil.ParseBoolean(rotateWithShapeValue);
            }

            while (true)
            {
                // The child elements are matched in the drawingml main namespace, but the closing
                // blipFill below is matched in the chartDrawing namespace.
                if (reader.XmlReader.LocalName == "blip" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    blip = new Independentsoft.Office.Drawing.Blip(reader);
                }
                else if (reader.XmlReader.LocalName == "stretch" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    stretch = new Independentsoft.Office.Drawing.Stretch(reader);
                }
                else if (reader.XmlReader.LocalName == "srcRect" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    sourceRectangle = new Independentsoft.Office.Drawing.SourceRectangle(reader);
                }
                else if (reader.XmlReader.LocalName == "tile" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    tile = new Independentsoft.Office.Drawing.Tile(reader);
                }

                if (reader.XmlReader.LocalName == endElementName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chartDrawing" && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Copies dpi and rotateWithShape by value and deep-clones every part that is not null, so
        /// the clone shares no mutable objects with the original.
        /// </summary>
        internal PictureFill Clone()
        {
            PictureFill clone = new PictureFill();

            if (blip != null)
            {
                clone.blip = blip.Clone();
            }

            clone.dpi = dpi;
            clone.rotateWithShape = rotateWithShape;

            if (sourceRectangle != null)
            {
                clone.sourceRectangle = sourceRectangle.Clone();
            }

            if (stretch != null)
            {
                clone.stretch = stretch.Clone();
            }

            if (tile != null)
            {
                clone.tile = tile.Clone();
            }

            return clone;
        }

        /// <summary>
        /// The Blip is written only when Blip.IsEmpty does not flag its output. The remaining
        /// children follow in the order srcRect, stretch, tile. A default fill with an empty Blip
        /// gives exactly &lt;cdr:blipFill&gt;&lt;/cdr:blipFill&gt;.
        /// </summary>
        public override string ToString()
        {
            string option = "";

            if (dpi > -1)
            {
                option += " dpi=\"" + dpi.ToString() + "\"";
            }

            if (rotateWithShape)
            {
                option += " rotWithShape=\"true\"";
            }

            string value = "<cdr:blipFill" + option + ">";

            string blipValue = blip.ToString();

            if (!Independentsoft.Office.Drawing.Blip.IsEmpty(blipValue))
            {
                value += blipValue;
            }

            if (sourceRectangle != null)
            {
                value += sourceRectangle.ToString();
            }

            if (stretch != null)
            {
                value += stretch.ToString();
            }

            if (tile != null)
            {
                value += tile.ToString();
            }
            
            value += "</cdr:blipFill>";

            return value;
        }

        /// <summary>
        /// True only for the bare pair of tags. Any dpi above -1, rotWithShape or written child
        /// makes the text longer, so it no longer matches.
        /// </summary>
        internal static bool IsEmpty(string value)
        {
            if (value == "<cdr:blipFill>" + "</cdr:blipFill>")
            {
                return true;
            }

            return false;
        }

        internal Independentsoft.Office.Drawing.Blip Blip
        {
            get { return blip; }
            set { blip = value; }
        }

        internal Independentsoft.Office.Drawing.SourceRectangle SourceRectangle
        {
            get { return sourceRectangle; }
            set { sourceRectangle = value; }
        }

        internal Independentsoft.Office.Drawing.Stretch Stretch
        {
            get { return stretch; }
            set { stretch = value; }
        }

        internal Independentsoft.Office.Drawing.Tile Tile
        {
            get { return tile; }
            set { tile = value; }
        }
    }
}
