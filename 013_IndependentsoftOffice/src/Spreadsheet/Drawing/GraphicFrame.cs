/*
 * Reads and writes a spreadsheet drawing graphic frame: a positioned container whose graphic
 * payload is a chart, a diagram, a locked canvas or another graphic object. The internal
 * constructor walks the frame's XML with a forward-only reader. For a chart or diagram it follows
 * relationship ids into package parts held by the shared ZipHelper, loads those bytes and builds
 * the matching object. ToString does the reverse and emits the frame markup; for charts and
 * diagrams it also registers the content with the shared ContentWriter so the parts can be written
 * out. Clone deep-copies the payload, the transform and the non-visual properties, so a copy can
 * be edited without touching the source.
 */
using System;
using System.Xml;

namespace Independentsoft.Office.Spreadsheet.Drawing
{
	/// <summary>
	/// Implements both IGroupElement and IAnchorElement, so the same frame can sit inside a group
	/// shape or directly under an anchor; both interface Clone methods route to the typed Clone.
	/// </summary>
	public class GraphicFrame:IGroupElement, IAnchorElement
    {
        /// <summary>
        /// The payload inside a:graphicData; null means the frame writes no a:graphic element at
        /// all.
        /// </summary>
        private Independentsoft.Office.Drawing.GraphicObject graphicObject;
        /// <summary>
        /// Offset and extent of the frame; it stays null unless an xfrm element was read or the
        /// property was set, and it is only serialized when present.
        /// </summary>
        private Transform2D transform2D;
        /// <summary>
        /// Serialized as fPublished="1" only when true; false is written by leaving the attribute
        /// out.
        /// </summary>
        private bool publish;
        private string macro;
        /// <summary>
        /// Created up front so the Locking, ID, Name, Description and IsHidden properties have an
        /// object to delegate to even on a frame that was never parsed.
        /// </summary>
        private GraphicalObjectFrameNonVisual nonVisualProperties = new GraphicalObjectFrameNonVisual();

        public GraphicFrame()
        {
            
        }

        /// <summary>
        /// Only the payload is set; transform, macro and publish stay at their defaults until
        /// assigned.
        /// </summary>
        public GraphicFrame(Independentsoft.Office.Drawing.GraphicObject graphicObject)
        {
            this.graphicObject = graphicObject;
        }

