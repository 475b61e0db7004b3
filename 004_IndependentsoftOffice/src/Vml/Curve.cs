using System.Collections.Generic;
using System.Globalization;
using System.Xml;

namespace Independentsoft.Office.Vml
{
    /// <summary>
    /// Represents a curve.
    /// </summary>
    public class Curve : IVmlElement, IContentElement, IGroupElement
    {
        private bool allowInCell;
        private bool allowOverlap;
        private string alternateText;
        /// <summary>
        /// None marks "not set", and ToString omits the attribute while the value stays at None.
        /// </summary>
        private BlackWhiteMode blackWhiteMode = Vml.BlackWhiteMode.None;
        private BlackWhiteMode normalBlackWhiteMode = Vml.BlackWhiteMode.None;
        private BlackWhiteMode pureBlackWhiteMode = Vml.BlackWhiteMode.None;
        private string bottomBorderColor;
        private string leftBorderColor;
        private string rightBorderColor;
        private string topBorderColor;
        private string boundingPolygon;
        private bool isGraphicalBullet;
        private bool enableButtonPressBehavior;
        private string chromaKey;
        private string cssReference;
        private bool enableClipping;
        private bool clipToWrap;
        private ConnectorType connectorType = Vml.ConnectorType.None;
        private string coordinateSpaceOrigin;
        private string coordinateSpaceSize;
        /// <summary>
        /// -1 marks "not set". ToString writes these integer fields only when they are greater than
        /// -1. So a parsed dgmlayout of -5 is dropped on output, while 0 is written as "0".
        /// </summary>
        private int diagramNodeLayoutID = -1;
        private int diagramNodeRecentLayoutID = -1;
        private int diagramNodeID = -1;
        private bool enableDoubleClickNotification;
        private string fillColor;
        /// <summary>
        /// The default is true. ToString writes filled="f" only when this is false, so a true value
        /// never appears in the output.
        /// </summary>
        private bool isFilled = true;
        private bool forceDash;
        private bool isHorizontalRule;
        private HorizontalAlignmentType horizontalRuleAlignment = HorizontalAlignmentType.None;
        private string hyperlinkTarget;
        private bool enableHorizontalRule3DShading;
        /// <summary>
        /// -1 marks "not set" for this double as well. Only values greater than -1 are written, so
        /// -0.5 is omitted and 0 is written as "0".
        /// </summary>
        private double horizontalRuleLengthPercentage = -1;
        private bool enableHorizontalRuleStandardDisplay;
        private string id;
        private InsetMode textInsetMode = InsetMode.None;
        private bool insetBorderFromPath;
        private bool isEmbeddedObject;
        private bool displayEmbeddedObjectAsIcon;
        private bool hideShapeHandle;
        private string opacity;
        private bool preferRelativeResize;
        private bool print;
        private int regroupID = -1;
        private string optionalStringID;
        private double optionalNumberID = -1;
        private string strokeColor;
        private bool isStroked = true;
        private string strokeWeight;
        private ShapeStyle style;
        private string target;
        private string title;
        private bool existsInMasterSlide;
        private bool hideScriptAnchor;
        /// <summary>
        /// The list is owned by this instance. The Content property exposes it directly and has no
        /// setter, so callers change it by adding to or removing from this same list.
        /// </summary>
        private IList<IShapeElement> content = new List<IShapeElement>();
        private string firstControlPoint;
        private string secondControlPoint;
        private string from;
        private string to;

        /// <summary>
        /// Initializes a new instance of the <see cref="Curve" /> class.
        /// </summary>
        public Curve()
        {
        }

