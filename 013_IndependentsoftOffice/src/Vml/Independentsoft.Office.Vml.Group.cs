/*
 * Models a VML group element. It parses the group's attributes and nested child elements from an
 * XmlReader, holds them as typed fields and a child list, copies itself, and writes itself back
 * out as VML markup text. The internal constructor runs Parse, which reads every attribute while
 * the reader still sits on the group's start tag and converts the text to bools, enums and
 * numbers. It then walks forward through the subtree, building one child object per recognized
 * element. Absent fields keep sentinel defaults (-1, None, or true for fill and stroke), and
 * ToString uses those same sentinels to decide which attributes to leave out. Clone,
 * GetContentElements and the Content property all work on the one child list that Parse fills.
 */
namespace Independentsoft.Office.Vml
{
    using System.Collections.Generic;
    using System.Globalization;
    using System.Xml;

    /// <summary>
    /// The class implements three element interfaces. The explicit IGroupElement.Clone and
    /// IVmlElement.Clone below both return the typed Clone, which lets a group sit inside another
    /// group's child list and be copied through either interface.
    /// </summary>
    public class Group : IVmlElement, IContentElement, IGroupElement
    {
        /// <summary>
        /// Boolean flags default to false. Parse sets one only when its attribute is present and
        /// non-empty, and ToString writes it only when it is true, as "t".
        /// </summary>
        private bool allowInCell;
        private bool allowOverlap;
        /// <summary>
        /// None marks a black-and-white mode as unset, and ToString omits the matching attribute
        /// while the field stays None.
        /// </summary>
        private BlackWhiteMode blackWhiteMode = BlackWhiteMode.None;
        private string alternateText;
        /// <summary>
        /// Each string field stays null when its attribute is absent. Null is the only value
        /// ToString leaves out, so an empty string is still written as an empty attribute.
        /// </summary>
        private string bottomBorderColor;
        private string leftBorderColor;
        private string rightBorderColor;
        private string topBorderColor;
        private string boundingPolygon;
        private BlackWhiteMode normalBlackWhiteMode = BlackWhiteMode.None;
        private BlackWhiteMode pureBlackWhiteMode = BlackWhiteMode.None;
        private string chromaKey;
        private bool clipToWrap;
        private ConnectorType connectorType = ConnectorType.None;
        private string coordinateSpaceOrigin;
        private string coordinateSpaceSize;
        private string cssReference;
        /// <summary>
        /// -1 marks the three diagram IDs as unset. ToString writes an ID only when it is greater
        /// than -1, so 0 is written but any negative value is dropped, whether it was parsed or
        /// assigned.
        /// </summary>
        private int diagramNodeID = -1;
        private int diagramNodeRecentLayoutID = -1;
        private int diagramNodeLayoutID = -1;
        private bool displayEmbeddedObjectAsIcon;
        private bool enableButtonPressBehavior;
        private bool enableClipping;
        private bool enableDoubleClickNotification;
        private bool enableHorizontalRule3DShading;
        private string fillColor;
        private bool forceDash;
        private string gfxData;
        private bool hideScriptAnchor;
        private HorizontalAlignmentType horizontalRuleAlignment = HorizontalAlignmentType.None;
        private bool hideShapeHandle;
        private string hyperlinkTarget;
        /// <summary>
        /// This double uses -1 as its unset marker. ToString writes it only when it is greater than
        /// -1, so 0 gives o:hrpct="0" and -0.5 is dropped.
        /// </summary>
        private double horizontalRuleLengthPercentage = -1;
        private bool enableHorizontalRuleStandardDisplay;
        private string id;
        private bool insetBorderFromPath;
        private InsetMode textInsetMode = InsetMode.None;
        /// <summary>
        /// Holds the child elements in document order. Parse appends to this list, Content hands
        /// out this same list, and ToString, Clone and GetContentElements all walk it.
        /// </summary>
        private IList<IGroupElement> contentElements = new List<IGroupElement>();
        private bool existsInMasterSlide;
        private bool isEmbeddedObject;
        /// <summary>
        /// Fill and stroke default to true, the reverse of the other flags. ToString therefore
        /// writes filled="f" or stroked="f" only when the value is false.
        /// </summary>
        private bool isFilled = true;
        private bool isGraphicalBullet;
        private bool isHorizontalRule;
        private bool isStroked = true;
        private string optionalStringID;
        private string opacity;
        /// <summary>
        /// Stored as a double with -1 meaning unset. A parsed "1025" becomes 1025.0 and is written
        /// back as o:sp="1025" by the invariant-culture ToString.
        /// </summary>
        private double optionalNumberID = -1;
        private bool preferRelativeResize;
        private bool print;
        /// <summary>
        /// -1 means unset, and ToString writes o:regroupid only for values of 0 and above.
        /// </summary>
        private int regroupID = -1;
        private string strokeColor;
        private string strokeWeight;
        /// <summary>
        /// Null unless a style attribute was parsed or Style was assigned. Clone copies it through
        /// ShapeStyle.Clone instead of assigning the reference.
        /// </summary>
        private ShapeStyle shapeStyle;
        private string target;
        private string title;

        /// <summary>
        /// Creates a group with every field at its default and an empty child list. Because fill
        /// and stroke are true and every other field holds its sentinel, ToString on it yields
        /// exactly &lt;v:group&gt;&lt;/v:group&gt;.
        /// </summary>
        public Group()
        {
        }

        /// <summary>
        /// Builds a group from a reader position. Parse expects p.Reader to be on this group's
        /// start element, because it reads the attributes there first and records that element's
        /// depth as the stopping point.
        /// </summary>
        internal Group(PositionInfo p)
        {
            Parse(p);
        }

