/*
 * Holds the chart:chart element of an ODF chart body: its size, class and style name, and the
 * legend, plot area, title, subtitle and data table it contains. Parsing runs from office:body to
 * the end of that element. It reads attributes off the chart:chart start tag and hands known
 * children to their own constructors, while any other direct child of chart:chart is kept as raw
 * XML. ToString wraps everything in office:body and office:chart and writes the parts in a fixed
 * order, so unknown children are written back, though not at their original position.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.Xml.Schema;

//http://docs.oasis-open.org/office/OpenDocument/v1.3/OpenDocument-v1.3-part3-schema.html

namespace Independentsoft.Office.Odf.Charts
{
    public class ChartBody : IContentElement
    {
        private Size width;
        private Size height;
        /// <summary>
        /// Area is used when chart:class is missing or empty.
        /// </summary>
        private ChartType type = ChartType.Area;
        private string style;

        private Legend legend;
        private PlotArea plotArea;
        private Table table;
        private Title title;
        private Subtitle subtitle;
        /// <summary>
        /// Raw XML of direct children of chart:chart that no parser here handles, appended again on
        /// save.
        /// </summary>
        private IList<string> verbatimChildren = new List<string>();

        private IContentElement parent;

        internal ChartBody()
        {
        }

        internal ChartBody(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string endName = "body";
            string endNamespace = "urn:oasis:names:tc:opendocument:xmlns:office:1.0";
            // Stays -1 until chart:chart is met, so nothing before that element is captured as a
            // verbatim child.
            int chartDepth = -1;

            while (true)
            {
                // Size, class and style come from this start tag. Width and height are replaced
                // only when their svg attributes are non-empty; otherwise they stay null and are
                // omitted on save.
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "chart" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:chart:1.0")
                {
                    chartDepth = reader.XmlReader.Depth;
                    this.style = reader.XmlReader.GetAttribute("style-name", "urn:oasis:names:tc:opendocument:xmlns:chart:1.0");

                    string chartTypeString = reader.XmlReader.GetAttribute("class", "urn:oasis:names:tc:opendocument:xmlns:chart:1.0");
                    if (chartTypeString != null && chartTypeString.Length > 0)
                    {
                        this.type = EnumUtil.ParseChartType(chartTypeString);
                    }

                    string widthString = reader.XmlReader.GetAttribute("width", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
                    string heightString = reader.XmlReader.GetAttribute("height", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");

                    if (widthString != null && widthString.Length > 0)
                    {
                        this.width = new Size(widthString);
                    }

                    if (heightString != null && heightString.Length > 0)
                    {
                        this.height = new Size(heightString);
                    }
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "legend" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:chart:1.0")
                {
                    legend = new Legend(reader);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "plot-area" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:chart:1.0")
                {
                    plotArea = new PlotArea(reader);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "title" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:chart:1.0")
                {
                    title = new Title(reader);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "subtitle" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:chart:1.0")
                {
                    subtitle = new Subtitle(reader);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "table" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:table:1.0")
                {
                    table = new Table(reader);
                }
                else if (reader.XmlReader.IsStartElement() && chartDepth >= 0 && reader.XmlReader.Depth == chartDepth + 1)
                {
                    // Null or empty results are dropped rather than stored.
                    string childXml = Util.ReadCurrentElementXml(reader);
                    if (childXml != null && childXml.Length > 0)
                    {
                        verbatimChildren.Add(childXml);
                    }
                }

                // Only the office:body end stops the loop; the chart:chart end tag is simply read
                // past.
                if (reader.XmlReader.LocalName == endName && reader.XmlReader.NamespaceURI == endNamespace && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        public IList<IContentElement> GetContentElements()
        {
            return new List<IContentElement>();
        }

        public IContentElement GetParent()
        {
            return parent;
        }

        void IContentElement.SetParent(IContentElement parent)
        {
            this.parent = parent;
        }

        /// <summary>
        /// Deep copy of the parsed parts: the verbatim XML strings are copied into the new list,
        /// and the parent is not carried over.
        /// </summary>
        internal ChartBody Clone()
        {
            ChartBody text = new ChartBody();

            foreach(string xml in verbatimChildren)
            {
                text.verbatimChildren.Add(xml);
            }

            if (width != null)
            {
                text.width = width.Clone();
            }

            if (height != null)
            {
                text.height = height.Clone();
            }

            text.type = this.type;
            text.style = this.style;

            if (legend != null)
            {
                text.legend = this.legend.Clone();
            }

            if (plotArea != null)
            {
                text.plotArea = this.plotArea.Clone();
            }

            if (table != null)
            {
                text.table = this.table.Clone();
            }

            if (title != null)
            {
                text.title = this.title.Clone();
            }

            if (subtitle != null)
            {
                text.subtitle = this.subtitle.Clone();
            }

            return text;
        }

        public override string ToString()
        {
            string attributes = "";
            if (width != null)
            {
                attributes += " " + "svg:width=\"" + this.width.ToString() + "\"";
            }

            if (height != null)
            {
                attributes += " " + "svg:height=\"" + this.height.ToString() + "\"";
            }

            // The class is always written, so a body with no parsed class saves as area.
            attributes += " " + "chart:class=\"" + EnumUtil.ParseChartType(type) + "\"";

            if (style != null)
            {
                attributes += " " + "chart:style-name=\"" + Util.EncodeEscapeCharacters(style) + "\"";
            }

            StringBuilder sb = new StringBuilder(16 * 1024);
            sb.Append("<office:body>");

            sb.Append("<office:chart>");
            sb.Append("<chart:chart" + attributes + ">");

            if (legend != null)
            {
                sb.Append(legend.ToString());
            }

            if (plotArea != null)
            {
                sb.Append(plotArea.ToString());
            }

            if (title != null)
            {
                sb.Append(title.ToString());
            }

            if (subtitle != null)
            {
                sb.Append(subtitle.ToString());
            }

            // Unknown children follow the title and subtitle and come before the table, whatever
            // their original order.
            for (int i = 0; i < verbatimChildren.Count; i++)
            {
                sb.Append(verbatimChildren[i]);
            }

            if (table != null)
            {
                sb.Append(table.ToString());
            }

            sb.Append("</chart:chart>");
            sb.Append("</office:chart>");

            sb.Append("</office:body>");
            
            return sb.ToString();
        }

        public Size Width
        {
            get { return width; }
            set { width = value; }
        }

        public Size Height
        {
            get { return height; }
            set { height = value; }
        }

        public ChartType Type
        {
            get { return type; }
            set { type = value; }
        }

        public string Style
        {
            get { return style; }
            set { style = value; }
        }

        public Legend Legend
        {
            get { return legend; }
            set { legend = value; }
        }

        public PlotArea PlotArea
        {
            get { return plotArea; }
            set { plotArea = value; }
        }

        public Title Title
        {
            get { return title; }
            set { title = value; }
        }

        public Subtitle Subtitle
        {
            get { return subtitle; }
            set { subtitle = value; }
        }

        public Table Table
        {
            get { return table; }
            set { table = value; }
        }
    }
}
