using System;
using System.Xml;

namespace Independentsoft.Office.Drawing
{
    /// <summary>
    /// Represents a relative size of the bullet.
    /// </summary>
    public class TextBulletSizePercent : TextBulletSize
    {
        /// <summary>
        /// Represents a percentual value.
        /// </summary>
        private double value;

        /// <summary>
        /// Creates a new percentual relative bullet size.
        /// </summary>
        public TextBulletSizePercent()
        {
        }

        /// <summary>
        /// Creates a new percentual relative bullet size. The size will be percentage points.
        /// </summary>
        /// <param name="value">Percentual value.</param>
        public TextBulletSizePercent(double value)
        {
            this.value = value;
        }

        internal TextBulletSizePercent(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// val is stored in thousandths of a percent. For example, "75000" becomes 75.0.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            string elementName = "buSzPct";

            string valueValue = reader.XmlReader.GetAttribute("val");

            if (valueValue != null && valueValue.Length > 0)
            {
                // A value that is not an integer makes int.Parse throw.
                int temp = int.Parse(valueValue);
                value = temp / 1000.0;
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
        public TextBulletSizePercent Clone()
        {
            TextBulletSizePercent copy = new TextBulletSizePercent();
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
            // Converts back to thousandths and truncates toward zero. For example, 75.0 becomes
            // 75000, while 12.3456 becomes 12345, losing the last digit.
            int temp = (int)(value*1000);
            return "<a:buSzPct val=\"" + temp.ToString() + "\"/>";
        }

        /// <summary>
        /// Represents a percentual value.
        /// </summary>
        public double Value
        {
            get { return value; }
            set { this.value = value; }
        }
    }
}
