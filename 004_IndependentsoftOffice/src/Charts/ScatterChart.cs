/*
 * Holds the scatterChart part of a chart: its style, vary-colors flag, series, data labels, up to
 * two axis ids and an extension list. The internal constructor fills the fields from an XML reader
 * positioned in the chart markup. Clone builds a copy, and ToString writes the fields back as
 * c:scatterChart markup. Unset values are marked by sentinels (-1 for axis ids, ScatterStyle.None
 * for the style, null for varyColors, dataLabels and extensionList), so ToString can skip or
 * simplify the matching elements.
 */
using System;
using System.Collections.Generic;
using Independentsoft.Office;

namespace Independentsoft.Office.Charts
{    
    public class ScatterChart:Chart
    {        
        /// <summary>
        /// Minus one marks an axis id as unset. Parse uses it to choose which slot the next axId
        /// fills, and ToString uses it to skip the element.
        /// </summary>
        private long firstAxisID = -1;
        private long secondAxisID = -1;
        private DataLabels dataLabels;
        private ScatterStyle style = ScatterStyle.None;
        private IList<ScatterChartSerie> series = new List<ScatterChartSerie>();
        /// <summary>
        /// Null means the element was absent or never set, and then ToString writes no varyColors.
        /// The public property hides this by reading null as false.
        /// </summary>
        private Nullable<bool> varyColors;    
        private Independentsoft.Office.Drawing.ExtensionList extensionList;

		public ScatterChart()
		{		
		}	
		
		internal ScatterChart(InternalXmlReader reader)
		{
			this.Parse(reader);		
		}
		
