/*
 * Loads and writes the content XML of a chart document: the chart body, automatic styles, scripts
 * and font declarations. Parse reads the given bytes through an InternalXmlReader and copies an
 * office:version attribute into the owning Document. It then hands each recognised top-level
 * element to the matching type's reader constructor and collects font-face elements itself.
 * ToString rebuilds an office:document-content element from the four held parts, and Clone copies
 * each part through its own Clone. Each field starts with an empty default, so a section missing
 * from the input keeps that default instead of becoming null.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.IO;

namespace Independentsoft.Office.Odf
{
    internal class InternalChart
    {
        /// <summary>
        /// Replaced when office:body is found; if none is, ToString still writes a body holding an
        /// empty chart with the default Area class.
        /// </summary>
        private Charts.ChartBody chart = new Charts.ChartBody();
        private Styles.AutomaticStyles automaticStyles = new Styles.AutomaticStyles();
        /// <summary>
        /// Parse appends to this list without clearing it, so parsing twice into the same instance
        /// adds up the fonts.
        /// </summary>
        private IList<Styles.Font> fonts = new List<Styles.Font>();
        private OfficeScripts officeScripts = new OfficeScripts();        

        internal InternalChart()
        {
        }        

        internal InternalChart(byte[] data, Document document)
        {
            Parse(data, document);
        }

        internal void Parse(byte[] data, Document document)
        {
            MemoryStream memoryStream = new MemoryStream(data);
            try
            {
                InternalXmlReader reader = new InternalXmlReader(memoryStream);
                reader.MainDocument = document;

                // The attribute is read before the first Read, from wherever InternalXmlReader
                // leaves the reader when constructed; a missing attribute leaves document.version
                // unchanged.
                string version = reader.XmlReader.GetAttribute("version", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");

                if (version != null)
                {
                    document.version = version;
                }

                // ChartBody stops on the office:body end tag, so this loop's Read then moves on to
                // whatever follows the body.
                while (reader.XmlReader.Read())
                {
                    if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "body" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:office:1.0")
                    {
                        chart = new Charts.ChartBody(reader);
                    }
                    else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "automatic-styles" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:office:1.0")
                    {
                        automaticStyles = new Styles.AutomaticStyles(reader);
                    }
                    else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "scripts" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:office:1.0")
                    {
                        officeScripts = new OfficeScripts(reader);
                    }
                    else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "font-face-decls" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:office:1.0")
                    {
                        // Collects every style:font-face inside office:font-face-decls; an empty
                        // declarations element ends this loop on its first pass, and the outer
                        // Read moves on.
                        while (true)
                        {
                            if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "font-face" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:style:1.0")
                            {
                                Styles.Font font = new Styles.Font(reader);
                                fonts.Add(font);
                            }

                            if (reader.XmlReader.LocalName == "font-face-decls" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:office:1.0")
                            {
                                if (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement)
                                {
                                    break;
                                }
                            }

                            reader.XmlReader.Read();
                        }
                    }
                }
            }
            finally
            {
                // The stream is disposed even when parsing throws.
                if (memoryStream != null)
                {
                    memoryStream.Dispose();
                }
            }
        }

        /// <summary>
        /// Every part is copied through its Clone, and fonts are cloned one by one into the new
        /// instance's own list, so edits to the clone's font list do not reach this instance.
        /// </summary>
        internal InternalChart Clone()
        {
            InternalChart clone = new InternalChart();

            clone.automaticStyles = automaticStyles.Clone();

            clone.chart = chart.Clone();            

            foreach (Styles.Font font in fonts)
            {
                clone.fonts.Add(font.Clone());
            }

            clone.officeScripts = officeScripts.Clone();

            return clone;
        }

        public override string ToString()
        {
            // This local builder is named chart, so the chart body field has to be reached as
            // this.chart below.
            StringBuilder chart = new StringBuilder(1024 * 16);
            chart.Append("<office:document-content"
                + " xmlns:office=\"urn:oasis:names:tc:opendocument:xmlns:office:1.0\""
                + " xmlns:style=\"urn:oasis:names:tc:opendocument:xmlns:style:1.0\""
                + " xmlns:text=\"urn:oasis:names:tc:opendocument:xmlns:text:1.0\""
                + " xmlns:table=\"urn:oasis:names:tc:opendocument:xmlns:table:1.0\""
                + " xmlns:draw=\"urn:oasis:names:tc:opendocument:xmlns:drawing:1.0\""
                + " xmlns:number=\"urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0\""
                + " xmlns:fo=\"urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0\""
                + " xmlns:chart=\"urn:oasis:names:tc:opendocument:xmlns:chart:1.0\""
                + " xmlns:dr3d=\"urn:oasis:names:tc:opendocument:xmlns:dr3d:1.0\""
                + " xmlns:math=\"http://www.w3.org/1998/Math/MathML\""
                + " xmlns:form=\"urn:oasis:names:tc:opendocument:xmlns:form:1.0\""
                + " xmlns:script=\"urn:oasis:names:tc:opendocument:xmlns:script:1.0\""
                + " xmlns:dom=\"http://www.w3.org/2001/xml-events\""
                + " xmlns:xforms=\"http://www.w3.org/2002/xforms\""
                + " xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\""
                + " xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\""
                + " xmlns:dc=\"http://purl.org/dc/elements/1.1/\""
                + " xmlns:meta=\"urn:oasis:names:tc:opendocument:xmlns:meta:1.0\""
                + " xmlns:ooo=\"http://openoffice.org/2004/office\""
                + " xmlns:svg=\"urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0\""
                + " xmlns:drawooo=\"http://openoffice.org/2010/draw\""
                + " xmlns:calcext=\"urn:org:documentfoundation:names:experimental:calc:xmlns:calcext:1.0\""
                + " xmlns:tableooo=\"http://openoffice.org/2009/table\""
                + " xmlns:drawext=\"urn:org:documentfoundation:names:experimental:office:xmlns:drawing:1.0\"");
            // The version written is always 1.2, whatever version Parse read.
            chart.Append(" office:version=\"1.2\">");

            // Scripts are written only when there is at least one event listener or script, so an
            // empty OfficeScripts adds nothing.
            if (officeScripts.EventListeners.Count > 0 || officeScripts.Scripts.Count > 0)
            {
                chart.Append(officeScripts.ToString());
            }

            if (fonts.Count > 0)
            {
                chart.Append("<office:font-face-decls>");

                for (int i = 0; i < fonts.Count; i++)
                {
                    // Append(object) calls each Font's ToString to get its XML.
                    chart.Append(fonts[i]);
                }

                chart.Append("</office:font-face-decls>");
            }

            if (automaticStyles != null)
            {
                chart.Append(automaticStyles.ToString());
            }

            if (this.chart != null)
            {
                chart.Append(this.chart.ToString());
            }

            chart.Append("</office:document-content>");

            return chart.ToString();
        }

        /// <summary>
        /// These properties return the held objects themselves, so changes made through them show
        /// up in the next ToString output.
        /// </summary>
        internal Charts.ChartBody Chart => chart;

        internal Styles.AutomaticStyles AutomaticStyles => automaticStyles;

        internal IList<Styles.Font> Fonts => fonts;

        internal OfficeScripts OfficeScripts => officeScripts;
    }
}
