/*
 * Models a graphic frame in a spreadsheet drawing: it positions a chart, a diagram or a locked
 * canvas and carries that object's non-visual properties, transform, macro and publish flag.
 * Parsing reads the frame's attributes and then its children. For charts and diagrams it follows
 * relationship IDs to other parts, looks up their bytes in the workbook's input file table and
 * builds the graphic object from them. ToString writes the frame back and registers any chart or
 * diagram with the shared objects store.
 */
using System.IO;
using Independentsoft.Office.Charts;
using Independentsoft.Office.Diagrams;
using Independentsoft.Office.Drawing;

using Stream = System.IO.Stream;

namespace Independentsoft.Office.Spreadsheet.Drawing
{
    /// <summary>
    /// Represents a drawing for graphical object.
    /// </summary>
    public class GraphicFrame : IGroupElement, IAnchorElement
    {
        /// <summary>
        /// Holds whichever ChartSpace, Diagram or LockedCanvas Parse found, or whatever a caller
        /// set; it is null when there is none.
        /// </summary>
        private GraphicObject graphicObject;
        private Transform2D transform2D;
        /// <summary>
        /// Created up front and only ever replaced by a parsed instance, so the delegating
        /// properties such as ID and Locking never see null here.
        /// </summary>
        private GraphicFrameNonVisualProperties nonVisualProperties = new GraphicFrameNonVisualProperties();
        /// <summary>
        /// Stays false unless fPublished parses as true, and ToString writes the attribute only
        /// when it is true.
        /// </summary>
        private bool publish;
        private string macro;
        private string extensionList;

        public GraphicFrame()
        {

        }

        /// <summary>
        /// Wraps an existing graphic object, while the frame's other properties start empty.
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
        /// Expects the reader on the graphicFrame start tag. The macro and fPublished attributes
        /// are read before the loop because the first Read moves off that element. Each nested loop
        /// walks nodes until its own end tag: graphicFrame, then graphic, then graphicData. Only
        /// the last chart, diagram or lockedCanvas seen inside graphicData is kept.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            string endElement = "graphicFrame";

            macro = reader.XmlReader.GetAttribute("macro");

            string fPublished = reader.XmlReader.GetAttribute("fPublished");

            if (fPublished != null && fPublished.Length > 0)
            {
                publish = SpreadsheetEnumUtil.ParseBoolean(fPublished);
            }

