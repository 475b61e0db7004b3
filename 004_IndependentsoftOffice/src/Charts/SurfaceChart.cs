/*
 * Parses, copies and writes the c:surfaceChart element of a DrawingML chart, following the same
 * pattern as Surface3DChart but with two axis ids instead of three. The internal constructor walks
 * the reader once and collects axis ids, band formats, series, the wireframe flag and an extension
 * list into private fields. Clone deep-copies those fields, and ToString rebuilds the markup from
 * them.
 */
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Charts
{
	public class SurfaceChart : Chart
	{
        /// <summary>
        /// -1 is the "not set" value. Parse only fills a slot holding -1, and ToString writes only
        /// ids other than -1.
        /// </summary>
        private long firstAxisID = -1;
        private long secondAxisID = -1;
        /// <summary>
        /// Stays null until a wireframe element is parsed or the Wireframe setter runs.
        /// </summary>
        private bool? wireframe;
        private Independentsoft.Office.Drawing.ExtensionList extensionList;
        /// <summary>
        /// The getters hand out these list instances themselves, so they are the only storage for
        /// band formats and series.
        /// </summary>
        private IList<BandFormat> bandFormats = new List<BandFormat>();
        private IList<SurfaceChartSerie> series = new List<SurfaceChartSerie>();

        public SurfaceChart()
        {
		}

        /// <summary>
        /// Expects the reader on the surfaceChart start element and leaves it on that element's
        /// end, or on the element itself if it is empty.
        /// </summary>
        internal SurfaceChart(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Each pass tests the current node against the known children, then checks for the end of
        /// surfaceChart, then advances by one node.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            string elementName = "surfaceChart";
            while (true)
            {
                if (reader.XmlReader.LocalName == "axId" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    string val = reader.XmlReader.GetAttribute("val");

                    if (val != null && val.Length > 0)
                    {
                        // The first non-empty axId fills the first slot and the next fills the
                        // second. A third is skipped, because neither slot still holds -1.
                        if(firstAxisID == -1)
                        {
                            // long.Parse rejects non-numeric text and values outside the long
                            // range.
                            firstAxisID = long.Parse(val);
                        }
                        else if(secondAxisID == -1)
                        {
                            secondAxisID = long.Parse(val);
                        }
                    }                    
                }
                else if (reader.XmlReader.LocalName == "bandFmts" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    // Collects bandFmt children until the reader reaches the end of bandFmts.
                    while (true)
                    {
                        if (reader.XmlReader.LocalName == "bandFmt" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                        {
                            BandFormat bandFormat = new BandFormat(reader);
                            bandFormats.Add(bandFormat);
                        }

                        // An empty <c:bandFmts/> satisfies this check at once and ends the loop
                        // with no items added.
                        if (reader.XmlReader.LocalName == "bandFmts" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                        {
                            break;
                        }

                        reader.XmlReader.Read();
                    }
                }
                else if (reader.XmlReader.LocalName == "ser" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    SurfaceChartSerie surfaceChartSerie = new SurfaceChartSerie(reader);
                    series.Add(surfaceChartSerie);
                }
                else if (reader.XmlReader.LocalName == "wireframe" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    string val = reader.XmlReader.GetAttribute("val");
                    // A wireframe element whose val is missing or empty is read as true.
                    wireframe = (val != null && val.Length > 0) ? ChartsEnumUtil.ParseBoolean(val) : true;
                }
                else if (reader.XmlReader.LocalName == "extLst" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    extensionList = new Independentsoft.Office.Drawing.ExtensionList(reader);
                }

                // The end test follows the dispatch so that an empty <c:surfaceChart/> is
                // recognised before any Read moves past it.
                if (reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Band formats and series are cloned one by one, and the extension list only when present.
        /// Ids and the nullable flag are plain values.
        /// </summary>
        public SurfaceChart Clone()
        {
            SurfaceChart surfaceChart = new SurfaceChart();
            surfaceChart.firstAxisID = firstAxisID;
            surfaceChart.secondAxisID = secondAxisID;

            foreach (BandFormat bandFormat in bandFormats)
            {
                surfaceChart.bandFormats.Add(bandFormat.Clone());
            }

            foreach (SurfaceChartSerie surfaceChartSerie in series)
            {
                surfaceChart.series.Add(surfaceChartSerie.Clone());
            }            

            surfaceChart.wireframe = wireframe;

            if (extensionList != null)
            {
                surfaceChart.extensionList = extensionList.Clone();
            }
            
            return surfaceChart;
        }

        /// <summary>
        /// Overrides the base hook so a caller holding a Chart gets a SurfaceChart copy.
        /// </summary>
        internal override Chart CloneChart()
        {
            return this.Clone();
        }

        /// <summary>
        /// Writes wireframe, the series, bandFmts, the axis ids and extLst, in that order. Unset
        /// ids and an empty band format list are left out.
        /// </summary>
        public override string ToString()
        {
            string stringValue = "<c:surfaceChart>";

            // The element is written only once a value exists, so an unset flag is not turned into
            // val="0".
            if(wireframe!=null)
            {
                stringValue +=  wireframe.Value ? "<c:wireframe val=\"1\" />" : "<c:wireframe val=\"0\" />";
            }

            for (int i = 0; i < series.Count; i++)
            {
                stringValue += series[i].ToString();
            }

            if (bandFormats.Count > 0)
            {
                stringValue += "<c:bandFmts>";

                for (int i = 0; i < bandFormats.Count; i++)
                {
                    stringValue += bandFormats[i].ToString();
                }

                stringValue += "</c:bandFmts>";
            }

            // Ids left at -1 produce no axId element.
            if(firstAxisID!=-1)
            {
                stringValue += ("<c:axId val=\"" + firstAxisID.ToString() + "\" />");
            }

            if(secondAxisID != -1)
            {
                stringValue += ("<c:axId val=\"" + secondAxisID.ToString() + "\" />");
            }

            if (extensionList != null)
            {
                stringValue += extensionList.ToXml("c:extLst");
            }

            stringValue += "</c:surfaceChart>";

            return stringValue;
        }

        public Independentsoft.Office.Drawing.ExtensionList ExtensionList
        {
            get { return extensionList; }
            set { extensionList = value; }
        }

        public long FirstAxisID
        {
            get { return firstAxisID; }
            set { firstAxisID = value; }
        }

        public long SecondAxisID
        {
            get { return secondAxisID; }
            set { secondAxisID = value; }
        }

        public IList<BandFormat> BandFormats
        {
            get { return bandFormats; }
        }

        public IList<SurfaceChartSerie> Series
        {
            get { return series; }
        }

        /// <summary>
        /// Returns false while the flag is unset. Setting it, to either value, makes ToString write
        /// the element.
        /// </summary>
        public bool Wireframe
        {
            get { return wireframe.GetValueOrDefault(); }
            set { wireframe = value; }
        }
    }
}
