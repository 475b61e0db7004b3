/*
 * Holds one DrawingML graphic frame: an optional graphic object, an optional 2D transform,
 * non-visual properties and the raw inner XML of an extension list. The internal constructor reads
 * these from an XmlPart reader, stopping at the frame's end, and ToString writes them back as a
 * p:graphicFrame element. For charts and diagrams, ToString also registers relations in the
 * instance returned by Key.GetInstance, so serializing changes that shared state, and the relation
 * ids come from object hash codes. Locking, ID, Name, Description and IsHidden read and write
 * fields inside nonVisualProperties.
 */
using System.Xml;

namespace Independentsoft.Office.Drawing
{
    /// <summary>
    /// Represents graphic frame.
    /// </summary>
    public class GraphicFrame : IGroupElement
    {
        /// <summary>
        /// Serialized by ToString as a chart reference, as a diagram relIds element, or inline for
        /// any other type; Parse never assigns it.
        /// </summary>
        private GraphicObject graphicObject;
        private Transform2D transform2D;
        /// <summary>
        /// Inner XML of extLst, without the wrapper tags; ToString writes it back verbatim inside a
        /// new a:extLst element.
        /// </summary>
        private string extensionListXml;
        /// <summary>
        /// Created up front so Clone, ToString and the forwarding properties can use it without a
        /// null check; Parse replaces it when it finds nvGraphicFramePr.
        /// </summary>
        private NonVisualGraphicFrameProperties nonVisualProperties = new NonVisualGraphicFrameProperties();

        /// <summary>
        /// Initializes a new instance of the GraphicFrame class.
        /// </summary>
        public GraphicFrame()
        {
        }

        /// <summary>
        /// Initializes a new instance of the GraphicFrame class with resource object.
        /// </summary>
        /// <param name="graphicObject">Resource object.</param>
        public GraphicFrame(GraphicObject graphicObject)
        {
            this.graphicObject = graphicObject;
        }

        /// <summary>
        /// Parse consumes nodes up to and including the position of the graphicFrame end tag, so
        /// the caller's reader is left there afterwards.
        /// </summary>
        internal GraphicFrame(XmlPart xmlPart)
        {
            Parse(xmlPart);
        }

        private void Parse(XmlPart xmlPart)
        {
            // Reads one node per pass and dispatches on child elements in the DrawingML main
            // namespace; it leaves only on a graphicFrame end tag or an empty graphicFrame
            // element.
            while (true)
            {
                if (xmlPart.reader.LocalName == "graphic" && xmlPart.reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && xmlPart.reader.IsStartElement() == true)
                {
                    // Walks the whole a:graphic subtree until its end tag, so nothing inside it
                    // reaches the other branches.
                    while (true)
                    {
                        if (xmlPart.reader.LocalName == "graphicData" && xmlPart.reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && xmlPart.reader.IsStartElement() == true)
                        {
                            // Everything inside graphicData is read past without being stored, so
                            // a parsed frame keeps graphicObject null until a caller sets it.
                            while (!(xmlPart.reader.LocalName == "graphicData" && xmlPart.reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && (xmlPart.reader.NodeType == System.Xml.XmlNodeType.EndElement || xmlPart.reader.IsEmptyElement)))
                            {
                                xmlPart.reader.Read();
                            }
                        }

                        if (xmlPart.reader.LocalName == "graphic" && xmlPart.reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && (xmlPart.reader.NodeType == System.Xml.XmlNodeType.EndElement || xmlPart.reader.IsEmptyElement))
                        {
                            break;
                        }

                        xmlPart.reader.Read();
                    }
                }
                else if (xmlPart.reader.LocalName == "xfrm" && xmlPart.reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && xmlPart.reader.IsStartElement() == true)
                {
                    // The Transform2D constructor reads the xfrm element from the same reader.
                    transform2D = new Transform2D(xmlPart);
                }
                else if (xmlPart.reader.LocalName == "nvGraphicFramePr" && xmlPart.reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && xmlPart.reader.IsStartElement() == true)
                {
                    nonVisualProperties = new NonVisualGraphicFrameProperties(xmlPart);
                }
                else if (xmlPart.reader.LocalName == "extLst" && xmlPart.reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && xmlPart.reader.IsStartElement() == true)
                {
                    // An empty extLst has no inner XML, so it is skipped and extensionListXml
                    // stays null.
                    if (xmlPart.reader.IsEmptyElement)
                    {
                        xmlPart.reader.Skip();
                    }
                    else
                    {
                        // ReadInnerXml leaves the reader on the node after the end tag; the
                        // continue below skips the extra Read, which would otherwise step over
                        // that next node unchecked.
                        extensionListXml = xmlPart.reader.ReadInnerXml();
                    }

                    continue;
                }

                // IsEmptyElement also covers a self-closing graphicFrame, which has no separate
                // end tag.
                if (xmlPart.reader.LocalName == "graphicFrame" && xmlPart.reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && (xmlPart.reader.NodeType == System.Xml.XmlNodeType.EndElement || xmlPart.reader.IsEmptyElement))
                {
                    break;
                }

                xmlPart.reader.Read();
            }
        }

