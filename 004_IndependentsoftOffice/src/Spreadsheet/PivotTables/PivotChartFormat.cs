/*
 * Models the chartFormat element, which ties a chart index and a format id to an optional
 * pivotArea. Parse reads the chart, format and series attributes from the current node, then
 * advances the shared reader to </chartFormat>, giving any pivotArea element to PivotArea. Clone
 * copies it, with its own cloned PivotArea, and ToString writes it back.
 */
using System.Xml;

namespace Independentsoft.Office.Spreadsheet.PivotTables
{
    public class PivotChartFormat
    {	
		private PivotArea pivotArea = null;
		private int chartIndex = -1;
		private int formatID = -1;
		private bool seriesFormat = false;

        public PivotChartFormat()
        {
        }
        
        /// <summary>
        /// The reader must be on the chartFormat start tag, because the attributes are read before
        /// the reader moves.
        /// </summary>
        internal PivotChartFormat(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
			string elementName = "chartFormat";

			string chartValue = reader.XmlReader.GetAttribute("chart");
			string formatValue = reader.XmlReader.GetAttribute("format");
			string seriesValue = reader.XmlReader.GetAttribute("series");

	
			if (chartValue != null && chartValue.Length > 0)
			{
				chartIndex = int.Parse(chartValue);
			}

			if (formatValue != null && formatValue.Length > 0)
			{
				formatID = int.Parse(formatValue);
			}


			if (seriesValue != null && seriesValue.Length > 0)
			{
				seriesFormat = SpreadsheetEnumUtil.ParseBoolean(seriesValue);
			}

			// An empty <chartFormat .../> breaks on the first pass; otherwise reading continues to
			// </chartFormat>, and a later pivotArea replaces an earlier one.
			while(true)
			{
				if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "pivotArea" && reader.XmlReader.NamespaceURI == Util.S)
				{
					pivotArea = new PivotArea(reader); 
				}

				if (reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == Util.S && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}

				reader.XmlReader.Read();
			}		
        }

		public PivotChartFormat Clone()
        {
			PivotChartFormat cloned = new PivotChartFormat();

			if(pivotArea != null)
			{
				cloned.pivotArea = pivotArea.Clone();
			}

			cloned.chartIndex = chartIndex;
			cloned.formatID = formatID;
			cloned.seriesFormat = seriesFormat;

			return cloned;
        }
		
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

		/// <summary>
		/// chart and format are written only when above -1, and series only when true. For example,
		/// chart 0, format 2 and series true give &lt;chartFormat chart="0" format="2"
		/// series="1"&gt;, then the pivotArea if set.
		/// </summary>
		public override string ToString()
		{     
			string xml = "";

			if (chartIndex > -1)
			{
				xml = xml + " chart=\"" + chartIndex.ToString() + "\"";
			}

			if (formatID > -1)
			{
				xml = xml + " format=\"" + formatID.ToString() + "\"";
			}

			if(seriesFormat)
			{
				xml = xml + " series=\"1\"";
			}

			string value = "<chartFormat" + xml + ">";

			if(pivotArea != null)
			{
				value = value + pivotArea.ToString();
			}
        
			value = value + "</chartFormat>";

			return value;  
		}
    }
}