        /// <summary>
        /// Works in two phases. First it captures every attribute of the current start tag; this
        /// must happen before any Read call, because once the reader moves, GetAttribute refers to
        /// a different node. Then it loops, passing each recognized descendant start element to its
        /// own class constructor along with the same PositionInfo. It stops on the matching end tag
        /// at the starting depth, or at once when the group tag is self-closing.
        /// </summary>
        private void Parse(PositionInfo p)
        {
            // The element name and starting depth together identify this group's closing tag. A
            // nested v:group closes at a greater depth, so its end tag cannot stop this loop.
            string parentName = Constants.Group;
            int parentDepth = p.Reader.Depth;

            // Attributes read with one argument are matched without a namespace. Those read with
            // Constants.Office as the second argument are matched only in that namespace, so an
            // attribute with the same local name but no namespace is not picked up for them.
            AlternateText = p.Reader.GetAttribute(Constants.AlternateText);

            bottomBorderColor = p.Reader.GetAttribute(Constants.BottomBorderColor, Constants.Office);
            leftBorderColor = p.Reader.GetAttribute(Constants.LeftBorderColor, Constants.Office);
            rightBorderColor = p.Reader.GetAttribute(Constants.RightBorderColor, Constants.Office);
            topBorderColor = p.Reader.GetAttribute(Constants.TopBorderColor, Constants.Office);
            chromaKey = p.Reader.GetAttribute(Constants.ChromaKey);
            cssReference = p.Reader.GetAttribute(Constants.CssReference);
            coordinateSpaceOrigin = p.Reader.GetAttribute(Constants.CoordinateSpaceOrigin);
            coordinateSpaceSize = p.Reader.GetAttribute(Constants.CoordinateSpaceSize);
            fillColor = p.Reader.GetAttribute(Constants.FillColor);
            opacity = p.Reader.GetAttribute(Constants.Opacity);
            hyperlinkTarget = p.Reader.GetAttribute(Constants.HyperlinkTarget);
            id = p.Reader.GetAttribute(Constants.Id);
            optionalStringID = p.Reader.GetAttribute(Constants.OptionalStringId, Constants.Office);
            strokeColor = p.Reader.GetAttribute(Constants.StrokeColor);
            strokeWeight = p.Reader.GetAttribute(Constants.StrokeWeight);
            target = p.Reader.GetAttribute(Constants.Target);
            title = p.Reader.GetAttribute(Constants.Title);
            boundingPolygon = p.Reader.GetAttribute(Constants.BoundingPolygon);
            gfxData = p.Reader.GetAttribute(Constants.GfxData, Constants.Office);
            // Non-string attributes are fetched here as raw text and converted below. That way
            // each conversion can skip both absent (null) and empty values with one test.
            string allowInCellString = p.Reader.GetAttribute(Constants.AllowInCell, Constants.Office);
            string allowOverlapString = p.Reader.GetAttribute(Constants.AllowOverlap, Constants.Office);
            string isGraphicalBulletString = p.Reader.GetAttribute(Constants.Bullet, Constants.Office);
            string enableButtonPressBehaviorString = p.Reader.GetAttribute(Constants.Button, Constants.Office);
            string blackWhiteModeString = p.Reader.GetAttribute(Constants.BlackWhiteMode, Constants.Office);
            string normalBlackWhiteModeString = p.Reader.GetAttribute(Constants.NormalBlackWhiteMode, Constants.Office);
            string pureBlackWhiteModeString = p.Reader.GetAttribute(Constants.PureBlackWhiteMode, Constants.Office);
            string clipString = p.Reader.GetAttribute(Constants.Clip, Constants.Office);
            string clipToWrapString = p.Reader.GetAttribute(Constants.ClipToWrap, Constants.Office);
            string connectorTypeString = p.Reader.GetAttribute(Constants.ConnectorType, Constants.Office);
            string diagramNodeLayoutIDString = p.Reader.GetAttribute(Constants.DiagramNodeLayoutID, Constants.Office);
            string diagramNodeRecentLayoutIDString = p.Reader.GetAttribute(Constants.DiagramNodeRecentLayoutID, Constants.Office);
            string diagramNodeIDString = p.Reader.GetAttribute(Constants.DiagramNodeID, Constants.Office);
            string doubleClickNotificationString = p.Reader.GetAttribute(Constants.DoubleClickNotification, Constants.Office);
            string filledString = p.Reader.GetAttribute(Constants.Filled);
            string forceDashString = p.Reader.GetAttribute(Constants.ForceDash, Constants.Office);
            string horizontalRuleString = p.Reader.GetAttribute(Constants.HorizontalRule, Constants.Office);
            string horizontalRuleAlignmentString = p.Reader.GetAttribute(Constants.HorizontalRuleAlign, Constants.Office);
            string horizontalRule3DShadingString = p.Reader.GetAttribute(Constants.HorizontalRule3DShading, Constants.Office);
            string horizontalRuleLengthPercentageString = p.Reader.GetAttribute(Constants.HorizontalRulePercentage, Constants.Office);
            string horizontalRuleStandardDisplayString = p.Reader.GetAttribute(Constants.HorizontalRuleStandardDisplay, Constants.Office);
            string textInsetModeString = p.Reader.GetAttribute(Constants.InsetMode, Constants.Office);
            string insetBorderFromPathString = p.Reader.GetAttribute(Constants.InsetBorderFromPath);
            string embeddedObjectString = p.Reader.GetAttribute(Constants.Embedded, Constants.Office);
            string displayEmbeddedObjectAsIconString = p.Reader.GetAttribute(Constants.DisplayEmbeddedObjectAsIcon, Constants.Office);
            string hideShapeHandleString = p.Reader.GetAttribute(Constants.HideShapeHandle, Constants.Office);
            string preferRelativeResizeString = p.Reader.GetAttribute(Constants.PreferRelativeResize, Constants.Office);
            string printString = p.Reader.GetAttribute(Constants.Print);
            string regroupIDString = p.Reader.GetAttribute(Constants.RegroupID, Constants.Office);
            string optionalNumberIDString = p.Reader.GetAttribute(Constants.OptionalNumberId, Constants.Office);
            string strokeString = p.Reader.GetAttribute(Constants.Stroked);
            string masterSlideString = p.Reader.GetAttribute(Constants.MasterSlideString, Constants.Office);
            string hideScriptAnchorString = p.Reader.GetAttribute(Constants.HideScriptAnchor, Constants.Office);
            string styleString = p.Reader.GetAttribute(Constants.Style);

            // An empty value such as o:allowincell="" is treated like an absent one and leaves the
            // field at its default.
            if (allowInCellString != null && allowInCellString.Length > 0)
            {
                this.allowInCell = Utils.ParseBool(allowInCellString);
            }

            if (allowOverlapString != null && allowOverlapString.Length > 0)
            {
                this.allowOverlap = Utils.ParseBool(allowOverlapString);
            }

            if (isGraphicalBulletString != null && isGraphicalBulletString.Length > 0)
            {
                this.isGraphicalBullet = Utils.ParseBool(isGraphicalBulletString);
            }

            if (enableButtonPressBehaviorString != null && enableButtonPressBehaviorString.Length > 0)
            {
                this.enableButtonPressBehavior = Utils.ParseBool(enableButtonPressBehaviorString);
            }

            // The three black-and-white modes come from three separate attributes and are stored
            // apart. Each one stays None when its attribute is missing.
            if (blackWhiteModeString != null && blackWhiteModeString.Length > 0)
            {
                this.blackWhiteMode = Utils.ParseBlackWhiteMode(blackWhiteModeString);
            }

            if (normalBlackWhiteModeString != null && normalBlackWhiteModeString.Length > 0)
            {
                this.normalBlackWhiteMode = Utils.ParseBlackWhiteMode(normalBlackWhiteModeString);
            }

            if (pureBlackWhiteModeString != null && pureBlackWhiteModeString.Length > 0)
            {
                this.pureBlackWhiteMode = Utils.ParseBlackWhiteMode(pureBlackWhiteModeString);
            }

            if (clipString != null && clipString.Length > 0)
            {
                this.enableClipping = Utils.ParseBool(clipString);
            }

            if (clipToWrapString != null && clipToWrapString.Length > 0)
            {
                this.clipToWrap = Utils.ParseBool(clipToWrapString);
            }

            if (connectorTypeString != null && connectorTypeString.Length > 0)
            {
                this.connectorType = Utils.ParseConnectorType(connectorTypeString);
            }

            // int.Parse gets no culture argument here, so the current culture's number rules
            // apply. It throws FormatException on non-numeric text and OverflowException outside
            // the Int32 range, which aborts parsing of the whole group. "-1" parses but is then
            // treated as unset when writing.
            if (diagramNodeLayoutIDString != null && diagramNodeLayoutIDString.Length > 0)
            {
                this.diagramNodeLayoutID = int.Parse(diagramNodeLayoutIDString);
            }

            if (diagramNodeRecentLayoutIDString != null && diagramNodeRecentLayoutIDString.Length > 0)
            {
                this.diagramNodeRecentLayoutID = int.Parse(diagramNodeRecentLayoutIDString);
            }

            if (diagramNodeIDString != null && diagramNodeIDString.Length > 0)
            {
                this.diagramNodeID = int.Parse(diagramNodeIDString);
            }

            if (doubleClickNotificationString != null && doubleClickNotificationString.Length > 0)
            {
                this.enableDoubleClickNotification = Utils.ParseBool(doubleClickNotificationString);
            }

            // Because filled defaults to true, only a value that ParseBool turns into false
            // changes it. An absent or empty attribute leaves the group filled.
            if (filledString != null && filledString.Length > 0)
            {
                this.isFilled = Utils.ParseBool(filledString);
            }

            if (forceDashString != null && forceDashString.Length > 0)
            {
                this.forceDash = Utils.ParseBool(forceDashString);
            }

            if (horizontalRuleString != null && horizontalRuleString.Length > 0)
            {
                this.isHorizontalRule = Utils.ParseBool(horizontalRuleString);
            }

            if (horizontalRuleAlignmentString != null && horizontalRuleAlignmentString.Length > 0)
            {
                this.horizontalRuleAlignment = Utils.ParseHorizontalAlignmentType(horizontalRuleAlignmentString);
            }

            if (horizontalRule3DShadingString != null && horizontalRule3DShadingString.Length > 0)
            {
                this.enableHorizontalRule3DShading = Utils.ParseBool(horizontalRule3DShadingString);
            }

            // Parsed with the invariant culture, so "50.5" means fifty and a half even where the
            // comma is the decimal separator. Malformed text throws FormatException.
            if (horizontalRuleLengthPercentageString != null && horizontalRuleLengthPercentageString.Length > 0)
            {
                this.horizontalRuleLengthPercentage = double.Parse(horizontalRuleLengthPercentageString, CultureInfo.InvariantCulture);
            }

            if (horizontalRuleStandardDisplayString != null && horizontalRuleStandardDisplayString.Length > 0)
            {
                this.enableHorizontalRuleStandardDisplay = Utils.ParseBool(horizontalRuleStandardDisplayString);
            }

            // The inset mode stays None unless the attribute is present, and None keeps insetmode
            // out of ToString output.
            if (textInsetModeString != null && textInsetModeString.Length > 0)
            {
                this.textInsetMode = Utils.ParseInsetMode(textInsetModeString);
            }

            if (insetBorderFromPathString != null && insetBorderFromPathString.Length > 0)
            {
                this.insetBorderFromPath = Utils.ParseBool(insetBorderFromPathString);
            }

            if (embeddedObjectString != null && embeddedObjectString.Length > 0)
            {
                this.isEmbeddedObject = Utils.ParseBool(embeddedObjectString);
            }

            if (displayEmbeddedObjectAsIconString != null && displayEmbeddedObjectAsIconString.Length > 0)
            {
                this.displayEmbeddedObjectAsIcon = Utils.ParseBool(displayEmbeddedObjectAsIconString);
            }

            if (hideShapeHandleString != null && hideShapeHandleString.Length > 0)
            {
                this.hideShapeHandle = Utils.ParseBool(hideShapeHandleString);
            }

            if (preferRelativeResizeString != null && preferRelativeResizeString.Length > 0)
            {
                this.preferRelativeResize = Utils.ParseBool(preferRelativeResizeString);
            }

            if (printString != null && printString.Length > 0)
            {
                this.print = Utils.ParseBool(printString);
            }

            if (regroupIDString != null && regroupIDString.Length > 0)
            {
                this.regroupID = int.Parse(regroupIDString);
            }

            if (optionalNumberIDString != null && optionalNumberIDString.Length > 0)
            {
                // Uses the invariant culture like the percentage above, so the same text gives the
                // same number on every machine.
                this.optionalNumberID = double.Parse(optionalNumberIDString, CultureInfo.InvariantCulture);
            }

            // Mirrors filled: stroked starts true, so only a value parsed as false turns it off.
            if (strokeString != null && strokeString.Length > 0)
            {
                this.isStroked = Utils.ParseBool(strokeString);
            }

            if (masterSlideString != null && masterSlideString.Length > 0)
            {
                this.existsInMasterSlide = Utils.ParseBool(masterSlideString);
            }

            if (hideScriptAnchorString != null && hideScriptAnchorString.Length > 0)
            {
                this.hideScriptAnchor = Utils.ParseBool(hideScriptAnchorString);
            }

            // The raw style text is passed to ShapeStyle to parse. An empty style attribute leaves
            // shapeStyle null, so ToString omits style.
            if (styleString != null && styleString.Length > 0)
            {
                this.shapeStyle = new ShapeStyle(styleString);
            }

            // On entry the reader is still on the group's start tag at parentDepth, so the first
            // pass only runs the exit test. Each pass inspects the current node, tests for the
            // closing tag, then advances by one Read.
            while (true)
            {
                // Any start element deeper than the group qualifies, not only direct children. A
                // recognized element inside an unrecognized wrapper is therefore still parsed and
                // added to this group's list. Elements in other namespaces, or with names not
                // matched below, are passed over, and the loop reads on into their content.
                if (p.Reader.Depth > parentDepth && p.Reader.IsStartElement())
                {
                    // Dispatch is by namespace first and then by local name, so the same local
                    // name in a different namespace does not match.
                    if (p.Reader.NamespaceURI == Namespaces.Vml)
                    {
                        if (p.Reader.LocalName == Constants.Fill)
                        {
                            // Each child constructor receives the shared PositionInfo and reads
                            // from the same reader. After it returns, the exit test and Read below
                            // continue from wherever that constructor left the reader.
                            Fill fill = new Fill(p);
                            contentElements.Add(fill);
                        }
                        else if (p.Reader.LocalName == Constants.Formulas)
                        {
                            FormulaSet formulaSet = new FormulaSet(p);
                            contentElements.Add(formulaSet);
                        }
                        else if (p.Reader.LocalName == Constants.Handles)
                        {
                            HandleSet handleSet = new HandleSet(p);
                            contentElements.Add(handleSet);
                        }
                        else if (p.Reader.LocalName == Constants.Path)
                        {
                            ShapePath shapePath = new ShapePath(p);
                            contentElements.Add(shapePath);
                        }
                        else if (p.Reader.LocalName == Constants.Stroke)
                        {
                            Stroke stroke = new Stroke(p);
                            contentElements.Add(stroke);
                        }
                        else if (p.Reader.LocalName == Constants.Shadow)
                        {
                            Shadow shadow = new Shadow(p);
                            contentElements.Add(shadow);
                        }
                        else if (p.Reader.LocalName == Constants.TextBox)
                        {
                            TextBox textBox = new TextBox(p);
                            contentElements.Add(textBox);
                        }
                        else if (p.Reader.LocalName == Constants.TextPath)
                        {
                            TextPath textPath = new TextPath(p);
                            contentElements.Add(textPath);
                        }
                        else if (p.Reader.LocalName == Constants.ImageData)
                        {
                            Image image = new Image(p);
                            contentElements.Add(image);
                        }
                        else if (p.Reader.LocalName == Constants.Group)
                        {
                            // A nested group recurses into this same Parse with its own depth and
                            // returns on its own end tag. The outer loop then reads on past it
                            // without treating that tag as its own close.
                            Group shapeGroup = new Group(p);
                            contentElements.Add(shapeGroup);
                        }
                        else if (p.Reader.LocalName == Constants.Shape)
                        {
                            Shape shape = new Shape(p);
                            contentElements.Add(shape);
                        }
                        else if (p.Reader.LocalName == Constants.ShapeType)
                        {
                            ShapeTemplate shapeTemplate = new ShapeTemplate(p);
                            contentElements.Add(shapeTemplate);
                        }
                        else if (p.Reader.LocalName == Constants.Arc)
                        {
                            Arc arc = new Arc(p);
                            contentElements.Add(arc);
                        }
                        else if (p.Reader.LocalName == Constants.Curve)
                        {
                            Curve curve = new Curve(p);
                            contentElements.Add(curve);
                        }
                        else if (p.Reader.LocalName == Constants.ImageFile)
                        {
                            ImageFile imageFile = new ImageFile(p);
                            contentElements.Add(imageFile);
                        }
                        else if (p.Reader.LocalName == Constants.Line)
                        {
                            Line line = new Line(p);
                            contentElements.Add(line);
                        }
                        else if (p.Reader.LocalName == Constants.Oval)
                        {
                            Oval oval = new Oval(p);
                            contentElements.Add(oval);
                        }
                        else if (p.Reader.LocalName == Constants.PolyLine)
                        {
                            PolyLine polyLine = new PolyLine(p);
                            contentElements.Add(polyLine);
                        }
                        else if (p.Reader.LocalName == Constants.Rectangle)
                        {
                            Rectangle rectangle = new Rectangle(p);
                            contentElements.Add(rectangle);
                        }
                        else if (p.Reader.LocalName == Constants.RoundRectangle)
                        {
                            RoundedRectangle roundRectangle = new RoundedRectangle(p);
                            contentElements.Add(roundRectangle);
                        }
                    }
                    else if (p.Reader.NamespaceURI == Namespaces.Office)
                    {
                        // From the Office namespace, only these four names are turned into
                        // objects. Any other element there is skipped.
                        if (p.Reader.LocalName == Constants.Skew)
                        {
                            Skew skew = new Skew(p);
                            contentElements.Add(skew);
                        }
                        else if (p.Reader.LocalName == Constants.Extrusion)
                        {
                            Extrusion extrusion = new Extrusion(p);
                            contentElements.Add(extrusion);
                        }
                        else if (p.Reader.LocalName == Constants.Callout)
                        {
                            Callout callout = new Callout(p);
                            contentElements.Add(callout);
                        }
                        else if (p.Reader.LocalName == Constants.Lock)
                        {
                            Lock lockElement = new Lock(p);
                            contentElements.Add(lockElement);
                        }
                    }
                    else if (p.Reader.NamespaceURI == Namespaces.Excel)
                    {
                        // Only ClientData is taken from this namespace, and other elements in it
                        // are skipped.
                        if (p.Reader.LocalName == Constants.ClientData)
                        {
                            ClientData clientData = new ClientData(p);
                            contentElements.Add(clientData);
                        }
                    }
                    else if (p.Reader.NamespaceURI == Namespaces.Word)
                    {
                        // From the Word namespace, the wrap, the four border sides and the anchor
                        // lock are recognized.
                        if (p.Reader.LocalName == Constants.Wrap)
                        {
                            Wrap wrap = new Wrap(p);
                            contentElements.Add(wrap);
                        }
                        else if (p.Reader.LocalName == Constants.TopBorder)
                        {
                            TopBorder topBorder = new TopBorder(p);
                            contentElements.Add(topBorder);
                        }
                        else if (p.Reader.LocalName == Constants.BottomBorder)
                        {
                            BottomBorder bottomBorder = new BottomBorder(p);
                            contentElements.Add(bottomBorder);
                        }
                        else if (p.Reader.LocalName == Constants.RightBorder)
                        {
                            RightBorder rightBorder = new RightBorder(p);
                            contentElements.Add(rightBorder);
                        }
                        else if (p.Reader.LocalName == Constants.LeftBorder)
                        {
                            LeftBorder leftBorder = new LeftBorder(p);
                            contentElements.Add(leftBorder);
                        }
                        else if (p.Reader.LocalName == Constants.AnchorLock)
                        {
                            // AnchorLock is built with its parameterless constructor, so no
                            // attributes or content are read from that element.
                            AnchorLock anchorLock = new AnchorLock();
                            contentElements.Add(anchorLock);
                        }
                    }
                }

                // The exit test needs the reader back at the starting depth, on a v:group node
                // that is either an end tag or a self-closing tag. For <v:group/> this holds on
                // the first pass, before any Read, so nothing after the group is consumed. For
                // <v:group>...</v:group> it holds on the closing tag, and Parse returns with the
                // reader still on it.
                if (p.Reader.Depth == parentDepth && p.Reader.LocalName == parentName && p.Reader.NamespaceURI == Namespaces.Vml && (p.Reader.NodeType == XmlNodeType.EndElement || p.Reader.IsEmptyElement))
                {
                    break;
                }

                // Advances by one node, and the next pass re-checks depth and name at the new
                // position.
                p.Reader.Read();
            }
        }

