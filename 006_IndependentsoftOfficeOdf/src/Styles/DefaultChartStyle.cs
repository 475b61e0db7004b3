/*
 * Models the default style for the chart family, with typed chart, graphic, paragraph and text
 * property blocks. Any other child element is kept as a raw XML string. Parse reads the
 * default-style element from start to end and sends each recognized property element to its own
 * parser. ToString puts the raw children first, then the four blocks in a fixed order, and hands
 * the result to the base ToString(string) overload.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Odf.Styles
{
    public class DefaultChartStyle : DefaultStyle
    {
        /// <summary>
        /// Unrecognized child elements as raw XML, written back in the order they were read.
        /// </summary>
        private IList<String> verbatimChildren = new List<String>();
        
        public ChartProperties ChartProperties
        {
            get
            {
                return chartProperties;
            }
        }

        public GraphicProperties GraphicProperties
        {
            get
            {
                return this.graphicProperties;
            }
        }

        public ParagraphProperties ParagraphProperties
        {
            get
            {
                return paragraphProperties;
            }
        }

        public TextProperties TextProperties
        {
            get
            {
                return textProperties;
            }
        }
        
        /// <summary>
        /// Default instances, so every property getter returns an object even when the input omits
        /// that element.
        /// </summary>
        private ChartProperties chartProperties = new ChartProperties();
        private GraphicProperties graphicProperties = new GraphicProperties();
        private ParagraphProperties paragraphProperties = new ParagraphProperties();        
        private TextProperties textProperties = new TextProperties();
   

        public DefaultChartStyle()
        {
            this.family = StyleFamily.Chart;
        }

        /// <summary>
        /// this() runs first so that family is Chart before Parse.
        /// </summary>
        internal DefaultChartStyle(InternalXmlReader reader)
            :this()
        {
            Parse(reader);
        }

        /// <summary>
        /// The branches accept the property elements in any order; when one appears twice, the
        /// later one wins.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            String tagName = "default-style";
            String tagNameSpace = Namespace.XlinkStyleNamespace;

            while (true)
            {
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "chart-properties" && reader.XmlReader.NamespaceURI == Namespace.XlinkStyleNamespace)
                {
                    this.chartProperties = new ChartProperties(reader);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "graphic-properties" && reader.XmlReader.NamespaceURI == Namespace.XlinkStyleNamespace)
                {
                    this.graphicProperties = new GraphicProperties(reader);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "text-properties" && reader.XmlReader.NamespaceURI == Namespace.XlinkStyleNamespace)
                {
                    this.textProperties = new TextProperties(reader);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "paragraph-properties" && reader.XmlReader.NamespaceURI == Namespace.XlinkStyleNamespace)
                {
                    this.paragraphProperties = new ParagraphProperties(reader);
                }
                else
                {
                    // Any other start element other than default-style itself is read out whole by
                    // Util.ReadCurrentElementXml and stored as text.
                    if (reader.XmlReader.IsStartElement() && reader.XmlReader.NodeType != XmlNodeType.EndElement)
                    {
                        if (!(reader.XmlReader.LocalName == tagName && reader.XmlReader.NamespaceURI == tagNameSpace))
                        {
                            verbatimChildren.Add(Util.ReadCurrentElementXml(reader));
                        }
                    }
                }

                // Stops at the closing default-style tag, or at once if the element was written in
                // empty form.
                if (reader.XmlReader.LocalName == tagName && reader.XmlReader.NamespaceURI == tagNameSpace)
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
        /// Each typed block is copied through its own Clone; raw strings go into a fresh list.
        /// </summary>
        public DefaultChartStyle Clone()
        {
            DefaultChartStyle cloned = new DefaultChartStyle();
            cloned.chartProperties = this.chartProperties.Clone();
            cloned.graphicProperties = this.graphicProperties.Clone();
            cloned.family = this.family;
            cloned.paragraphProperties = this.paragraphProperties.Clone();
            cloned.textProperties = this.textProperties.Clone();

            foreach (String verbatimChild in this.verbatimChildren)
            {
                cloned.verbatimChildren.Add(verbatimChild);
            }

            return cloned;
        }

        /// <summary>
        /// Output order is raw children, then chart, graphic, paragraph and text blocks.
        /// </summary>
        public override string ToString()
        {
            String outerXml = "";

            for (int i = 0; i < verbatimChildren.Count; i++)
            {
                outerXml += verbatimChildren[i];
            }

            String localOuterXml = chartProperties.ToString();

            // Each block is included if it was marked present or if its text is not empty by its
            // IsEmpty check.
            if (chartProperties.present || !ChartProperties.IsEmpty(localOuterXml))
            {
                outerXml += localOuterXml;
            }

            localOuterXml = graphicProperties.ToString();

            // The type is named in full here because the GraphicProperties property of this class
            // has the same name.
            if (graphicProperties.present || !Independentsoft.Office.Odf.Styles.GraphicProperties.IsEmpty(localOuterXml))
            {
                outerXml += localOuterXml;
            }

            localOuterXml = paragraphProperties.ToString();

            if (paragraphProperties.present || !ParagraphProperties.IsEmpty(localOuterXml))
            {
                outerXml += localOuterXml;
            }

            localOuterXml = textProperties.ToString();

            if (textProperties.present || !TextProperties.IsEmpty(localOuterXml))
            {
                outerXml += localOuterXml;
            }

            return ToString(outerXml);
        }
    }
}
