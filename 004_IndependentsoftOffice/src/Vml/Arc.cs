/*
 * Models a VML arc shape as an object that can be read from XML, edited through properties, copied
 * and written back out. The internal constructor hands an XML reader to Parse, which copies the
 * element's attributes into fields and then walks the child nodes, building a typed object for
 * each recognized child and appending it to the content list. Fields keep a marker default (null,
 * false, -1, an enum None, or true for the fill and stroke flags) until an attribute or setter
 * replaces it. ToString writes only the fields that differ from those markers, followed by each
 * child's own XML. Clone and GetContentElements work over the same field set and content list.
 */
using System;
using System.Xml;
using System.Globalization;
using System.Collections.Generic;

namespace Independentsoft.Office.Vml
{
    /// <summary>
    /// Represents an arc shape. 
    /// </summary>
    public class Arc : IVmlElement, IContentElement, IGroupElement
    {		
		/// <summary>
		/// Flag fields start at false. Parse sets them only when their attribute is present and
		/// non-empty, and ToString writes a flag only when it is true, so false and absent produce
		/// the same output.
		/// </summary>
		private bool allowInCell;
		private bool allowOverlap;
		/// <summary>
		/// String fields stay null when the attribute is absent. ToString writes any non-null
		/// value, including an empty string, so an attribute given as empty in the source is
		/// written back as empty.
		/// </summary>
		private string alternateText;
		private string bottomBorderColor;
		private string leftBorderColor;
		private string rightBorderColor;
		private string topBorderColor;
        private bool isGraphicalBullet;
        private bool enableButtonPressBehavior;
		private string chromaKey;
		private string cssReference;
        private bool enableClipping;
        private bool clipToWrap;
        private string coordinateSpaceOrigin;
        private string coordinateSpaceSize;
        private bool enableDoubleClickNotification;
		private string fillColor;
        private bool forceDash;
        private bool isHorizontalRule;
        private string hyperlinkTarget;
        private bool enableHorizontalRule3DShading;
        private bool enableHorizontalRuleStandardDisplay;
        private string id;
        private bool insetBorderFromPath;
        private bool isEmbeddedObject;
        private bool displayEmbeddedObjectAsIcon;
        private bool hideShapeHandle;
		private string opacity;
        private bool preferRelativeResize;
        private bool print;
		private string optionalStringID;
		private string strokeColor;
		private string strokeWeight;
		/// <summary>
		/// Null unless a non-empty style attribute was read or a caller set one. Clone and ToString
		/// both check for null before using it.
		/// </summary>
		private ShapeStyle style;
		private string target;
		private string title;
        private bool existsInMasterSlide;
        private bool hideScriptAnchor;
        private string boundingPolygon;
        /// <summary>
        /// None means "not set". ToString writes these three attributes only when the value is
        /// something other than None.
        /// </summary>
        private BlackWhiteMode blackWhiteMode = Vml.BlackWhiteMode.None;
        private BlackWhiteMode normalBlackWhiteMode = Vml.BlackWhiteMode.None;
        private BlackWhiteMode pureBlackWhiteMode = Vml.BlackWhiteMode.None;
        private ConnectorType connectorType = ConnectorType.None;
        /// <summary>
        /// -1 means "not set". ToString writes an integer id only when it is greater than -1, so 0
        /// is written and -1 is omitted.
        /// </summary>
        private int diagramNodeLayoutID = -1;
        private int diagramNodeRecentLayoutID = -1;
        private int diagramNodeID = -1;
        /// <summary>
        /// Starts as true, unlike the other flags. ToString writes filled="f" only when this is
        /// false, so a shape is filled unless told otherwise.
        /// </summary>
        private bool isFilled = true;
        private HorizontalAlignmentType horizontalRuleAlignment = HorizontalAlignmentType.None;
        /// <summary>
        /// -1 means "not set". Any value above -1, including 0, is written as o:hrpct.
        /// </summary>
        private double horizontalRuleLengthPercentage = -1;
        private InsetMode textInsetMode = InsetMode.None;
        private int regroupID = -1;
        /// <summary>
        /// A double rather than an int. It uses the same -1 marker and is written with
        /// invariant-culture formatting.
        /// </summary>
        private double optionalNumberID = -1;
        /// <summary>
        /// Starts as true, like isFilled. The stroked attribute is written only when this flag is
        /// false.
        /// </summary>
        private bool isStroked = true;
        /// <summary>
        /// Both angles use -1 as "not set". Any value of -1 or below is left out of the output, so
        /// a negative angle such as -30 is never written.
        /// </summary>
        private double startAngle = -1;
        private double endAngle = -1;
        /// <summary>
        /// Created at construction, so Parse, Clone, ToString and the Content property never see a
        /// null list. Entries keep the order in which they were parsed or added.
        /// </summary>
        private IList<IShapeElement> content = new List<IShapeElement>();

