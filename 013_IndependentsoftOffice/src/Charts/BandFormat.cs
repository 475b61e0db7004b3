/*
 * Holds an index and shape properties read from a bandFmt element and writes them back as
 * chart-namespace XML. Parse advances the reader node by node and hands spPr to
 * ChartShapeProperties. It stops at the end of bandFmt. Clone and ToString both treat an index of
 * -1 as unset.
 */
using System;
using System.Xml;

namespace Independentsoft.Office.Charts
{
    public class BandFormat
    { 
        /// <summary>
        /// -1 means no index; ToString skips the idx element unless the value is 0 or more.
        /// </summary>
        private int index = -1;
        private ChartShapeProperties shapeProperties = new ChartShapeProperties();

        public BandFormat()
        {        
        }

        internal BandFormat(OpenXmlReader reader)
        {
            Parse(reader);
        }
                  
        private void Parse(OpenXmlReader reader)
        { 
            while(true)
            {                
                if(reader.Reader.LocalName == "idx" && reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.Reader.IsStartElement())
                {
                    string val = reader.Reader.GetAttribute("val");

                    if(val != null && val.Length > 0)
                    {
                        index = int.Parse(val);
                    }
                }
                else if(reader.Reader.LocalName == "spPr" && reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.Reader.IsStartElement())
                {
                    shapeProperties = new ChartShapeProperties(reader);
                }

                // Ends on the closing bandFmt tag or on a self-closing bandFmt, leaving the reader
                // on that node.
                if(reader.Reader.LocalName == "bandFmt" && reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && (reader.Reader.NodeType == XmlNodeType.EndElement || reader.Reader.IsEmptyElement))
                {
                    break;
                }

                reader.Reader.Read();
            }
        }

        public BandFormat Clone()
        {
            // The object initializer can set the private fields because it runs inside BandFormat,
            // and shapeProperties is never null, so it is cloned without a check.
            return new BandFormat{ index = index, shapeProperties = shapeProperties.Clone()};
        }
        
        public override string ToString()
        {
            string text = "";

            if (index > -1)
            {
                text = text + "<c:idx val=\"" + index.ToString() + "\"/>";
            }


            string shapePropertiesText = shapeProperties.ToString();

            if(!ChartShapeProperties.IsNullOrEmpty(shapePropertiesText))
            {
                text = text + shapePropertiesText;
            }

            text = text + "</c:bandFmt>";

            return text;
        }

        public int Index
        {
            get
            {
                return index;
            }
            set
            {
                index = value;
            }
        }

        public ChartShapeProperties ChartShapeProperties
        {
            get
            {
                return shapeProperties;
            }
        }
    }
}