        /// <summary>
        /// Creates a new GraphicFrame that is a copy of the current instance.
        /// </summary>
        /// <returns>A new GraphicFrame that is a copy of this instance..</returns>
        public GraphicFrame Clone()
        {
            // Graphic object and transform are cloned only when present; the non-visual properties
            // are always cloned, and the extension string is shared because strings are immutable.
            GraphicFrame graphicFrame = new GraphicFrame();

            if (graphicObject != null)
            {
                graphicFrame.graphicObject = graphicObject.Clone();
            }

            if (transform2D != null)
            {
                graphicFrame.transform2D = transform2D.Clone();
            }

            graphicFrame.nonVisualProperties = nonVisualProperties.Clone();
            graphicFrame.extensionListXml = extensionListXml;

            return graphicFrame;
        }

        /// <summary>
        /// Explicit interface implementation, so code holding an IGroupElement gets the same copy
        /// as the public Clone.
        /// </summary>
        IGroupElement IGroupElement.Clone()
        {
            return Clone();
        }

        /// <summary>
        /// Converts the value of this instance to its equivalent string representation.
        /// </summary>
        /// <returns>string representation of the value of this instance.</returns>
        public override string ToString()
        {
            string xml = "<p:graphicFrame>";

            // The non-visual XML is left out entirely when NonVisualGraphicFrameProperties.IsEmpty
            // reports it empty.
            string nonVisualXml = nonVisualProperties.ToString();

            if (!NonVisualGraphicFrameProperties.IsEmpty(nonVisualXml))
            {
                xml += nonVisualXml;
            }

            if (transform2D != null)
            {
                xml += transform2D.ToString();
            }

            if (graphicObject != null)
            {
                // Table is the default URI for any graphic object that is neither a chart nor a
                // diagram.
                string uri = "http://schemas.openxmlformats.org/drawingml/2006/table";
                if (graphicObject is Charts.ChartSpace)
                {
                    uri = "http://schemas.openxmlformats.org/drawingml/2006/chart";
                }
                else if (graphicObject is Diagrams.Diagram)
                {
                    uri = "http://schemas.openxmlformats.org/drawingml/2006/diagram";
                }

                xml += "<a:graphic xmlns:a=\"http://schemas.openxmlformats.org/drawingml/2006/main\">";

                xml = xml + "<a:graphicData uri=\"" + uri + "\">";

                if (graphicObject is Charts.ChartSpace)
                {
                    // The chart is not written inline; it is added to the shared key's relations,
                    // and only an r:id reference goes into the frame XML.
                    Key key = Key.GetInstance();

                    // Both the part name and the id use the chart's hash code; for a hash of 12345
                    // the target is chart12345.xml and the id is rId12345.
                    Relation relation = new Relation("http://schemas.openxmlformats.org/officeDocument/2006/relationships/chart", "chart" + graphicObject.GetHashCode().ToString() + ".xml");
                    relation.id = "rId" + graphicObject.GetHashCode().ToString();
                    key.relations.Add(relation, graphicObject);

                    xml = xml + "<c:chart xmlns:c=\"http://schemas.openxmlformats.org/drawingml/2006/chart\" xmlns:r=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships\" r:id=\"" + relation.id + "\"/>";

                }
                else if (graphicObject is Diagrams.Diagram)
                {
                    Key key = Key.GetInstance();
                    // The diagram gets one relation of its own, named and identified by its hash
                    // code as with charts.
                    Diagrams.Diagram diagram = (Diagrams.Diagram)graphicObject;
                    Relation relation = new Relation("http://schemas.openxmlformats.org/officedocument/2006/relationships/diagram", "diagram" + graphicObject.GetHashCode().ToString() + ".xml");
                    relation.id = "rId" + diagram.GetHashCode().ToString();
                    key.AddRelation(relation, diagram);

                    // DataModel, Layout, Style and ColorTransform are dereferenced here, so all
                    // four must be set; their ids are built from hash codes and written, but not
                    // registered with the key in this method.
                    string dataModelId = "rId" + diagram.DataModel.GetHashCode().ToString();
                    string layoutId = "rId" + diagram.Layout.GetHashCode().ToString();
                    string quickStyleId = "rId" + diagram.Style.GetHashCode().ToString();
                    string colorId = "rId" + diagram.ColorTransform.GetHashCode().ToString();

                    // r:dm, r:lo, r:qs and r:cs carry the data model, layout, quick style and
                    // color ids computed just above.
                    xml += "<dgm:relIds xmlns:dgm=\"http://schemas.openxmlformats.org/drawingml/2006/diagram\" xmlns:r=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships\" r:dm=\"" + dataModelId + "\" r:lo=\"" + layoutId + "\" r:qs=\"" + quickStyleId + "\" r:cs=\"" + colorId + "\"></dgm:relIds>";
                }
                else
                {
                    // Any other graphic object supplies its own XML, which is placed directly
                    // inside graphicData.
                    xml += graphicObject.ToString();
                }

                xml += "</a:graphicData>";

                xml += "</a:graphic>";
            }

            // The extension list is written last, after the graphic, and only when some inner XML
            // was read or set.
            if (extensionListXml != null)
            {
                xml = xml + "<a:extLst>" + extensionListXml + "</a:extLst>";
            }

            xml += "</p:graphicFrame>";

            return xml;
        }

