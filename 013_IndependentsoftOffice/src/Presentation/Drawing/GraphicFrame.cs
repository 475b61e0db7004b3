/*
 * Models the p:graphicFrame element of a slide: a frame holding one graphic object (picture,
 * chart, diagram, locked canvas, table or OLE object) together with its 2D transform, non-visual
 * properties, a macro name and a published flag. The internal constructor walks the XmlReader
 * forward through the frame and dispatches on element name and namespace. For charts and diagrams
 * the inline XML carries only relationship IDs, so it resolves those IDs through the reader's
 * Relationship and loads the part bytes from the shared OfficeDocument's inputFileTable. ToString
 * writes the frame back as an XML string; for charts and diagrams it registers the object with the
 * SharedObjects singleton and writes only IDs inline. Most public properties pass straight through
 * to the nested GraphicFrameProperties, which owns the ID, name, locking and application info.
 */
using System;
using System.Xml;

namespace Independentsoft.Office.Presentation.Drawing
{
    /// <summary>
    /// Represents a single graphical object frame within a presentation document
    /// </summary>
	public class GraphicFrame : IGroupElement
    {
        /// <summary>
        /// The single object shown in the frame. It stays null when no recognised child of
        /// graphicData is found, and then ToString writes no a:graphic element at all.
        /// </summary>
        private Office.Drawing.GraphicObject graphicObject;

        /// <summary>
        /// Null means no a:xfrm is written.
        /// </summary>
        private Transform2D transform2D;
        /// <summary>
        /// Serialized only when true, so false and an absent attribute read back the same.
        /// </summary>
        private bool publish;
        /// <summary>
        /// Null when the macro attribute is absent; only a non-null value is written back.
        /// </summary>
        private string macro = null;

        /// <summary>
        /// Created eagerly so the pass-through properties (ID, Name, Locking and the rest) work on
        /// a frame built with either public constructor.
        /// </summary>
        private GraphicFrameProperties properties = new GraphicFrameProperties();

        /// <summary>
        /// Initializes a new instance of the GraphicFrame class.
        /// </summary>
        public GraphicFrame()
        {

        }

        /// <summary>
        /// Initializes a new instance of the GraphicFrame class.
        /// </summary>
        /// <param name="graphicObject">A graphical image, table, or other object</param>
        public GraphicFrame(Office.Drawing.GraphicObject graphicObject)
        {
            this.graphicObject = graphicObject;
        }
       