        /// <summary>
        /// Returns a new list on each call, so changing the list does not change the group. For
        /// each direct child it adds the child, then whatever that child's own GetContentElements
        /// returns; for a nested Group that is this same method, which gives depth-first order.
        /// With children A (a Group holding B) and C, the result is A, B, C. The group itself is
        /// not included, and an empty group returns an empty list.
        /// </summary>
        public IList<IContentElement> GetContentElements()
        {
            IList<IContentElement> contentElements = new List<IContentElement>();

            foreach (IGroupElement groupElement in this.contentElements)
            {
                contentElements.Add(groupElement);

                foreach (IContentElement contentElement in groupElement.GetContentElements())
                {
                    contentElements.Add(contentElement);
                }
            }

            return contentElements;
        }

        /// <summary>
        /// Builds a new Group with the default constructor and copies every field across. Strings,
        /// numbers and enums are assigned directly. Each child is copied through its own
        /// IGroupElement.Clone and the style through ShapeStyle.Clone, so the new list holds the
        /// results of those calls instead of the original child references.
        /// </summary>
        public Group Clone()
        {
            Group ret = new Group();

            ret.allowInCell = this.allowInCell;
            ret.allowOverlap = this.allowOverlap;

            if (this.alternateText != null)
            {
                ret.alternateText = this.alternateText;
            }

            ret.bottomBorderColor = this.bottomBorderColor;
            ret.leftBorderColor = this.leftBorderColor;
            ret.rightBorderColor = this.rightBorderColor;
            ret.topBorderColor = this.topBorderColor;
            ret.blackWhiteMode = this.blackWhiteMode;
            ret.normalBlackWhiteMode = this.normalBlackWhiteMode;
            ret.pureBlackWhiteMode = this.pureBlackWhiteMode;
            ret.boundingPolygon = this.boundingPolygon;
            ret.gfxData = this.gfxData;
            ret.chromaKey = this.chromaKey;
            ret.clipToWrap = this.clipToWrap;
            ret.connectorType = this.connectorType;

            // Children are cloned in list order, so the copy's ToString writes them in the same
            // sequence as the original.
            foreach (IGroupElement groupElement in this.contentElements)
            {
                ret.contentElements.Add(groupElement.Clone());
            }

            ret.coordinateSpaceOrigin = this.coordinateSpaceOrigin;
            ret.coordinateSpaceSize = this.coordinateSpaceSize;
            ret.cssReference = this.cssReference;
            ret.diagramNodeID = this.diagramNodeID;
            ret.diagramNodeLayoutID = this.diagramNodeLayoutID;
            ret.diagramNodeRecentLayoutID = this.diagramNodeRecentLayoutID;
            ret.displayEmbeddedObjectAsIcon = this.displayEmbeddedObjectAsIcon;
            ret.enableButtonPressBehavior = this.enableButtonPressBehavior;
            ret.enableClipping = this.enableClipping;
            ret.enableDoubleClickNotification = this.enableDoubleClickNotification;
            ret.enableHorizontalRule3DShading = this.enableHorizontalRule3DShading;
            ret.enableHorizontalRuleStandardDisplay = this.enableHorizontalRuleStandardDisplay;
            ret.existsInMasterSlide = this.existsInMasterSlide;
            ret.fillColor = this.fillColor;
            ret.forceDash = this.forceDash;
            ret.hideScriptAnchor = this.hideScriptAnchor;
            ret.hideShapeHandle = this.hideShapeHandle;
            ret.horizontalRuleAlignment = this.horizontalRuleAlignment;
            ret.horizontalRuleLengthPercentage = this.horizontalRuleLengthPercentage;
            ret.hyperlinkTarget = this.hyperlinkTarget;
            ret.id = this.id;
            ret.insetBorderFromPath = this.insetBorderFromPath;
            ret.textInsetMode = this.textInsetMode;
            ret.isEmbeddedObject = this.isEmbeddedObject;
            ret.isFilled = this.isFilled;
            ret.isGraphicalBullet = this.isGraphicalBullet;
            ret.isStroked = this.isStroked;
            ret.isHorizontalRule = this.isHorizontalRule;
            ret.optionalStringID = this.optionalStringID;
            ret.opacity = this.opacity;
            ret.optionalNumberID = this.optionalNumberID;
            ret.preferRelativeResize = this.preferRelativeResize;
            ret.print = this.print;
            ret.regroupID = this.regroupID;
            ret.strokeColor = this.strokeColor;
            ret.strokeWeight = this.strokeWeight;

            if (this.shapeStyle != null)
            {
                // A null style stays null in the copy, because the new group's field already
                // starts null.
                ret.shapeStyle = this.shapeStyle.Clone();
            }

            ret.target = this.target;
            ret.title = this.title;

            return ret;
        }

