/*
 * Models a 3-D bar chart: it reads a bar3DChart element from an OpenXmlReader into fields, lets
 * callers change them through properties, and writes them back as XML. Parse accepts children in
 * any order and hands data labels and each series to their own reading constructors. ToString then
 * emits the children in one fixed order. Numeric fields use -1 and enum fields None to mean not
 * set, and such fields are left out of the output. Clone builds a new chart with cloned labels and
 * series, and GetClone exposes it through the Chart base type.
 */
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Charts
{
    public class Bar3DChart : Chart
    {
        /// <summary>
        /// Up to three axis ids; -1 marks an empty slot, which Parse fills in order and ToString
        /// skips.
        /// </summary>
        private long firstAxisid = -1;
        private long secondAxisid = -1;
        private long thirdAxisid = -1;
        /// <summary>
        /// None means the direction was not read or set, and suppresses the barDir element;
        /// grouping and shapeType use None the same way.
        /// </summary>
        private BarDirection direction = BarDirection.None;
        private DataLabels dataLabels;
        /// <summary>
        /// -1 leaves gapDepth or gapWidth out of the XML; any value from 0 up is written as given.
        /// </summary>
        private int gapDepth = -1;
        private int gapWidth = -1;
        private BarGrouping grouping = BarGrouping.None;        
        private IList<BarChartSerie> series = new List<BarChartSerie>();
        private ShapeType shapeType = ShapeType.None;
        /// <summary>
        /// Defaults to false, and ToString always writes varyColors, so a chart read without the
        /// element is written back with val 0.
        /// </summary>
        private bool varyColors;

        public Bar3DChart()
        {        
        }

        internal Bar3DChart(OpenXmlReader reader)
        {
            Parse(reader);
        }
        
        /// <summary>
        /// Walks the reader node by node until the end of bar3DChart. Each recognised child in the
        /// chart namespace updates one field, and an absent or empty val attribute leaves that
        /// field at its default.
        /// </summary>
        private void Parse(OpenXmlReader reader)
        { 
            while(true)
            {                
                if(reader.Reader.LocalName == "axId" && reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.Reader.IsStartElement())
                {
                    string val = reader.Reader.GetAttribute("val");

                    if(val != null && val.Length > 0)
                    {
                        // Each axId fills the first slot still at -1. For example, ids 10 and 20
                        // read in that order become first 10 and second 20, with third left at -1.
                        // A fourth axId finds no free slot and is dropped.
                        if(firstAxisid == -1)
                        {
                            // int.Parse reads the text as Int32, so an id outside that range
                            // throws OverflowException and non-numeric text throws
                            // FormatException.
                            firstAxisid = int.Parse(val);
                        }
                        else if(secondAxisid == -1)
                        {
                            secondAxisid = int.Parse(val);
                        }
                        else if(thirdAxisid == -1)
                        {
                            thirdAxisid = int.Parse(val);
                        }
                    }
                }
                else if(reader.Reader.LocalName == "barDir" && reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.Reader.IsStartElement())
                {
                    string val = reader.Reader.GetAttribute("val");

                    if(val != null && val.Length > 0)
                    {
                        direction = EnumParser.ParseBarDirection(val);
                    }
                }
                else if(reader.Reader.LocalName == "dLbls" && reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.Reader.IsStartElement())
                {
                    dataLabels = new DataLabels(reader);
                }
                else if(reader.Reader.LocalName == "gapDepth" && reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.Reader.IsStartElement())
                {
                    string val = reader.Reader.GetAttribute("val");

                    if(val != null && val.Length > 0)
                    {
                        gapDepth = int.Parse(val);
                    }
                }
                else if(reader.Reader.LocalName == "gapWidth" && reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.Reader.IsStartElement())
                {
                    string val = reader.Reader.GetAttribute("val");

                    if(val != null && val.Length > 0)
                    {
                        gapWidth = int.Parse(val);
                    }
                }
                else if(reader.Reader.LocalName == "grouping" && reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.Reader.IsStartElement())
                {
                    string val = reader.Reader.GetAttribute("val");

                    if(val != null && val.Length > 0)
                    {
                        grouping = EnumParser.ParseBarGrouping(val);
                    }
                }
                else if(reader.Reader.LocalName == "ser" && reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.Reader.IsStartElement())
                {
                    // Series are appended in document order, and ToString writes them in that same
                    // order.
                    BarChartSerie serie = new BarChartSerie(reader);
                    series.Add(serie);
                }
                else if(reader.Reader.LocalName == "shape" && reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.Reader.IsStartElement())
                {
                    string val = reader.Reader.GetAttribute("val");

                    if(val != null && val.Length > 0)
                    {
                        shapeType = EnumParser.ParseShapeType(val);
                    }
                }
                else if(reader.Reader.LocalName == "varyColors" && reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.Reader.IsStartElement())
                {
                    string val = reader.Reader.GetAttribute("val");

                    if(val != null && val.Length > 0)
                    {
                        varyColors = EnumParser.ParseBoolean(val);
                    }
                }

                // The end test runs after the child checks on the same node, and a self-closing
                // bar3DChart ends the loop at once.
                if(reader.Reader.LocalName == "bar3DChart" && reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && (reader.Reader.NodeType == XmlNodeType.EndElement || reader.Reader.IsEmptyElement))
                {
                    break;
                }
                
                reader.Reader.Read();
            }
        }
        
        /// <summary>
        /// Copies value fields directly and clones dataLabels only when present. It builds a new
        /// series list from each series' Clone, so adding to or removing from the copy's list
        /// leaves this chart's list untouched.
        /// </summary>
        public Bar3DChart Clone()
        {
            Bar3DChart chart = new Bar3DChart();

            chart.firstAxisid = firstAxisid;
            chart.secondAxisid = secondAxisid;
            chart.thirdAxisid = thirdAxisid;
            chart.direction = direction;
                
            if(dataLabels != null)
            {
                chart.dataLabels = dataLabels.Clone();
            }

            chart.gapDepth = gapDepth;
            chart.gapWidth = gapWidth;
            chart.grouping = grouping;
                
            foreach(BarChartSerie item in series)
            {
                chart.series.Add(item.Clone());
            }

            chart.shapeType = shapeType;
            chart.varyColors = varyColors;

            return chart;
        }
        
        /// <summary>
        /// Lets code holding a Chart reference copy it without knowing the concrete type.
        /// </summary>
        internal override Chart GetClone()
        {
            return Clone();
        }

        /// <summary>
        /// Output order is barDir, grouping, varyColors, series, dLbls, gapWidth, gapDepth, shape
        /// and the axis ids, whatever order Parse met them in. For example, a chart read with axId
        /// before barDir is written with barDir first.
        /// </summary>
        public override string ToString()
        {
            string text = "<c:bar3DChart>";

            if (direction != BarDirection.None)
            {
                text = text + "<c:barDir val=\"" + EnumParser.ToString(direction) + "\"/>";
            }

            if (grouping != BarGrouping.None)
            {
                text = text + "<c:grouping val=\"" + EnumParser.ToString(grouping) + "\"/>";
            }

            // varyColors is written as 1 or 0 in every case, unlike the optional fields around it.
            if (varyColors)
            {
                text = text + "<c:varyColors val=\"1\"/>";
            }
            else
            {
                text = text + "<c:varyColors val=\"0\"/>";
            }

            for (int i = 0; i < series.Count; i++)
            {
                text = text + series[i].ToString();
            }

            if(dataLabels != null)
            {
                text = text + dataLabels.ToString();
            }

            if (gapWidth > -1)
            {
                text = text + "<c:gapWidth val=\"" + gapWidth.ToString() + "\"/>";
            }

            if (gapDepth > -1)
            {
                text = text + "<c:gapDepth val=\"" + gapDepth.ToString() + "\"/>";
            }

            if (shapeType != ShapeType.None)
            {
                text = text + "<c:shape val=\"" + EnumParser.ToString(shapeType) + "\"/>";
            }

            // Each axis id is written only when above -1, so a chart with two ids emits two axId
            // elements.
            if (firstAxisid > -1)
            {
                text = text + "<c:axId val=\"" + firstAxisid.ToString() + "\"/>";
            }

            if (secondAxisid > -1)
            {
                text = text + "<c:axId val=\"" + secondAxisid.ToString() + "\"/>";
            }

            if (thirdAxisid > -1)
            {
                text = text + "<c:axId val=\"" + thirdAxisid.ToString() + "\"/>";
            }

            text = text + "</c:bar3DChart>";

            return text;
        }    

        /// <summary>
        /// Setting an axis id to -1 or lower removes it from the output; nothing else checks the
        /// value.
        /// </summary>
        public long FirstAxisID
        {
            get
            {
                return firstAxisid;
            }
            set
            {
                firstAxisid = value;
            }
        }

        public long SecondAxisID
        {
            get
            {
                return secondAxisid;
            }
            set
            {
                secondAxisid = value;
            }
        }

        public long ThirdAxisID
        {
            get
            {
                return thirdAxisid;
            }
            set
            {
                thirdAxisid = value;
            }
        }

        public BarDirection Direction
        {
            get
            {
                return direction;
            }
            set
            {
                direction = value;
            }
        }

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

        public int GapDepth
        {
            get
            {
                return gapDepth;
            }
            set
            {
                gapDepth = value;
            }
        }

        public int GapWidth
        {
            get
            {
                return gapWidth;
            }
            set
            {
                gapWidth = value;
            }
        }

        public BarGrouping Grouping
        {
            get
            {
                return grouping;
            }
            set
            {
                grouping = value;
            }
        }

        /// <summary>
        /// Getter-only, but the returned list is the live one, so callers add or remove series
        /// through it.
        /// </summary>
        public IList<BarChartSerie> Series
        {
            get
            {
                return series;
            }
        }

        public ShapeType ShapeType
        {
            get
            {
                return shapeType;
            }
            set
            {
                shapeType = value;
            }
        }

        public bool VaryColors
        {
            get
            {
                return varyColors;
            }
            set
            {
                varyColors = value;
            }
        }
    }
}
