using System.Collections.Generic;
using System.Text;
using Independentsoft.Office.Drawing;

namespace Independentsoft.Office.Charts
{
    /// <summary>
    /// Represents a chart that displays data in concentric and co-centric rings. The ring chart data point values must be positive.
    /// </summary>
    public class DoughnutChart : Chart
    {
        /// <summary>
        /// A null dataLabels writes no dLbls element, and Clone leaves the copy's dataLabels null
        /// as well.
        /// </summary>
        private DataLabels dataLabels = null;
        /// <summary>
        /// -1 means no axis ID has been read yet. Parse uses it to tell the first axId element from
        /// the second.
        /// </summary>
        private long firstAxisID = -1;
        /// <summary>
        /// -1 means no angle was given. ToString writes only values from 0 to 360, so -1 or any
        /// out-of-range value is left out of the output.
        /// </summary>
        private int firstSliceAngle = -1;
        /// <summary>
        /// -1 means no hole size was given. ToString writes only values from 10 to 90.
        /// </summary>
        private int holeSize = -1;
        private ExtensionList extensionList = null;
        /// <summary>
        /// barDir and grouping are read and cloned but ToString never writes them, so they do not
        /// survive a round trip.
        /// </summary>
        private BarDirection barDirection = BarDirection.None;
        private BarGrouping barGrouping = BarGrouping.None;
        /// <summary>
        /// Every ser child is parsed as a BarChartSerie, and the list keeps the order in which the
        /// series appear in the markup.
        /// </summary>
        private IList<BarChartSerie> series = new List<BarChartSerie>();
        /// <summary>
        /// Null means the varyColors element was absent, and in that case ToString writes nothing
        /// for it.
        /// </summary>
        private bool? varyColors = null;
        private long secondAxisID = -1;

        /// <summary>
        /// Creates a new doughnut chart instance.
        /// </summary>
        public DoughnutChart()
        {
        }

