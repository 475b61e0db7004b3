namespace Independentsoft.Office.Drawing
{
    /// <summary>
    /// Represents green color transformation.
    /// </summary>
    public class Green : ColorTransform
    {
        /// <summary>
        /// int.MinValue marks "not set"; ToString then omits the val attribute.
        /// </summary>
        private int percentage = int.MinValue;

        /// <summary>
        /// Initializes a new instance of the Green class.
        /// </summary>
        public Green()
        {
        }

        internal Green(XmlPart xmlPart)
        {
            Parse(xmlPart);
        }

        private void Parse(XmlPart xmlPart)
        {
            string val = xmlPart.reader.GetAttribute("val");
            if (val != null && val.Length > 0)
            {
                // Throws FormatException or OverflowException for non-integer or out-of-range
                // text.
                percentage = int.Parse(val);
            }

            // Moves to the end of green, or stays put if it is self-closing, so the caller's
            // reader ends on this element.
            while (!(xmlPart.reader.LocalName == "green" && xmlPart.reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && (xmlPart.reader.NodeType == System.Xml.XmlNodeType.EndElement || xmlPart.reader.IsEmptyElement)))
            {
                xmlPart.reader.Read();
            }
        }

        /// <summary>
        /// Creates a new Green that is a copy of the current instance.
        /// </summary>
        /// <returns>A new Green that is a copy of this instance.</returns>
        public Green Clone()
        {
            return new Green() { percentage = percentage };
        }

        internal override ColorTransform CloneColorTransform()
        {
            return Clone();
        }

        /// <summary>
        /// Converts the value of this instance to its equivalent string representation.
        /// </summary>
        /// <returns>string representation of the value of this instance.</returns>
        public override string ToString()
        {
            string xml = "";
            // Any value above int.MinValue is written, including zero and negatives; setting Value
            // to int.MinValue drops the attribute.
            if (percentage > int.MinValue)
            {
                // In thousandths of a percent, so 50000 means 50%.
                xml += " val=\"" + percentage.ToString() + "\"";
            }

            return "<a:green" + xml + "/>";
        }

        /// <summary>
        /// Gets or sets percentage in the amount of 1/1000th of a percent.
        /// </summary>
        public int Value
        {
            get
            {
                return percentage;
            }
            set
            {
                percentage = value;
            }
        }
    }
}