        /// <summary>
        /// Lets callers holding an IGroupElement get a full Group copy through the typed Clone
        /// above.
        /// </summary>
        IGroupElement IGroupElement.Clone()
        {
            return this.Clone();
        }

        /// <summary>
        /// Same as the IGroupElement version, for callers that hold the group as an IVmlElement.
        /// </summary>
        IVmlElement IVmlElement.Clone()
        {
            return this.Clone();
        }

        /// <summary>
        /// Concatenates the attributes in a fixed order, then each child's own ToString text, into
        /// one string. The output uses the v: and o: prefixes without declaring them, so it is only
        /// namespace-valid XML where an enclosing element binds those prefixes. The opening and
        /// closing tags are always written, even when there are no children.
        /// </summary>
        public override string ToString()
        {
            string vml = "";

            string attributes = "";

            // Every string attribute is written only when it is non-null. An empty string still
            // produces an empty attribute such as alt="". Values pass through
            // SecurityElement.Escape, so an input of a<b becomes a&lt;b inside the quotes.
            if (this.alternateText != null)
            {
                attributes = attributes + " alt=\"" + System.Security.SecurityElement.Escape(this.alternateText) + "\"";
            }

            if (this.bottomBorderColor != null)
            {
                attributes = attributes + " o:borderbottomcolor=\"" + System.Security.SecurityElement.Escape(this.bottomBorderColor) + "\"";
            }

            if (this.leftBorderColor != null)
            {
                attributes = attributes + " o:borderleftcolor=\"" + System.Security.SecurityElement.Escape(this.leftBorderColor) + "\"";
            }

            if (this.rightBorderColor != null)
            {
                attributes = attributes + " o:borderrightcolor=\"" + System.Security.SecurityElement.Escape(this.rightBorderColor) + "\"";
            }

            if (this.topBorderColor != null)
            {
                attributes = attributes + " o:bordertopcolor=\"" + System.Security.SecurityElement.Escape(this.topBorderColor) + "\"";
            }

            if (this.chromaKey != null)
            {
                attributes = attributes + " chromakey=\"" + System.Security.SecurityElement.Escape(this.chromaKey) + "\"";
            }

            if (this.cssReference != null)
            {
                attributes = attributes + " " + Constants.CssReference + "=\"" + System.Security.SecurityElement.Escape(this.cssReference) + "\"";
            }

            if (this.coordinateSpaceOrigin != null)
            {
                attributes = attributes + " coordorigin=\"" + System.Security.SecurityElement.Escape(this.coordinateSpaceOrigin) + "\"";
            }

            if (this.coordinateSpaceSize != null)
            {
                attributes = attributes + " coordsize=\"" + System.Security.SecurityElement.Escape(this.coordinateSpaceSize) + "\"";
            }

            if (this.fillColor != null)
            {
                attributes = attributes + " fillcolor=\"" + System.Security.SecurityElement.Escape(this.fillColor) + "\"";
            }

            if (this.gfxData != null)
            {
                attributes = attributes + " ppt_r=\"" + System.Security.SecurityElement.Escape(this.gfxData) + "\"";
            }

            if (this.hyperlinkTarget != null)
            {
                attributes = attributes + " href=\"" + System.Security.SecurityElement.Escape(this.hyperlinkTarget) + "\"";
            }

            if (this.id != null)
            {
                attributes = attributes + " id=\"" + System.Security.SecurityElement.Escape(this.id) + "\"";
            }

            if (this.opacity != null)
            {
                attributes = attributes + " opacity=\"" + System.Security.SecurityElement.Escape(this.opacity) + "\"";
            }

            if (this.optionalStringID != null)
            {
                attributes = attributes + " o:spid=\"" + System.Security.SecurityElement.Escape(this.optionalStringID) + "\"";
            }

            if (this.strokeColor != null)
            {
                attributes = attributes + " strokecolor=\"" + System.Security.SecurityElement.Escape(this.strokeColor) + "\"";
            }

            if (this.strokeWeight != null)
            {
                attributes = attributes + " strokeweight=\"" + System.Security.SecurityElement.Escape(this.strokeWeight) + "\"";
            }

            // The style text is written exactly as ShapeStyle.ToString returns it, without the
            // Escape call used for the string fields. It is left out when that text is empty, so a
            // style that formats to nothing gives no style attribute.
            if (this.shapeStyle != null && this.shapeStyle.ToString().Length > 0)
            {
                attributes = attributes + " style=\"" + this.shapeStyle.ToString() + "\"";
            }

            if (this.target != null)
            {
                attributes = attributes + " o:target=\"" + System.Security.SecurityElement.Escape(this.target) + "\"";
            }

            if (this.title != null)
            {
                attributes = attributes + " o:title=\"" + System.Security.SecurityElement.Escape(this.title) + "\"";
            }

            if (this.boundingPolygon != null)
            {
                attributes = attributes + " ppt_p=\"" + System.Security.SecurityElement.Escape(this.boundingPolygon) + "\"";
            }

            // From here on, boolean flags become "t" only when true. A flag parsed as false writes
            // nothing, so o:allowincell="f" in the input does not reappear in the output.
            if (this.AllowInCell)
            {
                attributes = attributes + " o:allowincell=\"t\"";
            }

            if (this.AllowOverlap)
            {
                attributes = attributes + " o:allowoverlap=\"t\"";
            }

            if (this.isGraphicalBullet)
            {
                attributes = attributes + " o:" + Constants.Bullet + "=\"t\"";
            }

            if (this.enableButtonPressBehavior)
            {
                attributes = attributes + " o:" + Constants.Button + "=\"t\"";
            }

            // Each enum is written only when it is not None, converted back to text by the
            // Utils.Parse overload that takes the enum value.
            if (this.blackWhiteMode != BlackWhiteMode.None)
            {
                attributes = attributes + " o:bwmode=\"" + Utils.ParseBlackWhiteMode(this.blackWhiteMode) + "\"";
            }

            if (this.normalBlackWhiteMode != BlackWhiteMode.None)
            {
                attributes = attributes + " bwmode=\"" + Utils.ParseBlackWhiteMode(this.normalBlackWhiteMode) + "\"";
            }

            if (this.pureBlackWhiteMode != BlackWhiteMode.None)
            {
                attributes = attributes + " bwpure=\"" + Utils.ParseBlackWhiteMode(this.pureBlackWhiteMode) + "\"";
            }

            if (this.enableClipping)
            {
                attributes = attributes + " clip=\"t\"";
            }

            if (this.clipToWrap)
            {
                attributes = attributes + " o:clip=\"t\"";
            }

            if (this.connectorType != ConnectorType.None)
            {
                attributes = attributes + " o:connecttype=\"" + Utils.ParseConnectorType(this.connectorType) + "\"";
            }

            // IDs at -1 or below are omitted, so a group built with the default constructor emits
            // none of them. Integers are concatenated directly, so a layout ID of 3 becomes
            // o:diagramlayout="3".
            if (this.diagramNodeLayoutID > -1)
            {
                attributes = attributes + " o:diagramlayout=\"" + this.diagramNodeLayoutID + "\"";
            }

            if (this.diagramNodeRecentLayoutID > -1)
            {
                attributes = attributes + " o:" + Constants.DiagramNodeRecentLayoutID + "=\"" + this.diagramNodeRecentLayoutID + "\"";
            }

            if (this.diagramNodeID > -1)
            {
                attributes = attributes + " o:dgmnodekind=\"" + this.diagramNodeID + "\"";
            }

            if (this.enableDoubleClickNotification)
            {
                attributes = attributes + " o:" + Constants.DoubleClickNotification + "=\"t\"";
            }

            // Written only when false, the reverse of the flags around it, because true is the
            // default on both read and write.
            if (!this.isFilled)
            {
                attributes = attributes + " filled=\"f\"";
            }

            if (this.forceDash)
            {
                attributes = attributes + " o:forcediagram=\"t\"";
            }

            if (this.isHorizontalRule)
            {
                attributes = attributes + " o:hr=\"t\"";
            }

            if (this.horizontalRuleAlignment != HorizontalAlignmentType.None)
            {
                attributes = attributes + " o:hralign=\"" + Utils.ParseHorizontalAlignmentType(this.horizontalRuleAlignment) + "\"";
            }

            if (this.enableHorizontalRule3DShading)
            {
                attributes = attributes + " o:" + Constants.HorizontalRule3DShading + "=\"t\"";
            }

            if (this.horizontalRuleLengthPercentage > -1)
            {
                // The invariant culture keeps the decimal point, so 33.5 is written as
                // o:hrpct="33.5" in any locale.
                attributes = attributes + " o:hrpct=\"" + this.horizontalRuleLengthPercentage.ToString(CultureInfo.InvariantCulture) + "\"";
            }

            if (this.enableHorizontalRuleStandardDisplay)
            {
                attributes = attributes + " o:hrstd=\"t\"";
            }

            if (this.textInsetMode != InsetMode.None)
            {
                attributes = attributes + " insetmode=\"" + Utils.ParseInsetMode(this.textInsetMode) + "\"";
            }

            if (this.insetBorderFromPath)
            {
                attributes = attributes + " o:insetpen=\"t\"";
            }

            if (this.isEmbeddedObject)
            {
                attributes = attributes + " o:ole=\"t\"";
            }

            if (this.displayEmbeddedObjectAsIcon)
            {
                attributes = attributes + " o:oleicon=\"t\"";
            }

            if (this.hideShapeHandle)
            {
                attributes = attributes + " o:" + Constants.HideShapeHandle + "=\"t\"";
            }

            if (this.preferRelativeResize)
            {
                attributes = attributes + " o:preferrelative=\"t\"";
            }

            if (this.print)
            {
                attributes = attributes + " o:print=\"t\"";
            }

            if (this.regroupID > -1)
            {
                attributes = attributes + " o:regroupid=\"" + this.regroupID + "\"";
            }

            // Only values above -1 are written, so the default -1 from the constructor or an
            // absent attribute produces no o:sp.
            if (this.optionalNumberID > -1)
            {
                attributes = attributes + " o:sp=\"" + this.optionalNumberID.ToString(CultureInfo.InvariantCulture) + "\"";
            }

            if (!this.isStroked)
            {
                attributes = attributes + " stroked=\"f\"";
            }

            if (this.existsInMasterSlide)
            {
                attributes = attributes + " masterarea=\"t\"";
            }

            if (this.hideScriptAnchor)
            {
                attributes = attributes + " o:hrasp=\"t\"";
            }

            // The attribute string begins with a space whenever it is not empty, so an all-default
            // group gives <v:group> with no stray space before the bracket.
            vml = "<v:group" + attributes + ">";

            // Children are written in list order. A null entry, such as one added through Content,
            // is skipped here.
            for (int i = 0; i < contentElements.Count; i++)
            {
                if (contentElements[i] != null)
                {
                    vml = vml + contentElements[i].ToString();
                }
            }

            vml = vml + "</v:group>";

            return vml;
        }

