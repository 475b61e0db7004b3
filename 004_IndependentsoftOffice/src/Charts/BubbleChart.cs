/*
 * Holds the settings and series of a bubble chart, filled either through properties or by parsing
 * a "c:bubbleChart" element, and writes them back as XML through ToString. Parse reads simple
 * flags and numbers from val attributes. It hands each "ser" element to BubbleChartSerie, which
 * advances the shared reader through that series. Clone deep-copies the series and child objects,
 * and CloneChart exposes that copy through the Chart base type. Unset values stay null, -1 or None
 * so they are omitted from the output.
 */
using System.Collections.Generic;
using System.Xml;
using Independentsoft.Office;
using Independentsoft.Office.Drawing;

namespace Independentsoft.Office.Charts
{
	public class BubbleChart:Chart
	{
		/// <summary>
		/// The first two axId values read are stored here and in secondAxisID. -1 means none and
		/// keeps the matching c:axId element out of the output.
		/// </summary>
		private long firstAxisID = -1;
		private long secondAxisID = -1;
		private bool? bubble3D;
		/// <summary>
		/// -1 means unset; ToString writes only values from 0 to 300.
		/// </summary>
		private int scale = -1;
		private DataLabels dataLabels;
		private IList<BubbleChartSerie> series = new List<BubbleChartSerie>();
		private bool? showNegativeBubbles;
		private SizeRepresents sizeRepresents = SizeRepresents.None;
		private bool? varyColors;
		private ExtensionList extensionList;

		public BubbleChart()
		{

		}

		internal BubbleChart(InternalXmlReader reader)
		{
			Parse(reader);
		}

