using System.Collections.Generic;
using System.Globalization;
using System.Xml;

namespace Independentsoft.Office.Vml
{
    /// <summary>
    /// Specifies any VML shape that logically groups a collection of shape elements.
    /// </summary>
    public class Group : IVmlElement, IContentElement, IGroupElement
    {
        /// <summary>
        /// Specifies whether the shape anchored to this shape group should overlap an existing shape's
        /// bounding rectangle.
        /// </summary>
        private bool allowInCell;

        /// <summary>
        /// Specifies whether a shape anchored to this shape group is allowed to overlay an existing
        /// shape's bounding rectangle.
        /// </summary>
        private bool allowOverlap;

        /// <summary>
        /// Specifies alternate text for the shape.
        /// </summary>
        private string alternateText;

        /// <summary>
        /// Specifies the color used for the bottom border.
        /// </summary>
        private string bottomBorderColor;

        /// <summary>
        /// Specifies the color used for the left border.
        /// </summary>
        private string leftBorderColor;

        /// <summary>
        /// Specifies the color used for the right border.
        /// </summary>
        private string rightBorderColor;

        /// <summary>
        /// Specifies the color used for the top border.
        /// </summary>
        private string topBorderColor;

        /// <summary>
        /// Specifies how this shape group should appear in black and white mode.
        /// </summary>
        private BlackWhiteMode blackWhiteMode = BlackWhiteMode.None;

        /// <summary>
        /// Specifies whether this shape can be treated as an approved bullet for a list item paragraph.
        /// </summary>
        private bool isGraphicalBullet;

        /// <summary>
        /// Specifies whether this client control will act like a button, which results in focus rectangle.
        /// </summary>
        private bool enableButtonPressBehavior;

        /// <summary>
        /// Specifies the color which should be blanked out when it is encountered in the pattern of the
        /// shape type.
        /// </summary>
        private string chromaKey;

        /// <summary>
        /// Specifies under which cascading style sheet the VML object should be interpreted.
        /// </summary>
        private string cssReference;

        /// <summary>
        /// Specifies whether the path should be clipped by the printer to the current printer page.
        /// </summary>
        private bool enableClipping;

        /// <summary>
        /// Specifies that text in the shape should wrap around the extents of whatever path that is
        /// specified in the path attribute in the handle element, if any.
        /// </summary>
        private bool clipToWrap;

        /// <summary>
        /// Specifies whether the shapes in the group should appear in color or in black and white when
        /// the 'black and white' check box is selected.
        /// </summary>
        private BlackWhiteMode normalBlackWhiteMode = BlackWhiteMode.None;

        /// <summary>
        /// Specifies whether the shapes in the group should appear in color or in black and white when
        /// the 'black and white' check box is selected.
        /// </summary>
        private BlackWhiteMode pureBlackWhiteMode = BlackWhiteMode.None;

        /// <summary>
        /// Specifies the new incoming internal connector geometry to be used instead of the one already
        /// present.
        /// </summary>
        private ConnectorType connectorType = ConnectorType.None;

        /// <summary>
        /// Specifies the coordinates of this shape's origin, as <x> <y> (in coordinates local to the
        /// coordinate space); used with coordsize to determine the mapping of the coordinate space into
        /// the shape's bounds. The default is "0,0".
        /// </summary>
        private string coordinateSpaceOrigin;

        /// <summary>
        /// Specifies the dimensions of this shape's coordinate space. This is used with coordorigin to
        /// determine the mapping of the coordinate space into the shape's bounds. The default is "0,0".
        /// </summary>
        private string coordinateSpaceSize;

        /// <summary>
        /// Specifies the diagram node layout id.
        /// </summary>
        private int diagramNodeLayoutID = -1;

        /// <summary>
        /// Specifies the diagram recent node layout id.
        /// </summary>
        private int diagramNodeRecentLayoutID = -1;

        /// <summary>
        /// Specifies the diagram node id.
        /// </summary>
        private int diagramNodeID = -1;

        /// <summary>
        /// Specifies whether the Microsoft Office Drawing Object Model (MODDOM) should return an event
        /// when this shape is double-clicked.
        /// </summary>
        private bool enableDoubleClickNotification;

        /// <summary>
        /// Specifies the color of the filled area. The default color is white (#ffffff).
        /// </summary>
        private string fillColor;

        /// <summary>
        /// Specifies whether to display the shape's bordering as a new type of image.
        /// </summary>
        private bool isFilled = true;

        /// <summary>
        /// Specifies that a shape is a print horizontal rule, or line.
        /// </summary>
        private bool forceDash;

        /// <summary>
        /// Specifies that a shape is a print horizontal rule, or line. The shape should be treated as a
        /// nonrectilinear shape with respect to text.
        /// </summary>
        private bool isHorizontalRule;

        /// <summary>
        /// Specifies how a horizontal rule should be aligned.
        /// </summary>
        private HorizontalAlignmentType horizontalRuleAlignment = HorizontalAlignmentType.None;

        /// <summary>
        /// Specifies the URI and parameters to be associated with the shape. This allows the shape to
        /// act as a hyperlink.
        /// </summary>
        private string hyperlinkTarget;

        /// <summary>
        /// Specifies whether a 3D shaded line should be used.
        /// </summary>
        private bool enableHorizontalRule3DShading;

        /// <summary>
        /// Specifies the length of the horizontal rule as a percentage of anchor/overlay.
        /// </summary>
        private double horizontalRuleLengthPercentage = -1;

        /// <summary>
        /// Specifies whether the standard VML rectangle should be used.
        /// </summary>
        private bool enableHorizontalRuleStandardDisplay;

        /// <summary>
        /// Specifies the identification string for this VML object.
        /// </summary>
        private string id;

        /// <summary>
        /// Specifies how the path of a connector should be inset.
        /// </summary>
        private InsetMode textInsetMode = InsetMode.None;

        /// <summary>
        /// Specifies whether the stroke should be inset the full width of 1 point.
        /// </summary>
        private bool insetBorderFromPath;

        /// <summary>
        /// Specifies that this shape may be treated as an embedded object.
        /// </summary>
        private bool isEmbeddedObject;

        /// <summary>
        /// Specifies whether or not the client should ever show the embedded object as an icon.
        /// </summary>
        private bool displayEmbeddedObjectAsIcon;

        /// <summary>
        /// Specifies whether any shape handle should display.
        /// </summary>
        private bool hideShapeHandle;