        /// <summary>
        /// Expects the reader to be positioned on the xdr:graphicFrame start element, because the
        /// attributes are taken from the current node before the loop advances. It returns with the
        /// reader on the graphicFrame end element, or on the element itself when that element is
        /// empty.
        /// </summary>
        internal GraphicFrame(InternalXmlReader reader)
        {
            // GetAttribute returns null when macro is absent, and ToString then omits the
            // attribute.
            macro = reader.Reader.GetAttribute("macro");

            string val = reader.Reader.GetAttribute("fPublished");

            // An absent or empty fPublished leaves publish false instead of handing an empty
            // string to the boolean parser.
            if (val != null && val.Length > 0)
            {
                publish = StringHelper.ToBoolean(val);
            }

            // Reads node by node until the closing graphicFrame. Each known child is handled where
            // it starts, and any other node is passed over by the Read at the bottom of the loop.
            while (true)
            {
                if ((reader.Reader.LocalName == "graphic") && (reader.Reader.NamespaceURI == OpenXmlNamespaces.DrawingMain))
                {
                    if (reader.Reader.IsStartElement())
                    {
                        // Nested loop over the contents of a:graphic. It exits on the graphic end
                        // tag, so the outer loop then resumes from that node.
                        while (true)
                        {
                            if ((reader.Reader.LocalName == "graphicData") && (reader.Reader.NamespaceURI == OpenXmlNamespaces.DrawingMain))
                            {
                                if (reader.Reader.IsStartElement())
                                {
                                    // Innermost loop over a:graphicData. Only the first matching
                                    // chart, diagram or locked canvas child sets graphicObject; a
                                    // later one would overwrite it.
                                    while (true)
                                    {
                                        if ((reader.Reader.LocalName == "chart") && (reader.Reader.NamespaceURI == OpenXmlNamespaces.Chart))
                                        {
                                            if (reader.Reader.IsStartElement())
                                            {
                                                // The chart element carries only an r:id. The chart
                                                // XML itself lives in a separate package part that
                                                // is reached through the relationships of the
                                                // drawing part being read.
                                                string chartRelationshipId = reader.Reader.GetAttribute("id", OpenXmlNamespaces.RelationshipsNonStrict);

                                                // Without an id or without a relationships
                                                // collection for the drawing, the chart is skipped
                                                // and graphicObject stays null.
                                                if (chartRelationshipId != null && reader.Relationships != null)
                                                {
                                                    Relationship relationship = reader.Relationships.Items[chartRelationshipId];

                                                    if (relationship != null)
                                                    {
                                                        ZipHelper zipHelper = ZipHelper.GetInstance();

                                                        // The target is normalised into a key of the
                                                        // unpacked package. For example
                                                        // "../charts/chart1.xml" loses its leading dots to
                                                        // give "/charts/chart1.xml", loses its slash to give
                                                        // "charts/chart1.xml", and then becomes TempPath +
                                                        // "/charts/chart1.xml". Trim strips both ends, but
                                                        // the trailing "xml" is unaffected.
                                                        string xmlPath = relationship.Target;
                                                        xmlPath = xmlPath.Trim(new char[] { '.' });
                                                        xmlPath = xmlPath.Trim(new char[] { '/' });
                                                        xmlPath = zipHelper.WeakPackage.TempPath + @"/" + xmlPath;

                                                        byte[] xmlData = zipHelper.WeakPackage.Parts[xmlPath];

                                                        // The chart part may have its own relationships
                                                        // part; when none exists relsData is null and the
                                                        // chart is built with null relationships.
                                                        string relsPath = FileHelper.GetRelsPath(xmlPath);
                                                        byte[] relsData = zipHelper.WeakPackage.Parts[relsPath];

                                                        Relationships relationships = null;

                                                        if (relsData != null)
                                                        {
                                                            relationships = new Relationships(relsData);
                                                        }

                                                        // The chart is parsed from its own part bytes, not
                                                        // from the current reader, so the reader does not
                                                        // move here.
                                                        graphicObject = new Independentsoft.Office.Charts.ChartSpace(xmlData, relationships);
                                                    }
                                                }
                                            }
                                        }
                                        else if ((reader.Reader.LocalName == "relIds") && (reader.Reader.NamespaceURI == OpenXmlNamespaces.Diagram))
                                        {
                                            // A diagram is referenced by four relationship ids on
                                            // dgm:relIds: dm, lo, qs and cs. Each one points to a
                                            // separate package part.
                                            if (reader.Reader.IsStartElement())
                                            {
                                                string dataRelId = reader.Reader.GetAttribute("dm", OpenXmlNamespaces.RelationshipsNonStrict);
                                                string layoutRelId = reader.Reader.GetAttribute("lo", OpenXmlNamespaces.RelationshipsNonStrict);
                                                string styleRelId = reader.Reader.GetAttribute("qs", OpenXmlNamespaces.RelationshipsNonStrict);
                                                string quickStyleRelId = reader.Reader.GetAttribute("cs", OpenXmlNamespaces.RelationshipsNonStrict);

                                                // The diagram is only loaded when the drawing has a
                                                // relationships collection; otherwise graphicObject
                                                // stays null.
                                                if (reader.Relationships != null)
                                                {
                                                    ZipHelper zipHelper = ZipHelper.GetInstance();

                                                    // Each id is resolved independently against the
                                                    // drawing's relationships. The four lookups are
                                                    // paired with their targets in the same order: dm,
                                                    // lo, qs, cs.
                                                    Relationship dataRelationship = reader.Relationships.Items[dataRelId];
                                                    Relationship layoutRelationship = reader.Relationships.Items[layoutRelId];
                                                    Relationship styleRelationship = reader.Relationships.Items[styleRelId];
                                                    Relationship quickStyleRelationship = reader.Relationships.Items[quickStyleRelId];

                                                    string dataPath = dataRelationship.Target;
                                                    string dataRelationshipPath = layoutRelationship.Target;
                                                    string dataRawRelationshipPath = styleRelationship.Target;
                                                    string styleRawRelationshipPath = quickStyleRelationship.Target;

                                                    // Every one of the four targets goes through the
                                                    // same leading and trailing '.' and '/' trim and the
                                                    // TempPath prefix as the chart target above.
                                                    dataPath = dataPath.Trim(new char[] { '.' });
                                                    dataPath = dataPath.Trim(new char[] { '/' });
                                                    dataPath = zipHelper.WeakPackage.TempPath + @"/" + dataPath;

                                                    dataRelationshipPath = dataRelationshipPath.Trim(new char[] { '.' });
                                                    dataRelationshipPath = dataRelationshipPath.Trim(new char[] { '/' });
                                                    dataRelationshipPath = zipHelper.WeakPackage.TempPath + @"/" + dataRelationshipPath;

                                                    dataRawRelationshipPath = dataRawRelationshipPath.Trim(new char[] { '.' });
                                                    dataRawRelationshipPath = dataRawRelationshipPath.Trim(new char[] { '/' });
                                                    dataRawRelationshipPath = zipHelper.WeakPackage.TempPath + @"/" + dataRawRelationshipPath;

                                                    styleRawRelationshipPath = styleRawRelationshipPath.Trim(new char[] { '.' });
                                                    styleRawRelationshipPath = styleRawRelationshipPath.Trim(new char[] { '/' });
                                                    styleRawRelationshipPath = zipHelper.WeakPackage.TempPath + @"/" + styleRawRelationshipPath;

                                                    // Raw part bytes for data, layout, style and quick
                                                    // style, in that order, which matches the argument
                                                    // order of the Diagram constructor below.
                                                    byte[] dataData = zipHelper.WeakPackage.Parts[dataPath];
                                                    byte[] layoutData = zipHelper.WeakPackage.Parts[dataRelationshipPath];
                                                    byte[] styleData = zipHelper.WeakPackage.Parts[dataRawRelationshipPath];
                                                    byte[] quickStyleData = zipHelper.WeakPackage.Parts[styleRawRelationshipPath];

                                                    // Each diagram part may have its own relationships
                                                    // part; a missing one leaves that Relationships
                                                    // value null.
                                                    string dataRelationsPath = FileHelper.GetRelsPath(dataPath);
                                                    string layoutRelationsPath = FileHelper.GetRelsPath(dataRelationshipPath);
                                                    string styleRelationsPath = FileHelper.GetRelsPath(dataRawRelationshipPath);
                                                    string quickStyleRelationsPath = FileHelper.GetRelsPath(styleRawRelationshipPath);

                                                    byte[] dataRelsData = zipHelper.WeakPackage.Parts[dataRelationsPath];
                                                    byte[] layoutRelsData = zipHelper.WeakPackage.Parts[layoutRelationsPath];
                                                    byte[] styleRelsData = zipHelper.WeakPackage.Parts[styleRelationsPath];
                                                    byte[] quickStyleRelsData = zipHelper.WeakPackage.Parts[quickStyleRelationsPath];

                                                    Relationships dataRelationships = null;
                                                    Relationships layoutRelationships = null;
                                                    Relationships styleRelationships = null;
                                                    Relationships quickStyleRelationships = null;

                                                    if (dataRelsData != null)
                                                    {
                                                        dataRelationships = new Relationships(dataRelsData);
                                                    }

                                                    if (layoutRelsData != null)
                                                    {
                                                        layoutRelationships = new Relationships(layoutRelsData);
                                                    }

                                                    if (styleRelsData != null)
                                                    {
                                                        styleRelationships = new Relationships(styleRelsData);
                                                    }

                                                    if (quickStyleRelsData != null)
                                                    {
                                                        quickStyleRelationships = new Relationships(quickStyleRelsData);
                                                    }

                                                    // Argument order is data, layout, style, quick
                                                    // style, then their four relationship sets in the
                                                    // same order.
                                                    graphicObject = new Independentsoft.Office.Diagrams.Diagram(dataData, layoutData, styleData, quickStyleData, dataRelationships, layoutRelationships, styleRelationships, quickStyleRelationships);
                                                }
                                            }
                                        }
                                        else if ((reader.Reader.LocalName == "lockedCanvas") && (reader.Reader.NamespaceURI == OpenXmlNamespaces.LockedCanvas))
                                        {
                                            if (reader.Reader.IsStartElement())
                                            {
                                                // A locked canvas is parsed inline from the current
                                                // reader rather than from a separate part.
                                                graphicObject = new Independentsoft.Office.Drawing.LockedCanvas(reader);
                                            }
                                        }

                                        // Leaves the innermost loop on the graphicData end tag, or
                                        // at once when graphicData is empty.
                                        if ((reader.Reader.LocalName == "graphicData") && (reader.Reader.NamespaceURI == OpenXmlNamespaces.DrawingMain))
                                        {
                                            if (reader.Reader.NodeType == XmlNodeType.EndElement || reader.Reader.IsEmptyElement)
                                            {
                                                break;
                                            }
                                        }

                                        // Advances past whatever node was just examined, including
                                        // unrecognised children of graphicData.
                                        reader.Reader.Read();
                                    }
                                }
                            }

                            // Leaves the a:graphic loop on its end tag or when a:graphic is empty.
                            if ((reader.Reader.LocalName == "graphic") && (reader.Reader.NamespaceURI == OpenXmlNamespaces.DrawingMain))
                            {
                                if (reader.Reader.NodeType == XmlNodeType.EndElement || reader.Reader.IsEmptyElement)
                                {
                                    break;
                                }
                            }

                            reader.Reader.Read();
                        }
                    }
                }
                else if ((reader.Reader.LocalName == "xfrm") && (reader.Reader.NamespaceURI == OpenXmlNamespaces.SpreadsheetDrawing))
                {
                    // Builds the frame position and size from the nested xfrm element.
                    if (reader.Reader.IsStartElement())
                    {
                        transform2D = new Transform2D(reader);
                    }
                }
                else if ((reader.Reader.LocalName == "nvGraphicFramePr") && (reader.Reader.NamespaceURI == OpenXmlNamespaces.SpreadsheetDrawing))
                {
                    // Replaces the default non-visual properties with the parsed ones, so the ID,
                    // Name and other delegating properties then reflect the file.
                    if (reader.Reader.IsStartElement())
                    {
                        nonVisualProperties = new GraphicalObjectFrameNonVisual(reader);
                    }
                }
                else if ((reader.Reader.LocalName == "extLst") && (reader.Reader.NamespaceURI == OpenXmlNamespaces.DrawingMain))
                {
                    if (reader.Reader.IsStartElement())
                    {
                        // Extension list content is consumed and discarded; it is not kept for
                        // writing back.
                        reader.Reader.ReadInnerXml();
                    }
                }

                // The outer loop ends only on the frame's own end tag, or on the frame start tag
                // itself when it is empty, as in an empty xdr:graphicFrame element.
                if ((reader.Reader.LocalName == "graphicFrame") && (reader.Reader.NamespaceURI == OpenXmlNamespaces.SpreadsheetDrawing))
                {
                    if (reader.Reader.NodeType == XmlNodeType.EndElement || reader.Reader.IsEmptyElement)
                    {
                        break;
                    }
                }

                // Moves the reader forward for the next iteration; every path that does not break
                // reaches this line.
                reader.Reader.Read();
            }
        }