        /// <summary>
        /// The accessors below store values without validation. Assigning a sentinel (null for
        /// strings, -1 for IDs and numbers, None for enums, false for most flags) is how a caller
        /// removes an attribute from ToString output.
        /// </summary>
        public bool AllowInCell
        {
            get
            {
                return this.allowInCell;
            }

            set
            {
                this.allowInCell = value;
            }
        }

        public bool AllowOverlap
        {
            get
            {
                return this.allowOverlap;
            }

            set
            {
                this.allowOverlap = value;
            }
        }

        public string AlternateText
        {
            get
            {
                return this.alternateText;
            }

            set
            {
                this.alternateText = value;
            }
        }

        public string BottomBorderColor
        {
            get
            {
                return this.bottomBorderColor;
            }

            set
            {
                this.bottomBorderColor = value;
            }
        }

        public string LeftBorderColor
        {
            get
            {
                return this.leftBorderColor;
            }

            set
            {
                this.leftBorderColor = value;
            }
        }

        public string RightBorderColor
        {
            get
            {
                return this.rightBorderColor;
            }

            set
            {
                this.rightBorderColor = value;
            }
        }

        public string TopBorderColor
        {
            get
            {
                return this.topBorderColor;
            }

            set
            {
                this.topBorderColor = value;
            }
        }

