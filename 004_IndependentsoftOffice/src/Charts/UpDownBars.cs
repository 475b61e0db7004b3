/*
 * Holds the up and down bars of a chart, read from and written back as a c:upDownBars element. The
 * internal constructor runs Parse, which fills the gap width and the two ChartShapeProperties from
 * the nested elements. ToString writes gapWidth first, then upBars, then downBars, each only when
 * it carries data. Both shape property objects are created with the instance and exposed only
 * through getters, so callers edit them in place.
 */
using System.Xml;
using System.Xml.Serialization;

namespace Independentsoft.Office.Charts
{
    public class UpDownBars
    {
        private ChartShapeProperties downBars = new ChartShapeProperties();
        /// <summary>
        /// -1 means unset. ToString writes the gap width for any value of 0 or more, so 0 is
        /// written but -1 is not.
        /// </summary>
        private int gapWidth = -1;
        private ChartShapeProperties upBars = new ChartShapeProperties();

        public UpDownBars()
        {

        }

        internal UpDownBars(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Both shape property objects are cloned, so the copy never shares them with this
        /// instance.
        /// </summary>
        public UpDownBars Clone()
        {
            return new UpDownBars
            {
                downBars = downBars.Clone(),
                gapWidth = gapWidth,
                upBars = upBars.Clone()
            };
        }

        /// <summary>
        /// Reads forward until the closing or empty upDownBars element. For downBars and upBars, an
        /// inner loop takes over until that child's own closing or empty tag, and any spPr met
        /// along the way replaces the matching shape properties. The outer loop then reads past
        /// that tag.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            string endElement = "upDownBars";

            while (true)
            {
                if (reader.XmlReader.LocalName == "downBars" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    while (true)
                    {
                        if (reader.XmlReader.LocalName == "spPr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                        {
                            downBars = new ChartShapeProperties(reader);
                        }

                        if (reader.XmlReader.LocalName == "downBars" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                        {
                            break;
                        }
                        reader.XmlReader.Read();
                    }
                }
                else if (reader.XmlReader.LocalName == "gapWidth" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    string s = reader.XmlReader.GetAttribute("val");

                    // A missing or empty val keeps the -1 default.
                    if (s != null && s.Length > 0)
                    {
                        gapWidth = int.Parse(s);
                    }
                }
                else if (reader.XmlReader.LocalName == "upBars" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    while (true)
                    {
                        if (reader.XmlReader.LocalName == "spPr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                        {
                            upBars = new ChartShapeProperties(reader);
                        }

                        if (reader.XmlReader.LocalName == "upBars" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                        {
                            break;
                        }
                        reader.XmlReader.Read();
                    }
                }

                if (reader.XmlReader.LocalName == endElement && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }
                reader.XmlReader.Read();
            }
        }

        public override string ToString()
        {
            string tmp = "<c:upDownBars>";

            if (gapWidth > -1)
            {
                tmp += "<c:gapWidth val=\"" + gapWidth.ToString() + "\" />";
            }

            string upBarsString = upBars.ToString();
            // An empty shape properties string means no styling was set. In that case the wrapper
            // element is left out entirely rather than written empty; the same rule applies to
            // downBars below.
            if (!ChartShapeProperties.IsEmpty(upBarsString))
            {
                tmp += "<c:upBars>";
                tmp += upBarsString;
                tmp += "</c:upBars>";
            }

            string downBarsString = downBars.ToString();

            if (!ChartShapeProperties.IsEmpty(downBarsString))
            {
                tmp += "<c:downBars>";
                tmp += downBarsString;
                tmp += "</c:downBars>";
            }

            tmp += "</c:upDownBars>";

            return tmp;
        }

        /// <summary>
        /// Read-only: the returned object is the one ToString writes, so changes made through it
        /// are saved.
        /// </summary>
        public ChartShapeProperties DownBars
        {
            get { return downBars; }
        }

        public int GapWidth
        {
            get { return gapWidth; }

            set { gapWidth = value; }
        }

        public ChartShapeProperties UpBars
        {
            get { return upBars; }
        }
    }
}