            while (true)
            {
                if (reader.XmlReader.LocalName == "graphic" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    while (true)
                    {
                        if (reader.XmlReader.LocalName == "graphicData" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                        {
                            while (true)
                            {
                                if (reader.XmlReader.LocalName == "chart" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                                {
                                    // The r:id attribute names an entry in the drawing part's
                                    // relationships. When the reader carries no relationship part,
                                    // the chart is skipped and graphicObject keeps its previous
                                    // value.
                                    string id = reader.XmlReader.GetAttribute("id", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");

                                    if (id != null && reader.Relationship != null)
                                    {
                                        RelationshipItem item = reader.Relationship.Items[id];

                                        if (item != null)
                                        {
                                            SharedSpreadsheet shared = SharedSpreadsheet.GetInstance();

                                            // The target is resolved against the drawings folder
                                            // under the workbook's main document folder, and the
                                            // resolved path is then looked up among the loaded
                                            // input files.
                                            string filePath = Util.ResolvePartPath(shared.Workbook.mainDocumentFolderName + "/drawings", item.Target);
                                            byte[] buffer = GetPart(shared, filePath);

                                            if (buffer != null)
                                            {
                                                // The chart's own relationship part is optional;
                                                // when it is missing, the ChartSpace is built with a
                                                // null relationship.
                                                string relationshipPartFilePath = Util.GetRelationshipFilePath(filePath);
                                                byte[] relationshipBuffer = GetPart(shared, relationshipPartFilePath);

                                                Relationship r = null;

                                                if (relationshipBuffer != null)
                                                {
                                                    r = new Relationship(relationshipBuffer);
                                                }

                                                graphicObject = new ChartSpace(buffer, r);
                                            }
                                        }
                                    }
                                }
                                else if (reader.XmlReader.LocalName == "relIds" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/diagram" && reader.XmlReader.IsStartElement())
                                {
                                    // The dm, lo, qs and cs attributes are read as the IDs of the
                                    // data, layout, quick-style and colors parts, all resolved
                                    // through the drawing's relationships.
                                    string dataPartId = reader.XmlReader.GetAttribute("dm", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
                                    string layoutPartId = reader.XmlReader.GetAttribute("lo", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
                                    string quickStylePartId = reader.XmlReader.GetAttribute("qs", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
                                    string colorsPartId = reader.XmlReader.GetAttribute("cs", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");

                                    if (reader.Relationship != null)
                                    {
                                        SharedSpreadsheet shared = SharedSpreadsheet.GetInstance();

                                        RelationshipItem dataPartItem = reader.Relationship.Items[dataPartId];
                                        RelationshipItem layoutPartItem = reader.Relationship.Items[layoutPartId];
                                        RelationshipItem quickStylePartItem = reader.Relationship.Items[quickStylePartId];
                                        RelationshipItem colorsPartItem = reader.Relationship.Items[colorsPartId];

                                        string workingFolder = shared.Workbook.mainDocumentFolderName + "/drawings";

                                        // A part whose relationship item is missing gets a null
                                        // path. GetPart then returns null for it, so the Diagram
                                        // receives null for that part.
                                        string dataPartFilePath = dataPartItem != null ? Util.ResolvePartPath(workingFolder, dataPartItem.Target) : null;
                                        string layoutPartFilePath = layoutPartItem != null ? Util.ResolvePartPath(workingFolder, layoutPartItem.Target) : null;
                                        string quickStylePartFilePath = quickStylePartItem != null ? Util.ResolvePartPath(workingFolder, quickStylePartItem.Target) : null;
                                        string colorsPartFilePath = colorsPartItem != null ? Util.ResolvePartPath(workingFolder, colorsPartItem.Target) : null;


                                        byte[] dataPartData = GetPart(shared, dataPartFilePath);
                                        byte[] layoutPartData = GetPart(shared, layoutPartFilePath);
                                        byte[] quickStylePartData = GetPart(shared, quickStylePartFilePath);
                                        byte[] colorsPartData = GetPart(shared, colorsPartFilePath);


                                        // A part's relationship file is looked up only when the
                                        // part itself was found; otherwise its relationship stays
                                        // null.
                                        byte[] dataPartRelationshipData = dataPartData != null ? GetPart(shared, Util.GetRelationshipFilePath(dataPartFilePath)) : null;
                                        byte[] layoutPartRelationshipData = layoutPartData != null ? GetPart(shared, Util.GetRelationshipFilePath(layoutPartFilePath)) : null;
                                        byte[] quickStylePartRelationshipData = quickStylePartData != null ? GetPart(shared, Util.GetRelationshipFilePath(quickStylePartFilePath)) : null;
                                        byte[] colorsPartRelationshipData = colorsPartData != null ? GetPart(shared, Util.GetRelationshipFilePath(colorsPartFilePath)) : null;

                                        Relationship dataPartRelationship = null;
                                        Relationship layoutPartRelationship = null;
                                        Relationship quickStylePartRelationship = null;
                                        Relationship colorsPartRelationship = null;

                                        if (dataPartRelationshipData != null)
                                        {
                                            dataPartRelationship = new Relationship(dataPartRelationshipData);
                                        }

                                        if (layoutPartRelationshipData != null)
                                        {
                                            layoutPartRelationship = new Relationship(layoutPartRelationshipData);
                                        }

                                        if (quickStylePartRelationshipData != null)
                                        {
                                            quickStylePartRelationship = new Relationship(quickStylePartRelationshipData);
                                        }

                                        if (colorsPartRelationshipData != null)
                                        {
                                            colorsPartRelationship = new Relationship(colorsPartRelationshipData);
                                        }

                                        graphicObject = new Diagram(dataPartData,
                                                                    layoutPartData,
                                                                    quickStylePartData,
                                                                    colorsPartData,
                                                                    dataPartRelationship,
                                                                    layoutPartRelationship,
                                                                    quickStylePartRelationship,
                                                                    colorsPartRelationship);
                                    }
                                }
                                else if (reader.XmlReader.LocalName == "lockedCanvas" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/lockedCanvas" && reader.XmlReader.IsStartElement())
                                {
                                    // LockedCanvas parses its own content from the same reader.
                                    graphicObject = new LockedCanvas(reader);
                                }

                                if (reader.XmlReader.LocalName == "graphicData" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                                {
                                    break;
                                }

                                reader.XmlReader.Read();
                            }
                        }

                        if (reader.XmlReader.LocalName == "graphic" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                        {
                            break;
                        }

                        reader.XmlReader.Read();
                    }
                }
                else if (reader.XmlReader.LocalName == "xfrm" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing" && reader.XmlReader.IsStartElement())
                {
                    transform2D = new Transform2D(reader);
                }
                else if (reader.XmlReader.LocalName == "nvGraphicFramePr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing" && reader.XmlReader.IsStartElement())
                {
                    nonVisualProperties = new GraphicFrameNonVisualProperties(reader);
                }
                else if (reader.XmlReader.LocalName == "extLst" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    extensionList = reader.XmlReader.ReadOuterXml();
                }

                if (reader.XmlReader.LocalName == endElement && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing" && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Returns the bytes stored under filePath in the workbook's input file table. It returns
        /// null when the path is null or not present, so callers can treat a missing part like an
        /// absent one.
        /// </summary>
        private static byte[] GetPart(SharedSpreadsheet shared, string filePath)
        {
            if(filePath != null && shared.Workbook.inputFileTable.ContainsKey(filePath))
            {
                return shared.Workbook.inputFileTable[filePath];
            }
            return null;
        }

        /// <summary>
        /// Creates a deep copy of the current graphic frame object.
        /// </summary>
        public GraphicFrame Clone()
        {
            // The transform and graphic object are copied only when set. The non-visual properties
            // are always copied because they are never null. The macro and extension list strings
            // are shared, which is harmless because strings are immutable.
            GraphicFrame copy = new GraphicFrame();

            if (graphicObject != null)
            {
                copy.graphicObject = graphicObject.CloneGraphicObject();
            }

            if (transform2D != null)
            {
                copy.transform2D = transform2D.Clone();
            }

            copy.nonVisualProperties = nonVisualProperties.Clone();

            copy.publish = publish;
            copy.macro = macro;
            copy.extensionList = extensionList;

            return copy;
        }

        /// <summary>
        /// Both explicit interface members return the same copy as the public Clone, typed for the
        /// interface.
        /// </summary>
        IGroupElement IGroupElement.Clone()
        {
            return Clone();
        }

        IAnchorElement IAnchorElement.Clone()
        {
            return Clone();
        }

        /// <summary>
        /// Writes nvGraphicFramePr, then xfrm if set, then a:graphic holding the graphic object,
        /// then the extension list. Each call on a frame holding a chart or diagram adds a new
        /// entry to the shared objects store, so calling it twice registers the object twice.
        /// </summary>
        public override string ToString()
        {
            string p = "";

            if(macro != null)
            {
                // The macro text is escaped so that characters such as quotes or ampersands cannot
                // break the attribute value.
                p += " macro=\"" + Util.EncodeEscapeCharacters(macro) + "\"";
            }

            if(publish)
            {
                p += " fPublished=\"1\"";
            }

            string str = "<xdr:graphicFrame" + p + ">";

            string nvGraphicFramePr = nonVisualProperties.ToString();
            str += nvGraphicFramePr;

            if (transform2D != null)
            {
                str += transform2D.ToString();
            }

            if (graphicObject != null)
            {
                // The graphicData uri defaults to the picture URI and is switched according to the
                // graphic object's runtime type.
                string uri = "uri=\"http://schemas.openxmlformats.org/drawingml/2006/picture\"";
                if (graphicObject is ChartSpace)
                {
                    uri = "uri=\"http://schemas.openxmlformats.org/drawingml/2006/chart\"";
                }
                else if (graphicObject is Diagram)
                {
                    uri = "uri=\"http://schemas.openxmlformats.org/drawingml/2006/diagram\"";
                }
                else if (graphicObject is LockedCanvas)
                {
                    uri = "uri=\"http://schemas.openxmlformats.org/drawingml/2006/lockedCanvas\"";
                }

                str += "<a:graphic>";
                str += "<a:graphicData " + uri + ">";

                if (graphicObject is ChartSpace)
                {
                    SharedObjects shared = SharedObjects.GetInstance();
                    // The chart number follows the charts already registered. With two registered,
                    // index is 3, the target is charts/chart3.xml and the relationship ID is rId
                    // followed by the MD5 of that target string. Only an r:id reference is written
                    // inline; the chart itself is stored with the item.
                    int index = shared.Charts.Count + 1;

                    RelationshipItem item = new RelationshipItem("http://schemas.openxmlformats.org/officeDocument/2006/relationships/chart", "charts/chart" + index.ToString() + ".xml");
                    item.ID = "rId" + Util.MD5("charts/chart" + index.ToString() + ".xml");

                    shared.Charts.Add(item, graphicObject);

                    str += "<c:chart xmlns:c=\"http://schemas.openxmlformats.org/drawingml/2006/chart\" xmlns:r=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships\" r:id=\"" + item.ID + "\"/>";
                }
                else if (graphicObject is Diagram)
                {
                    SharedObjects shared = SharedObjects.GetInstance();
                    Diagram diagram = (Diagram)graphicObject;
                    // The diagram is numbered after the diagrams already registered. It is stored
                    // with a layout relationship item whose ID is rId plus the MD5 of
                    // layout<index>.xml, without the folder name.
                    int index = shared.Diagrams.Count + 1;

                    RelationshipItem layoutItem = new RelationshipItem("http://schemas.openxmlformats.org/officeDocument/2006/relationships/diagramLayout", "diagrams/layout" + index.ToString() + ".xml");
                    layoutItem.ID = "rId" + Util.MD5("layout" + index.ToString() + ".xml");

                    shared.AddDiagram(layoutItem, diagram);
                }
                else
                {
                    // Any other graphic object, such as a locked canvas, writes its own markup
                    // inline.
                    str += graphicObject.ToString();
                }

                str += "</a:graphicData>";
                str += "</a:graphic>";
            }

            if (extensionList != null && extensionList.Length > 0)
            {
                str += extensionList;
            }

            str += "</xdr:graphicFrame>";
            return str;
        }

        /// <summary>
        /// Returns graphic object.
        /// </summary>
        public GraphicObject GraphicObject
        {
            get
            {
                return graphicObject;
            }
            set
            {
                this.graphicObject = value;
            }
        }

        /// <summary>
        /// Returns “2D transform for graphic frame” object.
        /// </summary>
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
        /// Returns macro.
        /// </summary>
        public string Macro
        {
            get
            {
                return macro;
            }
            set
            {
                this.macro = value;
            }
        }

        /// <summary>
        /// Gets or sets specified whether the spreadsheet application should publish the contents of the change or not.
        /// </summary>
        public bool Publish
        {
            get
            {
                return publish;
            }
            set
            {
                this.publish = value;
            }
        }

        /// <summary>
        /// Returns “Locking Properties for a Graphical Frame” object.
        /// </summary>
        public GraphicFrameLocking Locking
        {
            // Locking, ID, Name, Description and IsHidden have no fields of their own. They read
            // and write the nested non-visual properties, so any change shows up in ToString
            // output.
            get
            {
                return nonVisualProperties.NonVisualDrawingProperties.Locking;
            }
            set
            {
                nonVisualProperties.NonVisualDrawingProperties.Locking = value;
            }
        }

        /// <summary>
        /// Gets or sets the unique identifier for a particular non visual property.
        /// </summary>
        public string ID
        {
            get
            {
                return nonVisualProperties.NonVisualProperties.ID;
            }
            set
            {
                nonVisualProperties.NonVisualProperties.ID = value;
            }
        }

        /// <summary>
        /// Gets or sets the name for a particular non visual property.
        /// </summary>
        public string Name
        {
            get
            {
                return nonVisualProperties.NonVisualProperties.Name;
            }
            set
            {
                nonVisualProperties.NonVisualProperties.Name = value;
            }
        }

        /// <summary>
        /// Gets or sets the alternative text for a particular non visual property.
        /// </summary>
        public string Description
        {
            get
            {
                return nonVisualProperties.NonVisualProperties.Description;
            }
            set
            {
                nonVisualProperties.NonVisualProperties.Description = value;
            }
        }

        /// <summary>
        /// Gets or set whether "this drawing element is not to be rendered" .
        /// </summary>
        public bool IsHidden
        {
            get
            {
                return nonVisualProperties.NonVisualProperties.IsHidden;
            }
            set
            {
                nonVisualProperties.NonVisualProperties.IsHidden = value;
            }
        }
    }
}