        public bool IsGraphicalBullet
        {
            get
            {
                return this.isGraphicalBullet;
            }

            set
            {
                this.isGraphicalBullet = value;
            }
        }

        public bool EnableButtonPressBehavior
        {
            get
            {
                return this.enableButtonPressBehavior;
            }

            set
            {
                this.enableButtonPressBehavior = value;
            }
        }

        /// <summary>
        /// Setting BlackWhiteMode.None removes o:bwmode from the written markup.
        /// </summary>
        public BlackWhiteMode BlackWhiteMode
        {
            get
            {
                return this.blackWhiteMode;
            }

            set
            {
                this.blackWhiteMode = value;
            }
        }

        public BlackWhiteMode NormalBlackWhiteMode
        {
            get
            {
                return this.normalBlackWhiteMode;
            }

            set
            {
                this.normalBlackWhiteMode = value;
            }
        }

        public BlackWhiteMode PureBlackWhiteMode
        {
            get
            {
                return this.pureBlackWhiteMode;
            }

            set
            {
                this.pureBlackWhiteMode = value;
            }
        }

        public string ChromaKey
        {
            get
            {
                return this.chromaKey;
            }

            set
            {
                this.chromaKey = value;
            }
        }

        public string CssReference
        {
            get
            {
                return this.cssReference;
            }

            set
            {
                this.cssReference = value;
            }
        }