        /// <summary>
        /// Specifies the opacity of a fillcolor.
        /// </summary>
        private string opacity;

        /// <summary>
        /// Specifies whether the shape is prevented from moving or resizing beyond the ink's position or
        /// size.
        /// </summary>
        private bool preferRelativeResize;

        /// <summary>
        /// Specifies whether to include the object with its parent document during previewing and
        /// printing. This control is ignored for Running Office Documents (ROOs).
        /// </summary>
        private bool print;

        /// <summary>
        /// Specifies the group which this group or shape is part of. This is compared to the original
        /// local ShapeGroup property to check if 2 or more shapes in the same group.
        /// </summary>
        private int regroupID = -1;

        /// <summary>
        /// Specifies a string-based identifier for this group or shape in the rendered document.
        /// </summary>
        private string optionalStringID;

        /// <summary>
        /// Specifies a number-based identifier for this group or shape in the rendered document.
        /// </summary>
        private double optionalNumberID = -1;

        /// <summary>
        /// Specifies the color of the line curve to use. The default color is black (#000000).
        /// </summary>
        private string strokeColor;

        /// <summary>
        /// Specifies whether a line should be drawn using the line properties.
        /// </summary>
        private bool isStroked = true;

        /// <summary>
        /// Specifies the width of the line curve to use. The default is "1pt".
        /// </summary>
        private string strokeWeight;

        /// <summary>
        /// Styles for the shape, CSS style used for position and display.
        /// </summary>
        private ShapeStyle style;

        /// <summary>
        /// Specifies the target window or document reference bound to glow.
        /// </summary>
        private string target;

        /// <summary>
        /// Specifies the title (tool tip) for the shape. (Appears with OLE objects.)
        /// </summary>
        private string title;

        /// <summary>
        /// Specifies whether the shape was originally defined in the master slide.
        /// </summary>
        private bool existsInMasterSlide;

        /// <summary>
        /// Specifies whether the shape's text anchor points should be hidden.
        /// </summary>
        private bool hideScriptAnchor;

        /// <summary>
        /// Specifies the coordinates of the polygon to use for wrapping the shape. Coordinates are
        /// longitude/latitude values, which are scaled to use integer values with a range between 0 and
        /// 21,600,000. The default is "0, 21600, 21600, 21600, 21600, 0, 0, 0".
        /// </summary>
        private string boundingPolygon;

        /// <summary>
        /// Specifies the graphics data for the shape.
        /// </summary>
        private string gfxData;

        /// <summary>
        /// Contain the content of the element.
        /// </summary>
        private IList<IGroupElement> content = new List<IGroupElement>();

        /// <summary>
        /// Initializes a new instance of the Group class.
        /// </summary>
        public Group()
        {
        }

