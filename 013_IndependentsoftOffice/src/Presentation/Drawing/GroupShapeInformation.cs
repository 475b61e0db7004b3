/*
 * Reads and writes the p:nvGrpSpPr block of a group shape, which holds three parts: group locking
 * (cNvGrpSpPr), drawing properties (cNvPr) and application properties (nvPr). The parsing
 * constructor moves the shared reader forward and hands each of these child elements to that
 * part's own parser. Clone and ToString treat the three parts together. GroupShape's ID, Name,
 * Locking and similar properties read and write through the internal getters here.
 */
namespace Independentsoft.Office.Presentation.Drawing
{
	internal class GroupShapeInformation
	{
        /// <summary>
        /// Every field starts as a default instance and is only ever replaced by another new
        /// object, so the getters never return null and a group built in code needs no parsing.
        /// </summary>
        GroupShapeLocking locking = new GroupShapeLocking();
        NonVisualDrawingProperties nonVisualDrawingProperties = new NonVisualDrawingProperties();
        ApplicationNonVisualDrawingProperties nonVisualDrawingShapeProperties = new ApplicationNonVisualDrawingProperties();
        
        internal GroupShapeInformation()
        {           
        }
        
        internal GroupShapeInformation(InternalXmlReader parameters)
        {
            ParseElement(parameters);
		}		

        /// <summary>
        /// Children are matched only by local name and the p namespace, not by depth. The reader is
        /// advanced only after the end test, so a child parser that stops on its own end tag is
        /// stepped past by the next Read.
        /// </summary>
        private void ParseElement(InternalXmlReader parameters)
        {
            while (true)
            {
                if (parameters.XmlReader.LocalName == "cNvGrpSpPr" && parameters.XmlReader.NamespaceURI == Namespace.P && parameters.XmlReader.IsStartElement())
                {
                    locking = new GroupShapeLocking(parameters);
                }
                else if (parameters.XmlReader.LocalName == "cNvPr" && parameters.XmlReader.NamespaceURI == Namespace.P && parameters.XmlReader.IsStartElement())
                {
                    nonVisualDrawingProperties = new NonVisualDrawingProperties(parameters);
                }
                else if (parameters.XmlReader.LocalName == "nvPr" && parameters.XmlReader.NamespaceURI == Namespace.P && parameters.XmlReader.IsStartElement())
                {
                    nonVisualDrawingShapeProperties = new ApplicationNonVisualDrawingProperties(parameters);
                }

                // An empty <p:nvGrpSpPr/> also ends the loop, before any Read, leaving all three
                // parts at their defaults.
                if (parameters.XmlReader.LocalName == "nvGrpSpPr" && parameters.XmlReader.NamespaceURI == Namespace.P && (parameters.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || parameters.XmlReader.IsEmptyElement))
                {
                    break;
                }

                parameters.XmlReader.Read();
            }
        }

        /// <summary>
        /// Each part is copied through its own Clone, so changes to the copy's locking or drawing
        /// properties don't reach the source.
        /// </summary>
        public GroupShapeInformation Clone()
        {
            GroupShapeInformation clone = new GroupShapeInformation();

            clone.locking = locking.Clone();
            clone.nonVisualDrawingProperties = nonVisualDrawingProperties.Clone();
            clone.nonVisualDrawingShapeProperties = nonVisualDrawingShapeProperties.Clone();

            return clone;
        }

        /// <summary>
        /// Parts are written in the order cNvPr, cNvGrpSpPr, nvPr, not in field order. Only cNvPr
        /// can be left out, when NonVisualDrawingProperties.IsEmpty rejects its text; locking and
        /// nvPr are always appended.
        /// </summary>
        public override string ToString()
        {
            string retVal = "<p:nvGrpSpPr>";

            string drawingProperties = nonVisualDrawingProperties.ToString();

            if(!NonVisualDrawingProperties.IsEmpty(drawingProperties))
            {
                retVal = retVal + drawingProperties;
            }

            retVal = retVal + locking.ToString();
            
            retVal = retVal + nonVisualDrawingShapeProperties.ToString();
            
            retVal = retVal + "</p:nvGrpSpPr>";
            
            return retVal;
        }
        
        /// <summary>
        /// Returns true only for the exact string "nvPr".
        /// </summary>
        internal static bool IsNull(string source)
        {
            return source == "nvPr";
        }

		internal GroupShapeLocking GroupShapeLocking
        {
            get
            {
				return locking;
            }
        }
        
        internal NonVisualDrawingProperties NonVisualDrawingProperties
        {
            get
            {
                return nonVisualDrawingProperties;
            }
        }
        
        internal ApplicationNonVisualDrawingProperties NonVisualDrawingShapeProperties
        {
            get
            {
                return nonVisualDrawingShapeProperties;
            }
        }
	}
}