        /// <summary>
        /// Used while reading a document. It requires the reader to be on the curve start tag (see
        /// Parse).
        /// </summary>
        internal Curve(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Reads one curve element and its children from the reader. The reader must be positioned
        /// on the curve start tag when this runs. All attributes are read first, because
        /// GetAttribute only sees the attributes of the node the reader is currently on, and the
        /// child loop below moves the reader away from that node.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            string endElement = "curve";

            alternateText = reader.XmlReader.GetAttribute("alt");
            bottomBorderColor = reader.XmlReader.GetAttribute("borderbottomcolor", "urn:schemas-microsoft-com:office:office");
            leftBorderColor = reader.XmlReader.GetAttribute("borderleftcolor", "urn:schemas-microsoft-com:office:office");
            rightBorderColor = reader.XmlReader.GetAttribute("borderrightcolor", "urn:schemas-microsoft-com:office:office");
            topBorderColor = reader.XmlReader.GetAttribute("bordertopcolor", "urn:schemas-microsoft-com:office:office");
            chromaKey = reader.XmlReader.GetAttribute("chromakey");
            cssReference = reader.XmlReader.GetAttribute("class");
            coordinateSpaceOrigin = reader.XmlReader.GetAttribute("coordorigin");
            coordinateSpaceSize = reader.XmlReader.GetAttribute("coordsize");
            fillColor = reader.XmlReader.GetAttribute("fillcolor");
            hyperlinkTarget = reader.XmlReader.GetAttribute("href");
            id = reader.XmlReader.GetAttribute("id");
            opacity = reader.XmlReader.GetAttribute("opacity");
            optionalStringID = reader.XmlReader.GetAttribute("spid", "urn:schemas-microsoft-com:office:office");
            strokeColor = reader.XmlReader.GetAttribute("strokecolor");
            strokeWeight = reader.XmlReader.GetAttribute("strokeweight");
            target = reader.XmlReader.GetAttribute("target");
            title = reader.XmlReader.GetAttribute("title");
            boundingPolygon = reader.XmlReader.GetAttribute("wrapcoords");
            firstControlPoint = reader.XmlReader.GetAttribute("control1");
            secondControlPoint = reader.XmlReader.GetAttribute("control2");
            from = reader.XmlReader.GetAttribute("from");
            to = reader.XmlReader.GetAttribute("to");

            // The raw strings of flag, enum and number attributes are collected here, then
            // converted below. Each conversion is guarded by a null-or-empty check.
            string allowInCellAttribute = reader.XmlReader.GetAttribute("allowincell", "urn:schemas-microsoft-com:office:office");
            string allowOverlapAttribute = reader.XmlReader.GetAttribute("allowoverlap", "urn:schemas-microsoft-com:office:office");
            string isGraphicalBulletAttribute = reader.XmlReader.GetAttribute("bullet", "urn:schemas-microsoft-com:office:office");
            string enableButtonPressBehaviorAttribute = reader.XmlReader.GetAttribute("button", "urn:schemas-microsoft-com:office:office");
            string blackWhiteModeAttribute = reader.XmlReader.GetAttribute("bwmode", "urn:schemas-microsoft-com:office:office");
            string normalBlackWhiteModeAttribute = reader.XmlReader.GetAttribute("bwnormal", "urn:schemas-microsoft-com:office:office");
            string pureBlackWhiteModeAttribute = reader.XmlReader.GetAttribute("bwpure", "urn:schemas-microsoft-com:office:office");
            string enableClippingAttribute = reader.XmlReader.GetAttribute("clip", "urn:schemas-microsoft-com:office:office");
            string clipToWrapAttribute = reader.XmlReader.GetAttribute("cliptowrap", "urn:schemas-microsoft-com:office:office");
            string connectorTypeAttribute = reader.XmlReader.GetAttribute("connectortype", "urn:schemas-microsoft-com:office:office");
            string diagramNodeLayoutIDAttribute = reader.XmlReader.GetAttribute("dgmlayout", "urn:schemas-microsoft-com:office:office");
            string diagramNodeMRULayoutIDAttribute = reader.XmlReader.GetAttribute("dgmlayoutmru", "urn:schemas-microsoft-com:office:office");
            string diagramNodeIDAttribute = reader.XmlReader.GetAttribute("dgmnodekind", "urn:schemas-microsoft-com:office:office");
            string enableDoubleClickNotificationAttribute = reader.XmlReader.GetAttribute("doubleclicknotify", "urn:schemas-microsoft-com:office:office");
            string fillAttribute = reader.XmlReader.GetAttribute("filled");
            string forceDashAttribute = reader.XmlReader.GetAttribute("forcedash", "urn:schemas-microsoft-com:office:office");
            string isHorizontalRuleAttribute = reader.XmlReader.GetAttribute("hr", "urn:schemas-microsoft-com:office:office");
            string horizontalRuleAlignmentAttribute = reader.XmlReader.GetAttribute("hralign", "urn:schemas-microsoft-com:office:office");
            string enableHorizontalRule3DShadingAttribute = reader.XmlReader.GetAttribute("hrnoshade", "urn:schemas-microsoft-com:office:office");
            string horizontalRuleLengthPercentageAttribute = reader.XmlReader.GetAttribute("hrpct", "urn:schemas-microsoft-com:office:office");
            string enableHorizontalRuleStandardDisplayAttribute = reader.XmlReader.GetAttribute("hrstd", "urn:schemas-microsoft-com:office:office");
            string textInsetModeAttribute = reader.XmlReader.GetAttribute("insetmode", "urn:schemas-microsoft-com:office:office");
            string insetBorderFromPathAttribute = reader.XmlReader.GetAttribute("insetpen", "urn:schemas-microsoft-com:office:office");
            string isEmbeddedObjectAttribute = reader.XmlReader.GetAttribute("ole", "urn:schemas-microsoft-com:office:office");
            string displayEmbeddedObjectAsIconAttribute = reader.XmlReader.GetAttribute("oleicon", "urn:schemas-microsoft-com:office:office");
            string hideShapeHandleAttribute = reader.XmlReader.GetAttribute("oned", "urn:schemas-microsoft-com:office:office");
            string preferRelativeResizeAttribute = reader.XmlReader.GetAttribute("preferrelative", "urn:schemas-microsoft-com:office:office");
            string printAttribute = reader.XmlReader.GetAttribute("print");
            string regroupIDAttribute = reader.XmlReader.GetAttribute("regroupid", "urn:schemas-microsoft-com:office:office");
            string optionalNumberIDAttribute = reader.XmlReader.GetAttribute("spt", "urn:schemas-microsoft-com:office:office");
            string isStrokedAttribute = reader.XmlReader.GetAttribute("stroked");
            string existsInMasterSlideAttribute = reader.XmlReader.GetAttribute("userdrawn", "urn:schemas-microsoft-com:office:office");
            string hideScriptAnchorAttribute = reader.XmlReader.GetAttribute("userhidden", "urn:schemas-microsoft-com:office:office");

            string styleAttribute = reader.XmlReader.GetAttribute("style");

            // Every guard follows the same rule: a missing or empty attribute leaves the field at
            // its initialiser default, so allowincell="" reads the same as no attribute at all.
            if (allowInCellAttribute != null && allowInCellAttribute.Length > 0)
            {
                allowInCell = VmlEnumUtil.ParseTrueFalse(allowInCellAttribute);
            }

            if (allowOverlapAttribute != null && allowOverlapAttribute.Length > 0)
            {
                allowOverlap = VmlEnumUtil.ParseTrueFalse(allowOverlapAttribute);
            }

            if (isGraphicalBulletAttribute != null && isGraphicalBulletAttribute.Length > 0)
            {
                isGraphicalBullet = VmlEnumUtil.ParseTrueFalse(isGraphicalBulletAttribute);
            }

            if (enableButtonPressBehaviorAttribute != null && enableButtonPressBehaviorAttribute.Length > 0)
            {
                enableButtonPressBehavior = VmlEnumUtil.ParseTrueFalse(enableButtonPressBehaviorAttribute);
            }

            if (blackWhiteModeAttribute != null && blackWhiteModeAttribute.Length > 0)
            {
                blackWhiteMode = VmlEnumUtil.ParseBlackWhiteMode(blackWhiteModeAttribute);
            }

            if (normalBlackWhiteModeAttribute != null && normalBlackWhiteModeAttribute.Length > 0)
            {
                normalBlackWhiteMode = VmlEnumUtil.ParseBlackWhiteMode(normalBlackWhiteModeAttribute);
            }

            if (pureBlackWhiteModeAttribute != null && pureBlackWhiteModeAttribute.Length > 0)
            {
                pureBlackWhiteMode = VmlEnumUtil.ParseBlackWhiteMode(pureBlackWhiteModeAttribute);
            }

            if (enableClippingAttribute != null && enableClippingAttribute.Length > 0)
            {
                enableClipping = VmlEnumUtil.ParseTrueFalse(enableClippingAttribute);
            }

            if (clipToWrapAttribute != null && clipToWrapAttribute.Length > 0)
            {
                clipToWrap = VmlEnumUtil.ParseTrueFalse(clipToWrapAttribute);
            }

            if (connectorTypeAttribute != null && connectorTypeAttribute.Length > 0)
            {
                connectorType = VmlEnumUtil.ParseConnectorType(connectorTypeAttribute);
            }

            // int.Parse throws FormatException on text that is not an integer and
            // OverflowException on values beyond the int range. Either exception aborts the whole
            // parse of this curve.
            if (diagramNodeLayoutIDAttribute != null && diagramNodeLayoutIDAttribute.Length > 0)
            {
                diagramNodeLayoutID = int.Parse(diagramNodeLayoutIDAttribute);
            }

            if (diagramNodeMRULayoutIDAttribute != null && diagramNodeMRULayoutIDAttribute.Length > 0)
            {
                diagramNodeRecentLayoutID = int.Parse(diagramNodeMRULayoutIDAttribute);
            }

            if (diagramNodeIDAttribute != null && diagramNodeIDAttribute.Length > 0)
            {
                diagramNodeID = int.Parse(diagramNodeIDAttribute);
            }

            if (enableDoubleClickNotificationAttribute != null && enableDoubleClickNotificationAttribute.Length > 0)
            {
                enableDoubleClickNotification = VmlEnumUtil.ParseTrueFalse(enableDoubleClickNotificationAttribute);
            }

            // filled and stroked start out true, so only an attribute that ParseTrueFalse reads as
            // false changes them.
            if (fillAttribute != null && fillAttribute.Length > 0)
            {
                isFilled = VmlEnumUtil.ParseTrueFalse(fillAttribute);
            }

            if (forceDashAttribute != null && forceDashAttribute.Length > 0)
            {
                forceDash = VmlEnumUtil.ParseTrueFalse(forceDashAttribute);
            }

            if (isHorizontalRuleAttribute != null && isHorizontalRuleAttribute.Length > 0)
            {
                isHorizontalRule = VmlEnumUtil.ParseTrueFalse(isHorizontalRuleAttribute);
            }

            if (horizontalRuleAlignmentAttribute != null && horizontalRuleAlignmentAttribute.Length > 0)
            {
                horizontalRuleAlignment = VmlEnumUtil.ParseHorizontalAlignmentType(horizontalRuleAlignmentAttribute);
            }

            if (enableHorizontalRule3DShadingAttribute != null && enableHorizontalRule3DShadingAttribute.Length > 0)
            {
                enableHorizontalRule3DShading = VmlEnumUtil.ParseTrueFalse(enableHorizontalRule3DShadingAttribute);
            }

            // This uses invariant number formatting, so "50.5" parses the same way on any machine
            // locale. ToString writes the value back with the same formatting.
            if (horizontalRuleLengthPercentageAttribute != null && horizontalRuleLengthPercentageAttribute.Length > 0)
            {
                horizontalRuleLengthPercentage = double.Parse(horizontalRuleLengthPercentageAttribute, NumberFormatInfo.InvariantInfo);
            }

            if (enableHorizontalRuleStandardDisplayAttribute != null && enableHorizontalRuleStandardDisplayAttribute.Length > 0)
            {
                enableHorizontalRuleStandardDisplay = VmlEnumUtil.ParseTrueFalse(enableHorizontalRuleStandardDisplayAttribute);
            }

            if (textInsetModeAttribute != null && textInsetModeAttribute.Length > 0)
            {
                textInsetMode = VmlEnumUtil.ParseInsetMode(textInsetModeAttribute);
            }

            if (insetBorderFromPathAttribute != null && insetBorderFromPathAttribute.Length > 0)
            {
                insetBorderFromPath = VmlEnumUtil.ParseTrueFalse(insetBorderFromPathAttribute);
            }

            if (isEmbeddedObjectAttribute != null && isEmbeddedObjectAttribute.Length > 0)
            {
                isEmbeddedObject = VmlEnumUtil.ParseTrueFalse(isEmbeddedObjectAttribute);
            }

            if (displayEmbeddedObjectAsIconAttribute != null && displayEmbeddedObjectAsIconAttribute.Length > 0)
            {
                displayEmbeddedObjectAsIcon = VmlEnumUtil.ParseTrueFalse(displayEmbeddedObjectAsIconAttribute);
            }

            if (hideShapeHandleAttribute != null && hideShapeHandleAttribute.Length > 0)
            {
                hideShapeHandle = VmlEnumUtil.ParseTrueFalse(hideShapeHandleAttribute);
            }

            if (preferRelativeResizeAttribute != null && preferRelativeResizeAttribute.Length > 0)
            {
                preferRelativeResize = VmlEnumUtil.ParseTrueFalse(preferRelativeResizeAttribute);
            }

            if (printAttribute != null && printAttribute.Length > 0)
            {
                print = VmlEnumUtil.ParseTrueFalse(printAttribute);
            }

            if (regroupIDAttribute != null && regroupIDAttribute.Length > 0)
            {
                regroupID = int.Parse(regroupIDAttribute);
            }

            // spt is held as a double and parsed with invariant formatting, like hrpct.
            if (optionalNumberIDAttribute != null && optionalNumberIDAttribute.Length > 0)
            {
                optionalNumberID = double.Parse(optionalNumberIDAttribute, NumberFormatInfo.InvariantInfo);
            }

            if (isStrokedAttribute != null && isStrokedAttribute.Length > 0)
            {
                isStroked = VmlEnumUtil.ParseTrueFalse(isStrokedAttribute);
            }

            if (existsInMasterSlideAttribute != null && existsInMasterSlideAttribute.Length > 0)
            {
                existsInMasterSlide = VmlEnumUtil.ParseTrueFalse(existsInMasterSlideAttribute);
            }

            if (hideScriptAnchorAttribute != null && hideScriptAnchorAttribute.Length > 0)
            {
                hideScriptAnchor = VmlEnumUtil.ParseTrueFalse(hideScriptAnchorAttribute);
            }

            // The style text is handed to ShapeStyle as-is. A missing or empty style attribute
            // leaves style null, and ToString then omits it.
            if (styleAttribute != null && styleAttribute.Length > 0)
            {
                style = new ShapeStyle(styleAttribute);
            }

            // Each branch hands the reader to a child constructor, which is expected to consume
            // that child element. Child elements are appended in document order, and ToString
            // writes them back in that same order.
            while (true)
            {
                // Children are matched by both local name and namespace URI. A fill element in a
                // different namespace falls through and is skipped.
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "fill" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:vml")
                {
                    Fill fill = new Fill(reader);
                    content.Add(fill);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "formulas" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:vml")
                {
                    FormulaSet formulaSet = new FormulaSet(reader);
                    content.Add(formulaSet);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "handles" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:vml")
                {
                    HandleSet handleSet = new HandleSet(reader);
                    content.Add(handleSet);
                }
                else if (reader.XmlReader.LocalName == "path" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:vml" && reader.XmlReader.IsStartElement())
                {
                    // Here IsStartElement is tested after the name checks instead of before. For
                    // elements this makes no difference, because the name and namespace checks
                    // look at the current node without moving the reader.
                    ShapePath shapePath = new ShapePath(reader);
                    content.Add(shapePath);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "stroke" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:vml")
                {
                    Stroke stroke = new Stroke(reader);
                    content.Add(stroke);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "shadow" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:vml")
                {
                    Shadow shadow = new Shadow(reader);
                    content.Add(shadow);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "textbox" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:vml")
                {
                    TextBox textBox = new TextBox(reader);
                    content.Add(textBox);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "textpath" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:vml")
                {
                    TextPath textPath = new TextPath(reader);
                    content.Add(textPath);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "imagedata" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:vml")
                {
                    Image image = new Image(reader);
                    content.Add(image);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "skew" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:office:office")
                {
                    Skew skew = new Skew(reader);
                    content.Add(skew);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "extrusion" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:office:office")
                {
                    Extrusion extrusion = new Extrusion(reader);
                    content.Add(extrusion);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "callout" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:office:office")
                {
                    Callout callout = new Callout(reader);
                    content.Add(callout);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "ClientData" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:office:excel")
                {
                    ClientData clientData = new ClientData(reader);
                    content.Add(clientData);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "lock" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:office:office")
                {
                    Lock lck = new Lock(reader);
                    content.Add(lck);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "wrap" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:office:word")
                {
                    Wrap wrap = new Wrap(reader);
                    content.Add(wrap);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "bordertop" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:office:word")
                {
                    TopBorder border = new TopBorder(reader);
                    content.Add(border);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "borderbottom" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:office:word")
                {
                    BottomBorder border = new BottomBorder(reader);
                    content.Add(border);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "borderright" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:office:word")
                {
                    RightBorder border = new RightBorder(reader);
                    content.Add(border);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "borderleft" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:office:word")
                {
                    LeftBorder border = new LeftBorder(reader);
                    content.Add(border);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "anchorlock" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:office:word")
                {
                    // AnchorLock is built without the reader, so it consumes nothing. The Read at
                    // the bottom of the loop steps past the anchorlock node instead.
                    AnchorLock anchorLock = new AnchorLock();
                    content.Add(anchorLock);
                }

                // This is the only exit from the loop. It fires on the closing curve tag, or on
                // the curve start tag itself when it is self-closing. For an empty curve element,
                // the loop therefore stops on its first pass without reading past the element and
                // adds no content. The check runs after the child dispatch, so a child constructor
                // that stops on the curve end tag also ends the loop here.
                if (reader.XmlReader.LocalName == endElement && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:vml" &&
                    (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                // This Read both skips child elements that no branch recognises and moves past
                // nodes the child constructors leave behind. If the curve end tag never appears,
                // this keeps reading until the underlying reader stops advancing.
                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Gets content elements.
        /// </summary>
        /// <returns>Content elements.</returns>
        public IList<IContentElement> GetContentElements()
        {
            // Returns a flat list of every content element below this curve. Each direct child
            // comes first, followed by the full list that child returns. For example, a fill whose
            // own call returns [a, b] contributes [fill, a, b]. The result is a new list, so
            // changing it does not touch content.
            IList<IContentElement> contentElements = new List<IContentElement>();

            // The foreach casts each IShapeElement to IContentElement. An item that does not
            // implement IContentElement throws InvalidCastException here.
            foreach (IContentElement element in content)
            {
                contentElements.Add(element);

                // Nesting below the direct children is taken from each child's own
                // GetContentElements. Adding it here a second time would list those descendants
                // twice.
                foreach (IContentElement innerElement in element.GetContentElements())
                {
                    contentElements.Add(innerElement);
                }
            }

            return contentElements;
        }

        /// <summary>
        /// Returns a deep copy of the current instance.
        /// </summary>
        public Curve Clone()
        {
            // Every field is copied across. Strings and enum, number and bool values carry over
            // directly, while content and style get their own copies, so changing the clone's
            // children or style leaves this instance untouched.
            Curve clone = new Curve();
            clone.allowInCell = this.allowInCell;
            clone.allowOverlap = this.allowOverlap;
            clone.alternateText = this.alternateText;
            clone.blackWhiteMode = this.blackWhiteMode;
            clone.bottomBorderColor = this.bottomBorderColor;
            clone.boundingPolygon = this.boundingPolygon;
            clone.chromaKey = this.chromaKey;
            clone.clipToWrap = this.clipToWrap;
            clone.connectorType = this.connectorType;

            // Each child is copied through its own Clone, and the copies keep the same order as
            // the originals.
            foreach (IShapeElement I in content)
            {
                clone.content.Add(I.Clone());
            }

            clone.coordinateSpaceOrigin = this.coordinateSpaceOrigin;
            clone.coordinateSpaceSize = this.coordinateSpaceSize;
            clone.cssReference = this.cssReference;
            clone.diagramNodeID = this.diagramNodeID;
            clone.diagramNodeLayoutID = this.diagramNodeLayoutID;
            clone.diagramNodeRecentLayoutID = this.diagramNodeRecentLayoutID;
            clone.displayEmbeddedObjectAsIcon = this.displayEmbeddedObjectAsIcon;
            clone.enableButtonPressBehavior = this.enableButtonPressBehavior;
            clone.enableClipping = this.enableClipping;
            clone.enableDoubleClickNotification = this.enableDoubleClickNotification;
            clone.enableHorizontalRule3DShading = this.enableHorizontalRule3DShading;
            clone.enableHorizontalRuleStandardDisplay = this.enableHorizontalRuleStandardDisplay;
            clone.existsInMasterSlide = this.existsInMasterSlide;
            clone.fillColor = this.fillColor;
            clone.forceDash = this.forceDash;
            clone.hideScriptAnchor = this.hideScriptAnchor;
            clone.hideShapeHandle = this.hideShapeHandle;
            clone.horizontalRuleAlignment = this.horizontalRuleAlignment;
            clone.horizontalRuleLengthPercentage = this.horizontalRuleLengthPercentage;
            clone.hyperlinkTarget = this.hyperlinkTarget;
            clone.id = this.id;
            clone.insetBorderFromPath = this.insetBorderFromPath;
            clone.isEmbeddedObject = this.isEmbeddedObject;
            clone.isFilled = this.isFilled;
            clone.isGraphicalBullet = this.isGraphicalBullet;
            clone.isHorizontalRule = this.isHorizontalRule;
            clone.isStroked = this.isStroked;
            clone.leftBorderColor = this.leftBorderColor;
            clone.normalBlackWhiteMode = this.normalBlackWhiteMode;
            clone.opacity = this.opacity;
            clone.optionalNumberID = this.optionalNumberID;
            clone.optionalStringID = this.optionalStringID;
            clone.preferRelativeResize = this.preferRelativeResize;
            clone.print = this.print;
            clone.pureBlackWhiteMode = this.pureBlackWhiteMode;
            clone.regroupID = this.regroupID;
            clone.rightBorderColor = this.rightBorderColor;
            clone.strokeColor = this.strokeColor;
            clone.strokeWeight = this.strokeWeight;

            // A null style stays null on the clone, because it has no value to clone.
            if (style != null)
            {
                clone.style = style.Clone();
            }

            clone.target = this.target;
            clone.textInsetMode = this.textInsetMode;
            clone.title = this.title;
            clone.topBorderColor = this.topBorderColor;
            clone.firstControlPoint = this.firstControlPoint;
            clone.secondControlPoint = this.secondControlPoint;
            clone.from = this.from;
            clone.to = this.to;

            return clone;
        }

        /// <summary>
        /// Returns a deep copy of the current instance.
        /// </summary>
        IVmlElement IVmlElement.Clone()
        {
            // This and the IGroupElement version both return the same copy as the public Clone.
            return Clone();
        }

        /// <summary>
        /// Returns a deep copy of the current instance.
        /// </summary>
        IGroupElement IGroupElement.Clone()
        {
            return Clone();
        }

        /// <summary>
        /// Returns the XML representation of this element.
        /// </summary>
        public override string ToString()
        {
            // Builds the element markup as a string. Attributes are written only when they differ
            // from their "not set" value: a null string, a false flag, None, or -1. Parsing this
            // output therefore restores the same field values, apart from the cases noted below.
            string xml = "";

            // String attributes are passed through Util.EncodeEscapeCharacters before being placed
            // inside double quotes.
            if (alternateText != null)
            {
                xml += " alt=\"" + Util.EncodeEscapeCharacters(alternateText) + "\"";
            }

            if (bottomBorderColor != null)
            {
                // The o: prefix is written literally and no namespace declaration is emitted. The
                // enclosing document has to bind o to the office namespace that Parse expects.
                xml += " o:borderbottomcolor=\"" + Util.EncodeEscapeCharacters(bottomBorderColor) + "\"";
            }

            if (leftBorderColor != null)
            {
                xml += " o:borderleftcolor=\"" + Util.EncodeEscapeCharacters(leftBorderColor) + "\"";
            }

            if (rightBorderColor != null)
            {
                xml += " o:borderrightcolor=\"" + Util.EncodeEscapeCharacters(rightBorderColor) + "\"";
            }

            if (topBorderColor != null)
            {
                xml += " o:bordertopcolor=\"" + Util.EncodeEscapeCharacters(topBorderColor) + "\"";
            }

            if (chromaKey != null)
            {
                xml += " chromakey=\"" + Util.EncodeEscapeCharacters(chromaKey) + "\"";
            }

            if (cssReference != null)
            {
                xml += " class=\"" + Util.EncodeEscapeCharacters(cssReference) + "\"";
            }

            if (coordinateSpaceOrigin != null)
            {
                xml += " coordorigin=\"" + Util.EncodeEscapeCharacters(coordinateSpaceOrigin) + "\"";
            }

            if (coordinateSpaceSize != null)
            {
                xml += " coordsize=\"" + Util.EncodeEscapeCharacters(coordinateSpaceSize) + "\"";
            }

            if (fillColor != null)
            {
                xml += " fillcolor=\"" + Util.EncodeEscapeCharacters(fillColor) + "\"";
            }

            if (hyperlinkTarget != null)
            {
                xml += " href=\"" + Util.EncodeEscapeCharacters(hyperlinkTarget) + "\"";
            }

            if (id != null)
            {
                xml += " id=\"" + Util.EncodeEscapeCharacters(id) + "\"";
            }

            if (opacity != null)
            {
                xml += " opacity=\"" + Util.EncodeEscapeCharacters(opacity) + "\"";
            }

            if (optionalStringID != null)
            {
                xml += " o:spid=\"" + Util.EncodeEscapeCharacters(optionalStringID) + "\"";
            }

            if (strokeColor != null)
            {
                xml += " strokecolor=\"" + Util.EncodeEscapeCharacters(strokeColor) + "\"";
            }

            if (strokeWeight != null)
            {
                xml += " strokeweight=\"" + Util.EncodeEscapeCharacters(strokeWeight) + "\"";
            }

            // The style is inserted exactly as ShapeStyle.ToString renders it, without passing
            // through EncodeEscapeCharacters. It is left out when it renders as an empty string.
            if (style != null && style.ToString().Length > 0)
            {
                xml += " style=\"" + style.ToString() + "\"";
            }

            if (target != null)
            {
                xml += " target=\"" + Util.EncodeEscapeCharacters(target) + "\"";
            }

            if (title != null)
            {
                xml += " title=\"" + Util.EncodeEscapeCharacters(title) + "\"";
            }

            if (boundingPolygon != null)
            {
                xml += " wrapcoords=\"" + Util.EncodeEscapeCharacters(boundingPolygon) + "\"";
            }

            // Flags whose default is false are written as "t" only when they are set. A false
            // value is left out, which reads back as the same default.
            if (allowInCell)
            {
                xml += " o:allowincell=\"t\"";
            }

            if (allowOverlap)
            {
                xml += " o:allowoverlap=\"t\"";
            }

            if (isGraphicalBullet)
            {
                xml += " o:bullet=\"t\"";
            }

            if (enableButtonPressBehavior)
            {
                xml += " o:button=\"t\"";
            }

            // BlackWhiteMode values are converted to text by the VmlEnumUtil overload that takes
            // the enum, which is the counterpart of the string overload Parse uses.
            if (blackWhiteMode != Vml.BlackWhiteMode.None)
            {
                xml += " o:bwmode=\"" + VmlEnumUtil.ParseBlackWhiteMode(blackWhiteMode) + "\"";
            }

            if (normalBlackWhiteMode != Vml.BlackWhiteMode.None)
            {
                xml += " o:bwnormal=\"" + VmlEnumUtil.ParseBlackWhiteMode(normalBlackWhiteMode) + "\"";
            }

            if (pureBlackWhiteMode != Vml.BlackWhiteMode.None)
            {
                xml += " o:bwpure=\"" + VmlEnumUtil.ParseBlackWhiteMode(pureBlackWhiteMode) + "\"";
            }

            if (enableClipping)
            {
                xml += " o:clip=\"t\"";
            }

            if (clipToWrap)
            {
                xml += " o:cliptowrap=\"t\"";
            }

            if (connectorType != Vml.ConnectorType.None)
            {
                xml += " o:connectortype=\"" + VmlEnumUtil.ParseConnectorType(connectorType) + "\"";
            }

            if (diagramNodeLayoutID > -1)
            {
                xml += " o:dgmlayout=\"" + diagramNodeLayoutID.ToString() + "\"";
            }

            if (diagramNodeRecentLayoutID > -1)
            {
                xml += " o:dgmlayoutmru=\"" + diagramNodeRecentLayoutID.ToString() + "\"";
            }

            if (diagramNodeID > -1)
            {
                xml += " o:dgmnodekind=\"" + diagramNodeID.ToString() + "\"";
            }

            // This attribute is written as "true" rather than "t", so it relies on ParseTrueFalse
            // accepting that spelling when the markup is read back.
            if (enableDoubleClickNotification)
            {
                xml += " o:doubleclicknotify=\"true\"";
            }

            // filled and stroked default to true, so they are emitted only as "f" when turned off.
            if (!isFilled)
            {
                xml += " filled=\"f\"";
            }

            if (forceDash)
            {
                xml += " o:forcedash=\"t\"";
            }

            if (isHorizontalRule)
            {
                xml += " o:hr=\"t\"";
            }

            if (horizontalRuleAlignment != HorizontalAlignmentType.None)
            {
                xml += " o:hralign=\"" + VmlEnumUtil.ParseHorizontalAlignmentType(horizontalRuleAlignment) + "\"";
            }

            if (enableHorizontalRule3DShading)
            {
                xml += " o:hrnoshade=\"t\"";
            }

            // Invariant formatting writes "50.5" instead of a locale-specific form such as "50,5",
            // which double.Parse in Parse reads back correctly.
            if (horizontalRuleLengthPercentage > -1)
            {
                xml += " o:hrpct=\"" + horizontalRuleLengthPercentage.ToString(NumberFormatInfo.InvariantInfo) + "\"";
            }

            if (enableHorizontalRuleStandardDisplay)
            {
                xml += " o:hrstd=\"t\"";
            }

            if (textInsetMode != InsetMode.None)
            {
                xml += " o:insetmode=\"" + VmlEnumUtil.ParseInsetMode(textInsetMode) + "\"";
            }

            if (insetBorderFromPath)
            {
                xml += " o:insetpen=\"t\"";
            }

            if (isEmbeddedObject)
            {
                xml += " o:ole=\"t\"";
            }

            if (displayEmbeddedObjectAsIcon)
            {
                xml += " o:oleicon=\"t\"";
            }

            if (hideShapeHandle)
            {
                xml += " o:oned=\"t\"";
            }

            if (preferRelativeResize)
            {
                xml += " o:preferrelative=\"t\"";
            }

            if (print)
            {
                xml += " print=\"t\"";
            }

            if (regroupID > -1)
            {
                xml += " o:regroupid=\"" + regroupID.ToString() + "\"";
            }

            // Written with invariant formatting, so it round-trips with the invariant parse in
            // Parse.
            if (optionalNumberID > -1)
            {
                xml += " o:spt=\"" + optionalNumberID.ToString(NumberFormatInfo.InvariantInfo) + "\"";
            }

            if (!isStroked)
            {
                xml += " stroked=\"f\"";
            }

            if (existsInMasterSlide)
            {
                xml += " o:userdrawn=\"t\"";
            }

            if (hideScriptAnchor)
            {
                xml += " o:userhidden=\"t\"";
            }

            if (firstControlPoint != null)
            {
                xml += " control1=\"" + Util.EncodeEscapeCharacters(firstControlPoint) + "\"";
            }

            if (secondControlPoint != null)
            {
                xml += " control2=\"" + Util.EncodeEscapeCharacters(secondControlPoint) + "\"";
            }

            if (from != null)
            {
                xml += " from=\"" + Util.EncodeEscapeCharacters(from) + "\"";
            }

            if (to != null)
            {
                xml += " to=\"" + Util.EncodeEscapeCharacters(to) + "\"";
            }

            // An explicit closing tag is always written, even when content is empty.
            string value = "<v:curve" + xml + ">";

            // Null entries in content are skipped. Every other entry is written through its own
            // ToString, in list order.
            for (int i = 0; i < content.Count; i++)
            {
                if (content[i] != null)
                {
                    value += content[i].ToString();
                }
            }

            value += "</v:curve>";

            return value;
        }

        /// <summary>
        /// Gets or sets whether to allow the shape to be floating, or confined inside a grid cell. Corresponds to the
        /// allowincell attribute of the VML curve element. The default value is false.
        ///
        /// true indicates the shape should never be confined inside a cell in WordprocessingML. Instead, even when placed
        /// inside a table, it will float freely instead.
        ///
        /// false indicates that the shape should be constrained to the bounds of the cell it's defined in. Note that this will
        /// have no effect in any documents that don't have tables within them.
        /// </summary>
        public bool AllowInCell
        {
            get
            {
                return allowInCell;
            }

            set
            {
                allowInCell = value;
            }
        }

        /// <summary>
        /// Gets or sets whether to allow the shape to overlap another on the page. Corresponds to the allowoverlap attribute
        /// of the VML curve element. When not specified, shapes are allowed to overlap other shapes.
        /// </summary>
        public bool AllowOverlap
        {
            get
            {
                return allowOverlap;
            }

            set
            {
                allowOverlap = value;
            }
        }

        /// <summary>
        /// Gets or sets the alternate text displayed by the shapeified w:pict element. Corresponds to the alt attribute of
        /// the VML curve element.
        /// </summary>
        public string AlternateText
        {
            get
            {
                return alternateText;
            }

            set
            {
                alternateText = value;
            }
        }

        /// <summary>
        /// Gets or sets the color of the bottom page border in WordprocessingML. Corresponds to the borderbottom attribute
        /// of the VML curve element. A null value indicates the color has not been specified.
        /// </summary>
        public string BottomBorderColor
        {
            get
            {
                return bottomBorderColor;
            }

            set
            {
                bottomBorderColor = value;
            }
        }

        /// <summary>
        /// Gets or sets the colors of the page border in WordprocessingML. Corresponds to the borderleft attribute of the
        /// VML curve element. A null value indicates the color has not been specified.
        /// </summary>
        public string LeftBorderColor
        {
            get
            {
                return leftBorderColor;
            }

            set
            {
                leftBorderColor = value;
            }
        }

        /// <summary>
        /// Gets or sets of the right-hand page border in WordprocessingML. Corresponds to the borderright attribute of the
        /// VML curve element. A null value indicates the color has not been specified.
        /// </summary>
        public string RightBorderColor
        {
            get
            {
                return rightBorderColor;
            }

            set
            {
                rightBorderColor = value;
            }
        }

        /// <summary>
        /// Gets or sets the color of the top page border in WordprocessingML. Corresponds to the bordertop attribute of
        /// the VML curve element. A null value indicates the color has not been specified.
        /// </summary>
        public string TopBorderColor
        {
            get
            {
                return topBorderColor;
            }

            set
            {
                topBorderColor = value;
            }
        }

        /// <summary>
        /// Gets or sets whether to use a VML character for inline images when VML is the governing vocabulary. Corresponds to
        /// the bullet attribute of the VML curve element. The default value is false.
        ///
        /// The normal representation of a w:drawing element - that of an inline image, is lost when VML takes over as the
        /// definitive vocabulary for a given piece of content. As a result, that inline object must be represented by a VML
        /// shape, so that the object can properly float in the text.
        ///
        /// If a client application restriction exists, WordprocessingML or VML, such that there's no mechanism for taking an
        /// inline object and rendering it as a (yet-to-be-processed element w:drawing), then using a simple VML character to
        /// represent this shape will not cause incorrect rendering in a WordprocessingML-centric application that is
        /// ignoring the VML altogether.
        ///
        /// Instead, the bullet flag indicates that the VML entity is not really part of the content, and should not be
        /// displayed. Lest removing the w:drawing element from the content all together be inappropriate, since the formatting
        /// is still important.
        /// </summary>
        public bool IsGraphicalBullet
        {
            get
            {
                return isGraphicalBullet;
            }

            set
            {
                isGraphicalBullet = value;
            }
        }

        /// <summary>
        /// Gets or sets whether the shape should respond upon click to the (normally invisible) button defined at certain
        /// points within the shape. The Curve element can define certain points as if they were part of the outside border of
        /// the shape, and these "points" can be physical buttons in a post-MAE operating environment. This attribute
        /// indicates whether this clickable area is enabled. The default vaule is false.
        /// </summary>
        public bool EnableButtonPressBehavior
        {
            get
            {
                return enableButtonPressBehavior;
            }

            set
            {
                enableButtonPressBehavior = value;
            }
        }

        /// <summary>
        /// Gets or sets the mode that the shape renders in. Corresponds to the bwmode attribute of the VML curve element.
        /// </summary>
        public BlackWhiteMode BlackWhiteMode
        {
            get
            {
                return blackWhiteMode;
            }

            set
            {
                blackWhiteMode = value;
            }
        }

        /// <summary>
        /// Gets or sets the mode that the inline picture (a w:pictContent element) will render in during normal operation.
        /// Corresponds to the bwnormal attribute of the VML curve element.
        /// </summary>
        public BlackWhiteMode NormalBlackWhiteMode
        {
            get
            {
                return normalBlackWhiteMode;
            }

            set
            {
                normalBlackWhiteMode = value;
            }
        }

        /// <summary>
        /// Gets or sets the rendering mode of the inline picture (a w:pictContent element) when a chroma key is set.
        /// Corresponds to the bwpure attribute of the VML curve element.
        /// </summary>
        public BlackWhiteMode PureBlackWhiteMode
        {
            get
            {
                return pureBlackWhiteMode;
            }

            set
            {
                pureBlackWhiteMode = value;
            }
        }

        /// <summary>
        /// Gets or sets a string of hexadecimal representations of red, green, blue values in the same encoding as HTML.
        /// Corresponds to the chromakey attribute of the VML curve element. The first two hexadecimal digits indicate the red
        /// value, the second two (digits 3 and 4) indicate the green and blue values.
        /// </summary>
        public string ChromaKey
        {
            get
            {
                return chromaKey;
            }

            set
            {
                chromaKey = value;
            }
        }

        /// <summary>
        /// Gets or sets a reference to a shape style as defined within a Cascading Style Sheet (CSS) in the WebPage.
        /// Corresponds to the class attribute of the VML curve element. Refer to Annex F for more information on the set
        /// of CSS attributes that can be used in VML. CSS attributes defined in the WebPage shall be merged with the style
        /// property. Specifying a value for any attribute shall override an inherited value for that same attribute. If no
        /// value for an attribute is specified then that attribute shall inherit the value from the CSS style.
        /// </summary>
        public string CssReference
        {
            get
            {
                return cssReference;
            }

            set
            {
                cssReference = value;
            }
        }

        /// <summary>
        /// Gets or sets that the shape is clipped before it is displayed by the springing together of the two endpoints
        /// associated with that shape. Corresponds to the clip attribute of the VML curve element.
        /// </summary>
        public bool EnableClipping
        {
            get
            {
                return enableClipping;
            }

            set
            {
                enableClipping = value;
            }
        }

        /// <summary>
        /// Gets or sets whether the shape is clipped to its wrapping polygon. Corresponds to the cliptowrap attribute of
        /// the VML curve element.
        /// </summary>
        public bool ClipToWrap
        {
            get
            {
                return clipToWrap;
            }

            set
            {
                clipToWrap = value;
            }
        }

        /// <summary>
        /// Gets or sets the type of connection that is used when applying connector rules. Corresponds to the connectortype
        /// attribute of the VML curve element. The default value is none.
        /// </summary>
        public ConnectorType ConnectorType
        {
            get
            {
                return connectorType;
            }

            set
            {
                connectorType = value;
            }
        }

        /// <summary>
        /// Gets or sets the upper left corner (origin) of the coordinate system associated with the shape. Corresponds to
        /// the coordorigin attribute of the VML curve element.
        /// </summary>
        public string CoordinateSpaceOrigin
        {
            get
            {
                return coordinateSpaceOrigin;
            }

            set
            {
                coordinateSpaceOrigin = value;
            }
        }

        /// <summary>
        /// Gets or sets the width and height of the coordinate system associated with the shape. Corresponds to the
        /// coordsize attribute of the VML curve element.
        /// </summary>
        public string CoordinateSpaceSize
        {
            get
            {
                return coordinateSpaceSize;
            }

            set
            {
                coordinateSpaceSize = value;
            }
        }

        /// <summary>
        /// Gets or sets the layout of this particular diagram node. Corresponds to the dgmlayout attribute of the VML curve
        /// element.
        /// </summary>
        public int DiagramNodeLayoutID
        {
            get
            {
                return diagramNodeLayoutID;
            }

            set
            {
                diagramNodeLayoutID = value;
            }
        }

        /// <summary>
        /// Gets or sets the most recently used layout of this diagram node. Corresponds to the dgmlayoutmru attribute of the
        /// VML curve element. If this value is the same as DiagramNodeLayoutID, then this shape element is an instance of
        /// the layout in the DiagramNodeLayoutID property. If these two values are not the same, then this shape element is
        /// an instance of the MRU layout. This property value is greater than -1.
        /// </summary>
        public int DiagramNodeRecentLayoutID
        {
            get
            {
                return diagramNodeRecentLayoutID;
            }

            set
            {
                diagramNodeRecentLayoutID = value;
            }
        }

        /// <summary>
        /// Gets or sets the type of this node. A diagram node and all of its immediate children have the same value. Diagram
        /// types are the following: Relationship = 1010, OrganizationalChart = 1020, CycleDiagram = 1030, TargetDiagram =
        /// 1040, RadialDiagram = 1050, PyramidDiagram = 1060, VennDiagram = 1070. Corresponds to the dgmnodekind attribute
        /// of the VML curve element.
        /// </summary>
        public int DiagramNodeID
        {
            get
            {
                return diagramNodeID;
            }

            set
            {
                diagramNodeID = value;
            }
        }

        /// <summary>
        /// Gets or sets that the client application is notified when the shape is double clicked during app run time.
        /// Corresponds to the doubleclicknotify attribute of the VML curve element. The default value is false.
        /// </summary>
        public bool EnableDoubleClickNotification
        {
            get
            {
                return enableDoubleClickNotification;
            }

            set
            {
                enableDoubleClickNotification = value;
            }
        }

        /// <summary>
        /// Gets or sets the color that the shape is to be filled with. Corresponds to the fillcolor attribute of the VML
        /// curve element. The default value is null.
        /// </summary>
        public string FillColor
        {
            get
            {
                return fillColor;
            }

            set
            {
                fillColor = value;
            }
        }

        /// <summary>
        /// Gets or sets whether or not the shape is to be filled with the fillcolor defined for the element.
        /// Corresponds to the filled attribute of the VML curve element. The default value is true.
        /// </summary>
        public bool IsFilled
        {
            get
            {
                return isFilled;
            }

            set
            {
                isFilled = value;
            }
        }

        /// <summary>
        /// Gets or sets while stroking the shape, a URN indicating such information as to whether to stroke the outline as
        /// dashes or dots, relying on client information about scaling. Corresponds to the forcedash attribute of the VML
        /// curve element. The default value is false.
        /// </summary>
        public bool ForceDash
        {
            get
            {
                return forceDash;
            }

            set
            {
                forceDash = value;
            }
        }

        /// <summary>
        /// Gets or sets whether the shape is meant to behave like a horizontal rule in WordprocessingML. Corresponds to
        /// the hr attribute of the VML curve element. The default value is false.
        /// </summary>
        public bool IsHorizontalRule
        {
            get
            {
                return isHorizontalRule;
            }

            set
            {
                isHorizontalRule = value;
            }
        }

        /// <summary>
        /// Gets or sets how the rule (horizontal line in WordML) is aligned within the page. Corresponds to the hralign
        /// attribute of the VML curve element. The default value is none.
        /// </summary>
        public HorizontalAlignmentType HorizontalRuleAlignment
        {
            get
            {
                return horizontalRuleAlignment;
            }

            set
            {
                horizontalRuleAlignment = value;
            }
        }

        /// <summary>
        /// Gets or sets the hyperlink target of the shape. Corresponds to the href attribute of the VML curve element.
        /// </summary>
        public string HyperlinkTarget
        {
            get
            {
                return hyperlinkTarget;
            }

            set
            {
                hyperlinkTarget = value;
            }
        }

        /// <summary>
        /// Gets or sets whether or not the shape should be rendered as a simple filled shape, or if a client program should
        /// use a 3D shading method on a line or rule. Corresponds to the hrnoshade attribute of the VML curve element.
        /// The default value is false.
        /// </summary>
        public bool EnableHorizontalRule3DShading
        {
            get
            {
                return enableHorizontalRule3DShading;
            }

            set
            {
                enableHorizontalRule3DShading = value;
            }
        }

        /// <summary>
        /// Gets or sets the width of the line and its length inside the text display area within a WordML document.
        /// Corresponds to the hrpct attribute of the VML curve element.
        /// </summary>
        public double HorizontalRuleLengthPercentage
        {
            get
            {
                return horizontalRuleLengthPercentage;
            }

            set
            {
                horizontalRuleLengthPercentage = value;
            }
        }

        /// <summary>
        /// Gets or sets that when the shape is displayed it should be shaded with a hard shade of the fill color with all
        /// black, and heavily rounded ends at the endpoints. Corresponds to the hrstd attribute of the VML curve element.
        /// The default value is false.
        /// </summary>
        public bool EnableHorizontalRuleStandardDisplay
        {
            get
            {
                return enableHorizontalRuleStandardDisplay;
            }

            set
            {
                enableHorizontalRuleStandardDisplay = value;
            }
        }

        /// <summary>
        /// Gets or sets identifies the shape. Each shape within an entity takes a unique identifier. The first shape is
        /// identified as "shapetype_shapeid" the second "shape_0000000" where the zeros are replaced with the shape's ID
        /// number. These IDs are not assigned in any particular order. Corresponds to the id attribute of the VML curve
        /// element.
        /// </summary>
        public string ID
        {
            get
            {
                return id;
            }

            set
            {
                id = value;
            }
        }

        /// <summary>
        /// Gets or sets how "WordML" shapes behave within their containing table, and horizontal alignment relationships
        /// of shapes with other float objects. Corresponds to the insetmode attribute of the VML curve element. The
        /// default value is none.
        /// </summary>
        public InsetMode TextInsetMode
        {
            get
            {
                return textInsetMode;
            }

            set
            {
                textInsetMode = value;
            }
        }

        /// <summary>
        /// Gets or sets that room for the stroking edges of the shape is thought to reside inside the region enclosed
        /// by the path as opposed to the default of dividing the stroking edge evenly over the line's border.
        /// Corresponds to the insetpen attribute of the VML curve element.
        /// </summary>
        public bool InsetBorderFromPath
        {
            get
            {
                return insetBorderFromPath;
            }

            set
            {
                insetBorderFromPath = value;
            }
        }

        /// <summary>
        /// Gets or sets whether or not the shape is built from a Microsoft Office application object. Corresponds to
        /// the ole attribute of the VML curve element.
        /// </summary>
        public bool IsEmbeddedObject
        {
            get
            {
                return isEmbeddedObject;
            }

            set
            {
                isEmbeddedObject = value;
            }
        }

        /// <summary>
        /// Gets or sets whether or not the Microsoft Office application object from which this shape is derived should
        /// be displayed as an icon. Corresponds to the oleicon attribute of the VML curve element. The default value is
        /// false.
        /// </summary>
        public bool DisplayEmbeddedObjectAsIcon
        {
            get
            {
                return displayEmbeddedObjectAsIcon;
            }

            set
            {
                displayEmbeddedObjectAsIcon = value;
            }
        }

        /// <summary>
        /// Gets or sets whether resize handles should be drawn for the shape when the shape is selected within the
        /// application. Corresponds to the oned attribute of the VML curve element. The default value is false.
        /// </summary>
        public bool HideShapeHandle
        {
            get
            {
                return hideShapeHandle;
            }

            set
             {
                hideShapeHandle = value;
            }
        }

        /// <summary>
        /// Gets or sets the opacity of the shape fill as a floating point between 0 and 1 where 1 is 100% opacity. In
        /// instances where the value is greater than 1, the value represents a fixed point number in which the left 16 bits
        /// is the whole part and the right 16 bits is the fractional part. Regardless, the result is a percentage by which
        /// the shape is opaque. Corresponds to the opacity attribute of the VML curve element. The default value is null.
        /// </summary>
        public string Opacity
        {
            get
            {
                return opacity;
            }

            set
            {
                opacity = value;
            }
        }

        /// <summary>
        /// Gets or sets the ability to attach the X axis scale dimensions to this shape as horizontal pixels in CSS so
        /// that the size of the resource from the original screen is also the size at which the shape is drawn on a printer.
        /// Corresponds to the preferrelative attribute of the VML curve element. The default value is false.
        /// </summary>
        public bool PreferRelativeResize
        {
            get
            {
                return preferRelativeResize;
            }

            set
            {
                preferRelativeResize = value;
            }
        }

        /// <summary>
        /// Gets or sets that the definition of a print location is defined by the server side client. Corresponds to the
        /// print attribute of the VML curve element.
        /// </summary>
        public bool Print
        {
            get
            {
                return print;
            }

            set
            {
                print = value;
            }
        }

        /// <summary>
        /// Gets or sets how to group this curve element with others in a piece of shape art. Corresponds to the regroupid
        /// attribute of the VML curve element.
        /// </summary>
        public int RegroupID
        {
            get
            {
                return regroupID;
            }

            set
            {
                regroupID = value;
            }
        }

        /// <summary>
        /// Gets or sets an ASCII record identifier that ties this shape to the Microsoft Office application object from
        /// which it was generated. Corresponds to the spid attribute of the VML curve element.
        /// </summary>
        public string OptionalStringID
        {
            get
            {
                return optionalStringID;
            }

            set
            {
                optionalStringID = value;
            }
        }

        /// <summary>
        /// Gets or sets the shape as defined by the Microsoft Office application. Corresponds to the spt attribute of
        /// the VML curve element.
        /// </summary>
        public double OptionalNumberID
        {
            get
            {
                return optionalNumberID;
            }

            set
            {
                optionalNumberID = value;
            }
        }

        /// <summary>
        /// Gets or sets the color in which to stroke the shape. Corresponds to the strokecolor attribute of the VML curve
        /// element. The default value is null.
        /// </summary>
        public string StrokeColor
        {
            get
            {
                return strokeColor;
            }

            set
            {
                strokeColor = value;
            }
        }

        /// <summary>
        /// Gets or sets whether or not the shape is to be outlined with a line. Corresponds to the stroked attribute
        /// of the VML curve element. The default value is true.
        /// </summary>
        public bool IsStroked
        {
            get
            {
                return isStroked;
            }

            set
            {
                isStroked = value;
            }
        }

        /// <summary>
        /// Gets or sets the thickness of the line measured in points, or as a fraction of a point. Corresponds to the
        /// strokeweight attribute of the VML curve element. The default value is null.
        /// </summary>
        public string StrokeWeight
        {
            get
            {
                return strokeWeight;
            }

            set
            {
                strokeWeight = value;
            }
        }

        /// <summary>
        /// Gets or sets a set of CSS attributes which define positioning for the curve element. Note that this attribute
        /// can be overridden by the attributes Left, Top, Width, and Height. Corresponds to the style attribute
        /// of the VML curve element.
        /// </summary>
        public ShapeStyle Style
        {
            get
            {
                return style;
            }

            set
            {
                style = value;
            }
        }

        /// <summary>
        /// Gets or sets a hyperlink target which is normally URI but can also be a bookmark or other target. Corresponds
        /// to the target attribute of the VML curve element.
        /// </summary>
        public string Target
        {
            get
            {
                return target;
            }

            set
            {
                target = value;
            }
        }

        /// <summary>
        /// Gets or sets the title of the picture. Corresponds to the title attribute of the VML curve element.
        /// </summary>
        public string Title
        {
            get
            {
                return title;
            }

            set
            {
                title = value;
            }
        }

        /// <summary>
        /// Gets or sets the shape art that was used by the Microsoft Office application can also exists inside of the
        /// shape is used inside a scripting client application. Corresponds to the userdrawn attribute of the VML curve
        /// element.
        /// </summary>
        public bool ExistsInMasterSlide
        {
            get
            {
                return existsInMasterSlide;
            }

            set
            {
                existsInMasterSlide = value;
            }
        }

        /// <summary>
        /// Gets or sets the VML shape is user hidden and should not be displayed in the final output. Corresponds to
        /// the userhidden attribute of the VML curve element.
        /// </summary>
        public bool HideScriptAnchor
        {
            get
            {
                return hideScriptAnchor;
            }

            set
            {
                hideScriptAnchor = value;
            }
        }

        /// <summary>
        /// Gets or sets a set of comma-delimited pairs of x,y bounding boxes that provide hints on how to fit text to
        /// a polygonally shaped shape for wrapping around a shape. Corresponds to the wrapcoords attribute of the
        /// VML curve element.
        /// </summary>
        public string BoundingPolygon
        {
            get
            {
                return boundingPolygon;
            }

            set
            {
                boundingPolygon = value;
            }
        }

        /// <summary>
        /// Gets or sets the position of the first control point of the curve. If this attribute is not specified, both
        /// control points are placed co-linearly on lines intersecting the destination points, offset at a distance of
        /// one third the horizontal distance between the points. Corresponds to the control1 attribute of the VML curve
        /// element.
        /// </summary>
        public string FirstControlPoint
        {
            get
            {
                return firstControlPoint;
            }

            set
            {
                firstControlPoint = value;
            }
        }

        /// <summary>
        /// Gets or sets the position of the second control point. If this attribute is not specified, both control
        /// points are placed co-linearly on lines intersecting the destination points, offset a distance of one third
        /// from the horizontal distance between the points. Corresponds to the control2 attribute of the VML curve
        /// element.
        /// </summary>
        public string SecondControlPoint
        {
            get
            {
                return secondControlPoint;
            }

            set
            {
                secondControlPoint = value;
            }
        }

        /// <summary>
        /// Gets or sets the start point of the curve. Corresponds to the from attribute of the VML curve element.
        /// </summary>
        public string From
        {
            get
            {
                return from;
            }

            set
            {
                from = value;
            }
        }

        /// <summary>
        /// Gets or sets the end point of the curve. Corresponds to the to attribute of the VML curve element.
        /// </summary>
        public string To
        {
            get
            {
                return to;
            }

            set
            {
                to = value;
            }
        }

        /// <summary>
        /// Gets or sets the shape element collection.
        /// </summary>
        public IList<IShapeElement> Content
        {
            get
            {
                // This returns the live list rather than a copy.
                return content;
            }
        }
    }
}