        internal Group(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string elementName = "group";
            // The depth of the group's own start tag is captured before any read, so the loop
            // below can tell this group's children from the group's own closing tag at this same
            // depth.
            int startDepth = reader.XmlReader.Depth;

            // Attributes are read while the reader still sits on the start tag. Once the loop
            // calls Read, GetAttribute would refer to a different node.
            alternateText = reader.XmlReader.GetAttribute("alt");
            // The o: attributes are looked up by the office namespace URI, not by prefix, so a
            // document that binds that URI to another prefix still parses.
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
            gfxData = reader.XmlReader.GetAttribute("gfxdata", "urn:schemas-microsoft-com:office:office");

            // Flags and numbers are first read as raw strings. Each one replaces its field default
            // only when the attribute is present and non-empty.
            string allowInCellValue = reader.XmlReader.GetAttribute("allowincell", "urn:schemas-microsoft-com:office:office");
            string allowOverlapValue = reader.XmlReader.GetAttribute("allowoverlap", "urn:schemas-microsoft-com:office:office");
            string graphicalBulletValue = reader.XmlReader.GetAttribute("bullet", "urn:schemas-microsoft-com:office:office");
            string buttonValue = reader.XmlReader.GetAttribute("button", "urn:schemas-microsoft-com:office:office");
            string blackWhiteModeValue = reader.XmlReader.GetAttribute("bwmode", "urn:schemas-microsoft-com:office:office");
            string normalBlackWhiteModeValue = reader.XmlReader.GetAttribute("bwnormal", "urn:schemas-microsoft-com:office:office");
            string pureBlackWhiteModeValue = reader.XmlReader.GetAttribute("bwpure", "urn:schemas-microsoft-com:office:office");
            string clipValue = reader.XmlReader.GetAttribute("clip", "urn:schemas-microsoft-com:office:office");
            string clipToWrapValue = reader.XmlReader.GetAttribute("cliptowrap", "urn:schemas-microsoft-com:office:office");
            string connectorTypeValue = reader.XmlReader.GetAttribute("connectortype", "urn:schemas-microsoft-com:office:office");
            string diagramNodeLayoutID = reader.XmlReader.GetAttribute("dgmlayout", "urn:schemas-microsoft-com:office:office");
            string diagramNodeRecentLayoutID = reader.XmlReader.GetAttribute("dgmlayoutmru", "urn:schemas-microsoft-com:office:office");
            string diagramNodeID = reader.XmlReader.GetAttribute("dgmnodekind", "urn:schemas-microsoft-com:office:office");
            string doubleClickNotifyValue = reader.XmlReader.GetAttribute("doubleclicknotify", "urn:schemas-microsoft-com:office:office");
            string filledValue = reader.XmlReader.GetAttribute("filled");
            string forceDashValue = reader.XmlReader.GetAttribute("forcedash", "urn:schemas-microsoft-com:office:office");
            string horizontalRuleValue = reader.XmlReader.GetAttribute("hr", "urn:schemas-microsoft-com:office:office");
            string horizontalRuleAlignment = reader.XmlReader.GetAttribute("hralign", "urn:schemas-microsoft-com:office:office");
            string horizontalRuleNoShadeValue = reader.XmlReader.GetAttribute("hrnoshade", "urn:schemas-microsoft-com:office:office");
            string horizontalRuleLengthPercentageValue = reader.XmlReader.GetAttribute("hrpct", "urn:schemas-microsoft-com:office:office");
            string horizontalRuleStandardDisplayValue = reader.XmlReader.GetAttribute("hrstd", "urn:schemas-microsoft-com:office:office");
            string horizontalRuleInsetModeValue = reader.XmlReader.GetAttribute("insetmode", "urn:schemas-microsoft-com:office:office");
            string insetBorderFromPathValue = reader.XmlReader.GetAttribute("insetpen", "urn:schemas-microsoft-com:office:office");
            string embeddedObjectValue = reader.XmlReader.GetAttribute("ole", "urn:schemas-microsoft-com:office:office");
            string displayEmbeddedValue = reader.XmlReader.GetAttribute("oleicon", "urn:schemas-microsoft-com:office:office");
            string hideShapeHandleValue = reader.XmlReader.GetAttribute("oned", "urn:schemas-microsoft-com:office:office");
            string preferRelativeResizeValue = reader.XmlReader.GetAttribute("preferrelative", "urn:schemas-microsoft-com:office:office");
            string printValue = reader.XmlReader.GetAttribute("print");
            string regroupIDValue = reader.XmlReader.GetAttribute("regroupid", "urn:schemas-microsoft-com:office:office");
            string optionalNumberIDValue = reader.XmlReader.GetAttribute("spt", "urn:schemas-microsoft-com:office:office");
            string strokedValue = reader.XmlReader.GetAttribute("stroked");
            string existsInMasterSlideValue = reader.XmlReader.GetAttribute("userdrawn", "urn:schemas-microsoft-com:office:office");
            string hideScriptAnchorValue = reader.XmlReader.GetAttribute("userhidden", "urn:schemas-microsoft-com:office:office");
            string styleValue = reader.XmlReader.GetAttribute("style");

            // A missing or empty attribute leaves the field at its initializer. That is false for
            // most flags and true for filled and stroked, so an absent attribute and one written
            // out in the default form give the same object.
            if (allowInCellValue != null && allowInCellValue.Length > 0)
            {
                allowInCell = VmlEnumUtil.ParseTrueFalse(allowInCellValue);
            }

            if (allowOverlapValue != null && allowOverlapValue.Length > 0)
            {
                allowOverlap = VmlEnumUtil.ParseTrueFalse(allowOverlapValue);
            }

            if (graphicalBulletValue != null && graphicalBulletValue.Length > 0)
            {
                isGraphicalBullet = VmlEnumUtil.ParseTrueFalse(graphicalBulletValue);
            }

            if (buttonValue != null && buttonValue.Length > 0)
            {
                enableButtonPressBehavior = VmlEnumUtil.ParseTrueFalse(buttonValue);
            }
            
            // The black-and-white modes, connector type, alignment and inset mode stay None unless
            // an attribute is present. ToString writes them back only when they differ from None.
            if (blackWhiteModeValue != null && blackWhiteModeValue.Length > 0)
            {
                blackWhiteMode = VmlEnumUtil.ParseBlackWhiteMode(blackWhiteModeValue);
            }

            if (normalBlackWhiteModeValue != null && normalBlackWhiteModeValue.Length > 0)
            {
                normalBlackWhiteMode = VmlEnumUtil.ParseBlackWhiteMode(normalBlackWhiteModeValue);
            }

            if (pureBlackWhiteModeValue != null && pureBlackWhiteModeValue.Length > 0)
            {
                pureBlackWhiteMode = VmlEnumUtil.ParseBlackWhiteMode(pureBlackWhiteModeValue);
            }

            if (clipValue != null && clipValue.Length > 0)
            {
                enableClipping = VmlEnumUtil.ParseTrueFalse(clipValue);
            }

            if (clipToWrapValue != null && clipToWrapValue.Length > 0)
            {
                clipToWrap = VmlEnumUtil.ParseTrueFalse(clipToWrapValue);
            }

            if (connectorTypeValue != null && connectorTypeValue.Length > 0)
            {
                connectorType = VmlEnumUtil.ParseConnectorType(connectorTypeValue);
            }

            // int.Parse throws FormatException for non-numeric text and OverflowException for
            // values outside the Int32 range. Either exception ends the whole parse.
            if (diagramNodeLayoutID != null && diagramNodeLayoutID.Length > 0)
            {
                // The local string shadows the field of the same name, so this.diagramNodeLayoutID
                // is needed to reach the field.
                this.diagramNodeLayoutID = int.Parse(diagramNodeLayoutID);
            }

            if (diagramNodeRecentLayoutID != null && diagramNodeRecentLayoutID.Length > 0)
            {
                this.diagramNodeRecentLayoutID = int.Parse(diagramNodeRecentLayoutID);
            }

            if (diagramNodeID != null && diagramNodeID.Length > 0)
            {
                this.diagramNodeID = int.Parse(diagramNodeID);
            }

            if (doubleClickNotifyValue != null && doubleClickNotifyValue.Length > 0)
            {
                enableDoubleClickNotification = VmlEnumUtil.ParseTrueFalse(doubleClickNotifyValue);
            }

            if (filledValue != null && filledValue.Length > 0)
            {
                isFilled = VmlEnumUtil.ParseTrueFalse(filledValue);
            }

            if (forceDashValue != null && forceDashValue.Length > 0)
            {
                forceDash = VmlEnumUtil.ParseTrueFalse(forceDashValue);
            }

            if (horizontalRuleValue != null && horizontalRuleValue.Length > 0)
            {
                isHorizontalRule = VmlEnumUtil.ParseTrueFalse(horizontalRuleValue);
            }

            if (horizontalRuleAlignment != null && horizontalRuleAlignment.Length > 0)
            {
                this.horizontalRuleAlignment = VmlEnumUtil.ParseHorizontalAlignmentType(horizontalRuleAlignment);
            }

            if (horizontalRuleNoShadeValue != null && horizontalRuleNoShadeValue.Length > 0)
            {
                enableHorizontalRule3DShading = VmlEnumUtil.ParseTrueFalse(horizontalRuleNoShadeValue);
            }

            if (horizontalRuleLengthPercentageValue != null && horizontalRuleLengthPercentageValue.Length > 0)
            {
                // The invariant culture makes "12.5" parse as twelve and a half on every machine.
                // ToString writes it back with the same culture, so the value round-trips.
                horizontalRuleLengthPercentage = double.Parse(horizontalRuleLengthPercentageValue, CultureInfo.InvariantCulture);
            }

            if (horizontalRuleStandardDisplayValue != null && horizontalRuleStandardDisplayValue.Length > 0)
            {
                enableHorizontalRuleStandardDisplay = VmlEnumUtil.ParseTrueFalse(horizontalRuleStandardDisplayValue);
            }

            if (horizontalRuleInsetModeValue != null && horizontalRuleInsetModeValue.Length > 0)
            {
                textInsetMode = VmlEnumUtil.ParseInsetMode(horizontalRuleInsetModeValue);
            }

            if (insetBorderFromPathValue != null && insetBorderFromPathValue.Length > 0)
            {
                insetBorderFromPath = VmlEnumUtil.ParseTrueFalse(insetBorderFromPathValue);
            }

            if (embeddedObjectValue != null && embeddedObjectValue.Length > 0)
            {
                isEmbeddedObject = VmlEnumUtil.ParseTrueFalse(embeddedObjectValue);
            }

            if (displayEmbeddedValue != null && displayEmbeddedValue.Length > 0)
            {
                displayEmbeddedObjectAsIcon = VmlEnumUtil.ParseTrueFalse(displayEmbeddedValue);
            }

            if (hideShapeHandleValue != null && hideShapeHandleValue.Length > 0)
            {
                hideShapeHandle = VmlEnumUtil.ParseTrueFalse(hideShapeHandleValue);
            }

            if (preferRelativeResizeValue != null && preferRelativeResizeValue.Length > 0)
            {
                preferRelativeResize = VmlEnumUtil.ParseTrueFalse(preferRelativeResizeValue);
            }

            if (printValue != null && printValue.Length > 0)
            {
                print = VmlEnumUtil.ParseTrueFalse(printValue);
            }

            // Like the diagram ids, -1 is the "not set" value. A parsed -1 is therefore
            // indistinguishable from an absent attribute and is dropped on output.
            if (regroupIDValue != null && regroupIDValue.Length > 0)
            {
                regroupID = int.Parse(regroupIDValue);
            }

            if (optionalNumberIDValue != null && optionalNumberIDValue.Length > 0)
            {
                // spt is held as a double. It is written only when greater than -1, so o:spt="0"
                // survives a round trip but a negative value does not.
                optionalNumberID = double.Parse(optionalNumberIDValue, CultureInfo.InvariantCulture);
            }

            if (strokedValue != null && strokedValue.Length > 0)
            {
                isStroked = VmlEnumUtil.ParseTrueFalse(strokedValue);
            }

            if (existsInMasterSlideValue != null && existsInMasterSlideValue.Length > 0)
            {
                existsInMasterSlide = VmlEnumUtil.ParseTrueFalse(existsInMasterSlideValue);
            }

            if (hideScriptAnchorValue != null && hideScriptAnchorValue.Length > 0)
            {
                hideScriptAnchor = VmlEnumUtil.ParseTrueFalse(hideScriptAnchorValue);
            }           

            // A style object exists only when the attribute is non-empty. Otherwise style stays
            // null, and Clone and ToString both check for that.
            if (styleValue != null && styleValue.Length > 0)
            {
                style = new ShapeStyle(styleValue);
            }

            // Each pass looks at the current node, dispatches a recognised child element, checks
            // for this group's end, and then advances one node.
            while (true)
            {
                // Only nodes deeper than the group's start tag are treated as content. Whitespace,
                // text and unrecognised elements match no branch and are passed over by the Read
                // below.
                if (reader.XmlReader.Depth > startDepth)
                {
                    // A child is matched on both local name and namespace URI. A "fill" element in
                    // another namespace is therefore ignored, not parsed as a VML fill.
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
                        Image imageData = new Image(reader);
                        content.Add(imageData);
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
                        Lock lockValue = new Lock(reader);
                        content.Add(lockValue);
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
                        // AnchorLock is built without the reader, so it takes nothing from the XML
                        // node. The loop just moves past the element.
                        AnchorLock anchorLock = new AnchorLock();
                        content.Add(anchorLock);
                    }
                    else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "group" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:vml")
                    {
                        Group group = new Group(reader);
                        content.Add(group);
                    }
                    else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "shape" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:vml")
                    {
                        Shape shape = new Shape(reader);
                        content.Add(shape);
                    }
                    else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "shapetype" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:vml")
                    {
                        ShapeTemplate shapeTemplate = new ShapeTemplate(reader);
                        content.Add(shapeTemplate);
                    }
                    else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "arc" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:vml")
                    {
                        Arc arc = new Arc(reader);
                        content.Add(arc);
                    }
                    else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "curve" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:vml")
                    {
                        Curve curve= new Curve(reader);
                        content.Add(curve);
                    }
                    else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "image" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:vml")
                    {
                        ImageFile imageFile = new ImageFile(reader);
                        content.Add(imageFile);
                    }
                    else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "line" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:vml")
                    {
                        Line line = new Line(reader);
                        content.Add(line);
                    }
                    else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "oval" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:vml")
                    {
                        Oval oval = new Oval(reader);
                        content.Add(oval);
                    }
                    else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "polyline" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:vml")
                    {
                        PolyLine polyLine = new PolyLine(reader);
                        content.Add(polyLine);
                    }
                    else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "rect" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:vml")
                    {
                        Rectangle rectangle = new Rectangle(reader);
                        content.Add(rectangle);
                    }
                    else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "roundrect" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:vml")
                    {
                        RoundedRectangle roundedRectangle = new RoundedRectangle(reader);
                        content.Add(roundedRectangle);
                    }
                }

                // Exit happens on the end tag at the starting depth, or immediately when the start
                // tag itself is self-closing. For <v:group/> no children are read and content
                // stays empty.
                if (reader.XmlReader.Depth == startDepth && reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:vml" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                // Advancing after the check means the reader is left on this group's end tag (or
                // empty start tag) when the constructor returns. A caller's own loop then moves
                // past it.
                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Returns the all content elements.
        /// </summary>
        public IList<IContentElement> GetContentElements()
        {
            // The result is a new flat list built on each call, so changing it does not change the
            // group's content.
            IList<IContentElement> elements = new List<IContentElement>();

            // The list is filled in depth-first pre-order: each child comes first, followed by
            // everything beneath it. For example, content [shape, fill], where shape holds a
            // textbox, gives [shape, textbox, fill].
            foreach (IContentElement element in content)
            {
                elements.Add(element);

                foreach (var item in element.GetContentElements())
                {
                    elements.Add(item);
                }
            }

            return elements;
        }

        /// <summary>
        /// Returns a copy of the current instance.
        /// </summary>
        /// <returns>A deep copy of the current instance.</returns>
        public Group Clone()
        {
            // The copy starts from the parameterless constructor, so every field not assigned
            // below keeps its initializer value. That is why each field is copied explicitly.
            Group copy = new Group();
            copy.allowInCell = allowInCell;
            copy.allowOverlap = allowOverlap;
            copy.alternateText = alternateText;
            copy.blackWhiteMode = blackWhiteMode;
            copy.bottomBorderColor = bottomBorderColor;
            copy.boundingPolygon = boundingPolygon;
            copy.gfxData = gfxData;
            copy.chromaKey = chromaKey;
            copy.clipToWrap = clipToWrap;
            copy.connectorType = connectorType;

            // Each child is cloned through IGroupElement.Clone, so the copy's list holds new child
            // objects. Editing a child of the copy leaves the source group untouched.
            foreach (IGroupElement item in content)
            {
                copy.content.Add(item.Clone());
            }

            copy.coordinateSpaceOrigin = coordinateSpaceOrigin;
            copy.coordinateSpaceSize = coordinateSpaceSize;
            copy.cssReference = cssReference;
            copy.diagramNodeID = diagramNodeID;
            copy.diagramNodeLayoutID = diagramNodeLayoutID;
            copy.diagramNodeRecentLayoutID = diagramNodeRecentLayoutID;
            copy.displayEmbeddedObjectAsIcon = displayEmbeddedObjectAsIcon;
            copy.enableButtonPressBehavior = enableButtonPressBehavior;
            copy.enableClipping = enableClipping;
            copy.enableDoubleClickNotification = enableDoubleClickNotification;
            copy.enableHorizontalRule3DShading = enableHorizontalRule3DShading;
            copy.enableHorizontalRuleStandardDisplay = enableHorizontalRuleStandardDisplay;
            copy.existsInMasterSlide = existsInMasterSlide;
            copy.fillColor = fillColor;
            copy.forceDash = forceDash;
            copy.hideScriptAnchor = hideScriptAnchor;
            copy.hideShapeHandle = hideShapeHandle;
            copy.horizontalRuleAlignment = horizontalRuleAlignment;
            copy.horizontalRuleLengthPercentage = horizontalRuleLengthPercentage;
            copy.hyperlinkTarget = hyperlinkTarget;
            copy.id = id;
            copy.insetBorderFromPath = insetBorderFromPath;
            copy.isEmbeddedObject = isEmbeddedObject;
            copy.isFilled = isFilled;
            copy.isGraphicalBullet = isGraphicalBullet;
            copy.isHorizontalRule = isHorizontalRule;
            copy.isStroked = isStroked;
            copy.leftBorderColor = leftBorderColor;
            copy.normalBlackWhiteMode = normalBlackWhiteMode;
            copy.opacity = opacity;
            copy.optionalNumberID = optionalNumberID;
            copy.optionalStringID = optionalStringID;
            copy.preferRelativeResize = preferRelativeResize;
            copy.print = print;
            copy.pureBlackWhiteMode = pureBlackWhiteMode;
            copy.regroupID = regroupID;
            copy.rightBorderColor = rightBorderColor;            
            copy.strokeColor = strokeColor;
            copy.strokeWeight = strokeWeight;

            // A null style stays null in the copy. Otherwise the style is cloned so the two groups
            // do not share one ShapeStyle.
            if (style != null)
            {
                copy.style = style.Clone();
            }

            copy.target = target;
            copy.textInsetMode = textInsetMode;
            copy.title = title;
            copy.topBorderColor = topBorderColor;

            return copy;
        }

        /// <summary>
        /// Both explicit interface clones return the typed public Clone, so callers holding the
        /// group through either interface get the same deep copy.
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
        /// Converts the value of the current instance to its equivalent VML string representation.
        /// </summary>
        /// <returns>A VML string containing the XML representation of the current instance.</returns>
        public override string ToString()
        {
            // Attributes are appended in a fixed order, not in the order they were read. Output is
            // therefore stable for equal objects, but it can differ textually from the source
            // markup.
            string start = "";

            // String attributes are written whenever they are non-null, even if they are empty. So
            // alt="" read from XML is written back as alt="".
            if (alternateText != null)
            {
                // Values pass through EncodeEscapeCharacters because they go between double quotes
                // in hand-built markup.
                start += " alt=\"" + Util.EncodeEscapeCharacters(alternateText) + "\"";
            }

            if (bottomBorderColor != null)
            {
                start += " o:borderbottomcolor=\"" + Util.EncodeEscapeCharacters(bottomBorderColor) + "\"";
            }

            if (leftBorderColor != null)
            {
                start += " o:borderleftcolor=\"" + Util.EncodeEscapeCharacters(leftBorderColor) + "\"";
            }

            if (rightBorderColor != null)
            {
                start += " o:borderrightcolor=\"" + Util.EncodeEscapeCharacters(rightBorderColor) + "\"";
            }

            if (topBorderColor != null)
            {
                start += " o:bordertopcolor=\"" + Util.EncodeEscapeCharacters(topBorderColor) + "\"";
            }

            if (chromaKey != null)
            {
                start += " chromakey=\"" + Util.EncodeEscapeCharacters(chromaKey) + "\"";
            }

            if (cssReference != null)
            {
                start += " class=\"" + Util.EncodeEscapeCharacters(cssReference) + "\"";
            }

            if (coordinateSpaceOrigin != null)
            {
                start += " coordorigin=\"" + Util.EncodeEscapeCharacters(coordinateSpaceOrigin) + "\"";
            }

            if (coordinateSpaceSize != null)
            {
                start += " coordsize=\"" + Util.EncodeEscapeCharacters(coordinateSpaceSize) + "\"";
            }

            if (fillColor != null)
            {
                start += " fillcolor=\"" + Util.EncodeEscapeCharacters(fillColor) + "\"";
            }

            if (gfxData != null)
            {
                start += " o:gfxdata=\"" + Util.EncodeEscapeCharacters(gfxData) + "\"";
            }

            if (hyperlinkTarget != null)
            {
                start += " href=\"" + Util.EncodeEscapeCharacters(hyperlinkTarget) + "\"";
            }

            if (id != null)
            {
                start += " id=\"" + Util.EncodeEscapeCharacters(id) + "\"";
            }

            if (opacity != null)
            {
                start += " opacity=\"" + Util.EncodeEscapeCharacters(opacity) + "\"";
            }

            if (optionalStringID != null)
            {
                start += " o:spid=\"" + Util.EncodeEscapeCharacters(optionalStringID) + "\"";
            }

            if (strokeColor != null)
            {
                start += " strokecolor=\"" + Util.EncodeEscapeCharacters(strokeColor) + "\"";
            }

            if (strokeWeight != null)
            {
                start += " strokeweight=\"" + Util.EncodeEscapeCharacters(strokeWeight) + "\"";
            }

            // An empty style is omitted entirely rather than written as style="".
            // ShapeStyle.ToString runs twice here, once for the test and once for the value.
            if (style != null && style.ToString().Length > 0)
            {
                start += " style=\"" + style.ToString() + "\"";
            }

            if (target != null)
            {
                start += " target=\"" + Util.EncodeEscapeCharacters(target) + "\"";
            }

            if (title != null)
            {
                start += " title=\"" + Util.EncodeEscapeCharacters(title) + "\"";
            }

            if (boundingPolygon != null)
            {
                start += " wrapcoords=\"" + Util.EncodeEscapeCharacters(boundingPolygon) + "\"";
            }

            // Boolean flags whose default is false are written only when true, always as "t". A
            // false value produces no attribute.
            if (allowInCell)
            {
                start += " o:allowincell=\"t\"";
            }

            if (allowOverlap)
            {
                start += " o:allowoverlap=\"t\"";
            }

            if (isGraphicalBullet)
            {
                start += " o:bullet=\"t\"";
            }

            if (enableButtonPressBehavior)
            {
                start += " o:button=\"t\"";
            }

            // Enum values are turned back into attribute text by the VmlEnumUtil overloads that
            // mirror the parsing ones.
            if (blackWhiteMode != BlackWhiteMode.None)
            {
                start += " o:bwmode=\"" + VmlEnumUtil.ParseBlackWhiteMode(blackWhiteMode) + "\"";
            }

            if (normalBlackWhiteMode != BlackWhiteMode.None)
            {
                start += " o:bwnormal=\"" + VmlEnumUtil.ParseBlackWhiteMode(normalBlackWhiteMode) + "\"";
            }

            if (pureBlackWhiteMode != BlackWhiteMode.None)
            {
                start += " o:bwpure=\"" + VmlEnumUtil.ParseBlackWhiteMode(pureBlackWhiteMode) + "\"";
            }

            if (enableClipping)
            {
                start += " o:clip=\"t\"";
            }

            if (clipToWrap)
            {
                start += " o:cliptowrap=\"t\"";
            }

            if (connectorType != ConnectorType.None)
            {
                start += " o:connectortype=\"" + VmlEnumUtil.ParseConnectorType(connectorType) + "\"";
            }

            // Integer ids are emitted only when greater than -1, so 0 is written and the -1 "not
            // set" value is never written.
            if (diagramNodeLayoutID > -1)
            {
                start += " o:dgmlayout=\"" + diagramNodeLayoutID.ToString() + "\"";
            }

            if (diagramNodeRecentLayoutID > -1)
            {
                start += " o:dgmlayoutmru=\"" + diagramNodeRecentLayoutID.ToString() + "\"";
            }

            if (diagramNodeID > -1)
            {
                start += " o:dgmnodekind=\"" + diagramNodeID.ToString() + "\"";
            }

            if (enableDoubleClickNotification)
            {
                start += " o:doubleclicknotify=\"t\"";
            }

            // filled and stroked default to true, so only the non-default "f" is written. A group
            // read with filled="t" gains no attribute on output.
            if (!isFilled)
            {
                start += " filled=\"f\"";
            }

            if (forceDash)
            {
                start += " o:forcedash=\"t\"";
            }

            if (isHorizontalRule)
            {
                start += " o:hr=\"t\"";
            }

            if (horizontalRuleAlignment != HorizontalAlignmentType.None)
            {
                start += " o:hralign=\"" + VmlEnumUtil.ParseHorizontalAlignmentType(horizontalRuleAlignment) + "\"";
            }

            if (enableHorizontalRule3DShading)
            {
                start += " o:hrnoshade=\"t\"";
            }

            // A length of 0 is still written, as o:hrpct="0". Only -1 and below are treated as
            // unset.
            if (horizontalRuleLengthPercentage > -1)
            {
                start += " o:hrpct=\"" + horizontalRuleLengthPercentage.ToString(CultureInfo.InvariantCulture) + "\"";
            }

            if (enableHorizontalRuleStandardDisplay)
            {
                start += " o:hrstd=\"t\"";
            }

            if (textInsetMode != InsetMode.None)
            {
                start += " o:insetmode=\"" + VmlEnumUtil.ParseInsetMode(textInsetMode) + "\"";
            }

            if (insetBorderFromPath)
            {
                start += " o:insetpen=\"t\"";
            }

            if (isEmbeddedObject)
            {
                start += " o:ole=\"t\"";
            }

            if (displayEmbeddedObjectAsIcon)
            {
                start += " o:oleicon=\"t\"";
            }

            if (hideShapeHandle)
            {
                start += " o:oned=\"t\"";
            }

            if (preferRelativeResize)
            {
                start += " o:preferrelative=\"t\"";
            }

            if (print)
            {
                start += " print=\"t\"";
            }

            if (regroupID > -1)
            {
                start += " o:regroupid=\"" + regroupID.ToString() + "\"";
            }

            if (optionalNumberID > -1)
            {
                start += " o:spt=\"" + optionalNumberID.ToString(CultureInfo.InvariantCulture) + "\"";
            }

            if (!isStroked)
            {
                start += " stroked=\"f\"";
            }

            if (existsInMasterSlide)
            {
                start += " o:userdrawn=\"t\"";
            }

            if (hideScriptAnchor)
            {
                start += " o:userhidden=\"t\"";
            }            

            // The element is always written with the v: prefix, and the o: attributes carry the o:
            // prefix. The surrounding document must declare those prefixes.
            string end = "<v:group" + start + ">";

            // Children are serialised in list order, and null entries are skipped, so a null added
            // through Content does not break output.
            for (int i = 0; i < content.Count; i++)
            {
                if (content[i] != null)
                {
                    end += content[i].ToString();
                }
            }

            // The group is always written with an explicit end tag, even when it has no children.
            end += "</v:group>";

            return end;
        }

        /// <summary>
        /// Specifies whether the shape anchored to this shape group should overlap an existing shape's bounding rectangle.
        /// </summary>
        public bool AllowInCell
        {
            get { return allowInCell; }
            set { allowInCell = value; }
        }

        /// <summary>
        /// Specifies whether a shape anchored to this shape group is allowed to overlay an existing shape's bounding rectangle.
        /// </summary>
        public bool AllowOverlap
        {
            get { return allowOverlap; }
            set { allowOverlap = value; }
        }

        /// <summary>
        /// Specifies alternate text for the shape.
        /// </summary>
        public string AlternateText
        {
            get { return alternateText; }
            set { alternateText = value; }
        }

        /// <summary>
        /// Specifies the color used for the bottom border.
        /// </summary>
        public string BottomBorderColor
        {
            get { return bottomBorderColor; }
            set { bottomBorderColor = value; }
        }

        /// <summary>
        /// Specifies the color used for the left border.
        /// </summary>
        public string LeftBorderColor
        {
            get { return leftBorderColor; }
            set { leftBorderColor = value; }
        }

        /// <summary>
        /// Specifies the color used for the right border.
        /// </summary>
        public string RightBorderColor
        {
            get { return rightBorderColor; }
            set { rightBorderColor = value; }
        }

        /// <summary>
        /// Specifies the color used for the top border.
        /// </summary>
        public string TopBorderColor
        {
            get { return topBorderColor; }
            set { topBorderColor = value; }
        }

        /// <summary>
        /// Specifies whether this shape can be treated as an approved bullet for a list item paragraph.
        /// </summary>
        public bool IsGraphicalBullet
        {
            get { return isGraphicalBullet; }
            set { isGraphicalBullet = value; }
        }

        /// <summary>
        /// Specifies whether this client control will act like a button, which results in focus rectangle.
        /// </summary>
        public bool EnableButtonPressBehavior
        {
            get { return enableButtonPressBehavior; }
            set { enableButtonPressBehavior = value; }
        }

        /// <summary>
        /// Specifies how this shape group should appear in black and white mode.
        /// </summary>
        public BlackWhiteMode BlackWhiteMode
        {
            get { return blackWhiteMode; }
            set { blackWhiteMode = value; }
        }

        /// <summary>
        /// Specifies whether the shapes in the group should appear in color or in black and white when the 'black and white' check box is selected.
        /// </summary>
        public BlackWhiteMode NormalBlackWhiteMode
        {
            get { return normalBlackWhiteMode; }
            set { normalBlackWhiteMode = value; }
        }

        /// <summary>
        /// Specifies whether the shapes in the group should appear in color or in black and white when the 'black and white' check box is selected.
        /// </summary>
        public BlackWhiteMode PureBlackWhiteMode
        {
            get { return pureBlackWhiteMode; }
            set { pureBlackWhiteMode = value; }
        }

        /// <summary>
        /// Specifies the color which should be blanked out when it is encountered in the pattern of the shape type.
        /// </summary>
        public string ChromaKey
        {
            get { return chromaKey; }
            set { chromaKey = value; }
        }

        /// <summary>
        /// Specifies under which cascading style sheet the VML object should be interpreted.
        /// </summary>
        public string CssReference
        {
            get { return cssReference; }
            set { cssReference = value; }
        }

        /// <summary>
        /// Specifies whether the path should be clipped by the printer to the current printer page.
        /// </summary>
        public bool EnableClipping
        {
            get { return enableClipping; }
            set { enableClipping = value; }
        }

        /// <summary>
        /// Specifies that text in the shape should wrap around the extents of whatever path that is specified in the path attribute in the handle element, if any.
        /// </summary>
        public bool ClipToWrap
        {
            get { return clipToWrap; }
            set { clipToWrap = value; }
        }

        /// <summary>
        /// Specifies the new incoming internal connector geometry to be used instead of the one already present.
        /// </summary>
        public ConnectorType ConnectorType
        {
            get { return connectorType; }
            set { connectorType = value; }
        }

        /// <summary>
        /// Specifies the coordinates of this shape's origin, as <x> <y> (in coordinates local to the coordinate space); used with coordsize to determine the mapping of the coordinate space into the shape's bounds. The default is "0,0".
        /// </summary>
        public string CoordinateSpaceOrigin
        {
            get { return coordinateSpaceOrigin; }
            set { coordinateSpaceOrigin = value; }
        }

        /// <summary>
        /// Specifies the dimensions of this shape's coordinate space. This is used with coordorigin to determine the mapping of the coordinate space into the shape's bounds. The default is "0,0".
        /// </summary>
        public string CoordinateSpaceSize
        {
            get { return coordinateSpaceSize; }
            set { coordinateSpaceSize = value; }
        }

        /// <summary>
        /// Specifies the diagram node layout id.
        /// </summary>
        public int DiagramNodeLayoutID
        {
            get { return diagramNodeLayoutID; }
            set { diagramNodeLayoutID = value; }
        }

        /// <summary>
        /// Specifies the diagram recent node layout id.
        /// </summary>
        public int DiagramNodeRecentLayoutID
        {
            get { return diagramNodeRecentLayoutID; }
            set { diagramNodeRecentLayoutID = value; }
        }

        /// <summary>
        /// Specifies the diagram node id.
        /// </summary>
        public int DiagramNodeID
        {
            get { return diagramNodeID; }
            set { diagramNodeID = value; }
        }

        /// <summary>
        /// Specifies whether the Microsoft Office Drawing Object Model (MODDOM) should return an event when this shape is double-clicked.
        /// </summary>
        public bool EnableDoubleClickNotification
        {
            get { return enableDoubleClickNotification; }
            set { enableDoubleClickNotification = value; }
        }

        /// <summary>
        /// Specifies the color of the filled area. The default color is white (#ffffff).
        /// </summary>
        public string FillColor
        {
            get { return fillColor; }
            set { fillColor = value; }
        }

        /// <summary>
        /// Specifies whether to display the shape's bordering as a new type of image.
        /// </summary>
        public bool IsFilled
        {
            get { return isFilled; }
            set { isFilled = value; }
        }

        /// <summary>
        /// Specifies that a shape is a print horizontal rule, or line.
        /// </summary>
        public bool ForceDash
        {
            get { return forceDash; }
            set { forceDash = value; }
        }

        /// <summary>
        /// Specifies that a shape is a print horizontal rule, or line. The shape should be treated as a nonrectilinear shape with respect to text.
        /// </summary>
        public bool IsHorizontalRule
        {
            get { return isHorizontalRule; }
            set { isHorizontalRule = value; }
        }

        /// <summary>
        /// Specifies how a horizontal rule should be aligned.
        /// </summary>
        public HorizontalAlignmentType HorizontalRuleAlignment
        {
            get { return horizontalRuleAlignment; }
            set { horizontalRuleAlignment = value; }
        }

        /// <summary>
        /// Specifies the URI and parameters to be associated with the shape. This allows the shape to act as a hyperlink.
        /// </summary>
        public string HyperlinkTarget
        {
            get { return hyperlinkTarget; }
            set { hyperlinkTarget = value; }
        }

        /// <summary>
        /// Specifies whether a 3D shaded line should be used.
        /// </summary>
        public bool EnableHorizontalRule3DShading
        {
            get { return enableHorizontalRule3DShading; }
            set { enableHorizontalRule3DShading = value; }
        }

        /// <summary>
        /// Specifies the length of the horizontal rule as a percentage of anchor/overlay.
        /// </summary>
        public double HorizontalRuleLengthPercentage
        {
            get { return horizontalRuleLengthPercentage; }
            set { horizontalRuleLengthPercentage = value; }
        }

        /// <summary>
        /// Specifies whether the standard VML rectangle should be used.
        /// </summary>
        public bool EnableHorizontalRuleStandardDisplay
        {
            get { return enableHorizontalRuleStandardDisplay; }
            set { enableHorizontalRuleStandardDisplay = value; }
        }

        /// <summary>
        /// Specifies the identification string for this VML object.
        /// </summary>
        public string ID
        {
            get { return id; }
            set { id = value; }
        }

        /// <summary>
        /// Specifies how the path of a connector should be inset.
        /// </summary>
        public InsetMode TextInsetMode
        {
            get { return textInsetMode; }
            set { textInsetMode = value; }
        }

        /// <summary>
        /// Specifies whether the stroke should be inset the full width of 1 point.
        /// </summary>
        public bool InsetBorderFromPath
        {
            get { return insetBorderFromPath; }
            set { insetBorderFromPath = value; }
        }

        /// <summary>
        /// Specifies that this shape may be treated as an embedded object.
        /// </summary>
        public bool IsEmbeddedObject
        {
            get { return isEmbeddedObject; }
            set { isEmbeddedObject = value; }
        }

        /// <summary>
        /// Specifies whether or not the client should ever show the embedded object as an icon.
        /// </summary>
        public bool DisplayEmbeddedObjectAsIcon
        {
            get { return displayEmbeddedObjectAsIcon; }
            set { displayEmbeddedObjectAsIcon = value; }
        }

        /// <summary>
        /// Specifies whether any shape handle should display.
        /// </summary>
        public bool HideShapeHandle
        {
            get { return hideShapeHandle; }
            set { hideShapeHandle = value; }
        }

        /// <summary>
        /// Specifies the opacity of a fillcolor.
        /// </summary>
        public string Opacity
        {
            get { return opacity; }
            set { opacity = value; }
        }

        /// <summary>
        /// Specifies whether the shape is prevented from moving or resizing beyond the ink's position or size.
        /// </summary>
        public bool PreferRelativeResize
        {
            get { return preferRelativeResize; }
            set { preferRelativeResize = value; }
        }

        /// <summary>
        /// Specifies whether to include the object with its parent document during previewing and printing. This control is ignored for Running Office Documents (ROOs).
        /// </summary>
        public bool Print
        {
            get { return print; }
            set { print = value; }
        }

        /// <summary>
        /// Specifies the group which this group or shape is part of. This is compared to the original local ShapeGroup property to check if 2 or more shapes in the same group.
        /// </summary>
        public int RegroupID
        {
            get { return regroupID; }
            set { regroupID = value; }
        }

        /// <summary>
        /// Specifies a string-based identifier for this group or shape in the rendered document.
        /// </summary>
        public string OptionalStringID
        {
            get { return optionalStringID; }
            set { optionalStringID = value; }
        }

        /// <summary>
        /// Specifies a number-based identifier for this group or shape in the rendered document.
        /// </summary>
        public double OptionalNumberID
        {
            get { return optionalNumberID; }
            set { optionalNumberID = value; }
        }

        /// <summary>
        /// Specifies the color of the line curve to use. The default color is black (#000000).
        /// </summary>
        public string StrokeColor
        {
            get { return strokeColor; }
            set { strokeColor = value; }
        }

        /// <summary>
        /// Specifies whether a line should be drawn using the line properties.
        /// </summary>
        public bool IsStroked
        {
            get { return isStroked; }
            set { isStroked = value; }
        }

        /// <summary>
        /// Specifies the width of the line curve to use. The default is "1pt".
        /// </summary>
        public string StrokeWeight
        {
            get { return strokeWeight; }
            set { strokeWeight = value; }
        }

        /// <summary>
        /// Styles for the shape, CSS style used for position and display.
        /// </summary>
        public ShapeStyle Style
        {
            // The setter stores the reference as given. Later changes to that ShapeStyle show up
            // in this group's output.
            get { return style; }
            set { style = value; }
        }

        /// <summary>
        /// Specifies the target window or document reference bound to glow.
        /// </summary>
        public string Target
        {
            get { return target; }
            set { target = value; }
        }

        /// <summary>
        /// Specifies the title (tool tip) for the shape. (Appears with OLE objects.)
        /// </summary>
        public string Title
        {
            get { return title; }
            set { title = value; }
        }

        /// <summary>
        /// Specifies whether the shape was originally defined in the master slide.
        /// </summary>
        public bool ExistsInMasterSlide
        {
            get { return existsInMasterSlide; }
            set { existsInMasterSlide = value; }
        }

        /// <summary>
        /// Specifies whether the shape's text anchor points should be hidden.
        /// </summary>
        public bool HideScriptAnchor
        {
            get { return hideScriptAnchor; }
            set { hideScriptAnchor = value; }
        }

        /// <summary>
        /// Specifies the coordinates of the polygon to use for wrapping the shape. Coordinates are longitude/latitude values, which are scaled to use integer values with a range between 0 and 21,600,000. The default is "0, 21600, 21600, 21600, 21600, 0, 0, 0".
        /// </summary>
        public string BoundingPolygon
        {
            get { return boundingPolygon; }
            set { boundingPolygon = value; }
        }

        /// <summary>
        /// Specifies the graphics data for the shape.
        /// </summary>
        public string GfxData
        {
            get { return gfxData; }
            set { gfxData = value; }
        }

        /// <summary>
        /// Contain the content of the element.
        /// </summary>
        public IList<IGroupElement> Content
        {
            // This returns the live list, not a copy. Items added or removed here are exactly what
            // Clone copies and ToString writes.
            get
            {
                return content;
            }
        }
    }
}
