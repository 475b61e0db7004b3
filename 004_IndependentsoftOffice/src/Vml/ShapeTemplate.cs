using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;

namespace Independentsoft.Office.Vml
{
    /// <summary>
    /// Represents a shape type that defines the common set of attributes that a set of shapes may inherit. 
    /// </summary>
    public class ShapeTemplate : IVmlElement, IContentElement, IGroupElement
    {
        /// <summary>
        /// Flags default to false and are written only when true; the enum fields default to None
        /// and the numeric IDs to -1, and in both cases the default is also what ToString treats as
        /// not set.
        /// </summary>
        private bool allowInCell;
        private bool allowOverlap;
        private string alternateText;
        private string bottomBorderColor;
        private string leftBorderColor;
        private string rightBorderColor;
        private string topBorderColor;
        private BlackWhiteMode blackWhiteMode = BlackWhiteMode.None;
        private BlackWhiteMode normalBlackWhiteMode = BlackWhiteMode.None;
        private BlackWhiteMode pureBlackWhiteMode = BlackWhiteMode.None;
        private bool isGraphicalBullet;
        private bool enableButtonPressBehavior;
        private string chromaKey;
        private string cssReference;
        private bool enableClipping;
        private bool clipToWrap;
        private ConnectorType connectorType = ConnectorType.None;
        private string coordinateSpaceOrigin;
        private string coordinateSpaceSize;
        private int diagramNodeLayoutID = -1;
        private int diagramNodeRecentLayoutID = -1;
        private int diagramNodeID = -1;
        private bool enableDoubleClickNotification;
        private string fillColor;
        /// <summary>
        /// Unlike the other flags, filled and stroked default to true, so ToString writes them only
        /// when they are false.
        /// </summary>
        private bool isFilled = true;
        private bool forceDash;
        private bool isHorizontalRule;
        private HorizontalAlignmentType horizontalRuleAlignment = HorizontalAlignmentType.None;
        private string hyperlinkTarget;
        private bool enableHorizontalRule3DShading;
        /// <summary>
        /// -1 marks the percentage as unset; ToString writes it only when it is above -1, so any
        /// value of -1 or lower is dropped from the output.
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
        private string boundingPolygon;
        private string adjustmentParameters;
        private string edgePath;


        /// <summary>
        /// Holds the child elements in document order; ToString writes them back in this order.
        /// </summary>
        private IList<IShapeElement> content = new List<IShapeElement>();
        private Complex complex;

        /// <summary>
        /// Initializes a new instance of the ShapeTemplate class.
        /// </summary>
        public ShapeTemplate()
        {

        }

