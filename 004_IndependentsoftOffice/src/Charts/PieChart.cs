/*
 * Models the c:pieChart chart group: series, default data labels, the first slice angle, the
 * vary-colors flag and extensions. It is parsed from an XML reader and written back as markup by
 * ToString. Each ser child is parsed by PieChartSerie up to its own closing tag, so the series
 * list keeps document order. Clone builds a deep copy, and CloneChart returns it through the Chart
 * base type so callers can copy any chart polymorphically.
 */
using System.Collections.Generic;
using System.Xml;
using System.Xml.Schema;
using Independentsoft.Office.Drawing;

namespace Independentsoft.Office.Charts
{
    public class PieChart : Chart
    {
        private DataLabels dataLabels;
        /// <summary>
        /// -1 marks the angle as unset. ToString writes the angle only for values 0 through 360, so
        /// a value outside that range stays in the object but is left out of the markup.
        /// </summary>
        private int firstSliceAngle = -1;
        /// <summary>
        /// Created empty so Series never returns null. Entries are appended in document order and
        /// written back in that order.
        /// </summary>
        private IList<PieChartSerie> series = new List<PieChartSerie>();
        private bool? varyColors;
        private ExtensionList extensionList;

        public PieChart()
        {
        }

        internal PieChart(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Stops on the closing pieChart tag or on a self-closing pieChart element; any other node
        /// is passed over by the Read at the bottom.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {

            string end = "pieChart";

            while (true)
            {
                if (reader.XmlReader.LocalName == "ser" && reader.XmlReader.NamespaceURI == Namespace.Chart && reader.XmlReader.IsStartElement())
                {
                    PieChartSerie serie = new PieChartSerie(reader);
                    // PieChartSerie consumes the whole ser element and leaves the reader on its
                    // closing tag, so the next Read continues with the following sibling.
                    series.Add(serie);
                }
                else if (reader.XmlReader.LocalName == "dLbls" && reader.XmlReader.NamespaceURI == Namespace.Chart && reader.XmlReader.IsStartElement())
                {
                    dataLabels = new DataLabels(reader);
                }
                else if (reader.XmlReader.LocalName == "varyColors" && reader.XmlReader.NamespaceURI == Namespace.Chart && reader.XmlReader.IsStartElement())
                {
                    string varyColorsString = reader.XmlReader.GetAttribute("val");
                    // A missing or empty val counts as true, whereas the VaryColors getter treats
                    // a never-set value as false.
                    varyColors = varyColorsString != null && varyColorsString.Length > 0 ? ChartsEnumUtil.ParseBoolean(varyColorsString) : (bool?)true; 
                }
                else if (reader.XmlReader.LocalName == "firstSliceAng" && reader.XmlReader.NamespaceURI == Namespace.Chart && reader.XmlReader.IsStartElement())
                {
                    string angleString = reader.XmlReader.GetAttribute("val");

                    if (angleString != null && angleString.Length > 0)
                    {
                        // int.Parse is called without a culture argument. A non-numeric val throws
                        // FormatException, and the exception propagates out of the constructor.
                        firstSliceAngle = int.Parse(angleString);
                    }
                }
                else if (reader.XmlReader.LocalName == "extLst" && reader.XmlReader.NamespaceURI == Namespace.Chart && reader.XmlReader.IsStartElement())
                {
                    extensionList = new ExtensionList(reader);
                }
               
                if (reader.XmlReader.LocalName == end && reader.XmlReader.NamespaceURI == Namespace.Chart &&
                   (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Deep copy: data labels, every series and the extension list are cloned; the angle and
        /// the flag are value copies.
        /// </summary>
        public PieChart Clone()
        {
            PieChart clone = new PieChart();

            if (dataLabels != null)
            {
                clone.dataLabels = dataLabels.Clone();
            }

            clone.firstSliceAngle = firstSliceAngle;

            foreach (PieChartSerie item in series)
            {
                clone.series.Add(item.Clone());
            }

            clone.varyColors = varyColors;

            if (extensionList != null)
            {
                clone.extensionList = extensionList.Clone();
            }

            return clone;
        }

        /// <summary>
        /// Returns the concrete copy for callers that only hold a Chart reference.
        /// </summary>
        internal override Chart CloneChart()
        {
            return Clone();
        }

        public override string ToString()
        {
            // Children are written in the order varyColors, ser, dLbls, firstSliceAng, extLst.
            // Absent children are skipped.
            string str = "<c:pieChart>";

            if (varyColors != null)
            {
                str += varyColors.Value == true ? "<c:varyColors val=\"1\"/>" : "<c:varyColors val=\"0\"/>";
            }

            for (int i = 0; i < series.Count; i++)
            {
                str += series[i].ToString();
            }

            if (dataLabels != null)
            {
                str += dataLabels.ToString();
            }

            // Example: 90 gives <c:firstSliceAng val="90"/>, while 361 and the unset -1 give
            // nothing.
            if (firstSliceAngle > -1 && firstSliceAngle < 361)
            {
                str += "<c:firstSliceAng val=\"" + firstSliceAngle + "\"/>";
            }

            if(extensionList != null)
            {
                str += extensionList.ToXml("c:extLst");
            }

            str += "</c:pieChart>";

            return str;
        }

        /// <summary>
        /// Specifies future extensions to this DrawingML chart format.
        /// </summary>
        public ExtensionList ExtensionList
        {
            get
            {
                return extensionList;
            }
            set
            {
                 extensionList = value; 
            }
        }
        
        /// <summary>
        /// Specifies the default data label properties for this chart group.
        /// </summary>
        public DataLabels DataLabels
        {
            get
            {
                return dataLabels;
            }
            set
            {
                 dataLabels = value; 
            }
        }

        /// <summary>
        /// Specifies the angle of the first pie slice.
        /// </summary>
        public int FirstSliceAngle
        {
            // Returns -1 when no angle was read or set. The setter accepts any int, including
            // values that ToString will not write.
            get
            {
                return firstSliceAngle;
            }
            set
            {
                 firstSliceAngle = value; 
            }
        }

        /// <summary>
        /// Gets a collection of pie series.
        /// </summary>
        public IList<PieChartSerie> Series
        {
            get
            {
                return series;
            }
        }

        /// <summary>
        /// Specifies whether this DrawingML chart shall use varying colors for the data points.
        /// </summary>
        public bool VaryColors
        {
            get
            {
                if (varyColors == null)
                {
                    return false;
                }

                return (bool)varyColors;
            }
            set
            {
                varyColors = value;   
            }
        }
    }
}