        internal DoughnutChart( InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// The reader is positioned on the doughnutChart start tag. The loop runs until it reaches
        /// that element's end tag, or stops at once if the element is empty. Child readers are
        /// expected to leave the reader on their own end tag, so the Read at the bottom of the loop
        /// moves past it.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            string elementName = "doughnutChart";
            
            while(!(reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == Namespace.C && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement)))
            {                
                if (reader.XmlReader.LocalName == "barDir" && reader.XmlReader.NamespaceURI == Namespace.C && reader.XmlReader.IsStartElement())
                {   
                    string attributeValue = reader.XmlReader.GetAttribute("val");
                    
                    if (attributeValue != null && attributeValue.Length > 0)
                    {
                        barDirection = ChartsEnumUtil.ParseBarDirection(attributeValue);
                    }
                }
                else if (reader.XmlReader.LocalName == "grouping" && reader.XmlReader.NamespaceURI == Namespace.C && reader.XmlReader.IsStartElement())
                {
                    string attributeValue = reader.XmlReader.GetAttribute("val");
                   
                    if (attributeValue != null && attributeValue.Length > 0)
                    {
                        barGrouping = ChartsEnumUtil.ParseBarGrouping(attributeValue);
                    }
                }
                else if (reader.XmlReader.LocalName == "ser" && reader.XmlReader.NamespaceURI == Namespace.C && reader.XmlReader.IsStartElement())
                {   
                    BarChartSerie barSerie = new BarChartSerie(reader);
                    series.Add(barSerie);
                }
                else if (reader.XmlReader.LocalName == "dLbls" && reader.XmlReader.NamespaceURI == Namespace.C && reader.XmlReader.IsStartElement())
                {                    
                    dataLabels = new DataLabels(reader);
                }
                else if (reader.XmlReader.LocalName == "axId" && reader.XmlReader.NamespaceURI == Namespace.C && reader.XmlReader.IsStartElement())
                {
                    string attributeValue = reader.XmlReader.GetAttribute("val");

                    if (attributeValue != null && attributeValue.Length > 0)
                    {
                        // The first axId with a value goes to firstAxisID and every later one goes
                        // to secondAxisID. With three axId elements, the third overwrites the
                        // second. If an axId actually holds -1, the next axId is treated as the
                        // first again.
                        if (firstAxisID == -1)
                        {
                            // long.Parse uses the current culture and throws on text that is not a
                            // number.
                            firstAxisID = long.Parse(attributeValue);
                        }
                        else
                        {
                            secondAxisID = long.Parse(attributeValue);
                        }
                    }                    
                }
                else if (reader.XmlReader.LocalName == "varyColors" && reader.XmlReader.NamespaceURI == Namespace.C && reader.XmlReader.IsStartElement())
                {
                    string attributeValue = reader.XmlReader.GetAttribute("val");

                    // A varyColors element that has no val counts as true, not as absent.
                    varyColors = (attributeValue != null && attributeValue.Length > 0) ? ChartsEnumUtil.ParseBoolean(attributeValue) : true;
                }
                else if (reader.XmlReader.LocalName == "firstSliceAng" && reader.XmlReader.NamespaceURI == Namespace.C && reader.XmlReader.IsStartElement())
                {
                    string attributeValue = reader.XmlReader.GetAttribute("val");
                    
                    if (attributeValue != null && attributeValue.Length > 0)
                    {
                        // int.Parse throws on text that is not a number. Out-of-range values are
                        // still stored here and are only filtered out later in ToString.
                        firstSliceAngle = int.Parse(attributeValue);
                    }
                }
                else if (reader.XmlReader.LocalName == "holeSize" && reader.XmlReader.NamespaceURI == Namespace.C && reader.XmlReader.IsStartElement())
                {
                    string attributeValue = reader.XmlReader.GetAttribute("val");
                    
                    if (attributeValue != null && attributeValue.Length > 0)
                    {
                        holeSize = int.Parse(attributeValue);
                    }
                }
                else if (reader.XmlReader.LocalName == "extLst" && reader.XmlReader.NamespaceURI == Namespace.C && reader.XmlReader.IsStartElement())
                {
                    extensionList = new ExtensionList(reader);
                }
                
                // This advances the reader for every node, including ones that are not recognized,
                // so unknown children are skipped and dropped.
                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Clones the chart.
        /// </summary>
        /// <returns>A new doughnut chart instance.</returns>
        public new DoughnutChart Clone()
        {   
            DoughnutChart copy = new DoughnutChart();
           
            copy.barDirection = barDirection;            
            copy.barGrouping = barGrouping;

            if (dataLabels != null)
            {
                copy.dataLabels = dataLabels.Clone();
            }

            copy.firstAxisID = firstAxisID;
            copy.secondAxisID = secondAxisID;
            
            foreach (BarChartSerie barSerie in series)
            {
                copy.series.Add(barSerie.Clone());
            }

            copy.varyColors = varyColors;
            copy.firstSliceAngle = firstSliceAngle;
            copy.holeSize = holeSize;
                     
            if(extensionList != null)
            {
                copy.extensionList = extensionList.Clone();
            }
            
            return copy;
        }

        /// <summary>
        /// This override lets code that holds a Chart reference clone it without knowing the
        /// concrete chart type.
        /// </summary>
        internal override Chart CloneChart()
        {
            return Clone();
        }

        /// <summary>
        /// Elements are written in a fixed order: varyColors, ser, dLbls, firstSliceAng, holeSize,
        /// extLst. The axis IDs are not written.
        /// </summary>
        public override string ToString()
        {
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.Append("<c:doughnutChart>");
            
            if (varyColors.HasValue)
            {
                stringBuilder.Append(varyColors.Value ? "<c:varyColors val=\"1\" />" : "<c:varyColors val=\"0\" />");
            }
        
            for (int i = 0; i < series.Count; i++)
            {
                // Each series writes its own markup.
                stringBuilder.Append(series[i].ToString());
            }

            if (dataLabels != null)
            {
                stringBuilder.Append(dataLabels.ToString());
            }

            // Examples: 0 and 360 are written; -1 and 361 are not.
            if (firstSliceAngle > -1 && firstSliceAngle < 361)
            {
                stringBuilder.Append("<c:firstSliceAng val=\"" + firstSliceAngle.ToString() + "\"/>");
            }

            // Examples: 10 and 90 are written; 9, 91 and the -1 default are not.
            if (holeSize > 9 && holeSize < 91)
            {
                stringBuilder.Append("<c:holeSize val=\"" + holeSize.ToString() + "\"/>");
            }

            if (extensionList != null)
            {
                stringBuilder.Append(extensionList.ToXml("c:extLst"));
            }

            stringBuilder.Append("</c:doughnutChart>");

            return stringBuilder.ToString();
        }

        /// <summary>
        /// Gets or sets the list of chart extensions.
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
        /// Gets or sets the plot data in the bar charts direction.
        /// </summary>
        public BarDirection BarDirection
        {
            get
            {
                return barDirection;
            }

            set
            {
                barDirection = value;
            }
        }

        /// <summary>
        /// Gets or sets the grouping of series plotted in a bar chart.
        /// </summary>
        public BarGrouping BarGrouping
        {
            get
            {
                return barGrouping;
            }

            set
            {
                barGrouping = value;
            }
        }

        /// <summary>
        /// Gets or sets data labels for the chart. The setting of this for a particular data label can be overridden by labels defined at the series or data point level.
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
        /// Gets the list of bar chart series.
        /// </summary>
        public IList<BarChartSerie> BarChartSeries
        {
            get
            {
                return series;
            }
        }

        /// <summary>
        /// The first axis ID for the data series. If specified, the output ID must match the ID on one of the axis elements elsewhere in the chart.
        /// </summary>
        public long FirstAxisID
        {
            get
            {
                return firstAxisID;
            }
            set
            {
                firstAxisID = value;
            }
        }

        /// <summary>
        /// The second axis ID for the data series. If specified, the output ID must match the ID on one of the axis elements elsewhere in the chart.
        /// </summary>
        public long SecondAxisID
        {
            get
            {
                return secondAxisID;
            }
            set
            {
                secondAxisID = value;
            }
        }

        /// <summary>
        /// Gets or sets the data series colors.
        /// </summary>
        public bool VaryColors
        {
            get
            {
                // Reads false when the element was absent, so this getter cannot tell "absent"
                // from "false". Setting the property always makes ToString emit the element.
                return varyColors.HasValue ? varyColors.Value : false;
            }
            set
            {
                varyColors = value;
            }
        }

        /// <summary>
        /// Gets or sets the angle of the initial slice of the pie. This angle is measured in degrees where 0 degrees is the horizontal location and subsequent pie slices appear clockwise from that origin.
        /// </summary>
        public int FirstSliceAngle
        {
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
        /// Gets or sets the size of the hole in the middle of the doughnut as a percentage of the plot area.
        /// </summary>
        public int HoleSize
        {
            get
            {
                return holeSize;
            }

            set
            {
                holeSize = value;
            }
        }
    }
}
