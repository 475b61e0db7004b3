/*
 * Models a chart legend: its position, per-entry overrides, optional layout, overlay flag, and
 * shape and text properties. The reader constructor walks the c:legend subtree and hands each
 * recognised child to the matching class's parser. ToString rebuilds the element from the fields,
 * and Clone deep-copies every reference-typed member so the copy shares no mutable objects with
 * the source. Shared mapping helpers turn attribute strings into enum and boolean values in both
 * directions.
 */
using System;
using System.Collections.Generic;
using Independentsoft.Office.Doc;
using System.Xml;

namespace Independentsoft.Office.Charts
{
    public class Legend
    {
        /// <summary>
        /// Kept in document order, and Entries exposes this same list, so callers add or remove
        /// entries through it directly.
        /// </summary>
        private IList<LegendEntry> legendEntries = new List<LegendEntry>();

        private Layout layout;
        private bool overlay;

        private ChartShapeProperties chartShapeProperties = new ChartShapeProperties();
        private TextProperties textProperties = new TextProperties();

        /// <summary>
        /// None means no position was read or set, and in that case ToString omits c:legendPos.
        /// </summary>
        private LegendPosition position = LegendPosition.None;


        public Legend()
        {

        }

        internal Legend(XmlReader reader)
        {
            // The reader must sit on the c:legend start tag. The loop ends on its end tag, or
            // immediately for a self-closing legend, leaving the reader there; children not tested
            // below are passed over by the Read at the bottom.
            while (!(reader.LocalName == "legend" && reader.NamespaceURI == OpenXmlNamespaces.Chart && reader.NodeType == XmlNodeType.EndElement))
            {
                if (reader.LocalName == "legendPos" && reader.NamespaceURI == OpenXmlNamespaces.Chart && reader.IsStartElement())
                {
                    string valAttValue = reader.GetAttribute("val");

                    // A missing or empty val leaves the position as it was, None by default.
                    if (valAttValue != null && valAttValue.Length > 0)
                    {
                        position = Internal.Util.MapLegendPosition(valAttValue);
                    }
                }

                // LegendEntry reads up to its own end tag, so a c:txPr nested inside an entry is
                // taken by the entry and never reaches the legend-level txPr check below.
                if (reader.LocalName == "legendEntry" && reader.NamespaceURI == OpenXmlNamespaces.Chart && reader.IsStartElement())
                {
                    LegendEntry legendEntry = new LegendEntry(reader);
                    legendEntries.Add(legendEntry);
                }


                // Layout likewise consumes the whole c:layout subtree, leaving the reader on its
                // end tag before the next Read.
                if (reader.LocalName == "layout" && reader.NamespaceURI == OpenXmlNamespaces.Chart && reader.IsStartElement())
                {
                    layout = new Layout(reader);
                }

                if (reader.LocalName == "overlay" && reader.NamespaceURI == OpenXmlNamespaces.Chart && reader.IsStartElement())
                {
                    string valAttValue = reader.GetAttribute("val");

                    if (valAttValue != null && valAttValue.Length > 0)
                    {
                        // Any non-empty val goes to the boolean mapper, while an absent or empty
                        // val keeps overlay false.
                        overlay = Internal.Util.MapOoxBoolean(valAttValue);
                    }
                }

                if (reader.LocalName == "spPr" && reader.NamespaceURI == OpenXmlNamespaces.Chart && reader.IsStartElement())
                {
                    chartShapeProperties = new ChartShapeProperties(reader);
                }

                if (reader.LocalName == "txPr" && reader.NamespaceURI == OpenXmlNamespaces.Chart && reader.IsStartElement())
                {
                    textProperties = new TextProperties(reader);
                }

                if (reader.LocalName == "legend" && reader.NamespaceURI == OpenXmlNamespaces.Chart && reader.NodeType == XmlNodeType.EndElement)
                {
                    break;
                }

                if (reader.IsEmptyElement && reader.LocalName == "legend" && reader.NamespaceURI == OpenXmlNamespaces.Chart)
                {
                    break;
                }


                reader.Read();
            }
        }

        public Legend Clone()
        {
            Legend copy = new Legend();

            foreach (LegendEntry legendEntry in legendEntries)
            {
                copy.legendEntries.Add(legendEntry.Clone());
            }


            if (layout != null)
            {
                copy.layout = layout.Clone();
            }

            copy.overlay = overlay;

            copy.chartShapeProperties = chartShapeProperties.Clone();
            copy.textProperties = textProperties.Clone();

            copy.position = position;


            return copy;
        }


        public override string ToString()
        {
            string outXml = "<c:legend>";

            // Children are written in the order the DrawingML chart schema sets for a legend:
            // position, entries, layout, overlay, shape properties, then text properties.
            if (position != LegendPosition.None)
            {
                outXml += "<c:legendPos val=\"" + (Internal.Util.MapLegendPosition(position)) + "\"/>";
            }


            for (int i = 0; i < legendEntries.Count; i++)
            {
                outXml += legendEntries[i].ToString();
            }


            if (layout != null)
            {
                outXml += layout.ToString();
            }

            // Overlay is always written, as 1 or 0, unlike the optional elements around it.
            if (overlay)
            {
                outXml += "<c:overlay val=\"1\"/>";
            }
            else
            {
                outXml += "<c:overlay val=\"0\"/>";
            }

            // Shape and text properties are included only when their own serialisation is
            // non-empty.
            var chartShapePropertiesXml = chartShapeProperties.ToString();

            if (!String.IsNullOrEmpty(chartShapePropertiesXml))
            {
                outXml += chartShapePropertiesXml;
            }

            var textPropertiesXml = textProperties.ToString();

            if (!String.IsNullOrEmpty(textPropertiesXml))
            {
                outXml += textPropertiesXml;
            }


            outXml += "</c:legend>";

            return outXml;
        }

        public LegendPosition Position
        {
            get { return position; }
            set { position = value; }
        }

        public IList<LegendEntry> Entries
        {
            get { return legendEntries; }
        }

        public Layout Layout
        {
            get { return layout; }
            set { layout = value; }
        }

        public bool Overlay
        {
            get { return overlay; }
            set { overlay = value; }
        }

        public ChartShapeProperties ChartShapeProperties
        {
            get { return chartShapeProperties; }
        }

        public TextProperties TextProperties
        {
            get { return textProperties; }
        }
    }
}