        /// <summary>
        /// Expects the reader positioned on the p:graphicFrame start tag, because the attributes
        /// are read before any Read call. It then reads forward until the matching end tag, or
        /// stops at once on a self-closing frame.
        /// </summary>
        internal GraphicFrame(InternalXmlReader packageReader)
        {
            string elementName = "graphicFrame";

            // GetAttribute gives null for a missing attribute, which keeps macro null and out of
            // the output.
            macro = packageReader.XmlReader.GetAttribute("macro");
            string published = packageReader.XmlReader.GetAttribute("fPublished");

            if (published != null && published.Length > 0)
            {
                // ToLower makes "True" and "TRUE" count. Any other non-empty value, such as "0" or
                // "yes", leaves publish false.
                publish = published == "1" || published.ToLower() == "true";
            }

            // Main scan. Each pass inspects the current node and hands a recognised start tag to
            // the matching constructor, then tests for the frame's end, then advances. The reader
            // therefore moves one node per pass unless a child constructor consumed more.
            while (true)
            {
                // The a:graphic wrapper gets its own nested loop, so graphicData and its payload
                // are matched only inside a:graphic.
                if (packageReader.XmlReader.LocalName == "graphic" && packageReader.XmlReader.NamespaceURI == Namespace.A)
                {
                    if (packageReader.XmlReader.IsStartElement())
                    {
                        // Walks the children of a:graphic until its end tag. A self-closing
                        // a:graphic breaks on the first pass because IsEmptyElement is true.
                        while (true)
                        {
                            if (packageReader.XmlReader.LocalName == "graphicData" && packageReader.XmlReader.NamespaceURI == Namespace.A)
                            {
                                if (packageReader.XmlReader.IsStartElement())
                                {
                                    // Innermost loop over graphicData's children. Only one
                                    // graphicObject is kept; a later recognised payload overwrites
                                    // an earlier one.
                                    while (true)
                                    {
                                        if (packageReader.XmlReader.LocalName == "pic" && packageReader.XmlReader.NamespaceURI == Namespace.P)
                                        {
                                            if (packageReader.XmlReader.IsStartElement())
                                            {
                                                graphicObject = new Office.Drawing.Picture(packageReader);
                                            }
                                        }
                                        else if (packageReader.XmlReader.LocalName == "chart" && packageReader.XmlReader.NamespaceURI == Namespace.C)
                                        {
                                            if (packageReader.XmlReader.IsStartElement())
                                            {
                                                // The chart is not inline: c:chart carries only an
                                                // r:id that points to a separate chart part in the
                                                // package.
                                                string id = packageReader.XmlReader.GetAttribute("id", Namespace.R);

                                                // Without an ID, or without a relationship table on
                                                // the reader, the chart is skipped and graphicObject
                                                // keeps its previous value.
                                                if (id != null && packageReader.Relationship != null)
                                                {
                                                    RelationshipItem relationship = packageReader.Relationship.Items[id];

                                                    if (relationship != null)
                                                    {
                                                        // Part bytes come from the process-wide
                                                        // SharedOfficeDocument singleton, so this lookup
                                                        // relies on that singleton holding the document
                                                        // being read.
                                                        OfficeDocument fileManager = SharedOfficeDocument.GetInstance().OfficeDocument;

                                                        // Relationship targets are relative. Trimming
                                                        // leading and trailing dots, then slashes, then
                                                        // prefixing the main folder turns
                                                        // "../charts/chart1.xml" into "/charts/chart1.xml",
                                                        // then "charts/chart1.xml", then, with a main folder
                                                        // named ppt, "ppt/charts/chart1.xml".
                                                        string path = relationship.Target;
                                                        path = path.Trim('.');
                                                        path = path.Trim('/');
                                                        path = fileManager.mainDocumentFolderName + "/" + path;

                                                        byte[] chartBuffer = fileManager.inputFileTable[path];

                                                        // The chart's own relationships sit in a separate
                                                        // part, whose path Util.GetRelationshipFilePath
                                                        // derives from the chart path. When inputFileTable
                                                        // yields null for it, the chart is built with a null
                                                        // relationship reader.
                                                        string chartXmlPath = Util.GetRelationshipFilePath(path);
                                                        byte[] chartXmlBuffer = fileManager.inputFileTable[chartXmlPath];

                                                        Relationship chartXmlPackageReader = null;

                                                        if (chartXmlBuffer != null)
                                                        {
                                                            chartXmlPackageReader = new Relationship(chartXmlBuffer);
                                                        }

                                                        // ChartSpace receives the raw part bytes and the
                                                        // optional relationship reader, not the slide's
                                                        // XmlReader.
                                                        graphicObject = new Office.Charts.ChartSpace(chartBuffer, chartXmlPackageReader);
                                                    }
                                                }
                                            }
                                        }
                                        else if (packageReader.XmlReader.LocalName == "relIds" && packageReader.XmlReader.NamespaceURI == Namespace.DiagramDrawing)
                                        {
                                            if (packageReader.XmlReader.IsStartElement())
                                            {
                                                // A diagram is split across four parts: data model,
                                                // layout, style and colour transform. These are
                                                // named by the r:dm, r:lo, r:qs and r:cs attributes.
                                                string dataRelationshipId = packageReader.XmlReader.GetAttribute("dm", Namespace.R);
                                                string layoutRelationshipId = packageReader.XmlReader.GetAttribute("lo", Namespace.R);
                                                string styleRelationshipId = packageReader.XmlReader.GetAttribute("qs", Namespace.R);
                                                string colorTransformRelationshipId = packageReader.XmlReader.GetAttribute("cs", Namespace.R);

                                                // All four attributes are expected to be present and
                                                // to resolve in the slide's relationships, because
                                                // the IDs, the items and their Target values are
                                                // dereferenced directly.
                                                if (packageReader.Relationship != null)
                                                {
                                                    OfficeDocument fileManager = SharedOfficeDocument.GetInstance().OfficeDocument;

                                                    RelationshipItem dataModelRelationship = packageReader.Relationship.Items[dataRelationshipId];
                                                    RelationshipItem layoutRelationship = packageReader.Relationship.Items[layoutRelationshipId];
                                                    RelationshipItem styleRelationship = packageReader.Relationship.Items[styleRelationshipId];
                                                    RelationshipItem colorTransformRelationship = packageReader.Relationship.Items[colorTransformRelationshipId];

                                                    string dataModelPath = dataModelRelationship.Target;
                                                    string layoutPath = layoutRelationship.Target;
                                                    string stylePath = styleRelationship.Target;
                                                    string colorTransformPath = colorTransformRelationship.Target;

                                                    // Same normalisation as for charts: strip leading
                                                    // and trailing dots, then slashes, then prefix the
                                                    // main document folder.
                                                    dataModelPath = dataModelPath.Trim('.');
                                                    dataModelPath = dataModelPath.Trim('/');
                                                    dataModelPath = fileManager.mainDocumentFolderName + "/" + dataModelPath;

                                                    layoutPath = layoutPath.Trim('.');
                                                    layoutPath = layoutPath.Trim('/');
                                                    layoutPath = fileManager.mainDocumentFolderName + "/" + layoutPath;

                                                    stylePath = stylePath.Trim('.');
                                                    stylePath = stylePath.Trim('/');
                                                    stylePath = fileManager.mainDocumentFolderName + "/" + stylePath;

                                                    colorTransformPath = colorTransformPath.Trim('.');
                                                    colorTransformPath = colorTransformPath.Trim('/');
                                                    colorTransformPath = fileManager.mainDocumentFolderName + "/" + colorTransformPath;

                                                    // Each part's bytes are fetched from inputFileTable
                                                    // by its normalised path.
                                                    byte[] dataModelBuffer = fileManager.inputFileTable[dataModelPath];
                                                    byte[] layoutBuffer = fileManager.inputFileTable[layoutPath];
                                                    byte[] styleBuffer = fileManager.inputFileTable[stylePath];
                                                    byte[] colorTransformBuffer = fileManager.inputFileTable[colorTransformPath];

                                                    // Each part may have its own relationships part. A
                                                    // null buffer for it leaves that part's Relationship
                                                    // reader null.
                                                    string dataModelXmlPath = Util.GetRelationshipFilePath(dataModelPath);
                                                    string layoutXmlPath = Util.GetRelationshipFilePath(layoutPath);
                                                    string styleXmlPath = Util.GetRelationshipFilePath(stylePath);
                                                    string colorTransformXmlPath = Util.GetRelationshipFilePath(colorTransformPath);

                                                    byte[] dataModelXmlBuffer = fileManager.inputFileTable[dataModelXmlPath];
                                                    byte[] layoutXmlBuffer = fileManager.inputFileTable[layoutXmlPath];
                                                    byte[] styleXmlBuffer = fileManager.inputFileTable[styleXmlPath];
                                                    byte[] colorTransformXmlBuffer = fileManager.inputFileTable[colorTransformXmlPath];

                                                    Relationship dataModelXmlPackageReader = null;
                                                    Relationship layoutXmlPackageReader = null;
                                                    Relationship styleXmlPackageReader = null;
                                                    Relationship colorTransformXmlPackageReader = null;

                                                    if (dataModelXmlBuffer != null)
                                                    {
                                                        dataModelXmlPackageReader = new Relationship(dataModelXmlBuffer);
                                                    }

                                                    if (layoutXmlBuffer != null)
                                                    {
                                                        layoutXmlPackageReader = new Relationship(layoutXmlBuffer);
                                                    }

                                                    if (styleXmlBuffer != null)
                                                    {
                                                        styleXmlPackageReader = new Relationship(styleXmlBuffer);
                                                    }

                                                    if (colorTransformXmlBuffer != null)
                                                    {
                                                        colorTransformXmlPackageReader = new Relationship(colorTransformXmlBuffer);
                                                    }

                                                    // The Diagram takes the four raw buffers and then
                                                    // their four optional readers, each group in the
                                                    // same order: data model, layout, style, colour
                                                    // transform.
                                                    graphicObject = new Office.Diagrams.Diagram(dataModelBuffer, layoutBuffer, styleBuffer, colorTransformBuffer,
                                                        dataModelXmlPackageReader, layoutXmlPackageReader, styleXmlPackageReader, colorTransformXmlPackageReader);
                                                }
                                            }
                                        }
                                        else if (packageReader.XmlReader.LocalName == "lockedCanvas" && packageReader.XmlReader.NamespaceURI == Namespace.LockedCanvas)
                                        {
                                            if (packageReader.XmlReader.IsStartElement())
                                            {
                                                // The locked canvas and table, like the picture, are
                                                // parsed inline from the reader.
                                                graphicObject = new Office.Drawing.LockedCanvas(packageReader);
                                            }
                                        }
                                        else if (packageReader.XmlReader.LocalName == "tbl" && packageReader.XmlReader.NamespaceURI == Namespace.Drawing)
                                        {
                                            if (packageReader.XmlReader.IsStartElement())
                                            {
                                                graphicObject = new Office.Drawing.Tables.Table(packageReader);
                                            }
                                        }
                                        else if (packageReader.XmlReader.LocalName == "oleObj" && packageReader.XmlReader.NamespaceURI == Namespace.P)
                                        {
                                            if (packageReader.XmlReader.IsStartElement())
                                            {
                                                graphicObject = new OleObject(packageReader);
                                            }
                                        }

                                        // Ends the innermost loop on graphicData's end tag, or at
                                        // once on a self-closing graphicData, which has no
                                        // children to scan.
                                        if (packageReader.XmlReader.LocalName == "graphicData" && packageReader.XmlReader.NamespaceURI == Namespace.A)
                                        {
                                            if (packageReader.XmlReader.NodeType == XmlNodeType.EndElement || packageReader.XmlReader.IsEmptyElement)
                                            {
                                                break;
                                            }
                                        }

                                        packageReader.XmlReader.Read();
                                    }
                                }
                            }

                            // Ends the a:graphic loop on its end tag, or when a:graphic is
                            // self-closing.
                            if (packageReader.XmlReader.LocalName == "graphic" && packageReader.XmlReader.NamespaceURI == Namespace.A)
                            {
                                if (packageReader.XmlReader.NodeType == XmlNodeType.EndElement || packageReader.XmlReader.IsEmptyElement)
                                {
                                    break;
                                }
                            }

                            packageReader.XmlReader.Read();
                        }
                    }
                }
                else if (packageReader.XmlReader.LocalName == "xfrm" && packageReader.XmlReader.NamespaceURI == Namespace.A)
                {
                    if (packageReader.XmlReader.IsStartElement())
                    {
                        // A later a:xfrm in the frame would replace an earlier one.
                        transform2D = new Transform2D(packageReader);
                    }
                }
                else if (packageReader.XmlReader.LocalName == "nvGraphicFramePr" && packageReader.XmlReader.NamespaceURI == Namespace.P)
                {
                    if (packageReader.XmlReader.IsStartElement())
                    {
                        // Replaces the default-constructed properties, so ID, Name, Locking and
                        // the other pass-throughs reflect what was read.
                        properties = new GraphicFrameProperties(packageReader);
                    }
                }
                else if (packageReader.XmlReader.LocalName == "extLst" && packageReader.XmlReader.NamespaceURI == Namespace.Drawing)
                {
                    if (packageReader.XmlReader.IsStartElement())
                    {
                        // Extension lists are not modelled. ReadInnerXml moves the reader past the
                        // whole extLst, and its content is dropped, so ToString never writes it
                        // back.
                        packageReader.XmlReader.ReadInnerXml();
                    }
                }

                // Only a closing or self-closing p:graphicFrame ends the scan; same-named elements
                // in other namespaces do not.
                if (packageReader.XmlReader.LocalName == elementName && packageReader.XmlReader.NamespaceURI == Namespace.P)
                {
                    if (packageReader.XmlReader.NodeType == XmlNodeType.EndElement || packageReader.XmlReader.IsEmptyElement)
                    {
                        break;
                    }
                }

                packageReader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Returns a copy of this GraphicFrame
        /// </summary>
        /// <returns>A copy of this GraphicFrame</returns>
        public GraphicFrame Clone()
        {
            // Each nested object is copied through its own clone method rather than shared by
            // reference; null graphic object and transform stay null.
            GraphicFrame graphicFrame = new GraphicFrame();

            if (this.graphicObject != null)
            {
                graphicFrame.graphicObject = this.graphicObject.CloneGraphicObject();
            }

            if (this.transform2D != null)
            {
                graphicFrame.transform2D = this.transform2D.Clone();
            }

            // No null check is needed here, because every constructor path leaves properties set
            // and no member assigns null to it.
            graphicFrame.properties = this.properties.Clone();
            graphicFrame.publish = this.publish;
            // Strings are immutable, so sharing the macro reference is enough.
            graphicFrame.macro = this.macro;

            return graphicFrame;
        }

        /// <summary>
        /// Explicit IGroupElement implementation, so callers holding a frame through the group
        /// interface get the same copy as the public Clone.
        /// </summary>
        IGroupElement IGroupElement.Clone()
        {
            return this.Clone();
        }

        /// <summary>
        /// Returns the string representation of the GraphicFrame.
        /// </summary>
        /// <returns>The string representation of the GraphicFrame.</returns>
        public override string ToString()
        {
            // Builds the element by string concatenation, in the order: attributes,
            // nvGraphicFramePr, xfrm, then a:graphic.
            string str = "<p:graphicFrame";
            if (macro != null)
            {
                // Only the macro text is escaped; the other values written here are fixed literals
                // or generated IDs.
                str += " macro=\"" + Independentsoft.Office.Util.EncodeEscapeCharacters(macro) +"\"";
            }

            if (publish)
            {
                str += " fPublished=\"1\"";
            }

            str += ">";

            // The non-visual properties are left out when their output equals that of a freshly
            // constructed GraphicFrameProperties.
            string text = properties.ToString();

            if (!GraphicFrameProperties.IsEmpty(text))
            {
                str += text;
            }

            if (transform2D != null)
            {
                str += transform2D.ToString();
            }

            if (graphicObject != null)
            {
                // The graphicData uri tells readers which payload follows. It is chosen by runtime
                // type and stays at the picture namespace for Picture and for any type not listed
                // below.
                string uri = "http://schemas.openxmlformats.org/drawingml/2006/picture";
                if (graphicObject is Office.Charts.ChartSpace)
                {
                    uri = "http://schemas.openxmlformats.org/drawingml/2006/chart";
                }
                else if (graphicObject is Office.Diagrams.Diagram)
                {
                    uri = "http://schemas.openxmlformats.org/drawingml/2006/diagram";
                }
                else if (graphicObject is Office.Drawing.LockedCanvas)
                {
                    uri = "http://schemas.openxmlformats.org/drawingml/2006/lockedCanvas";
                }
                else if (graphicObject is Office.Drawing.Tables.Table)
                {
                    uri = "http://schemas.openxmlformats.org/drawingml/2006/table";
                }
                else if (graphicObject is OleObject)
                {
                    uri = "http://schemas.openxmlformats.org/presentationml/2006/ole";
                }

                str += "<a:graphic>";
                str += "<a:graphicData uri=\"" + uri + "\">";

                // Charts and diagrams are not written inline. They are handed to the SharedObjects
                // singleton, and only relationship IDs appear in this output.
                if (graphicObject is Office.Charts.ChartSpace)
                {
                    SharedObjects attributeManager = SharedObjects.GetInstance();
                    // Target and provisional ID both come from the object's hash code. For
                    // example, hash 12345 gives target AttributeManager:/12345.xml and ID
                    // rId12345.
                    RelationshipItem relationship = new RelationshipItem("r:id", "AttributeManager:/" + graphicObject.GetHashCode() + ".xml");

                    relationship.ID = "rId" + graphicObject.GetHashCode();
                    // The ID that AddChart returns replaces the provisional one and is the text
                    // written into c:chart.
                    relationship.ID = attributeManager.AddChart(relationship, graphicObject);

                    str += "<c:chart " + relationship.ID + "/>";
                }
                else if (graphicObject is Office.Diagrams.Diagram)
                {
                    SharedObjects attributeManager = SharedObjects.GetInstance();
              
                    Office.Diagrams.Diagram diagram = (Office.Diagrams.Diagram)graphicObject;

                    RelationshipItem relationship = new RelationshipItem("r:id", "AttributeManager:/" + graphicObject.GetHashCode() + ".xml");
                    relationship.ID = "rId" + diagram.GetHashCode();
                    // Unlike the chart, the diagram's ID is not taken back from AddDiagram. The
                    // relIds below are computed separately from the parts' hash codes.
                    attributeManager.AddDiagram(relationship, diagram);

                    // GetHashCode is called on DataModel, Layout, Style and ColorTransform, so all
                    // four must be non-null when a diagram frame is serialized. A data model with
                    // hash 42 yields r:dm="rId42".
                    string dataModelAttribute = "rId" + diagram.DataModel.GetHashCode();
                    string layoutAttribute = "rId" + diagram.Layout.GetHashCode();
                    string styleAttribute = "rId" + diagram.Style.GetHashCode();
                    string colorTransformAttribute = "rId" + diagram.ColorTransform.GetHashCode();

                    str += "<dgm:relIds r:dm=\""
                        + dataModelAttribute + "\" r:lo=\"" + layoutAttribute + "\" r:qs=\"" + styleAttribute + "\"" + " r:cs=\"" + colorTransformAttribute + "\"" + "/>";
                }
                else
                {
                    // Pictures, locked canvases, tables and OLE objects write their own XML
                    // through ToString.
                    str += graphicObject.ToString();
                }

                str += "</a:graphicData>";
                str += "</a:graphic>";
            }

            str += "</p:graphicFrame>";

            return str;
        }

        /// <summary>
        /// Gets or sets a GraphicalObject.
        /// </summary>
        public Office.Drawing.GraphicObject GraphicObject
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
        /// Gets or sets a Transform2D.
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
        /// Gets or sets the macro.
        /// </summary>
        public string Macro
        {
            get
            {
                return macro;
            }
            set
            {
                macro = value;
            }
        }

        /// <summary>
        /// Gets or sets if the contents of this object will be published to a document server.
        /// </summary>
        public bool Publish
        {
            get
            {
                return publish;
            }
            set
            {
                publish = value;
            }
        }

        /// <summary>
        /// Gets or sets the GraphicFrameLocking.
        /// </summary>
        public Office.Drawing.GraphicFrameLocking Locking
        {
            // Reaches two levels down into properties. The value is null when no graphicFrameLocks
            // was read or assigned.
            get
            {
                return properties.Locking.Locking;
            }
            set
            {
                properties.Locking.Locking = value;
            }
        }

        /// <summary>
        /// Gets or sets the unique identifier.
        /// </summary>
        public string ID
        {
            // ID, Name, Description, IsHidden and ClickHyperlink all read and write the cNvPr data
            // in properties.Properties. That element is written only when
            // NonVisualDrawingProperties.IsEmpty rejects its text.
            get
            {
                return properties.Properties.ID;
            }
            set
            {
                properties.Properties.ID = value;
            }
        }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        public string Name
        {
            get
            {
                return properties.Properties.Name;
            }
            set
            {
                properties.Properties.Name = value;
            }
        }

        /// <summary>
        /// Gets or sets the description.
        /// </summary>
        public string Description
        {
            get
            {
                return properties.Properties.Description;
            }
            set
            {
                properties.Properties.Description = value;
            }
        }

        /// <summary>
        /// Gets or sets whether a object is hidden.
        /// </summary>
        public bool IsHidden
        {
            get
            {
                return properties.Properties.IsHidden;
            }
            set
            {
                properties.Properties.IsHidden = value;
            }
        }

        /// <summary>
        /// Gets or sets the ClickHyperlink that specifies the hyperlink action that shall be associated with this whole shape.
        /// </summary>
        public Office.Drawing.ClickHyperlink ClickHyperlink
        {
            get
            {
                return properties.Properties.ClickHyperlink;
            }
            set
            {
                properties.Properties.ClickHyperlink = value;
            }
        }

        /// <summary>
        /// Gets or sets whether a object is a photo.
        /// </summary>
        public bool IsPhoto
        {
            // IsPhoto, IsUserDrawn, Placeholder and WavAudioFile read and write the nvPr data held
            // in properties.Info.
            get
            {
                return properties.Info.IsPhoto;
            }
            set
            {
                properties.Info.IsPhoto = value;
            }
        }

        /// <summary>
        /// Gets or sets whether a object is user drawn.
        /// </summary>
        public bool IsUserDrawn
        {
            get
            {
                return properties.Info.IsUserDrawn;
            }
            set
            {
                properties.Info.IsUserDrawn = value;
            }
        }

        /// <summary>
        /// Gets or sets the Placeholder.
        /// </summary>
        public Placeholder Placeholder
        {
            get
            {
                return properties.Info.Placeholder;
            }
            set
            {
                properties.Info.Placeholder = value;
            }
        }

        /// <summary>
        /// Gets or sets the WavAudioFile that is the audio for this object.
        /// </summary>
        public Office.Drawing.WavAudioFile WavAudioFile
        {
            get
            {
                return properties.Info.WavAudioFile;
            }
            set
            {
                properties.Info.WavAudioFile = value;
            }
        }
    }
}
