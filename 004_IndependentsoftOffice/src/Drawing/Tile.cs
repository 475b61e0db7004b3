/*
 * Holds the settings of a DrawingML tile element: alignment, flip mode, horizontal and vertical
 * scale ratios and horizontal and vertical offsets. An instance is built empty or read from an XML
 * reader sitting on the element. Clone and ToString give a copy or a self-closing <a:tile/>
 * string. Each setting starts at a sentinel meaning "not set" (None, NotSet, -1 or null), and
 * ToString writes an attribute only when its setting differs from that sentinel. A value that is
 * never read or assigned therefore never appears in the output.
 */
using System;

namespace Independentsoft.Office.Drawing
{
    public class Tile
    {
        /// <summary>
        /// Both offsets stay null until an attribute or a setter supplies them, and ToString leaves
        /// out a null offset.
        /// </summary>
        private Unit horizontalOffset;
        private Unit verticalOffset;
        private RectangleAlignment alignment = RectangleAlignment.None;
        private TileFlipMode flip = TileFlipMode.NotSet;
        /// <summary>
        /// A ratio of -1 means unset. Because ToString writes a ratio only when it is above -1, any
        /// negative ratio set through a property is dropped from the output as well.
        /// </summary>
        private int horizontalRatio = -1;
        private int verticalRatio = -1;

        public Tile()
        {
        }

        /// <summary>
        /// The reader must sit on the tile start tag, because Parse reads attributes from the
        /// current node before it moves.
        /// </summary>
        internal Tile(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            String startName = "tile";

            // All attributes are fetched before the loop below advances the reader. After it
            // moves, GetAttribute would read a different node.
            String algnAttributeValue = reader.XmlReader.GetAttribute("algn");
            String flipAttributeValue = reader.XmlReader.GetAttribute("flip");
            String horizontalRatioAttributeValue = reader.XmlReader.GetAttribute("sx");
            String verticalratioAttributeValue = reader.XmlReader.GetAttribute("sy");
            String horizontalOffsetAttributeValue = reader.XmlReader.GetAttribute("tx");
            String verticalOffsetAttributeValue = reader.XmlReader.GetAttribute("ty");

            // A missing or empty attribute leaves the field at its sentinel, so it is treated the
            // same as an absent one.
            if (algnAttributeValue != null && algnAttributeValue.Length > 0)
            {
                alignment = DrawingEnumUtil.ParseRectangleAlignment(algnAttributeValue);
            }
            if (flipAttributeValue != null && flipAttributeValue.Length > 0)
            {
                flip = DrawingEnumUtil.ParseTileFlipMode(flipAttributeValue);
            }
            if (horizontalRatioAttributeValue != null && horizontalRatioAttributeValue.Length > 0)
            {
                // int.Parse throws FormatException on a non-integer value such as "1.5", and the
                // whole parse then fails.
                horizontalRatio = int.Parse(horizontalRatioAttributeValue);
            }
            if (verticalratioAttributeValue != null && verticalratioAttributeValue.Length > 0)
            {
                verticalRatio = int.Parse(verticalratioAttributeValue);
            }
            if (horizontalOffsetAttributeValue != null && horizontalOffsetAttributeValue.Length > 0)
            {
                horizontalOffset = new Unit(horizontalOffsetAttributeValue);
            }
            if (verticalOffsetAttributeValue != null && verticalOffsetAttributeValue.Length > 0)
            {
                verticalOffset = new Unit(verticalOffsetAttributeValue);
            }

            // For a self-closing <a:tile/> the first check breaks at once without reading.
            // Otherwise the reader is advanced past any children, which are not kept, until the
            // drawingml </a:tile> end tag. The reader is left on that node.
            while (true)
            {
                if (reader.XmlReader.LocalName == startName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main"
                    && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Enum and int values are copied directly. Each non-null Unit goes through Unit.Clone
        /// rather than having its reference shared.
        /// </summary>
        public Tile Clone()
        {
            Tile tile = new Tile();

            tile.alignment = this.alignment;
            tile.flip = this.flip;

            if (this.horizontalOffset != null)
            {
                tile.horizontalOffset = this.horizontalOffset.Clone();
            }

            tile.horizontalRatio = this.horizontalRatio;

            if (this.verticalOffset != null)
            {
                tile.verticalOffset = this.verticalOffset.Clone();
            }

            tile.verticalRatio = this.verticalRatio;

            return tile;
        }

        public RectangleAlignment Alignment
        {
            get { return alignment; }
            set { alignment = value; }
        }

        public TileFlipMode Flip
        {
            get { return flip; }
            set { flip = value; }
        }

        public int HorizontalRatio
        {
            get { return horizontalRatio; }
            set { horizontalRatio = value; }
        }

        public int VerticalRatio
        {
            get { return verticalRatio; }
            set { verticalRatio = value; }
        }

        public Unit HorizontalOffset
        {
            get { return horizontalOffset; }
            set { horizontalOffset = value; }
        }

        public Unit VerticalOffset
        {
            get { return verticalOffset; }
            set { verticalOffset = value; }
        }

        /// <summary>
        /// Only set values are written. Example: with only HorizontalRatio = 100000 set, the result
        /// is &lt;a:tile sx="100000"/&gt;. The offsets are written as the value returned by
        /// ToEnglishMetricUnit, not as the text they were parsed from.
        /// </summary>
        public override string ToString()
        {
            String returnValue = "";

            if (horizontalOffset != null)
            {
                returnValue += " tx=\"" + horizontalOffset.ToEnglishMetricUnit().ToString() + "\"";
            }
            if (verticalOffset != null)
            {
                returnValue += " ty=\"" + verticalOffset.ToEnglishMetricUnit().ToString() + "\"";
            }
            if (horizontalRatio > -1)
            {
                returnValue += " sx=\"" + horizontalRatio.ToString() + "\"";
            }
            if (verticalRatio > -1)
            {
                returnValue += " sy=\"" + verticalRatio.ToString() + "\"";
            }
            if (flip != TileFlipMode.NotSet)
            {
                returnValue += " flip=\"" + DrawingEnumUtil.ParseTileFlipMode(flip) + "\"";
            }
            if (alignment != RectangleAlignment.None)
            {
                returnValue += " algn=\"" + DrawingEnumUtil.ParseRectangleAlignment(alignment) + "\"";
            }

            return "<a:tile" + returnValue + "/>";
        }
    }
}