        private void Parse(InternalXmlReader reader)
		{												
            string endElement = "scatterChart";
                
            // Walks the nodes one at a time and dispatches each chart-namespace start element by
            // its local name. It stops at the closing scatterChart tag or at a self-closing
            // scatterChart, and passes over elements with other names.
            while (true)
            {    
                if (reader.XmlReader.LocalName == "axId" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
				{
					string val = reader.XmlReader.GetAttribute("val");
					
					if(val != null && val.Length > 0)
					{
                        // The first axId fills the first slot and the second fills the second; any
                        // further axId is ignored. For example, ids 500 then 600 give FirstAxisID
                        // 500 and SecondAxisID 600.
                        if (firstAxisID == -1)
                        {
                            // The id is parsed as a long, which holds the full unsigned id range.
                            firstAxisID = long.Parse(val);
                        }
                        else if(secondAxisID == -1)
                        {
                            // long.Parse throws on a non-numeric value, so a malformed id ends
                            // parsing with an exception.
                            secondAxisID = long.Parse(val);
                        }
					}
				}
				else if (reader.XmlReader.LocalName == "dLbls" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
				{
					this.dataLabels = new DataLabels(reader);
				}
				else if (reader.XmlReader.LocalName == "scatterStyle" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
				{
					string val = reader.XmlReader.GetAttribute("val");
					
					// An empty or missing val leaves the style at None.
					if (val != null && val.Length > 0)
					{
						this.style = ChartsEnumUtil.ParseScatterStyle(val);
					}
				}
                else if (reader.XmlReader.LocalName == "ser" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
				{
                    // Series are appended in document order, and ToString writes them back in that
                    // same order.
                    ScatterChartSerie serie = new ScatterChartSerie(reader);
					series.Add(serie);
				}
				else if (reader.XmlReader.LocalName == "varyColors" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
				{
					string val = reader.XmlReader.GetAttribute("val");
					// A varyColors element without a val is read as true, so the element's
					// presence alone turns the flag on.
					varyColors = (val != null && val.Length > 0) ? ChartsEnumUtil.ParseBoolean(val) : true;
				}
				else if(reader.XmlReader.LocalName == "extLst" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
				{
					extensionList = new Independentsoft.Office.Drawing.ExtensionList(reader);
				}
			
				// The end check runs after the dispatch, so an empty scatterChart stops at once
				// and the reader is left on the closing node rather than past it.
				if (reader.XmlReader.LocalName == endElement && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))																			
				{
					break;
				}
				
				reader.XmlReader.Read();			
			}	
		}	
		
        /// <summary>
        /// Creates a new instance of the ScatterChart class as a copy of the current instance.
        /// </summary>
        /// <returns>A new ScatterChart as a copy of this ScatterChart class.</returns> 
        public  ScatterChart Clone()
        {
            // Value fields are copied directly, while data labels, each series and the extension
            // list are copied through their own Clone methods.
            ScatterChart clone = new ScatterChart();

            clone.firstAxisID = this.firstAxisID;
            clone.secondAxisID = this.secondAxisID;

            if (dataLabels != null)
            {
                clone.dataLabels = this.dataLabels.Clone();
            }

            clone.style = this.style;

            foreach (ScatterChartSerie serie in series)
            {
                clone.series.Add(serie.Clone());
            }

            clone.varyColors = this.varyColors;

            if (extensionList != null)
            {
                clone.extensionList = extensionList.Clone();
            }

            return clone;
        }
        
        /// <summary>
        /// Lets code holding a base Chart reference get a ScatterChart copy.
        /// </summary>
        internal override Chart CloneChart()
		{
			return this.Clone();
		}

        public override string ToString()
        {
            // Child elements are appended in the chart schema's sequence order: scatterStyle,
            // varyColors, ser, dLbls, the two axId elements, then extLst.
            string tmp = "<" + "c:scatterChart" + ">";

            // Style None still produces a scatterStyle element, only without a val attribute.
            if (style != ScatterStyle.None)
            {
                tmp += "<c:scatterStyle val=\"" + ChartsEnumUtil.ParseScatterStyle(this.style) + "\" />";
            }
            else
            {
                tmp += "<c:scatterStyle />";
            }

            if (varyColors != null)
            {
                tmp += (((bool)varyColors) == true) ? "<c:varyColors val=\"1\" />" : "<c:varyColors val=\"0\" />";
            }

            for (int i = 0; i < series.Count; i++)
            {
                tmp += series[i].ToString();
            }

            if (dataLabels != null)
            {
                tmp += dataLabels.ToString();
            }
                        
            // Each axis id is written only if set. With FirstAxisID 500 and SecondAxisID left at
            // -1, a single axId with val 500 is emitted.
            if (firstAxisID != -1)
            {
                tmp += "<c:axId val=\"" + this.firstAxisID.ToString() + "\" />";
            }

            if (secondAxisID != -1)
            {
                tmp += "<c:axId val=\"" + this.secondAxisID.ToString() + "\" />";
            }

            if (extensionList != null)
            {
                // The extension list writes itself under the element name passed here.
                tmp += extensionList.ToXml("c:extLst");
            }

            tmp += "</" + "c:scatterChart" + ">";

            return tmp;
        }

		/// <summary>
		/// Gets or sets an extension list with future extensions.
		/// </summary>
		
		public Independentsoft.Office.Drawing.ExtensionList ExtensionList
		{
			get
			{
				return this.extensionList;
			}
			set
			{				
				this.extensionList = value;
			}
		}

        /// <summary>
        /// Gets or sets the id of the first axis.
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
        /// Gets or sets the id of the second axis.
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
		/// Gets or sets how to show series labels.
		/// </summary>
		public DataLabels DataLabels
		{
			get
			{
				return this.dataLabels;
			}
			set
			{				
				this.dataLabels = value;
			}
		}

        /// <summary>
        /// Gets or sets the style.
        /// </summary>
        public ScatterStyle Style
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
        /// Gets the list of scatter chart series.
		/// </summary>       
        public IList<ScatterChartSerie> Series
		{
			// Returns the live list, so series are added or removed through it; there is no
			// setter.
			get
			{
                return this.series;
			}
		}

        /// <summary>
        /// Gets or sets whether the colors are specified for the series.
        /// </summary>
        public bool VaryColors
        {
            // An unset (null) value reads as false. Once the property has been set, ToString
            // writes varyColors even when the value is false.
            get
            {
                return varyColors.GetValueOrDefault();
            }
            set
            {
                varyColors = value;
            }

        }
    }
}
