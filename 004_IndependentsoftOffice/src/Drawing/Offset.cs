/*
 * Holds the x and y position of an off element as Unit values. They can be supplied as Units, as
 * longs tagged as English metric units, or parsed from the reader's current element. Clone gives
 * the copy its own Units, and ToString writes each present coordinate through ToEnglishMetricUnit.
 */
using System.Xml;

namespace Independentsoft.Office.Drawing
{
	public class Offset
	{
        private Unit x;
        private Unit y;

		public Offset()
		{
		}

		/// <summary>
		/// Stores the given Unit references as they are; null is allowed and leaves that coordinate
		/// out of the output.
		/// </summary>
		public Offset(Unit x, Unit y)
		{
            this.x = x;
            this.y = y;
		}

        /// <summary>
        /// The long values are wrapped as Units of type EnglishMetricUnit.
        /// </summary>
        public Offset(long x, long y)
        {
            this.x = new Unit(x, UnitType.EnglishMetricUnit);
            this.y = new Unit(y, UnitType.EnglishMetricUnit);
        }

        internal Offset(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string elementName1 = "off";

            string xAttribute = reader.XmlReader.GetAttribute("x");
            string yAttribute = reader.XmlReader.GetAttribute("y");

            // A missing or empty coordinate stays null and is later omitted, not written as zero.
            if (xAttribute != null && xAttribute.Length > 0)
            {
                this.x = new Unit(xAttribute);
            }

            if (yAttribute != null && yAttribute.Length > 0)
            {
                this.y = new Unit(yAttribute);
            }

            // Skips to the closing or self-closing off tag in the DrawingML namespace.
            while (true)
            {
                if (reader.XmlReader.LocalName == elementName1 && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        public Offset Clone()
        {
            Offset offset = new Offset();

            // Each coordinate is cloned separately, so an offset with only x set produces a copy
            // with y still null.
            if (x != null)
            {
                offset.x = this.x.Clone();
            }

            if (y != null)
            {
                offset.y = this.y.Clone();
            }

            return offset;
        }

        public override string ToString()
        {
            string attributes = "";

            if (x != null)
            {
                // Reads through the X and Y properties, which return the same fields checked just
                // above.
                attributes += " x=\"" + this.X.ToEnglishMetricUnit().ToString() + "\"";
            }

            if (y != null)
            {
                attributes += " y=\"" + this.Y.ToEnglishMetricUnit().ToString() + "\"";
            }

            // Example: x set and y null gives <a:off x="…"/> with only the x attribute. With
            // neither set the result is <a:off/>.
            return "<a:off" + attributes + "/>";
        }

        public Unit X
        {
            get
            {
                return x;
            }
            set
            {
                x = value;
            }
        }

        public Unit Y
        {
            get
            {
                return y;
            }
            set
            {
                y = value;
            }
        }
	}
}
