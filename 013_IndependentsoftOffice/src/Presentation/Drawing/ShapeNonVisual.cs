/*
 * Groups the three non-visual parts of a shape and maps them to and from a p:nvSpPr element. The
 * parts are the shape-specific cNvSpPr settings, the general cNvPr data and the application nvPr
 * data. All three start as empty objects and are only replaced by parsed or cloned ones, so Shape
 * can reach into them without null checks. IsEmpty lets a caller drop the whole element when
 * ToString produced only empty parts.
 */
using System.Xml;
 using Independentsoft.Office.Drawing;

 namespace Independentsoft.Office.Presentation.Drawing
{
		internal class ShapeNonVisual
		{		 	

			private ShapeNonVisualProperties properties = new ShapeNonVisualProperties();
			private NonVisualDrawingProperties data = new NonVisualDrawingProperties();
			private ApplicationNonVisualDrawingProperties nonVisualProperties = new ApplicationNonVisualDrawingProperties();		 	
						
			internal ShapeNonVisual()
			{
	
			}
						
            internal ShapeNonVisual(InternalXmlReader reader)
            {
                 Parse(reader);
            }	

            internal ShapeNonVisualProperties Properties
            {
                get
                {
                     return properties;
                }
            }

            internal NonVisualDrawingProperties Data
            {
                get
                {
                     return data;
                }
            }

            internal ApplicationNonVisualDrawingProperties NonVisualProperties
            {
                get
                {
                     return nonVisualProperties;
                }
            }

            private void Parse(InternalXmlReader reader)
            {
                // Each recognised child is parsed by its own constructor, which leaves the reader
                // on that child's end tag. The loop then checks for the p:nvSpPr end before
                // reading on, and a self-closing p:nvSpPr ends the loop on the first pass.
                while(true)
                {
                    if(reader.XmlReader.LocalName == "cNvSpPr" && reader.XmlReader.NamespaceURI == Namespace.P && reader.XmlReader.IsStartElement())
                    {
                        properties = new ShapeNonVisualProperties(reader);
                    }
                    else if(reader.XmlReader.LocalName == "cNvPr" && reader.XmlReader.NamespaceURI == Namespace.P && reader.XmlReader.IsStartElement())
                    {
                         data = new NonVisualDrawingProperties(reader);
                    }
                    else if(reader.XmlReader.LocalName == "nvPr" && reader.XmlReader.NamespaceURI == Namespace.P && reader.XmlReader.IsStartElement())
                    {
                        nonVisualProperties = new ApplicationNonVisualDrawingProperties(reader);
                    }

                    if(reader.XmlReader.LocalName == "nvSpPr" && reader.XmlReader.NamespaceURI == Namespace.P && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                    {
                        break;
                    }

                    reader.XmlReader.Read();
                }
            }
            			
			internal ShapeNonVisual Clone()
			{
			    ShapeNonVisual nonVisual = new ShapeNonVisual();
			
			    // Each part is cloned, so the copy shares no mutable objects with this instance.
			    nonVisual.properties = properties.Clone();
				nonVisual.data = data.Clone();
				nonVisual.nonVisualProperties = nonVisualProperties.Clone();
				
				return nonVisual;
			}

			public override string ToString()
			{
                string xml = "<p:nvSpPr>";
				
                string dataXml = data.ToString();

                // The cNvPr part is omitted when it is empty, while cNvSpPr and nvPr are always
                // written.
                if(!NonVisualDrawingProperties.IsEmpty(dataXml))
                {
                     xml = xml + dataXml;
                }

                xml = xml + properties.ToString();
                xml = xml + nonVisualProperties.ToString();
                xml = xml + "</p:nvSpPr>";
				
                return xml;
             }

            /// <summary>
            /// An exact string match against the form with no cNvPr and with cNvSpPr and nvPr as
            /// bare start and end tags. Any attribute, child or other difference in the text makes
            /// the result false.
            /// </summary>
            internal static bool IsEmpty(string xml)
            {
                return xml == "<p:nvSpPr><p:cNvSpPr></p:cNvSpPr><p:nvPr></p:nvPr></p:nvSpPr>";
            }
		}
}
