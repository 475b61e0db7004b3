/*
 * Models a VML shape element. It reads the element's attributes and its known child elements from
 * an XmlReader, keeps them as typed fields plus an ordered list of child objects, and writes them
 * back out as markup text. Parse copies string attributes directly. It converts flag, enum and
 * number attributes only when they are present and non-empty, so missing ones keep the field
 * initializers, which act as "not set" markers (None, -1, or true for fill and stroke). ToString
 * applies the same markers in reverse and leaves out any attribute whose field still holds its
 * marker. Clone copies every field and clones each child and the style, while GetContentElements
 * flattens the children together with what each child reports below itself.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;

namespace Independentsoft.Office.Vml
{
    /// <summary>
    /// Represents a VML shape.
    /// </summary>
    public class Shape : IVmlElement, IContentElement, IGroupElement
    {
        /// <summary>
        /// The flag fields start false, and ToString writes each one only when it is true, always
        /// as the value "t". A parsed "f" and a missing attribute therefore produce the same
        /// output.
        /// </summary>
        private bool allowInCell;
        private bool allowOverlap;
        /// <summary>
        /// String fields hold attribute text exactly as read, with no validation. Null means the
        /// attribute was absent, and ToString then leaves it out. An empty string is still written,
        /// as an empty attribute value.
        /// </summary>
        private string alternateText;
        /// <summary>
        /// The four border colors come from attributes in the office namespace and are written back
        /// with the o: prefix.
        /// </summary>
        private string bottomBorderColor;
        private string leftBorderColor;
        private string rightBorderColor;
        private string topBorderColor;
        private bool isGraphicalBullet;
        private bool enableButtonPressBehavior;
        /// <summary>
        /// None marks the mode as unset. Parse keeps None when bwmode is absent or empty, and
        /// ToString leaves the attribute out for it. The next two fields follow the same rule for
        /// bwnormal and bwpure.
        /// </summary>
        private BlackWhiteMode blackWhiteMode = BlackWhiteMode.None;
        private BlackWhiteMode normalBlackWhiteMode = BlackWhiteMode.None;
        private BlackWhiteMode pureBlackWhiteMode = BlackWhiteMode.None;
        private string chromaKey;
        private string cssReference;
        private bool enableClipping;
        private bool clipToWrap;
        /// <summary>
        /// None means no connectortype value: Parse leaves None in place when the attribute is
        /// missing, and ToString writes nothing for it.
        /// </summary>
        private ConnectorType connectorType = ConnectorType.None;
        /// <summary>
        /// Origin and size are kept as the raw text of coordorigin and coordsize. No numbers are
        /// extracted from them anywhere in this class.
        /// </summary>
        private string coordinateSpaceOrigin;
        private string coordinateSpaceSize;
        /// <summary>
        /// -1 marks each of the three diagram values as unset. ToString writes any value greater
        /// than -1, so 0 is written but every negative value is dropped.
        /// </summary>
        private int diagramNodeLayoutID = -1;
        private int diagramNodeRecentLayoutID = -1;
        private int diagramNodeID = -1;
        private bool enableDoubleClickNotification;
        private string fillColor;
        /// <summary>
        /// Defaults to true, which matches the inverted write rule in ToString: filled="f" is
        /// emitted only when this is false, and "t" is never written.
        /// </summary>
        private bool isFilled = true;
        private bool forceDash;
        private bool isHorizontalRule;
        private HorizontalAlignmentType horizontalRuleAlignment = HorizontalAlignmentType.None;
        private string hyperlinkTarget;
        private bool enableHorizontalRule3DShading;
        /// <summary>
        /// -1 marks the hrpct value as unset. ToString writes any double above -1, which includes 0
        /// and also fractions such as -0.5.
        /// </summary>
        private double horizontalRuleLengthPercentage = -1;
        private bool enableHorizontalRuleStandardDisplay;
        private string id;
        /// <summary>
        /// None means the insetmode attribute is neither present nor written.
        /// </summary>
        private InsetMode textInsetMode = InsetMode.None;
        private bool insetBorderFromPath;
        private bool isEmbeddedObject;
        private bool displayEmbeddedObjectAsIcon;
        private bool hideShapeHandle;
        /// <summary>
        /// Kept as the raw opacity attribute text and never parsed to a number.
        /// </summary>
        private string opacity;
        private bool preferRelativeResize;
        private bool print;
        /// <summary>
        /// -1 marks the regroup value as unset, using the same greater-than -1 write rule as the
        /// diagram fields.
        /// </summary>
        private int regroupID = -1;
        /// <summary>
        /// Read from o:spid and written back under that name.
        /// </summary>
        private string optionalStringID;
        /// <summary>
        /// Read from o:spt with the invariant culture. -1 means unset.
        /// </summary>
        private double optionalNumberID = -1;
        private string strokeColor;
        /// <summary>
        /// Defaults to true, like isFilled, so only stroked="f" is ever written.
        /// </summary>
        private bool isStroked = true;
        private string strokeWeight;
        /// <summary>
        /// Null until it is set by the constructor, by the Style setter, or by a non-empty style
        /// attribute. ToString and Clone both check for null before using it.
        /// </summary>
        private ShapeStyle style;
        private string target;
        private string title;
        private bool existsInMasterSlide;
        private bool hideScriptAnchor;
        /// <summary>
        /// Holds the raw text of the wrapcoords attribute.
        /// </summary>
        private string boundingPolygon;
        /// <summary>
        /// Holds the raw text of o:gfxdata, which is round-tripped unchanged apart from escaping on
        /// output.
        /// </summary>
        private string gfxData;
        /// <summary>
        /// Created at declaration, so it is never null after construction. It holds child objects
        /// in the order Parse met them, and Content hands out this same list for callers to change.
        /// </summary>
        private IList<IShapeElement> content = new List<IShapeElement>();
        /// <summary>
        /// Raw text of the path attribute. This is separate from any v:path child, which is stored
        /// in content as a ShapePath.
        /// </summary>
        private string edgePath;
        /// <summary>
        /// Raw text of the type attribute.
        /// </summary>
        private string typeReference;
        /// <summary>
        /// Raw text of the adj attribute.
        /// </summary>
        private string adjustmentParameters;
        /// <summary>
        /// Raw outer XML of each o:signatureline child, joined in the order they were met. It is
        /// never parsed, and ToString appends it unescaped after all other children.
        /// </summary>
        private string extensionXml;

        /// <summary>
        /// Initializes a new instance of the Shape class.
        /// </summary>
        public Shape()
        {

        }

        /// <summary>
        /// Initializes a new instance of the Shape class.
        /// </summary>
        /// <param name="style">Style used to style the shape with CSS.</param>
        public Shape(ShapeStyle style)
        {
            // The style object is stored by reference, so later changes made through either
            // reference show in this shape's output. A null style is accepted and simply produces
            // no style attribute.
            this.style = style;
        }

        /// <summary>
        /// Builds the shape from markup. The reader must be positioned on the v:shape start
        /// element, because Parse reads attributes from the current node before it walks the
        /// children.
        /// </summary>
        internal Shape(InternalXmlReader reader)
        {
            // On return the reader rests on the shape's end tag, or on the element itself if it
            // was self-closing, since the loop in Parse breaks there without reading further.
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            // The local name that ends the child loop. The namespace is checked separately, so
            // only a "shape" element in the vml namespace ends parsing.
            string name = "shape";

            // XmlReader.GetAttribute returns null for a missing attribute. That leaves the field
            // null, and ToString later omits it.
            adjustmentParameters = reader.XmlReader.GetAttribute("adj");
            typeReference = reader.XmlReader.GetAttribute("type");
            edgePath = reader.XmlReader.GetAttribute("path");
            alternateText = reader.XmlReader.GetAttribute("alt");
            // This GetAttribute overload matches by local name and namespace URI, so the attribute
            // is found whatever prefix the document binds to the office namespace.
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

            // Typed attributes are first fetched as strings, so each one can be converted only
            // when present. The filled, print, stroked and style attributes are looked up with no
            // namespace; the rest are looked up in the office namespace.
            string allowInCellString = reader.XmlReader.GetAttribute("allowincell", "urn:schemas-microsoft-com:office:office");
            string allowOverlapString = reader.XmlReader.GetAttribute("allowoverlap", "urn:schemas-microsoft-com:office:office");
            string bulletString = reader.XmlReader.GetAttribute("bullet", "urn:schemas-microsoft-com:office:office");
            string buttonString = reader.XmlReader.GetAttribute("button", "urn:schemas-microsoft-com:office:office");
            string blackWhiteModeString = reader.XmlReader.GetAttribute("bwmode", "urn:schemas-microsoft-com:office:office");
            string normalBlackWhiteModeString = reader.XmlReader.GetAttribute("bwnormal", "urn:schemas-microsoft-com:office:office");
            string pureBlackWhiteModeString = reader.XmlReader.GetAttribute("bwpure", "urn:schemas-microsoft-com:office:office");
            string clipString = reader.XmlReader.GetAttribute("clip", "urn:schemas-microsoft-com:office:office");
            string clipToWrapString = reader.XmlReader.GetAttribute("cliptowrap", "urn:schemas-microsoft-com:office:office");
            string connectorTypeString = reader.XmlReader.GetAttribute("connectortype", "urn:schemas-microsoft-com:office:office");
            string diagramNodeLayoutIDString = reader.XmlReader.GetAttribute("dgmlayout", "urn:schemas-microsoft-com:office:office");
            string diagramNodeRecentLayoutIDString = reader.XmlReader.GetAttribute("dgmlayoutmru", "urn:schemas-microsoft-com:office:office");
            string diagramNodeIDString = reader.XmlReader.GetAttribute("dgmnodekind", "urn:schemas-microsoft-com:office:office");
            string doubleClickNotifyString = reader.XmlReader.GetAttribute("doubleclicknotify", "urn:schemas-microsoft-com:office:office");
            string isFilledString = reader.XmlReader.GetAttribute("filled");
            string forceDashString = reader.XmlReader.GetAttribute("forcedash", "urn:schemas-microsoft-com:office:office");
            string isHorizontalRuleString = reader.XmlReader.GetAttribute("hr", "urn:schemas-microsoft-com:office:office");
            string horizontalRuleAlignmentString = reader.XmlReader.GetAttribute("hralign", "urn:schemas-microsoft-com:office:office");
            string enableHorizontalRule3DShadingString = reader.XmlReader.GetAttribute("hrnoshade", "urn:schemas-microsoft-com:office:office");
            string horizontalRuleLengthPercentageString = reader.XmlReader.GetAttribute("hrpct", "urn:schemas-microsoft-com:office:office");
            string enableHorizontalRuleStandardDisplayString = reader.XmlReader.GetAttribute("hrstd", "urn:schemas-microsoft-com:office:office");
            string textInsetModeString = reader.XmlReader.GetAttribute("insetmode", "urn:schemas-microsoft-com:office:office");
            string insetBorderFromPathString = reader.XmlReader.GetAttribute("insetpen", "urn:schemas-microsoft-com:office:office");
            string isEmbeddedObjectString = reader.XmlReader.GetAttribute("ole", "urn:schemas-microsoft-com:office:office");
            string displayEmbeddedObjectAsIconString = reader.XmlReader.GetAttribute("oleicon", "urn:schemas-microsoft-com:office:office");
            string hideShapeHandleString = reader.XmlReader.GetAttribute("oned", "urn:schemas-microsoft-com:office:office");
            string preferRelativeResizeString = reader.XmlReader.GetAttribute("preferrelative", "urn:schemas-microsoft-com:office:office");
            string printString = reader.XmlReader.GetAttribute("print");
            string regroupedIDString = reader.XmlReader.GetAttribute("regroupid", "urn:schemas-microsoft-com:office:office");
            string optionalNumberIDString = reader.XmlReader.GetAttribute("spt", "urn:schemas-microsoft-com:office:office");
            string isStrokedString = reader.XmlReader.GetAttribute("stroked");
            string existsInMasterSlideString = reader.XmlReader.GetAttribute("userdrawn", "urn:schemas-microsoft-com:office:office");
            string hideScriptAnchorString = reader.XmlReader.GetAttribute("userhidden", "urn:schemas-microsoft-com:office:office");
            string styleString = reader.XmlReader.GetAttribute("style");

            // Each check below skips both null and empty strings, so an attribute written with an
            // empty value keeps the field's initializer and never reaches a parser. For example,
            // filled="" leaves isFilled true.
            if (allowInCellString != null && allowInCellString.Length > 0)
            {
                allowInCell = VmlEnumUtil.ParseTrueFalse(allowInCellString);
            }

            if (allowOverlapString != null && allowOverlapString.Length > 0)
            {
                allowOverlap = VmlEnumUtil.ParseTrueFalse(allowOverlapString);
            }

            if (bulletString != null && bulletString.Length > 0)
            {
                isGraphicalBullet = VmlEnumUtil.ParseTrueFalse(bulletString);
            }

            if (buttonString != null && buttonString.Length > 0)
            {
                enableButtonPressBehavior = VmlEnumUtil.ParseTrueFalse(buttonString);
            }

            if (blackWhiteModeString != null && blackWhiteModeString.Length > 0)
            {
                // ParseBlackWhiteMode maps attribute text to the enum. ToString calls an overload
                // of the same name to map the enum back to text.
                blackWhiteMode = VmlEnumUtil.ParseBlackWhiteMode(blackWhiteModeString);
            }

            if (normalBlackWhiteModeString != null && normalBlackWhiteModeString.Length > 0)
            {
                normalBlackWhiteMode = VmlEnumUtil.ParseBlackWhiteMode(normalBlackWhiteModeString);
            }

            if (pureBlackWhiteModeString != null && pureBlackWhiteModeString.Length > 0)
            {
                pureBlackWhiteMode = VmlEnumUtil.ParseBlackWhiteMode(pureBlackWhiteModeString);
            }

            if (clipString != null && clipString.Length > 0)
            {
                enableClipping = VmlEnumUtil.ParseTrueFalse(clipString);
            }

            if (clipToWrapString != null && clipToWrapString.Length > 0)
            {
                clipToWrap = VmlEnumUtil.ParseTrueFalse(clipToWrapString);
            }

            if (connectorTypeString != null && connectorTypeString.Length > 0)
            {
                connectorType = VmlEnumUtil.ParseConnectorType(connectorTypeString);
            }

            if (diagramNodeLayoutIDString != null && diagramNodeLayoutIDString.Length > 0)
            {
                // Int32.Parse uses the current culture and throws FormatException or
                // OverflowException for text that is not a valid 32-bit integer. The exception
                // escapes Parse and the reader constructor, so no shape is produced.
                diagramNodeLayoutID = Int32.Parse(diagramNodeLayoutIDString);
            }

            if (diagramNodeRecentLayoutIDString != null && diagramNodeRecentLayoutIDString.Length > 0)
            {
                diagramNodeRecentLayoutID = Int32.Parse(diagramNodeRecentLayoutIDString);
            }

            if (diagramNodeIDString != null && diagramNodeIDString.Length > 0)
            {
                diagramNodeID = Int32.Parse(diagramNodeIDString);
            }

            if (doubleClickNotifyString != null && doubleClickNotifyString.Length > 0)
            {
                enableDoubleClickNotification = VmlEnumUtil.ParseTrueFalse(doubleClickNotifyString);
            }

            if (isFilledString != null && isFilledString.Length > 0)
            {
                // Only an explicit value can turn filling off. With no filled attribute, the field
                // stays at its true default.
                isFilled = VmlEnumUtil.ParseTrueFalse(isFilledString);
            }

            if (forceDashString != null && forceDashString.Length > 0)
            {
                forceDash = VmlEnumUtil.ParseTrueFalse(forceDashString);
            }

            if (isHorizontalRuleString != null && isHorizontalRuleString.Length > 0)
            {
                isHorizontalRule = VmlEnumUtil.ParseTrueFalse(isHorizontalRuleString);
            }

            if (horizontalRuleAlignmentString != null && horizontalRuleAlignmentString.Length > 0)
            {
                horizontalRuleAlignment = VmlEnumUtil.ParseHorizontalAlignmentType(horizontalRuleAlignmentString);
            }

            if (enableHorizontalRule3DShadingString != null && enableHorizontalRule3DShadingString.Length > 0)
            {
                enableHorizontalRule3DShading = VmlEnumUtil.ParseTrueFalse(enableHorizontalRule3DShadingString);
            }

            if (horizontalRuleLengthPercentageString != null && horizontalRuleLengthPercentageString.Length > 0)
            {
                // InvariantCulture fixes the decimal separator as a dot, so "12.5" parses as 12.5
                // even where the current culture uses a comma. Non-numeric text throws
                // FormatException.
                horizontalRuleLengthPercentage = Double.Parse(horizontalRuleLengthPercentageString, CultureInfo.InvariantCulture);
            }

            if (enableHorizontalRuleStandardDisplayString != null && enableHorizontalRuleStandardDisplayString.Length > 0)
            {
                enableHorizontalRuleStandardDisplay = VmlEnumUtil.ParseTrueFalse(enableHorizontalRuleStandardDisplayString);
            }

            if (textInsetModeString != null && textInsetModeString.Length > 0)
            {
                textInsetMode = VmlEnumUtil.ParseInsetMode(textInsetModeString);
            }

            if (insetBorderFromPathString != null && insetBorderFromPathString.Length > 0)
            {
                insetBorderFromPath = VmlEnumUtil.ParseTrueFalse(insetBorderFromPathString);
            }

            if (isEmbeddedObjectString != null && isEmbeddedObjectString.Length > 0)
            {
                isEmbeddedObject = VmlEnumUtil.ParseTrueFalse(isEmbeddedObjectString);
            }

            if (displayEmbeddedObjectAsIconString != null && displayEmbeddedObjectAsIconString.Length > 0)
            {
                displayEmbeddedObjectAsIcon = VmlEnumUtil.ParseTrueFalse(displayEmbeddedObjectAsIconString);
            }

            if (hideShapeHandleString != null && hideShapeHandleString.Length > 0)
            {
                hideShapeHandle = VmlEnumUtil.ParseTrueFalse(hideShapeHandleString);
            }

            if (preferRelativeResizeString != null && preferRelativeResizeString.Length > 0)
            {
                preferRelativeResize = VmlEnumUtil.ParseTrueFalse(preferRelativeResizeString);
            }

            if (printString != null && printString.Length > 0)
            {
                print = VmlEnumUtil.ParseTrueFalse(printString);
            }

            if (regroupedIDString != null && regroupedIDString.Length > 0)
            {
                // Same conversion and failure rules as the diagram IDs. With no regroupid
                // attribute the field stays -1, and ToString skips it.
                regroupID = Int32.Parse(regroupedIDString);
            }

            if (optionalNumberIDString != null && optionalNumberIDString.Length > 0)
            {
                // Read as a double with the invariant culture, so a value such as "202.5" is
                // accepted. It stays -1 when absent.
                optionalNumberID = Double.Parse(optionalNumberIDString, CultureInfo.InvariantCulture);
            }

            if (isStrokedString != null && isStrokedString.Length > 0)
            {
                isStroked = VmlEnumUtil.ParseTrueFalse(isStrokedString);
            }

            if (existsInMasterSlideString != null && existsInMasterSlideString.Length > 0)
            {
                existsInMasterSlide = VmlEnumUtil.ParseTrueFalse(existsInMasterSlideString);
            }

            if (hideScriptAnchorString != null && hideScriptAnchorString.Length > 0)
            {
                hideScriptAnchor = VmlEnumUtil.ParseTrueFalse(hideScriptAnchorString);
            }

            if (styleString != null && styleString.Length > 0)
            {
                // The raw style text is handed to ShapeStyle. When the attribute is absent or
                // empty, style keeps its current value, which is null for the reader constructor.
                style = new ShapeStyle(styleString);
            }

            // Walks forward node by node from the shape's start tag. Each recognised child,
            // matched on local name and namespace URI, becomes a typed object appended to content
            // in document order, and anything else is stepped over by the Read at the bottom. The
            // only break is the end test after the branches.
            while (true)
            { 
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "fill" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:vml")
                {
                    // Each child class receives the same reader and reads its own element from it.
                    // After any child is built, control still falls through to the end test and
                    // the Read below.
                    Fill element = new Fill(reader);
                    this.content.Add(element);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "formulas" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:vml")
                {
                    FormulaSet element = new FormulaSet(reader);
                    this.content.Add(element);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "handles" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:vml")
                {
                    HandleSet element = new HandleSet(reader);
                    this.content.Add(element);
                }
                else if (reader.XmlReader.LocalName == "path" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:vml" && reader.XmlReader.IsStartElement())
                {
                    // ShapePath represents the v:path child element, which is distinct from the
                    // path attribute held in edgePath.
                    ShapePath element = new ShapePath(reader);
                    this.content.Add(element);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "stroke" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:vml")
                {
                    Stroke element = new Stroke(reader);
                    this.content.Add(element);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "shadow" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:vml")
                {
                    Shadow element = new Shadow(reader);
                    this.content.Add(element);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "textbox" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:vml")
                {
                    TextBox element = new TextBox(reader);
                    this.content.Add(element);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "textpath" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:vml")
                {
                    TextPath element = new TextPath(reader);
                    this.content.Add(element);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "imagedata" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:vml")
                {
                    // The v:imagedata child is represented by the Image class.
                    Image element = new Image(reader);
                    this.content.Add(element);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "skew" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:office:office")
                {
                    // The skew, extrusion, callout and lock children are matched in the office
                    // namespace rather than the vml namespace.
                    Skew element = new Skew(reader);
                    this.content.Add(element);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "extrusion" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:office:office")
                {
                    Extrusion element = new Extrusion(reader);
                    this.content.Add(element);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "callout" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:office:office")
                {
                    Callout element = new Callout(reader);
                    this.content.Add(element);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "ClientData" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:office:excel")
                {
                    // ClientData is matched in the excel namespace with a capitalised local name.
                    // XML name comparison is case-sensitive, so "clientdata" would be stepped
                    // over.
                    ClientData element = new ClientData(reader);
                    this.content.Add(element);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "lock" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:office:office")
                {
                    Lock element = new Lock(reader);
                    this.content.Add(element);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "wrap" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:office:word")
                {
                    // The wrap child and the four border children are matched in the word
                    // namespace.
                    Wrap element = new Wrap(reader);
                    this.content.Add(element);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "bordertop" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:office:word")
                {
                    TopBorder element = new TopBorder(reader);
                    this.content.Add(element);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "borderbottom" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:office:word")
                {
                    BottomBorder element = new BottomBorder(reader);
                    this.content.Add(element);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "borderright" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:office:word")
                {
                    RightBorder element = new RightBorder(reader);
                    this.content.Add(element);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "borderleft" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:office:word")
                {
                    LeftBorder element = new LeftBorder(reader);
                    this.content.Add(element);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "anchorlock" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:office:word")
                {
                    // AnchorLock is constructed without the reader, so nothing of the element is
                    // read here. The Read at the bottom of the loop then steps past it.
                    AnchorLock element = new AnchorLock();
                    this.content.Add(element);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "signatureline" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:office:office")
                {
                    // ReadOuterXml returns the whole element as text and leaves the reader on the
                    // node after it. The continue therefore skips the end test and the Read,
                    // because an extra Read here would skip one node, possibly the shape's own end
                    // tag. Appending to a null string yields just the new text, so several
                    // signature lines collect in order.
                    extensionXml += reader.XmlReader.ReadOuterXml();
                    continue;
                }

                // Stops on a vml-namespace element named shape that is either an end tag or
                // self-closing. On the first pass the reader is on the opening tag, so a
                // self-closing <v:shape/> ends here at once with no children.
                if (reader.XmlReader.LocalName == name && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:vml" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                // Advances to the next node. For an unrecognised child this steps into its
                // content, so nested elements matching a known name at any depth below it are
                // collected into content too.
                reader.XmlReader.Read();
                continue;
            }
        }

        /// <summary>
        /// Returns a flat list made of each direct child followed by whatever that child's own
        /// GetContentElements returns, in content order. For example, children A and B, where A
        /// reports X, give A, X, B. The foreach casts each IShapeElement to IContentElement, so
        /// every item in content must implement that interface or InvalidCastException is thrown.
        /// </summary>
        public IList<IContentElement> GetContentElements()
        {
            // A new list is built on each call, so adding to or removing from the result leaves
            // content unchanged.
            IList<IContentElement> result = new List<IContentElement>();

            foreach (IContentElement element in content)
            {
                result.Add(element);

                foreach (IContentElement child in element.GetContentElements())
                {
                    result.Add(child);
                }
            }

            return result;
        }

        /// <summary>
        /// Returns the copy of this instance.
        /// </summary>
        /// <returns>A new Shape that is the copy of this instance.</returns>
        public Shape Clone()
        {
            // Starts from the parameterless constructor and then overwrites every field, so the
            // copy never depends on the field initializers.
            Shape clone = new Shape();
            clone.allowInCell = allowInCell;
            clone.allowOverlap = allowOverlap;
            clone.alternateText = alternateText;
            clone.blackWhiteMode = blackWhiteMode;
            clone.bottomBorderColor = bottomBorderColor;
            clone.boundingPolygon = boundingPolygon;
            clone.gfxData = gfxData;
            clone.chromaKey = chromaKey;
            clone.clipToWrap = clipToWrap;
            clone.connectorType = connectorType;

            foreach (IShapeElement item in content)
            {
                // Each child is cloned through its own Clone, so the copy's list holds new child
                // objects instead of sharing them with this shape.
                clone.content.Add(item.Clone());
            }

            // Strings are immutable in .NET, so assigning the same string references to the copy
            // behaves like copying their text.
            clone.extensionXml = extensionXml;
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

            // A null style stays null in the copy. Otherwise the copy receives style.Clone()
            // rather than the same reference, so setting properties on one style object leaves the
            // other shape's style alone.
            if (style != null)
            {
                clone.style = style.Clone();
            }

            clone.target = target;
            clone.textInsetMode = textInsetMode;
            clone.title = title;
            clone.topBorderColor = topBorderColor;
            clone.edgePath = edgePath;
            clone.typeReference = typeReference;
            clone.adjustmentParameters = adjustmentParameters;

            return clone;
        }

        IGroupElement IGroupElement.Clone()
        {
            // Lets code that holds the shape as IGroupElement get the same full copy that the
            // public Clone makes.
            return Clone();
        }

        IVmlElement IVmlElement.Clone()
        {
            // Lets code that holds the shape as IVmlElement clone it, returning the same full copy
            // as the public Clone.
            return Clone();
        }

        /// <summary>
        /// Serialises the shape as one string: an opening v:shape tag with its attributes, each
        /// child's ToString in list order, any extension XML, and then an explicit closing tag.
        /// Attribute order differs from the order Parse reads them in, which XML does not treat as
        /// meaningful.
        /// </summary>
        public override string ToString()
        {
            // Attributes are collected as pieces of the form ' name="value"', each with its own
            // leading space, so the tag is just "<v:shape" followed by this string.
            string attributeListString = "";

            if (alternateText != null)
            {
                // String values are written whenever they are non-null and are passed through
                // Util.EncodeEscapeCharacters first. An empty string still produces alt="".
                attributeListString = attributeListString + " alt=\"" + Util.EncodeEscapeCharacters(alternateText) + "\"";
            }

            if (bottomBorderColor != null)
            {
                // The v: and o: prefixes are written without namespace declarations, so the output
                // only parses as XML inside markup that binds those prefixes.
                attributeListString = attributeListString + " o:borderbottomcolor=\"" + Util.EncodeEscapeCharacters(bottomBorderColor) + "\"";
            }

            if (leftBorderColor != null)
            {
                attributeListString = attributeListString + " o:borderleftcolor=\"" + Util.EncodeEscapeCharacters(leftBorderColor) + "\"";
            }

            if (rightBorderColor != null)
            {
                attributeListString = attributeListString + " o:borderrightcolor=\"" + Util.EncodeEscapeCharacters(rightBorderColor) + "\"";
            }

            if (topBorderColor != null)
            {
                attributeListString = attributeListString + " o:bordertopcolor=\"" + Util.EncodeEscapeCharacters(topBorderColor) + "\""; ;
            }

            if (chromaKey != null)
            {
                attributeListString = attributeListString + " chromakey=\"" + Util.EncodeEscapeCharacters(chromaKey) + "\"";
            }

            if (cssReference != null)
            {
                attributeListString = attributeListString + " class=\"" + Util.EncodeEscapeCharacters(cssReference) + "\"";
            }

            if (coordinateSpaceOrigin != null)
            {
                attributeListString = attributeListString + " coordorigin=\"" + Util.EncodeEscapeCharacters(coordinateSpaceOrigin) + "\"";
            }

            if (coordinateSpaceSize != null)
            {
                attributeListString = attributeListString + " coordsize=\"" + Util.EncodeEscapeCharacters(coordinateSpaceSize) + "\"";
            }

            if (fillColor != null)
            {
                attributeListString = attributeListString + " fillcolor=\"" + Util.EncodeEscapeCharacters(fillColor) + "\"";
            }

            if (gfxData != null)
            {
                attributeListString = attributeListString + " o:gfxdata=\"" + Util.EncodeEscapeCharacters(gfxData) + "\"";
            }

            if (hyperlinkTarget != null)
            {
                attributeListString = attributeListString + " href=\"" + Util.EncodeEscapeCharacters(hyperlinkTarget) + "\"";
            }

            if (id != null)
            {
                attributeListString = attributeListString + " id=\"" + Util.EncodeEscapeCharacters(id) + "\"";
            }

            if (typeReference != null)
            {
                attributeListString = attributeListString + " type=\"" + Util.EncodeEscapeCharacters(typeReference) + "\"";
            }

            if (opacity != null)
            {
                attributeListString = attributeListString + " opacity=\"" + Util.EncodeEscapeCharacters(opacity) + "\"";
            }

            if (optionalStringID != null)
            {
                attributeListString = attributeListString + " o:spid=\"" + Util.EncodeEscapeCharacters(optionalStringID) + "\"";
            }

            if (strokeColor != null)
            {
                attributeListString = attributeListString + " strokecolor=\"" + Util.EncodeEscapeCharacters(strokeColor) + "\"";
            }

            if (strokeWeight != null)
            {
                attributeListString = attributeListString + " strokeweight=\"" + Util.EncodeEscapeCharacters(strokeWeight) + "\"";
            }

            // Written only when the style's text is non-empty. The text is inserted as
            // ShapeStyle.ToString returns it, without the escape call used for the other values,
            // and ToString is called twice.
            if (style != null && style.ToString().Length > 0)
            {
                attributeListString = attributeListString + " style=\"" + style.ToString() + "\"";
            }

            if (target != null)
            {
                attributeListString = attributeListString + " target=\"" + Util.EncodeEscapeCharacters(target) + "\"";
            }

            if (title != null)
            {
                attributeListString = attributeListString + " title=\"" + Util.EncodeEscapeCharacters(title) + "\"";
            }

            if (boundingPolygon != null)
            {
                attributeListString = attributeListString + " wrapcoords=\"" + Util.EncodeEscapeCharacters(boundingPolygon) + "\"";
            }

            // A flag is written only when true, as o:name="t". A false flag is left out entirely.
            if (allowInCell)
            {
                attributeListString += " o:allowincell=\"t\"";
            }

            if (allowOverlap)
            {
                attributeListString += " o:allowoverlap=\"t\"";
            }

            if (isGraphicalBullet)
            {
                attributeListString += " o:bullet=\"t\"";
            }

            if (enableButtonPressBehavior)
            {
                attributeListString += " o:button=\"t\"";
            }

            if (blackWhiteMode != BlackWhiteMode.None)
            {
                // This VmlEnumUtil.ParseBlackWhiteMode overload takes the enum and returns the
                // attribute text, the reverse of the call made in Parse.
                attributeListString = attributeListString + " o:bwmode=\"" + VmlEnumUtil.ParseBlackWhiteMode(blackWhiteMode) + "\"";
            }

            if (normalBlackWhiteMode != BlackWhiteMode.None)
            {
                attributeListString = attributeListString + " o:bwnormal=\"" + VmlEnumUtil.ParseBlackWhiteMode(normalBlackWhiteMode) + "\"";
            }

            if (pureBlackWhiteMode != BlackWhiteMode.None)
            {
                attributeListString = attributeListString + " o:bwpure=\"" + VmlEnumUtil.ParseBlackWhiteMode(pureBlackWhiteMode) + "\"";
            }

            if (enableClipping)
            {
                attributeListString += " o:clip=\"t\"";
            }

            if (clipToWrap)
            {
                attributeListString += " o:cliptowrap=\"t\"";
            }

            if (connectorType != ConnectorType.None)
            {
                // Written only when the value is not None. The overload taking the enum gives the
                // attribute text.
                attributeListString = attributeListString + " o:connectortype=\"" + VmlEnumUtil.ParseConnectorType(connectorType) + "\"";
            }

            if (diagramNodeLayoutID > -1)
            {
                // -1 means unset. Any value from 0 upward is written in decimal form.
                attributeListString = attributeListString + " o:dgmlayout=\"" + diagramNodeLayoutID.ToString() + "\"";
            }

            if (diagramNodeRecentLayoutID > -1)
            {
                attributeListString = attributeListString + " o:dgmlayoutmru=\"" + diagramNodeRecentLayoutID.ToString() + "\"";
            }

            if (diagramNodeID > -1)
            {
                attributeListString = attributeListString + " o:dgmnodekind=\"" + diagramNodeID.ToString() + "\"";
            }

            if (enableDoubleClickNotification)
            {
                attributeListString += " o:doubleclicknotify=\"t\"";
            }

            if (isFilled == false)
            {
                // Because filled defaults to true, only false is written, as "f". A shape read
                // with filled="t" comes out with no filled attribute, and re-reading that output
                // restores the same true value.
                attributeListString += " filled=\"f\"";
            }

            if (forceDash)
            {
                attributeListString += " o:forcedash=\"t\"";
            }

            if (isHorizontalRule)
            {
                attributeListString += " o:hr=\"t\"";
            }

            if (horizontalRuleAlignment != HorizontalAlignmentType.None)
            {
                attributeListString = attributeListString + " o:hralign=\"" + VmlEnumUtil.ParseHorizontalAlignmentType(horizontalRuleAlignment) + "\"";
            }

            if (enableHorizontalRule3DShading)
            {
                attributeListString += " o:hrnoshade=\"t\"";
            }

            if (horizontalRuleLengthPercentage > -1)
            {
                // InvariantCulture keeps a dot as the decimal separator, so 12.5 is written as
                // "12.5" whatever the current culture. This matches how Parse reads it.
                attributeListString = attributeListString + " o:hrpct=\"" + horizontalRuleLengthPercentage.ToString(CultureInfo.InvariantCulture) + "\"";
            }

            if (enableHorizontalRuleStandardDisplay)
            {
                attributeListString += " o:hrstd=\"t\"";
            }

            if (textInsetMode != InsetMode.None)
            {
                attributeListString = attributeListString + " o:insetmode=\"" + VmlEnumUtil.ParseInsetMode(textInsetMode) + "\"";
            }

            if (insetBorderFromPath)
            {
                attributeListString += " o:insetpen=\"t\"";
            }

            if (isEmbeddedObject)
            {
                attributeListString += " o:ole=\"t\"";
            }

            if (displayEmbeddedObjectAsIcon)
            {
                attributeListString += " o:oleicon=\"t\"";
            }

            if (hideShapeHandle)
            {
                attributeListString += " o:oned=\"t\"";
            }

            if (preferRelativeResize)
            {
                attributeListString += " o:preferrelative=\"t\"";
            }

            if (print)
            {
                // The print attribute carries no prefix here, matching the namespace-less lookup
                // in Parse.
                attributeListString += " print=\"t\"";
            }

            if (regroupID > -1)
            {
                attributeListString = attributeListString + " o:regroupid=\"" + regroupID.ToString() + "\"";
            }

            if (optionalNumberID > -1)
            {
                // Written with the invariant culture, like hrpct, whenever the value is above -1.
                attributeListString = attributeListString + " o:spt=\"" + optionalNumberID.ToString(CultureInfo.InvariantCulture) + "\"";
            }

            if (isStroked == false)
            {
                // Same inverted rule as filled: only a false value appears, as stroked="f".
                attributeListString += " stroked=\"f\"";
            }

            if (existsInMasterSlide)
            {
                attributeListString += " o:userdrawn=\"t\"";
            }

            if (hideScriptAnchor)
            {
                attributeListString += " o:userhidden=\"t\"";
            }

            if (edgePath != null)
            {
                // The path and adj attributes come last among the attributes. This path is the
                // edgePath string, unrelated to any ShapePath child.
                attributeListString = attributeListString + " path=\"" + Util.EncodeEscapeCharacters(edgePath) + "\"";
            }

            if (adjustmentParameters != null)
            {
                attributeListString = attributeListString + " adj=\"" + Util.EncodeEscapeCharacters(adjustmentParameters) + "\"";
            }

            // The opening tag is never self-closing, so a shape without children becomes <v:shape
            // ...></v:shape>.
            string elementString = "<v:shape" + attributeListString + ">";            
            
            // Children are written in list order. Null entries, which callers can add through
            // Content, are skipped.
            for (int i = 0; i < content.Count; i++)
            {
                IShapeElement element = content[i];
                if (element != null)
                {
                    elementString += element.ToString();
                }
            }

            if (extensionXml != null)
            {
                // Extension XML is appended raw after all children, so signature lines read from
                // anywhere among the children end up last in the output.
                elementString += extensionXml;
            }

            elementString += "</v:shape>";

            return elementString;
        }

        /// <summary>
        /// References the type of the shape. 
        /// </summary>
        public string TypeReference
        {
            get
            {
                // Written as the type attribute whenever it is non-null. The text is not checked
                // against any shape type definition.
                return typeReference;
            }
            set
            {
                typeReference = value;
            }
        }

        /// <summary>
        /// Gets or sets a custom or non-standard path. Undocumented attribute.
        /// </summary>
        public string EdgePath
        {
            get
            {
                // Maps to the path attribute and is read and written as raw text.
                return edgePath;
            }
            set
            {
                edgePath = value;
            }
        }

        /// <summary>
        /// Determines whether the object is allowed to float in tables.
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
        /// Determines whether the object is allowed to overlap other objects in tables.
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
        /// Gets or sets alternate text used for the image/shape. 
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
        /// Gets or sets a bottom border color value. 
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
        /// Gets or sets a left border color value. 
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
        /// Gets or sets a right border color value. 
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
        /// Gets or sets a top border color value. 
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
        /// Determines whether the object is being used as a graphical bullet (an image bullet) using a shape. 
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
        /// Determines whether the button on the object is drawn to appear pushed in. 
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
        /// Gets or sets a black-and-white mode for an object. 
        /// </summary>
        public BlackWhiteMode BlackWhiteMode
        {
            get
            {
                // Setting None removes o:bwmode from the output of ToString.
                return blackWhiteMode;
            }
            set
            {
                blackWhiteMode = value;
            }
        }        

        /// <summary>
        /// Gets or sets a normal black-and-white mode. The mode used by the image bitmap when an ole:BlackWhiteMode value is NormalGray. 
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
        /// Gets or sets a pure black-and-white mode. The mode used by the image bitmap when ole:BlackWhiteMode attribute is PureGray. 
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
        /// Gets or sets a color that should be interpreted as being transparent. 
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
        /// Gets or sets a class name to formating style.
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
        /// Determines whether clipping input path data is allowed.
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
        /// Determines whether the shape is clipped to the text wrapping path. 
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
        /// Gets or sets a shape type for connector arrows. 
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
        /// Gets or sets coordinate origin of this element. 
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
        /// Gets or sets coordinate size of this element. 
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
        /// Gets or sets a diagram layout. 
        /// </summary>
        public int DiagramNodeLayoutID
        {
            get
            {
                // Setting -1 or any lower value removes o:dgmlayout from the output.
                return diagramNodeLayoutID;
            }
            set
            {
                diagramNodeLayoutID = value;
            }
        }

        /// <summary>
        /// Gets or sets the most recently used diagram layout. 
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
        /// Gets or sets a DiagramNodeKind argument is used to set the kind of nodes in the diagram. 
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
        /// Determines whether double-clicking this element generates an on_double_click event. 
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
        /// Gets or sets the default fill color used for all fills. 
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
        /// Determines whether the shape is filled. 
        /// </summary>
        public bool IsFilled
        {
            get
            {
                // Defaults to true. Only false changes the output, by adding filled="f".
                return isFilled;
            }
            set
            {
                isFilled = value;
            }
        }

        /// <summary>
        /// Determines whether the dash style will be drawn regardless of the width of the element. 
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
        /// Determines whether this shape represents a horizontal rule. 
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
        /// Gets or sets a value that represents the horizontal alignment for the horizontal rule. 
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
        /// Gets or sets the address (URL) of the hyperlink. 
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
        /// Determines whether the horizontal rule will be drawn with a shadow. 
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
        /// Gets or sets a percentage of the available width that the rule will span (when used with IsHorizontalRule), or a percentage relative to the element that specifies the fill width. 
        /// </summary>
        public double HorizontalRuleLengthPercentage
        {
            get
            {
                // -1 means unset. When the value is above -1, it is written with the invariant
                // culture.
                return horizontalRuleLengthPercentage;
            }
            set
            {
                horizontalRuleLengthPercentage = value;
            }
        }

        /// <summary>
        /// Determines whether the horizontal rule will be drawn in the standard color and shade. 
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
        /// Gets or sets a unique identifier for the VML element. 
        /// </summary>
        public string ID
        {
            get
            {
                // Written as the id attribute whenever it is non-null, with no uniqueness check
                // across shapes.
                return id;
            }
            set
            {
                id = value;
            }
        }

        /// <summary>
        /// Determines the text wrapping path when rendering. 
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
        /// Determines whether the text wrapping path is derived from the stroke width or not. 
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
        /// Determines whether the shape is also an ActiveX object. 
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
        /// Determines whether the shape will be displayed as an icon. 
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
        /// Determines whether the shape control point will be allowed when rendering a connector handle. 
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
        /// Gets or sets a percentage opacity value of the resulting colors. 
        /// </summary>
        public string Opacity
        {
            get
            {
                // Stored and written as raw text, so any format the caller supplies passes through
                // unchanged apart from escaping.
                return opacity;
            }
            set
            {
                opacity = value;
            }
        }

        /// <summary>
        /// Gets or sets a value that specifies what should happen with the relative sizes of the shagpes and/or groups of shapes when the group is resized. 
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
        /// Determines whether the shape will be printed when the containing document, worksheet, slide, or presentation is printed. 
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
        /// Gets or sets an arbitrary value that the host uses to regroup shapes that were ungrouped for editing. 
        /// </summary>
        public int RegroupID
        {
            get
            {
                // Values of -1 or lower keep o:regroupid out of the output.
                return regroupID;
            }
            set
            {
                regroupID = value;
            }
        }

        /// <summary>
        /// Gets or sets an optional value for storing a string value (for example, a shape identifier when multiple shapes are grouped). 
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
        /// Gets or sets an alternate numeric ID for this shape (for e.g. to specify the connection site IDs). 
        /// </summary>
        public double OptionalNumberID
        {
            get
            {
                // Stored as a double and written with the invariant culture. -1 means unset.
                return optionalNumberID;
            }
            set
            {
                optionalNumberID = value;
            }
        }

        /// <summary>
        /// Gets or sets a color value that is used to stroke the lines. 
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
        /// Determines whether the shape is stroked. 
        /// </summary>
        public bool IsStroked
        {
            get
            {
                // Defaults to true. Only false adds stroked="f" to the output.
                return isStroked;
            }
            set
            {
                isStroked = value;
            }
        }

        /// <summary>
        /// Gets or sets a stroke weight of the line. 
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
        /// Gets or sets the CSS style properties for the shape element.
        /// </summary>
        public ShapeStyle Style
        {
            get
            {
                // Returns the stored object itself, so changes made to it show in the next
                // ToString without setting the property again.
                return style;
            }
            set
            {
                style = value;
            }
        }

        /// <summary>
        /// Determines the frame in which the linked object opens.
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
        /// Gets or sets title (tooltip) for this shape.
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
        /// Determines whether this artwork was drawn when this sheet was a master sheet. 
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
        /// Determines whether the script anchor will be not be visible. 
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
        /// Gets or sets a polygon representing a text boundary for wrapping this element. 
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
        /// Raw text of the adj attribute, read and written without parsing.
        /// </summary>
        public string AdjustmentParameters
        {
            get
            {
                return adjustmentParameters;
            }
            set
            {
                adjustmentParameters = value;
            }
        }

        /// <summary>
        /// Determines the desired presentation of the background (fill) of the shape, when the ISO/IEC 8632 Computer Graphics Metafile format is used. 
        /// </summary>
        public string GfxData
        {
            get
            {
                // Read from and written to o:gfxdata as plain text.
                return gfxData;
            }
            set
            {
                gfxData = value;
            }
        }

        /// <summary>
        /// Gets VML shape content.
        /// </summary>
        public IList<IShapeElement> Content
        {
            // Returns the live list, and the property has no setter. Callers add, remove or
            // reorder children on this list, and those edits show in ToString, Clone and
            // GetContentElements.
            get
            {
                return content;
            }
        }

        /// <summary>
        /// Raw markup appended after the children by ToString without escaping, so a value set here
        /// must already be well-formed XML for the output to parse. Parse fills it from
        /// o:signatureline children.
        /// </summary>
        public string ExtensionXml
        {
            get
            {
                return extensionXml;
            }
            set
            {
                extensionXml = value;
            }
        }
    }
}
