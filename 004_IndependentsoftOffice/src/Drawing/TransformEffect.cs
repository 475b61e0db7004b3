/*
 * Holds the scale, skew and shift values of a transform effect, written as a self-closing a:xfrm
 * element. Parse reads the six attributes sx, sy, kx, ky, tx and ty from the start tag. It then
 * skips nodes until the xfrm end without reading any children. Clone copies the values, and
 * ToString writes back only those that differ from their unset markers.
 */
using System;
using System.Linq.Expressions;
using System.Xml;
using System.Xml.Serialization;

namespace Independentsoft.Office.Drawing
{
    public class TransformEffect
    {
        /// <summary>
        /// Ratios use -1 as unset. ToString writes them only when above -1, so 0 is written but any
        /// negative ratio is left out.
        /// </summary>
        private int horizontalRatio = -1;
        private int verticalRatio = -1;
        /// <summary>
        /// Shifts stay null when tx or ty is missing. They are built from the attribute text and
        /// written back through ToEnglishMetricUnit.
        /// </summary>
        private Unit horizontalShift;
        private Unit verticalShift;
        /// <summary>
        /// Skews use Int32.MinValue as unset, so negative skews other than that value are still
        /// written.
        /// </summary>
        private int horizontalSkew = Int32.MinValue;
        private int verticalSkew = Int32.MinValue;

        public TransformEffect()
        {
        }

        internal TransformEffect(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string endElementName = "xfrm";

            string horizontalSkewValue = reader.XmlReader.GetAttribute("kx");
            string verticalSkewValue = reader.XmlReader.GetAttribute("ky");
            string horizontalRatioValue = reader.XmlReader.GetAttribute("sx");
            string verticalRatioValue = reader.XmlReader.GetAttribute("sy");
            string horizontalShiftValue = reader.XmlReader.GetAttribute("tx");
            string verticalShiftValue = reader.XmlReader.GetAttribute("ty");

            // Each integer attribute goes through Int32.Parse, which throws on text that is not a
            // 32-bit integer and so ends the parse of this element.
            if (horizontalSkewValue != null && horizontalSkewValue.Length > 0)
            {
                horizontalSkew = Int32.Parse(horizontalSkewValue);
            }

            if (verticalSkewValue != null && verticalSkewValue.Length > 0)
            {
                verticalSkew = Int32.Parse(verticalSkewValue);
            }

            if (horizontalRatioValue != null && horizontalRatioValue.Length > 0)
            {
                horizontalRatio = Int32.Parse(horizontalRatioValue);
            }

            if (verticalRatioValue != null && verticalRatioValue.Length > 0)
            {
                verticalRatio = Int32.Parse(verticalRatioValue);
            }

            if (horizontalShiftValue != null && horizontalShiftValue.Length > 0)
            {
                horizontalShift = new Unit(horizontalShiftValue);
            }

            if (verticalShiftValue != null && verticalShiftValue.Length > 0)
            {
                verticalShift = new Unit(verticalShiftValue);
            }

            // No children are kept. The loop only advances until it meets an xfrm end tag, or an
            // empty xfrm start tag, in the main namespace.
            while (true)
            {
                if (reader.XmlReader.LocalName == endElementName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        public TransformEffect Clone()
        {
            TransformEffect copy = new TransformEffect();

            copy.horizontalSkew = horizontalSkew;
            copy.verticalSkew = verticalSkew;
            copy.horizontalRatio = horizontalRatio;
            copy.verticalRatio = verticalRatio;

            if (horizontalShift != null)
            {
                copy.horizontalShift = horizontalShift.Clone();
            }

            if (verticalShift != null)
            {
                copy.verticalShift = verticalShift.Clone();
            }

            return copy;
        }

        /// <summary>
        /// For example, sx 100000, kx 0 and no shifts give &lt;a:xfrm sx="100000" kx="0"/&gt;. With
        /// every field unset the result is &lt;a:xfrm/&gt;.
        /// </summary>
        public override string ToString()
        {
            string attributes = "";

            if (horizontalRatio > -1)
            {
                attributes += " sx=\"" + horizontalRatio.ToString() + "\"";
            }

            if (verticalRatio > -1)
            {
                attributes += " sy=\"" + verticalRatio.ToString() + "\"";
            }

            if (horizontalSkew > Int32.MinValue)
            {
                attributes += " kx=\"" + horizontalSkew.ToString() + "\"";
            }

            if (verticalSkew > Int32.MinValue)
            {
                attributes += " ky=\"" + verticalSkew.ToString() + "\"";
            }

            if (horizontalShift != null)
            {
                attributes += " tx=\"" + horizontalShift.ToEnglishMetricUnit().ToString() + "\"";
            }

            if (verticalShift != null)
            {
                attributes += " ty=\"" + verticalShift.ToEnglishMetricUnit().ToString() + "\"";
            }

            return "<a:xfrm" + attributes + "/>";
        }

        public int HorizontalSkew { get => horizontalSkew; set => horizontalSkew = value; }
        public int VerticalSkew { get => verticalSkew; set => verticalSkew = value; }
        public int HorizontalRatio { get => horizontalRatio; set => horizontalRatio = value; }
        public int VerticalRatio { get => verticalRatio; set => verticalRatio = value; }
        public Unit HorizontalShift { get => horizontalShift; set => horizontalShift = value; }
        public Unit VerticalShift { get => verticalShift; set => verticalShift = value; }
    }
}
