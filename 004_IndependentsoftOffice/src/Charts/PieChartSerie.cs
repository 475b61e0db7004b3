/*
 * Represents one series of a pie chart, the c:ser element: its index, legend order, title, shape
 * properties, explosion, per-point overrides, data labels, categories, values and extensions. The
 * internal constructor reads the element from an XML reader and passes each complex child to its
 * own type's parser. ToString writes the series back in a fixed child order and leaves unset parts
 * out. Integer settings use -1 for unset, and the shape properties object is always present, so
 * Clone and ToString use it without a null check.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Schema;
using Independentsoft.Office.Drawing;

namespace Independentsoft.Office.Charts
{
    public class PieChartSerie
    {
        private CategoryAxis categoryAxis;
        private DataLabels dataLabels;
        /// <summary>
        /// Created empty so DataPoints never returns null. Each dPt element adds one entry, so
        /// repeated points are all kept in document order.
        /// </summary>
        private IList<DataPoint> dataPoints = new List<DataPoint>();
        /// <summary>
        /// explosion, index and order use -1 for unset. ToString writes each one only when it is
        /// greater than -1, so 0 counts as a real value and is written.
        /// </summary>
        private int explosion = -1; 
        private int index = -1;
        private int order = -1;
        /// <summary>
        /// Never null: it starts as an empty set and is replaced by the parsed spPr. The property
        /// has no setter, so callers edit this instance in place.
        /// </summary>
        private ChartShapeProperties shapeProperties = new ChartShapeProperties();
        private SeriesText seriesText;
        private Values values;
        private ExtensionList extensionList;

        public PieChartSerie()
        {
        }

        internal PieChartSerie(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Reads child nodes until the closing ser tag or a self-closing ser element. Complex
        /// children are built by their own constructors, and integer children take their val
        /// attribute.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            string end = "ser";

            while (true)
            {
                if (reader.XmlReader.LocalName == "cat" && reader.XmlReader.NamespaceURI == Namespace.Chart && reader.XmlReader.IsStartElement())
                {
                    // The cat element is parsed into a CategoryAxis, and ToString writes it back
                    // through that type.
                    categoryAxis = new CategoryAxis(reader);
                }
                else if (reader.XmlReader.LocalName == "dLbls" && reader.XmlReader.NamespaceURI == Namespace.Chart && reader.XmlReader.IsStartElement())
                {
                    dataLabels = new DataLabels(reader);
                }
                else if (reader.XmlReader.LocalName == "dPt" && reader.XmlReader.NamespaceURI == Namespace.Chart && reader.XmlReader.IsStartElement())
                {
                    DataPoint dataPoint = new DataPoint(reader);
                    dataPoints.Add(dataPoint);
                }
                else if (reader.XmlReader.LocalName == "explosion" && reader.XmlReader.NamespaceURI == Namespace.Chart && reader.XmlReader.IsStartElement())
                {
                    string indexString = reader.XmlReader.GetAttribute("val");

                    if (indexString != null && indexString.Length > 0)
                    {
                        // int.Parse is called without a culture argument. A non-numeric val throws
                        // FormatException out of the constructor; a missing or empty val keeps -1.
                        explosion = int.Parse(indexString);
                    }
                }
                else if (reader.XmlReader.LocalName == "idx" && reader.XmlReader.NamespaceURI == Namespace.Chart && reader.XmlReader.IsStartElement())
                {
                    string indexString = reader.XmlReader.GetAttribute("val");

                    if (indexString != null && indexString.Length > 0)
                    {
                        index = int.Parse(indexString);
                    }
                }
                else if (reader.XmlReader.LocalName == "order" && reader.XmlReader.NamespaceURI == Namespace.Chart && reader.XmlReader.IsStartElement())
                {
                    string orderString = reader.XmlReader.GetAttribute("val");

                    if (orderString != null && orderString.Length > 0)
                    {
                        order = int.Parse(orderString);
                    }
                }
                else if (reader.XmlReader.LocalName == "spPr" && reader.XmlReader.NamespaceURI == Namespace.Chart && reader.XmlReader.IsStartElement())
                {
                    // Replaces the empty default set by the field initialiser.
                    shapeProperties = new ChartShapeProperties(reader);
                }
                else if (reader.XmlReader.LocalName == "tx" && reader.XmlReader.NamespaceURI == Namespace.Chart && reader.XmlReader.IsStartElement())
                {
                    seriesText = new SeriesText(reader);
                }
                else if (reader.XmlReader.LocalName == "val" && reader.XmlReader.NamespaceURI == Namespace.Chart && reader.XmlReader.IsStartElement())
                {
                    values = new Values(reader);
                }
                
                if (reader.XmlReader.LocalName == "extLst" && reader.XmlReader.NamespaceURI == Namespace.Chart && reader.XmlReader.IsStartElement())
                {
                    extensionList = new ExtensionList(reader);
                }

                if (reader.XmlReader.LocalName == end && reader.XmlReader.NamespaceURI == Namespace.Chart &&
                   (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Deep copy: each reference child is cloned when present, and the data point list is
        /// rebuilt from clones. shapeProperties is cloned without a null check because it is never
        /// null.
        /// </summary>
        public PieChartSerie Clone()
        {
            PieChartSerie clone = new PieChartSerie();

            if (categoryAxis != null)
            {
                clone.categoryAxis = categoryAxis.Clone();
            }

            if (dataLabels != null)
            {
                clone.dataLabels = dataLabels.Clone();
            }

            foreach (DataPoint item in dataPoints)
            {
                clone.dataPoints.Add(item.Clone());
            }

            clone.explosion = explosion;
            clone.index = index;
            clone.order = order;

            clone.shapeProperties = shapeProperties.Clone();
          
            if (seriesText != null)
            {
                clone.seriesText = seriesText.Clone();
            }

            if (values != null)
            {
                clone.values = values.Clone();
            }

            if (extensionList != null)
            {
                clone.extensionList = extensionList.Clone();
            }

            return clone;
        }

        public override string ToString()
        {
            // Children are written in the order idx, order, tx, spPr, explosion, dPt, dLbls, cat,
            // val, extLst. For example, index 0 and order 0 produce <c:idx val="0" /><c:order
            // val="0" /> at the start.
            string str = "<c:ser>";

            if (index > -1)
            {
                str += "<c:idx val=\"" + index + "\" />";
            }

            if (order > -1)
            {
                str += "<c:order val=\"" + order + "\" />";
            }

            if (seriesText != null)
            {
                str += seriesText.ToString();
            }

            // The shape properties object exists even when no spPr was read. Its markup is
            // therefore built first and written only if ChartShapeProperties.IsEmpty judges it
            // non-empty.
            string shapePropertiesStr = shapeProperties.ToString();

            if (!ChartShapeProperties.IsEmpty(shapePropertiesStr))
            {
                str += shapePropertiesStr;
            }

            if (explosion > -1)
            {
                str += "<c:explosion val=\"" + explosion + "\" />";
            }

            // Data points are written in list order, so points added through DataPoints appear
            // after those read from the document.
            for (int i = 0; i < dataPoints.Count; i++)
            {
                str += dataPoints[i].ToString();
            }

            if (dataLabels != null)
            {
                str += dataLabels.ToString();
            }

            if(categoryAxis != null)
            {
                str += categoryAxis.ToString();
            }

            if (values != null)
            {
                str += values.ToString();
            }
           
            if(extensionList != null)
            {
                str += extensionList.ToXml("c:extLst");
            }

            str += "</c:ser>";

            return str;
        }

        /// <summary>
        /// Specifies future extensions to this DrawingML chart format.
        /// </summary>
        public ExtensionList ExtensionList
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
        /// Specifies the category axis used for this data series.
        /// </summary>
        public CategoryAxis CategoryAxis
        {
            get
            {
                return categoryAxis;
            }
            set
            {
                 categoryAxis = value; 
            }
        }

        /// <summary>
        /// Specifies the default data lable text properties for the parent data series.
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
        /// Gets a collection of data point
        /// </summary>
        public IList<DataPoint> DataPoints
        {
            get
            {
                return dataPoints;
            }
        }

        /// <summary>
        /// Specifies the value for pie series explosion.
        /// </summary>
        public int Explosion
        {
            // Returns -1 when no explosion was read or set, and in that case ToString writes no
            // explosion element.
            get
            {
                return explosion;
            }
            set
            {
                 explosion = value; 
            }
        }

        /// <summary>
        /// Specifies the chart series index.
        /// </summary>
        public int Index
        {
            get
            {
                // Returns -1 when unset. Assigning -1 again removes idx from the written markup.
                return index;
            }
            set
            {
                 index = value; 
            }
        }

        /// <summary>
        /// Specifies the order in legend. 
        /// </summary>
        public int Order
        {
            get
            {
                // Returns -1 when unset. Like Index, any value of 0 or more is written as the
                // order element.
                return order;
            }
            set
            {
                 order = value; 
            }
        }

        /// <summary>
        /// Specifies the shape properties that are applied to a chart series.
        /// </summary>
        public ChartShapeProperties ChartShapeProperties
        {
            get
            {
                return shapeProperties;
            }
        }

        /// <summary>
        /// Specifies the text for this series. The text will be shown in the legend.
        /// </summary>
        public SeriesText SeriesText
        {
            get
            {
                return seriesText;
            }
            set
            {
                 seriesText = value; 
            }
        }

        /// <summary>
        /// Specifies the values of this series.
        /// </summary>
        public Values Values
        {
            get
            {
                return values;
            }
            set
            {
                 values = value; 
            }
        }
    }
}
