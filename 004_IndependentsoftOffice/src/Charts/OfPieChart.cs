/*
 * Models the chart stored in a c:ofPieChart element: series, data labels, split settings, custom
 * split points, gap width, second pie size, series lines and extensions. Parse walks the children
 * in one loop, reading simple values from val attributes and handing structured children to their
 * own classes, which consume their subtrees. Unset scalars are held as markers (-1,
 * Double.MinValue, the None enum members, a null varyColors) and skipped by ToString, which writes
 * children in a fixed order. Clone deep-copies lists and nested objects, and CloneChart exposes it
 * through the Chart base.
 */
using System;
using System.Collections.Generic;
using Independentsoft.Office.Drawing;
using System.Xml;

namespace Independentsoft.Office.Charts
{
    public class OfPieChart : Chart
    {
        private DataLabels dataLabels;
        private SeriesLines seriesLines;
        private bool? varyColors;
        private ExtensionList extensionList;
        /// <summary>
        /// Created here and exposed only through a getter, so it is never null; an empty list means
        /// no custSplit element is written.
        /// </summary>
        private IList<SecondPiePoint> customSplit = new List<SecondPiePoint>();
        /// <summary>
        /// -1 marks gapWidth unset; a parsed 0 is kept and written as val="0".
        /// </summary>
        private int gapWidth = -1;
        /// <summary>
        /// None means no type was read; it is the only value for which ToString writes the element
        /// without a val attribute.
        /// </summary>
        private OfPieType type = OfPieType.None;
        private int secondPieSize = -1;
        private IList<PieChartSerie> series = new List<PieChartSerie>();
        /// <summary>
        /// Double.MinValue marks the position as unset; any parsed value, including negative ones,
        /// is greater and so is written.
        /// </summary>
        private double splitPosition = Double.MinValue;
        private SplitType splitType = SplitType.None;

        public OfPieChart()
        {
        }

