/*
 * Represents a DrawingML lin element, a linear gradient described only by two attributes, ang and
 * scaled. Parse reads them and then moves to the end of lin without keeping any child content.
 * ToString writes them back as a self-closing element, leaving out whichever one is unset.
 */
using System.Xml;

namespace Independentsoft.Office.Drawing
{
    /// <summary>
    /// DrawingML internal representation of a linear gradient.
    /// </summary>
    public class LinearGradientFill
    {
        /// <summary>
        /// -1 marks an absent angle, and any value 0 or above is written as ang, so Angle 45 gives
        /// ang="45".
        /// </summary>
        private int angle = -1;
        /// <summary>
        /// Nullable so that an absent scaled attribute can be told apart from an explicit false,
        /// and only null leaves the attribute out of ToString.
        /// </summary>
        private bool? scaled = null;

        public LinearGradientFill()
        {
        }

        internal LinearGradientFill(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string ang = reader.Reader.GetAttribute("ang");

            if (ang != null && ang.Length > 0)
            {
                angle = int.Parse(ang);
            }

            string isScaled = reader.Reader.GetAttribute("scaled");

            if (isScaled != null && isScaled.Length > 0)
            {
                scaled = Conversions.ToBoolean(isScaled);
            }

            while (!reader.Reader.EOF)
            {
                // Any child nodes are read past and ignored, and the loop only stops at the end of
                // lin or at an empty lin.
                if (reader.Reader.LocalName == "lin" && reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && (reader.Reader.NodeType == XmlNodeType.EndElement || reader.Reader.IsEmptyElement))
                {
                    break;
                }

                reader.Reader.Read();
            }
        }

        /// <summary>
        /// Copies current object (Deep Copy).
        /// </summary>
        /// <returns>New LinearGradientFill object.</returns>
        public LinearGradientFill Clone()
        {
            LinearGradientFill linearGradientFill = new LinearGradientFill();
            linearGradientFill.angle = angle;
            linearGradientFill.scaled = scaled;

            return linearGradientFill;
        }

        public override string ToString()
        {
            string attributes = "";

            if (angle > -1)
            {
                attributes = attributes + " ang=\"" + angle.ToString() + "\"";
            }

            if (scaled != null)
            {
                // Written as 1 or 0 rather than true or false.
                attributes = attributes + " scaled=\"" + (((bool)scaled) ? "1" : "0") + "\"";
            }

            return "<a:lin" + attributes + "/>";
        }

        public int Angle
        {
            get { return angle; }
            set { angle = value; }
        }

        public bool Scaled
        {
            get
            {
                // Reading gives false both when scaled was never set and when it was set to false.
                // Setting it, even to false, makes ToString emit the attribute.
                if (scaled == null)
                {
                    return false;
                }

                return (bool)scaled;
            }
            set { scaled = value; }
        }
    }
}
