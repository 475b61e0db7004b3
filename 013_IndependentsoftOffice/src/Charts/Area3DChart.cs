/*
 * Reads a 3D area chart element from a DataReader into fields, deep-copies it with Clone, and
 * writes it back as c:area3DChart markup through ToString. Parsing and writing share sentinel
 * defaults: -1 for the axis ids and gap depth, and Grouping.None for grouping. ToString treats
 * these as unset and leaves them out. Data labels, drop lines and series parse themselves from the
 * same reader and serialize themselves, so this class only sequences them. The public properties
 * expose the same fields that Char fills and ToString reads.
 */
using System;
using System.Collections.Generic;

namespace Independentsoft.Office.Charts
{
    public class Area3DChart : Chart
    {
        /// <summary>
        /// Axis ids default to -1, meaning unset. Char fills them in document order, and ToString
        /// omits any that are -1 or lower.
        /// </summary>
        private long firstAxisId = -1;
        private long secondAxisId = -1;
        private long thirdAxisId = -1;
        private DataLabels dataLabels;
        private DropLines dropLines;
        /// <summary>
        /// -1 marks gap depth as absent, and ToString writes gapDepth only for values of 0 or more.
        /// </summary>
        private int gapDepth = -1;
        private Grouping grouping = Grouping.None;
        /// <summary>
        /// Series keep the order in which they were read or added, and ToString writes them in that
        /// order.
        /// </summary>
        private IList<AreaChartSerie> series = new List<AreaChartSerie>();
        private bool varyColors;

        public Area3DChart()
        {
        }

        internal Area3DChart(DataReader reader)
        {
            Char(reader);
        }

        private void Char(DataReader reader)
        {
            // Reads node by node until the closing area3DChart tag. On a self-closing area3DChart
            // it stops at once, so every field keeps its default. Each pass inspects the current
            // node and then advances with Read at the bottom.
            while (!(reader.Reader.LocalName == "area3DChart" && reader.Reader.NamespaceURI == Namespace.DrawingRoot && (reader.Reader.NodeType == System.Xml.XmlNodeType.EndElement || reader.Reader.IsEmptyElement)))
            {
                if (reader.Reader.LocalName == "axId" && reader.Reader.NamespaceURI == Namespace.DrawingRoot && reader.Reader.IsStartElement())
                {
                    string val = reader.Reader.GetAttribute("val");

                    if (val != null && val.Length > 0)
                    {
                        // The first three non-empty axId values fill the three slots in order. A
                        // fourth or later axId is read but dropped, because no slot is still -1.
                        // Example: axId 10, 20, 30 gives first=10, second=20, third=30.
                        if (firstAxisId == -1)
                        {
                            firstAxisId = Int32.Parse(val);
                        }
                        else if (secondAxisId == -1)
                        {
                            secondAxisId = Int32.Parse(val);
                        }
                        else if (thirdAxisId == -1)
                        {
                            thirdAxisId = Int32.Parse(val);
                        }
                    }
                }
                else if (reader.Reader.LocalName == "dLbls" && reader.Reader.NamespaceURI == Namespace.DrawingRoot && reader.Reader.IsStartElement())
                {
                    // A repeated dLbls replaces the earlier one, so only the last is kept; the
                    // same holds for dropLines, gapDepth, grouping and varyColors.
                    dataLabels = new DataLabels(reader);
                }
                else if (reader.Reader.LocalName == "dropLines" && reader.Reader.NamespaceURI == Namespace.DrawingRoot && reader.Reader.IsStartElement())
                {
                    dropLines = new DropLines(reader);
                }
                else if (reader.Reader.LocalName == "gapDepth" && reader.Reader.NamespaceURI == Namespace.DrawingRoot && reader.Reader.IsStartElement())
                {
                    string val = reader.Reader.GetAttribute("val");

                    if (val != null && val.Length > 0)
                    {
                        gapDepth = Int32.Parse(val);
                    }
                }
                else if (reader.Reader.LocalName == "grouping" && reader.Reader.NamespaceURI == Namespace.DrawingRoot && reader.Reader.IsStartElement())
                {
                    string val = reader.Reader.GetAttribute("val");

                    if (val != null && val.Length > 0)
                    {
                        grouping = Enums.ParseGrouping(val);
                    }
                }
                else if (reader.Reader.LocalName == "ser" && reader.Reader.NamespaceURI == Namespace.DrawingRoot && reader.Reader.IsStartElement())
                {
                    // Unlike the single-valued children, every ser element appends a new entry.
                    AreaChartSerie serie = new AreaChartSerie(reader);
                    series.Add(serie);
                }
                else if (reader.Reader.LocalName == "varyColors" && reader.Reader.NamespaceURI == Namespace.DrawingRoot && reader.Reader.IsStartElement())
                {
                    string val = reader.Reader.GetAttribute("val");

                    if (val != null && val.Length > 0)
                    {
                        varyColors = Enums.ParseBoolean(val);
                    }
                }
                reader.Reader.Read();
            }
        }

