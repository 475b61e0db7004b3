/*
 * Describes an embedded-chart target inside a shape target, with an optional level and chart
 * sub-element type. The reader constructor takes both values from the attributes of a p:chart
 * element and then moves the reader to that element's end. ToString writes them back as a
 * self-closing p:chart, and CloneShapeTargetElement lets the base type copy it through Clone.
 */
using System;
using System.Xml;

namespace Independentsoft.Office.Presentation
{
	public class EmbeddedChartTargetElement : ShapeTargetElement
	{
        /// <summary>
        /// -1 marks an absent lvl, and ToString writes lvl only when it is zero or more, so level 0
        /// gives lvl="0" while -1 gives nothing.
        /// </summary>
        private long level = -1;
        private ChartSubElementType type = ChartSubElementType.None;
		
		public EmbeddedChartTargetElement()
		{

		}

        internal EmbeddedChartTargetElement(InternalXmlReader reader)
		{
            Parse(reader);
		}

        private void Parse(InternalXmlReader reader)
        {
            // Both attributes are read before the loop because GetAttribute only sees them while
            // the reader sits on the start element. Int64.Parse throws on non-numeric lvl text.
            string val = reader.XmlReader.GetAttribute("lvl");
			if(val != null && val.Length > 0){level = Int64.Parse(val);}                
            string id = reader.XmlReader.GetAttribute("chartElType");
			if(id != null && id.Length > 0){type = global::EnumConverter.ParseChartSubElementType(id);}

            while (!reader.XmlReader.EOF)
            {
                if (reader.XmlReader.LocalName == "chart" && reader.XmlReader.NamespaceURI == Namespace.P && reader.XmlReader.NodeType != XmlNodeType.EndElement && reader.XmlReader.IsEmptyElement)
                {
                    break;
                }
                else if (reader.XmlReader.LocalName == "chart" && reader.XmlReader.NamespaceURI == Namespace.P && reader.XmlReader.NodeType == XmlNodeType.EndElement)
                {
                    break;
                }

                reader.XmlReader.Read();
            }        
        }

        internal EmbeddedChartTargetElement Clone()
        {	
			EmbeddedChartTargetElement entry = new EmbeddedChartTargetElement();

			entry.level = level;
			entry.type = type;

			return entry;
		}

		internal override ShapeTargetElement CloneShapeTargetElement()
		{
			return Clone();
		}

        public override string ToString()
        {
            string attributes = "";

            if (type != ChartSubElementType.None) { attributes = attributes + " chartElType=\"" + global::EnumConverter.FormatChartSubElementType(type) + "\""; }                        

			if(level > -1){attributes = attributes + " lvl=\"" + level.ToString() + "\"";}            

			return "<p:chart" + attributes + "/>";
        }

        public long Level
        {
            get { return level; }
			set { level = value; }
        }

        public ChartSubElementType Type
        {
            get { return type; }
			set { type = value; }
        }     
    }
}
