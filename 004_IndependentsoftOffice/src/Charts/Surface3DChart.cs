/*
 * Reads and writes a DrawingML 3D surface chart element: the internal constructor fills the fields
 * from a positioned XML reader, Clone and CloneChart copy them, and ToString turns them back into
 * c:surface3DChart markup. Up to three axis ids, an optional wireframe flag, band formats, series
 * and an optional extension list are kept as private state. The public properties give callers
 * direct access to that state, so any edit made through them shows up in the next ToString call.
 */
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Charts
{
	public class Surface3DChart : Chart
	{
        /// <summary>
        /// -1 marks an unset axis id. Parse treats it as a free slot, and ToString skips it.
        /// </summary>
        private long firstAxisID = -1;
        private long secondAxisID = -1;
        private long thirdAxisID = -1;
        /// <summary>
        /// Null means no wireframe element was read or set, which lets ToString leave the element
        /// out rather than write val="0".
        /// </summary>
        private bool? wireframe;
        private Independentsoft.Office.Drawing.ExtensionList extensionList;
        /// <summary>
        /// Both lists are created here and never replaced. Callers add or remove items through the
        /// BandFormats and Series getters.
        /// </summary>
        private IList<BandFormat> bandFormats = new List<BandFormat>();
        private IList<SurfaceChartSerie> series = new List<SurfaceChartSerie>();

        public Surface3DChart()
        {
		}

        /// <summary>
        /// The reader must be positioned on the surface3DChart start element; Parse consumes
        /// everything up to its end tag.
        /// </summary>
        internal Surface3DChart(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Walks the nodes one Read at a time, handing known child elements to their own parsers
        /// and skipping any element it does not recognise.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            string elementName = "surface3DChart";
            while (true)
            {
                if (reader.XmlReader.LocalName == "axId" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    string val = reader.XmlReader.GetAttribute("val");

                    if (val != null && val.Length > 0)
                    {
                        // Ids fill the slots in document order. For axId values 10, 20, 30 the
                        // result is first=10, second=20, third=30. A fourth axId finds no free
                        // slot and is skipped.
                        if(firstAxisID == -1)
                        {
                            // long.Parse throws if val is not a whole number or does not fit in a
                            // long.
                            firstAxisID = long.Parse(val);
                        }
                        else if(secondAxisID == -1)
                        {
                            secondAxisID = long.Parse(val);
                        }
                        else if(thirdAxisID == -1)
                        {
                            thirdAxisID = long.Parse(val);
                        }
                    }                    
                }
                else if (reader.XmlReader.LocalName == "bandFmts" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    // Scans the children of bandFmts, creating a BandFormat for each bandFmt start
                    // element it meets.
                    while (true)
                    {
                        if (reader.XmlReader.LocalName == "bandFmt" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                        {
                            BandFormat bandFormat = new BandFormat(reader);
                            bandFormats.Add(bandFormat);
                        }

                        // Stops on the closing bandFmts tag. For an empty <c:bandFmts/> it stops
                        // on the first pass, so no band format is added.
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
                    // A wireframe element with no val, or an empty one, counts as true.
                    wireframe = (val != null && val.Length > 0) ? ChartsEnumUtil.ParseBoolean(val) : true;
                }
                else if (reader.XmlReader.LocalName == "extLst" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    extensionList = new Independentsoft.Office.Drawing.ExtensionList(reader);
                }

                // This check runs after the dispatch above. When the reader starts on an empty
                // <c:surface3DChart/>, the loop therefore ends on the first pass without reading
                // past it.
                if (reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Copies the axis ids and wireframe by value and gives each band format and series its own
        /// Clone. The new chart shares no list with this one.
        /// </summary>
        public Surface3DChart Clone()
        {
            Surface3DChart surface3DChart = new Surface3DChart();
            surface3DChart.firstAxisID = firstAxisID;
            surface3DChart.secondAxisID = secondAxisID;
            surface3DChart.thirdAxisID = thirdAxisID;

            foreach (BandFormat bandFormat in bandFormats)
            {
                surface3DChart.bandFormats.Add(bandFormat.Clone());
            }

            foreach (SurfaceChartSerie surfaceChartSerie in series)
            {
                surface3DChart.series.Add(surfaceChartSerie.Clone());
            }         

            surface3DChart.wireframe = wireframe;

            if (extensionList != null)
            {
                surface3DChart.extensionList = extensionList.Clone();
            }
            
            return surface3DChart;
        }

        /// <summary>
        /// Lets code that only holds a Chart get a copy of the concrete surface chart.
        /// </summary>
        internal override Chart CloneChart()
        {
            return this.Clone();
        }

        /// <summary>
        /// Writes wireframe, the series, bandFmts, the axis ids and extLst, in that order. The
        /// bandFmts wrapper is left out when the list is empty.
        /// </summary>
        public override string ToString()
        {
            string stringValue = "<c:surface3DChart>";

            // An unset flag writes nothing, so a chart parsed without wireframe is written back
            // without it.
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

            // Assigning -1 through a property drops that axId from the output.
            if(firstAxisID!=-1)
            {
                stringValue += ("<c:axId val=\"" + firstAxisID.ToString() + "\" />");
            }

            if(secondAxisID != -1)
            {
                stringValue += ("<c:axId val=\"" + secondAxisID.ToString() + "\" />");
            }
            
            if(thirdAxisID!=-1)
            {
                stringValue += ("<c:axId val=\"" + thirdAxisID.ToString() + "\" />");
            }

            if (extensionList != null)
            {
                stringValue += extensionList.ToXml("c:extLst");
            }

            stringValue += "</c:surface3DChart>";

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

        public long ThirdAxisID
        {
            get { return thirdAxisID; }
            set { thirdAxisID = value; }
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
        /// Reading gives false while the flag is unset. Any set, even to false, makes ToString
        /// write the element.
        /// </summary>
        public bool Wireframe
        {
            get { return wireframe.GetValueOrDefault(); }
            set { wireframe = value; }
        }
    }
}