        /// <summary>
        /// Makes a deep copy. The payload and transform are copied only when present, while the
        /// non-visual properties are always cloned, because this class keeps that field non-null
        /// from its initialiser and from the reader constructor.
        /// </summary>
        public GraphicFrame Clone()
        {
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

            graphicFrame.publish = publish;
            graphicFrame.macro = macro;

            return graphicFrame;
        }
        
        /// <summary>
        /// Explicit implementations let the interfaces return the copy while callers of the class
        /// get the concrete GraphicFrame type.
        /// </summary>
        IGroupElement IGroupElement.Clone()
        {
            return this.Clone();
        }
        
        IAnchorElement IAnchorElement.Clone()
        {
            return this.Clone();
        }

        /// <summary>
        /// Produces the xdr:graphicFrame element as a string. For chart and diagram payloads this
        /// call also registers content with the shared ContentWriter, so it has effects beyond the
        /// returned text.
        /// </summary>
        public override string ToString()
        {
            string outerXml = "";

            // The macro value is XML-encoded so quotes or angle brackets in it cannot break the
            // attribute.
            if (macro != null)
            {
                outerXml += "macro" + "=\"" + FileHelper.EncodeXml(macro) + "\"";
            }

            if (publish)
            {
                outerXml += " fPublished=\"1\"";
            }

            // The attribute text is appended after a fixed space. With no macro and no publish
            // flag, the result is "<xdr:graphicFrame >".
            string output = "<xdr:graphicFrame " + outerXml + ">";

            string nonVisualPropertiesString = nonVisualProperties.ToString();

            // Non-visual properties are written only when their serialised form is not empty, so a
            // frame with no name or id gets no nvGraphicFramePr.
            if (!GraphicalObjectFrameNonVisual.IsNullOrEmpty(nonVisualPropertiesString))
            {
                output += nonVisualPropertiesString;
            }

            // The transform follows the non-visual properties, matching the order in which the
            // frame children appear.
            if (transform2D != null)
            {
                output += transform2D.ToString();
            }

            // The whole a:graphic wrapper is left out when there is no payload.
            if (graphicObject != null)
            {
                // The graphicData uri is set to the namespace URI of the graphic object type.
                string objectType = "graphicFrame";

                // A payload of any other type keeps the placeholder uri "graphicFrame".
                if (graphicObject is Independentsoft.Office.Charts.ChartSpace)
                {
                    objectType = OpenXmlNamespaces.Chart;
                }
                else if (graphicObject is Independentsoft.Office.Diagrams.Diagram)
                {
                    objectType = OpenXmlNamespaces.Diagram;
                }
                else if (graphicObject is Independentsoft.Office.Drawing.LockedCanvas)
                {
                    objectType = OpenXmlNamespaces.LockedCanvas;
                }

                output += "<a:graphic xmlns:a=\"" + OpenXmlNamespaces.DrawingMain + "\">";
                output = output + "<a:graphicData uri=\"" + objectType + "\">";

                // Charts are not written inline. Only an r:id reference goes into the frame, and
                // the chart object is queued as separate content.
                if (graphicObject is Independentsoft.Office.Charts.ChartSpace)
                {
                    ContentWriter helper = ContentWriter.GetInstance();

                    // The part name comes from the object's hash code. A hash of 12345, for
                    // example, gives target "xlsx/charts/12345.xml" and, on the next line, id
                    // "rId12345", so the id and target of one chart always share the same number.
                    Relationship relationship = new Relationship("http://schemas.openxmlformats.org/officeDocument/2006/relationships/chart", "xlsx/charts/" + graphicObject.GetHashCode().ToString() + ".xml");
                    relationship.Id = "rId" + graphicObject.GetHashCode().ToString();
                    // Queues the chart with its relationship in the shared writer. Each call to
                    // ToString adds another entry.
                    helper.Contents.Add(relationship, graphicObject);

                    // The c and r prefixes are declared on this element itself, so the fragment
                    // does not depend on declarations higher up.
                    output = output + "<c:chart xmlns:c=\"" + OpenXmlNamespaces.Chart + "\" xmlns:r=\"" + OpenXmlNamespaces.RelationshipsNonStrict + "\" r:id=\"" + relationship.Id + "\"/>";
                }
                else if (graphicObject is Independentsoft.Office.Diagrams.Diagram)
                {
                    ContentWriter helper = ContentWriter.GetInstance();

                    Independentsoft.Office.Diagrams.Diagram diagram = (Independentsoft.Office.Diagrams.Diagram)graphicObject;

                    // Target and id both use the same object's hash code, since diagram and
                    // graphicObject are the same instance. For example, hash 777 gives
                    // "xlsx/diagrams/data777.xml" and "rId777".
                    Relationship diagramRelationshipData = new Relationship("http://schemas.openxmlformats.org/officeDocument/2006/relationships/diagramData", "xlsx/diagrams/data" + graphicObject.GetHashCode().ToString() + ".xml");
                    diagramRelationshipData.Id = "rId" + diagram.GetHashCode().ToString();
                    // Hands the diagram and its data relationship to the writer's diagram
                    // handling; nothing is appended to the output for it here.
                    helper.AddDiagram(diagramRelationshipData, diagram);
                }
                else
                {
                    // Locked canvases and other payloads serialise themselves directly inside
                    // graphicData.
                    output += graphicObject.ToString();
                }

                output += "</a:graphicData>";
                output += "</a:graphic>";
            }

            output += "</xdr:graphicFrame>";

            return output;
        }

