using System;
using System.Xml;

namespace Independentsoft.Office.Drawing
{
    /// <summary>
    /// Offset Element.
    /// </summary>
    public class ChildOffset
    {
        private Unit x;
        private Unit y;

        /// <summary>
        /// Specifies the offset Element.
        /// </summary>
        public ChildOffset()
        {
        }

        /// <summary>
        /// Specifies the offset Element with specified x and the y units.
        /// </summary>
        public ChildOffset(Unit x, Unit y)
        {
            this.x = x;
            this.y = y;
        }

        /// <summary>
        /// Specifies the offset Element with specified x and the y values. Uses EMU units.
        /// </summary>
        /// <param name="x">Specifies the x-coordinate, in English Metric Units (EMUs). The x-coordinate is an integer value specifying the location of the upper left corner of the bounding rectangle for the object along the x-axis.</param>
        /// <param name="y">Specifies the y-axis offset, in English Metric Units (EMUs). The y-coordinate is an integer value specifying the location of the upper left corner of the bounding rectangle for the object along the y-axis.</param>
        public ChildOffset(long x, long y)
        {
            this.x = new Unit(x, UnitType.EnglishMetricUnit);
            this.y = new Unit(y, UnitType.EnglishMetricUnit);
        }

        internal ChildOffset(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Attributes are read before the loop advances the reader. A missing or empty x or y stays
        /// null, and is then left out when writing.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            string value = reader.XmlReader.GetAttribute("x");

            if (value != null && value.Length > 0)
            {
                x = new Unit(value);
            }

            value = reader.XmlReader.GetAttribute("y");

            if (value != null && value.Length > 0)
            {
                y = new Unit(value);
            }

            // Skips any child content up to the chOff end tag. A self-closing chOff ends the loop
            // at once.
            while (true)
            {
                if (reader.XmlReader.LocalName == "chOff" &&
                    reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" 
				    && reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement)
                {
                    break;
                }
            
                if (reader.XmlReader.IsEmptyElement)
                {
                    break;
                }
			
                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Creates new copy of object.
        /// </summary>
        /// <returns>ChildOffset</returns>
        public ChildOffset Clone()
        {
            // Clones each coordinate, so the copy and the original never share a Unit instance.
            ChildOffset childOffset = new ChildOffset();

            if (x != null)
            {
                childOffset.x = x.Clone();
            }

            if (y != null)
            {
                childOffset.y = y.Clone();
            }
            return childOffset;
        }

        /// <summary>
        /// Returns string that represents the current object.
        /// </summary>
        /// <returns>String that represents the current object.</returns>
        public override string ToString()
        {
            // Units are always written as EMU, for example a Unit of 1 EMU becomes x="1". A null
            // coordinate omits its attribute.
            string str = "";

            if (x != null)
            {
                str += " x=\"" + X.ToEnglishMetricUnit().ToString() + "\"";
            }

            if (y != null)
            {
                str += " y=\"" + Y.ToEnglishMetricUnit().ToString() + "\"";
            }

            return "<a:chOff" + str + "/>";
        }

        /// <summary>
        /// Specifies the x-coordinate, in English Metric Units (EMUs). The x-coordinate is an integer value specifying the location of the upper left corner of the bounding rectangle for the object along the x-axis.
        /// </summary>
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

        /// <summary>
        /// Specifies the y-axis offset, in English Metric Units (EMUs). The y-coordinate is an integer value specifying the location of the upper left corner of the bounding rectangle for the object along the y-axis.
        /// </summary>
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