		private void Parse(InternalXmlReader reader)
		{
			string extractedNode = "bubbleChart";

			while (true)
			{
				// Axis ids fill firstAxisID, then secondAxisID, and any third or later axId is
				// ignored. A slot counts as empty while it holds -1, so a parsed value of -1
				// leaves it free: ids "-1", "5", "7" end up as first 5 and second 7.
				if (reader.XmlReader.LocalName == "axId" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
				{
					string attribute = reader.XmlReader.GetAttribute("val");

					if (attribute != null && attribute.Length > 0)
					{
						if (firstAxisID == -1)
						{
							firstAxisID = long.Parse(attribute);
						}
						else if (secondAxisID == -1)
						{
							secondAxisID = long.Parse(attribute);
						}
					}
				}
				else if (reader.XmlReader.LocalName == "bubble3D" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
				{
					string attribute = reader.XmlReader.GetAttribute("val");

					if (attribute != null && attribute.Length > 0)
					{
						bubble3D = ChartsEnumUtil.ParseBoolean(attribute);
					}
					else
					{
						bubble3D = true;
					}
				}
				else if (reader.XmlReader.LocalName == "bubbleScale" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
				{
					string attribute = reader.XmlReader.GetAttribute("val");

					// A non-numeric value throws from int.Parse. An out-of-range number is stored
					// as read, even though ToString will not write it.
					if (attribute != null && attribute.Length > 0)
					{
						this.scale = int.Parse(attribute);
					}
				}
				else if (reader.XmlReader.LocalName == "dLbls" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
				{
					this.dataLabels = new DataLabels(reader);
				}
				else if (reader.XmlReader.LocalName == "ser" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
				{
					// The series constructor reads until its own series end tag, so a dLbls inside
					// a series is stored on that series, not on the chart.
					BubbleChartSerie val = new BubbleChartSerie(reader);
					this.series.Add(val);
				}
				else if (reader.XmlReader.LocalName == "showNegBubbles" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
				{
					string attribute = reader.XmlReader.GetAttribute("val");

					if (attribute != null && attribute.Length > 0)
					{
						showNegativeBubbles = ChartsEnumUtil.ParseBoolean(attribute);
					}
					else
					{
						showNegativeBubbles = true;
					}
				}
				else if (reader.XmlReader.LocalName == "sizeRepresents" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
				{
					string attribute = reader.XmlReader.GetAttribute("val");

					if (attribute != null && attribute.Length > 0)
					{
						this.sizeRepresents = ChartsEnumUtil.ParseSizeRepresents(attribute);
					}
				}
				else if (reader.XmlReader.LocalName == "varyColors" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
				{
					string attribute = reader.XmlReader.GetAttribute("val");

					if (attribute != null && attribute.Length > 0)
					{
						varyColors = ChartsEnumUtil.ParseBoolean(attribute);
					}
					else
					{
						varyColors = true;
					}
				}
				else if (reader.XmlReader.LocalName == "extLst" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
				{
					this.extensionList = new ExtensionList(reader);
				}

				// Stops on the bubbleChart end tag, or immediately when the chart element is
				// self-closing.
				if (reader.XmlReader.LocalName == extractedNode && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}

				reader.XmlReader.Read();
			}
		}

		public BubbleChart Clone()
		{
			BubbleChart copy = new BubbleChart();

			copy.firstAxisID = this.firstAxisID;
			copy.secondAxisID = this.secondAxisID;
			copy.bubble3D = this.bubble3D;
			copy.scale = this.scale;

			if (this.dataLabels != null)
			{
				copy.dataLabels = this.dataLabels.Clone();
			}

			foreach (BubbleChartSerie item in this.series)
			{
				copy.series.Add(item.Clone());
			}

			copy.showNegativeBubbles = this.showNegativeBubbles;
			copy.sizeRepresents = this.sizeRepresents;
			copy.varyColors = this.varyColors;

			if (this.extensionList != null)
			{
				copy.extensionList = this.extensionList.Clone();
			}

			return copy;
		}

		/// <summary>
		/// Lets code that holds only the Chart base type get a deep copy with the bubble-chart
		/// fields intact.
		/// </summary>
		internal override Chart CloneChart()
		{
			return this.Clone();
		}

		/// <summary>
		/// Writes elements in a fixed order: varyColors, series, dLbls, bubble3D, bubbleScale,
		/// showNegBubbles, sizeRepresents, both axis ids, extLst. Each series adds its own complete
		/// c:ser element in list order.
		/// </summary>
		public override string ToString()
		{
			string xml = "<c:bubbleChart>";

			if (this.varyColors != null)
			{
				if ((bool)varyColors)
				{
					xml += "<c:varyColors val=\"1\" />";
				}
				else
				{
					xml += "<c:varyColors val=\"0\" />";
				}
			}

			for (int i = 0; i < this.series.Count; i++)
			{
				xml += this.series[i].ToString();
			}

			if (this.dataLabels != null)
			{
				xml += this.dataLabels.ToString();
			}

			if (this.bubble3D != null)
			{
				if ((bool)this.bubble3D)
				{
					xml += "<c:bubble3D val=\"1\" />";
				}
				else
				{
					xml += "<c:bubble3D val=\"0\" />";
				}
			}

			// The range is 0 to 300 inclusive: Scale 100 writes bubbleScale val="100", while 301
			// fails the "< 301" test and -1 fails the "> -1" test, so neither writes anything.
			if (this.scale > -1 && this.scale < 301)
			{
				xml += "<c:bubbleScale val=\"" + this.scale + "\" />";
			}

			if (this.showNegativeBubbles != null)
			{
				if ((bool)this.showNegativeBubbles)
				{
					xml += "<c:showNegBubbles val=\"1\" />";
				}
				else
				{
					xml += "<c:showNegBubbles val=\"0\" />";
				}
			}

			if (this.sizeRepresents != SizeRepresents.None)
			{
				xml += "<c:sizeRepresents val=\"" + ChartsEnumUtil.ParseSizeRepresents(this.sizeRepresents) + "\" />";
			}

			// The ids are written in slot order, so a chart with only the second id set writes
			// just that one.
			if (this.firstAxisID != -1)
			{
				xml += "<c:axId val=\"" + this.firstAxisID + "\" />";
			}

			if (this.secondAxisID != -1)
			{
				xml += "<c:axId val=\"" + this.secondAxisID + "\" />";
			}

			if (this.extensionList != null)
			{
				xml += this.extensionList.ToXml("c:extLst");
			}

			xml += "</c:bubbleChart>";

			return xml;
		}


		public ExtensionList ExtensionList
		{
			get { return extensionList; }
			set
			{
				extensionList = value;
			}
		}

		public long FirstAxisID
		{
			get { return firstAxisID; }
			set
			{
				firstAxisID = value;
			}
		}

		public long SecondAxisID
		{
			get { return secondAxisID; }
			set
			{
				secondAxisID = value;
			}
		}

		/// <summary>
		/// Returns false when unset. Assigning any value, false included, makes ToString write the
		/// element.
		/// </summary>
		public bool Bubble3D
		{
			get { return bubble3D.GetValueOrDefault(); }
			set
			{
				bubble3D = value;
			}
		}

		/// <summary>
		/// Returns the stored value even when it falls outside the range ToString writes.
		/// </summary>
		public int Scale
		{
			get { return scale; }
			set
			{
				scale = value;
			}
		}

		public DataLabels DataLabels
		{
			get { return dataLabels; }
			set
			{
				dataLabels = value;
			}
		}

		/// <summary>
		/// Get-only; the returned list is the one ToString walks, in order.
		/// </summary>
		public IList<BubbleChartSerie> Series
		{
			get{ return series;}
		}

		/// <summary>
		/// Reads null as false. Any assignment makes c:showNegBubbles appear in the output.
		/// </summary>
		public bool ShowNegativeBubbles
		{
			get { return showNegativeBubbles.GetValueOrDefault(); }
			set
			{
				showNegativeBubbles = value;
			}
		}

		public SizeRepresents SizeRepresents
		{
			get { return sizeRepresents; }
			set
			{
				sizeRepresents = value;
			}
		}

		public bool VaryColors
		{
			get { return varyColors.GetValueOrDefault(); }
			set
			{
				varyColors = value;
			}
		}
	}
}
