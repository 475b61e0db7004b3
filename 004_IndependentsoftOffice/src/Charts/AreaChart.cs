using System.Collections;
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Charts
{
	/// <summary>
	/// This element specifies that the parent shall be displayed as an area chart.
	/// </summary>
	public class AreaChart : Chart
	{
		/// <summary>
		/// -1 means the axis ID is unset; ToString writes only IDs that differ from -1.
		/// </summary>
		private long firstAxisID = -1;
		private long secondAxisID = -1;
		private DataLabels dataLabels;
		private DropLines dropLines;
		/// <summary>
		/// -1 means unset. This class reads and clones gapDepth but never writes it.
		/// </summary>
		private int gapDepth = -1;
		private Grouping grouping = Grouping.None;
		private IList<AreaChartSerie> series = new List<AreaChartSerie>();
		private bool? varyColors = null;
		private Independentsoft.Office.Drawing.ExtensionList extensionList;
		
		public AreaChart()
		{
		}

		internal AreaChart(InternalXmlReader reader)
		{
			Parse(reader);
		}

		/// <summary>
		/// Reads children up to the areaChart end tag, or the element itself when it is empty.
		/// Unknown children are skipped and series keep document order.
		/// </summary>
		private void Parse(InternalXmlReader reader)
		{
			string endKey = "areaChart";

			while (true)
			{
				if (reader.XmlReader.LocalName == "axId" && 
						reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && 
						reader.XmlReader.IsStartElement())
				{
					string aval = reader.XmlReader.GetAttribute("val");

					if (aval != null && aval.Length > 0)
					{
						// The first two axId values fill the slots in order and any more are
						// ignored. A value of -1 leaves its slot free for the next axId.
						if (firstAxisID == -1)
						{
							// long.Parse throws on non-numeric text or values beyond the long range.
							firstAxisID = long.Parse(aval);
						}
						else if (secondAxisID == -1)
						{
							secondAxisID = long.Parse(aval);
						}
					}
				}
				else if (reader.XmlReader.LocalName == "dLbls" &&
						reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" &&
						reader.XmlReader.IsStartElement())
				{
					dataLabels = new DataLabels(reader);
				}
				else if (reader.XmlReader.LocalName == "dropLines" &&
						reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" &&
						reader.XmlReader.IsStartElement())
				{					
					dropLines = new DropLines(reader);
				}
				else if (reader.XmlReader.LocalName == "gapDepth" &&
						reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" &&
						reader.XmlReader.IsStartElement())
				{
					string aval = reader.XmlReader.GetAttribute("val");

					if (aval != null && aval.Length > 0)
					{
						gapDepth = int.Parse(aval);
					}
				}
				else if (reader.XmlReader.LocalName == "grouping" &&
						reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" &&
						reader.XmlReader.IsStartElement())
				{
					string aval = reader.XmlReader.GetAttribute("val");

					if (aval != null && aval.Length > 0)
					{
						grouping = ChartsEnumUtil.ParseGrouping(aval);
					}
				}
				else if (reader.XmlReader.LocalName == "ser" &&
						reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" &&
						reader.XmlReader.IsStartElement())
				{
					AreaChartSerie serie = new AreaChartSerie(reader);
					series.Add(serie);
				}
				else if (reader.XmlReader.LocalName == "varyColors" &&
						reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" &&
						reader.XmlReader.IsStartElement())
				{
					string aval = reader.XmlReader.GetAttribute("val");
					// An empty varyColors element with no val is taken as true.
					varyColors = (aval != null && aval.Length > 0)? ChartsEnumUtil.ParseBoolean(aval):true;
				}
				else if (reader.XmlReader.LocalName == "extLst" &&
						reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" &&
						reader.XmlReader.IsStartElement())
				{
					this.extensionList = new Independentsoft.Office.Drawing.ExtensionList(reader);
				}

				if (reader.XmlReader.LocalName == endKey &&
						reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" &&
						(reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}
				else
				{
					reader.XmlReader.Read();
				}
			}
		}

		/// <summary>
		/// Nested objects and each series are cloned, so the copy shares no mutable state with this
		/// chart.
		/// </summary>
		public AreaChart Clone()
		{
			AreaChart areaChart = new AreaChart();
			
			areaChart.firstAxisID = firstAxisID;
			areaChart.secondAxisID = secondAxisID;

			if(dataLabels != null)
			{
				areaChart.dataLabels = dataLabels.Clone();
			}

			if (dropLines != null)
			{
				areaChart.dropLines = dropLines.Clone();
			}

			areaChart.gapDepth = gapDepth;
			areaChart.grouping = grouping;

			foreach(AreaChartSerie serie in series)
			{
				areaChart.series.Add(serie.Clone());
			}

			areaChart.varyColors = varyColors;

			if(extensionList != null)
			{
				areaChart.extensionList = extensionList.Clone();
			}

			return areaChart;
		}

		internal override Chart CloneChart()
		{
			return Clone();
		}
		
		/// <summary>
		/// Writes parts in schema order: grouping, varyColors, series, dLbls, dropLines, axId, then
		/// extLst.
		/// </summary>
		public override string ToString()
		{
			string text = "<c:areaChart>";
			
			if(grouping != Grouping.None)
			{
				text += "<c:grouping val=\"" + ChartsEnumUtil.ParseGrouping(grouping) + "\" />";
			}

			if (varyColors != null)
			{
				text += varyColors.Value ? "<c:varyColors val=\"1\" />" : "<c:varyColors val=\"0\" />";
			}

			for (int i = 0; i < series.Count; i++)
			{
				text += series[i].ToString();
			}

			if (dataLabels != null)
			{
				text += dataLabels.ToString();
			}
			
			if (dropLines != null)
			{
				text += dropLines.ToString();
			}

			if (firstAxisID != -1)
			{
				text += "<c:axId val=\"" + firstAxisID.ToString() + "\" />";
			}

			if (secondAxisID != -1)
			{
				text += "<c:axId val=\"" + secondAxisID.ToString() + "\" />";
			}

			if (extensionList != null)
			{
				text += extensionList.ToXml("c:extLst");
			}

			text += "</c:areaChart>";
			
			return text;
		}

		/// <summary>
		/// Gets or sets the extension list data.
		/// </summary>
		public Independentsoft.Office.Drawing.ExtensionList ExtensionList
		{
			get { return extensionList; }
			set { extensionList = value; }
		}

		/// <summary>
		/// Gets or sets the first axis ID.
		/// </summary>
		public long FirstAxisID
		{
			get { return firstAxisID; }
			set { firstAxisID = value; }
		}

		/// <summary>
		/// Gets or sets the second axis ID.
		/// </summary>
		public long SecondAxisID
		{
			get { return secondAxisID; }
			set { secondAxisID = value; }
		}

		/// <summary>
		/// Gets or sets the data labels which apply to all series in this chart.
		/// </summary>
		public DataLabels DataLabels
		{
			get { return dataLabels; }
			set { dataLabels = value; }
		}

		/// <summary>
		/// Gets or sets the drop lines.
		/// </summary>
		public DropLines DropLines
		{
			get { return dropLines; }
			set { dropLines = value; }
		}

		/// <summary>
		/// Gets or sets the distance between data series. This property applies only to 3-D area charts..
		/// </summary>
		public int GapDepth
		{
			get { return gapDepth; }
			set { gapDepth = value; }
		}

		/// <summary>
		/// Gets or sets the grouping.
		/// </summary>
		public Grouping Grouping
		{
			get { return grouping; }
			set { grouping = value; }
		}

		/// <summary>
		/// Gets the series collection.
		/// </summary>
		public IList<AreaChartSerie> Series
		{
			get
			{
				return series;
			}
		}
		
		/// <summary>
		/// Gets or sets a boolean flag which determines whether the points in a bar or area series shall be given different colors or the same color.
		/// </summary>
		public bool VaryColors
		{
			// Null, meaning never read or set, reads as false.
			get
			{
				return varyColors == null ? false : varyColors.Value;
			}
			set
			{
				varyColors = value;
			}
		}		
	}
}
