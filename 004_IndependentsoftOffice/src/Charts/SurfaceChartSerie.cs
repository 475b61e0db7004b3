/*
 * Represents one series of a surface chart: its index and order, series text, shape properties,
 * category data, values and an extension list. The reader constructor reads a c:ser element into
 * these fields, ToString writes them back, and Clone copies each nested object through its own
 * Clone. Both surface chart classes create one of these for each ser child and keep them in their
 * Series lists.
 */
using System;
using System.Xml;

namespace Independentsoft.Office.Charts
{
    public class SurfaceChartSerie
    {
	    private CategoryAxis categoryAxis;
        /// <summary>
        /// -1 means unset. ToString writes idx only for values above -1, so an index of 0 is still
        /// written. The order field below follows the same rule.
        /// </summary>
        private int index = -1;
        /// <summary>
        /// Starts as an empty ChartShapeProperties and has no setter, so it is never null. Clone
        /// and ToString rely on that and use it without a check.
        /// </summary>
        private ChartShapeProperties shapeProperties = new ChartShapeProperties();
        private SeriesText seriesText;
        private Values values;
        private Independentsoft.Office.Drawing.ExtensionList extensionList;
        private int order = -1;

        public SurfaceChartSerie()
		{
		}

        internal SurfaceChartSerie(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// The reader must start on the ser start element. idx and order go through int.Parse, so
        /// non-numeric text throws FormatException, while a missing or empty val keeps -1. A later
        /// duplicate child simply overwrites the earlier value.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            string elementName = "ser";
            while (true)
            {

                if (reader.XmlReader.LocalName == "cat" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    categoryAxis = new CategoryAxis(reader);
                }
                else if (reader.XmlReader.LocalName == "idx" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    string val = reader.XmlReader.GetAttribute("val");

                    if (val != null && val.Length > 0)
                    {
                        index = int.Parse(val);
                    }
                }
                else if (reader.XmlReader.LocalName == "order" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    string val = reader.XmlReader.GetAttribute("val");

                    if (val != null && val.Length > 0)
                    {
                        order = int.Parse(val);
                    }
                }
                else if (reader.XmlReader.LocalName == "spPr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    shapeProperties = new ChartShapeProperties(reader);
                }
                else if (reader.XmlReader.LocalName == "tx" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    seriesText = new SeriesText(reader);
                }
                else if (reader.XmlReader.LocalName == "val" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    values = new Values(reader);
                }

                // This test is its own if rather than part of the else-if chain above, so it is
                // also checked on a pass where one of those branches has already run.
                if (reader.XmlReader.LocalName == "extLst" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    extensionList = new Independentsoft.Office.Drawing.ExtensionList(reader);
                }
                

                if (reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }
		
		/// <summary>
		/// index and order are copied as values. Shape properties are always cloned because the
		/// field is never null, and the other nested parts are cloned only when present.
		/// </summary>
		public SurfaceChartSerie Clone()
		{
			SurfaceChartSerie surfaceChartSerie = new SurfaceChartSerie();
			
            if(categoryAxis != null)
            {
                surfaceChartSerie.categoryAxis = categoryAxis.Clone();
            }

            surfaceChartSerie.index = index;
            surfaceChartSerie.order = order;
            surfaceChartSerie.shapeProperties = shapeProperties.Clone();

            if (seriesText != null)
            {
                surfaceChartSerie.seriesText = seriesText.Clone();
            }

            if (values != null)
            {
	            surfaceChartSerie.values = values.Clone();
            }

            if (extensionList != null)
            {
                surfaceChartSerie.extensionList = extensionList.Clone();
            }
                        
            return surfaceChartSerie;
		}

        /// <summary>
        /// Output order is idx, order, tx, spPr, cat, val, extLst. The shape properties are
        /// rendered first, and ChartShapeProperties.IsEmpty judges that string, so the rendered
        /// markup, not the object, decides whether spPr appears.
        /// </summary>
        public override string ToString()
        {
            string stringValue = "<c:ser>";

            if (index > -1)
            {
                stringValue += ("<c:idx val=\"" + index.ToString() + "\" />");
            }

            if (order > -1)
            {
                stringValue += ("<c:order val=\"" + order.ToString() + "\" />");
            }

            if (seriesText != null)
            {
                stringValue += seriesText.ToString();
            }

            string properties = shapeProperties.ToString();

            if (!ChartShapeProperties.IsEmpty(properties))
            {
                stringValue += properties;
            }

            if (categoryAxis != null)
            {
                stringValue += categoryAxis.ToString();
            }

            if (values != null)
            {
                stringValue += values.ToString();
            }

            if (extensionList != null)
            {
                stringValue += extensionList.ToXml("c:extLst");
            }

            stringValue += "</c:ser>";

            return stringValue;
        }

        public Independentsoft.Office.Drawing.ExtensionList ExtensionList
        {
            get { return extensionList; }
            set { extensionList = value; }
        }

        public CategoryAxis CategoryAxis
        {
            get { return categoryAxis; }
            set { categoryAxis = value; }
        }

        public int Index
        {
            get { return index; }
            set { index = value; }
        }

        public int Order
        {
            get { return order; }
            set { order = value; }
        }

        /// <summary>
        /// Read-only access to the owned instance. Change it in place, since it cannot be replaced.
        /// </summary>
        public ChartShapeProperties ChartShapeProperties
        {
            get { return shapeProperties; }
        }
        
        public SeriesText SeriesText
        {
            get { return seriesText; }
            set { seriesText = value; }
        }

        public Values Values
        {
            get { return values; }
            set { values = value; }
        }
    }
}
