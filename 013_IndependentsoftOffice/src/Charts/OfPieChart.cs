/*
 * Models a pie-of-pie chart group: it reads an ofPieChart element from the chart namespace through
 * a FileReader, can deep-copy itself, and writes the same data back as a c:ofPieChart markup
 * string. Parsing moves the shared reader forward node by node until the closing ofPieChart
 * element, filling two lists and several scalar fields. Scalars that were never set keep sentinel
 * values (-1, double.MinValue or None), and ToString checks those sentinels to decide which child
 * elements to leave out. Clone and the Copy override give callers a copy whose lists and child
 * objects are cloned rather than shared.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;

namespace Independentsoft.Office.Charts
{
    /// <summary>
    /// Represents pie of pie chart. 
    /// </summary>
    public class OfPieChart : Chart
    {
        private IList<SecondPiePoint> customSplit;
        private DataLabels dataLabels;
        /// <summary>
        /// -1 means no gapWidth was read or set; ToString writes the element only when the value is
        /// above -1.
        /// </summary>
        private int gapWidth = -1;
        private OfPieType type = OfPieType.None;
        /// <summary>
        /// Same -1 sentinel as gapWidth: it stays unset unless a non-empty secondPieSize val is
        /// parsed.
        /// </summary>
        private int secondPieSize = -1;
        private IList<PieChartSerie> series;
        private SeriesLines seriesLines;
        /// <summary>
        /// double.MinValue marks an unset split position, because any real value compares greater
        /// and gets written.
        /// </summary>
        private double splitPosition = double.MinValue;
        private SplitType splitType = SplitType.None;
        /// <summary>
        /// Defaults to false, but unlike the other scalars it is always written, as val="0" or
        /// val="1".
        /// </summary>
        private bool varyColors;

        /// <summary>
        /// Initializes properties.
        /// </summary>
        public OfPieChart()
        {
            customSplit = new List<SecondPiePoint>();
            series = new List<PieChartSerie>();
        }

        /// <summary>
        /// Both lists must exist before ParseAttributes runs, since parsing adds to them directly;
        /// the reader is left positioned on the end of ofPieChart.
        /// </summary>
        internal OfPieChart(FileReader reader)
        {
            customSplit = new List<SecondPiePoint>();
            series = new List<PieChartSerie>();
            ParseAttributes(reader);
        }

        /// <summary>
        /// Each pass tests the current node against the known child names, then checks for the
        /// closing ofPieChart, then reads one node. Elements with other names match no branch and
        /// are stepped over.
        /// </summary>
        private void ParseAttributes(FileReader reader)
        {
            string endElement = "ofPieChart";
            while(true)
            {
                // An empty <c:custSplit/> ends the inner loop on its first pass with no points
                // added.
                if (reader.XmlReader.LocalName == "custSplit" && reader.XmlReader.NamespaceURI == XmlNamespace.Chart && reader.XmlReader.IsStartElement())
                {
                    while (true)
                    {
                        if (reader.XmlReader.LocalName == "secondPiePt" && reader.XmlReader.NamespaceURI == XmlNamespace.Chart && reader.XmlReader.IsStartElement())
                        {
                            SecondPiePoint point = new SecondPiePoint(reader);
                            customSplit.Add(point);
                        }

                        // The break leaves the reader on the custSplit end node; the outer loop's
                        // end test and Read then move past it.
                        if (reader.XmlReader.LocalName == "custSplit" && reader.XmlReader.NamespaceURI == XmlNamespace.Chart && ((reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement)))
                        {
                            break;
                        }

                        reader.XmlReader.Read();
                    }
                }
                else if (reader.XmlReader.LocalName == "dLbls" && reader.XmlReader.NamespaceURI == XmlNamespace.Chart && reader.XmlReader.IsStartElement())
                {
                    dataLabels = new DataLabels(reader);
                }
                else if (reader.XmlReader.LocalName == "gapWidth" && reader.XmlReader.NamespaceURI == XmlNamespace.Chart && reader.XmlReader.IsStartElement())
                {
                    string val = reader.XmlReader.GetAttribute("val");

                    // A missing or empty val keeps the -1 sentinel, and a non-numeric val makes
                    // Int32.Parse throw, ending the parse.
                    if (val != null && val.Length > 0)
                    {
                        gapWidth = Int32.Parse(val);
                    }
                }
                else if (reader.XmlReader.LocalName == "ofPieType" && reader.XmlReader.NamespaceURI == XmlNamespace.Chart && reader.XmlReader.IsStartElement())
                {
                    string val = reader.XmlReader.GetAttribute("val");

                    if (val != null && val.Length > 0)
                    {
                        // A missing or empty val leaves the type as None, so ToString writes no
                        // ofPieType element.
                        type = OfPieTypeHelper.Parse(val);
                    }
                }
                else if (reader.XmlReader.LocalName == "secondPieSize" && reader.XmlReader.NamespaceURI == XmlNamespace.Chart && reader.XmlReader.IsStartElement())
                {
                    string val = reader.XmlReader.GetAttribute("val");

                    if (val != null && val.Length > 0)
                    {
                        secondPieSize = Int32.Parse(val);
                    }
                }
                else if (reader.XmlReader.LocalName == "ser" && reader.XmlReader.NamespaceURI == XmlNamespace.Chart && reader.XmlReader.IsStartElement())
                {
                    PieChartSerie serie = new PieChartSerie(reader);
                    series.Add(serie);
                }
                else if (reader.XmlReader.LocalName == "serLines" && reader.XmlReader.NamespaceURI == XmlNamespace.Chart && reader.XmlReader.IsStartElement())
                {
                    seriesLines = new SeriesLines(reader);
                }
                else if (reader.XmlReader.LocalName == "splitPos" && reader.XmlReader.NamespaceURI == XmlNamespace.Chart && reader.XmlReader.IsStartElement())
                {
                    string val = reader.XmlReader.GetAttribute("val");

                    if (val != null && val.Length > 0)
                    {
                        // The invariant culture means "2.5" parses the same whatever the thread
                        // culture is, and it matches the formatting used in ToString.
                        splitPosition = Double.Parse(val, CultureInfo.InvariantCulture);
                    }
                }
                else if (reader.XmlReader.LocalName == "splitType" && reader.XmlReader.NamespaceURI == XmlNamespace.Chart && reader.XmlReader.IsStartElement())
                {
                    string val = reader.XmlReader.GetAttribute("val");

                    if (val != null && val.Length > 0)
                    {
                        // A missing or empty val leaves splitType as None, so no splitType element
                        // is written later.
                        splitType = SplitTypeHelper.Parse(val);
                    }
                }
                else if (reader.XmlReader.LocalName == "varyColors" && reader.XmlReader.NamespaceURI == XmlNamespace.Chart && reader.XmlReader.IsStartElement())
                {
                    string val = reader.XmlReader.GetAttribute("val");

                    if (val != null && val.Length > 0)
                    {
                        // With no usable val the field keeps its false default, which ToString
                        // still writes as val="0".
                        varyColors = StaticFunctions.ParseBoolean(val);
                    }
                }

                // This check comes after the branches so that a self-closing <c:ofPieChart/> ends
                // the loop on its first pass.
                if (reader.XmlReader.LocalName == endElement && reader.XmlReader.NamespaceURI == XmlNamespace.Chart && ((reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement)))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Returns a copy of this instance.
        /// </summary>
        /// <returns>A copy of this instance.</returns>
        public OfPieChart Clone()
        {
            // The new instance starts with its own empty lists, so the loops below fill the copy
            // without touching this object's lists.
            OfPieChart copy = new OfPieChart();

            foreach(SecondPiePoint point in customSplit)
            {
                // Each point is added as its own Clone result, not the same reference, so edits to
                // the copy's points don't reach the original.
                copy.customSplit.Add(point.Clone());
            }

            if (dataLabels != null)
            {
                copy.dataLabels = dataLabels.Clone();
            }

            copy.gapWidth = gapWidth;
            copy.type = type;
            copy.secondPieSize = secondPieSize;

            foreach(PieChartSerie serie in series)
            {
                copy.series.Add(serie.Clone());
            }

            if (seriesLines != null)
            {
                copy.seriesLines = seriesLines.Clone();
            }

            copy.splitPosition = splitPosition;
            copy.splitType = splitType;
            copy.varyColors = varyColors;
            
            return copy;
        }

        /// <summary>
        /// Lets code that only knows the Chart base type get a copy; it returns the result of
        /// Clone.
        /// </summary>
        internal override Chart Copy()
        {
            return Clone();
        }

        /// <summary>
        /// Returns a string that represents this instance.
        /// </summary>
        /// <returns>A string that represents this instance.</returns>
        public override string ToString()
        {
            // The output is built by string concatenation in a fixed child order that does not
            // depend on the order the parser met the elements.
            string returnValue = "<c:ofPieChart>";

            if (type != OfPieType.None)
            {
                returnValue += "<c:ofPieType val=\"" + OfPieTypeHelper.ToString(type) + "\"/>";
            }

            if (varyColors)
            {
                returnValue += "<c:varyColors val=\"1\"/>";
            }
            else
            {
                returnValue += "<c:varyColors val=\"0\"/>";
            }

            foreach(PieChartSerie serie in series)
            {
                returnValue += serie.ToString();
            }

            if(dataLabels != null)
            {
                returnValue += dataLabels.ToString();
            }

            // A gap width of 0 is still written; only -1 and below are left out. For example,
            // GapWidth = 150 gives <c:gapWidth val="150"/>.
            if (gapWidth > -1)
            {
                returnValue += "<c:gapWidth val=\"" + gapWidth.ToString() + "\"/>";
            }

            if (splitType != SplitType.None)
            {
                returnValue += "<c:splitType val=\"" + SplitTypeHelper.ToString(splitType) + "\"/>";
            }

            // For example, SplitPosition = 2.5 gives <c:splitPos val="2.5"/>, while the unchanged
            // sentinel writes nothing.
            if (splitPosition > Double.MinValue)
            {
                returnValue += "<c:splitPos val=\"" + splitPosition.ToString(CultureInfo.InvariantCulture) + "\"/>";
            }

            // An empty list writes no custSplit element at all, so a parsed empty <c:custSplit/>
            // doesn't appear in the output.
            if (customSplit.Count > 0)
            {
                returnValue += "<c:custSplit>";

                for (int i=0; i<customSplit.Count;i++)
                {
                    returnValue += customSplit[i].ToString();
                }

                returnValue += "</c:custSplit>";
            }

            if (secondPieSize > -1)
            {
                returnValue += "<c:secondPieSize val=\"" + secondPieSize.ToString() + "\"/>";
            }

            if (seriesLines != null)
            {
                returnValue += seriesLines.ToString();
            }

            returnValue += "</c:ofPieChart>";

            return returnValue;
        }

        /// <summary>
        /// Gets a list of custom split points.
        /// </summary>
        public IList<SecondPiePoint> CustomSplit
        {
            // There is no setter; callers change the live list itself, and ToString emits whatever
            // it holds.
            get { return customSplit; }
        }

        /// <summary>
        /// Gets or sets chart data labels property.
        /// </summary>
        public DataLabels DataLabels
        {
            get { return dataLabels; }
            // Setting null removes the dLbls element from the output.
            set { dataLabels = value; }
        }

        /// <summary>
        /// Gets or sets chart pie of pie gap width.
        /// </summary>
        public int GapWidth
        {
            get { return gapWidth; }
            // Assigning -1 or any lower value suppresses the gapWidth element.
            set { gapWidth = value; }
        }

        /// <summary>
        /// Gets or sets pie of pie type.
        /// </summary>
        public OfPieType Type
        {
            get { return type; }
            // Assigning OfPieType.None suppresses the ofPieType element.
            set { type = value; }
        }

        /// <summary>
        /// Gets or sets chart pie of pie second pie size.
        /// </summary>
        public int SecondPieSize
        {
            get { return secondPieSize; }
            // Assigning -1 or any lower value suppresses the secondPieSize element.
            set { secondPieSize = value; }
        }
        
        /// <summary>
        /// Gets a list of all series in chart group.
        /// </summary>
        public IList<PieChartSerie> Series
        {
            // Read-only like CustomSplit: series are added to or removed from the returned list
            // directly.
            get { return series; }
        }

        /// <summary>
        /// Gets or sets series lines properties.
        /// </summary>
        public SeriesLines SeriesLines
        {
            get { return seriesLines; }
            // Setting null removes the serLines element from the output.
            set { seriesLines = value; }
        }

        /// <summary>
        /// Gets or sets split position of pie of pie. 
        /// </summary>
        public double SplitPosition
        {
            get { return splitPosition; }
            // Assigning double.MinValue suppresses the splitPos element.
            set { splitPosition = value; }
        }

        /// <summary>
        /// Gets or sets pie of pie split type.
        /// </summary>
        public SplitType SplitType
        {
            get { return splitType; }
            // Assigning SplitType.None suppresses the splitType element.
            set { splitType = value; }
        }

        /// <summary>
        /// Gets or sets if data points colors differs.
        /// </summary>
        public bool VaryColors
        {
            get { return varyColors; }
            // Both values are written, so false appears in the output as val="0" rather than being
            // left out.
            set { varyColors = value; }
        }
    }
}
