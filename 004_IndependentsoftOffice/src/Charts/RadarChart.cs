/*
 * Models the radar chart element of a chart's XML: it reads the element from a chart XML reader,
 * holds its axis IDs, radar style, color variation, series, data labels and extension list, and
 * writes them back as a c:radarChart string. Parse walks the reader one node at a time and fills
 * fields from child elements in the chart namespace. It stops at the radarChart end tag or at a
 * self-closing radarChart element. Clone copies every field into a new instance and is also
 * reached through CloneChart. An axis ID of -1 and a null varyColors mean "not set", and ToString
 * leaves those values out.
 */
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Charts
{
    public class RadarChart : Chart
    {
        /// <summary>
        /// -1 means no axis ID has been read or set. Parse fills firstAxisID before secondAxisID,
        /// and ToString skips any ID that is still -1.
        /// </summary>
        private long firstAxisID = -1;
		private long secondAxisID = -1;
		private DataLabels dataLabels;
		private RadarStyle style = RadarStyle.None;
		/// <summary>
		/// Null means the element was absent. The VaryColors getter reports null as false, but
		/// ToString writes nothing for it.
		/// </summary>
		private bool? varyColors = null;
		private IList<RadarChartSerie> series = new List<RadarChartSerie>();
        private Independentsoft.Office.Drawing.ExtensionList extensionList;
        
        public RadarChart()
        {
        }

        internal RadarChart(InternalXmlReader reader)
		{
			Parse(reader);
		}

		private void Parse(InternalXmlReader reader)
		{
            string localName = "radarChart";

            // Each pass checks the current node against the known children, then checks for the
            // closing radarChart, then advances one node with Read.
            while (true)
            {
                if (reader.XmlReader.LocalName == "axId" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    string value = reader.XmlReader.GetAttribute("val");

                    if (value != null && value.Length > 0)
                    {
                        // The first axId with a non-empty val goes to firstAxisID and the second
                        // to secondAxisID. Later ones are ignored, so axIds 10, 20, 30 give first
                        // = 10, second = 20, and 30 is dropped.
                        if (firstAxisID == -1)
                        {
                            // The value is parsed as long, matching the field. Non-numeric text
                            // throws.
                            firstAxisID = long.Parse(value);
                        }
                        else if (secondAxisID == -1)
                        {
                            secondAxisID = long.Parse(value);
                        }
                    }
                }
                else if (reader.XmlReader.LocalName == "dLbls" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    dataLabels = new DataLabels(reader);
                }
                else if (reader.XmlReader.LocalName == "radarStyle" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    string value = reader.XmlReader.GetAttribute("val");

                    if (value != null && value.Length > 0)
                    {
                        style = ChartsEnumUtil.ParseRadarStyle(value);
                    }
                }
                else if (reader.XmlReader.LocalName == "ser" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    // Series are appended in document order, and ToString writes them back in that
                    // order.
                    RadarChartSerie item = new RadarChartSerie(reader);
                    series.Add(item);
                }
                else if (reader.XmlReader.LocalName == "varyColors" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    string value = reader.XmlReader.GetAttribute("val");

                    if (value != null && value.Length > 0)
                    {
                        varyColors = ChartsEnumUtil.ParseBoolean(value);
                    }
                    else
                    {
                        // A varyColors element with a missing or empty val counts as true.
                        varyColors = true;
                    }
                }
                else if (reader.XmlReader.LocalName == "extLst" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    extensionList = new Independentsoft.Office.Drawing.ExtensionList(reader);
                }

                // This end check runs after any child handling in the same pass. IsEmptyElement
                // ends the loop for a self-closing radarChart with no end tag.
                if (reader.XmlReader.LocalName == localName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        public RadarChart Clone()
        {
            RadarChart copy = new RadarChart();

			// Axis IDs, style and varyColors are value types and are copied directly. Data labels,
			// each series and the extension list are duplicated through their own Clone methods.
			copy.firstAxisID = this.firstAxisID;
			copy.secondAxisID = this.secondAxisID;

			if(dataLabels != null)
			{
				copy.dataLabels = this.dataLabels.Clone();
			}

			copy.style = this.style;

			foreach(RadarChartSerie serie in this.series)
			{
				copy.series.Add(serie.Clone());
			}

			copy.varyColors = this.varyColors;

            if (extensionList != null)
            {
                copy.extensionList = this.extensionList.Clone();
            }

            return copy;
        }

        internal override Chart CloneChart()
		{
			return Clone();
		}
        
        public override string ToString()
        {
            string xml = "<c:radarChart>";

			// RadarStyle.None still produces an empty radarStyle element rather than omitting it.
			if(style != RadarStyle.None)
			{
				xml += "<c:radarStyle val=\"" + ChartsEnumUtil.ParseRadarStyle(style) + "\" />";
			}
			else
			{
				xml += "<c:radarStyle />";
			}

			// Only a set value is written, as 1 for true and 0 for false.
			if(varyColors != null)
			{
				xml += varyColors == true ? "<c:varyColors val=\"1\" />" : "<c:varyColors val=\"0\" />";
			}

			// Children are written in a fixed order: radarStyle, varyColors, series, dLbls, axId,
			// extLst. This order does not depend on the order in which they were read.
			for(int i = 0; i < series.Count; i++)
			{
				xml += series[i].ToString();
			}

			if(dataLabels != null)
			{
				xml += dataLabels.ToString();
			}

			if(firstAxisID != -1)
			{
				xml += "<c:axId val=\"" + firstAxisID.ToString() + "\" />";
			}

			if(secondAxisID != -1)
			{
				xml += "<c:axId val=\"" + secondAxisID.ToString() + "\" />";
			}

			if (extensionList != null)
			{
				xml += extensionList.ToXml("c:extLst");
			}

			xml += "</c:radarChart>";

            return xml;
        }

        /// <summary>
        /// Gets or sets the extension list within the parent element. Extension lists are covered on data model section.
        /// </summary>
        public Independentsoft.Office.Drawing.ExtensionList ExtensionList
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
        /// Gets or sets firstAxisID.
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
        /// Gets or sets secondAxisID.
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
        /// Gets or sets dataLabels.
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
        /// Gets or sets style.
        /// </summary>
		public RadarStyle Style
		{
			get
			{
				return style;
			}
			set
			{
				style = value;
			}
		}

        /// <summary>
        /// Gets series collection.
        /// </summary>
		public IList<RadarChartSerie> Series
		{
			// There is no setter. Callers edit the returned list itself, which is the same
			// instance that ToString and Clone read.
			get
			{
				return series;
			}
		}

        /// <summary>
        /// Gets or sets varyColors.
        /// </summary>
		public bool VaryColors
		{
			// A null value reads as false. Any assignment makes the field non-null, so ToString
			// will then write it even when the value is false.
			get
			{
				if(varyColors == null)
				{
					return false;
				}

				return varyColors.Value;
			}
			set
			{
				varyColors = value;
			}
		}
	}
}