        public Area3DChart Clone()
        {
            // Value fields are copied directly, while data labels, drop lines and every series are
            // cloned. The copy therefore holds none of the original's child objects.
            Area3DChart copy = new Area3DChart();
            copy.firstAxisId = this.firstAxisId;
            copy.secondAxisId = this.secondAxisId;
            copy.thirdAxisId = this.thirdAxisId;

            if (this.dataLabels != null)
            {
                copy.dataLabels = this.dataLabels.Clone();
            }

            if (this.dropLines != null)
            {
                copy.dropLines = this.dropLines.Clone();
            }
            copy.gapDepth = this.gapDepth;
            copy.grouping = this.grouping;

            foreach (AreaChartSerie serie in this.series)
            {
                copy.series.Add(serie.Clone());
            }
            copy.varyColors = this.varyColors;

            return copy;
        }

        /// <summary>
        /// Lets code that holds a base Chart get a deep copy through this override.
        /// </summary>
        internal override Chart Clone_()
        {
            return this.Clone();
        }

        public override string ToString()
        {
            // Children are written in a fixed order regardless of the order they were read:
            // grouping, varyColors, series, dLbls, dropLines, gapDepth, then the axis ids.
            string outputString = "<c:area3DChart>";

            if (grouping != Grouping.None)
            {
                outputString += "<c:grouping val=\"" + Enums.ToString(grouping) + "\"/>";
            }

            // varyColors is written in every case, as 1 or 0, even when the source had no
            // varyColors element.
            if (varyColors)
            {
                outputString += "<c:varyColors val=\"1\"/>";
            }
            else
            {
                outputString += "<c:varyColors val=\"0\"/>";
            }

            for (int i = 0; i < series.Count; i++)
            {
                outputString += series[i].ToString();
            }

            if (dataLabels != null)
            {
                outputString += dataLabels.ToString();
            }

            if (dropLines != null)
            {
                outputString += dropLines.ToString();
            }

            if (gapDepth > -1)
            {
                outputString += "<c:gapDepth val=\"" + gapDepth.ToString() + "\"/>";
            }

            if (firstAxisId > -1)
            {
                outputString += "<c:axId val=\"" + firstAxisId.ToString() + "\"/>";
            }

            if (secondAxisId > -1)
            {
                outputString += "<c:axId val=\"" + secondAxisId.ToString() + "\"/>";
            }

            if (thirdAxisId > -1)
            {
                outputString += "<c:axId val=\"" + thirdAxisId.ToString() + "\"/>";
            }
            outputString += "</c:area3DChart>";

            return outputString;
        }

        public long FirstAxisID
        {
            get { return firstAxisId; }
            set { firstAxisId = value; }
        }

        public long SecondAxisID
        {
            get { return secondAxisId; }
            set { secondAxisId = value; }
        }

        public long ThirdAxisID
        {
            get { return thirdAxisId; }
            set { thirdAxisId = value; }
        }

        public DataLabels DataLabels
        {
            get { return dataLabels; }
            set { dataLabels = value; }
        }

        public DropLines DropLines
        {
            get { return dropLines; }
            set { dropLines = value; }
        }

        public int GapDepth
        {
            get { return gapDepth; }
            set { gapDepth = value; }
        }

        public Grouping Grouping
        {
            get { return grouping; }
            set { grouping = value; }
        }

        /// <summary>
        /// There is only a getter, so callers change series through the returned list, which is the
        /// same list that Clone and ToString iterate.
        /// </summary>
        public IList<AreaChartSerie> Series
        {
            get { return series; }
        }

        public bool VaryColors
        {
            get { return varyColors; }
            set { varyColors = value; }
        }
    }
}
