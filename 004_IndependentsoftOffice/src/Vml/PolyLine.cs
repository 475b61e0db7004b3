using System.Globalization;
using System.Xml;
using System.Collections.Generic;

namespace Independentsoft.Office.Vml
{
	/// <summary>
	/// Represents a group of points that is used to define an object. 
	/// </summary>
    public class PolyLine : IVmlElement, IContentElement, IGroupElement
	{
        private bool allowInCell;
        private bool allowOverlap;
        private string alternateText;
		private BlackWhiteMode blackWhiteMode = BlackWhiteMode.None;
        private BlackWhiteMode normalBlackWhiteMode = BlackWhiteMode.None;
        private BlackWhiteMode pureBlackWhiteMode = BlackWhiteMode.None;
		private string bottomBorderColor;
        private string leftBorderColor;
        private string rightBorderColor;
        private string topBorderColor;
        private string boundingPolygon;
        private string chromaKey;
        private string cssReference;
        private bool isGraphicalBullet;
        private bool enableButtonPressBehavior;
        private bool enableClipping;
        private bool clipToWrap;
        private ConnectorType connectorType = ConnectorType.None;
        private string coordinateSpaceOrigin;
        private string coordinateSpaceSize;
        private IList<IShapeElement> content = new List<IShapeElement>();
        private int diagramNodeLayoutID = -1;
        private int diagramNodeRecentLayoutID = -1;
        private int diagramNodeID = -1;
        private bool enableDoubleClickNotification;
        private string fillColor;
        private bool isFilled = true;
        private bool forceDash;
        private bool isHorizontalRule;
        private HorizontalAlignmentType horizontalRuleAlignment = HorizontalAlignmentType.None;
        private string hyperlinkTarget;
        private bool enableHorizontalRule3DShading;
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
        private string points;

		/// <summary>
		/// Creates a new default instance of PolyLine class.
		/// </summary>
        public PolyLine()
        {
        }

