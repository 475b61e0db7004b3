/*
 * Holds one format element: a chart index, a format index, a series flag and the pivot area it
 * covers, read from and written to XML. Parse takes the three attributes while the reader is on
 * the start element, then scans the children up to the matching end tag for a pivotArea. Clone
 * deep-copies the area, and ToString omits any attribute left at its default.
 */
using System.Xml;

namespace Independentsoft.Office.Spreadsheet.PivotTables
{
    public class PivotChartFormat
    {
        private PivotArea pivotArea;
        /// <summary>
        /// False by default and when the attribute is missing; only true is written, as series="1".
        /// </summary>
        private bool seriesFormat;
        /// <summary>
        /// -1 marks both indexes as absent, so zero counts as a real index and is written.
        /// </summary>
        private int chartIndex = -1;
        private int formatID   = -1;

        public PivotChartFormat()
        {

        }

        internal PivotChartFormat(XmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(XmlReader reader)
        {
            string end = "format";

            // These must be read before the loop moves the reader off the start element.
            string chartIndex = reader.XmlTextReader.GetAttribute("chart");
            string formatID = reader.XmlTextReader.GetAttribute("format");
            string seriesFormat = reader.XmlTextReader.GetAttribute("series");

            // Empty or missing values keep -1; non-numeric text makes int.Parse throw.
            if (chartIndex != null && chartIndex.Length > 0)
            {
                this.chartIndex = int.Parse(chartIndex);
            }

            if (formatID != null && formatID.Length > 0)
            {
                this.formatID = int.Parse(formatID);
            }

            if (seriesFormat != null && seriesFormat.Length > 0)
            {
                this.seriesFormat = StringEnum.ParseBoolean(seriesFormat);
            }

            do
            {
                if(reader.XmlTextReader.IsStartElement())
                {
                    // If more than one pivotArea is present, only the last one is kept.
                    if(reader.XmlTextReader.LocalName == "pivotArea" && reader.XmlTextReader.NamespaceURI == Namespace.Main)
                    {
                        pivotArea = new PivotArea(reader);
                    }
                }
                // A self-closing format element ends the loop at once and leaves pivotArea null.
                if (reader.XmlTextReader.LocalName == end && reader.XmlTextReader.NamespaceURI == Namespace.Main &&
                    (reader.XmlTextReader.NodeType == XmlNodeType.EndElement || reader.XmlTextReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlTextReader.Read();
            }
            while (true);
        }

        public PivotChartFormat Clone()
        {
            // The pivot area is cloned rather than shared; the scalar fields are copied directly.
            PivotChartFormat cloned = new PivotChartFormat();

            if (this.pivotArea != null)
            {
                cloned.pivotArea = this.pivotArea.Clone();
            }

            cloned.chartIndex = this.chartIndex;
            cloned.formatID = this.formatID;
            cloned.seriesFormat = this.seriesFormat;

            return cloned;
        }

        public override string ToString()
        {
            string retVal = "";
            
            string xml = "";

            // Example: chartIndex 0, formatID 2 and seriesFormat true give <format chart="0"
            // format="2" series="1">, then the area and </format>. With both indexes at -1 and
            // seriesFormat false, the tag has no attributes.
            if (this.chartIndex > -1)
            {
                xml += " chart=\"" + this.chartIndex + "\"";
            }

            if (this.formatID > -1)
            {
                xml += " format=\"" + this.formatID + "\"";
            }

            if (this.seriesFormat)
            {
                xml += " series=\"1\"";
            }

            retVal = "<format" + xml + ">";

            if (pivotArea != null)
            {
                retVal += pivotArea.ToString();
            }

            retVal += "</format>";


            return retVal;
        }

        /// <summary>
        /// Setting -1 removes the chart attribute from the output.
        /// </summary>
        public int ChartIndex
        {
            get
            {
                return chartIndex;
            }
            set
            {
                chartIndex = value;
            }
        }

        /// <summary>
        /// Setting -1 removes the format attribute from the output.
        /// </summary>
        public int FormatID
        {
            get
            {
                return formatID;
            }
            set
            {
                formatID = value;
            }
        }

        public bool SeriesFormat
        {
            get
            {
                return seriesFormat;
            }
            set
            {
                seriesFormat = value;
            }
        }
    }
}