        public bool EnableClipping
        {
            get
            {
                return this.enableClipping;
            }

            set
            {
                this.enableClipping = value;
            }
        }

        public bool ClipToWrap
        {
            get
            {
                return this.clipToWrap;
            }

            set
            {
                this.clipToWrap = value;
            }
        }

        /// <summary>
        /// Setting ConnectorType.None removes o:connecttype from the output.
        /// </summary>
        public ConnectorType ConnectorType
        {
            get
            {
                return this.connectorType;
            }

            set
            {
                this.connectorType = value;
            }
        }

        public string CoordinateSpaceOrigin
        {
            get
            {
                return this.coordinateSpaceOrigin;
            }

            set
            {
                this.coordinateSpaceOrigin = value;
            }
        }

        public string CoordinateSpaceSize
        {
            get
            {
                return this.coordinateSpaceSize;
            }

            set
            {
                this.coordinateSpaceSize = value;
            }
        }

        /// <summary>
        /// Setting -1, or any negative number, removes o:diagramlayout from ToString output; 0 and
        /// above are written.
        /// </summary>
        public int DiagramNodeLayoutID
        {
            get
            {
                return this.diagramNodeLayoutID;
            }

            set
            {
                this.diagramNodeLayoutID = value;
            }
        }

        public int DiagramNodeRecentLayoutID
        {
            get
            {
                return this.diagramNodeRecentLayoutID;
            }

            set
            {
                this.diagramNodeRecentLayoutID = value;
            }
        }