        /// <summary>
        /// Creates a new arc object.
        /// </summary>
        public Arc()
        {
        }

        /// <summary>
        /// GetAttribute in Parse reads from the reader's current node, so the reader must sit on
        /// the v:arc start tag when this constructor runs. On return the reader is on that arc's
        /// end tag, or on the element itself when it was written as empty.
        /// </summary>
        internal Arc(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            // Used only in the loop's exit test, together with the VML namespace check, to
            // recognize the node that closes this arc.
            string endTag = "arc";

            // Plain string attributes are stored as read, with no checking or conversion.
            // Unprefixed names are looked up with no namespace; the border colors and spid come
            // from the office namespace.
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

            // Typed attributes are first gathered as raw text and converted below. That way each
            // conversion can check for null or empty text before overwriting the field's default.
            string allowInCellValue = reader.XmlReader.GetAttribute("allowincell", "urn:schemas-microsoft-com:office:office");
            string allowOverlapValue = reader.XmlReader.GetAttribute("allowoverlap", "urn:schemas-microsoft-com:office:office");            
            string bulletValue = reader.XmlReader.GetAttribute("bullet", "urn:schemas-microsoft-com:office:office");
            string buttonValue = reader.XmlReader.GetAttribute("button", "urn:schemas-microsoft-com:office:office");
            string bwmodeValue = reader.XmlReader.GetAttribute("bwmode", "urn:schemas-microsoft-com:office:office");
            string bwnormalValue = reader.XmlReader.GetAttribute("bwnormal", "urn:schemas-microsoft-com:office:office");
            string bwpureValue = reader.XmlReader.GetAttribute("bwpure", "urn:schemas-microsoft-com:office:office");
            string clipValue = reader.XmlReader.GetAttribute("clip", "urn:schemas-microsoft-com:office:office");
            string clipToWrapValue = reader.XmlReader.GetAttribute("cliptowrap", "urn:schemas-microsoft-com:office:office");
            string connectorTypeValue = reader.XmlReader.GetAttribute("connectortype", "urn:schemas-microsoft-com:office:office");
            string diagramNodeLayoutIDValue = reader.XmlReader.GetAttribute("dgmlayout", "urn:schemas-microsoft-com:office:office");
            string diagramNodeRecentLayoutIDValue = reader.XmlReader.GetAttribute("dgmlayoutmru", "urn:schemas-microsoft-com:office:office");
            string diagramNodeIDValue = reader.XmlReader.GetAttribute("dgmnodekind", "urn:schemas-microsoft-com:office:office");
            string doubleClickNotificationValue = reader.XmlReader.GetAttribute("doubleclicknotify", "urn:schemas-microsoft-com:office:office");
            string filledValue = reader.XmlReader.GetAttribute("filled");
            string forceDashValue = reader.XmlReader.GetAttribute("forcedash", "urn:schemas-microsoft-com:office:office");
            string horizontalRuleValue = reader.XmlReader.GetAttribute("hr", "urn:schemas-microsoft-com:office:office");
            string horizontalRuleAlignmentValue = reader.XmlReader.GetAttribute("hralign", "urn:schemas-microsoft-com:office:office");
            string horizontalRuleShade3DValue = reader.XmlReader.GetAttribute("hrnoshade", "urn:schemas-microsoft-com:office:office");
            string horizontalRulelengthPercentageValue = reader.XmlReader.GetAttribute("hrpct", "urn:schemas-microsoft-com:office:office");
            string horizontalRuleStandardDisplayValue = reader.XmlReader.GetAttribute("hrstd", "urn:schemas-microsoft-com:office:office");
            string textInsetModeValue = reader.XmlReader.GetAttribute("insetmode", "urn:schemas-microsoft-com:office:office");
            string insetBorderFromPathValue = reader.XmlReader.GetAttribute("insetpen", "urn:schemas-microsoft-com:office:office");
            string isEmbeddedObjectValue = reader.XmlReader.GetAttribute("ole", "urn:schemas-microsoft-com:office:office");
            string displayEmbeddedObjectAsIconValue = reader.XmlReader.GetAttribute("oleicon", "urn:schemas-microsoft-com:office:office");
            string hideShapeHandleValue = reader.XmlReader.GetAttribute("oned", "urn:schemas-microsoft-com:office:office");
            string preferRelativeResizeValue = reader.XmlReader.GetAttribute("preferrelative", "urn:schemas-microsoft-com:office:office");
            string printValue = reader.XmlReader.GetAttribute("print");
            string regroupIDValue = reader.XmlReader.GetAttribute("regroupid", "urn:schemas-microsoft-com:office:office");
            string optionalNumberIDValue = reader.XmlReader.GetAttribute("spt", "urn:schemas-microsoft-com:office:office");
            string strokedValue = reader.XmlReader.GetAttribute("stroked");
            string existsInMasterSlideValue = reader.XmlReader.GetAttribute("userdrawn", "urn:schemas-microsoft-com:office:office");
            string hideScriptAnchorValue = reader.XmlReader.GetAttribute("userhidden", "urn:schemas-microsoft-com:office:office");
            string styleValue = reader.XmlReader.GetAttribute("style");
            // The angle attributes are looked up by these exact mixed-case names with no
            // namespace. ToString writes them back under the same names, so a parsed angle
            // survives a write.
            string endAngleValue = reader.XmlReader.GetAttribute("endAngle");
            string startAngleValue = reader.XmlReader.GetAttribute("startAngle");


            // This guard repeats for every typed attribute. Null (absent) or empty text leaves the
            // field at its default, so allowincell="" keeps allowInCell false rather than failing.
            if (allowInCellValue != null && allowInCellValue.Length > 0)
            {
                // Each flag attribute goes through VmlEnumUtil.ParseTrueFalse, the same helper
                // used for every flag below.
                allowInCell = VmlEnumUtil.ParseTrueFalse(allowInCellValue);
            }

            if (allowOverlapValue != null && allowOverlapValue.Length > 0)
            {
                allowOverlap = VmlEnumUtil.ParseTrueFalse(allowOverlapValue);
            }

            if (bulletValue != null && bulletValue.Length > 0)
            {
                isGraphicalBullet = VmlEnumUtil.ParseTrueFalse(bulletValue);
            }
            
            if (buttonValue != null && buttonValue.Length > 0)
            {
                enableButtonPressBehavior = VmlEnumUtil.ParseTrueFalse(buttonValue);
            }
                        
            // The text-to-enum overload of ParseBlackWhiteMode is used here. ToString calls the
            // enum-to-text overload with the same name to write the value back.
            if (bwmodeValue != null && bwmodeValue.Length > 0)
            {
                blackWhiteMode = VmlEnumUtil.ParseBlackWhiteMode(bwmodeValue);
            }
            
            if (bwnormalValue != null && bwnormalValue.Length > 0)
            {
                normalBlackWhiteMode = VmlEnumUtil.ParseBlackWhiteMode(bwnormalValue);
            }
            
            if (bwpureValue != null && bwpureValue.Length > 0)
            {
                pureBlackWhiteMode = VmlEnumUtil.ParseBlackWhiteMode(bwpureValue);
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
                        
            // int.Parse is given no culture, unlike the double parses below, so the current
            // culture applies. Malformed text throws FormatException and the constructor fails.
            // Text of "-1" produces the value that ToString treats as unset.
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

            if (doubleClickNotificationValue != null && doubleClickNotificationValue.Length > 0)
            {
                enableDoubleClickNotification = VmlEnumUtil.ParseTrueFalse(doubleClickNotificationValue);
            }
            
            // Parsing is one of only two ways isFilled becomes false; the other is the IsFilled
            // setter. A false value is what makes ToString emit filled="f".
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
            
            if (horizontalRuleAlignmentValue != null && horizontalRuleAlignmentValue.Length > 0)
            {
                horizontalRuleAlignment = VmlEnumUtil.ParseHorizontalAlignmentType(horizontalRuleAlignmentValue);
            }
            
            if (horizontalRuleShade3DValue != null && horizontalRuleShade3DValue.Length > 0)
            {
                enableHorizontalRule3DShading = VmlEnumUtil.ParseTrueFalse(horizontalRuleShade3DValue);
            }
            
            if (horizontalRulelengthPercentageValue != null && horizontalRulelengthPercentageValue.Length > 0)
            {
                // Invariant culture fixes the decimal point, so "50.5" reads as 50.5 even where
                // the current culture writes 50,5. Malformed text throws FormatException.
                horizontalRuleLengthPercentage = double.Parse(horizontalRulelengthPercentageValue, CultureInfo.InvariantCulture);
            }
                                    
            if (horizontalRuleStandardDisplayValue != null && horizontalRuleStandardDisplayValue.Length > 0)
            {
                enableHorizontalRuleStandardDisplay = VmlEnumUtil.ParseTrueFalse(horizontalRuleStandardDisplayValue);
            }
            
            if (textInsetModeValue != null && textInsetModeValue.Length > 0)
            {
                textInsetMode = VmlEnumUtil.ParseInsetMode(textInsetModeValue);
            }
            
            if (insetBorderFromPathValue != null && insetBorderFromPathValue.Length > 0)
            {
                insetBorderFromPath = VmlEnumUtil.ParseTrueFalse(insetBorderFromPathValue);
            }

            if (isEmbeddedObjectValue != null && isEmbeddedObjectValue.Length > 0)
            {
                isEmbeddedObject = VmlEnumUtil.ParseTrueFalse(isEmbeddedObjectValue);
            }
            
            if (displayEmbeddedObjectAsIconValue != null && displayEmbeddedObjectAsIconValue.Length > 0)
            {
                displayEmbeddedObjectAsIcon = VmlEnumUtil.ParseTrueFalse(displayEmbeddedObjectAsIconValue);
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
                        
            if (regroupIDValue != null && regroupIDValue.Length > 0)
            {
                regroupID = int.Parse(regroupIDValue);
            }

            if (optionalNumberIDValue != null && optionalNumberIDValue.Length > 0)
            {
                // spt is parsed as a double with invariant culture. A value of -1 or less is later
                // treated as unset by ToString.
                optionalNumberID = double.Parse(optionalNumberIDValue, CultureInfo.InvariantCulture);
            }

            // Like filled, this can only switch the default true to false. The result decides
            // whether stroked="f" is written.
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

            // ShapeStyle is built from the whole raw style text. When the attribute is absent or
            // empty, style stays null.
            if (styleValue != null && styleValue.Length > 0)
            {
                style = new ShapeStyle(styleValue);
            }

            // Angles use invariant-culture parsing. A parsed value of -1 or below is kept in the
            // field but later left out by ToString.
            if (endAngleValue != null && endAngleValue.Length > 0)
            {
                endAngle = double.Parse(endAngleValue, CultureInfo.InvariantCulture);
            }

            if (startAngleValue != null && startAngleValue.Length > 0)
            {
                startAngle = double.Parse(startAngleValue, CultureInfo.InvariantCulture);
            }

            // Each pass either hands the reader to one child parser or does nothing, then either
            // stops at this arc's closing node or advances one node with Read. The loop ends only
            // when that closing node is reached.
            while (true)
            {
                // XmlReader.IsStartElement first calls MoveToContent, so whitespace and comments
                // between children are skipped before the name and namespace are compared.
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "fill" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:vml")
                {                    
                    // The child constructor receives this same reader. Where it leaves the reader
                    // is decided by that class, and this loop continues from that position.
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
                    // AnchorLock is created without the reader, so no attributes or children of
                    // that element are read. The Read below then moves past its start tag like any
                    // other node.
                    AnchorLock anchorLock = new AnchorLock();
                    content.Add(anchorLock);
                }

                // The exit test also matches the arc's own start tag when it is empty. For
                // <v:arc/>, the first pass finds no child, sees IsEmptyElement is true, and stops
                // with empty content.
                if (reader.XmlReader.LocalName == endTag && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:vml" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }
                else
                {
                    // Advances exactly one node. Unrecognized elements, text and whitespace are
                    // passed over this way and not stored.
                    reader.XmlReader.Read();
                }
            }
        }

        /// <summary>
        /// Builds a new flat list each time it is called; adding to or removing from it does not
        /// change this arc's content. Each direct child is placed first, followed by whatever that
        /// child's own GetContentElements returns. For content [Fill, TextBox], where the TextBox
        /// returns [X], the result is [Fill, TextBox, X].
        /// </summary>
        public IList<IContentElement> GetContentElements()
        {
            IList<IContentElement> contentElements = new List<IContentElement>();

            // The loop variable is typed IContentElement while the list holds IShapeElement, so
            // foreach converts each entry as it iterates.
            foreach (IContentElement element in this.content)
            {
                contentElements.Add(element);

                // Adds the descendants right after their parent, so the parent comes before them
                // in the returned list.
                foreach (IContentElement childElement in element.GetContentElements())
                {
                    contentElements.Add(childElement);
                }
            }

            return contentElements;
        }

        /// <summary>
        /// Copies every field of this class. Strings and value-type fields are assigned directly,
        /// which is enough because strings are immutable. The content entries and the style are
        /// duplicated through their own Clone methods, so editing the copy's lists does not touch
        /// this arc.
        /// </summary>
        public Arc Clone()
        {
            Arc cloned = new Arc();
            cloned.allowInCell = this.allowInCell;
            cloned.allowOverlap = this.allowOverlap;
            cloned.alternateText = this.alternateText;
            cloned.blackWhiteMode = this.blackWhiteMode;
            cloned.bottomBorderColor = this.bottomBorderColor;
            cloned.boundingPolygon = this.boundingPolygon;
            cloned.chromaKey = this.chromaKey;
            cloned.clipToWrap = this.clipToWrap;
            cloned.connectorType = this.connectorType;
            
            // Entries are cloned in order, so the copy's content matches the source position by
            // position. How deep each entry's copy goes depends on that entry's Clone.
            foreach (IShapeElement content in this.content)
            {
                cloned.content.Add(content.Clone());
            }
            
            cloned.coordinateSpaceOrigin = this.coordinateSpaceOrigin;
            cloned.coordinateSpaceSize = this.coordinateSpaceSize;
            cloned.cssReference = this.cssReference;
            cloned.diagramNodeID = this.diagramNodeID;
            cloned.diagramNodeLayoutID = this.diagramNodeLayoutID;
            cloned.diagramNodeRecentLayoutID = this.diagramNodeRecentLayoutID;
            cloned.displayEmbeddedObjectAsIcon = this.displayEmbeddedObjectAsIcon;
            cloned.enableButtonPressBehavior = this.enableButtonPressBehavior;
            cloned.enableClipping = this.enableClipping;
            cloned.enableDoubleClickNotification = this.enableDoubleClickNotification;
            cloned.enableHorizontalRule3DShading = this.enableHorizontalRule3DShading;
            cloned.enableHorizontalRuleStandardDisplay = this.enableHorizontalRuleStandardDisplay;
            cloned.existsInMasterSlide = this.existsInMasterSlide;
            cloned.fillColor = this.fillColor;
            cloned.forceDash = this.forceDash;
            cloned.hideScriptAnchor = this.hideScriptAnchor;
            cloned.hideShapeHandle = this.hideShapeHandle;
            cloned.horizontalRuleAlignment = this.horizontalRuleAlignment;
            cloned.horizontalRuleLengthPercentage = this.horizontalRuleLengthPercentage;
            cloned.hyperlinkTarget = this.hyperlinkTarget;
            cloned.id = this.id;
            cloned.insetBorderFromPath = this.insetBorderFromPath;
            cloned.isEmbeddedObject = this.isEmbeddedObject;
            cloned.isFilled = this.isFilled;
            cloned.isGraphicalBullet = this.isGraphicalBullet;
            cloned.isHorizontalRule = this.isHorizontalRule;
            cloned.isStroked = this.isStroked;
            cloned.leftBorderColor = this.leftBorderColor;
            cloned.normalBlackWhiteMode = this.normalBlackWhiteMode;
            cloned.opacity = this.opacity;
            cloned.optionalNumberID = this.optionalNumberID;
            cloned.optionalStringID = this.optionalStringID;
            cloned.preferRelativeResize = this.preferRelativeResize;
            cloned.print = this.print;
            cloned.pureBlackWhiteMode = this.pureBlackWhiteMode;
            cloned.regroupID = this.regroupID;
            cloned.rightBorderColor = this.rightBorderColor;
            cloned.strokeColor = this.strokeColor;
            cloned.strokeWeight = this.strokeWeight;
            
            // Copied only when present; otherwise the copy keeps its constructor default of null.
            if (this.style != null)
                cloned.style = this.style.Clone();
            
            cloned.target = this.target;
            cloned.textInsetMode = this.textInsetMode;
            cloned.title = this.title;
            cloned.topBorderColor = this.topBorderColor;
            cloned.startAngle = this.startAngle;
            cloned.endAngle = this.endAngle;
            
            return cloned;
        }

        /// <summary>
        /// Explicit interface implementation, so callers holding the arc as an IVmlElement still
        /// get a full Arc copy from the public Clone.
        /// </summary>
        IVmlElement IVmlElement.Clone()
        {
            return Clone();
        }

        /// <summary>
        /// Same delegation for callers holding the arc as an IGroupElement.
        /// </summary>
        IGroupElement IGroupElement.Clone()
        {
            return Clone();
        }

        /// <summary>
        /// Writes the arc as VML text in a fixed attribute order that does not follow the source
        /// order. The output uses the v: and o: prefixes without declaring them, so an enclosing
        /// element must bind those prefixes for the text to be well-formed XML with namespaces.
        /// </summary>
        public override string ToString()
        {
            // Every appended fragment begins with a space, so the string can be placed straight
            // after the element name.
            string attributes = "";

            // A string attribute is written whenever it is non-null, so an empty string produces
            // alt="". Setting the property to null removes the attribute.
            if (alternateText != null)
            {
                // The value goes through Util.EncodeEscapeCharacters before it is placed between
                // the double quotes.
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

            // The style text is written without going through EncodeEscapeCharacters, and
            // style.ToString() is called once for the check and again for the value. An empty
            // result is skipped, so style="" is never written.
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

            // Flags are written as "t" only when true. A false flag is omitted, since false is the
            // default Parse assumes for a missing attribute.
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

            // Enum values are turned back into text by the VmlEnumUtil overloads that Parse used
            // in the other direction. None is never written.
            if (blackWhiteMode != Vml.BlackWhiteMode.None)
            {
                attributes += " o:bwmode=\"" + VmlEnumUtil.ParseBlackWhiteMode(blackWhiteMode) + "\"";
            }

            if (normalBlackWhiteMode != Vml.BlackWhiteMode.None)
            {
                attributes += " o:bwnormal=\"" + VmlEnumUtil.ParseBlackWhiteMode(normalBlackWhiteMode) + "\"";
            }

            if (pureBlackWhiteMode != Vml.BlackWhiteMode.None)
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

            // Writes only values greater than -1. For example, 0 writes o:dgmlayout="0", while the
            // default -1 writes nothing.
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
                    
            // Reversed compared with the other flags, because fill defaults to on. Only an
            // explicit false is written, as filled="f".
            if (!isFilled)
            {
                attributes += " filled=\"f\"";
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

            // Invariant formatting keeps the decimal point, so 75.5 is written as "75.5" in every
            // culture.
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

            if (print)
            {
                attributes += " print=\"t\"";
            }           
            
            if (regroupID > -1)
            {
                attributes += " o:regroupid=\"" + regroupID.ToString() + "\"";
            }

            // Uses the same greater-than -1 test and invariant formatting as hrpct.
            if (optionalNumberID > -1)
            {
                attributes += " o:spt=\"" + optionalNumberID.ToString(CultureInfo.InvariantCulture) + "\"";
            }

            // Like filled, only the non-default false is written.
            if (!isStroked)
            {
                attributes += " stroked=\"f\"";
            }

            if (existsInMasterSlide)
            {
                attributes += " o:userdrawn=\"t\"";
            }

            if (hideScriptAnchor)
            {
                attributes += " o:userhidden=\"t\"";
            }

            // A value of 90 writes startAngle="90". The default -1, and any value below it, writes
            // nothing.
            if (startAngle > -1)
            {
                attributes += " startAngle=\"" + startAngle.ToString(CultureInfo.InvariantCulture) + "\"";
            }

            if (endAngle > -1)
            {
                attributes += " endAngle=\"" + endAngle.ToString(CultureInfo.InvariantCulture) + "\"";
            }

            // A separate closing tag is written even when content is empty, so an arc with no
            // children becomes <v:arc ...></v:arc>.
            string xml = "<v:arc" + attributes + ">";

            // Null entries are skipped. Each remaining child adds its own ToString output, in list
            // order.
            for (int i = 0; i < content.Count; i++)
            {
                if (content[i] != null)
                {
                    xml += content[i].ToString();
                }
            }

            xml += "</v:arc>";               

            return xml;
        }

		/// <summary>
		/// Specifies how the line and fill are drawn.
		/// </summary>
		public BlackWhiteMode BlackWhiteMode
		{
			get
			{
				return blackWhiteMode;
			}
			set
			{
				blackWhiteMode=value;
			}
		}

		/// <summary>
		/// Holds the o:bwnormal mode. Setting None removes the attribute from ToString output.
		/// </summary>
		public BlackWhiteMode NormalBlackWhiteMode
		{
			get
			{
				return normalBlackWhiteMode;
			}
			set
			{
				normalBlackWhiteMode=value;
			}
		}

		/// <summary>
		/// Holds the o:bwpure mode. None means unset, exactly as for the other two black-and-white
		/// modes.
		/// </summary>
		public BlackWhiteMode PureBlackWhiteMode
		{
			get
			{
				return pureBlackWhiteMode;
			}
			set
			{
				pureBlackWhiteMode=value;
			}
		}      

		/// <summary>
		/// Specifies the color that is not displayed when an image is used.
		/// </summary>
		public string ChromaKey
		{
			get
			{
				return chromaKey;
			}
			set
			{
				chromaKey=value;
			}
		}

		/// <summary>
		/// Read from and written to the plain class attribute. Null removes it from the output.
		/// </summary>
		public string CssReference
		{
			get
			{
				return cssReference;
			}
			set
			{
				cssReference=value;
			}
		}
        
		/// <summary>
		/// Written as o:allowincell="t" only when true.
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

		public bool EnableClipping
		{
			get
			{
				return enableClipping;
			}
			set
			{
				enableClipping=value;
			}
		}

		public bool ClipToWrap
		{
			get
			{
				return clipToWrap;
			}
			set
			{
				clipToWrap=value;
			}
		}
      
		/// <summary>
		/// Setting ConnectorType.None removes o:connectortype from the output.
		/// </summary>
		public ConnectorType ConnectorType
		{
			get
			{
				return connectorType;
			}
			set
			{
				connectorType=value;
			}
		}

		public string CoordinateSpaceOrigin
		{
			get
			{
				return coordinateSpaceOrigin;
			}
			set
			{
				coordinateSpaceOrigin=value;
			}
		}

		public string CoordinateSpaceSize
		{
			get
			{
				return coordinateSpaceSize;
			}
			set
			{
				coordinateSpaceSize=value;
			}
		}

		/// <summary>
		/// Set -1 (or anything lower) to remove o:dgmlayout from the output. Values from 0 upward
		/// are written.
		/// </summary>
		public int DiagramNodeLayoutID
		{
			get
			{
				return diagramNodeLayoutID;
			}
			set
			{
				diagramNodeLayoutID=value;
			}
		}

		/// <summary>
		/// Uses the same -1 "unset" rule as DiagramNodeLayoutID, for the o:dgmlayoutmru attribute.
		/// </summary>
		public int DiagramNodeRecentLayoutID
		{
			get
			{
				return diagramNodeRecentLayoutID;
			}
			set
			{
				diagramNodeRecentLayoutID=value;
			}
		}

		/// <summary>
		/// Holds the parsed o:dgmnodekind value, with -1 as unset.
		/// </summary>
		public int DiagramNodeID
		{
			get
			{
				return diagramNodeID;
			}
			set
			{
				diagramNodeID=value;
			}
		}

		public bool EnableDoubleClickNotification
		{
			get
			{
				return enableDoubleClickNotification;
			}
			set
			{
				enableDoubleClickNotification=value;
			}
		}

		/// <summary>
		/// Stored as free text, with no color validation.
		/// </summary>
		public string FillColor
		{
			get
			{
				return fillColor;
			}
			set
			{
				fillColor=value;
			}
		}

		/// <summary>
		/// Defaults to true. Setting false makes ToString emit filled="f".
		/// </summary>
		public bool IsFilled
		{
			get
			{
				return isFilled;
			}
			set
			{
				isFilled=value;
			}
		}

		public bool ForceDash
		{
			get
			{
				return forceDash;
			}
			set
			{
				forceDash=value;
			}
		}

		public bool IsHorizontalRule
		{
			get
			{
				return isHorizontalRule;
			}
			set
			{
				isHorizontalRule=value;
			}
		}

		/// <summary>
		/// Setting HorizontalAlignmentType.None removes o:hralign from the output.
		/// </summary>
		public HorizontalAlignmentType HorizontalRuleAlignment
		{
			get
			{
				return horizontalRuleAlignment;
			}
			set
			{
				horizontalRuleAlignment=value;
			}
		}

		public string HyperlinkTarget
		{
			get
			{
				return hyperlinkTarget;
			}
			set
			{
				hyperlinkTarget=value;
			}
		}

		public bool EnableHorizontalRule3DShading
		{
			get
			{
				return enableHorizontalRule3DShading;
			}
			set
			{
				enableHorizontalRule3DShading=value;
			}
		}

		/// <summary>
		/// -1 means unset. Any larger value, including 0, is written with invariant formatting.
		/// </summary>
		public double HorizontalRuleLengthPercentage
		{
			get
			{
				return horizontalRuleLengthPercentage;
			}
			set
			{
				horizontalRuleLengthPercentage=value;
			}
		}

		public bool EnableHorizontalRuleStandardDisplay
		{
			get
			{
				return enableHorizontalRuleStandardDisplay;
			}
			set
			{
				enableHorizontalRuleStandardDisplay=value;
			}
		}

		public string ID
		{
			get
			{
				return id;
			}
			set
			{
				id=value;
			}
		}

		/// <summary>
		/// Setting InsetMode.None removes o:insetmode from the output.
		/// </summary>
		public InsetMode TextInsetMode
		{
			get
			{
				return textInsetMode;
			}
			set
			{
				textInsetMode=value;
			}
		}
        
		public bool InsetBorderFromPath
		{
			get
			{
				return insetBorderFromPath;
			}
			set
			{
				insetBorderFromPath=value;
			}
		}

		public bool IsEmbeddedObject
		{
			get
			{
				return isEmbeddedObject;
			}
			set
			{
				isEmbeddedObject=value;
			}
		}

		public bool DisplayEmbeddedObjectAsIcon
		{
			get
			{
				return displayEmbeddedObjectAsIcon;
			}
			set
			{
				displayEmbeddedObjectAsIcon=value;
			}
		}

		public bool HideShapeHandle
		{
			get
			{
				return hideShapeHandle;
			}
			set
			{
				hideShapeHandle=value;
			}
		}

		/// <summary>
		/// Kept as the raw attribute text, so no numeric range is enforced here.
		/// </summary>
		public string Opacity
		{
			get
			{
				return opacity;
			}
			set
			{
				opacity=value;
			}
		}

		public bool PreferRelativeResize
		{
			get
			{
				return preferRelativeResize;
			}
			set
			{
				preferRelativeResize=value;
			}
		}

		public bool Print
		{
			get
			{
				return print;
			}
			set
			{
				print=value;
			}
		}

		/// <summary>
		/// -1 means unset. Values from 0 upward are written as o:regroupid.
		/// </summary>
		public int RegroupID
		{
			get
			{
				return regroupID;
			}
			set
			{
				regroupID=value;
			}
		}

		/// <summary>
		/// String identifier of shape.
		/// </summary>
		public string OptionalStringID
		{
			get
			{
				return optionalStringID;
			}
			set
			{
				optionalStringID=value;
			}
		}

		/// <summary>
		/// Holds o:spt as a double. -1 means unset.
		/// </summary>
		public double OptionalNumberID
		{
			get
			{
				return optionalNumberID;
			}
			set
			{
				optionalNumberID=value;
			}
		}

		public string StrokeColor
		{
			get
			{
				return strokeColor;
			}
			set
			{
				strokeColor=value;
			}
		}

		/// <summary>
		/// Determines whether this shape have outline. The default value is true.
		/// </summary>
		public bool IsStroked
		{
			get
			{
				return isStroked;
			}
			set
			{
				isStroked=value;
			}
		}

		public string StrokeWeight
		{
			get
			{
				return strokeWeight;
			}
			set
			{
				strokeWeight=value;
			}
		}

		/// <summary>
		/// Replaces the style object itself rather than copying it. A null value, or a style whose
		/// ToString is empty, leaves the style attribute out.
		/// </summary>
		public ShapeStyle Style
		{
			get
			{
				return style;
			}
			set
			{
				style=value;
			}
		}

		public string Target
		{
			get
			{
				return target;
			}
			set
			{
				target=value;
			}
		}

		public string Title
		{
			get
			{
				return title;
			}
			set
			{
				title=value;
			}
		}

		/// <summary>
		/// Written as the unprefixed alt attribute when non-null.
		/// </summary>
		public string AlternateText
		{
			get
			{
				return alternateText;
			}
			set
			{
				alternateText=value;
			}
		}

		public bool ExistsInMasterSlide
		{
			get
			{
				return existsInMasterSlide;
			}
			set
			{
				existsInMasterSlide=value;
			}
		}

		public bool HideScriptAnchor
		{
			get
			{
				return hideScriptAnchor;
			}
			set
			{
				hideScriptAnchor=value;
			}
		}

		public string BoundingPolygon
		{
			get
			{
				return boundingPolygon;
			}
			set
			{
				boundingPolygon=value;
			}
		}

		/// <summary>
		/// Has no setter; it returns the live list. Adding or removing entries directly changes
		/// what ToString, Clone and GetContentElements see.
		/// </summary>
		public IList<IShapeElement> Content
		{
			get
			{
				return content;
			}
		}

		public bool IsGraphicalBullet
		{
			get
			{
				return isGraphicalBullet;
			}
			set
			{
				isGraphicalBullet=value;
			}
		}

		public bool EnableButtonPressBehavior
		{
			get
			{
				return enableButtonPressBehavior;
			}
			set
			{
				enableButtonPressBehavior=value;
			}
		}

		/// <summary>
		/// Maps to the office-namespace bordertopcolor attribute. The other three border colors
		/// follow the same pattern.
		/// </summary>
		public string TopBorderColor
		{
			get
			{
				return topBorderColor;
			}
			set
			{
				topBorderColor=value;
			}
		}
        
		public string BottomBorderColor
		{
			get
			{
				return bottomBorderColor;
			}
			set
			{
				bottomBorderColor=value;
			}
		}

		public string LeftBorderColor
		{
			get
			{
				return leftBorderColor;
			}
			set
			{
				leftBorderColor=value;
			}
		}

		public string RightBorderColor
		{
			get
			{
				return rightBorderColor;
			}
			set
			{
				rightBorderColor=value;
			}
		}

        /// <summary>
        /// Gets or sets the start angle of an arc
        /// </summary>
        public double StartAngle
        {
            // Defaults to -1. A value of -1 or lower is kept here but not written by ToString.
            get
            {
                return startAngle;
            }
            set
            {
                startAngle = value;
            }
        }
		
        /// <summary>
        /// Gets or sets the end angle of an arc
        /// </summary>
        public double EndAngle
        {
            // Same rules as StartAngle: -1 by default and left out of the output at -1 or below.
            get
            {
                return endAngle;
            }
            set
            {
                endAngle = value;
            }
        }
    }
}
