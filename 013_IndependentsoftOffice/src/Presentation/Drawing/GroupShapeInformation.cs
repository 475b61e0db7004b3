namespace Independentsoft.Office.Presentation.Drawing
{
	internal class GroupShapeInformation
	{
        GroupShapeLocking locking = new GroupShapeLocking();
        NonVisualDrawingProperties nonVisualDrawingProperties = new NonVisualDrawingProperties();
        NonVisualGroupDrawingShapeProperties nonVisualDrawingShapeProperties = new NonVisualGroupDrawingShapeProperties();
        
        internal GroupShapeInformation()
        {           
        }
        
        internal GroupShapeInformation(InternalParameters parameters)
        {
            ParseElement(parameters);
		}		

        /// <summary>
        /// Each child that is present replaces the default created in the field initializer.
        /// Children that are absent keep those defaults.
        /// </summary>
        private void ParseElement(InternalParameters parameters)
        {
            while (true)
            {
                if (parameters.Reader.LocalName == Name.GroupShapeLocking && parameters.Reader.NamespaceURI == Namespace.PresentationDrawingOpenXmlFormats && parameters.Reader.IsStartElement())
                {
                    locking = new GroupShapeLocking(parameters);
                }
                else if (parameters.Reader.LocalName == Name.NonVisualDrawingProperties && parameters.Reader.NamespaceURI == Namespace.PresentationDrawingOpenXmlFormats && parameters.Reader.IsStartElement())
                {
                    nonVisualDrawingProperties = new NonVisualDrawingProperties(parameters);
                }
                else if (parameters.Reader.LocalName == Name.NonVisualGroupDrawingShapeProperties && parameters.Reader.NamespaceURI == Namespace.PresentationDrawingOpenXmlFormats && parameters.Reader.IsStartElement())
                {
                    nonVisualDrawingShapeProperties = new NonVisualGroupDrawingShapeProperties(parameters);
                }

                // An empty group information tag ends the loop immediately, and all three parts
                // keep their defaults.
                if (parameters.Reader.LocalName == Name.NonVisualGroupShapeProperties && parameters.Reader.NamespaceURI == Namespace.PresentationDrawingOpenXmlFormats && (parameters.Reader.NodeType == System.Xml.XmlNodeType.EndElement || parameters.Reader.IsEmptyElement))
                {
                    break;
                }

                parameters.Reader.Read();
            }
        }

        public GroupShapeInformation Clone()
        {
            GroupShapeInformation clone = new GroupShapeInformation();

            // All three parts are always non-null, so they are cloned without null checks.
            clone.locking = locking.Clone();
            clone.nonVisualDrawingProperties = nonVisualDrawingProperties.Clone();
            clone.nonVisualDrawingShapeProperties = nonVisualDrawingShapeProperties.Clone();

            return clone;
        }

        /// <summary>
        /// Output order is drawing properties, then locking, then shape properties. Drawing
        /// properties are left out when IsNull reports them as empty.
        /// </summary>
        public override string ToString()
        {
            string retVal = "<p:nvGrpSpPr>";

            string drawingProperties = nonVisualDrawingProperties.ToString();

            if(!NonVisualDrawingProperties.IsNull(drawingProperties))
            {
                retVal = retVal + drawingProperties;
            }

            retVal = retVal + locking.ToString();
            
            retVal = retVal + nonVisualDrawingShapeProperties.ToString();
            
            retVal = retVal + "</p:nvGrpSpPr>";
            
            return retVal;
        }
        
        internal static bool IsNull(string source)
        {
            return source == Name.NonVisualGroupDrawingShapeProperties;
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
        
        internal NonVisualGroupDrawingShapeProperties NonVisualDrawingShapeProperties
        {
            get
            {
                return nonVisualDrawingShapeProperties;
            }
        }
	}
}
