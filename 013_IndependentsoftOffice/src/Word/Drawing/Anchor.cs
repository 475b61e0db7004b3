/*
 * Models a DrawingML anchored drawing inside a Word document: it reads a wp:anchor element into
 * fields, can copy itself, and writes the element back out as an XML string. Parse runs once, from
 * the internal constructor. It reads the anchor's attributes first, then walks the child elements
 * until the wp:anchor end tag, handing each known child to its own type and keeping unrecognised
 * W14/WP14 children and the extension list as raw XML. Charts and diagrams are not parsed inline:
 * their relationship ids are resolved through the shared OfficeDocument's file table, and the part
 * bytes are handed to ChartSpace or Diagram. ToString reverses this, registering charts and
 * diagrams with the SharedObjects registry and referencing them by generated ids, while the public
 * properties read and set the same fields, some forwarding to the docPr and frame-locking objects.
 */
using Independentsoft.Office.Drawing;
using Independentsoft.Office.Diagrams;
using System;
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Word.Drawing
{
    /// <summary>
    /// Specifies that the parent DrawingML object should be anchored at the location specified relative to some anchor in the document.
    /// </summary>
    public class Anchor : IContentElement
    {
        /// <summary>
        /// Null until set or parsed; ToString writes wp:effectExtent only when it is non-null, and
        /// the same null-means-omit rule holds for size, both positionings and the simple position
        /// point.
        /// </summary>
        private EffectExtent effectExtent;
        /// <summary>
        /// Filled from wp:extent and written back through its own ToString right after the
        /// positioning elements.
        /// </summary>
        private DrawingObjectSize size;
        private HorizontalPositioning horizontalPositioning;
        private VerticalPositioning verticalPositioning;
        /// <summary>
        /// Parsed from wp:simplePos as a SimplePositioningCoordinates but held as the Point2D base
        /// type, which is why Clone copies it through ClonePoint2D.
        /// </summary>
        private Independentsoft.Office.Drawing.Point2D simplePositioningCoordinates;
        /// <summary>
        /// Holds a Picture, ChartSpace, Diagram or LockedCanvas after parsing, or whatever the
        /// caller assigned; ToString picks the graphicData uri and the written form from its
        /// runtime type.
        /// </summary>
        private Independentsoft.Office.Drawing.GraphicObject graphicObject;

        /// <summary>
        /// Null when the source had no wrap element and none was assigned; ToString then writes
        /// wp:wrapNone, so null and a WrapNone produce the same output.
        /// </summary>
        private WrapType wrapType;

        /// <summary>
        /// Default false; Parse sets these flags only from non-empty attributes, and ToString
        /// writes each one as 0 or 1.
        /// </summary>
        private bool allowOverlap;
        private bool displayBehindText;

        /// <summary>
        /// Null when the matching dist attribute was absent or empty; a null distance is left out
        /// of the written element rather than written as zero.
        /// </summary>
        private Unit distanceAbove;
        private Unit distanceBelow;
        private Unit distanceLeft;
        private Unit distanceRight;

        /// <summary>
        /// Both objects start non-null and Parse only replaces them with new instances, so Clone,
        /// ToString and the forwarding properties such as Locking, ID and Name use them without
        /// null checks.
        /// </summary>
        private GraphicFrameLocking graphicFrameProperties = new GraphicFrameLocking();
        private Properties nonvisualDrawingProperties = new Properties();

        /// <summary>
        /// Read from the W14-namespace attributes; when they are null, ToString writes neither
        /// attribute.
        /// </summary>
        private String anchorId;
        private String editId;

        /// <summary>
        /// Inner XML of wp:extLst, kept verbatim and wrapped again in wp:extLst on output.
        /// </summary>
        private String extensionListXml;
        /// <summary>
        /// Outer XML of the W14 or WP14 child elements, concatenated in document order; it starts
        /// null, and the first += turns it into that element's text, because C# string
        /// concatenation treats null as empty.
        /// </summary>
        private String extendedChildrenXml;

        /// <summary>
        /// This is the anchor's own hidden attribute; the docPr hidden flag behind the IsHidden
        /// property is separate.
        /// </summary>
        private bool isHidden;
        private bool isLayoutInCell;
        private bool isLocked;

        /// <summary>
        /// Stays 0 unless relativeHeight is present; ToString writes it whenever it is zero or
        /// more, so a freshly built anchor still emits relativeHeight="0".
        /// </summary>
        private long relativeZOrderPositon;

        /// <summary>
        /// Drives only the simplePos flag attribute; the point itself lives in
        /// simplePositioningCoordinates.
        /// </summary>
        private bool useSimplePositioning;

        /// <summary>
        /// Creates an new Anchor instance.
        /// </summary>
        public Anchor()
        {
        }

        /// <summary>
        /// Creates an new Anchor instance.
        /// </summary>
        /// <param name="graphicObject">Graphic object</param>
        public Anchor(GraphicObject graphicObject)
        {
            // Only the graphic is set; every other field keeps its default, so ToString of such an
            // anchor writes wrapNone, simplePos="0", relativeHeight="0" and no distance
            // attributes.
            this.graphicObject = graphicObject;
        }

        /// <summary>
        /// Expects the wrapper's reader to sit on the wp:anchor start element, because Parse reads
        /// the attributes from the current node before moving.
        /// </summary>
        internal Anchor(InternalXmlReader wrapper)
        {
            // Parsing consumes the reader up to the anchor's end tag, so the caller continues from
            // there.
            Parse(wrapper);
        }

        private void Parse(InternalXmlReader wrapper)
        {
            // All attributes are read up front, while the reader is still on the anchor element;
            // once the loop below calls Read, they can no longer be fetched from it.
            XmlReader reader = wrapper.XmlReader;

            string distanceAboveString = reader.GetAttribute("distT");
            string distanceRightString = reader.GetAttribute("distR");
            string distanceBelowString = reader.GetAttribute("distB");
            string distanceLeftString = reader.GetAttribute("distL");

            this.anchorId = reader.GetAttribute("anchorId", Namespace.W14);
            this.editId = reader.GetAttribute("editId", Namespace.W14);
            string simplePosAttrString = reader.GetAttribute("simplePos");
            string behindDocString = reader.GetAttribute("behindDoc");

            string allowOverlapString = reader.GetAttribute("allowOverlap");
            string layoutInCellString = reader.GetAttribute("layoutInCell");
            string lockedString = reader.GetAttribute("locked");
            string relativeHeightString = reader.GetAttribute("relativeHeight");
            string hiddenString = reader.GetAttribute("hidden");

            // A flag is touched only when its attribute is present and non-empty, so a missing
            // attribute leaves the field false; every boolean here goes through the same
            // JavaConversions.isAllowOverlap conversion.
            if (allowOverlapString != null && allowOverlapString.Length > 0)
            {
                allowOverlap = JavaConversions.isAllowOverlap(allowOverlapString);
            }

            if (behindDocString != null && behindDocString.Length > 0)
            {
                displayBehindText = JavaConversions.isAllowOverlap(behindDocString);
            }

            // Unit parses the raw attribute text; ToString later writes it back through
            // ToEnglishMetricUnit.
            if (distanceAboveString != null && distanceAboveString.Length > 0)
            {
                distanceAbove = new Unit(distanceAboveString);
            }

            if (distanceBelowString != null && distanceBelowString.Length > 0)
            {
                distanceBelow = new Unit(distanceBelowString);
            }

            if (distanceLeftString != null && distanceLeftString.Length > 0)
            {
                distanceLeft = new Unit(distanceLeftString);
            }

            if (distanceRightString != null && distanceRightString.Length > 0)
            {
                distanceRight = new Unit(distanceRightString);
            }

            // The hidden attribute lands in isHidden, the anchor-level flag exposed by the Hidden
            // property.
            if (hiddenString != null && hiddenString.Length > 0)
            {
                isHidden = JavaConversions.isAllowOverlap(hiddenString);
            }

            if (layoutInCellString != null && layoutInCellString.Length > 0)
            {
                isLayoutInCell = JavaConversions.isAllowOverlap(layoutInCellString);
            }

            if (lockedString != null && lockedString.Length > 0)
            {
                isLocked = JavaConversions.isAllowOverlap(lockedString);
            }

            // Util.ParseLong turns relativeHeight into the z-order value; for example,
            // relativeHeight="251659264" becomes 251659264 and is written back unchanged.
            if (relativeHeightString != null && relativeHeightString.Length > 0)
            {
                relativeZOrderPositon = Util.ParseLong(relativeHeightString);
            }

            if (simplePosAttrString != null && simplePosAttrString.Length > 0)
            {
                useSimplePositioning = JavaConversions.isAllowOverlap(simplePosAttrString);
            }

            // Walks the anchor's content one node at a time. Each pass skips non-element noise and
            // dispatches on the current node. Then, unless a branch used continue, it checks for
            // the anchor end and calls Read once.
            while (true)
            {
                // Whitespace, comments, processing instructions and text between children are
                // skipped, so the name tests below see an element or an end tag.
                while (reader.NodeType == XmlNodeType.Whitespace || reader.NodeType == XmlNodeType.SignificantWhitespace || reader.NodeType == XmlNodeType.Comment || reader.NodeType == XmlNodeType.ProcessingInstruction || reader.NodeType == XmlNodeType.Text)
                {
                    reader.Read();
                }

                // Every child test requires the WP namespace and a start element, so the matching
                // end tags fall through to the Read at the bottom.
                if (reader.LocalName == "simplePos" && reader.NamespaceURI == Namespace.WP && reader.IsStartElement())
                {
                    // Each recognised child is handed to its own type's reader-based constructor;
                    // the Read at the bottom of the loop then moves on.
                    this.simplePositioningCoordinates = new SimplePositioningCoordinates(wrapper);
                }
                else if (reader.LocalName == "positionH" && reader.NamespaceURI == Namespace.WP && reader.IsStartElement())
                {
                    this.horizontalPositioning = new HorizontalPositioning(wrapper);
                }
                else if (reader.LocalName == "positionV" && reader.NamespaceURI == Namespace.WP && reader.IsStartElement())
                {
                    this.verticalPositioning = new VerticalPositioning(wrapper);
                }
                else if (reader.LocalName == "extent" && reader.NamespaceURI == Namespace.WP && reader.IsStartElement())
                {
                    this.size = new DrawingObjectSize(wrapper);
                }
                else if (reader.LocalName == "effectExtent" && reader.NamespaceURI == Namespace.WP && reader.IsStartElement())
                {
                    this.effectExtent = new EffectExtent(wrapper);
                }
                else if (reader.LocalName == "wrapNone" && reader.NamespaceURI == Namespace.WP && reader.IsStartElement())
                {
                    // wrapNone carries no data, so it is built without the reader; each wrap
                    // element overwrites wrapType, so if several appear the last one wins.
                    this.wrapType = new WrapNone();
                }
                else if (reader.LocalName == "wrapSquare" && reader.NamespaceURI == Namespace.WP && reader.IsStartElement())
                {
                    this.wrapType = new WrapSquare(wrapper);
                }
                else if (reader.LocalName == "wrapThrough" && reader.NamespaceURI == Namespace.WP && reader.IsStartElement())
                {
                    this.wrapType = new WrapThrough(wrapper);
                }
                else if (reader.LocalName == "wrapTight" && reader.NamespaceURI == Namespace.WP && reader.IsStartElement())
                {
                    this.wrapType = new WrapTight(wrapper);
                }
                else if (reader.LocalName == "wrapTopAndBottom" && reader.NamespaceURI == Namespace.WP && reader.IsStartElement())
                {
                    this.wrapType = new WrapTopBottom(wrapper);
                }
                else if (reader.LocalName == "cNvGraphicFramePr" && reader.NamespaceURI == Namespace.WP && reader.IsStartElement())
                {
                    // A parsed cNvGraphicFramePr or docPr replaces the default instance created
                    // with the field.
                    this.graphicFrameProperties = new GraphicFrameLocking(wrapper);
                }
                else if (reader.LocalName == "docPr" && reader.NamespaceURI == Namespace.WP && reader.IsStartElement())
                {
                    this.nonvisualDrawingProperties = new Properties(wrapper);
                }
                else if (reader.LocalName == "extLst" && reader.NamespaceURI == Namespace.WP && reader.IsStartElement())
                {
                    // ReadInnerXml on an empty element would give an empty string, so an empty
                    // extLst is skipped instead and extensionListXml stays as it was, which keeps
                    // ToString from writing an empty wrapper.
                    if (!reader.IsEmptyElement)
                    {
                        this.extensionListXml = reader.ReadInnerXml();
                    }
                    else
                    {
                        reader.Skip();
                    }

                    // ReadInnerXml and Skip already leave the reader on the node after extLst, so
                    // continue bypasses the Read at the bottom, which would otherwise skip that
                    // next node.
                    continue;
                }
                else if (reader.IsStartElement() && (reader.NamespaceURI == Namespace.W14 || reader.NamespaceURI == Namespace.WP14))
                {
                    // ReadOuterXml moves past the whole element, hence the continue; several such
                    // children are appended one after another.
                    this.extendedChildrenXml += reader.ReadOuterXml();
                    continue;
                }
                else if (reader.LocalName == "graphic" && reader.NamespaceURI == Namespace.DrawingMain && reader.IsStartElement())
                {
                    // Reads through a:graphic until its end tag, descending into a:graphicData
                    // when that element is reached.
                    while (true)
                    {
                        if (reader.LocalName == "graphicData" && reader.NamespaceURI == Namespace.DrawingMain && reader.IsStartElement())
                        {
                            // Scans inside graphicData; if more than one recognised element
                            // appears, each overwrites graphicObject, so the last one is kept.
                            while (true)
                            {
                                if (reader.LocalName == "pic" && reader.NamespaceURI == Namespace.Picture && reader.IsStartElement())
                                {
                                    // A picture is parsed inline from the reader, unlike charts
                                    // and diagrams, which are loaded from separate package parts.
                                    this.graphicObject = new Independentsoft.Office.Drawing.Picture(wrapper);
                                }
                                else if (reader.LocalName == "chart" && reader.NamespaceURI == Namespace.C && reader.IsStartElement())
                                {
                                    // The chart element holds only an r:id; the chart part itself
                                    // is loaded from the package through the relationship table.
                                    String rid = reader.GetAttribute("id", Namespace.R);

                                    // With no id or no relationship table, the chart is dropped
                                    // and graphicObject keeps its previous value.
                                    if (rid != null && wrapper.Relationship != null)
                                    {
                                        RelationshipItem relationShip = wrapper.Relationship.Items[rid];

                                        // When the lookup gives null, graphicObject is likewise
                                        // left unchanged.
                                        if (relationShip != null)
                                        {
                                            // Package paths and bytes come from the OfficeDocument
                                            // held by the SharedOfficeDocument singleton, not from
                                            // the wrapper.
                                            OfficeDocument provider = SharedOfficeDocument.GetInstance().OfficeDocument;
                                            // Relative targets become package paths: dots and then
                                            // slashes are trimmed from both ends and the main
                                            // document folder is prefixed. For example, target
                                            // ../charts/chart1.xml with folder word becomes
                                            // /charts/chart1.xml, then charts/chart1.xml, then
                                            // word/charts/chart1.xml.
                                            String value = relationShip.Target.Trim(new char[] { '.' });
                                            value = value.Trim(new char[] { '/' });
                                            value = provider.mainDocumentFolderName + "/" + value;

                                            byte[] data = provider.inputFileTable[value];
                                            // Util.GetRelationshipFilePath gives the path of the
                                            // part's own relationship file, looked up in the same
                                            // table; when that lookup yields null, the chart gets
                                            // a null Relationship.
                                            String removedFileName = Util.GetRelationshipFilePath(value);
                                            byte[] relData = provider.inputFileTable[removedFileName];

                                            Relationship manager = null;

                                            if (relData != null)
                                            {
                                                manager = new Relationship(relData);
                                            }
                                            // The chart is built from the raw part bytes plus its
                                            // relationships, if any.
                                            this.graphicObject = new Independentsoft.Office.Charts.ChartSpace(data, manager);
                                        }
                                    }
                                }
                                else if (reader.LocalName == "relIds" && reader.NamespaceURI == Namespace.DiagramDrawing && reader.IsStartElement())
                                {
                                    // A diagram is referenced by four relationship ids, one each
                                    // for the data model (dm), layout (lo), style (qs) and color
                                    // transform (cs).
                                    String dataModelRid = reader.GetAttribute("dm", Namespace.R);
                                    String layoutRid = reader.GetAttribute("lo", Namespace.R);
                                    String styleRid = reader.GetAttribute("qs", Namespace.R);
                                    String colorTransformRid = reader.GetAttribute("cs", Namespace.R);

                                    // Without a relationship table the diagram is skipped;
                                    // otherwise each of the four targets is resolved to a package
                                    // path the same way as for charts.
                                    if (wrapper.Relationship != null)
                                    {
                                        OfficeDocument provider = SharedOfficeDocument.GetInstance().OfficeDocument;

                                        string dataModelValue = wrapper.Relationship.Items[dataModelRid].Target.Trim(new char[] { '.' });
                                        dataModelValue = dataModelValue.Trim(new char[] { '/' });
                                        dataModelValue = provider.mainDocumentFolderName + "/" + dataModelValue;

                                        string layoutValue = wrapper.Relationship.Items[layoutRid].Target.Trim(new char[] { '.' });
                                        layoutValue = layoutValue.Trim(new char[] { '/' });
                                        layoutValue = provider.mainDocumentFolderName + "/" + layoutValue;

                                        string styleValue = wrapper.Relationship.Items[styleRid].Target.Trim(new char[] { '.' });
                                        styleValue = styleValue.Trim(new char[] { '/' });
                                        styleValue = provider.mainDocumentFolderName + "/" + styleValue;

                                        string colorTransformValue = wrapper.Relationship.Items[colorTransformRid].Target.Trim(new char[] { '.' });
                                        colorTransformValue = colorTransformValue.Trim(new char[] { '/' });
                                        colorTransformValue = provider.mainDocumentFolderName + "/" + colorTransformValue;

                                        // Part bytes and each part's relationship-file bytes are
                                        // fetched from the same inputFileTable; a part whose
                                        // relationship bytes are null gets a null Relationship
                                        // passed to Diagram.
                                        byte[] dataModelData = provider.inputFileTable[dataModelValue];
                                        byte[] layoutData = provider.inputFileTable[layoutValue];
                                        byte[] styleData = provider.inputFileTable[styleValue];
                                        byte[] colorTransformData = provider.inputFileTable[colorTransformValue];

                                        string dataModelRemovedFileName = Util.GetRelationshipFilePath(dataModelValue);
                                        string layouRremovedFileName = Util.GetRelationshipFilePath(layoutValue);
                                        string styleRemovedFileName = Util.GetRelationshipFilePath(styleValue);
                                        string colorRemovedFileName = Util.GetRelationshipFilePath(colorTransformValue);

                                        byte[] dataModelRelData = provider.inputFileTable[dataModelRemovedFileName];
                                        byte[] layoutRelData = provider.inputFileTable[layouRremovedFileName];
                                        byte[] styleRelData = provider.inputFileTable[styleRemovedFileName];
                                        byte[] colorRelData = provider.inputFileTable[colorRemovedFileName];

                                        Relationship dataWordRelationshipManager = null;
                                        Relationship layoutWordRelationshipManager = null;
                                        Relationship styleWorldRelationshipManager = null;
                                        Relationship colorWordRelationshipManager = null;


                                        if (dataModelRelData != null)
                                        {
                                            dataWordRelationshipManager = new Relationship(dataModelRelData);
                                        }

                                        if (layoutRelData != null)
                                        {
                                            layoutWordRelationshipManager = new Relationship(layoutRelData);
                                        }

                                        if (styleRelData != null)
                                        {
                                            styleWorldRelationshipManager = new Relationship(styleRelData);
                                        }

                                        if (colorRelData != null)
                                        {
                                            colorWordRelationshipManager = new Relationship(colorRelData);
                                        }

                                        // Diagram receives the four parts' bytes in the order data
                                        // model, layout, style, color transform, followed by their
                                        // relationships in the same order.
                                        this.graphicObject = new Independentsoft.Office.Diagrams.Diagram(dataModelData, layoutData, styleData, 
                                                                                                         colorTransformData, dataWordRelationshipManager, 
                                                                                                         layoutWordRelationshipManager, styleWorldRelationshipManager, 
                                                                                                         colorWordRelationshipManager);
                                    }
                                }
                                else if (reader.LocalName == "lockedCanvas" && reader.NamespaceURI == Namespace.LockedCanvas && reader.IsStartElement())
                                {
                                    // A locked canvas is parsed inline from the reader, like a
                                    // picture.
                                    this.graphicObject = new Independentsoft.Office.Drawing.LockedCanvas(wrapper);
                                }

                                // The graphicData loop ends on its end tag, or at once if
                                // graphicData is empty; in every other case the Read below
                                // advances.
                                if (reader.LocalName == "graphicData" && reader.NamespaceURI == Namespace.DrawingMain)
                                {
                                    if (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement)
                                    {
                                        break;
                                    }
                                }

                                reader.Read();
                            }
                        }

                        // Same exit test for a:graphic; the reader is left on the graphic end tag,
                        // which the anchor check below lets through to its own Read.
                        if (reader.LocalName == "graphic" && reader.NamespaceURI == Namespace.DrawingMain)
                        {
                            if (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement)
                            {
                                break;
                            }
                        }

                        reader.Read();
                    }
                }

                // Parsing stops on the wp:anchor end tag, or immediately for an empty anchor,
                // leaving the reader on the anchor node.
                if (reader.LocalName == "anchor" && reader.NamespaceURI == Namespace.WP)
                {
                    if (reader.NodeType == XmlNodeType.EndElement || (reader.IsEmptyElement))
                    {
                        break;
                    }
                }

                reader.Read();
            }
        }

        /// <summary>
        /// Creates and returns a deep copy of current instance.
        /// </summary>
        public Anchor Clone()
        {
            // Builds the copy field by field: positioning, size, distances, docPr, frame locking
            // and the graphic are cloned when non-null, while strings, flags and the z-order value
            // are assigned directly.
            Anchor clone = new Anchor();
            clone.allowOverlap = allowOverlap;
            clone.displayBehindText = displayBehindText;

            if (distanceAbove != null)
            {
                clone.distanceAbove = distanceAbove.Clone();
            }

            if (distanceBelow != null)
            {
                clone.distanceBelow = distanceBelow.Clone();
            }

            if (distanceLeft != null)
            {
                clone.distanceLeft = distanceLeft.Clone();
            }

            if (distanceRight != null)
            {
                clone.distanceRight = distanceRight.Clone();
            }

            // No null checks here, because both objects exist from construction and are only ever
            // replaced with new instances.
            clone.nonvisualDrawingProperties = nonvisualDrawingProperties.Clone();

            if (effectExtent != null)
            {
                clone.effectExtent = effectExtent.Clone();
            }

            clone.graphicFrameProperties = graphicFrameProperties.Clone();

            if (graphicObject != null)
            {
                // The graphic goes through CloneGraphicObject, because the field is typed as the
                // GraphicObject base class.
                clone.graphicObject = graphicObject.CloneGraphicObject();
            }

            if (horizontalPositioning != null)
            {
                clone.horizontalPositioning = horizontalPositioning.Clone();
            }

            clone.isHidden = isHidden;
            clone.anchorId = anchorId;
            clone.editId = editId;
            clone.extensionListXml = extensionListXml;
            clone.extendedChildrenXml = extendedChildrenXml;
            clone.isLocked = isLocked;
            clone.isLayoutInCell = isLayoutInCell;
            clone.relativeZOrderPositon = relativeZOrderPositon;

            if (simplePositioningCoordinates != null)
            {
                clone.simplePositioningCoordinates = simplePositioningCoordinates.ClonePoint2D();
            }

            if (size != null)
            {
                clone.size = size.Clone();
            }

            clone.useSimplePositioning = useSimplePositioning;

            if (verticalPositioning != null)
            {
                clone.verticalPositioning = verticalPositioning.Clone();
            }

            clone.wrapType = wrapType;

            return clone;
        }

        /// <summary>
        /// Builds the wp:anchor element as a string. Children are emitted in the order simplePos,
        /// positionH, positionV, extent, effectExtent, wrapping, docPr, cNvGraphicFramePr, graphic,
        /// then preserved extension children.
        /// </summary>
        public override string ToString()
        {
            // Attribute text is collected into simplePosXml first and placed into the start tag
            // once all optional attributes are known.
            string xml = "";

            string simplePosXml = "";

            // Distances are written as EMU values via ToEnglishMetricUnit; null distances are
            // omitted.
            if (distanceAbove != null)
            {
                simplePosXml = simplePosXml + " distT=\"" + distanceAbove.ToEnglishMetricUnit().ToString() + "\"";
            }

            if (distanceLeft != null)
            {
                simplePosXml = simplePosXml + " distL=\"" + distanceLeft.ToEnglishMetricUnit().ToString() + "\"";
            }

            if (distanceRight != null)
            {
                simplePosXml = simplePosXml + " distR=\"" + distanceRight.ToEnglishMetricUnit().ToString() + "\"";
            }

            if (distanceBelow != null)
            {
                simplePosXml = simplePosXml + " distB=\"" + distanceBelow.ToEnglishMetricUnit().ToString() + "\"";
            }

            // The ids are escaped with Util.EncodeEscapeCharacters before going into attribute
            // text.
            if (anchorId != null)
            {
                simplePosXml = simplePosXml + " wsp:anchorId=\"" + Util.EncodeEscapeCharacters(anchorId) + "\"";
            }

            if (editId != null)
            {
                simplePosXml = simplePosXml + " wsp:editId=\"" + Util.EncodeEscapeCharacters(editId) + "\"";
            }

            // simplePos, behindDoc, locked, layoutInCell and allowOverlap are always written as 1
            // or 0, whereas hidden appears only when true.
            if (useSimplePositioning)
            {
                simplePosXml = simplePosXml + " simplePos=\"1\"";
            }
            else
            {
                simplePosXml = simplePosXml + " simplePos=\"0\"";
            }

            // relativeHeight is omitted only for negative values; the default 0 is written.
            if (relativeZOrderPositon > -1)
            {
                simplePosXml = simplePosXml + " relativeHeight=\"" + relativeZOrderPositon.ToString() + "\"";
            }

            if (!displayBehindText)
            {
                simplePosXml = simplePosXml + " behindDoc=\"0\"";
            }
            else
            {
                simplePosXml = simplePosXml + " behindDoc=\"1\"";
            }

            if (!isLocked)
            {
                simplePosXml = simplePosXml + " locked=\"0\"";
            }
            else
            {
                simplePosXml = simplePosXml + " locked=\"1\"";
            }

            if (isHidden)
            {
                simplePosXml = simplePosXml + " hidden=\"1\"";
            }

            if (!isLayoutInCell)
            {
                simplePosXml = simplePosXml + " layoutInCell=\"0\"";
            }
            else
            {
                simplePosXml = simplePosXml + " layoutInCell=\"1\"";
            }

            if (!allowOverlap)
            {
                simplePosXml = simplePosXml + " allowOverlap=\"0\"";
            }
            else
            {
                simplePosXml = simplePosXml + " allowOverlap=\"1\"";
            }

            xml += "<wp:anchor " + simplePosXml + ">";

            if (simplePositioningCoordinates != null)
            {
                xml += simplePositioningCoordinates.ToString();
            }

            if (horizontalPositioning != null)
            {
                xml += horizontalPositioning.ToString();
            }

            if (verticalPositioning != null)
            {
                xml += verticalPositioning.ToString();
            }

            if (size != null)
            {
                xml += size.ToString();
            }

            if (effectExtent != null)
            {
                xml += effectExtent.ToString();
            }

            // Without a wrap type, wp:wrapNone is written, so the output always contains a wrap
            // element.
            if (wrapType != null)
            {
                xml += wrapType.ToString();
            }
            else
            {
                xml += "<wp:wrapNone />";
            }

            // docPr is required, so one with the default id and an empty name stands in for an
            // empty one.
            string nonVisualDrawingPropertiesXml = nonvisualDrawingProperties.ToString();
            if (!Properties.IsEmpty(nonVisualDrawingPropertiesXml))
            {
                xml = xml + nonVisualDrawingPropertiesXml;
            }
            else
            {
                xml += "<wp:docPr id=\"1\" name=\"\" />";
            }

            // An empty cNvGraphicFramePr is written instead of nothing, so that element is present
            // in every output.
            string graphicFramePropertiesXml = graphicFrameProperties.ToString();
            if (!GraphicFrameLocking.IsEmpty(graphicFramePropertiesXml))
            {
                xml += graphicFramePropertiesXml;
            }
            else
            {
                xml += "<wp:cNvGraphicFramePr />";
            }

            // Without a graphic object, no a:graphic element is written at all.
            if (graphicObject != null)
            {
                // The uri defaults to the picture namespace and is switched by runtime type for
                // charts, diagrams and locked canvases; any other GraphicObject subtype is
                // labelled as a picture.
                string graphicDataUri = "http://schemas.openxmlformats.org/drawingml/2006/picture";

                if (graphicObject is Independentsoft.Office.Charts.ChartSpace)
                {
                    graphicDataUri = "http://schemas.openxmlformats.org/drawingml/2006/chart";
                }
                else if (graphicObject is Independentsoft.Office.Diagrams.Diagram)
                {
                    graphicDataUri = "http://schemas.openxmlformats.org/drawingml/2006/diagram";
                }
                else if (graphicObject is Independentsoft.Office.Drawing.LockedCanvas)
                {
                    graphicDataUri = "http://schemas.openxmlformats.org/drawingml/2006/lockedCanvas";
                }
                // The a prefix is declared on a:graphic itself, so this fragment does not rely on
                // an outer declaration for it.
                xml += "<a:graphic xmlns:a=\"http://schemas.openxmlformats.org/drawingml/2006/main\">";
                xml = xml + "<a:graphicData uri=\"" + graphicDataUri + "\">";

                // Charts and diagrams are written as references to separately registered parts
                // rather than as inline XML.
                if (graphicObject is Independentsoft.Office.Charts.ChartSpace)
                {
                    SharedObjects registry = SharedObjects.GetInstance();
                    // The part is named from the chart's hash code, so a hash code of 12345 gives
                    // chart12345.xml. The provisional id drawing12345 is then replaced by whatever
                    // AddChart returns, and that returned id is the one written into r:id.
                    RelationshipItem target = new RelationshipItem("http://schemas.openxmlformats.org/officeDocument/2006/relationships/chart", "chart" + graphicObject.GetHashCode().ToString() + ".xml");
                    target.ID = "drawing" + graphicObject.GetHashCode().ToString();
                    target.ID = registry.AddChart(target, graphicObject);
                    xml = xml + " <c:chart xmlns:c=\"http://schemas.openxmlformats.org/drawingml/2006/chart\" xmlns:r=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships\"  r:id=\"" + target.ID + "\" />";
                }
                else if (graphicObject is Independentsoft.Office.Diagrams.Diagram)
                {
                    SharedObjects diagramRegistry = SharedObjects.GetInstance();
                    Independentsoft.Office.Diagrams.Diagram diagram = (Independentsoft.Office.Diagrams.Diagram)graphicObject;
                    // The diagram's relationship item is named and identified from the diagram's
                    // hash code and registered with AddDiagram; unlike the chart path, the id
                    // written here is not taken from the registry call.
                    RelationshipItem target = new RelationshipItem("http://schemas.microsoft.com/office/2007/relationships/diagramDrawing", "drawing" + graphicObject.GetHashCode().ToString() + ".xml");
                    target.ID = "drawing" + diagram.GetHashCode().ToString();
                    diagramRegistry.AddDiagram(target, diagram);


                    // The four r: ids are built as drawing plus each part's hash code, for example
                    // drawing67890 for a layout whose hash code is 67890, rather than being looked
                    // up.
                    String dataModel = "drawing" + diagram.DataModel.GetHashCode();
                    String layout = "drawing" + diagram.Layout.GetHashCode();
                    String style = "drawing" + diagram.Style.GetHashCode();
                    String colorTransform = "drawing" + diagram.ColorTransform.GetHashCode();

                    xml = xml + "<dsp:relIds r:dm=\"" + dataModel + "\" r:lo=\"" + layout + "\" r:qs=\"" + style + "\" r:cs=\"" + colorTransform + "\" xmlns:dsp=\"http://schemas.microsoft.com/office/drawing/2008/diagram\" xmlns:r=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships\"/>";
                }
                else
                {
                    // Pictures, locked canvases and other types write their own XML inside
                    // graphicData.
                    xml += graphicObject.ToString();
                }

                xml += "</a:graphicData>";
                xml += "</a:graphic>";
            }


            // Preserved W14/WP14 children are written after the graphic and before extLst, in the
            // order they were read.
            if (extendedChildrenXml != null)
            {
                xml += extendedChildrenXml;
            }

            if (extensionListXml != null)
            {
                // The stored inner XML is wrapped again, so a parsed extLst is written back with
                // the same content.
                xml = xml + "<wp:extLst>" + extensionListXml + "</wp:extLst>";
            }
            // The wp and wsp prefixes are not declared in this string, so the enclosing XML has to
            // declare them.
            xml += "</wp:anchor>";

            return xml;
        }

        /// <summary>
        /// Returns contents in this Drawing object recursively.
        /// </summary>
        /// <returns>Contents in this anchor object.</returns>
        public IList<IContentElement> GetContentElements()
        {
            // Returns an empty list when there is no graphic; otherwise the graphic comes first,
            // followed by the elements its own GetContentElements returns.
            IList<IContentElement> list = new List<IContentElement>();

            if (graphicObject != null)
            {
                list.Add(graphicObject);

                // Only the graphic's own GetContentElements is called here; the list it returns is
                // appended as is, without further recursion in this method.
                foreach (IContentElement element in graphicObject.GetContentElements())
                {
                    list.Add(element);
                }
            }

            return list;
        }

        /// <summary>
        /// Gets the id.
        /// </summary>
        public string AnchorId
        {
            // Null leaves the anchorId attribute out of ToString's output.
            get { return anchorId; }
            set { this.anchorId = value; }
        }

        /// <summary>
        /// Gets the id.
        /// </summary>
        public string EditId
        {
            get { return editId; }
            set { this.editId = value; }
        }

        /// <summary>
        /// Gets extension lists.
        /// </summary>
        public string ExtensionListXml
        {
            // Inner XML only, without the wp:extLst wrapper that ToString adds; setting null drops
            // the element from the output.
            get { return extensionListXml; }
            set { this.extensionListXml = value; }
        }

        /// <summary>
        /// Gets extended children
        /// </summary>
        public string ExtendedChildrenXml
        {
            // Raw outer XML of preserved W14/WP14 children, written verbatim after the graphic;
            // setting null removes them from the output.
            get { return extendedChildrenXml; }
            set { this.extendedChildrenXml = value; }
        }

        /// <summary>
        /// Gets or sets if this anchored drawing object shall be visible in Print Layout, 
        /// including when this object is placed in a table cell, over other surrounding objects,
        /// potentially over objects anchored later in the document.
        /// </summary>
        public bool AllowOverlap
        {
            get { return allowOverlap; }
            set { this.allowOverlap = value; }
        }

        /// <summary>
        /// Gets or sets if this anchored drawing object shall be displayed behind document text.
        /// </summary>
        public bool DisplayBehindText
        {
            get { return displayBehindText; }
            set { this.displayBehindText = value; }
        }

        /// <summary>
        /// Gets or sets the distance between the bottom edge of the drawing object and the wrapped text.
        /// </summary>
        public Unit DistanceBetweenTextAndBottomEdge
        {
            get { return distanceAbove; }
            set { this.distanceAbove = value; }
        }

        /// <summary>
        /// Gets or sets the distance between the left edge of the drawing object and the wrapped text.
        /// </summary>
        public Unit DistanceBetweenTextAndLeftEdge
        {
            get { return distanceLeft; }
            set { this.distanceLeft = value; }
        }

        /// <summary>
        /// Gets or sets the distance between the right edge of the drawing object and the wrapped text.
        /// </summary>
        public Unit DistanceBetweenTextAndRightEdge
        {
            get { return distanceRight; }
            set { this.distanceRight = value; }
        }

        /// <summary>
        /// Gets or sets the distance between the top edge of the drawing object and the wrapped text.
        /// </summary>
        public Unit DistanceBetweenTextAndTopEdge
        {
            get { return distanceBelow; }
            set { this.distanceBelow = value; }
        }

        /// <summary>
        /// Gets or sets if this shape is initially hidden when the document is initially displayed.
        /// </summary>
        public bool Hidden
        {
            // The anchor element's hidden attribute, written only when true; the IsHidden property
            // below is the docPr flag instead.
            get { return isHidden; }
            set { this.isHidden = value; }
        }

        /// <summary>
        /// Gets or sets if the parent drawing object is anchored to the layout grid if displayed in a table cell.
        /// </summary>
        public bool LayoutInCell
        {
            get { return isLayoutInCell; }
            set { this.isLayoutInCell = value; }
        }

        /// <summary>
        /// Gets or sets if this drawing object is locked so that its layering and position may not be changed using the user interface.
        /// </summary>
        public bool IsLocked
        {
            get { return isLocked; }
            set { this.isLocked = value; }
        }

        /// <summary>
        /// Gets or sets the Z-index of parent DrawingML object which corresponds to the ordering in which this object should be displayed in relation to other objects in this document.
        /// </summary>
        public long RelativeZOrderPositon
        {
            // A negative value suppresses the relativeHeight attribute in ToString.
            get { return relativeZOrderPositon; }
            set { this.relativeZOrderPositon = value; }
        }

        /// <summary>
        /// Gets or sets if the drawing object shall be placed at its absolute position without regards for the object bounds.
        /// </summary>
        public bool UseSimplePositioningCoordinates
        {
            // Only controls the simplePos flag; the point is set through
            // SimplePositioningCoordinates.
            get { return useSimplePositioning; }
            set { this.useSimplePositioning = value; }
        }

        /// <summary>
        /// Gets or sets the simple positioning (x,y) coordinates for the drawing object.
        /// </summary>
        public Independentsoft.Office.Drawing.Point2D SimplePositioningCoordinates
        {
            get { return this.simplePositioningCoordinates; }
            set { this.simplePositioningCoordinates = value; }
        }

		/// <summary>
        /// Gets or sets the horizontal positioning of the drawing object.
        /// </summary>
        public HorizontalPositioning HorizontalPositioning
        {
            get { return this.horizontalPositioning; }
            set { this.horizontalPositioning = value; }
        }

        /// <summary>
        /// Gets or sets the vertical positioning of the drawing object.
        /// </summary>
        public VerticalPositioning VerticalPositioning
        {
            get { return this.verticalPositioning; }
            set { this.verticalPositioning = value; }
        }

        /// <summary>
        /// Gets or sets the size of the drawing object in the document.
        /// </summary>
        public DrawingObjectSize Size
        {
            get { return this.size; }
            set { this.size = value; }
        }

        /// <summary>
        /// Gets or sets the effect extent and drawing object is to have.
        /// </summary>
        public EffectExtent EffectExtent
        {
            get { return this.effectExtent; }
            set { this.effectExtent = value; }
        }

        /// <summary>
        /// Gets or sets the text wrapping of the drawing object.
        /// </summary>
        public WrapType WrapType
        {
            // Setting null makes ToString write wp:wrapNone.
            get { return this.wrapType; }
            set { this.wrapType = value; }
        }

        /// <summary>
        /// Gets or sets the graphic object corresponding to the drawing object.
        /// </summary>
        public Independentsoft.Office.Drawing.GraphicObject GraphicObject
        {
            // Assigning a ChartSpace or Diagram changes how ToString writes the graphic: as a
            // registered reference instead of inline XML.
            get { return this.graphicObject; }
            set { this.graphicObject = value; }
        }

        /// <summary>
        /// Gets or sets the locked properties for the graphic frame.
        /// </summary>
        public Independentsoft.Office.Drawing.GraphicFrameLocking Locking
        {
            // Forwards to the FrameLocking of the frame-properties object, which exists from
            // construction, so this getter has a target even on a new anchor.
            get { return this.graphicFrameProperties.FrameLocking; }
            set { this.graphicFrameProperties.FrameLocking = value; }
        }

        /// <summary>
        /// Gets or sets a 32-bit integer ID for a specific drawing object.
        /// </summary>
        public string ID
        {
            // Forwards to docPr; when Properties.IsEmpty judges docPr's output empty, ToString
            // writes id 1 and an empty name instead.
            get { return nonvisualDrawingProperties.ID; }
            set { nonvisualDrawingProperties.ID = value; }
        }

        /// <summary>
        /// Gets or sets a name for the specific object.
        /// </summary>
        public string Name
        {
            // Stored on the docPr object, so it only appears in the output when docPr's XML is not
            // judged empty.
            get { return nonvisualDrawingProperties.Name; }
            set { nonvisualDrawingProperties.Name = value; }
        }

        /// <summary>
        /// Gets or sets an alternative description of an object to be used primarily for accessibility.
        /// </summary>
        public string Description
        {
            get { return nonvisualDrawingProperties.Description; }
            set { nonvisualDrawingProperties.Description = value; }
        }

        /// <summary>
        /// Gets or sets if the parent DrawingML object(s) is hidden.
        /// </summary>
        public bool IsHidden
        {
            // The docPr hidden flag, distinct from the Hidden property, which is the anchor
            // element's own attribute.
            get { return nonvisualDrawingProperties.IsHidden; }
            set { nonvisualDrawingProperties.IsHidden = value; }
        }
    }
}
