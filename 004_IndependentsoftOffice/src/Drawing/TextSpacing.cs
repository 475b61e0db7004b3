/*
 * Holds one spacing amount, either a percentage or a point value, read from and written to a
 * wrapper element whose name the caller supplies. Parse looks inside that wrapper for an spcPct
 * child, whose val is divided by 1000, or an spcPts child, whose val is divided by 100. ToXml
 * reverses the scaling.
 */
using System.Xml;

namespace Independentsoft.Office.Drawing
{
    public class TextSpacing
    {
        /// <summary>
        /// In percent when unit is Percent, otherwise in points.
        /// </summary>
        private double value;
        private TextSpacingUnit unit;

        public TextSpacing()
        {
        }

        public TextSpacing(double value, TextSpacingUnit unit)
        {
            this.value = value;
            this.unit = unit;
        }

        /// <summary>
        /// localName names the wrapper element; the reader must be on its start, and parsing ends
        /// at that element's end.
        /// </summary>
        internal TextSpacing(InternalXmlReader reader, string localName)
        {
            Parse(reader, localName);
        }

        private void Parse(InternalXmlReader reader, string localName)
        {
            while (true)
            {
                // If both spcPct and spcPts appear, the later one decides both the unit and the
                // value.
                if (reader.XmlReader.LocalName == "spcPct" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    unit = TextSpacingUnit.Percent;

                    string valueString = reader.XmlReader.GetAttribute("val");
                    // A missing or empty val sets the unit but leaves the value unchanged.
                    if(valueString != null && valueString.Length > 0)
                    {
                        int tempValue = int.Parse(valueString);
                        // Example: val="150000" gives 150000 / 1000 = 150 percent.
                        value = (double)tempValue/1000;
                    }
                }
                else if (reader.XmlReader.LocalName == "spcPts" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    unit = TextSpacingUnit.Point;

                    string valueString = reader.XmlReader.GetAttribute("val");
                    if (valueString != null && valueString.Length > 0)
                    {
                        int tempValue = int.Parse(valueString);
                        // Example: val="1200" gives 1200 / 100 = 12 points.
                        value = (double)tempValue / 100;
                    }
                }
                if (reader.XmlReader.LocalName == localName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }
                reader.XmlReader.Read();
            }
        }

        public TextSpacing Clone()
        {
            TextSpacing textSpacing = new TextSpacing();

            textSpacing.value = value;
            textSpacing.unit = unit;
            
            return textSpacing;
        }

        internal string ToXml(string localName)
        {
            string xmlTag = "<a:" + localName + ">";

            // Every unit other than Percent is written as spcPts.
            if (unit == TextSpacingUnit.Percent)
            {
                // The cast truncates, so any part below a thousandth of a percent is dropped; 150
                // becomes val="150000".
                int tempValue = (int)((value) * 1000);
                xmlTag += "<a:spcPct val=\"" + tempValue.ToString() + "\"/>";
            }
            else
            {
                // Points are scaled back by 100, so 12 becomes val="1200"; any part below a
                // hundredth is dropped.
                int tempValue = (int)((value) * 100);
                xmlTag += "<a:spcPts val=\"" + tempValue.ToString() + "\"/>";
            }

            xmlTag += "</a:" + localName + ">";
            return xmlTag;
        }

        /// <summary>
        /// Gets and sets the unit of measurement used for a spacing element.
        /// </summary>
        public TextSpacingUnit Unit
        {
            get
            {
                return unit;
            }
            set
            {
                unit = value;
            }
        }

        /// <summary>
        /// Gets and sets the value of spacing
        /// </summary>
        public double Value
        {
            get
            {
                return value;
            }
            set
            {
                this.value = value;
            }
        }
    }
}
