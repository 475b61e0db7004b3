/*
 * Models the c:pie3DChart chart group: its series, default data labels, vary-colors flag and
 * extension list. It parses these from an XML reader and writes them back as markup in ToString.
 * Each ser child is handed to a PieChartSerie, which reads up to its own closing ser tag, so the
 * series list keeps document order. Clone copies deeply through each child's Clone, and CloneChart
 * returns that copy through the Chart base type.
 */
using System.Collections.Generic;
using System.Xml;
using System.Xml.Schema;
using Independentsoft.Office.Drawing;

namespace Independentsoft.Office.Charts
{
    public class Pie3DChart : Chart
    {
        private DataLabels dataLabels;
        private bool? varyColors;
        private ExtensionList extensionList;
        /// <summary>
        /// Created empty so Series never returns null. Series are appended in the order their ser
        /// elements occur and are written out in that same order.
        /// </summary>
        private IList<PieChartSerie> series = new List<PieChartSerie>();

        public Pie3DChart()
        {
        }

        internal Pie3DChart(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Stops only on the closing pie3DChart tag or on a self-closing pie3DChart element; on any
        /// other node the reader advances by one.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {

            string end = "pie3DChart";

            while (true)
            {
                if (reader.XmlReader.LocalName == "ser" && reader.XmlReader.NamespaceURI == Namespace.Chart && reader.XmlReader.IsStartElement())
                {
                    // The serie parser returns with the reader on the closing ser tag. The end
                    // check below does not match that tag, so the following Read moves on to the
                    // next sibling.
                    PieChartSerie serie = new PieChartSerie(reader);
                    series.Add(serie);
                }
                else if (reader.XmlReader.LocalName == "dLbls" && reader.XmlReader.NamespaceURI == Namespace.Chart && reader.XmlReader.IsStartElement())
                {
                    dataLabels = new DataLabels(reader);
                }
                else if (reader.XmlReader.LocalName == "varyColors" && reader.XmlReader.NamespaceURI == Namespace.Chart && reader.XmlReader.IsStartElement())
                {
                    string varyColorsString = reader.XmlReader.GetAttribute("val");
                    // A missing or empty val is read as true, even though the VaryColors getter
                    // reports an absent value as false.
                    varyColors = varyColorsString != null && varyColorsString.Length > 0 ? ChartsEnumUtil.ParseBoolean(varyColorsString) : (bool?)true; 
                }
                else if (reader.XmlReader.LocalName == "extLst" && reader.XmlReader.NamespaceURI == Namespace.Chart && reader.XmlReader.IsStartElement())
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
        /// Deep copy: the series, data labels and extension list are cloned, so editing the copy
        /// leaves this chart unchanged.
        /// </summary>
        public Pie3DChart Clone()
        {
            Pie3DChart clone = new Pie3DChart();

            if (dataLabels != null)
            {
                clone.dataLabels = dataLabels.Clone();
            }

            foreach (PieChartSerie item in series)
            {
                clone.series.Add(item.Clone());
            }

            clone.varyColors = varyColors;

            if (extensionList != null)
            {
                clone.extensionList = extensionList.Clone();
            }

            return clone;
        }

        /// <summary>
        /// Lets code that holds only a Chart reference obtain a copy of the concrete pie 3D type.
        /// </summary>
        internal override Chart CloneChart()
        {
            return Clone();
        }

        public override string ToString()
        {
            // Children are written in the order varyColors, ser, dLbls, extLst, and absent ones
            // are skipped. varyColors appears only after it has been read or assigned.
            string str = "<c:pie3DChart>";

            if (varyColors != null)
            {
                str += varyColors.Value == true ? "<c:varyColors val=\"1\"/>" : "<c:varyColors val=\"0\"/>";
            }

            for (int i = 0; i < series.Count; i++)
            {
                str += series[i].ToString();
            }

            if (dataLabels != null)
            {
                str += dataLabels.ToString();
            }

            if(extensionList != null)
            {
                str += extensionList.ToXml("c:extLst");
            }

            str += "</c:pie3DChart>";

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
        /// Specifies the default data label properties for this chart group.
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
        /// Gets a collection of pie series.
        /// </summary>
        public IList<PieChartSerie> Series
        {
            get
            {
                return series;
            }
        }

        /// <summary>
        /// Specifies whether this DrawingML chart shall use varying colors for the data points.
        /// </summary>
        public bool VaryColors
        {
            get
            {
                if (varyColors == null)
                {
                    return false;
                }

                return (bool)varyColors;
            }
            set
            {
                varyColors = value;   
            }
        }
    }
}
