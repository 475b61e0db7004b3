/*
 * Models a VML rectangle element: it reads the element's attributes and known child elements from
 * a SaxParser, keeps them in fields exposed as properties, and writes them back out as a v:rect
 * XML string. The internal constructor runs Parse, which reads every attribute of the current
 * start element and then moves the reader forward, building a child object for each recognized
 * fill, path, stroke, text, lock, border and similar element, until the rectangle's own end tag or
 * empty start tag is reached. Optional numbers use -1 and enums use None to mean unset, and
 * ToString writes only attributes that differ from those defaults. Clone copies every field and
 * deep-copies the children and style, and GetContentElements flattens the child tree into a new
 * list.
 */
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Vml
{
    /// <summary>
    /// Holds one rectangle's settings and its ordered child elements; the typed Clone is also
    /// exposed through IGroupElement and IVmlElement by the explicit implementations further down.
    /// </summary>
    public class Rectangle : IVmlElement, IContentElement, IGroupElement
    {
        #region Fields

        /// <summary>
        /// Null means the attribute is absent. Every string field here is written by ToString only
        /// when it is non-null, so an empty string still produces an attribute with an empty value,
        /// and an attribute that Parse found with an empty value is written back the same way.
        /// </summary>
        private string alternateText;
        /// <summary>
        /// The four border colours are read from and written to the office namespace, using
        /// GroupExtensions.Officespace when parsing and GroupExtensions.OfficePrefix when writing.
        /// </summary>
        private string bottomBorderColor;
        private string leftBorderColor;
        private string rightBorderColor;
        private string topBorderColor;
        /// <summary>
        /// Flag fields default to false and ToString writes them only when true, and then always as
        /// the literal value t; a false flag leaves no attribute in the output at all.
        /// </summary>
        private bool allowInCell;
        private bool allowOverlap;
        /// <summary>
        /// None is the unset marker for all three black-and-white modes: Parse leaves None when the
        /// attribute is missing or empty, and ToString skips the attribute while the value is None.
        /// </summary>
        private BlackWhiteMode blackWhiteMode = BlackWhiteMode.None;
        private BlackWhiteMode normalBlackWhiteMode = BlackWhiteMode.None;
        private BlackWhiteMode pureBlackWhiteMode = BlackWhiteMode.None;
        private string chromaKey;
        /// <summary>
        /// Stored as the raw attribute text; nothing here parses or checks it.
        /// </summary>
        private string cssReference;
        private bool enableClipping;
        private bool clipToWrap;
        /// <summary>
        /// None means unset, and ToString emits connecttype only for other values, converted back
        /// to text by Util.ConvertConnectorTypeToString.
        /// </summary>
        private ConnectorType connectorType = ConnectorType.None;
        /// <summary>
        /// The three diagram IDs use -1 as unset. ToString writes them only when greater than -1,
        /// so 0 is a real value and any negative number is treated as if it had never been set.
        /// </summary>
        private int diagramNodeLayoutID = -1;
        private int diagramNodeRecentLayoutID = -1;
        private int diagramNodeID = -1;
        private bool insetBorderFromPath;
        private bool isGraphicalBullet;
        private bool enableButtonPressBehavior;
        /// <summary>
        /// Origin and size are kept as the raw attribute text, not split into numbers, and are
        /// written back unchanged apart from XML encoding.
        /// </summary>
        private string coordinateSpaceOrigin;
        private string coordinateSpaceSize;
        private bool enableDoubleClickNotification;
        /// <summary>
        /// Defaults to true, unlike the other flags. ToString writes the filled attribute only when
        /// this is false, and then with the value f, so an explicit true in the source is not
        /// reproduced but its meaning is kept.
        /// </summary>
        private bool isFilled = true;
        private string fillColor;
        private bool forceDash;
        private bool isHorizontalRule;
        /// <summary>
        /// None means no alignment was given; ToString emits hralign only for other values.
        /// </summary>
        private HorizontalAlignmentType horizontalRuleAlignment = HorizontalAlignmentType.None;
        private bool enableHorizontalRule3DShading;
        /// <summary>
        /// Double with -1 as unset. Parse and ToString both use the invariant culture, so 50.5 is
        /// read from and written as the text 50.5 whatever the machine's decimal separator is.
        /// </summary>
        private double horizontalRuleLengthPercentage = -1;
        private bool enableHorizontalRuleStandardDisplay;
        private string id;
        /// <summary>
        /// None means unset; ToString emits insetmode only for other values.
        /// </summary>
        private InsetMode textInsetMode = InsetMode.None;
        /// <summary>
        /// Integer with -1 as unset, written as regroupid only when greater than -1.
        /// </summary>
        private int regroupID = -1;
        /// <summary>
        /// Stored as a double with -1 as unset, written as spid in the invariant culture; for
        /// example 1025 is written back as 1025.
        /// </summary>
        private double optionalNumberID = -1;
        private bool existsInMasterSlide;
        private bool hideScriptAnchor;
        private bool isEmbeddedObject;
        private bool displayEmbeddedObjectAsIcon;
        private bool hideShapeHandle;
        private string hyperlinkTarget;
        private string opacity;
        private bool preferRelativeResize;
        private bool print;
        private string optionalStringID;
        private string strokeColor;
        /// <summary>
        /// Defaults to true like isFilled; ToString writes the stroked attribute only when this is
        /// false, with the value f.
        /// </summary>
        private bool isStroked = true;
        private string strokeWeight;
        /// <summary>
        /// Parsed from the style attribute text; stays null when the attribute is missing or empty.
        /// </summary>
        private ShapeStyle style;
        private string target;
        private string title;
        private string boundingPolygon;
        /// <summary>
        /// Raw text of the gfxdata attribute in the office namespace, stored and written back
        /// without interpretation beyond XML encoding.
        /// </summary>
        private string gfxData;
        /// <summary>
        /// Child elements in document order. Parse appends to it, Clone fills the copy with clones
        /// of each item, and ToString writes the items in this same order between the rect tags.
        /// The Content property hands out this list itself, not a copy.
        /// </summary>
        private IList<IShapeElement> content = new List<IShapeElement>();

        #endregion Fields

        /// <summary>
        /// Leaves every field at its default: strings and style null, flags false except isFilled
        /// and isStroked, enums None, numbers -1, and content empty. With those values ToString
        /// returns &lt;v:rect &gt;&lt;/v:rect&gt;.
        /// </summary>
        public Rectangle()
        {
        }

        #region Internal Methods

        /// <summary>
        /// The reader must already be positioned on the rectangle's start element, because Parse
        /// reads the attributes from the current node before it moves on. When the constructor
        /// returns, the reader sits on the rectangle's end tag, or still on its start tag if the
        /// element was empty.
        /// </summary>
        internal Rectangle(SaxParser parser)
        {
            Parse(parser);
        }

        /// <summary>
        /// Works in two phases: it first reads all attributes from the start element, then moves
        /// through the child nodes. The order matters, because XmlReader.GetAttribute reads
        /// attributes only from the node the reader is on, and that node is lost once the loop
        /// calls Read.
        /// </summary>
        private void Parse(SaxParser parser)
        {
            // Local name of the rectangle element, used only by the exit test at the bottom of the
            // loop to recognize the rectangle's own end.
            string nodeName = Resource.GetString("RectangleName");

            // Read with a literal name and no namespace. XmlReader.GetAttribute returns null when
            // the attribute is absent, which keeps the field at its unset value.
            alternateText = parser.Reader.GetAttribute("alternateText");
            // The two-argument GetAttribute matches on local name and namespace URI, so the
            // attribute has to be in the office namespace whatever prefix the document gives it.
            bottomBorderColor = parser.Reader.GetAttribute(Resource.GetString("AttributeBottomBorderColor"), GroupExtensions.Officespace);
            leftBorderColor = parser.Reader.GetAttribute(Resource.GetString("AttributeLeftBorderColor"), GroupExtensions.Officespace);
            rightBorderColor = parser.Reader.GetAttribute(Resource.GetString("AttributeRightBorderColor"), GroupExtensions.Officespace);
            topBorderColor = parser.Reader.GetAttribute(Resource.GetString("AttributeTopBorderColor"), GroupExtensions.Officespace);
            // Attributes read without a namespace argument match only attributes that have no
            // namespace.
            chromaKey = parser.Reader.GetAttribute(Resource.GetString("AttributeChromaKey"));
            cssReference = parser.Reader.GetAttribute(Resource.GetString("AttributeCssReference"));
            coordinateSpaceOrigin = parser.Reader.GetAttribute(Resource.GetString("AttributeCoordinateSpaceOrigin"));
            coordinateSpaceSize = parser.Reader.GetAttribute(Resource.GetString("AttributeCoordinateSpaceSize"));
            fillColor = parser.Reader.GetAttribute(Resource.GetString("AttributeFillColor"));
            hyperlinkTarget = parser.Reader.GetAttribute(Resource.GetString("AttributeHyperlinkTarget"));
            id = parser.Reader.GetAttribute(Resource.GetString("AttributeID"));
            opacity = parser.Reader.GetAttribute(Resource.GetString("AttributeOpacity"));
            optionalStringID = parser.Reader.GetAttribute(Resource.GetString("AttributeOptionalStringID"), GroupExtensions.Officespace);
            strokeColor = parser.Reader.GetAttribute(Resource.GetString("AttributeStrokeColor"));
            strokeWeight = parser.Reader.GetAttribute(Resource.GetString("AttributeStrokeWeight"));
            target = parser.Reader.GetAttribute(Resource.GetString("AttributeTarget"));
            title = parser.Reader.GetAttribute(Resource.GetString("AttributeTitle"));
            boundingPolygon = parser.Reader.GetAttribute(Resource.GetString("AttributeBoundingPolygon"));
            // Read with a literal local name in the office namespace instead of a resource string.
            gfxData = parser.Reader.GetAttribute("gfxdata", GroupExtensions.Officespace);

            // Attributes that need conversion are read as strings here and converted below, each
            // behind a null-or-empty check.
            string allowInCellValue = parser.Reader.GetAttribute(Resource.GetString("AttributeAllowInCell"), GroupExtensions.Officespace);
            string allowOverlapValue = parser.Reader.GetAttribute(Resource.GetString("AttributeAllowOverlap"), GroupExtensions.Officespace);
            string blackWhiteModeValue = parser.Reader.GetAttribute(Resource.GetString("AttributeBlackWhiteMode"), GroupExtensions.Officespace);
            string normalBlackWhiteModeValue = parser.Reader.GetAttribute(Resource.GetString("AttributeNormalBlackWhiteMode"), GroupExtensions.Officespace);
            string pureBlackWhiteModeValue = parser.Reader.GetAttribute(Resource.GetString("AttributePureBlackWhiteMode"), GroupExtensions.Officespace);
            string enableClippingValue = parser.Reader.GetAttribute(Resource.GetString("AttributeEnableClipping"), GroupExtensions.Officespace);
            string clipToWrapValue = parser.Reader.GetAttribute(Resource.GetString("AttributeClipToWrap"), GroupExtensions.Officespace);
            string connectorTypeValue = parser.Reader.GetAttribute(Resource.GetString("AttributeConnectorType"), GroupExtensions.Officespace);
            string diagramNodeLayoutIDValue = parser.Reader.GetAttribute(Resource.GetString("AttributeDiagramNodeLayoutID"), GroupExtensions.Officespace);
            string diagramNodeRecentLayoutIDValue = parser.Reader.GetAttribute(Resource.GetString("AttributeDiagramNodeRecentLayoutID"), GroupExtensions.Officespace);
            string diagramNodeIDValue = parser.Reader.GetAttribute(Resource.GetString("AttributeDiagramNodeID"), GroupExtensions.Officespace);
            string enableDoubleClickNotificationValue = parser.Reader.GetAttribute(Resource.GetString("AttributeEnableDoubleClickNotification"), GroupExtensions.Officespace);
            // The filled flag is looked up without a namespace, while ToString writes it with the
            // office prefix.
            string isFilledValue = parser.Reader.GetAttribute(Resource.GetString("AttributeIsFilled"));
            string forceDashValue = parser.Reader.GetAttribute(Resource.GetString("AttributeForceDash"), GroupExtensions.Officespace);
            string isHorizontalRuleValue = parser.Reader.GetAttribute(Resource.GetString("AttributeIsHorizontalRule"), GroupExtensions.Officespace);
            string horizontalRuleAlignmentValue = parser.Reader.GetAttribute(Resource.GetString("AttributeHorizontalRuleAlignment"), GroupExtensions.Officespace);
            string enableHorizontalRule3DShadingValue = parser.Reader.GetAttribute(Resource.GetString("AttributeEnableHorizontalRule3DShading"), GroupExtensions.Officespace);
            string horizontalRuleLengthPercentageValue = parser.Reader.GetAttribute(Resource.GetString("AttributeHorizontalRuleLengthPercentage"), GroupExtensions.Officespace);
            string enableHorizontalRuleStandardDisplayValue = parser.Reader.GetAttribute(Resource.GetString("AttributeEnableHorizontalRuleStandardDisplay"), GroupExtensions.Officespace);
            string textInsetModeValue = parser.Reader.GetAttribute(Resource.GetString("AttributeTextInsetMode"), GroupExtensions.Officespace);
            string insetBorderFromPathValue = parser.Reader.GetAttribute(Resource.GetString("InsetBorderFromPath"));
            string isEmbeddedObjectValue = parser.Reader.GetAttribute(Resource.GetString("IsEmbeddedObject"), GroupExtensions.Officespace);
            string displayEmbeddedObjectAsIconValue = parser.Reader.GetAttribute(Resource.GetString("DisplayEmbeddedObjectAsIcon"), GroupExtensions.Officespace);
            string hideShapeHandleValue = parser.Reader.GetAttribute(Resource.GetString("HideShapeHandle"), GroupExtensions.Officespace);
            string isGraphicalBulletValue = parser.Reader.GetAttribute(Resource.GetString("AttributeIsGraphicalBullet"), GroupExtensions.Officespace);
            string enableButtonPressBehaviorValue = parser.Reader.GetAttribute(Resource.GetString("AttributeEnableButtonPressBehavior"), GroupExtensions.Officespace);
            string isStrokedValue = parser.Reader.GetAttribute(Resource.GetString("AttributeIsStroked"));
            string preferRelativeResizeValue = parser.Reader.GetAttribute(Resource.GetString("AttributePerferRelativeResize"), GroupExtensions.Officespace);
            string printValue = parser.Reader.GetAttribute(Resource.GetString("AttributePrint"));
            string regroupIDValue = parser.Reader.GetAttribute(Resource.GetString("AttributeRegroupID"), GroupExtensions.Officespace);
            string optionalNumberIDValue = parser.Reader.GetAttribute(Resource.GetString("AttributeOptionalNumberID"), GroupExtensions.Officespace);
            string styleValue = parser.Reader.GetAttribute(Resource.GetString("AttributeStyle"));
            string existsInMasterSlideValue = parser.Reader.GetAttribute(Resource.GetString("AttributeExistsInMasterSlide"), GroupExtensions.Officespace);
            string hideScriptAnchorValue = parser.Reader.GetAttribute(Resource.GetString("AttributeHideScriptAnchor"), GroupExtensions.Officespace);

            // Each guard treats a missing attribute and an empty one the same way and keeps the
            // field's default. For example, allowincell="" leaves allowInCell false, and filled=""
            // leaves isFilled true.
            if (allowInCellValue != null && allowInCellValue.Length > 0)
            {
                // Util.ConvertToBool does the text-to-flag mapping; Parse itself does not check
                // which strings it accepts.
                allowInCell = Util.ConvertToBool(allowInCellValue);
            }

            if (allowOverlapValue != null && allowOverlapValue.Length > 0)
            {
                allowOverlap = Util.ConvertToBool(allowOverlapValue);
            }

            if (isGraphicalBulletValue != null && isGraphicalBulletValue.Length > 0)
            {
                isGraphicalBullet = Util.ConvertToBool(isGraphicalBulletValue);
            }

            if (enableButtonPressBehaviorValue != null && enableButtonPressBehaviorValue.Length > 0)
            {
                enableButtonPressBehavior = Util.ConvertToBool(enableButtonPressBehaviorValue);
            }

            if (blackWhiteModeValue != null && blackWhiteModeValue.Length > 0)
            {
                // Text-to-enum mapping is left to Util.ConvertToBlackWhiteMode; the same converter
                // serves the normal and pure modes below.
                blackWhiteMode = Util.ConvertToBlackWhiteMode(blackWhiteModeValue);
            }

            if (normalBlackWhiteModeValue != null && normalBlackWhiteModeValue.Length > 0)
            {
                normalBlackWhiteMode = Util.ConvertToBlackWhiteMode(normalBlackWhiteModeValue);
            }

            if (pureBlackWhiteModeValue != null && pureBlackWhiteModeValue.Length > 0)
            {
                pureBlackWhiteMode = Util.ConvertToBlackWhiteMode(pureBlackWhiteModeValue);
            }

            if (enableClippingValue != null && enableClippingValue.Length > 0)
            {
                enableClipping = Util.ConvertToBool(enableClippingValue);
            }

            if (clipToWrapValue != null && clipToWrapValue.Length > 0)
            {
                clipToWrap = Util.ConvertToBool(clipToWrapValue);
            }

            if (connectorTypeValue != null && connectorTypeValue.Length > 0)
            {
                // Util.ConvertToConnectorType turns the text into the enum, and ToString uses the
                // matching ConvertConnectorTypeToString to write it back.
                connectorType = Util.ConvertToConnectorType(connectorTypeValue);
            }

            // int.Parse uses the current culture and throws FormatException on non-numeric text or
            // OverflowException outside the int range, and the exception propagates out of the
            // constructor. For example, "7" gives 7.
            if (diagramNodeLayoutIDValue != null && diagramNodeLayoutIDValue.Length > 0)
            {
                diagramNodeLayoutID = int.Parse(diagramNodeLayoutIDValue);
            }

            if (diagramNodeRecentLayoutIDValue != null && diagramNodeRecentLayoutIDValue.Length > 0)
            {
                diagramNodeRecentLayoutID = int.Parse(diagramNodeRecentLayoutIDValue);
            }

            if (diagramNodeIDValue != null && diagramNodeIDValue.Length > 0)
            {
                diagramNodeID = int.Parse(diagramNodeIDValue);
            }

            if (enableDoubleClickNotificationValue != null && enableDoubleClickNotificationValue.Length > 0)
            {
                enableDoubleClickNotification = Util.ConvertToBool(enableDoubleClickNotificationValue);
            }

            // A present, non-empty filled value is the only way to change the default of true.
            if (isFilledValue != null && isFilledValue.Length > 0)
            {
                isFilled = Util.ConvertToBool(isFilledValue);
            }

            if (forceDashValue != null && forceDashValue.Length > 0)
            {
                forceDash = Util.ConvertToBool(forceDashValue);
            }

            if (isHorizontalRuleValue != null && isHorizontalRuleValue.Length > 0)
            {
                isHorizontalRule = Util.ConvertToBool(isHorizontalRuleValue);
            }

            if (horizontalRuleAlignmentValue != null && horizontalRuleAlignmentValue.Length > 0)
            {
                horizontalRuleAlignment = Util.ConvertToHorizontalAlignment(horizontalRuleAlignmentValue);
            }

            if (enableHorizontalRule3DShadingValue != null && enableHorizontalRule3DShadingValue.Length > 0)
            {
                enableHorizontalRule3DShading = Util.ConvertToBool(enableHorizontalRule3DShadingValue);
            }

            // A value of "-1" parses to -1 and so looks unset to ToString, exactly like a missing
            // attribute.
            if (horizontalRuleLengthPercentageValue != null && horizontalRuleLengthPercentageValue.Length > 0)
            {
                // The invariant culture fixes the decimal separator to a dot, so "12.5" parses to
                // 12.5 on any machine; text that is not a number throws FormatException out of the
                // constructor.
                horizontalRuleLengthPercentage = double.Parse(horizontalRuleLengthPercentageValue, System.Globalization.CultureInfo.InvariantCulture);
            }

            if (enableHorizontalRuleStandardDisplayValue != null && enableHorizontalRuleStandardDisplayValue.Length > 0)
            {
                enableHorizontalRuleStandardDisplay = Util.ConvertToBool(enableHorizontalRuleStandardDisplayValue);
            }

            if (textInsetModeValue != null && textInsetModeValue.Length > 0)
            {
                textInsetMode = Util.ConvertToInsetMode(textInsetModeValue);
            }

            if (insetBorderFromPathValue != null && insetBorderFromPathValue.Length > 0)
            {
                insetBorderFromPath = Util.ConvertToBool(insetBorderFromPathValue);
            }

            if (isEmbeddedObjectValue != null && isEmbeddedObjectValue.Length > 0)
            {
                isEmbeddedObject = Util.ConvertToBool(isEmbeddedObjectValue);
            }

            if (displayEmbeddedObjectAsIconValue != null && displayEmbeddedObjectAsIconValue.Length > 0)
            {
                displayEmbeddedObjectAsIcon = Util.ConvertToBool(displayEmbeddedObjectAsIconValue);
            }

            if (hideShapeHandleValue != null && hideShapeHandleValue.Length > 0)
            {
                hideShapeHandle = Util.ConvertToBool(hideShapeHandleValue);
            }

            // A present, non-empty stroked value is the only way to change the default of true.
            if (isStrokedValue != null && isStrokedValue.Length > 0)
            {
                isStroked = Util.ConvertToBool(isStrokedValue);
            }

            if (preferRelativeResizeValue != null && preferRelativeResizeValue.Length > 0)
            {
                preferRelativeResize = Util.ConvertToBool(preferRelativeResizeValue);
            }

            if (printValue != null && printValue.Length > 0)
            {
                print = Util.ConvertToBool(printValue);
            }

            if (regroupIDValue != null && regroupIDValue.Length > 0)
            {
                // Parsed with int.Parse; any negative result is omitted again by ToString because
                // the write test is greater than -1.
                regroupID = int.Parse(regroupIDValue);
            }

            if (optionalNumberIDValue != null && optionalNumberIDValue.Length > 0)
            {
                // Parsed as a double in the invariant culture, so a value such as "1025" becomes
                // 1025.0 and is written back as 1025.
                optionalNumberID = double.Parse(optionalNumberIDValue, System.Globalization.CultureInfo.InvariantCulture);
            }

            if (styleValue != null && styleValue.Length > 0)
            {
                // ShapeStyle receives the raw style text and does its own parsing; an empty style
                // attribute leaves style null.
                style = new ShapeStyle(styleValue);
            }

            if (existsInMasterSlideValue != null && existsInMasterSlideValue.Length > 0)
            {
                existsInMasterSlide = Util.ConvertToBool(existsInMasterSlideValue);
            }

            if (hideScriptAnchorValue != null && hideScriptAnchorValue.Length > 0)
            {
                hideScriptAnchor = Util.ConvertToBool(hideScriptAnchorValue);
            }

            // Walks the nodes after the start element one at a time. Each pass first checks
            // whether the current node is a known child start element, then checks whether it is
            // the rectangle's end, and only then advances the reader.
            while (true)
            {
                // Each branch matches on three things: the node is a start element, its local name
                // equals the resource name, and its namespace is the one expected for that child.
                // VML children use GroupExtensions.Namespace, while later branches use the office,
                // Excel and Word namespaces.
                if (parser.Reader.IsStartElement() && parser.Reader.LocalName == Resource.GetString("FillName") && parser.Reader.NamespaceURI == GroupExtensions.Namespace)
                {
                    // The child constructor receives the same parser and reads its element from
                    // the shared reader, so the content order follows document order. Reader
                    // movement inside the constructor carries over into the exit test that
                    // follows.
                    Fill item = new Fill(parser);
                    content.Add(item);
                }
                else if (parser.Reader.IsStartElement() && parser.Reader.LocalName == Resource.GetString("FormulaSetName") && parser.Reader.NamespaceURI == GroupExtensions.Namespace)
                {
                    FormulaSet item = new FormulaSet(parser);
                    content.Add(item);
                }
                else if (parser.Reader.IsStartElement() && parser.Reader.LocalName == Resource.GetString("HandleSetName") && parser.Reader.NamespaceURI == GroupExtensions.Namespace)
                {
                    HandleSet item = new HandleSet(parser);
                    content.Add(item);
                }
                else if (parser.Reader.LocalName == Resource.GetString("ShapePathName") && parser.Reader.NamespaceURI == GroupExtensions.Namespace && parser.Reader.IsStartElement())
                {
                    ShapePath item = new ShapePath(parser);
                    content.Add(item);
                }
                else if (parser.Reader.IsStartElement() && parser.Reader.LocalName == Resource.GetString("StrokeName") && parser.Reader.NamespaceURI == GroupExtensions.Namespace)
                {
                    Stroke item = new Stroke(parser);
                    content.Add(item);
                }
                else if (parser.Reader.IsStartElement() && parser.Reader.LocalName == Resource.GetString("ShadowName") && parser.Reader.NamespaceURI == GroupExtensions.Namespace)
                {
                    Shadow item = new Shadow(parser);
                    content.Add(item);
                }
                else if (parser.Reader.IsStartElement() && parser.Reader.LocalName == Resource.GetString("TextBoxName") && parser.Reader.NamespaceURI == GroupExtensions.Namespace)
                {
                    TextBox item = new TextBox(parser);
                    content.Add(item);
                }
                else if (parser.Reader.IsStartElement() && parser.Reader.LocalName == Resource.GetString("TextPathName") && parser.Reader.NamespaceURI == GroupExtensions.Namespace)
                {
                    TextPath item = new TextPath(parser);
                    content.Add(item);
                }
                else if (parser.Reader.IsStartElement() && parser.Reader.LocalName == Resource.GetString("ImageName") && parser.Reader.NamespaceURI == GroupExtensions.Namespace)
                {
                    Image item = new Image(parser);
                    content.Add(item);
                }
                else if (parser.Reader.IsStartElement() && parser.Reader.LocalName == Resource.GetString("SkewName") && parser.Reader.NamespaceURI == GroupExtensions.Officespace)
                {
                    // Skew, Extrusion, Callout and Lock are recognized only in the office
                    // namespace; a same-named element in the VML namespace would not match any
                    // branch here.
                    Skew item = new Skew(parser);
                    content.Add(item);
                }
                else if (parser.Reader.IsStartElement() && parser.Reader.LocalName == Resource.GetString("ExtrusionName") && parser.Reader.NamespaceURI == GroupExtensions.Officespace)
                {
                    Extrusion item = new Extrusion(parser);
                    content.Add(item);
                }
                else if (parser.Reader.IsStartElement() && parser.Reader.LocalName == Resource.GetString("CalloutName") && parser.Reader.NamespaceURI == GroupExtensions.Officespace)
                {
                    Callout item = new Callout(parser);
                    content.Add(item);
                }
                else if (parser.Reader.IsStartElement() && parser.Reader.LocalName == Resource.GetString("ClientDataName") && parser.Reader.NamespaceURI == GroupExtensions.ExcelNamespace)
                {
                    // ClientData is matched only in the Excel namespace.
                    ClientData item = new ClientData(parser);
                    content.Add(item);
                }
                else if (parser.Reader.IsStartElement() && parser.Reader.LocalName == Resource.GetString("LockName") && parser.Reader.NamespaceURI == GroupExtensions.Officespace)
                {
                    Lock item = new Lock(parser);
                    content.Add(item);
                }
                else if (parser.Reader.IsStartElement() && parser.Reader.LocalName == Resource.GetString("WrapName") && parser.Reader.NamespaceURI == GroupExtensions.WordNamespace)
                {
                    // Wrap and the four border elements are matched only in the Word namespace.
                    Wrap item = new Wrap(parser);
                    content.Add(item);
                }
                else if (parser.Reader.IsStartElement() && parser.Reader.LocalName == Resource.GetString("TopBorderName") && parser.Reader.NamespaceURI == GroupExtensions.WordNamespace)
                {
                    TopBorder item = new TopBorder(parser);
                    content.Add(item);
                }
                else if (parser.Reader.IsStartElement() && parser.Reader.LocalName == Resource.GetString("BottomBorderName") && parser.Reader.NamespaceURI == GroupExtensions.WordNamespace)
                {
                    BottomBorder item = new BottomBorder(parser);
                    content.Add(item);
                }
                else if (parser.Reader.IsStartElement() && parser.Reader.LocalName == Resource.GetString("RightBorderName") && parser.Reader.NamespaceURI == GroupExtensions.WordNamespace)
                {
                    RightBorder item = new RightBorder(parser);
                    content.Add(item);
                }
                else if (parser.Reader.IsStartElement() && parser.Reader.LocalName == Resource.GetString("LeftBorderName") && parser.Reader.NamespaceURI == GroupExtensions.WordNamespace)
                {
                    LeftBorder item = new LeftBorder(parser);
                    content.Add(item);
                }
                else if (parser.Reader.IsStartElement() && parser.Reader.LocalName == Resource.GetString("AnchorLockName") && parser.Reader.NamespaceURI == GroupExtensions.WordNamespace)
                {
                    // AnchorLock is built with its parameterless constructor instead of the
                    // parser, so nothing is read from that element; the Read at the bottom of the
                    // loop moves past it.
                    AnchorLock item = new AnchorLock();
                    content.Add(item);
                }

                // Stops on the rectangle's end tag, or on an empty start tag. On the first pass
                // the reader is still on the rectangle's own start element, so <v:rect .../> with
                // no children ends here at once, without a Read.
                if (parser.Reader.LocalName == nodeName && parser.Reader.NamespaceURI == GroupExtensions.Namespace && (parser.Reader.NodeType == XmlNodeType.EndElement || parser.Reader.IsEmptyElement))
                {
                    break;
                }

                // Nodes that match no branch, such as whitespace, text or elements of unknown
                // names, are passed over one by one and are not stored, so they do not appear in
                // ToString output.
                parser.Reader.Read();
            }
        }

        #endregion Internal Methods

        #region Public Methods

        /// <summary>
        /// Returns a list of all shape content elements in the shape.
        /// </summary>
        /// <returns></returns>
        public IList<IContentElement> GetContentElements()
        {
            // Builds a new list on each call, so changing the returned list never changes content.
            // The rectangle itself is not included.
            IList<IContentElement> list = new List<IContentElement>();

            // foreach casts each IShapeElement to IContentElement, so every item in content must
            // implement IContentElement; an item that does not throws InvalidCastException here.
            foreach (IContentElement item in content)
            {
                // Pre-order: each item comes before whatever its own GetContentElements returns.
                // For example, with content [Fill, TextBox] and the TextBox returning [X], the
                // result is [Fill, TextBox, X]. Because this calls a method on each item, a null
                // entry in content throws NullReferenceException here, even though ToString skips
                // nulls.
                list.Add(item);

                foreach (IContentElement element in item.GetContentElements())
                {
                    list.Add(element);
                }
            }

            return list;
        }

        /// <summary>
        /// Makes a deep copy (clone) of a rectangle.
        /// </summary>
        /// <returns>A new Rectangle that is a copy of this instance.</returns>
        public Rectangle Clone()
        {
            // Starts from the parameterless constructor, so the copy gets its own empty content
            // list before the items are added to it.
            Rectangle copy = new Rectangle();

            // Value-type fields and strings are assigned directly. Strings are immutable in .NET,
            // so sharing them between the original and the copy is harmless.
            copy.allowInCell = allowInCell;
            copy.allowOverlap = allowOverlap;
            copy.alternateText = alternateText;
            copy.blackWhiteMode = blackWhiteMode;
            copy.boundingPolygon = boundingPolygon;
            copy.gfxData = gfxData;

            // Each child is replaced by its own Clone, so editing a child of the copy leaves the
            // original untouched. The order of the children is kept.
            foreach (IShapeElement item in content)
            {
                copy.content.Add(item.Clone());
            }

            copy.chromaKey = chromaKey;
            copy.cssReference = cssReference;
            copy.enableClipping = enableClipping;
            copy.clipToWrap = clipToWrap;
            copy.connectorType = connectorType;
            copy.coordinateSpaceOrigin = coordinateSpaceOrigin;
            copy.coordinateSpaceSize = coordinateSpaceSize;
            copy.diagramNodeLayoutID = diagramNodeLayoutID;
            copy.diagramNodeRecentLayoutID = diagramNodeRecentLayoutID;
            copy.diagramNodeID = diagramNodeID;
            copy.enableDoubleClickNotification = enableDoubleClickNotification;
            copy.enableButtonPressBehavior = enableButtonPressBehavior;
            copy.bottomBorderColor = bottomBorderColor;
            copy.displayEmbeddedObjectAsIcon = displayEmbeddedObjectAsIcon;
            copy.enableHorizontalRule3DShading = enableHorizontalRule3DShading;
            copy.insetBorderFromPath = insetBorderFromPath;
            copy.isGraphicalBullet = isGraphicalBullet;
            copy.isEmbeddedObject = isEmbeddedObject;
            copy.existsInMasterSlide = existsInMasterSlide;
            copy.fillColor = fillColor;
            copy.isFilled = isFilled;
            copy.forceDash = forceDash;
            copy.isHorizontalRule = isHorizontalRule;
            copy.horizontalRuleAlignment = horizontalRuleAlignment;
            copy.horizontalRuleLengthPercentage = horizontalRuleLengthPercentage;
            copy.hyperlinkTarget = hyperlinkTarget;
            copy.enableHorizontalRuleStandardDisplay = enableHorizontalRuleStandardDisplay;
            copy.id = id;
            copy.leftBorderColor = leftBorderColor;
            copy.normalBlackWhiteMode = normalBlackWhiteMode;
            copy.opacity = opacity;
            copy.optionalStringID = optionalStringID;
            copy.optionalNumberID = optionalNumberID;
            copy.strokeColor = strokeColor;
            copy.isStroked = isStroked;
            copy.pureBlackWhiteMode = pureBlackWhiteMode;
            copy.regroupID = regroupID;
            copy.rightBorderColor = rightBorderColor;
            copy.strokeWeight = strokeWeight;
            copy.preferRelativeResize = preferRelativeResize;
            copy.hideScriptAnchor = hideScriptAnchor;
            copy.print = print;
            copy.hideShapeHandle = hideShapeHandle;
            // The style is cloned rather than shared, and a null style stays null.
            copy.style = style != null ? style.Clone() : null;
            copy.target = target;
            copy.textInsetMode = textInsetMode;
            copy.title = title;
            copy.topBorderColor = topBorderColor;

            return copy;
        }

        /// <summary>
        /// Explicit implementations return the typed copy, so callers holding only the interface
        /// get the same deep copy as Rectangle.Clone.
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
        /// Converts the value of this instance to a Xml formatted string.
        /// </summary>
        /// <returns>A string that represents the value of this instance.</returns>
        public override string ToString()
        {
            // Collects attributes by string concatenation. Every entry ends with a space, so the
            // opening tag always has a space before the closing bracket.
            string attributes = "";

            if (alternateText != null)
            {
                // String attributes go through XmlUtil.Encode before being placed between the
                // double quotes.
                attributes += "alternateText=\"" + XmlUtil.Encode(alternateText) + "\" ";
            }

            if (bottomBorderColor != null)
            {
                // Office attributes use GroupExtensions.OfficePrefix, while the element name
                // itself is hard-coded as v:rect further down. Whatever namespace declarations the
                // prefixes need are not written by this method.
                attributes += GroupExtensions.OfficePrefix + ":bottomBorderColor=\"" + XmlUtil.Encode(bottomBorderColor) + "\" ";
            }

            if (leftBorderColor != null)
            {
                attributes += GroupExtensions.OfficePrefix + ":leftBorderColor=\"" + XmlUtil.Encode(leftBorderColor) + "\" ";
            }

            if (rightBorderColor != null)
            {
                attributes += GroupExtensions.OfficePrefix + ":rightBorderColor=\"" + XmlUtil.Encode(rightBorderColor) + "\" ";
            }

            if (topBorderColor != null)
            {
                attributes += GroupExtensions.OfficePrefix + ":topBorderColor=\"" + XmlUtil.Encode(topBorderColor) + "\" ";
            }

            if (chromaKey != null)
            {
                // Lower-case attribute names without a prefix are written for chromakey,
                // cssreference, fillcolor, href, id, opacity, strokecolor, strokeweight, target
                // and bwpolygonpoints.
                attributes += "chromakey=\"" + XmlUtil.Encode(chromaKey) + "\" ";
            }

            if (cssReference != null)
            {
                attributes += "cssreference=\"" + XmlUtil.Encode(cssReference) + "\" ";
            }

            if (coordinateSpaceOrigin != null)
            {
                // Origin and size are written with the office prefix as coordorigin and coordsize.
                attributes += GroupExtensions.OfficePrefix + ":coordorigin=\"" + XmlUtil.Encode(coordinateSpaceOrigin) + "\" ";
            }

            if (coordinateSpaceSize != null)
            {
                attributes += GroupExtensions.OfficePrefix + ":coordsize=\"" + XmlUtil.Encode(coordinateSpaceSize) + "\" ";
            }

            if (fillColor != null)
            {
                attributes += "fillcolor=\"" + XmlUtil.Encode(fillColor) + "\" ";
            }

            if (gfxData != null)
            {
                attributes += GroupExtensions.OfficePrefix + ":gfxdata=\"" + XmlUtil.Encode(gfxData) + "\" ";
            }

            if (hyperlinkTarget != null)
            {
                // The hyperlink target is written as href.
                attributes += "href=\"" + XmlUtil.Encode(hyperlinkTarget) + "\" ";
            }

            if (id != null)
            {
                attributes += "id=\"" + XmlUtil.Encode(id) + "\" ";
            }

            if (opacity != null)
            {
                attributes += "opacity=\"" + XmlUtil.Encode(opacity) + "\" ";
            }

            if (optionalStringID != null)
            {
                // The optional string ID is written as the oned attribute in the office namespace.
                attributes += GroupExtensions.OfficePrefix + ":oned=\"" + XmlUtil.Encode(optionalStringID) + "\" ";
            }

            if (strokeColor != null)
            {
                attributes += "strokecolor=\"" + XmlUtil.Encode(strokeColor) + "\" ";
            }

            if (strokeWeight != null)
            {
                attributes += "strokeweight=\"" + XmlUtil.Encode(strokeWeight) + "\" ";
            }

            // Written only when the style produces non-empty text, so a ShapeStyle with nothing
            // set leaves no empty style attribute. Its text is inserted as ShapeStyle.ToString
            // returns it, with no XmlUtil.Encode step here.
            if (style != null && style.ToString().Length > 0)
            {
                attributes += "style=\"" + style.ToString() + "\" ";
            }

            if (target != null)
            {
                attributes += "target=\"" + XmlUtil.Encode(target) + "\" ";
            }

            if (title != null) 
            {
                // The title is written with the office prefix as title.
                attributes += GroupExtensions.OfficePrefix + ":title=\"" + XmlUtil.Encode(title) + "\" ";
            }

            if (boundingPolygon != null)
            {
                attributes += "bwpolygonpoints=\"" + XmlUtil.Encode(boundingPolygon) + "\" ";
            }

            // Flags from here on are written only when true, always with the value t; a false flag
            // and a missing attribute produce the same output.
            if (allowInCell)
            {
                attributes += GroupExtensions.OfficePrefix + ":allowincell=\"t\" ";
            }

            if (allowOverlap)
            {
                attributes += GroupExtensions.OfficePrefix + ":allowoverlap=\"t\" ";
            }

            if (isGraphicalBullet)
            {
                attributes += GroupExtensions.OfficePrefix + ":bullet=\"t\" ";
            }

            if (enableButtonPressBehavior)
            {
                attributes += GroupExtensions.OfficePrefix + ":button=\"t\" ";
            }

            if (blackWhiteMode != BlackWhiteMode.None)
            {
                // Enum values are turned back into text by the Util converters that match the ones
                // Parse used.
                attributes += GroupExtensions.OfficePrefix + ":bwmode=\"" + Util.ConvertBlackWhiteModeToString(blackWhiteMode) + "\" ";
            }

            if (normalBlackWhiteMode != BlackWhiteMode.None)
            {
                attributes += GroupExtensions.OfficePrefix + ":bwnormal=\"" + Util.ConvertBlackWhiteModeToString(normalBlackWhiteMode) + "\" ";
            }

            if (pureBlackWhiteMode != BlackWhiteMode.None)
            {
                attributes += GroupExtensions.OfficePrefix + ":bwpure=\"" + Util.ConvertBlackWhiteModeToString(pureBlackWhiteMode) + "\" ";
            }

            if (enableClipping)
            {
                attributes += GroupExtensions.OfficePrefix + ":clip=\"t\" ";
            }

            if (clipToWrap)
            {
                attributes += GroupExtensions.OfficePrefix + ":cliptowrap=\"t\" ";
            }

            if (connectorType != ConnectorType.None)
            {
                attributes += GroupExtensions.OfficePrefix + ":connecttype=\"" + Util.ConvertConnectorTypeToString(connectorType) + "\" ";
            }

            // The greater-than -1 test makes -1 the unset marker, so a diagramNodeLayoutID of 0 is
            // written as dgmlayout="0" while -1 or any lower value writes nothing.
            if (diagramNodeLayoutID > -1)
            {
                attributes += GroupExtensions.OfficePrefix + ":dgmlayout=\"" + diagramNodeLayoutID.ToString() + "\" ";
            }

            if (diagramNodeRecentLayoutID > -1)
            {
                attributes += GroupExtensions.OfficePrefix + ":dgmlayoutmru=\"" + diagramNodeRecentLayoutID.ToString() + "\" ";
            }

            if (diagramNodeID > -1)
            {
                // diagramNodeID is written as dgmnodekind.
                attributes += GroupExtensions.OfficePrefix + ":dgmnodekind=\"" + diagramNodeID.ToString() + "\" ";
            }

            if (enableDoubleClickNotification) 
            {
                attributes += GroupExtensions.OfficePrefix + ":dgmdblclick=\"t\" ";
            }

            // Inverted test: filled is written only when the shape is not filled, with the value
            // f, because true is the default.
            if (!isFilled) 
            {
                attributes += GroupExtensions.OfficePrefix + ":filled=\"f\" ";
            }

            if (forceDash) 
            {
                attributes += GroupExtensions.OfficePrefix + ":forcedash=\"t\" ";
            }

            if (isHorizontalRule) 
            {
                attributes += GroupExtensions.OfficePrefix + ":hr=\"t\" ";
            }

            if (horizontalRuleAlignment != HorizontalAlignmentType.None)
            {
                attributes += GroupExtensions.OfficePrefix + ":hralign=\"" + Util.ConvertHorizontalAlignmentToString(horizontalRuleAlignment) + "\" ";
            }

            if (enableHorizontalRule3DShading) 
            {
                // enableHorizontalRule3DShading is written as hrnoshade="t" when true.
                attributes += GroupExtensions.OfficePrefix + ":hrnoshade=\"t\" ";
            }

            if (horizontalRuleLengthPercentage > -1)
            {
                // Written in the invariant culture to match Parse; for example 75 gives hrpct="75"
                // and 12.5 gives hrpct="12.5".
                attributes += GroupExtensions.OfficePrefix + ":hrpct=\"" + horizontalRuleLengthPercentage.ToString(System.Globalization.CultureInfo.InvariantCulture) + "\" ";
            }

            if (enableHorizontalRuleStandardDisplay) 
            {
                attributes += GroupExtensions.OfficePrefix + ":hrstd=\"t\" ";
            }
         
            if (textInsetMode != InsetMode.None)
            {
                attributes += GroupExtensions.OfficePrefix + ":insetmode=\"" + Util.ConvertInsetModeToString(textInsetMode) + "\" ";
            }

            if (insetBorderFromPath)
            {
                // insetBorderFromPath is written as insetpen="t" under the office prefix.
                attributes += GroupExtensions.OfficePrefix + ":insetpen=\"t\" ";
            }
            
            if (isEmbeddedObject)
            {
                attributes += GroupExtensions.OfficePrefix + ":ole=\"t\" ";
            }

            if (displayEmbeddedObjectAsIcon)
            {
                attributes += GroupExtensions.OfficePrefix + ":oleicon=\"t\" ";
            }

            if (hideShapeHandle) 
            {
                // The attribute name comes from the same resource key that Parse uses, so the read
                // and the write agree on the name.
                attributes += GroupExtensions.OfficePrefix + ":" + Resource.GetString("HideShapeHandle") + "=\"t\" ";
            }

            if (preferRelativeResize)
            {
                attributes += GroupExtensions.OfficePrefix + ":preferrelative=\"t\" ";
            }

            if (print)
            {
                // print is written without a prefix.
                attributes += "print=\"t\" ";
            }

            if (regroupID > -1)
            {
                attributes += GroupExtensions.OfficePrefix + ":regroupid=\"" + regroupID.ToString() + "\" ";
            }

            if (optionalNumberID > -1)
            {
                // Written in the invariant culture as spid; any negative value is omitted.
                attributes += GroupExtensions.OfficePrefix + ":spid=\"" + optionalNumberID.ToString(System.Globalization.CultureInfo.InvariantCulture) + "\" ";
            }

            // Inverted like filled: stroked="f" is written only when stroking is off.
            if (!isStroked) 
            {
                attributes += GroupExtensions.OfficePrefix + ":stroked=\"f\" ";
            }

            if (existsInMasterSlide)
            {
                // existsInMasterSlide is written as useinpicturemlive="t".
                attributes += GroupExtensions.OfficePrefix + ":useinpicturemlive=\"t\" ";
            }

            if (hideScriptAnchor) 
            {
                attributes += GroupExtensions.OfficePrefix + ":userhidden=\"t\" ";
            }

            // The element is never written as self-closing: even with no content, the output has
            // separate open and close tags. With id "r1", isFilled false and no children, the
            // result is <v:rect id="r1" followed by the office prefix, :filled="f" >, and then
            // </v:rect>.
            string result = "<v:rect " + attributes + ">";
            
            // Children are written in list order by their own ToString; null entries are skipped
            // rather than throwing.
            for(int i = 0; i < content.Count; i++)
            {
                if (content[i] != null)
                {
                    result += content[i].ToString();
                }
            }

            result += "</v:rect>";

            return result;
        }

        #endregion Public Methods

        #region Public Properties

        /// <summary>
        /// If true, specifies that this shape should not be made into a hyperlink if it exists within a table cell.
        /// </summary>
        public bool AllowInCell
        {
            // This and the other properties below read and write their fields directly, with no
            // checks. A value set here reaches XML only through ToString, and only under the
            // default rules noted on the fields.
            get
            {
                return allowInCell;
            }
            // Setting false removes allowincell from ToString output; there is no way to emit an
            // explicit f for this flag.
            set
            {
                allowInCell = value;
            }
        }

        /// <summary>
        /// If true, specifies that text for this shape is allowed to overlap the bounds of the shape as needed.
        /// Otherwise, text should scale proportionally within the shape and not overlap it.
        /// </summary>
        public bool AllowOverlap
        {
            get
            {
                return allowOverlap;
            }
            // false omits allowoverlap from the output.
            set
            {
                allowOverlap = value;
            }
        }

        /// <summary>
        /// Specifies the alternate text for the shape.
        /// </summary>
        public string AlternateText
        {
            get
            {
                return alternateText;
            }
            // null removes the attribute from the output, while an empty string still writes
            // alternateText="".
            set
            {
                alternateText = value;
            }
        }

        /// <summary>
        /// Specifies the color to use for the lower border of the object when bordered to indicate an active shape.
        /// </summary>
        public string BottomBorderColor
        {
            get
            {
                return bottomBorderColor;
            }
            // null omits bottomBorderColor; any other string is XML-encoded and written with the
            // office prefix.
            set
            {
                bottomBorderColor = value;
            }
        }

        /// <summary>
        /// Specifies the color to use for the left border of the object when bordered to indicate an active shape.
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
        /// Specifies the color to use for the right border of the object when bordered to indicate an active shape.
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
        /// Specifies the color to use for the upper border of the object when bordered to indicate an active shape.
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
        /// If true, specifies that the shape is derived from a graphical (rather than text) bullet.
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
        /// If true, specifies that this shape should respond in a manner similar to a button.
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
        /// Specifies how this shape should behave with respect to a monochrome color system.
        /// </summary>
        public BlackWhiteMode BlackWhiteMode
        {
            get
            {
                return blackWhiteMode;
            }
            // BlackWhiteMode.None omits bwmode; every other value goes through
            // Util.ConvertBlackWhiteModeToString.
            set
            {
                blackWhiteMode = value;
            }
        }

        /// <summary>
        /// Specifies how a shape should be rendered relative to the other shapes if a normal black and white conversion should take place.
        /// </summary>
        public BlackWhiteMode NormalBlackWhiteMode
        {
            get
            {
                return normalBlackWhiteMode;
            }
            // None omits bwnormal from the output.
            set
            {
                normalBlackWhiteMode = value;
            }
        }

        /// <summary>
        /// Specifies how this shape should be rendered relative to other shapes if a pure black and white conversion should take place.
        /// </summary>
        public BlackWhiteMode PureBlackWhiteMode
        {
            get
            {
                return pureBlackWhiteMode;
            }
            // None omits bwpure from the output.
            set
            {
                pureBlackWhiteMode = value;
            }
        }

        /// <summary>
        /// Specifies the color that ImageData declares as the transparent color if over or under the declaring Image element.
        /// </summary>
        public string ChromaKey
        {
            get
            {
                return chromaKey;
            }
            // Stored as given and written as chromakey when non-null.
            set
            {
                chromaKey = value;
            }
        }

        /// <summary>
        /// Specifies attributes that are defined using CSS-based style, rather than those elements defined in VML.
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
        /// If true, specifies that the image should be clipped on those sides exceeding a corresponding negative crop value for this image.
        /// </summary>
        public bool EnableClipping
        {
            get
            {
                return enableClipping;
            }
            // Written as clip="t" with the office prefix when true.
            set
            {
                enableClipping = value;
            }
        }

        /// <summary>
        /// If true, indicates that the text wrapping region is additionally restricted by the text path of the containing TextBox element.
        /// </summary>
        public bool ClipToWrap
        {
            get
            {
                return clipToWrap;
            }
            // Written as cliptowrap="t" when true.
            set
            {
                clipToWrap = value;
            }
        }

        /// <summary>
        /// Specifies the relative behavior of the connector shown by a Guide element.
        /// </summary>
        public ConnectorType ConnectorType
        {
            get
            {
                return connectorType;
            }
            // ConnectorType.None omits connecttype from the output.
            set
            {
                connectorType = value;
            }
        }

        /// <summary>
        /// Specify the origin of the internal coordinate system for a shape (independent of the geometry coordinate system).
        /// </summary>
        public string CoordinateSpaceOrigin
        {
            get
            {
                return coordinateSpaceOrigin;
            }
            // Free-form text, written as coordorigin without validation.
            set
            {
                coordinateSpaceOrigin = value;
            }
        }

        /// <summary>
        /// Specifies the dimensions of the internal coordinate system for a shape (independent of the geometry coordinate system).
        /// </summary>
        public string CoordinateSpaceSize
        {
            get
            {
                return coordinateSpaceSize;
            }
            // Free-form text, written as coordsize without validation.
            set
            {
                coordinateSpaceSize = value;
            }
        }

        /// <summary>
        /// Specifies the layout this node uses for a SmartArt diagram. When this node is part of a picture, when data in a SmartArt diagram is updated, only those nodes that can layout the SmartArt diagram, change the application can be updated to match.
        /// </summary>
        public int DiagramNodeLayoutID
        {
            get
            {
                return diagramNodeLayoutID;
            }
            // Any value of 0 or more is written as dgmlayout; -1 or any lower value means unset.
            set
            {
                diagramNodeLayoutID = value;
            }
        }

        /// <summary>
        /// Specifies the most recently used layout for this diagram. 
        /// When this node is part of a picture, when data in a SmartArt diagram is updated, only those nodes that can layout the SmartArt diagram, change the application can be updated to match.
        /// </summary>
        public int DiagramNodeRecentLayoutID
        {
            get
            {
                return diagramNodeRecentLayoutID;
            }
            // Any value of 0 or more is written as dgmlayoutmru; negative values are omitted.
            set
            {
                diagramNodeRecentLayoutID = value;
            }
        }

        /// <summary>
        /// Specifies the kind of node  this node is for a diagram part. 
        /// When this node is part of a picture, when data in a SmartArt diagram is updated, only those nodes that can layout the SmartArt diagram, change the application can be updated to match.
        /// </summary>
        public int DiagramNodeID
        {
            get
            {
                return diagramNodeID;
            }
            // Any value of 0 or more is written as dgmnodekind; negative values are omitted.
            set
            {
                diagramNodeID = value;
            }
        }

        /// <summary>
        /// If true, specifies that connectors which have this shape as their source or destination should register double click events for the shape. 
        /// </summary>
        public bool EnableDoubleClickNotification
        {
            get
            {
                return enableDoubleClickNotification;
            }
            // Written as dgmdblclick="t" when true.
            set
            {
                enableDoubleClickNotification = value;
            }
        }

        /// <summary>
        /// Specifies the fill color.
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
        /// Specifies whether to fill the path with the specified fill color. 
        /// </summary>
        public bool IsFilled
        {
            get
            {
                return isFilled;
            }
            // Only false changes the output, adding filled="f"; true is the default and writes
            // nothing.
            set
            {
                isFilled = value;
            }
        }

        /// <summary>
        /// Specifies the dash appearance for the stroke.
        /// </summary>
        public bool ForceDash
        {
            get
            {
                return forceDash;
            }
            // Written as forcedash="t" when true.
            set
            {
                forceDash = value;
            }
        }

        /// <summary>
        /// Specifies whether this rule is to be displayed as a horizontal rule.
        /// </summary>
        public bool IsHorizontalRule
        {
            get
            {
                return isHorizontalRule;
            }
            // Written as hr="t" when true.
            set
            {
                isHorizontalRule = value;
            }
        }

        /// <summary>
        /// Specifies the horizontal alignment of the horizontal rule. 
        /// </summary>
        public HorizontalAlignmentType HorizontalRuleAlignment
        {
            get
            {
                return horizontalRuleAlignment;
            }
            // HorizontalAlignmentType.None omits hralign.
            set
            {
                horizontalRuleAlignment = value;
            }
        }

        /// <summary>
        /// Specifies the target for the specified hyperlink.
        /// </summary>
        public string HyperlinkTarget
        {
            get
            {
                return hyperlinkTarget;
            }
            // Written as href when non-null.
            set
            {
                hyperlinkTarget = value;
            }
        }

        /// <summary>
        /// Specifies that the horizontal rule should be drawn without 3D shading and instead as a solid color.
        /// </summary>
        public bool EnableHorizontalRule3DShading
        {
            get
            {
                return enableHorizontalRule3DShading;
            }
            // true writes hrnoshade="t"; false writes nothing.
            set
            {
                enableHorizontalRule3DShading = value;
            }
        }

        /// <summary>
        /// Specifies the length of a horizontal rule shape.
        /// </summary>
        public double HorizontalRuleLengthPercentage
        {
            get
            {
                return horizontalRuleLengthPercentage;
            }
            // Values greater than -1 are written as hrpct in the invariant culture; -1 or lower
            // means unset.
            set
            {
                horizontalRuleLengthPercentage = value;
            }
        }

        /// <summary>
        /// Specifies that the horizontal rule should display with standard colors and default shading if inheritable properties are specified for the rule.
        /// </summary>
        public bool EnableHorizontalRuleStandardDisplay
        {
            get
            {
                return enableHorizontalRuleStandardDisplay;
            }
            // Written as hrstd="t" when true.
            set
            {
                enableHorizontalRuleStandardDisplay = value;
            }
        }

        /// <summary>
        /// Specifies an ID for a shape.
        /// </summary>
        public string ID
        {
            get
            {
                return id;
            }
            // Written as the unprefixed id attribute when non-null.
            set
            {
                id = value;
            }
        }

        /// <summary>
        /// Specifies how the text inset is calculated.
        /// </summary>
        public InsetMode TextInsetMode
        {
            get
            {
                return textInsetMode;
            }
            // InsetMode.None omits insetmode from the output.
            set
            {
                textInsetMode = value;
            }
        }

        /// <summary>
        /// Specifies if the border is be inset from the path. 
        /// </summary>
        public bool InsetBorderFromPath
        {
            get
            {
                return insetBorderFromPath;
            }
            // Written as insetpen="t" when true.
            set
            {
                insetBorderFromPath = value;
            }
        }

        /// <summary>
        /// Specifies whether a shape is a placeholder for an OLE object.
        /// </summary>
        public bool IsEmbeddedObject
        {
            get
            {
                return isEmbeddedObject;
            }
            // Written as ole="t" when true.
            set
            {
                isEmbeddedObject = value;
            }
        }

        /// <summary>
        /// Specifies whether the OLE object should be shown as an icon or fully as a graphic.
        /// </summary>
        public bool DisplayEmbeddedObjectAsIcon
        {
            get
            {
                return displayEmbeddedObjectAsIcon;
            }
            // Written as oleicon="t" when true.
            set
            {
                displayEmbeddedObjectAsIcon = value;
            }
        }

        /// <summary>
        /// Defines if moving shape handles (the yellow diamond) are displaying when the shape is selected.
        /// </summary>
        public bool HideShapeHandle
        {
            get
            {
                return hideShapeHandle;
            }
            // When true, the attribute named by the HideShapeHandle resource string is written
            // with the value t.
            set
            {
                hideShapeHandle = value;
            }
        }

        /// <summary>
        /// Specifies the opacity of the shape as a fixed point ratio of the form 1.0f where 1.0f is the same as 100%.
        /// </summary>
        public string Opacity
        {
            get
            {
                return opacity;
            }
            // Kept as text, so any format in the source survives the round trip unchanged.
            set
            {
                opacity = value;
            }
        }

        /// <summary>
        /// Specifies whether the shape uses relative sizes based on the size of the drawing canvas.
        /// </summary>
        public bool PreferRelativeResize
        {
            get
            {
                return preferRelativeResize;
            }
            // Written as preferrelative="t" when true.
            set
            {
                preferRelativeResize = value;
            }
        }

        /// <summary>
        /// Specifies whether this shape should be visible printing.
        /// </summary>
        public bool Print
        {
            get
            {
                return print;
            }
            // Written as the unprefixed print="t" when true.
            set
            {
                print = value;
            }
        }
        
        /// <summary>
        /// Specifies if certain elements should be treated as a single element.
        /// </summary>
        public int RegroupID
        {
            get
            {
                return regroupID;
            }
            // Values of 0 or more are written as regroupid; negative values mean unset.
            set
            {
                regroupID = value;
            }
        }

        /// <summary>
        /// Specifies an optional string ID for a shape.
        /// </summary>
        public string OptionalStringID
        {
            get
            {
                return optionalStringID;
            }
            // Written as oned with the office prefix when non-null.
            set
            {
                optionalStringID = value;
            }
        }

        /// <summary>
        /// Specifies an optional number ID for a shape.
        /// </summary>
        public double OptionalNumberID
        {
            get
            {
                return optionalNumberID;
            }
            // Values greater than -1 are written as spid; -1 or lower means unset.
            set
            {
                optionalNumberID = value;
            }
        }

        /// <summary>
        /// Specifies the stroke color.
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
        /// Specifies whether to stroke along the path.
        /// </summary>
        public bool IsStroked
        {
            get
            {
                return isStroked;
            }
            // Only false changes the output, adding stroked="f".
            set
            {
                isStroked = value;
            }
        }

        /// <summary>
        /// Specifies a width attribute for the path.
        /// </summary>
        public string StrokeWeight
        {
            get
            {
                return strokeWeight;
            }
            // Free-form text such as a length with units; it is not parsed here.
            set
            {
                strokeWeight = value;
            }
        }

        /// <summary>
        /// Specifies the style for this shape.
        /// </summary>
        public ShapeStyle Style
        {
            get
            {
                return style;
            }
            // Assigning null, or a style whose text is empty, removes the style attribute from the
            // output. The object is stored by reference, so later changes to it show in ToString.
            set
            {
                style = value;
            }
        }

        /// <summary>
        /// Specifies a target for the picture.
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
        /// Specifies the title of a shape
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
        /// Specifies whether this shape exists in the office drawing layer or the master.
        /// </summary>
        public bool ExistsInMasterSlide
        {
            get
            {
                return existsInMasterSlide;
            }
            // Written as useinpicturemlive="t" when true.
            set
            {
                existsInMasterSlide = value;
            }
        }

        /// <summary>
        /// Specifies if the script anchor should be hidden.
        /// </summary>
        public bool HideScriptAnchor
        {
            get
            {
                return hideScriptAnchor;
            }
            // Written as userhidden="t" when true.
            set
            {
                hideScriptAnchor = value;
            }
        }

        /// <summary>
        /// Bounding polygon for this shape. Defines the smallest polygon (area) that can be defined to allow text wrapping.
        /// </summary>
        public string BoundingPolygon
        {
            get
            {
                return boundingPolygon;
            }
            // Written as bwpolygonpoints when non-null.
            set
            {
                boundingPolygon = value;
            }
        }

        /// <summary>
        /// Specifies the graphics data for this shape.
        /// </summary>
        public string GfxData
        {
            get
            {
                return gfxData;
            }
            // Written as gfxdata with the office prefix when non-null.
            set
            {
                gfxData = value;
            }
        }

        /// <summary>
        /// Specifies the content (shapes) of the shape (if any).
        /// </summary>
        public IList<IShapeElement> Content
        {
            // Read-only: callers add, remove or reorder children on the returned list itself, and
            // those changes show up in ToString, Clone and GetContentElements. The list can't be
            // swapped for another one.
            get
            {
                return content;
            }
        }

        #endregion Public Properties
    }
}