        /// <summary>
        /// Only for use on a reader positioned on a polyline start element. Parse reads the
        /// attributes there and then consumes the child elements up to the matching end tag.
        /// </summary>
        internal PolyLine(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Attributes are read first, while the reader still sits on the start element. Once the
        /// loop below calls Read, GetAttribute would refer to other nodes.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            // Only a node with this local name in the VML namespace ends the loop. A child that
            // happens to share the local name in another namespace will not stop it.
            string endElement = "polyline";
            alternateText = reader.XmlReader.GetAttribute("alt");
            // Attributes with an "o:" prefix on output are read in the office namespace. The rest
            // are read without a namespace, so each lookup must match the prefix that ToString
            // writes.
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
            // String attributes are kept exactly as read, including an empty string. An empty
            // value is written back as an empty attribute, while a missing one (null) is left out.
            points = reader.XmlReader.GetAttribute("points");
            string tempAllowInCell = reader.XmlReader.GetAttribute("allowincell", "urn:schemas-microsoft-com:office:office");
            string tempAllowOverlap = reader.XmlReader.GetAttribute("allowoverlap", "urn:schemas-microsoft-com:office:office");
            string tempIsGraphicalBuleltPoint = reader.XmlReader.GetAttribute("bullet", "urn:schemas-microsoft-com:office:office");
            string tempEnableButtonPressBehavior = reader.XmlReader.GetAttribute("button", "urn:schemas-microsoft-com:office:office");
            string tempBlackWhiteMode = reader.XmlReader.GetAttribute("bwmode", "urn:schemas-microsoft-com:office:office");
            string tempNormalBlackWhiteMode = reader.XmlReader.GetAttribute("bwnormal", "urn:schemas-microsoft-com:office:office");
            string tempPureBlackWhiteMode = reader.XmlReader.GetAttribute("bwpure", "urn:schemas-microsoft-com:office:office");
            string tempEnableClipping = reader.XmlReader.GetAttribute("clip", "urn:schemas-microsoft-com:office:office");
            string tempClipToWrap = reader.XmlReader.GetAttribute("cliptowrap", "urn:schemas-microsoft-com:office:office");
            string tempConnectorType = reader.XmlReader.GetAttribute("connectortype", "urn:schemas-microsoft-com:office:office");
            string tempDiagramNodeLayoutIndex = reader.XmlReader.GetAttribute("dgmlayout", "urn:schemas-microsoft-com:office:office");
            string tempDiagramNodeRecentLayoutIndex = reader.XmlReader.GetAttribute("dgmlayoutmru", "urn:schemas-microsoft-com:office:office");
            string tempDiagramNodeKind = reader.XmlReader.GetAttribute("dgmnodekind", "urn:schemas-microsoft-com:office:office");
            string tempEnableDoubleClickNotification = reader.XmlReader.GetAttribute("doubleclicknotify", "urn:schemas-microsoft-com:office:office");
            string tempIsFilled = reader.XmlReader.GetAttribute("filled");
            string tempForceDash = reader.XmlReader.GetAttribute("forcedash", "urn:schemas-microsoft-com:office:office");
            string tempIsHorizontalRule = reader.XmlReader.GetAttribute("hr", "urn:schemas-microsoft-com:office:office");
            string tempHorizontalRuleAlignment = reader.XmlReader.GetAttribute("hralign", "urn:schemas-microsoft-com:office:office");
            string tempEnableHorizontalRule3DShading = reader.XmlReader.GetAttribute("hrnoshade", "urn:schemas-microsoft-com:office:office");
            string tempHorizontalRuleLengthPercentage = reader.XmlReader.GetAttribute("hrpct", "urn:schemas-microsoft-com:office:office");
            string tempEnableHorizontalRuleStandardDisplay = reader.XmlReader.GetAttribute("hrstd", "urn:schemas-microsoft-com:office:office");
            string tempTextInsetMode = reader.XmlReader.GetAttribute("insetmode", "urn:schemas-microsoft-com:office:office");
            string tempInsetBorderFromPath = reader.XmlReader.GetAttribute("insetpen", "urn:schemas-microsoft-com:office:office");
            string tempIsEmbeddedObject = reader.XmlReader.GetAttribute("ole", "urn:schemas-microsoft-com:office:office");
            string tempDisplayEmbeddedObjectAsIcon = reader.XmlReader.GetAttribute("oleicon", "urn:schemas-microsoft-com:office:office");
            string tempHideShapeHandle = reader.XmlReader.GetAttribute("oned", "urn:schemas-microsoft-com:office:office");
            string tempPreferRelativeResize = reader.XmlReader.GetAttribute("preferrelative", "urn:schemas-microsoft-com:office:office");
            string tempPrint = reader.XmlReader.GetAttribute("print");
            string tempRegroupID = reader.XmlReader.GetAttribute("regroupid", "urn:schemas-microsoft-com:office:office");
            string tempOptionalNumberID = reader.XmlReader.GetAttribute("spt", "urn:schemas-microsoft-com:office:office");
            string tempIsStroked = reader.XmlReader.GetAttribute("stroked");
            string tempExistsInMasterSlide = reader.XmlReader.GetAttribute("userdrawn", "urn:schemas-microsoft-com:office:office");
            string tempHideScriptAnchor = reader.XmlReader.GetAttribute("userhidden", "urn:schemas-microsoft-com:office:office");
            string tempStyle = reader.XmlReader.GetAttribute("style");

            // For typed attributes, null and empty are treated the same, so the field keeps its
            // default. For example, allowincell="" leaves allowInCell false.
            if (tempAllowInCell != null && tempAllowInCell.Length > 0)
            {
                allowInCell = VmlEnumUtil.ParseTrueFalse(tempAllowInCell);
            }
            if (tempAllowOverlap != null && tempAllowOverlap.Length > 0)
            {
                allowOverlap = VmlEnumUtil.ParseTrueFalse(tempAllowOverlap);
            }
            if (tempIsGraphicalBuleltPoint != null && tempIsGraphicalBuleltPoint.Length > 0)
            {
                isGraphicalBullet = VmlEnumUtil.ParseTrueFalse(tempIsGraphicalBuleltPoint);
            }
            if (tempEnableButtonPressBehavior != null && tempEnableButtonPressBehavior.Length > 0)
            {
                enableButtonPressBehavior = VmlEnumUtil.ParseTrueFalse(tempEnableButtonPressBehavior);
            }
            if (tempBlackWhiteMode != null && tempBlackWhiteMode.Length > 0)
            {
                blackWhiteMode = VmlEnumUtil.ParseBlackWhiteMode(tempBlackWhiteMode);
            }
            if (tempNormalBlackWhiteMode != null && tempNormalBlackWhiteMode.Length > 0)
            {
                normalBlackWhiteMode = VmlEnumUtil.ParseBlackWhiteMode(tempNormalBlackWhiteMode);
            }
            if (tempPureBlackWhiteMode != null && tempPureBlackWhiteMode.Length > 0)
            {
                pureBlackWhiteMode = VmlEnumUtil.ParseBlackWhiteMode(tempPureBlackWhiteMode);
            }
            if (tempEnableClipping != null && tempEnableClipping.Length > 0)
            {
                enableClipping = VmlEnumUtil.ParseTrueFalse(tempEnableClipping);
            }
            if (tempClipToWrap != null && tempClipToWrap.Length > 0)
            {
                clipToWrap = VmlEnumUtil.ParseTrueFalse(tempClipToWrap);
            }
            if (tempConnectorType != null && tempConnectorType.Length > 0)
            {
                connectorType = VmlEnumUtil.ParseConnectorType(tempConnectorType);
            }
            // The int.Parse calls use the current culture and throw FormatException on non-numeric
            // text and OverflowException on values outside the int range. Either exception ends
            // parsing of the whole shape.
            if (tempDiagramNodeLayoutIndex != null && tempDiagramNodeLayoutIndex.Length > 0)
            {
                // -1 is the "not set" sentinel for these IDs. A document value of -1 or lower is
                // stored but never written back, because ToString only emits values above -1.
                diagramNodeLayoutID = int.Parse(tempDiagramNodeLayoutIndex);
            }
            if (tempDiagramNodeRecentLayoutIndex != null && tempDiagramNodeRecentLayoutIndex.Length > 0)
            {
                diagramNodeRecentLayoutID = int.Parse(tempDiagramNodeRecentLayoutIndex);
            }
            if (tempDiagramNodeKind != null && tempDiagramNodeKind.Length > 0)
            {
                diagramNodeID = int.Parse(tempDiagramNodeKind);
            }
            if (tempEnableDoubleClickNotification != null && tempEnableDoubleClickNotification.Length > 0)
            {
                enableDoubleClickNotification = VmlEnumUtil.ParseTrueFalse(tempEnableDoubleClickNotification);
            }
            // isFilled starts as true, so only an explicit false value changes it. That matches
            // ToString, which writes filled only when it is false.
            if (tempIsFilled != null && tempIsFilled.Length > 0)
            {
                isFilled = VmlEnumUtil.ParseTrueFalse(tempIsFilled);
            }
            if (tempForceDash != null && tempForceDash.Length > 0)
            {
                forceDash = VmlEnumUtil.ParseTrueFalse(tempForceDash);
            }
            if (tempIsHorizontalRule != null && tempIsHorizontalRule.Length > 0)
            {
                isHorizontalRule = VmlEnumUtil.ParseTrueFalse(tempIsHorizontalRule);
            }
            if (tempHorizontalRuleAlignment != null && tempHorizontalRuleAlignment.Length > 0)
            {
                horizontalRuleAlignment = VmlEnumUtil.ParseHorizontalAlignmentType(tempHorizontalRuleAlignment);
            }
            if (tempEnableHorizontalRule3DShading != null && tempEnableHorizontalRule3DShading.Length > 0)
            {
                enableHorizontalRule3DShading = VmlEnumUtil.ParseTrueFalse(tempEnableHorizontalRule3DShading);
            }
            if (tempHorizontalRuleLengthPercentage != null && tempHorizontalRuleLengthPercentage.Length > 0)
            {
                // The percentage is parsed with the invariant culture, so "0.5" reads as one half
                // on any machine. A comma decimal such as "0,5" fails to parse.
                horizontalRuleLengthPercentage = double.Parse(tempHorizontalRuleLengthPercentage, CultureInfo.InvariantCulture);
            }
            if (tempEnableHorizontalRuleStandardDisplay != null && tempEnableHorizontalRuleStandardDisplay.Length > 0)
            {
                enableHorizontalRuleStandardDisplay = VmlEnumUtil.ParseTrueFalse(tempEnableHorizontalRuleStandardDisplay);
            }
            if (tempTextInsetMode != null && tempTextInsetMode.Length > 0)
            {
                textInsetMode = VmlEnumUtil.ParseInsetMode(tempTextInsetMode);
            }
            if (tempInsetBorderFromPath != null && tempInsetBorderFromPath.Length > 0)
            {
                insetBorderFromPath = VmlEnumUtil.ParseTrueFalse(tempInsetBorderFromPath);
            }
            if (tempIsEmbeddedObject != null && tempIsEmbeddedObject.Length > 0)
            {
                isEmbeddedObject = VmlEnumUtil.ParseTrueFalse(tempIsEmbeddedObject);
            }
            if (tempDisplayEmbeddedObjectAsIcon != null && tempDisplayEmbeddedObjectAsIcon.Length > 0)
            {
                displayEmbeddedObjectAsIcon = VmlEnumUtil.ParseTrueFalse(tempDisplayEmbeddedObjectAsIcon);
            }
            if (tempHideShapeHandle != null && tempHideShapeHandle.Length > 0)
            {
                hideShapeHandle = VmlEnumUtil.ParseTrueFalse(tempHideShapeHandle);
            }
            if (tempPreferRelativeResize != null && tempPreferRelativeResize.Length > 0)
            {
                preferRelativeResize = VmlEnumUtil.ParseTrueFalse(tempPreferRelativeResize);
            }
            if (tempPrint != null && tempPrint.Length > 0)
            {
                print = VmlEnumUtil.ParseTrueFalse(tempPrint);
            }
            if (tempRegroupID != null && tempRegroupID.Length > 0)
            {
                regroupID = int.Parse(tempRegroupID);
            }
            if (tempOptionalNumberID != null && tempOptionalNumberID.Length > 0)
            {
                // The double uses -1 as its "not set" sentinel, in the same way as the integer
                // IDs.
                optionalNumberID = double.Parse(tempOptionalNumberID, CultureInfo.InvariantCulture);
            }
            // isStroked defaults to true like isFilled, and is written back only when false.
            if (tempIsStroked != null && tempIsStroked.Length > 0)
            {
                isStroked = VmlEnumUtil.ParseTrueFalse(tempIsStroked);
            }
            if (tempExistsInMasterSlide != null && tempExistsInMasterSlide.Length > 0)
            {
                existsInMasterSlide = VmlEnumUtil.ParseTrueFalse(tempExistsInMasterSlide);
            }
            if (tempHideScriptAnchor != null && tempHideScriptAnchor.Length > 0)
            {
                hideScriptAnchor = VmlEnumUtil.ParseTrueFalse(tempHideScriptAnchor);
            }
            if (tempStyle != null && tempStyle.Length > 0)
            {
                // The raw style text is handed to ShapeStyle as is. It is written back only if
                // ShapeStyle produces non-empty text.
                style = new ShapeStyle(tempStyle);
            }

            // The loop visits every node after the start element one by one. It adds a recognised
            // child to content in document order and skips any node it does not recognise.
            while (true)
            {
                // Each child constructor is given the shared reader and is expected to leave it on
                // that child's last node. The Read at the bottom of the loop then moves past that
                // child.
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
                else if (reader.XmlReader.LocalName == "path" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:vml" && reader.XmlReader.IsStartElement())
                {
                    ShapePath path = new ShapePath(reader);
                    content.Add(path);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "handles" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:vml")
                {
                    HandleSet handleSet = new HandleSet(reader);
                    content.Add(handleSet);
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
                    Lock lockObj = new Lock(reader);
                    content.Add(lockObj);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "wrap" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:office:word")
                {
                    Wrap wrap = new Wrap(reader);
                    content.Add(wrap);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "bordertop" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:office:word")
                {
                    TopBorder topBorder = new TopBorder(reader);
                    content.Add(topBorder);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "borderbottom" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:office:word")
                {
                    BottomBorder bottomBorder = new BottomBorder(reader);
                    content.Add(bottomBorder);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "borderright" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:office:word")
                {
                    RightBorder rightBorder = new RightBorder(reader);
                    content.Add(rightBorder);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "borderleft" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:office:word")
                {
                    LeftBorder leftBorder = new LeftBorder(reader);
                    content.Add(leftBorder);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "anchorlock" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:office:word")
                {
                    // AnchorLock is built without the reader, so none of its attributes are kept.
                    // Because it does not advance the reader, any nodes inside the element are
                    // visited by this loop afterwards.
                    AnchorLock anchorLock = new AnchorLock();
                    content.Add(anchorLock);
                }

                // This check also covers a self-closing polyline. On the first pass the reader is
                // still on the empty start element, so the loop ends without reading any further
                // node.
                if (reader.XmlReader.LocalName == endElement && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:vml" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                // Because unknown elements are not skipped as a whole, their descendants are also
                // visited. A recognised element name nested inside an unknown element is therefore
                // added to content as well.
                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Gets content elements list.
        /// </summary>
        /// <returns>Returns all content elements in a list.</returns>
        public IList<IContentElement> GetContentElements()
        {
            // A new list is returned each time, so adding to it or removing from it does not
            // change this shape.
            IList<IContentElement> contentElements = new List<IContentElement>();

            foreach (IContentElement element in content)
            {
                // Each direct child comes before the elements it reports, so the result is in
                // depth-first, pre-order sequence.
                contentElements.Add(element);

                // Whatever each child returns from its own GetContentElements is appended as is.
                // How deep the result goes depends on those children.
                foreach (IContentElement childElement in element.GetContentElements())
                {
                    contentElements.Add(childElement);
                }
            }

            return contentElements;
        }

        /// <summary>
        /// Creates a copy of this PolyLine instance.
        /// </summary>
        /// <returns>A copy of this PolyLine instance.</returns>
        public PolyLine Clone()
        {
            // The copy starts from the default constructor and therefore has the same defaults as
            // any new instance. Fields that are not assigned below keep those defaults rather than
            // this shape's values.
            PolyLine copy = new PolyLine();

            copy.allowInCell = this.allowInCell;
            copy.allowOverlap = this.allowOverlap;
            copy.alternateText = this.alternateText;
            copy.blackWhiteMode = this.blackWhiteMode;
            copy.bottomBorderColor = this.bottomBorderColor;
            copy.boundingPolygon = this.boundingPolygon;
            copy.chromaKey = this.chromaKey;
            copy.clipToWrap = this.clipToWrap;
            copy.connectorType = this.connectorType;

            // Child elements are cloned one by one, so the copy's content list can be edited
            // without affecting this instance. The order is kept.
            foreach (IShapeElement item in content)
            {
                copy.content.Add(item.Clone());
            }

            copy.coordinateSpaceOrigin = this.coordinateSpaceOrigin;
            copy.coordinateSpaceSize = this.coordinateSpaceSize;
            copy.cssReference = this.cssReference;
            copy.diagramNodeID = this.diagramNodeID;
            copy.diagramNodeLayoutID = this.diagramNodeLayoutID;
            copy.diagramNodeRecentLayoutID = this.diagramNodeRecentLayoutID;
            copy.displayEmbeddedObjectAsIcon = this.displayEmbeddedObjectAsIcon;
            copy.enableButtonPressBehavior = this.enableButtonPressBehavior;
            copy.enableClipping = this.enableClipping;
            copy.enableDoubleClickNotification = this.enableDoubleClickNotification;
            copy.enableHorizontalRule3DShading = this.enableHorizontalRule3DShading;
            copy.enableHorizontalRuleStandardDisplay = this.enableHorizontalRuleStandardDisplay;
            copy.existsInMasterSlide = this.existsInMasterSlide;
            copy.fillColor = this.fillColor;
            copy.forceDash = this.forceDash;
            copy.hideScriptAnchor = this.hideScriptAnchor;
            copy.hideShapeHandle = this.hideShapeHandle;
            copy.horizontalRuleAlignment = this.horizontalRuleAlignment;
            copy.horizontalRuleLengthPercentage = this.horizontalRuleLengthPercentage;
            copy.hyperlinkTarget = this.hyperlinkTarget;
            copy.id = this.id;
            copy.insetBorderFromPath = this.insetBorderFromPath;
            copy.isEmbeddedObject = this.isEmbeddedObject;
            copy.isFilled = this.isFilled;
            copy.isGraphicalBullet = this.isGraphicalBullet;
            copy.isHorizontalRule = this.isHorizontalRule;
            copy.isStroked = this.isStroked;
            copy.leftBorderColor = this.leftBorderColor;
            copy.normalBlackWhiteMode = this.normalBlackWhiteMode;
            copy.opacity = this.opacity;
            copy.optionalNumberID = this.optionalNumberID;
            copy.optionalStringID = this.optionalStringID;
            copy.preferRelativeResize = this.preferRelativeResize;
            copy.print = this.print;
            copy.pureBlackWhiteMode = this.pureBlackWhiteMode;
            copy.regroupID = this.regroupID;
            copy.rightBorderColor = this.rightBorderColor;
            copy.strokeColor = this.strokeColor;
            copy.strokeWeight = this.strokeWeight;
            // A null style stays null in the copy. A non-null style is cloned, so editing one
            // shape's style does not change the other's.
            if (style != null)
            {
                copy.style = style.Clone();
            }
            copy.target = this.target;
            copy.textInsetMode = this.textInsetMode;
            copy.title = this.title;
            copy.topBorderColor = this.topBorderColor;
            copy.points = this.points;

            return copy;
        }

        /// <summary>
        /// The interface versions return the same deep copy as the public Clone.
        /// </summary>
        IGroupElement IGroupElement.Clone()
        {
            return Clone();
        }

        IVmlElement IVmlElement.Clone()
        {
            return Clone();
        }

		/// <summary>
		/// Returns object in string format.
		/// </summary>
        public override string ToString()
        {
            // Attributes are written in a fixed order that is independent of the input document,
            // so a round trip may reorder them.
            string val = "";
            if (alternateText != null)
            {
                val += " alt=\"" + Util.EncodeEscapeCharacters(alternateText) + "\"";
            }
            if (bottomBorderColor != null)
            {
                val += " o:borderbottomcolor=\"" + Util.EncodeEscapeCharacters(bottomBorderColor) + "\"";
            }
            if (leftBorderColor != null)
            {
                val += " o:borderleftcolor=\"" + Util.EncodeEscapeCharacters(leftBorderColor) + "\"";
            }
            if (rightBorderColor != null)
            {
                val += " o:borderrightcolor=\"" + Util.EncodeEscapeCharacters(rightBorderColor) + "\"";
            }
            if (topBorderColor != null)
            {
                val += " o:bordertopcolor=\"" + Util.EncodeEscapeCharacters(topBorderColor) + "\"";
            }
            if (chromaKey != null)
            {
                val += " chromakey=\"" + Util.EncodeEscapeCharacters(chromaKey) + "\"";
            }
            if (cssReference != null)
            {
                val += " class=\"" + Util.EncodeEscapeCharacters(cssReference) + "\"";
            }
            if (coordinateSpaceOrigin != null)
            {
                val += " coordorigin=\"" + Util.EncodeEscapeCharacters(coordinateSpaceOrigin) + "\"";
            }
            if (coordinateSpaceSize != null)
            {
                val += " coordsize=\"" + Util.EncodeEscapeCharacters(coordinateSpaceSize) + "\"";
            }
            if (fillColor != null)
            {
                val += " fillcolor=\"" + Util.EncodeEscapeCharacters(fillColor) + "\"";
            }
            if (hyperlinkTarget != null)
            {
                val += " href=\"" + Util.EncodeEscapeCharacters(hyperlinkTarget) + "\"";
            }
            if (id != null)
            {
                val += " id=\"" + Util.EncodeEscapeCharacters(id) + "\"";
            }
            if (opacity != null)
            {
                val += " opacity=\"" + Util.EncodeEscapeCharacters(opacity) + "\"";
            }
            if (optionalStringID != null)
            {
                val += " o:spid=\"" + Util.EncodeEscapeCharacters(optionalStringID) + "\"";
            }
            if (strokeColor != null)
            {
                val += " strokecolor=\"" + Util.EncodeEscapeCharacters(strokeColor) + "\"";
            }
            if (strokeWeight != null)
            {
                val += " strokeweight=\"" + Util.EncodeEscapeCharacters(strokeWeight) + "\"";
            }
            // Style text is written without the escaping applied to the other string attributes.
            // Calling ToString twice yields the same text both times.
            if (style != null && style.ToString().Length > 0)
            {
                val += " style=\"" + style.ToString() + "\"";
            }
            if (target != null)
            {
                val += " target=\"" + Util.EncodeEscapeCharacters(target) + "\"";
            }
            if (title != null)
            {
                val += " title=\"" + Util.EncodeEscapeCharacters(title) + "\"";
            }
            if (boundingPolygon != null)
            {
                val += " wrapcoords=\"" + Util.EncodeEscapeCharacters(boundingPolygon) + "\"";
            }
            // Boolean attributes are written as "t" and only when true. A false value is left out,
            // so an explicit "f" in the source is not kept.
            if (allowInCell)
            {
                val += " o:allowincell=\"t\"";
            }
            if (allowOverlap)
            {
                val += " o:allowoverlap=\"t\"";
            }
            if (isGraphicalBullet)
            {
                val += " o:bullet=\"t\"";
            }
            if (enableButtonPressBehavior)
            {
                val += " o:button=\"t\"";
            }
            // Enum attributes are left out while they hold None, which is the default given to
            // their fields.
            if (blackWhiteMode != BlackWhiteMode.None)
            {
                val += " o:bwmode=\"" + VmlEnumUtil.ParseBlackWhiteMode(blackWhiteMode) + "\"";
            }
            if (normalBlackWhiteMode != BlackWhiteMode.None)
            {
                val += " o:bwnormal=\"" + VmlEnumUtil.ParseBlackWhiteMode(normalBlackWhiteMode) + "\"";
            }
            if (pureBlackWhiteMode != BlackWhiteMode.None)
            {
                val += " o:bwpure=\"" + VmlEnumUtil.ParseBlackWhiteMode(pureBlackWhiteMode) + "\"";
            }
            if (enableClipping)
            {
                val += " o:clip=\"t\"";
            }
            if (clipToWrap)
            {
                val += " o:cliptowrap=\"t\"";
            }
            if (connectorType != ConnectorType.None)
            {
                val += " o:connectortype=\"" + VmlEnumUtil.ParseConnectorType(connectorType) + "\"";
            }
            // The diagram IDs are written only when above the -1 sentinel. Setting a property to
            // -1 removes the attribute on the next write.
            if (diagramNodeLayoutID > -1)
            {
                // An int concatenated into a string uses the current culture. For non-negative
                // values this gives plain digits, such as 3.
                val += " o:dgmlayout=\"" + diagramNodeLayoutID + "\"";
            }
            if (diagramNodeRecentLayoutID > -1)
            {
                val += " o:dgmlayoutmru=\"" + diagramNodeRecentLayoutID + "\"";
            }
            if (diagramNodeID > -1)
            {
                val += " o:dgmnodekind=\"" + diagramNodeID + "\"";
            }
            if (enableDoubleClickNotification)
            {
                val += " o:doubleclicknotify=\"t\"";
            }
            // filled and stroked are the reverse of the other flags because their default is true.
            // They appear only as "f".
            if (isFilled == false)
            {
                val += " filled=\"f\"";
            }
            if (forceDash)
            {
                val += " o:forcedash=\"t\"";
            }
            if (isHorizontalRule)
            {
                val += " o:hr=\"t\"";
            }
            if (horizontalRuleAlignment != HorizontalAlignmentType.None)
            {
                val += " o:hralign=\"" + VmlEnumUtil.ParseHorizontalAlignmentType(horizontalRuleAlignment) + "\"";
            }
            if (enableHorizontalRule3DShading)
            {
                val += " o:hrnoshade=\"t\"";
            }
            // This is written only when above -1, using the invariant culture so 0.5 appears as
            // "0.5". A value of -1 or less drops the attribute.
            if (horizontalRuleLengthPercentage > -1)
            {
                val += " o:hrpct=\"" + horizontalRuleLengthPercentage.ToString(System.Globalization.CultureInfo.InvariantCulture) + "\"";
            }
            if (enableHorizontalRuleStandardDisplay)
            {
                val += " o:hrstd=\"t\"";
            }
            if (textInsetMode != InsetMode.None)
            {
                val += " o:insetmode=\"" + VmlEnumUtil.ParseInsetMode(textInsetMode) + "\"";
            }
            if (insetBorderFromPath)
            {
                val += " o:insetpen=\"t\"";
            }
            if (isEmbeddedObject)
            {
                val += " o:ole=\"t\"";
            }
            if (displayEmbeddedObjectAsIcon)
            {
                val += " o:oleicon=\"t\"";
            }
            if (hideShapeHandle)
            {
                val += " o:oned=\"t\"";
            }
            if (preferRelativeResize)
            {
                val += " o:preferrelative=\"t\"";
            }
            if (print)
            {
                val += " print=\"t\"";
            }
            if (regroupID > -1)
            {
                val += " o:regroupid=\"" + regroupID + "\"";
            }
            // optionalNumberID follows the same sentinel rule, so a stored value of 0 is written
            // as o:spt="0".
            if (optionalNumberID > -1)
            {
                val += " o:spt=\"" + optionalNumberID.ToString(System.Globalization.CultureInfo.InvariantCulture) + "\"";
            }
            if (isStroked == false)
            {
                val += " stroked=\"f\"";
            }
            if (existsInMasterSlide)
            {
                val += " o:userdrawn=\"t\"";
            }
            if (hideScriptAnchor)
            {
                val += " o:userhidden=\"t\"";
            }
            if (points != null)
            {
                val += " points=\"" + Util.EncodeEscapeCharacters(points) + "\"";
            }

            // The fragment uses the "v" and "o" prefixes without declaring them, so the enclosing
            // markup must bind them. An explicit end tag is always written, even when content is
            // empty.
            string str = "<v:polyline" + val + ">";

            // Children are written in list order and null entries are skipped. Null entries can
            // only appear when callers add them through Content.
            for (int i = 0; i < content.Count; i++)
            {
                if (content[i] != null)
                {
                    str += content[i].ToString();
                }
            }

            str += "</v:polyline>";

            return str;
        }

		/// <summary>
		/// Gets or sets whether to allow the shape to be inside a table cell when the wrapping mode is Around.
		/// </summary>
        public bool AllowInCell
        {
            get { return allowInCell; }
            set { allowInCell = value; }
        }

		/// <summary>
		/// Gets or sets whether to allow the shape to overlap other shapes.
		/// </summary>
        public bool AllowOverlap
        {
            get { return allowOverlap; }
            set { allowOverlap = value; }
        }

		/// <summary>
		/// Gets or sets the alternate text that is displayed in place of the shape.
		/// </summary>
        public string AlternateText
        {
            get { return alternateText; }
            set { alternateText = value; }
        }

		/// <summary>
		/// Gets or sets the color for the bottom border of the shape.
		/// </summary>
		public string BottomBorderColor
		{
			get { return bottomBorderColor; }
			set { bottomBorderColor = value; }
		}

        /// <summary>
        /// Gets or sets the color for the left border of the shape.
        /// </summary>
        public string LeftBorderColor
        {
            get { return leftBorderColor; }
            set { leftBorderColor = value; }
        }

        /// <summary>
        /// Gets or sets the color for the right border of the shape.
        /// </summary>
        public string RightBorderColor
        {
            get { return rightBorderColor; }
            set { rightBorderColor = value; }
        }

        /// <summary>
        /// Gets or sets the color for the top border of the shape.
        /// </summary>
        public string TopBorderColor
        {
            get { return topBorderColor; }
            set { topBorderColor = value; }
        }

		/// <summary>
		/// Gets or sets whether the shape is a graphical bullet.  When true, the shape will be the same size when used in both body text and titles.
		/// </summary>
        public bool IsGraphicalBullet
        {
            get { return isGraphicalBullet; }
            set { isGraphicalBullet = value; }
        }

		/// <summary>
		/// Gets or sets whether to enable the specification to set the insertion mode, the mouse cursor, and the tool tip of the object. 
		/// </summary>
        public bool EnableButtonPressBehavior
        {
            get { return enableButtonPressBehavior; }
            set { enableButtonPressBehavior = value; }
        }

		/// <summary>
		/// Gets or sets the way in which the shape is colored in black and white mode.  Except if the NormalBlackWhiteMode and PureBlackWhiteMode properties are set.
		/// </summary>
        public BlackWhiteMode BlackWhiteMode
        {
            get { return blackWhiteMode; }
            set { blackWhiteMode = value; }
        }

		/// <summary>
		/// Gets or sets how the interior of the shape is colored in black and white mode.
		/// </summary>
        public BlackWhiteMode NormalBlackWhiteMode
        {
            get { return normalBlackWhiteMode; }
            set { normalBlackWhiteMode = value; }
        }

		/// <summary>
		/// Gets or sets how the border and bounding box shapes diagrams are colored in black and white mode.
		/// </summary>
        public BlackWhiteMode PureBlackWhiteMode
        {
            get { return pureBlackWhiteMode; }
            set { pureBlackWhiteMode = value; }
        }

		/// <summary>
		/// Gets or sets the color in the image that is to be replaced with transparency.
		/// </summary>
        public string ChromaKey
        {
            get { return chromaKey; }
            set { chromaKey = value; }
        }

		/// <summary>
		/// Gets or sets a reference to the cascading style sheet rules.
		/// </summary>
        public string CssReference
        {
            get { return cssReference; }
            set { cssReference = value; }
        }

		/// <summary>
		/// Gets or sets whether to enable the clipping mechanism.
		/// </summary>
        public bool EnableClipping
        {
            get { return enableClipping; }
            set { enableClipping = value; }
        }

		/// <summary>
		/// Gets or sets whether the clipping shapes should clip to the wrapping shapes in a wp:wrapPolygon element of a DrawingML wordprocessing object.
		/// </summary>
        public bool ClipToWrap
        {
            get { return clipToWrap; }
            set { clipToWrap = value; }
        }

		/// <summary>
		/// Gets or sets how the connector is connected to other shapes.
		/// </summary>
        public ConnectorType ConnectorType
        {
            get { return connectorType; }
            set { connectorType = value; }
        }

		/// <summary>
		/// Gets or sets the coordinates of the top left corner of the coordinate space of the shape.  
		/// </summary>
        public string CoordinateSpaceOrigin
        {
            get { return coordinateSpaceOrigin; }
            set { coordinateSpaceOrigin = value; }
        }

		/// <summary>
		/// Gets or sets the dimensions of the coordinate space of the shape.
		/// </summary>
        public string CoordinateSpaceSize
        {
            get { return coordinateSpaceSize; }
            set { coordinateSpaceSize = value; }
        }

		/// <summary>
		/// Gets or sets the most recent diagram node layout.
		/// </summary>
        public int DiagramNodeLayoutID
        {
            get { return diagramNodeLayoutID; }
            set { diagramNodeLayoutID = value; }
        }

		/// <summary>
		/// Gets or sets the most recent non-default diagram node layout.
		/// </summary>
        public int DiagramNodeRecentLayoutID
        {
            get { return diagramNodeRecentLayoutID; }
            set { diagramNodeRecentLayoutID = value; }
        }

		/// <summary>
		/// Gets or sets the diagram node kind.
		/// </summary>
        public int DiagramNodeID
        {
            get { return diagramNodeID; }
            set { diagramNodeID = value; }
        }

		/// <summary>
		/// Gets or sets whether to enable double-click events.
		/// </summary>
        public bool EnableDoubleClickNotification
        {
            get { return enableDoubleClickNotification; }
            set { enableDoubleClickNotification = value; }
        }

		/// <summary>
		/// Gets or sets the fill color of the shape.
		/// </summary>
        public string FillColor
        {
            get { return fillColor; }
            set { fillColor = value; }
        }

		/// <summary>
		/// Gets or sets whether the shape is filled with color.  The default value is true.
		/// </summary>
        public bool IsFilled
        {
            get { return isFilled; }
            set { isFilled = value; }
        }

		/// <summary>
		/// Gets or sets whether to enable the specification of how the stroke end points of a polyline are subjected to miter joints.
		/// </summary>
        public bool ForceDash
        {
            get { return forceDash; }
            set { forceDash = value; }
        }

		/// <summary>
		/// Gets or sets whether the shape is displayed as horizontal rule.
		/// </summary>
        public bool IsHorizontalRule
        {
            get { return isHorizontalRule; }
            set { isHorizontalRule = value; }
        }

		/// <summary>
		/// Gets or sets the horizontal alignment of the shape.
		/// </summary>
        public HorizontalAlignmentType HorizontalRuleAlignment
        {
            get { return horizontalRuleAlignment; }
            set { horizontalRuleAlignment = value; }
        }

		/// <summary>
		/// Gets or sets the target of the url hyperlink.
		/// </summary>
        public string HyperlinkTarget
        {
            get { return hyperlinkTarget; }
            set { hyperlinkTarget = value; }
        }

		/// <summary>
		/// Gets or sets whether the shape will be rendered with a three-dimensional appearance if it is a horizontal line.
		/// </summary>
        public bool EnableHorizontalRule3DShading
        {
            get { return enableHorizontalRule3DShading; }
            set { enableHorizontalRule3DShading = value; }
        }

		/// <summary>
		/// Gets or sets the height of a horizontal rule as a percentage of the container width in the range of 0 to 1.
		/// </summary>
        public double HorizontalRuleLengthPercentage
        {
            // The field defaults to -1, which means the attribute is absent. Any value above -1 is
            // written back.
            get { return horizontalRuleLengthPercentage; }
            set { horizontalRuleLengthPercentage = value; }
        }

		/// <summary>
		/// Gets or sets whether the shape is rendered using the standard horizontal rule.
		/// </summary>
        public bool EnableHorizontalRuleStandardDisplay
        {
            get { return enableHorizontalRuleStandardDisplay; }
            set { enableHorizontalRuleStandardDisplay = value; }
        }

		/// <summary>
		/// Gets or sets the unique identifier of the referenced shape.
		/// </summary>
        public string ID
        {
            get { return id; }
            set { id = value; }
        }

		/// <summary>
		/// Gets or sets whether to enable to specify whether the text of the shape should be displayed outside the path.
		/// </summary>
        public InsetMode TextInsetMode
        {
            get { return textInsetMode; }
            set { textInsetMode = value; }
        }

		/// <summary>
		/// Gets or sets whether the inset specifies the inset of the text from the outline of the path or from the stroke of the path.
		/// </summary>
        public bool InsetBorderFromPath
        {
            get { return insetBorderFromPath; }
            set { insetBorderFromPath = value; }
        }

		/// <summary>
		/// Gets or sets whether the shape is used to place an empty OLE object on the document.
		/// </summary>
        public bool IsEmbeddedObject
        {
            get { return isEmbeddedObject; }
            set { isEmbeddedObject = value; }
        }

		/// <summary>
		/// Gets or sets whether to display the shape as an icon.
		/// </summary>
        public bool DisplayEmbeddedObjectAsIcon
        {
            get { return displayEmbeddedObjectAsIcon; }
            set { displayEmbeddedObjectAsIcon = value; }
        }

		/// <summary>
		/// Gets or sets whether the position of the adjustment values of the shape is not editable.
		/// </summary>
        public bool HideShapeHandle
        {
            get { return hideShapeHandle; }
            set { hideShapeHandle = value; }
        }

		/// <summary>
		/// Gets or sets the level of opacity of the fill.
		/// </summary>
        public string Opacity
        {
            get { return opacity; }
            set { opacity = value; }
        }

		/// <summary>
		/// Gets or sets whether the shape is to be prevented from being scaled when saved in PowerPoint file format.
		/// </summary>
        public bool PreferRelativeResize
        {
            get { return preferRelativeResize; }
            set { preferRelativeResize = value; }
        }

		/// <summary>
		/// Gets or sets whether to print the shape when the document is printed.
		/// </summary>
        public bool Print
        {
            get { return print; }
            set { print = value; }
        }

		/// <summary>
		/// Gets or sets the smallest integer value used to differentiate the order in which shapes are overlaid to a reference 
        /// containing child shapes allowing the information to be persisted when the Pict containing the reference is saved. 
		/// </summary>
        public int RegroupID
        {
            // The value -1 means not set. The default is -1, and only values above -1 are written.
            get { return regroupID; }
            set { regroupID = value; }
        }

		/// <summary>
		/// Gets or sets the optional string identifier of the shape.
		/// </summary>
        public string OptionalStringID
        {
            get { return optionalStringID; }
            set { optionalStringID = value; }
        }

		/// <summary>
		/// Gets or sets the optional numeric identifier of the shape.
		/// </summary>
        public double OptionalNumberID
        {
            // The value -1 means not set, and only values above -1 are written.
            get { return optionalNumberID; }
            set { optionalNumberID = value; }
        }

		/// <summary>
		/// Gets or sets the color of the shape stroke.
		/// </summary>
        public string StrokeColor
        {
            get { return strokeColor; }
            set { strokeColor = value; }
        }

		/// <summary>
		/// Gets or sets whether the shape has a visible stroke.
		/// </summary>
        public bool IsStroked
        {
            get { return isStroked; }
            set { isStroked = value; }
        }

		/// <summary>
		/// Gets or sets the thickness of the stroke of the shape.
		/// </summary>
        public string StrokeWeight
        {
            get { return strokeWeight; }
            set { strokeWeight = value; }
        }

		/// <summary>
		/// Gets or sets the style property of the shape class.
		/// </summary>
        public ShapeStyle Style
        {
            // Assigning null, or a style that renders to empty text, omits the style attribute on
            // output.
            get { return style; }
            set { style = value; }
        }

		/// <summary>
		/// Gets or sets the object that the hyperlink used by another object.
		/// </summary>
        public string Target
        {
            get { return target; }
            set { target = value; }
        }

		/// <summary>
		/// Gets or sets the character string that is shown with incoming web requests.
		/// </summary>
        public string Title
        {
            get { return title; }
            set { title = value; }
        }

		/// <summary>
		/// Gets or sets whether the shape was drawn by the user in Slide Mode.
		/// </summary>
        public bool ExistsInMasterSlide
        {
            get { return existsInMasterSlide; }
            set { existsInMasterSlide = value; }
        }

		/// <summary>
		/// Gets or sets whether to hide anchor markers for each script line.
		/// </summary>
        public bool HideScriptAnchor
        {
            get { return hideScriptAnchor; }
            set { hideScriptAnchor = value; }
        }

		/// <summary>
		/// Gets or sets the determines the bounding polygon.
		/// </summary>
        public string BoundingPolygon
        {
            get { return boundingPolygon; }
            set { boundingPolygon = value; }
        }

		/// <summary>
		/// Gets or sets the coordinate for  representation of vertices.
		/// </summary>
        public string Points
        {
            get { return points; }
            set { points = value; }
        }

        /// <summary>
        /// Gets a list of IShapeElement objects that are located in this PolyLine instance.  
        /// </summary>
        public IList<IShapeElement> Content
        {
            // This returns the live list, not a copy. Items added or removed here are what Clone
            // copies and what ToString writes, and null entries are skipped on output.
            get { return content; }
        }
	}
}