        internal ShapeTemplate(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Reads a shapetype element starting from its opening tag. All attributes are read before
        /// the loop moves the reader, because the attribute lookups only apply while the reader is
        /// on the start element.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            // Compared together with the VML namespace, so a shapetype element from another
            // namespace does not end the loop.
            string endElement = "shapetype";

            // String attributes are kept exactly as written and stay null when absent, which
            // ToString uses to decide whether to write them back.
            edgePath = reader.XmlReader.GetAttribute("path");
            adjustmentParameters = reader.XmlReader.GetAttribute("adj");
            alternateText = reader.XmlReader.GetAttribute("alt");
            // The border colours, spid and most flags live in the Office namespace and are written
            // back with the o: prefix; the unqualified lookups are attributes with no namespace.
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

            // The flag and number attributes are read as raw text first so that missing or empty
            // values can be told apart from real ones below.
            string attrAllowInCell = reader.XmlReader.GetAttribute("allowincell", "urn:schemas-microsoft-com:office:office");
            string attrAllowOverlap = reader.XmlReader.GetAttribute("allowoverlap", "urn:schemas-microsoft-com:office:office");
            string attrBullet = reader.XmlReader.GetAttribute("bullet", "urn:schemas-microsoft-com:office:office");
            string attrButton = reader.XmlReader.GetAttribute("button", "urn:schemas-microsoft-com:office:office");
            string attrBlackWhiteMode = reader.XmlReader.GetAttribute("bwmode", "urn:schemas-microsoft-com:office:office");
            string attrNormalBlackWhiteMode = reader.XmlReader.GetAttribute("bwnormal", "urn:schemas-microsoft-com:office:office");
            string attrPureBlackWhiteMode = reader.XmlReader.GetAttribute("bwpure", "urn:schemas-microsoft-com:office:office");
            string attrClip = reader.XmlReader.GetAttribute("clip", "urn:schemas-microsoft-com:office:office");
            string attrClipToWrap = reader.XmlReader.GetAttribute("cliptowrap", "urn:schemas-microsoft-com:office:office");
            string attrConnectorType = reader.XmlReader.GetAttribute("connectortype", "urn:schemas-microsoft-com:office:office");
            string attrDiagramNodeLayoutId = reader.XmlReader.GetAttribute("dgmlayout", "urn:schemas-microsoft-com:office:office");
            string attrDiagramNodeRecentLayoutId = reader.XmlReader.GetAttribute("dgmlayoutmru", "urn:schemas-microsoft-com:office:office");
            string attrDiagramNodeId = reader.XmlReader.GetAttribute("dgmnodekind", "urn:schemas-microsoft-com:office:office");
            string attrDoubleClickNotify = reader.XmlReader.GetAttribute("doubleclicknotify", "urn:schemas-microsoft-com:office:office");
            string attrFilled = reader.XmlReader.GetAttribute("filled");
            string attrForceDash = reader.XmlReader.GetAttribute("forcedash", "urn:schemas-microsoft-com:office:office");
            string attrHorizontalRule = reader.XmlReader.GetAttribute("hr", "urn:schemas-microsoft-com:office:office");
            string attrHorizontalRuleAlignment = reader.XmlReader.GetAttribute("hralign", "urn:schemas-microsoft-com:office:office");
            string attrHorizontalRuleNoShade = reader.XmlReader.GetAttribute("hrnoshade", "urn:schemas-microsoft-com:office:office");
            string attrHorizontalRulePercentage = reader.XmlReader.GetAttribute("hrpct", "urn:schemas-microsoft-com:office:office");
            string attrHorizontalRuleStandard = reader.XmlReader.GetAttribute("hrstd", "urn:schemas-microsoft-com:office:office");
            string attrInsetMode = reader.XmlReader.GetAttribute("insetmode", "urn:schemas-microsoft-com:office:office");
            string attrInsetPen = reader.XmlReader.GetAttribute("insetpen", "urn:schemas-microsoft-com:office:office");
            string attrOle = reader.XmlReader.GetAttribute("ole", "urn:schemas-microsoft-com:office:office");
            string attrOleIcon = reader.XmlReader.GetAttribute("oleicon", "urn:schemas-microsoft-com:office:office");
            string attrOned = reader.XmlReader.GetAttribute("oned", "urn:schemas-microsoft-com:office:office");
            string attrPreferRelative = reader.XmlReader.GetAttribute("preferrelative", "urn:schemas-microsoft-com:office:office");
            string attrPrint = reader.XmlReader.GetAttribute("print");
            string attrRegroupId = reader.XmlReader.GetAttribute("regroupid", "urn:schemas-microsoft-com:office:office");
            string attrSpt = reader.XmlReader.GetAttribute("spt", "urn:schemas-microsoft-com:office:office");
            string attrStroked = reader.XmlReader.GetAttribute("stroked");
            string attrUserDrawn = reader.XmlReader.GetAttribute("userdrawn", "urn:schemas-microsoft-com:office:office");
            string attrUserHidden = reader.XmlReader.GetAttribute("userhidden", "urn:schemas-microsoft-com:office:office");
            string attrStyle = reader.XmlReader.GetAttribute("style");

            // An absent or empty attribute leaves the field at its default. For most flags the
            // default is false, but filled and stroked start as true, and the numeric IDs start at
            // -1, meaning not set.
            if (attrAllowInCell != null && attrAllowInCell.Length > 0)
            {
                allowInCell = VmlEnumUtil.ParseTrueFalse(attrAllowInCell);
            }
            if (attrAllowOverlap != null && attrAllowOverlap.Length > 0)
            {
                allowOverlap = VmlEnumUtil.ParseTrueFalse(attrAllowOverlap);
            }

            if (attrBullet != null && attrBullet.Length > 0)
            {
                isGraphicalBullet = VmlEnumUtil.ParseTrueFalse(attrBullet);
            }
            if (attrButton != null && attrButton.Length > 0)
            {
                enableButtonPressBehavior = VmlEnumUtil.ParseTrueFalse(attrButton);
            }
            if (attrBlackWhiteMode != null && attrBlackWhiteMode.Length > 0)
            {
                blackWhiteMode = VmlEnumUtil.ParseBlackWhiteMode(attrBlackWhiteMode);
            }
            if (attrNormalBlackWhiteMode != null && attrNormalBlackWhiteMode.Length > 0)
            {
                normalBlackWhiteMode = VmlEnumUtil.ParseBlackWhiteMode(attrNormalBlackWhiteMode);
            }
            if (attrPureBlackWhiteMode != null && attrPureBlackWhiteMode.Length > 0)
            {
                pureBlackWhiteMode = VmlEnumUtil.ParseBlackWhiteMode(attrPureBlackWhiteMode);
            }
            if (attrClip != null && attrClip.Length > 0)
            {
                enableClipping = VmlEnumUtil.ParseTrueFalse(attrClip);
            }
            if (attrClipToWrap != null && attrClipToWrap.Length > 0)
            {
                clipToWrap = VmlEnumUtil.ParseTrueFalse(attrClipToWrap);
            }
            if (attrConnectorType != null && attrConnectorType.Length > 0)
            {
                connectorType = VmlEnumUtil.ParseConnectorType(attrConnectorType);
            }
            // Diagram, regroup and layout IDs are whole numbers. A value that is not an integer
            // makes int.Parse throw, which aborts parsing of the whole template.
            if (attrDiagramNodeLayoutId != null && attrDiagramNodeLayoutId.Length > 0)
            {
                diagramNodeLayoutID = int.Parse(attrDiagramNodeLayoutId);
            }
            if (attrDiagramNodeRecentLayoutId != null && attrDiagramNodeRecentLayoutId.Length > 0)
            {
                diagramNodeRecentLayoutID = int.Parse(attrDiagramNodeRecentLayoutId);
            }
            if (attrDiagramNodeId != null && attrDiagramNodeId.Length > 0)
            {
                diagramNodeID = int.Parse(attrDiagramNodeId);
            }
            if (attrDoubleClickNotify != null && attrDoubleClickNotify.Length > 0)
            {
                enableDoubleClickNotification = VmlEnumUtil.ParseTrueFalse(attrDoubleClickNotify);
            }
            if (attrFilled != null && attrFilled.Length > 0)
            {
                isFilled = VmlEnumUtil.ParseTrueFalse(attrFilled);
            }
            if (attrForceDash != null && attrForceDash.Length > 0)
            {
                forceDash = VmlEnumUtil.ParseTrueFalse(attrForceDash);
            }
            if (attrHorizontalRule != null && attrHorizontalRule.Length > 0)
            {
                isHorizontalRule = VmlEnumUtil.ParseTrueFalse(attrHorizontalRule);
            }
            if (attrHorizontalRuleAlignment != null && attrHorizontalRuleAlignment.Length > 0)
            {
                horizontalRuleAlignment = VmlEnumUtil.ParseHorizontalAlignmentType(attrHorizontalRuleAlignment);
            }
            if (attrHorizontalRuleNoShade != null && attrHorizontalRuleNoShade.Length > 0)
            {
                enableHorizontalRule3DShading = VmlEnumUtil.ParseTrueFalse(attrHorizontalRuleNoShade);
            }
            // Parsed with the invariant culture so "12.5" reads as twelve and a half whatever the
            // machine's regional settings are; the same culture is used when the value is written
            // out.
            if (attrHorizontalRulePercentage != null && attrHorizontalRulePercentage.Length > 0)
            {
                horizontalRuleLengthPercentage = double.Parse(attrHorizontalRulePercentage, CultureInfo.InvariantCulture);
            }
            if (attrHorizontalRuleStandard != null && attrHorizontalRuleStandard.Length > 0)
            {
                enableHorizontalRuleStandardDisplay = VmlEnumUtil.ParseTrueFalse(attrHorizontalRuleStandard);
            }
            if (attrInsetMode != null && attrInsetMode.Length > 0)
            {
                textInsetMode = VmlEnumUtil.ParseInsetMode(attrInsetMode);
            }
            if (attrInsetPen != null && attrInsetPen.Length > 0)
            {
                insetBorderFromPath = VmlEnumUtil.ParseTrueFalse(attrInsetPen);
            }
            if (attrOle != null && attrOle.Length > 0)
            {
                isEmbeddedObject = VmlEnumUtil.ParseTrueFalse(attrOle);
            }
            if (attrOleIcon != null && attrOleIcon.Length > 0)
            {
                displayEmbeddedObjectAsIcon = VmlEnumUtil.ParseTrueFalse(attrOleIcon);
            }
            if (attrOned != null && attrOned.Length > 0)
            {
                hideShapeHandle = VmlEnumUtil.ParseTrueFalse(attrOned);
            }
            if (attrPreferRelative != null && attrPreferRelative.Length > 0)
            {
                preferRelativeResize = VmlEnumUtil.ParseTrueFalse(attrPreferRelative);
            }
            if (attrPrint != null && attrPrint.Length > 0)
            {
                print = VmlEnumUtil.ParseTrueFalse(attrPrint);
            }
            if (attrRegroupId != null && attrRegroupId.Length > 0)
            {
                regroupID = int.Parse(attrRegroupId);
            }
            // Stored as a double with -1 meaning not set; the same invariant culture is used here
            // and in ToString so the value round-trips.
            if (attrSpt != null && attrSpt.Length > 0)
            {
                optionalNumberID = double.Parse(attrSpt, CultureInfo.InvariantCulture);
            }
            if (attrStroked != null && attrStroked.Length > 0)
            {
                isStroked = VmlEnumUtil.ParseTrueFalse(attrStroked);
            }
            if (attrUserDrawn != null && attrUserDrawn.Length > 0)
            {
                existsInMasterSlide = VmlEnumUtil.ParseTrueFalse(attrUserDrawn);
            }
            if (attrUserHidden != null && attrUserHidden.Length > 0)
            {
                hideScriptAnchor = VmlEnumUtil.ParseTrueFalse(attrUserHidden);
            }
            // The style attribute is parsed into a ShapeStyle object only when it has text, so
            // Style stays null for an absent or empty attribute.
            if (attrStyle != null && attrStyle.Length > 0)
            {
                style = new ShapeStyle(attrStyle);
            }

            // Child elements are read until the closing shapetype tag; each recognised child's
            // constructor is handed the shared reader and consumes that element, so the loop
            // resumes on whatever node follows it. Unrecognised nodes are passed over by the Read
            // at the bottom of the loop.
            while (true)
            {
                // IsStartElement moves the reader to the next content node first, so whitespace
                // and comments between children are skipped before the name and namespace are
                // compared.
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
                    ShapePath path = new ShapePath(reader);
                    content.Add(path);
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
                    Lock l = new Lock(reader);
                    content.Add(l);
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
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "complex" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:office:office")
                {
                    complex = new Complex(reader);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "anchorlock" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:office:word")
                {
                    AnchorLock anchorLock = new AnchorLock();
                    content.Add(anchorLock);
                }


                // The end test covers both forms of the element: a closing tag, or a self-closing
                // shapetype that has no end tag. Without the IsEmptyElement branch a self-closing
                // element would let the loop run on into sibling markup.
                if (reader.XmlReader.LocalName == endElement && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:vml" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                // Advances only after the end test, so the node that matched a child branch above
                // is re-examined on the next pass before it is skipped.
                reader.XmlReader.Read();

            }
        }

        /// <summary>
        /// Gets a list of IContentElement objects that contains all content elements from all levels.
        /// </summary>
        public IList<IContentElement> GetContentElements()
        {
            // A new list is built on every call, so adding to or removing from it does not change
            // the template's content.
            IList<IContentElement> contentElements = new List<IContentElement>();

            foreach (IContentElement element in content)
            {
                contentElements.Add(element);

                foreach (IContentElement indirectElement in element.GetContentElements())
                {
                    contentElements.Add(indirectElement);
                }
            }

            return contentElements;
        }

        /// <summary>
        /// Gets or sets the path that defines the edges of the shape template.
        /// </summary>
        public string EdgePath
        {
            get { return edgePath; }
            set { edgePath = value; }
        }

        /// <summary>
        /// Gets or sets the adjustment parameters that determine the shape of the shape template.
        /// </summary>
        public string AdjustmentParameters
        {
            get { return adjustmentParameters; }
            set { adjustmentParameters = value; }
        }
        /// <summary>
        /// Gets or sets a value that specifies whether this shape is allowed to be over a text area in Microsoft Word.  
        /// </summary>
        public bool AllowInCell
        {
            get { return allowInCell; }
            set { allowInCell = value; }
        }

        /// <summary>
        /// Gets or sets a value that specifies whether this shape is allowed to overlap other shapes.  
        /// </summary>
        public bool AllowOverlap
        {
            get { return allowOverlap; }
            set { allowOverlap = value; }
        }

        /// <summary>
        /// Gets or sets the alternate text description of this shape template displayed when it contains errors.  
        /// </summary>
        public string AlternateText
        {
            get { return alternateText; }
            set { alternateText = value; }
        }

        /// <summary>
        /// Gets or sets a color that is displayed as the bottom border color of the rectangle.  
        /// </summary>
        public string BottomBorderColor
        {
            get { return bottomBorderColor; }
            set { bottomBorderColor = value; }
        }

        /// <summary>
        /// Gets or sets a color that is displayed as the left border color of the rectangle.  
        /// </summary>
        public string LeftBorderColor
        {
            get { return leftBorderColor; }
            set { leftBorderColor = value; }
        }

        /// <summary>
        /// Gets or sets a color that is displayed as the right-border color of the rectangle.  
        /// </summary>
        public string RightBorderColor
        {
            get { return rightBorderColor; }
            set { rightBorderColor = value; }
        }

        /// <summary>
        /// Gets or sets the color that is displayed as the top-border color of the rectangle.  
        /// </summary>
        public string TopBorderColor
        {
            get { return topBorderColor; }
            set { topBorderColor = value; }
        }

        /// <summary>
        /// Gets or sets a value that specifies whether the shape is a graphical bullet.  
        /// </summary>
        public bool IsGraphicalBullet
        {
            get { return isGraphicalBullet; }
            set { isGraphicalBullet = value; }
        }

        /// <summary>
        /// Gets or sets a value that specifies whether this button accepts button-press behavior. 
        /// </summary>
        public bool EnableButtonPressBehavior
        {
            get { return enableButtonPressBehavior; }
            set { enableButtonPressBehavior = value; }
        }

        /// <summary>
        /// Gets or sets a value that specifies how shapes within this shape template will appear when the drawing is printed on a black and white printer or displayed on-screen in black and white mode.
        /// </summary>
        public BlackWhiteMode BlackWhiteMode
        {
            get { return blackWhiteMode; }
            set { blackWhiteMode = value; }
        }

        /// <summary>
        /// Gets or sets a value that specifies how normal shapes appear when the drawing is printed on a black and white printer or displayed on-screen in black and white mode.
        /// </summary>
        public BlackWhiteMode NormalBlackWhiteMode
        {
            get { return normalBlackWhiteMode; }
            set { normalBlackWhiteMode = value; }
        }

        /// <summary>
        /// Gets or sets a value that specifies how instances of this shape appear when the drawing is printed on a black and white printer or displayed in black and white mode in Microsoft Office Excel.  
        /// </summary>
        public BlackWhiteMode PureBlackWhiteMode
        {
            get { return pureBlackWhiteMode; }
            set { pureBlackWhiteMode = value; }
        }

        /// <summary>
        /// Gets or sets the color in the image bitmap where the user is to be restricted to replace with another image. 
        /// </summary>
        public string ChromaKey
        {
            get { return chromaKey; }
            set { chromaKey = value; }
        }

        /// <summary>
        /// Gets or sets the name of the CSS class.  
        /// </summary>
        /// <remarks>The semantics of this parameter are exactly like those of a CSS class parameter.</remarks>
        public string CssReference
        {
            get { return cssReference; }
            set { cssReference = value; }
        }

        /// <summary>
        /// Gets or sets a value that specifies whether this shape can be clipped. 
        /// </summary>
        public bool EnableClipping
        {
            get { return enableClipping; }
            set { enableClipping = value; }
        }

        /// <summary>
        /// Gets or sets a value that specifies whether text for this shape wraps based on a clipped version of the shape. 
        /// </summary>
        public bool ClipToWrap
        {
            get { return clipToWrap; }
            set { clipToWrap = value; }
        }

        /// <summary>
        /// Gets or sets the connector type for the shape.  
        /// </summary>
        public ConnectorType ConnectorType
        {
            get { return connectorType; }
            set { connectorType = value; }
        }

        /// <summary>
        /// Gets or sets the coordinate origin. 
        /// </summary>
        public string CoordinateSpaceOrigin
        {
            get { return coordinateSpaceOrigin; }
            set { coordinateSpaceOrigin = value; }
        }

        /// <summary>
        /// Gets or sets the size (width, height) of the coordinate space. 
        /// </summary>
        public string CoordinateSpaceSize
        {
            get { return coordinateSpaceSize; }
            set { coordinateSpaceSize = value; }
        }

        /// <summary>
        /// Gets or sets a value that specifies the parameters of an organization chart's child shapes. 
        /// </summary>
        public int DiagramNodeLayoutID
        {
            get { return diagramNodeLayoutID; }
            set { diagramNodeLayoutID = value; }
        }

        /// <summary>
        /// Gets or sets a value that specifies the most recently used layout to create an organizational shape. 
        /// </summary>
        public int DiagramNodeRecentLayoutID
        {
            get { return diagramNodeRecentLayoutID; }
            set { diagramNodeRecentLayoutID = value; }
        }

        /// <summary>
        /// Gets or sets a value that specifies the kind of organization chart node the shape represents. 
        /// </summary>
        public int DiagramNodeID
        {
            get { return diagramNodeID; }
            set { diagramNodeID = value; }
        }

        /// <summary>
        /// Gets or sets a value that specifies whether this shape listens for double-click events. 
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
        /// Gets or sets a value that specifies whether the shape interior fills with color.  
        /// </summary>
        public bool IsFilled
        {
            get { return isFilled; }
            set { isFilled = value; }
        }

        /// <summary>
        /// Gets or sets a value that specifies whether this shape is to be dashed itself or if all shapes in the stroke pattern render completely. 
        /// </summary>
        public bool ForceDash
        {
            get { return forceDash; }
            set { forceDash = value; }
        }

        /// <summary>
        /// Gets or sets a value that specifies whether this shape is or should become a horizontal electronic rule. 
        /// </summary>
        public bool IsHorizontalRule
        {
            get { return isHorizontalRule; }
            set { isHorizontalRule = value; }
        }

        /// <summary>
        /// Gets or sets the horizontal alignment when this shape renders as a horizontal electronic rule. 
        /// </summary>
        public HorizontalAlignmentType HorizontalRuleAlignment
        {
            get { return horizontalRuleAlignment; }
            set { horizontalRuleAlignment = value; }
        }

        /// <summary>
        /// Gets or sets the target that this shape uses when "href" attribute (Hyperlink Target) is used. 
        /// </summary>
        public string HyperlinkTarget
        {
            get { return hyperlinkTarget; }
            set { hyperlinkTarget = value; }
        }

        /// <summary>
        /// Gets or sets a value that specifies whether a horizontal electronic rule is to have a 3-D shading or render with the color of the rule and no 3-D shading.  
        /// </summary>
        public bool EnableHorizontalRule3DShading
        {
            get { return enableHorizontalRule3DShading; }
            set { enableHorizontalRule3DShading = value; }
        }

        /// <summary>
        /// Gets or sets the length of a horizontal electronic rule determined as a percentage of the page width. 
        /// </summary>
        public double HorizontalRuleLengthPercentage
        {
            get { return horizontalRuleLengthPercentage; }
            set { horizontalRuleLengthPercentage = value; }
        }


        /// <summary>
        /// Gets or sets a value that specifies whether a horizontal electronic rule is to render with the standard Unicode font or shape representation. 
        /// </summary>
        public bool EnableHorizontalRuleStandardDisplay
        {
            get { return enableHorizontalRuleStandardDisplay; }
            set { enableHorizontalRuleStandardDisplay = value; }
        }

        /// <summary>
        /// Gets or sets the shape identifier of this shape. 
        /// </summary>
        public string ID
        {
            get { return id; }
            set { id = value; }
        }

        /// <summary>
        /// Gets or sets the scaling factor for determining how much additional text is displayed in this shape.  
        /// </summary>
        public InsetMode TextInsetMode
        {
            get { return textInsetMode; }
            set { textInsetMode = value; }
        }

        /// <summary>
        /// Gets or sets a value that specifies whether to take into consideration the thickness of the stroke when determining the placement of text in this shape. 
        /// </summary>
        public bool InsetBorderFromPath
        {
            get { return insetBorderFromPath; }
            set { insetBorderFromPath = value; }
        }

        /// <summary>
        /// Gets or sets a value that specifies whether this shape contains an embedded object.  
        /// </summary>
        public bool IsEmbeddedObject
        {
            get { return isEmbeddedObject; }
            set { isEmbeddedObject = value; }
        }

        /// <summary>
        /// Gets or sets a value that specifies whether the icon version of the embedded object should display as the icon instead of the real object.  
        /// </summary>
        public bool DisplayEmbeddedObjectAsIcon
        {
            get { return displayEmbeddedObjectAsIcon; }
            set { displayEmbeddedObjectAsIcon = value; }
        }

        /// <summary>
        /// Gets or sets a value that specifies whether adjustment controls appear for this shape. 
        /// </summary>
        public bool HideShapeHandle
        {
            get { return hideShapeHandle; }
            set { hideShapeHandle = value; }
        }

        /// <summary>
        /// Gets or sets the degree of transparency of the fill.  
        /// </summary>
        public string Opacity
        {
            get { return opacity; }
            set { opacity = value; }
        }

        /// <summary>
        /// Gets or sets a value that specifies whether a shape may be resized being a regard to the original size of a picture if a picture inserted into the shape does not fit.  
        /// </summary>
        public bool PreferRelativeResize
        {
            get { return preferRelativeResize; }
            set { preferRelativeResize = value; }
        }

        /// <summary>
        /// Gets or sets whether any previously saved printer display settings (white or black) for an object will override the settings for the print driver.  
        /// </summary>
        public bool Print
        {
            get { return print; }
            set { print = value; }
        }

        /// <summary>
        /// Gets or sets the regrouping ordering ID. 
        /// </summary>
        public int RegroupID
        {
            get { return regroupID; }
            set { regroupID = value; }
        }

        /// <summary>
        /// Gets or sets an optional string identifier used for further defining the shape.  
        /// </summary>
        public string OptionalStringID
        {
            get { return optionalStringID; }
            set { optionalStringID = value; }
        }

        /// <summary>
        /// Gets or sets an optional number identifier used for further defining the rectangle. 
        /// </summary>        
        public double OptionalNumberID
        {
            get { return optionalNumberID; }
            set { optionalNumberID = value; }
        }

        /// <summary>
        /// Gets or sets a shape stroke color. 
        /// </summary>
        public string StrokeColor
        {
            get { return strokeColor; }
            set { strokeColor = value; }
        }

        /// <summary>
        /// Gets or sets a value that specifies whether the shape has an outline.   
        /// </summary>
        public bool IsStroked
        {
            get { return isStroked; }
            set { isStroked = value; }
        }

        /// <summary>
        /// Gets or sets a shape stroke weight.   
        /// </summary>
        public string StrokeWeight
        {
            get { return strokeWeight; }
            set { strokeWeight = value; }
        }

        /// <summary>
        /// Gets or sets the shape style. This style applies only to the current shape and can be overridden. 
        /// </summary>
        public ShapeStyle Style
        {
            get { return style; }
            set { style = value; }
        }

        /// <summary>
        /// Gets or sets the location where the hyperlink is launched. 
        /// </summary>
        public string Target
        {
            get { return target; }
            set { target = value; }
        }

        /// <summary>
        /// Gets or sets a label associated for post processing like "header footer." 
        /// </summary>
        public string Title
        {
            get { return title; }
            set { title = value; }
        }

        /// <summary>
        /// Gets or sets a value that specifies whether the shape was created by a user or whether it is part of the original PowerPoint slide design.   
        /// </summary>
        public bool ExistsInMasterSlide
        {
            get { return existsInMasterSlide; }
            set { existsInMasterSlide = value; }
        }

        /// <summary>
        /// Gets or sets a value that specifies whether to hide the anchor symbol for the script on this shape.  
        /// </summary>
        public bool HideScriptAnchor
        {
            get { return hideScriptAnchor; }
            set { hideScriptAnchor = value; }
        }

        /// <summary>
        /// Gets or sets a string that contains the bounding polygon.
        /// </summary>
        public string BoundingPolygon
        {
            get { return boundingPolygon; }
            set { boundingPolygon = value; }
        }

        /// <summary>
        /// Gets or sets a Complex element. This element specifies the ability to integrate variable amounts of content into a single shape using a Shape Type ID. 
        /// </summary>
        public Complex Complex
        {
            get { return complex; }
            set { complex = value; }
        }

        /// <summary>
        /// Creates a new ShapeTemplate object that is a copy of the current instance.
        /// </summary>
        public ShapeTemplate Clone()
        {
            // The parameterless constructor sets the same defaults as the field initialisers;
            // every field is overwritten below, including the flags whose default is true.
            ShapeTemplate clone = new ShapeTemplate();

            clone.allowInCell = allowInCell;
            clone.allowOverlap = allowOverlap;
            clone.alternateText = alternateText;
            clone.blackWhiteMode = blackWhiteMode;
            clone.bottomBorderColor = bottomBorderColor;
            clone.boundingPolygon = boundingPolygon;
            clone.chromaKey = chromaKey;
            clone.clipToWrap = clipToWrap;
            clone.connectorType = connectorType;

            // Each child is cloned into the copy's own new list, so adding or removing children on
            // one template leaves the other unchanged.
            foreach (IShapeElement element in content)
            {
                clone.content.Add(element.Clone());
            }
            clone.coordinateSpaceOrigin = coordinateSpaceOrigin;
            clone.coordinateSpaceSize = coordinateSpaceSize;
            clone.cssReference = cssReference;
            clone.diagramNodeID = diagramNodeID;
            clone.diagramNodeLayoutID = diagramNodeLayoutID;
            clone.diagramNodeRecentLayoutID = diagramNodeRecentLayoutID;
            clone.displayEmbeddedObjectAsIcon = displayEmbeddedObjectAsIcon;
            clone.enableButtonPressBehavior = enableButtonPressBehavior;
            clone.enableClipping = enableClipping;
            clone.enableDoubleClickNotification = enableDoubleClickNotification;
            clone.enableHorizontalRule3DShading = enableHorizontalRule3DShading;
            clone.enableHorizontalRuleStandardDisplay = enableHorizontalRuleStandardDisplay;
            clone.existsInMasterSlide = existsInMasterSlide;
            clone.fillColor = fillColor;
            clone.forceDash = forceDash;
            clone.hideScriptAnchor = hideScriptAnchor;
            clone.hideShapeHandle = hideShapeHandle;
            clone.horizontalRuleAlignment = horizontalRuleAlignment;
            clone.horizontalRuleLengthPercentage = horizontalRuleLengthPercentage;
            clone.hyperlinkTarget = hyperlinkTarget;
            clone.id = id;
            clone.insetBorderFromPath = insetBorderFromPath;
            clone.isEmbeddedObject = isEmbeddedObject;
            clone.isFilled = isFilled;
            clone.isGraphicalBullet = isGraphicalBullet;
            clone.isHorizontalRule = isHorizontalRule;
            clone.isStroked = isStroked;
            clone.leftBorderColor = leftBorderColor;
            clone.normalBlackWhiteMode = normalBlackWhiteMode;
            clone.opacity = opacity;
            clone.optionalNumberID = optionalNumberID;
            clone.optionalStringID = optionalStringID;
            clone.preferRelativeResize = preferRelativeResize;
            clone.print = print;
            clone.pureBlackWhiteMode = pureBlackWhiteMode;
            clone.regroupID = regroupID;
            clone.rightBorderColor = rightBorderColor;
            clone.strokeColor = strokeColor;
            clone.strokeWeight = strokeWeight;

            // A null style stays null on the copy rather than becoming an empty style.
            if (style != null)
            {
                clone.style = style.Clone();
            }

            clone.target = target;
            clone.textInsetMode = textInsetMode;
            clone.title = title;
            clone.topBorderColor = topBorderColor;
            clone.adjustmentParameters = adjustmentParameters;
            clone.edgePath = edgePath;

            // The complex element is cloned separately because it is not kept in content.
            if (complex != null)
            {
                clone.complex = complex.Clone();
            }

            return clone;
        }

        /// <summary>
        /// The interface versions return the same deep copy as the public Clone, so callers holding
        /// an interface get identical results.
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
        /// Gets a list of IShapeElement objects under the current shape template.
        /// </summary>
        public IList<IShapeElement> Content
        {
            get { return content; }
        }

        /// <summary>
        /// Returns a string that represents the object's XML.
        /// </summary>
        public override string ToString()
        {
            string attributes = "";

            // A null string means the attribute is left out; an empty string is still written, as
            // an empty attribute value.
            if (alternateText != null)
            {
                // Values are passed through the escaping helper so quotes and angle brackets in
                // user text cannot break the attribute.
                attributes += " alt=\"" + Util.EncodeEscapeCharacters(alternateText) + "\"";
            }
            if (bottomBorderColor != null)
            {
                attributes += " o:borderbottomcolor=\"" + Util.EncodeEscapeCharacters(bottomBorderColor) + "\"";
            }
            if (leftBorderColor != null)
            {
                attributes += " o:borderleftcolor=\"" + Util.EncodeEscapeCharacters(leftBorderColor) + "\"";
            }
            if (rightBorderColor != null)
            {
                attributes += " o:borderrightcolor=\"" + Util.EncodeEscapeCharacters(rightBorderColor) + "\"";
            }
            if (topBorderColor != null)
            {
                attributes += " o:bordertopcolor=\"" + Util.EncodeEscapeCharacters(topBorderColor) + "\"";
            }
            if (chromaKey != null)
            {
                attributes += " chromakey=\"" + Util.EncodeEscapeCharacters(chromaKey) + "\"";
            }
            if (cssReference != null)
            {
                attributes += " class=\"" + Util.EncodeEscapeCharacters(cssReference) + "\"";
            }
            if (coordinateSpaceOrigin != null)
            {
                attributes += " coordorigin=\"" + Util.EncodeEscapeCharacters(coordinateSpaceOrigin) + "\"";
            }
            if (coordinateSpaceSize != null)
            {
                attributes += " coordsize=\"" + Util.EncodeEscapeCharacters(coordinateSpaceSize) + "\"";
            }
            if (fillColor != null)
            {
                attributes += " fillcolor=\"" + Util.EncodeEscapeCharacters(fillColor) + "\"";
            }
            if (hyperlinkTarget != null)
            {
                attributes += " href=\"" + Util.EncodeEscapeCharacters(hyperlinkTarget) + "\"";
            }
            if (id != null)
            {
                attributes += " id=\"" + Util.EncodeEscapeCharacters(id) + "\"";
            }
            if (opacity != null)
            {
                attributes += " opacity=\"" + Util.EncodeEscapeCharacters(opacity) + "\"";
            }
            if (optionalStringID != null)
            {
                attributes += " o:spid=\"" + Util.EncodeEscapeCharacters(optionalStringID) + "\"";
            }
            if (strokeColor != null)
            {
                attributes += " strokecolor=\"" + Util.EncodeEscapeCharacters(strokeColor) + "\"";
            }
            if (strokeWeight != null)
            {
                attributes += " strokeweight=\"" + Util.EncodeEscapeCharacters(strokeWeight) + "\"";
            }
            // The style is written only if its text form is non-empty, so a ShapeStyle with no
            // properties set produces no style attribute at all. Its text is added without going
            // through the escaping helper.
            if (style != null && style.ToString().Length > 0)
            {
                attributes += " style=\"" + style.ToString() + "\"";
            }
            if (target != null)
            {
                attributes += " target=\"" + Util.EncodeEscapeCharacters(target) + "\"";
            }
            if (title != null)
            {
                attributes += " title=\"" + Util.EncodeEscapeCharacters(title) + "\"";
            }
            if (boundingPolygon != null)
            {
                attributes += " wrapcoords=\"" + Util.EncodeEscapeCharacters(boundingPolygon) + "\"";
            }

            // Flags defaulting to false are written only as "t"; a false value is expressed by
            // leaving the attribute out, which reads back as false.
            if (allowInCell)
            {
                attributes += " o:allowincell=\"t\"";
            }
            if (allowOverlap)
            {
                attributes += " o:allowoverlap=\"t\"";
            }
            if (isGraphicalBullet)
            {
                attributes += " o:bullet=\"t\"";
            }
            if (enableButtonPressBehavior)
            {
                attributes += " o:button=\"t\"";
            }
            // Enum values equal to None are left out; the others are turned into their attribute
            // text by the shared VmlEnumUtil helper that Parse also uses.
            if (blackWhiteMode != BlackWhiteMode.None)
            {
                attributes += " o:bwmode=\"" + VmlEnumUtil.ParseBlackWhiteMode(blackWhiteMode) + "\"";
            }
            if (normalBlackWhiteMode != BlackWhiteMode.None)
            {
                attributes += " o:bwnormal=\"" + VmlEnumUtil.ParseBlackWhiteMode(normalBlackWhiteMode) + "\"";
            }
            if (pureBlackWhiteMode != BlackWhiteMode.None)
            {
                attributes += " o:bwpure=\"" + VmlEnumUtil.ParseBlackWhiteMode(pureBlackWhiteMode) + "\"";
            }
            if (enableClipping)
            {
                attributes += " o:clip=\"t\"";
            }
            if (clipToWrap)
            {
                attributes += " o:cliptowrap=\"t\"";
            }
            if (connectorType != ConnectorType.None)
            {
                attributes += " o:connectortype=\"" + VmlEnumUtil.ParseConnectorType(connectorType) + "\"";
            }
            // IDs are written only when greater than -1, so 0 is written but -1 and any lower
            // value are treated as unset.
            if (diagramNodeLayoutID > -1)
            {
                attributes += " o:dgmlayout=\"" + diagramNodeLayoutID.ToString() + "\"";
            }
            if (diagramNodeRecentLayoutID > -1)
            {
                attributes += " o:dgmlayoutmru=\"" + diagramNodeRecentLayoutID.ToString() + "\"";
            }
            if (diagramNodeID > -1)
            {
                attributes += " o:dgmnodekind=\"" + diagramNodeID.ToString() + "\"";
            }
            if (enableDoubleClickNotification)
            {
                attributes += " o:doubleclicknotify=\"t\"";
            }
            if (forceDash)
            {
                attributes += " o:forcedash=\"t\"";
            }
            if (isHorizontalRule)
            {
                attributes += " o:hr=\"t\"";
            }
            if (horizontalRuleAlignment != HorizontalAlignmentType.None)
            {
                attributes += " o:hralign=\"" + VmlEnumUtil.ParseHorizontalAlignmentType(horizontalRuleAlignment) + "\"";
            }
            if (enableHorizontalRule3DShading)
            {
                attributes += " o:hrnoshade=\"t\"";
            }
            // Written with the invariant culture so 12.5 becomes "12.5" rather than "12,5" on
            // machines that use a comma for decimals.
            if (horizontalRuleLengthPercentage > -1)
            {
                attributes += " o:hrpct=\"" + horizontalRuleLengthPercentage.ToString(CultureInfo.InvariantCulture) + "\"";
            }
            if (enableHorizontalRuleStandardDisplay)
            {
                attributes += " o:hrstd=\"t\"";
            }
            if (textInsetMode != InsetMode.None)
            {
                attributes += " o:insetmode=\"" + VmlEnumUtil.ParseInsetMode(textInsetMode) + "\"";
            }
            if (insetBorderFromPath)
            {
                attributes += " o:insetpen=\"t\"";
            }
            if (isEmbeddedObject)
            {
                attributes += " o:ole=\"t\"";
            }
            if (displayEmbeddedObjectAsIcon)
            {
                attributes += " o:oleicon=\"t\"";
            }
            if (hideShapeHandle)
            {
                attributes += " o:oned=\"t\"";
            }
            if (preferRelativeResize)
            {
                attributes += " o:preferrelative=\"t\"";
            }
            // print is written without a prefix, matching the unqualified lookup in Parse.
            if (print)
            {
                attributes += " print=\"t\"";
            }
            if (regroupID > -1)
            {
                attributes += " o:regroupid=\"" + regroupID.ToString() + "\"";
            }
            // Same rule as the integer IDs: only values above -1 are written, in invariant
            // culture.
            if (optionalNumberID > -1)
            {
                attributes += " o:spt=\"" + optionalNumberID.ToString(CultureInfo.InvariantCulture) + "\"";
            }
            if (existsInMasterSlide)
            {
                attributes += " o:userdrawn=\"t\"";
            }
            if (hideScriptAnchor)
            {
                attributes += " o:userhidden=\"t\"";
            }
            if (adjustmentParameters != null)
            {
                attributes += " adj=\"" + Util.EncodeEscapeCharacters(adjustmentParameters) + "\"";
            }
            if (edgePath != null)
            {
                attributes += " path=\"" + Util.EncodeEscapeCharacters(edgePath) + "\"";
            }

            // filled and stroked default to true, so only the false case is written, as "f";
            // leaving the attribute out means true when the markup is read back.
            if (!isFilled)
            {
                attributes += " filled=\"f\"";
            }
            if (!isStroked)
            {
                attributes += " stroked=\"f\"";
            }

            // The element is always written with a separate closing tag, even when it has no
            // children.
            string xml = "<v:shapetype" + attributes + ">";

            // Null entries in the list are skipped rather than written.
            for (int i = 0; i < content.Count; i++)
            {
                if (content[i] != null)
                {
                    xml += content[i].ToString();
                }
            }
            // Written after all content elements, because it is kept outside the content list.
            if (complex != null)
            {
                xml += complex.ToString();
            }

            xml += "</v:shapetype>";

            return xml;
        }
    }
}