        public int DiagramNodeID
        {
            get
            {
                return this.diagramNodeID;
            }

            set
            {
                this.diagramNodeID = value;
            }
        }

        public bool EnableDoubleClickNotification
        {
            get
            {
                return this.enableDoubleClickNotification;
            }

            set
            {
                this.enableDoubleClickNotification = value;
            }
        }

        public string FillColor
        {
            get
            {
                return this.fillColor;
            }

            set
            {
                this.fillColor = value;
            }
        }

        /// <summary>
        /// Defaults to true, and setting false is what makes ToString emit filled="f".
        /// </summary>
        public bool IsFilled
        {
            get
            {
                return this.isFilled;
            }

            set
            {
                this.isFilled = value;
            }
        }

        public bool ForceDash
        {
            get
            {
                return this.forceDash;
            }

            set
            {
                this.forceDash = value;
            }
        }

        public bool IsHorizontalRule
        {
            get
            {
                return this.isHorizontalRule;
            }

            set
            {
                this.isHorizontalRule = value;
            }
        }

        /// <summary>
        /// HorizontalAlignmentType.None keeps o:hralign out of the output; any other value is
        /// written as text.
        /// </summary>
        public HorizontalAlignmentType HorizontalRuleAlignment
        {
            get
            {
                return this.horizontalRuleAlignment;
            }

            set
            {
                this.horizontalRuleAlignment = value;
            }
        }

        public string HyperlinkTarget
        {
            get
            {
                return this.hyperlinkTarget;
            }

            set
            {
                this.hyperlinkTarget = value;
            }
        }

        public bool EnableHorizontalRule3DShading
        {
            get
            {
                return this.enableHorizontalRule3DShading;
            }

            set
            {
                this.enableHorizontalRule3DShading = value;
            }
        }

        /// <summary>
        /// -1 is the unset value. A value above -1 is written with the invariant culture.
        /// </summary>
        public double HorizontalRuleLengthPercentage
        {
            get
            {
                return this.horizontalRuleLengthPercentage;
            }

            set
            {
                this.horizontalRuleLengthPercentage = value;
            }
        }

        public bool EnableHorizontalRuleStandardDisplay
        {
            get
            {
                return this.enableHorizontalRuleStandardDisplay;
            }

            set
            {
                this.enableHorizontalRuleStandardDisplay = value;
            }
        }

        public string ID
        {
            get
            {
                return this.id;
            }

            set
            {
                this.id = value;
            }
        }

        /// <summary>
        /// InsetMode.None keeps insetmode out of the output.
        /// </summary>
        public InsetMode TextInsetMode
        {
            get
            {
                return this.textInsetMode;
            }

            set
            {
                this.textInsetMode = value;
            }
        }

        public bool InsetBorderFromPath
        {
            get
            {
                return this.insetBorderFromPath;
            }

            set
            {
                this.insetBorderFromPath = value;
            }
        }

        public bool IsEmbeddedObject
        {
            get
            {
                return this.isEmbeddedObject;
            }

            set
            {
                this.isEmbeddedObject = value;
            }
        }

        public bool DisplayEmbeddedObjectAsIcon
        {
            get
            {
                return this.displayEmbeddedObjectAsIcon;
            }

            set
            {
                this.displayEmbeddedObjectAsIcon = value;
            }
        }

        public bool HideShapeHandle
        {
            get
            {
                return this.hideShapeHandle;
            }

            set
            {
                this.hideShapeHandle = value;
            }
        }

        public string Opacity
        {
            get
            {
                return this.opacity;
            }

            set
            {
                this.opacity = value;
            }
        }

        public bool PreferRelativeResize
        {
            get
            {
                return this.preferRelativeResize;
            }

            set
            {
                this.preferRelativeResize = value;
            }
        }

        public bool Print
        {
            get
            {
                return this.print;
            }

            set
            {
                this.print = value;
            }
        }

        /// <summary>
        /// -1 is the unset value, and only 0 and above are written as o:regroupid.
        /// </summary>
        public int RegroupID
        {
            get
            {
                return this.regroupID;
            }

            set
            {
                this.regroupID = value;
            }
        }

        public string OptionalStringID
        {
            get
            {
                return this.optionalStringID;
            }

            set
            {
                this.optionalStringID = value;
            }
        }

        /// <summary>
        /// -1 is the unset value; ToString writes o:sp only for larger values.
        /// </summary>
        public double OptionalNumberID
        {
            get
            {
                return this.optionalNumberID;
            }

            set
            {
                this.optionalNumberID = value;
            }
        }

        public string StrokeColor
        {
            get
            {
                return this.strokeColor;
            }

            set
            {
                this.strokeColor = value;
            }
        }

        /// <summary>
        /// Defaults to true, and setting false is what makes ToString emit stroked="f".
        /// </summary>
        public bool IsStroked
        {
            get
            {
                return this.isStroked;
            }

            set
            {
                this.isStroked = value;
            }
        }

        public string StrokeWeight
        {
            get
            {
                return this.strokeWeight;
            }

            set
            {
                this.strokeWeight = value;
            }
        }

        /// <summary>
        /// Setting null, or a style whose text is empty, removes the style attribute from the
        /// output. The getter returns the stored object itself, so later changes to it show up in
        /// the next ToString.
        /// </summary>
        public ShapeStyle Style
        {
            get
            {
                return this.shapeStyle;
            }

            set
            {
                this.shapeStyle = value;
            }
        }

        public string Target
        {
            get
            {
                return this.target;
            }

            set
            {
                this.target = value;
            }
        }

        public string Title
        {
            get
            {
                return this.title;
            }

            set
            {
                this.title = value;
            }
        }

        public bool ExistsInMasterSlide
        {
            get
            {
                return this.existsInMasterSlide;
            }

            set
            {
                this.existsInMasterSlide = value;
            }
        }

        public bool HideScriptAnchor
        {
            get
            {
                return this.hideScriptAnchor;
            }

            set
            {
                this.hideScriptAnchor = value;
            }
        }

        public string BoundingPolygon
        {
            get
            {
                return this.boundingPolygon;
            }

            set
            {
                this.boundingPolygon = value;
            }
        }

        public string GfxData
        {
            get
            {
                return this.gfxData;
            }

            set
            {
                this.gfxData = value;
            }
        }

        /// <summary>
        /// Read-only property that returns the live child list, not a copy. Adding, removing or
        /// reordering items changes what ToString writes and what Clone and GetContentElements
        /// visit. ToString skips null entries, while Clone and GetContentElements call a method on
        /// each entry and throw NullReferenceException on a null one.
        /// </summary>
        public IList<IGroupElement> Content
        {
            get
            {
                return this.contentElements;
            }
        }
    }
}