        internal OfPieChart(InternalXmlReader reader)
        {
            this.Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string parentNode = "ofPieChart";

            while (true)
            {
                if (reader.XmlReader.LocalName == "custSplit" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    // Inner loop collects secondPiePt children until the custSplit end tag; a
                    // self-closing <c:custSplit/> meets the exit test on the first pass and yields
                    // no points.
                    while (true)
                    {
                        if (reader.XmlReader.LocalName == "secondPiePt" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                        {
                            SecondPiePoint secondPiePoint = new SecondPiePoint(reader);
                            customSplit.Add(secondPiePoint);
                        }

                        if (reader.XmlReader.LocalName == "custSplit" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                        {
                            break;
                        }

                        reader.XmlReader.Read();
                    }
                }
                else if (reader.XmlReader.LocalName == "dLbls" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    dataLabels = new DataLabels(reader);
                }
                else if (reader.XmlReader.LocalName == "gapWidth" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    string value = reader.XmlReader.GetAttribute("val");

                    if (value != null && value.Length > 0)
                    {
                        // Int32.Parse throws on text that is not an integer, which stops the whole
                        // parse.
                        gapWidth = Int32.Parse(value);
                    }
                }
                else if (reader.XmlReader.LocalName == "ofPieType" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    string value = reader.XmlReader.GetAttribute("val");

                    if (value != null && value.Length > 0)
                    {
                        // The text-to-enum conversion is delegated to ChartsEnumUtil; ToString
                        // uses the overload that maps back to text.
                        type = ChartsEnumUtil.ParseOfPieType(value);
                    }
                }
                else if (reader.XmlReader.LocalName == "secondPieSize" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    string value = reader.XmlReader.GetAttribute("val");

                    if (value != null && value.Length > 0)
                    {
                        secondPieSize = Int32.Parse(value);
                    }
                }
                else if (reader.XmlReader.LocalName == "ser" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    PieChartSerie pieChartSerie = new PieChartSerie(reader);
                    series.Add(pieChartSerie);
                }
                else if (reader.XmlReader.LocalName == "serLines" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    seriesLines = new SeriesLines(reader);
                }
                else if (reader.XmlReader.LocalName == "splitPos" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    string value = reader.XmlReader.GetAttribute("val");

                    if (value != null && value.Length > 0)
                    {
                        // Parsed with the invariant culture so a value such as "12.5" reads the
                        // same on every machine; ToString formats with the same culture, so the
                        // text round-trips.
                        splitPosition = Double.Parse(value, System.Globalization.CultureInfo.InvariantCulture);
                    }
                }
                else if (reader.XmlReader.LocalName == "splitType" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    string value = reader.XmlReader.GetAttribute("val");
                    
                    if (value != null && value.Length > 0)
                    {
                        // Like type, splitType stays None when the val attribute is absent or
                        // empty, so no splitType element is written back.
                        splitType = ChartsEnumUtil.ParseSplitType(value);
                    }
                }
                else if (reader.XmlReader.LocalName == "varyColors" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    string value = reader.XmlReader.GetAttribute("val");
                    // A varyColors element with no or empty val counts as true, e.g.
                    // <c:varyColors/> sets true and is later written as val="1".
                    varyColors = value != null && value.Length > 0 ? ChartsEnumUtil.ParseBoolean(value) : true;
                }
                else if (reader.XmlReader.LocalName == "extLst" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    // ExtensionList consumes the extLst subtree; on output it is written last,
                    // under the name c:extLst.
                    extensionList = new ExtensionList(reader);
                }

                // Tested after the child branches: when a child parser returns, the reader is on
                // that child's end tag, which fails this test, so Read moves past it.
                if (reader.XmlReader.LocalName == parentNode && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        public OfPieChart Clone()
        {
            OfPieChart cloned = new OfPieChart();

            foreach (SecondPiePoint secondPiePoint in customSplit)
            {
                cloned.customSplit.Add(secondPiePoint.Clone());
            }

            if (dataLabels != null)
            {
                cloned.dataLabels = dataLabels.Clone();
            }

            // These value-type fields are copied directly.
            cloned.gapWidth = gapWidth;
            cloned.type = type;
            cloned.secondPieSize = secondPieSize;

            foreach (PieChartSerie pieChartSerie in series)
            {
                cloned.series.Add(pieChartSerie.Clone());
            }

            if (seriesLines != null)
            {
                cloned.seriesLines = seriesLines.Clone();
            }

            cloned.splitPosition = splitPosition;
            cloned.splitType = splitType;
            cloned.varyColors = varyColors;

            if (extensionList != null)
            {
                cloned.extensionList = extensionList.Clone();
            }

            return cloned;
        }

        /// <summary>
        /// Lets code holding a Chart reference obtain a typed deep copy without knowing the
        /// concrete chart type.
        /// </summary>
        internal override Chart CloneChart()
        {
            return Clone();
        }

        public override string ToString()
        {
            string xml = "<c:ofPieChart>";

            // The ofPieType element is always written: with a val when a type is set, and as
            // <c:ofPieType /> with no attribute when type is None.
            if(type != OfPieType.None)
            {
                xml += "<c:ofPieType val=\"" + ChartsEnumUtil.ParseOfPieType(type) + "\" />";
            }
            else
            {
                xml += "<c:ofPieType />";
            }

            // Null varyColors writes nothing, while an explicit false is written as val="0".
            if (varyColors != null)
            {
                xml += varyColors.Value ? "<c:varyColors val=\"1\" />" : "<c:varyColors val=\"0\" />";
            }

            // Output order is fixed here and independent of the source order: type, varyColors,
            // series, labels, gap width, split settings, custom split, second pie size, series
            // lines, extensions.
            for (int i = 0; i < series.Count; i++)
            {
                xml += series[i].ToString();
            }

            if (dataLabels != null)
            {
                xml += dataLabels.ToString();
            }

            if (gapWidth > -1)
            {
                xml += "<c:gapWidth val=\"" + gapWidth.ToString() + "\" />";
            }

            if (splitType != SplitType.None)
            {
                xml += "<c:splitType val=\"" + ChartsEnumUtil.ParseSplitType(splitType) + "\" />";
            }

            // A position set to exactly Double.MinValue is indistinguishable from unset and is
            // omitted.
            if (splitPosition > Double.MinValue)
            {
                xml += "<c:splitPos val=\"" + splitPosition.ToString(System.Globalization.CultureInfo.InvariantCulture) + "\" />";
            }

            if(customSplit.Count > 0)
            {
                xml += "<c:custSplit>";

                for (int i = 0; i < customSplit.Count; i++)
                {
                    xml += customSplit[i].ToString();
                }

                xml += "</c:custSplit>";
            }

            // 0 counts as set and is written; only values of -1 or less, such as the default, are
            // omitted.
            if (secondPieSize > -1)
            {
                xml += "<c:secondPieSize val=\"" + secondPieSize.ToString() + "\" />";
            }
                      
            if (seriesLines != null)
            {
                xml += seriesLines.ToString();
            }

            if (extensionList != null)
            {
                xml += extensionList.ToXml("c:extLst");
            }

            xml += "</c:ofPieChart>";

            return xml;
        }

        public ExtensionList ExtensionList
        {
            get { return extensionList; }
            set { extensionList = value; }
        }

        /// <summary>
        /// Only a getter: split points are added to or removed from this list directly.
        /// </summary>
        public IList<SecondPiePoint> CustomSplit
        {
            get { return customSplit; }
        }

        public DataLabels DataLabels
        {
            get { return dataLabels; }
            set { dataLabels = value; }
        }

        public int GapWidth
        {
            get { return gapWidth; }
            set { gapWidth = value; }
        }

        public OfPieType Type
        {
            get { return type; }
            set { type = value; }
        }

        public int SecondPieSize
        {
            get { return secondPieSize; }
            set { secondPieSize = value; }
        }

        /// <summary>
        /// Series are edited in place; each PieChartSerie writes its own markup when ToString runs.
        /// </summary>
        public IList<PieChartSerie> Series
        {
            get { return series; }
        }

        public SeriesLines SeriesLines
        {
            get { return seriesLines; }
            set { seriesLines = value; }
        }

        public double SplitPosition
        {
            get { return splitPosition; }
            set { splitPosition = value; }
        }

        public SplitType SplitType
        {
            get { return splitType; }
            set { splitType = value; }
        }

        public bool VaryColors
        {
            // Reports false when varyColors was never set, though ToString then writes no
            // varyColors element at all.
            get { return varyColors ?? default(bool); }
            set { varyColors = value; }
        }
    }
}
