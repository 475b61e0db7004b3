/*
 * Represents a DrawingML graphicFrame, which places a graphic object such as a chart or diagram
 * with a transform and non-visual properties. Parse fills the transform, the non-visual properties
 * and the extension list from the reader; it walks past the nested graphic and graphicData
 * elements up to their end tags. For charts and diagrams, ToString registers the object with the
 * SharedObjects instance and writes only relationship references in its place, so calling ToString
 * changes shared state. ID, Name, Description, IsHidden and Locking pass straight through to the
 * nested non-visual property objects.
 */
using System.Xml;
using Independentsoft.Office.Charts;
using Independentsoft.Office.Diagrams;

namespace Independentsoft.Office.Drawing
{
    public class GraphicFrame : IGroupElement
    {        
        private GraphicObject graphicObject = null;
        private Transform2D transform2D = null;        
        private ExtensionList extensionList = null;
        
        /// <summary>
        /// Created by the initializer and never set to null, so the pass-through properties, Clone
        /// and ToString can dereference it without checks.
        /// </summary>
        private GraphicFrameNonVisualProperties nonVisualProperties = new GraphicFrameNonVisualProperties();        

        public GraphicFrame()
        {
        }

        /// <summary>
        /// Assigns only the graphic object; the frame starts with no transform and default
        /// non-visual properties.
        /// </summary>
        public GraphicFrame(GraphicObject graphicObject)
        {
            this.graphicObject = graphicObject;
        }

