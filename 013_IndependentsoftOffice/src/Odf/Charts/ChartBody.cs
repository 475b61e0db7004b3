/*
 * Holds the chart part of an office:body element: the chart:chart element's size, class and style
 * attributes, plus optional legend, plot area, title, subtitle and table children. The reader
 * constructor walks the XML from the body start tag to its end tag. It hands each recognised child
 * element to that child type's own reader constructor and keeps whichever one it read last.
 * ToString writes the same pieces back as nested office:body, office:chart and chart:chart
 * elements. Clone calls each child's own Clone instead of reusing the child references.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;

namespace Independentsoft.Office.Odf.Charts
{    
    public class ChartBody : IContentElement
    {
        /// <summary>
        /// Null when no svg:width attribute was read or set, and ToString then leaves the attribute
        /// out; height behaves the same way.
        /// </summary>
        private Size width;
        private Size height;
        /// <summary>
        /// Defaults to Area and keeps that value when the chart:class attribute is missing or
        /// empty; ToString always writes a chart:class value from it.
        /// </summary>
        private ChartType type = ChartType.Area;
        private string style;
        private Legend legend;
        private PlotArea plotArea;
        private Table table;
        private Title title;
        private Subtitle subtitle;
        /// <summary>
        /// Set only through the explicit IContentElement.SetParent, and not copied by Clone.
        /// </summary>
        private IContentElement parent;

        internal ChartBody()
        {
        }

        /// <summary>
        /// Expects the reader on the office:body start tag and leaves it on the matching end tag,
        /// or on the body itself when it is empty, so the caller's next Read moves past the body.
        /// </summary>
        internal ChartBody(OdfReader reader)
        {
            Parse(reader);
        }

        private void Parse(OdfReader reader)
        {
            // Reads node by node until the office:body end tag; the office:chart wrapper and any
            // element not tested below are passed over.
            while (true)
            {
                // Only the attributes of chart:chart are taken here; its children are picked up on
                // later passes, because the reader stays on this start tag until the Read at the
                // bottom.
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "chart" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:chart:1.0")
                {
                    style = reader.XmlReader.GetAttribute("style-name", "urn:oasis:names:tc:opendocument:xmlns:chart:1.0");

                    string typeAttribute = reader.XmlReader.GetAttribute("class", "urn:oasis:names:tc:opendocument:xmlns:chart:1.0");
                    
                    if(typeAttribute != null && typeAttribute.Length > 0)
                    {                        
                        type = Internal.OdfEnumConverter.ConvertToChartType(typeAttribute);
                    }  

                    string widthAttribute = reader.XmlReader.GetAttribute("width", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");

                    if (widthAttribute != null && widthAttribute.Length > 0)
                    {
                        width = new Size(widthAttribute);
                    }

                    string heightAttribute = reader.XmlReader.GetAttribute("height", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");

                    if (heightAttribute != null && heightAttribute.Length > 0)
                    {
                        height = new Size(heightAttribute);
                    }
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "legend" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:chart:1.0")
                {
                    // The child's constructor takes over the reader from this start tag; a second
                    // legend element replaces the first, and the same holds for each child below.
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
                    // The table child is matched in the table namespace, unlike the
                    // chart-namespace children above.
                    table = new Table(reader);
                }

                // This check runs on every node, including one just handed to a child, so an empty
                // office:body stops the loop on its first pass.
                if (reader.XmlReader.LocalName == "body" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:office:1.0")
                {
                    if (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement)
                    {
                        break;
                    }
                }

                reader.XmlReader.Read();
            }

        }

        /// <summary>
        /// Gets the content elements (children).
        /// </summary>
        /// <returns>A list of the child content elements.</returns>
        public IList<IContentElement> GetContentElements()
        {
            // Always returns a new empty list: the chart's children are reached through the
            // properties, and changes to the returned list do not reach this object.
            return new List<IContentElement>();
        }

        /// <summary>
        /// Gets the parent content element.
        /// </summary>
        /// <returns>The parent content element or <c>null</c> if it doesn't exist.</returns>
        public IContentElement GetParent()
        {
            return parent;
        }

        /// <summary>
        /// Explicit implementation, so a caller needs an IContentElement reference to set the
        /// parent.
        /// </summary>
        void IContentElement.SetParent(IContentElement parent)
        {
            this.parent = parent;
        }

        /// <summary>
        /// Sizes and children are copied through their own Clone methods and null fields stay null;
        /// type and style are copied as values, and the parent is not copied, so the clone starts
        /// detached.
        /// </summary>
        internal ChartBody Clone()
        {
            ChartBody clone = new ChartBody();

            if (width != null)
            {
                clone.width = width.Clone();
            }            

            if (height != null)
            {
                clone.height = height.Clone();
            }

            clone.type = type;
            clone.style = style;

            if (legend != null)
            {
                clone.legend = legend.Clone();
            }

            if (plotArea != null)
            {
                clone.plotArea = plotArea.Clone();
            }

            if (table != null)
            {
                clone.table = table.Clone();
            }

            if (title != null)
            {
                clone.title = title.Clone();
            }

            if (subtitle != null)
            {
                clone.subtitle = subtitle.Clone();
            }

            return clone;
        }        

        public override string ToString()
        {
            string attributes = "";

            if (width != null)
            {
                attributes = attributes + " svg:width=\"" + width.ToString() + "\"";
            }

            if (height != null)
            {
                attributes = attributes + " svg:height=\"" + height.ToString() + "\"";
            }

            // chart:class has no null check because the enum always holds a value; the style goes
            // through EncodeString, while width and height are written exactly as Size.ToString
            // returns them.
            attributes = attributes + " chart:class=\"" + Internal.OdfEnumConverter.ConvertChartType(type) + "\"";
            
            if (style != null)
            {
                attributes = attributes + " chart:style-name=\"" + Independentsoft.Office.Odf.Internal.OdfUtils.EncodeString(style) + "\"";
            }

            // The 16,384-character capacity is only a starting size; the builder grows for larger
            // charts.
            StringBuilder chart = new StringBuilder(1024 * 16);
            chart.Append("<office:body>");
            chart.Append("<office:chart>");
            // Attributes go out in the order width, height, class, style; children follow in the
            // order legend, plot area, title, subtitle, table, each left out when null.
            chart.Append("<chart:chart" + attributes + ">");

            if (legend != null)
            {
                chart.Append(legend.ToString());
            }

            if (plotArea != null)
            {
                chart.Append(plotArea.ToString());
            }

            if (title != null)
            {
                chart.Append(title.ToString());
            }

            if (subtitle != null)
            {
                chart.Append(subtitle.ToString());
            }

            if (table != null)
            {
                chart.Append(table.ToString());
            }

            chart.Append("</chart:chart>");
            chart.Append("</office:chart>");
            chart.Append("</office:body>");

            return chart.ToString();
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

        /// <summary>
        /// Any value is accepted here; it becomes text only when ToString passes it to
        /// ConvertChartType.
        /// </summary>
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
