/*
 * Holds the shape properties for a chart's leader lines, parsing them from a c:leaderLines element
 * and writing them back as the same element; Clone gives a deep copy.
 */
using System;
using Independentsoft.Office.Doc;
using System.Xml;

namespace Independentsoft.Office.Charts
{
    public class LeaderLines
    {
        /// <summary>
        /// This is never null, because it starts as an empty instance and is only replaced by a
        /// parsed one, so Clone and ToString use it without checks.
        /// </summary>
        private ChartShapeProperties chartShapeProperties = new ChartShapeProperties();

        public LeaderLines()
        {

        }

        /// <summary>
        /// Stops on the c:leaderLines end tag, or at once if the element is self-closing, so the
        /// caller's reader is left on this element's last node.
        /// </summary>
        internal LeaderLines(XmlReader reader)
        {
            while (true)
            {
                if (reader.LocalName == "spPr" && reader.NamespaceURI == OpenXmlNamespaces.Chart && reader.IsStartElement())
                {
                    chartShapeProperties = new ChartShapeProperties(reader);
                }


                if (reader.LocalName == "leaderLines" && reader.NamespaceURI == OpenXmlNamespaces.Chart && reader.NodeType == XmlNodeType.EndElement)
                {
                    break;
                }

                if (reader.IsEmptyElement && reader.LocalName == "leaderLines" && reader.NamespaceURI == OpenXmlNamespaces.Chart)
                {
                    break;
                }


                reader.Read();
            }
        }

        public LeaderLines Clone()
        {
            LeaderLines copy = new LeaderLines();

            copy.chartShapeProperties = chartShapeProperties.Clone();

            return copy;
        }


        public override string ToString()
        {
            string outXml = "<c:leaderLines>";

            string lnXml = chartShapeProperties.ToString();

            // Empty shape-property output is dropped, which gives <c:leaderLines></c:leaderLines>.
            if (!String.IsNullOrEmpty(lnXml))
            {
                outXml += lnXml;
            }


            outXml += "</c:leaderLines>";

            return outXml;
        }

        public ChartShapeProperties ChartShapeProperties
        {
            get { return chartShapeProperties; }
        }


    }
}