        /// <summary>
        /// Gets or sets the string containing xml data for the extension list element.
        /// </summary>
        public string ExtensionListXml
        {
            get
            {
                return extensionListXml;
            }
            set
            {
                extensionListXml = value;
            }
        }

        /// <summary>
        /// Gets or sets resource model.
        /// </summary>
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

        /// <summary>
        /// Gets or sets transformation information.
        /// </summary>
        public Transform2D Transform2D
        {
            get
            {
                return transform2D;
            }
            set
            {
                transform2D = value;
            }
        }

        /// <summary>
        /// Gets or sets locking properties of the graphic frame.
        /// </summary>
        public GraphicFrameLocking Locking
        {
            get
            {
                // Forwards to the frame properties inside nonVisualProperties; nothing is stored
                // on this class.
                return nonVisualProperties.nonVisualFrameProperties.Locking;
            }
            set
            {
                nonVisualProperties.nonVisualFrameProperties.Locking = value;
            }
        }

        /// <summary>
        /// Gets or sets unique identifier for shape.
        /// </summary>
        public string ID
        {
            get
            {
                // ID, Name, Description and IsHidden all read and write fields of
                // nonVisualShapeProperties inside nonVisualProperties.
                return nonVisualProperties.nonVisualShapeProperties.id;
            }
            set
            {
                nonVisualProperties.nonVisualShapeProperties.id = value;
            }
        }

        /// <summary>
        /// Gets or sets name string for shape.
        /// </summary>
        public string Name
        {
            get
            {
                return nonVisualProperties.nonVisualShapeProperties.name;
            }
            set
            {
                nonVisualProperties.nonVisualShapeProperties.name = value;
            }
        }

        /// <summary>
        /// Gets or sets the desription string initiaized for object.
        /// </summary>
        public string Description
        {
            get
            {
                return nonVisualProperties.nonVisualShapeProperties.description;
            }
            set
            {
                nonVisualProperties.nonVisualShapeProperties.description = value;
            }
        }

        /// <summary>
        /// Gets or sets whether this graphical object shall be hidden when the presentation is rendered..
        /// </summary>
        public bool IsHidden
        {
            get
            {
                return nonVisualProperties.nonVisualShapeProperties.hidden;
            }
            set
            {
                nonVisualProperties.nonVisualShapeProperties.hidden = value;
            }
        }
    }
}
