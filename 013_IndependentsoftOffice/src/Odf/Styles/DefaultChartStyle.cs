/*
 * Represents the default style for charts, with chart, graphic, paragraph and text property
 * groups. Reading starts with the Chart family already set by the parameterless constructor. Read
 * then replaces a group each time its child element appears, until the default-style element ends
 * or turns out to be self-closing. ToString appends each non-empty group in the order chart,
 * graphic, paragraph, text, and lets the base class wrap the result.
 */
using System.Xml;

namespace Independentsoft.Office.Odf.Styles
{
    public class DefaultChartStyle : DefaultStyle
    {
        /// <summary>
        /// The groups start as empty instances, so the getters and Clone never see null.
        /// </summary>
        private ChartProperties chartProperties = new ChartProperties();
        private GraphicProperties graphicProperties = new GraphicProperties();
        private ParagraphProperties paragraphProperties = new ParagraphProperties();
        private TextProperties textProperties = new TextProperties();

        public DefaultChartStyle()
        {
            styleFamily        = StyleFamily.Chart;
        }

        internal DefaultChartStyle(StyleReader reader) : this()
        {
            Read(reader);
        }

        private void Read(StyleReader reader)
        {
            // The reader is expected to be on the default-style start element; it moves forward
            // one node per pass until the matching end tag.
            while (!(reader.XmlReader.NodeType == XmlNodeType.EndElement && reader.XmlReader.LocalName == "default-style" && reader.XmlReader.NamespaceURI == OdfNamespaces.STYLE))
            {
                // The checks form one else-if chain, so at most one property group is read per
                // pass before the end checks and the next Read call.
                if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "chart-properties" && reader.XmlReader.NamespaceURI == OdfNamespaces.STYLE)
                {
                    chartProperties = new ChartProperties(reader);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "graphic-properties" && reader.XmlReader.NamespaceURI == OdfNamespaces.STYLE)
                {
                    graphicProperties = new GraphicProperties(reader);
                }        
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "text-properties" && reader.XmlReader.NamespaceURI == OdfNamespaces.STYLE)
                {
                    textProperties = new TextProperties(reader);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "paragraph-properties" && reader.XmlReader.NamespaceURI == OdfNamespaces.STYLE)
                {
                    paragraphProperties = new ParagraphProperties(reader);
                }

                if (reader.XmlReader.LocalName == "default-style" && reader.XmlReader.NamespaceURI == OdfNamespaces.STYLE && reader.XmlReader.NodeType == XmlNodeType.EndElement)
                {
                    break;
                }

                // Needed for a default-style element with no children: no end element follows, so
                // the outer condition alone would not stop the loop here.
                if (reader.XmlReader.LocalName == "default-style" && reader.XmlReader.NamespaceURI == OdfNamespaces.STYLE && reader.XmlReader.IsEmptyElement)
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Makes a deep copy: every property group is cloned, so later edits to either style stay
        /// separate.
        /// </summary>
        public DefaultChartStyle Clone()
        {
            return new DefaultChartStyle()
            {
                chartProperties          = chartProperties.Clone(),               
                graphicProperties        = graphicProperties.Clone(),
                styleFamily              = styleFamily,              
                paragraphProperties      = paragraphProperties.Clone(),
                textProperties           = textProperties.Clone()
           };
        }

        public override string ToString()
        {
            string xml = "";

            // Empty groups are skipped; if all four are empty, the base ToString receives an empty
            // string.
            string chartPropertiesString = chartProperties.ToString();
            if (!ChartProperties.IsEmpty(chartPropertiesString))
            {
                xml += chartPropertiesString;
            }

            string graphicPropertiesString = graphicProperties.ToString();
            if (!GraphicProperties.IsEmpty(graphicPropertiesString))
            {
                xml += graphicPropertiesString;
            }

            string paragraphPropertiesString = paragraphProperties.ToString();
            if (!ParagraphProperties.IsEmpty(paragraphPropertiesString))
            {
                xml += paragraphPropertiesString;
            }
       
            string textPropertiesString = textProperties.ToString();
            if (!TextProperties.IsEmpty(textPropertiesString))
            {
                xml += textPropertiesString;
            }

            return ToString(xml);
        }

        /// <summary>
        /// There is no setter: the group is edited through the returned object.
        /// </summary>
        public ChartProperties ChartProperties
        {
            get { return chartProperties; }
        }

        public GraphicProperties GraphicProperties
        {
            get { return graphicProperties; }
        }       

        public ParagraphProperties ParagraphProperties
        {
            get { return paragraphProperties; }
        }

        public TextProperties TextProperties
        {
            get { return textProperties; }
        }
    }
}
