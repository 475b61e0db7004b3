using System.Collections;
using System.Collections.Generic;
using System.Xml;


namespace Independentsoft.Office.Charts
{
	/// <summary>
	/// This element specifies that the parent chart shall be displayed as a 3D area chart.
	/// </summary>
	public class Area3DChart : Chart
	{
		/// <summary>
		/// -1 means the axis ID is unset, and ToString skips any axis ID equal to -1.
		/// </summary>
		private long firstAxisID = -1;
		private long secondAxisID = -1;
		private long thirdAxisID = -1;
		private DataLabels dataLabels;
		private DropLines dropLines;
		/// <summary>
		/// -1 means no gapDepth; only values of 0 or more are written.
		/// </summary>
		private int gapDepth = -1;
		private Grouping grouping = Grouping.None;
		private IList<AreaChartSerie> series = new List<AreaChartSerie>();
		/// <summary>
		/// Null keeps "not present" apart from an explicit false, so varyColors is written only
		/// when it was read or set.
		/// </summary>
		private bool? varyColors = null;
		private Independentsoft.Office.Drawing.ExtensionList extensionList;

		public Area3DChart()
		{
		}

		internal Area3DChart(InternalXmlReader reader)
		{
			Parse(reader);
		}

		/// <summary>
		/// Reads children up to the area3DChart end tag, or the element itself when it is empty.
		/// Series are appended in document order.
		/// </summary>
		private void Parse(InternalXmlReader reader)
		{
			string endKey = "area3DChart";

			while (true)
			{
				if (reader.XmlReader.LocalName == "axId" &&
						reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" &&
						reader.XmlReader.IsStartElement())
				{
					string aval = reader.XmlReader.GetAttribute("val");

					if (aval != null && aval.Length > 0)
					{
						// Axis IDs fill the first free slot in order, and a fourth one is ignored.
						// An axId whose value is -1 leaves its slot looking free, so the next axId
						// goes into that same slot.
						if (firstAxisID == -1)
						{
							// The value is read as long, matching the field, so unsigned IDs fit.
							firstAxisID = long.Parse(aval);
						}
						else if (secondAxisID == -1)
						{
							secondAxisID = long.Parse(aval);
						}
						else if (thirdAxisID == -1)
						{
							thirdAxisID = long.Parse(aval);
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
					varyColors = (aval != null && aval.Length > 0) ? ChartsEnumUtil.ParseBoolean(aval) : true;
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
		/// Series, labels, drop lines and extensions are cloned deeply, so changing the copy leaves
		/// this chart as it was.
		/// </summary>
		public Area3DChart Clone()
		{
			Area3DChart areaChart = new Area3DChart();

			areaChart.firstAxisID = firstAxisID;
			areaChart.secondAxisID = secondAxisID;
			areaChart.thirdAxisID = thirdAxisID;

			if (dataLabels != null)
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

			if (extensionList != null)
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
		/// The order is fixed as grouping, varyColors, series, dLbls, dropLines, gapDepth, axId and
		/// extLst, matching the schema sequence, whatever order the children were read in.
		/// </summary>
		public override string ToString()
		{
			string text = "<c:area3DChart>";

			if (grouping != Grouping.None)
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

			if (gapDepth > -1)
			{
				text += "<c:gapDepth val=\"" + gapDepth.ToString() + "\" />";
			}

			if (firstAxisID != -1)
			{
				text += "<c:axId val=\"" + firstAxisID.ToString() + "\" />";
			}

			if (secondAxisID != -1)
			{
				text += "<c:axId val=\"" + secondAxisID.ToString() + "\" />";
			}

			if (thirdAxisID != -1)
			{
				text += "<c:axId val=\"" + thirdAxisID.ToString() + "\" />";
			}

			if (extensionList != null)
			{
				text += extensionList.ToXml("c:extLst");
			}

			text += "</c:area3DChart>";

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
		/// Gets or sets the third axis ID.
		/// </summary>
		public long ThirdAxisID
		{
			get { return thirdAxisID; }
			set { thirdAxisID = value; }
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
		/// Gets or sets the drop lines lines.
		/// </summary>
		public DropLines DropLines
		{
			get { return dropLines; }
			set { dropLines = value; }
		}

		/// <summary>
		/// Gets or sets the distance between data series. This property applies only to 3-D area charts.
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
			// Reads as false when no value was ever read or set. Assigning through the setter
			// always makes ToString write the element.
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
