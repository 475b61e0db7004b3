using System;
using System.Xml;

namespace Independentsoft.Office.Drawing
{
    /// <summary>
    /// Represents a point size of the bullet.
    /// </summary>
    public class TextBulletSizePoint : TextBulletSize
    {
        /// <summary>
        /// Represents a point value.
        /// </summary>
        private double value;

        /// <summary>
        /// Creates a new point size bullet.
        /// </summary>
        public TextBulletSizePoint()
        {
        }

        /// <summary>
        /// Creates a new point size bullet. The size will be points.
        /// </summary>
        /// <param name="value">Point value.</param>
        public TextBulletSizePoint(double value)
        {
            this.value = value;
        }

        internal TextBulletSizePoint(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// val is stored in hundredths of a point. For example, "1400" becomes 14.0.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            string elementName = "buSzPts";

            string valueValue = reader.XmlReader.GetAttribute("val");

            if (valueValue != null && valueValue.Length > 0)
            {
                int temp = int.Parse(valueValue);
                value = temp / 100.0;
            }

            while (true)
            {
                if (reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || (reader.XmlReader.IsEmptyElement)))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Returns a copy of the size.
        /// </summary>
        /// <returns>Copy of the size.</returns>
        public TextBulletSizePoint Clone()
        {
            TextBulletSizePoint copy = new TextBulletSizePoint();
            copy.value = value;

            return copy;
        }

        internal override TextBulletSize CloneTextBulletSize()
        {
            return Clone();
        }

        /// <summary>
        /// Returns a String representation of the bullet size.
        /// </summary>
        /// <returns>The String representation of the bullet size.</returns>
        public override string ToString()
        {
            // Converts back to hundredths and truncates toward zero. For example, 10.5 becomes
            // 1050, and 10.555 becomes 1055.
            int temp = (int)(value * 100);
            return "<a:buSzPts val=\"" + temp.ToString() + "\"/>";
        }

        /// <summary>
        /// Represents a point value.
        /// </summary>
        public double Value
        {
            get { return value; }
            set { this.value = value; }
        }
    }
}
