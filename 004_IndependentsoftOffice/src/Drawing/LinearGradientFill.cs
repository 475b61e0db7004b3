using System.Xml;

namespace Independentsoft.Office.Drawing
{
    /// <summary>
    /// Describes the colors and geometry of a particular path along which to apply a gradient fill
    /// </summary>
    public class LinearGradientFill
    {
        /// <summary>
        /// Null means scaled was absent, which lets ToString omit it. The public Scaled getter
        /// reports absent as false.
        /// </summary>
        private bool? scaled;

        /// <summary>
        /// -1 means no angle. Any value above -1 is written, including 0.
        /// </summary>
        private int angle = -1;

        /// <summary>
        /// Creates a new LinearGradientFill instance
        /// </summary>
        public LinearGradientFill()
        { 
        }

        internal LinearGradientFill(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string localName = "lin";

            string attrAng = reader.XmlReader.GetAttribute("ang");
            string attrScaled = reader.XmlReader.GetAttribute("scaled");

            if ((attrAng != null) && (attrAng.Length > 0))
            {
                // int.Parse throws on a non-integer ang.
                angle = int.Parse(attrAng);
            }

            if ((attrScaled != null) && (attrScaled.Length > 0))
            {
                scaled = DrawingEnumUtil.ParseBoolean(attrScaled);
            }

            // lin has no children that are read; the loop only moves to the end of the element.
            while (true)
            {
                if (reader.XmlReader.LocalName == localName && reader.XmlReader.NamespaceURI == Namespace.DrawingNamespace && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Returns a copy of this LinearGradientFill
        /// </summary>
        /// <returns>A copy of this LinearGradientFill</returns>
        public LinearGradientFill Clone()
        {
            LinearGradientFill clone = new LinearGradientFill();

            clone.angle = angle;
            clone.scaled = scaled;

            return clone;
        }

        public override string ToString()
        {
            string ang = "";
            string retval = "";

            if (angle > -1)
            {
                ang = " ang=\"" + angle + "\"";
                retval += ang;
            }

            if (scaled != null)
            {
                string value = "";

                // The boolean is written as "1" or "0", not as true or false.
                if (scaled == true)
                {
                    value = "1";
                }
                else
                {
                    value = "0";
                }

                retval += " scaled=\"" + value + "\"";
            }

            return "<a:lin" + retval + "/>";
        }

        /// <summary>
        /// Gets or sets angle of the gradient fill
        /// </summary>
        public int Angle
        {
            get
            {
                return angle;
            }
            set
            {
                angle=value;
            }
        }

        /// <summary>
        /// Gets or sets value indicating whether the gradient shall be scaled
        /// </summary>
        public bool Scaled
        {
            // Reading Scaled cannot tell an absent attribute from scaled="0". Setting it always
            // makes the attribute appear on output.
            get
            {
                return scaled.GetValueOrDefault();
            }
            set
            {
                scaled = value;
            }
        }

    }
}