        internal GraphicFrame(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Expects the reader on the graphicFrame start element and leaves it on the matching end
        /// tag, or on the start element if that element is self-closing.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {            
            string qname = "graphicFrame";

            while (true)
            {
                if (reader.XmlReader.LocalName == "graphic" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement()) //graphic        == CT_GraphicalObject
                {
                    // Reads through the graphic subtree up to its end tag, so the outer loop
                    // resumes after it. The innermost loop likewise reads through graphicData to
                    // its end tag without building any object from it.
                    while (true)
                    {
                        if (reader.XmlReader.LocalName == "graphicData" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement()) //graphicData == CT_GraphicalObjectData
                        {
                            while (true)
                            {
                                if (reader.XmlReader.LocalName == "graphicData" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && (reader.XmlReader.NodeType == XmlNodeType.EndElement  || reader.XmlReader.IsEmptyElement))
                                {
                                    break;
                                }

                                reader.XmlReader.Read();
                            }
                        }

                        if (reader.XmlReader.LocalName == "graphic" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && (reader.XmlReader.NodeType == XmlNodeType.EndElement  || reader.XmlReader.IsEmptyElement))
                        {
                            break;
                        }

                        reader.XmlReader.Read();
                    }
                }
                else if (reader.XmlReader.LocalName == "xfrm" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement()) //xfrm     == CT_Transform2D
                {
                    transform2D = new Transform2D(reader);
                }
                else if (reader.XmlReader.LocalName == "nvGraphicFramePr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement()) //nvGraphicFramePr    == CT_GraphicalObjectFrameNonVisual
                {
                    // Replaces the default instance that the field initializer created.
                    nonVisualProperties = new GraphicFrameNonVisualProperties(reader);
                }
                else if (reader.XmlReader.LocalName == "extLst" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement()) //extLst   == CT_OfficeArtExtensionList
                {
                    extensionList = new ExtensionList(reader);
                }

                if (reader.XmlReader.LocalName == qname && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && (reader.XmlReader.NodeType == XmlNodeType.EndElement  || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }        

        public GraphicFrame Clone()
        {
            GraphicFrame graphicFrame = new GraphicFrame();           

            if (graphicObject != null)
            {
                // CloneGraphicObject is the abstract hook that each GraphicObject subclass
                // supplies.
                graphicFrame.graphicObject = graphicObject.CloneGraphicObject();
            }
            if (transform2D != null)
            {
                graphicFrame.transform2D = transform2D.Clone();
            }

            // No null check is needed here, because this field is never null.
            graphicFrame.nonVisualProperties = nonVisualProperties.Clone();

            if (extensionList != null)
            {
                graphicFrame.extensionList = extensionList.Clone();
            }

            return graphicFrame;
        }

        IGroupElement IGroupElement.Clone()
        {
            return Clone();
        }

        public override string ToString()
        {
            // The frame element carries no attributes. nvGraphicFramePr is always written, even
            // when its parts hold nothing.
            string retVal = "<a:graphicFrame>";

            string nonVisualPropertiesString = nonVisualProperties.ToString();
            retVal = retVal + nonVisualPropertiesString;

            if (transform2D != null)
            {
                retVal = retVal + transform2D.ToString();
            }

            if (graphicObject != null)
            {
                // The graphicData uri defaults to the picture namespace and is switched for
                // ChartSpace and Diagram objects; the same type tests below decide what goes
                // inside graphicData.
                string uri = "uri=\"http://schemas.openxmlformats.org/drawingml/2006/picture\"";

                if (graphicObject is ChartSpace)
                {
                    uri = "uri=\"http://schemas.openxmlformats.org/drawingml/2006/chart\"";
                }
                else if (graphicObject is Diagram)
                {
                    uri = "uri=\"http://schemas.openxmlformats.org/drawingml/2006/diagram\"";
                }

                retVal = retVal + "<a:graphic>";
                retVal = retVal + "<a:graphicData " + uri + ">";
                
                if (graphicObject is ChartSpace)
                {
                    // Each call appends the chart to the shared chart collection. Example: with
                    // two charts already registered, index is 3, the target is charts/chart3.xml
                    // and the ID is rId followed by Util.MD5 of that path. Calling ToString again
                    // registers the same chart once more, at index 4.
                    SharedObjects sharedObjects = SharedObjects.GetInstance();

                    int index = sharedObjects.Charts.Count + 1;

                    RelationshipItem relItem = new RelationshipItem("http://schemas.openxmlformats.org/officeDocument/2006/relationships/chart", "charts/chart" + index.ToString() + ".xml");
                    relItem.ID = "rId" + Util.MD5("charts/chart" + index.ToString() + ".xml");
                    sharedObjects.Charts.Add(relItem, graphicObject);

                    // Only a c:chart element carrying the relationship ID is written here; the
                    // chart object itself is handed to SharedObjects with relItem.
                    retVal = retVal + "<c:chart xmlns:c=\"http://schemas.openxmlformats.org/drawingml/2006/chart\" xmlns:r=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships\" r:id=\"" + relItem.ID + "\"/>";
                }
                else if (graphicObject is Diagram)
                {
                    SharedObjects sharedObjects = SharedObjects.GetInstance();
                    Diagram diag = (Diagram)graphicObject;
                    
                    // Example: with no diagrams registered, index is 1. The four IDs are rId plus
                    // Util.MD5 of data1.xml, layout1.xml, quickStyle1.xml and colors1.xml.
                    int index = sharedObjects.Diagrams.Count + 1;

                    RelationshipItem dataItem = new RelationshipItem("http://schemas.openxmlformats.org/officeDocument/2006/relationships/diagramLayout", "diagrams/layout" + index.ToString() + ".xml");
                    // The ID hashes the bare file name, not the diagrams/ target path. layoutID
                    // below is built from the same string, so the two are equal.
                    dataItem.ID = "rId" + Util.MD5("layout" + index.ToString() + ".xml");

                    sharedObjects.AddDiagram(dataItem, diag);

                    string dataID = "rId" + Util.MD5("data" + index.ToString() + ".xml");
                    string layoutID = "rId" + Util.MD5("layout" + index.ToString() + ".xml");
                    string quickStyleID = "rId" + Util.MD5("quickStyle" + index.ToString() + ".xml");
                    string colorsID = "rId" + Util.MD5("colors" + index.ToString() + ".xml");

                    // The dgm:relIds element names the data, layout, quick style and colors parts
                    // by the four IDs computed above.
                    retVal = retVal + "<dgm:relIds xmlns:dgm=\"http://schemas.openxmlformats.org/drawingml/2006/diagram\" xmlns:r=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships\" r:dm=\"" + dataID + "\" r:lo=\"" + layoutID + "\" r:qs=\"" + quickStyleID + "\" r:cs=\"" + colorsID + "\" /> ";
                }
                else
                {
                    // Any other GraphicObject is written inline through its own ToString.
                    retVal = retVal + graphicObject.ToString();
                }

                retVal = retVal + "</a:graphicData>";
                retVal = retVal + "</a:graphic>";
            }

            if (extensionList != null)
            {
                // ToXml takes the qualified element name that wraps the extension list.
                retVal = retVal + extensionList.ToXml("a:extLst");
            }

            retVal = retVal + "</a:graphicFrame>";

            return retVal;
        }

        public ExtensionList ExtensionList
        {
            get
            {
                return extensionList;
            }
            set
            {
                extensionList = value;
            }
        }

        public GraphicObject GraphicObject
        {
            get
            {
                return graphicObject;
            }
            set
            {
                graphicObject = value;
            }
        }

        public Transform2D Transform2D
        {
            get
            {
                return transform2D;
            }
            set
            {
                this.transform2D = value;
            }
        }

        /// <summary>
        /// Goes through to the cNvGraphicFramePr part; it returns null until a locking object has
        /// been parsed or assigned.
        /// </summary>
        public GraphicFrameLocking Locking
        {
            get
            {
                return this.nonVisualProperties.NonVisualDrawingProperties.Locking;
            }
            set
            {
                this.nonVisualProperties.NonVisualDrawingProperties.Locking = value;
            }
        }

        /// <summary>
        /// ID, Name, Description and IsHidden live in the cNvPr part, so they are written inside
        /// nvGraphicFramePr.
        /// </summary>
        public string ID
        {
            get
            {
                return this.nonVisualProperties.NonVisualProperties.ID;
            }
            set
            {
                nonVisualProperties.NonVisualProperties.ID = value;
            }
        }

        public string Name
        {
            get
            {
                return this.nonVisualProperties.NonVisualProperties.Name;
            }
            set
            {
                nonVisualProperties.NonVisualProperties.Name = value;
            }
        }

        public string Description
        {
            get
            {
                return this.nonVisualProperties.NonVisualProperties.Description;
            }
            set
            {
                nonVisualProperties.NonVisualProperties.Description = value;
            }
        }

        public bool IsHidden
        {
            get
            {
                return this.nonVisualProperties.NonVisualProperties.IsHidden;
            }
            set
            {
                nonVisualProperties.NonVisualProperties.IsHidden = value;
            }
        }
    }
}