        /// <summary>
        /// Setting a chart, diagram or locked canvas here decides which uri and which write path
        /// ToString uses.
        /// </summary>
        public Independentsoft.Office.Drawing.GraphicObject GraphicObject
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
        /// Delegates into the nested non-visual frame properties, so setting it changes the same
        /// object that ToString serialises.
        /// </summary>
        public Independentsoft.Office.Drawing.GraphicFrameLocking Locking
        {
            get
            {
                return nonVisualProperties.NonVisualProperties.Locking;
            }
            set
            {
                nonVisualProperties.NonVisualProperties.Locking = value;
            }
        }

        /// <summary>
        /// ID, Name, Description and IsHidden all read and write the nested non-visual drawing
        /// properties instead of fields of their own.
        /// </summary>
        public string ID
        {
            get
            {
                return nonVisualProperties.NonVisualDrawingProperties.ID;
            }
            set
            {
                nonVisualProperties.NonVisualDrawingProperties.ID = value;
            }
        }

        public string Name
        {
            get
            {
                return nonVisualProperties.NonVisualDrawingProperties.Name;
            }
            set
            {
                nonVisualProperties.NonVisualDrawingProperties.Name = value;
            }
        }

        public string Description
        {
            get
            {
                return nonVisualProperties.NonVisualDrawingProperties.Description;
            }
            set
            {
                nonVisualProperties.NonVisualDrawingProperties.Description = value;
            }
        }

        public bool IsHidden
        {
            get
            {
                return nonVisualProperties.NonVisualDrawingProperties.IsHidden;
            }
            set
            {
                nonVisualProperties.NonVisualDrawingProperties.IsHidden = value;
            }
        }

        /// <summary>
        /// Maps to the fPublished attribute; only true is ever written.
        /// </summary>
        public bool Publish 
        {
            get { return publish; }
            set { publish = value; }
        }
    }
}
