/*
 * Converts one VML image-file element between XML and an object model, and writes it back out as
 * markup. The internal constructor hands a positioned OfficeXmlReader to Parse. Parse copies the
 * element's attributes into fields, turning typed ones into booleans, enums and numbers, and then
 * walks the child elements, building one shape object per recognised tag into the content list.
 * ToString goes the other way: it builds an attribute string from every field that differs from
 * its "unset" value, then appends each content element's own markup. Clone and GetContentElements
 * both go through the same content list, so what Parse collected or a caller added is what gets
 * copied, flattened and written.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Xml;

namespace Independentsoft.Office.Vml
{
    /// <summary>
    /// Holds attribute state for one image-file element plus an ordered list of child shape
    /// elements. The public setters do no validation. Each value is checked only when ToString
    /// decides whether to emit it.
    /// </summary>
    public class ImageFile : IVmlElement, IContentElement, IGroupElement
    {
        /// <summary>
        /// Boolean flags default to false, and ToString writes them only when true. So false and
        /// "attribute absent" look the same once the element is written out.
        /// </summary>
        private bool allowInCell;
        private bool allowOverlap;
        /// <summary>
        /// String fields keep the attribute text exactly as read. Null means the attribute was
        /// absent, and ToString skips null strings entirely.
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
        private string optionalStringId;
        private string strokeColor;
        private string strokeWeight;
        /// <summary>
        /// Stays null unless a non-empty style attribute was parsed or a caller assigns one. Clone
        /// and ToString both test for null before using it.
        /// </summary>
        private ShapeStyle style;
        private string target;
        private string title;
        private bool existsInMasterSlide;
        private bool hideScriptAnchor;
        private string boundingPolygon;
        private bool bilevel;
        private string brightness;
        private string bottomCrop;
        private string leftCrop;
        private string rightCrop;
        private string topCrop;
        private string intensity;
        private string gammaCorrection;
        private bool grayscale;
        private string source;
        /// <summary>
        /// The three colour-mode enums and the connector type use None as "not set". ToString emits
        /// them only when they are something other than None.
        /// </summary>
        private BlackWhiteMode blackWhiteMode = BlackWhiteMode.None;
        private BlackWhiteMode normalBlackWhiteMode = BlackWhiteMode.None;
        private BlackWhiteMode pureBlackWhiteMode = BlackWhiteMode.None;
        private ConnectorType connectorType = ConnectorType.None;
        /// <summary>
        /// The three diagram-node integers use -1 as "not set". ToString writes them only when
        /// greater than -1, so 0 is emitted but any negative value is dropped.
        /// </summary>
        private int diagramNodeLayoutID = -1;
        private int diagramNodeRecentLayoutID = -1;
        private int diagramNodeID = -1;
        /// <summary>
        /// Defaults to true, so only an explicit false changes it. ToString writes it out only in
        /// the false case.
        /// </summary>
        private bool isFilled = true;
        private HorizontalAlignmentType horizontalRuleAlignment = HorizontalAlignmentType.None;
        /// <summary>
        /// The value -1 means no percentage. A parsed or assigned value of 0 or more is written
        /// back using invariant-culture formatting.
        /// </summary>
        private double horizontalRuleLengthPercentage = -1;
        private InsetMode textInsetMode = InsetMode.None;
        /// <summary>
        /// Uses the same -1 "unset" convention as the diagram IDs. For example, 3 is written as
        /// o:regroupid="3", while -1 produces nothing.
        /// </summary>
        private int regroupId = -1;
        /// <summary>
        /// This is a double, not an int, because Parse reads it with double.Parse. The value -1
        /// marks it absent for ToString.
        /// </summary>
        private double optionalNumberId = -1;
        /// <summary>
        /// Like isFilled, this defaults to true and is serialized only when false.
        /// </summary>
        private bool isStroked = true;
        /// <summary>
        /// Child shape elements, in document order. ToString writes them in this same order, and
        /// Clone copies them element by element.
        /// </summary>
        private IList<IShapeElement> content = new List<IShapeElement>();

        /// <summary>
        /// Builds an empty image file with every field at its initializer value. The content list
        /// is empty, so ToString yields a bare open and close tag.
        /// </summary>
        public ImageFile()
        {
        }

        /// <summary>
        /// Fills this instance from the reader's current element and its children. When this
        /// returns, the reader has been advanced by Parse's child loop.
        /// </summary>
        internal ImageFile(OfficeXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Reads attributes first, while the reader is still on the element itself, and only then
        /// steps into children. That order matters: GetAttribute reads the attributes of the node
        /// the reader is currently on, so once the loop calls Read, those attributes are out of
        /// reach.
        /// </summary>
        private void Parse(OfficeXmlReader reader)
        {
            // Used only in the loop's exit test, where it is compared with the current node's
            // local name.
            string localName = "";

            // Plain string attributes go straight into fields. GetAttribute returns null for a
            // missing attribute, and that null becomes the "absent" marker ToString relies on.
            alternateText = reader.Reader.GetAttribute("alt");
            // The border colours are looked up in the O namespace, so an attribute with the same
            // local name in another namespace is not picked up.
            bottomBorderColor = reader.Reader.GetAttribute("borderbottomcolor", Namespace.O);
            leftBorderColor = reader.Reader.GetAttribute("borderleftcolor", Namespace.O);
            rightBorderColor = reader.Reader.GetAttribute("borderrightcolor", Namespace.O);
            topBorderColor = reader.Reader.GetAttribute("bordertopcolor", Namespace.O);
            chromaKey = reader.Reader.GetAttribute("chromakey");
            cssReference = reader.Reader.GetAttribute("cssreference");
            coordinateSpaceOrigin = reader.Reader.GetAttribute("coordorigin");
            coordinateSpaceSize = reader.Reader.GetAttribute("coordsize");
            fillColor = reader.Reader.GetAttribute("fillcolor");
            hyperlinkTarget = reader.Reader.GetAttribute("href");
            id = reader.Reader.GetAttribute("id");
            opacity = reader.Reader.GetAttribute("opacity");
            optionalStringId = reader.Reader.GetAttribute("spid", Namespace.O);
            strokeColor = reader.Reader.GetAttribute("strokecolor");
            strokeWeight = reader.Reader.GetAttribute("strokeweight");
            target = reader.Reader.GetAttribute("target");
            title = reader.Reader.GetAttribute("title");
            boundingPolygon = reader.Reader.GetAttribute("bwpolygon");
            brightness = reader.Reader.GetAttribute("blacklevel");
            bottomCrop = reader.Reader.GetAttribute("bottom");
            leftCrop = reader.Reader.GetAttribute("left");
            rightCrop = reader.Reader.GetAttribute("right");
            topCrop = reader.Reader.GetAttribute("top");
            intensity = reader.Reader.GetAttribute("chromakey");
            gammaCorrection = reader.Reader.GetAttribute("gamma");
            // This overload of GetAttribute matches by qualified name. The lookup therefore finds
            // the attribute only when it carries the literal prefix r.
            source = reader.Reader.GetAttribute("r:href");

            // Typed attributes are first captured as raw strings. Each one is converted below only
            // when it is present and non-empty, so a missing or empty attribute leaves the field's
            // initializer default in place.
            string allowInCellValue = reader.Reader.GetAttribute("allowincell", Namespace.O);
            string allowOverlapValue = reader.Reader.GetAttribute("allowoverlap", Namespace.O);
            string bulletValue = reader.Reader.GetAttribute("bullet", Namespace.O);
            string buttonValue = reader.Reader.GetAttribute("button", Namespace.O);
            string colorModeValue = reader.Reader.GetAttribute("colorMode", Namespace.O);
            string colorMode2Value = reader.Reader.GetAttribute("colorMode2", Namespace.O);
            string colorMode3Value = reader.Reader.GetAttribute("colorMode3", Namespace.O);
            string doClipValue = reader.Reader.GetAttribute("doclip", Namespace.O);
            string clipToWrapValue = reader.Reader.GetAttribute("cliptowrap", Namespace.O);
            string connectorTypeValue = reader.Reader.GetAttribute("connectortype", Namespace.O);
            string diagramLayoutValue = reader.Reader.GetAttribute("dgmlayout", Namespace.O);
            string diagramLayoutRecentValue = reader.Reader.GetAttribute("dgmlayoutMRU", Namespace.O);
            string diagramNodeKindValue = reader.Reader.GetAttribute("dgmnodekind", Namespace.O);
            string doubleClickNotifyValue = reader.Reader.GetAttribute("dblclicknotify", Namespace.O);
            string filledValue = reader.Reader.GetAttribute("filled");
            string forceDashValue = reader.Reader.GetAttribute("forcedash", Namespace.O);
            string horizontalRuleValue = reader.Reader.GetAttribute("hr", Namespace.O);
            string horizontalRuleAlignValue = reader.Reader.GetAttribute("hralign", Namespace.O);
            string horizontalRuleNoShadeValue = reader.Reader.GetAttribute("hrnoshade", Namespace.O);
            string horizontalRulePercentValue = reader.Reader.GetAttribute("hrpct", Namespace.O);
            string horizontalRuleStandardValue = reader.Reader.GetAttribute("hrstd", Namespace.O);
            string insetModeValue = reader.Reader.GetAttribute("insetmode", Namespace.O);
            string insetPenValue = reader.Reader.GetAttribute("insetpen");
            string isButtonValue = reader.Reader.GetAttribute("isButton", Namespace.O);
            string isLiteralTextValue = reader.Reader.GetAttribute("isLiteralText", Namespace.O);
            string hideHandleValue = reader.Reader.GetAttribute("hidehandle", Namespace.O);
            string preferRelativeValue = reader.Reader.GetAttribute("preferrelative", Namespace.O);
            string printValue = reader.Reader.GetAttribute("print");
            string regroupIdValue = reader.Reader.GetAttribute("regroupid", Namespace.O);
            string sptValue = reader.Reader.GetAttribute("spt", Namespace.O);
            string strokedValue = reader.Reader.GetAttribute("stroked");
            string isCommentValue = reader.Reader.GetAttribute("iscomment", Namespace.O);
            string hiddenValue = reader.Reader.GetAttribute("hidden", Namespace.O);
            string styleValue = reader.Reader.GetAttribute("style");
            string bilevelValue = reader.Reader.GetAttribute("bilevel");
            string grayscaleValue = reader.Reader.GetAttribute("grayscale");

            // The same guard recurs for every typed attribute. A null or zero-length value skips
            // conversion, so for example filled="" keeps isFilled at true rather than handing an
            // empty string to Util.ParseBoolean.
            if (allowInCellValue != null && allowInCellValue.Length > 0)
            {
                allowInCell = Util.ParseBoolean(allowInCellValue);
            }

            if (allowOverlapValue != null && allowOverlapValue.Length > 0)
            {
                allowOverlap = Util.ParseBoolean(allowOverlapValue);
            }

            if (bulletValue != null && bulletValue.Length > 0)
            {
                isGraphicalBullet = Util.ParseBoolean(bulletValue);
            }

            if (buttonValue != null && buttonValue.Length > 0)
            {
                enableButtonPressBehavior = Util.ParseBoolean(buttonValue);
            }

            // The three colour-mode attributes are parsed independently into three separate
            // fields. Having one does not imply having the others.
            if (colorModeValue != null && colorModeValue.Length > 0)
            {
                blackWhiteMode = Util.ParseBlackWhiteMode(colorModeValue);
            }

            if (colorMode2Value != null && colorMode2Value.Length > 0)
            {
                normalBlackWhiteMode = Util.ParseBlackWhiteMode(colorMode2Value);
            }

            if (colorMode3Value != null && colorMode3Value.Length > 0)
            {
                pureBlackWhiteMode = Util.ParseBlackWhiteMode(colorMode3Value);
            }

            if (doClipValue != null && doClipValue.Length > 0)
            {
                enableClipping = Util.ParseBoolean(doClipValue);
            }

            if (clipToWrapValue != null && clipToWrapValue.Length > 0)
            {
                clipToWrap = Util.ParseBoolean(clipToWrapValue);
            }

            if (connectorTypeValue != null && connectorTypeValue.Length > 0)
            {
                connectorType = Util.ParseConnectorType(connectorTypeValue);
            }

            // int.Parse throws FormatException on non-numeric text and OverflowException past
            // Int32 range. Either exception escapes Parse and aborts construction of this element.
            if (diagramLayoutValue != null && diagramLayoutValue.Length > 0)
            {
                diagramNodeLayoutID = int.Parse(diagramLayoutValue);
            }

            if (diagramLayoutRecentValue != null && diagramLayoutRecentValue.Length > 0)
            {
                diagramNodeRecentLayoutID = int.Parse(diagramLayoutRecentValue);
            }

            if (diagramNodeKindValue != null && diagramNodeKindValue.Length > 0)
            {
                diagramNodeID = int.Parse(diagramNodeKindValue);
            }

            if (doubleClickNotifyValue != null && doubleClickNotifyValue.Length > 0)
            {
                enableDoubleClickNotification = Util.ParseBoolean(doubleClickNotifyValue);
            }

            if (filledValue != null && filledValue.Length > 0)
            {
                isFilled = Util.ParseBoolean(filledValue);
            }

            if (forceDashValue != null && forceDashValue.Length > 0)
            {
                forceDash = Util.ParseBoolean(forceDashValue);
            }

            if (horizontalRuleValue != null && horizontalRuleValue.Length > 0)
            {
                isHorizontalRule = Util.ParseBoolean(horizontalRuleValue);
            }

            if (horizontalRuleAlignValue != null && horizontalRuleAlignValue.Length > 0)
            {
                horizontalRuleAlignment = Util.ParseHorizontalAlignmentType(horizontalRuleAlignValue);
            }

            if (horizontalRuleNoShadeValue != null && horizontalRuleNoShadeValue.Length > 0)
            {
                enableHorizontalRule3DShading = Util.ParseBoolean(horizontalRuleNoShadeValue);
            }

            // Invariant culture makes the parse independent of the machine's locale. For example,
            // "12.5" becomes 12.5 even where the comma is the decimal separator, and "12,5" would
            // throw.
            if (horizontalRulePercentValue != null && horizontalRulePercentValue.Length > 0)
            {
                horizontalRuleLengthPercentage = double.Parse(horizontalRulePercentValue, CultureInfo.InvariantCulture);
            }

            if (horizontalRuleStandardValue != null && horizontalRuleStandardValue.Length > 0)
            {
                enableHorizontalRuleStandardDisplay = Util.ParseBoolean(horizontalRuleStandardValue);
            }

            if (insetModeValue != null && insetModeValue.Length > 0)
            {
                textInsetMode = Util.ParseInsetMode(insetModeValue);
            }

            // This one is read without a namespace, unlike most of the boolean flags around it.
            if (insetPenValue != null && insetPenValue.Length > 0)
            {
                insetBorderFromPath = Util.ParseBoolean(insetPenValue);
            }

            if (isButtonValue != null && isButtonValue.Length > 0)
            {
                isEmbeddedObject = Util.ParseBoolean(isButtonValue);
            }

            if (isLiteralTextValue != null && isLiteralTextValue.Length > 0)
            {
                displayEmbeddedObjectAsIcon = Util.ParseBoolean(isLiteralTextValue);
            }

            if (hideHandleValue != null && hideHandleValue.Length > 0)
            {
                hideShapeHandle = Util.ParseBoolean(hideHandleValue);
            }

            if (preferRelativeValue != null && preferRelativeValue.Length > 0)
            {
                preferRelativeResize = Util.ParseBoolean(preferRelativeValue);
            }

            if (printValue != null && printValue.Length > 0)
            {
                print = Util.ParseBoolean(printValue);
            }

            if (regroupIdValue != null && regroupIdValue.Length > 0)
            {
                regroupId = int.Parse(regroupIdValue);
            }

            // The spt value is parsed as a double with invariant culture, so "75" becomes 75.0.
            // ToString later writes it back as "75".
            if (sptValue != null && sptValue.Length > 0)
            {
                optionalNumberId = double.Parse(sptValue, CultureInfo.InvariantCulture);
            }

            if (strokedValue != null && strokedValue.Length > 0)
            {
                isStroked = Util.ParseBoolean(strokedValue);
            }

            if (isCommentValue != null && isCommentValue.Length > 0)
            {
                existsInMasterSlide = Util.ParseBoolean(isCommentValue);
            }

            if (hiddenValue != null && hiddenValue.Length > 0)
            {
                hideScriptAnchor = Util.ParseBoolean(hiddenValue);
            }

            // The raw style text is handed to ShapeStyle, which owns its parsing. When the
            // attribute is missing or empty, style stays null.
            if (styleValue != null && styleValue.Length > 0)
            {
                style = new ShapeStyle(styleValue);
            }

            if (bilevelValue != null && bilevelValue.Length > 0)
            {
                bilevel = Util.ParseBoolean(bilevelValue);
            }

            if (grayscaleValue != null && grayscaleValue.Length > 0)
            {
                grayscale = Util.ParseBoolean(grayscaleValue);
            }

            // Child loop: on each pass it tests the current node against the known child tags,
            // then checks the exit condition, and otherwise advances one node. Unrecognised nodes
            // are skipped by the plain Read at the bottom.
            while (true)
            {
                // XmlReader.IsStartElement calls MoveToContent first. That call can move the
                // reader past whitespace, comments and processing instructions before the name and
                // namespace are compared.
                if (reader.Reader.IsStartElement() && reader.Reader.LocalName == Fill.NAME && reader.Reader.NamespaceURI == Namespace.V)
                {
                    // Each child constructor reads from the same shared reader. The loop then
                    // resumes from wherever that constructor leaves the reader positioned.
                    Fill fill = new Fill(reader);
                    content.Add(fill);
                }
                else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == FormulaSet.NAME && reader.Reader.NamespaceURI == Namespace.V)
                {
                    FormulaSet formulaSet = new FormulaSet(reader);
                    content.Add(formulaSet);
                }
                else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == HandleSet.NAME && reader.Reader.NamespaceURI == Namespace.V)
                {
                    HandleSet handleSet = new HandleSet(reader);
                    content.Add(handleSet);
                }
                else if (reader.Reader.LocalName == ShapePath.NAME && reader.Reader.NamespaceURI == Namespace.V && reader.Reader.IsStartElement())
                {
                    ShapePath path = new ShapePath(reader);
                    content.Add(path);
                }
                else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == Stroke.NAME && reader.Reader.NamespaceURI == Namespace.V)
                {
                    Stroke stroke = new Stroke(reader);
                    content.Add(stroke);
                }
                else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == Shadow.NAME && reader.Reader.NamespaceURI == Namespace.V)
                {
                    Shadow shadow = new Shadow(reader);
                    content.Add(shadow);
                }
                else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == TextBox.NAME && reader.Reader.NamespaceURI == Namespace.V)
                {
                    TextBox textBox = new TextBox(reader);
                    content.Add(textBox);
                }
                else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == TextPath.NAME && reader.Reader.NamespaceURI == Namespace.V)
                {
                    TextPath textPath = new TextPath(reader);
                    content.Add(textPath);
                }
                else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == Image.NAME && reader.Reader.NamespaceURI == Namespace.V)
                {
                    Image image = new Image(reader);
                    content.Add(image);
                }
                else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == Skew.NAME && reader.Reader.NamespaceURI == Namespace.O)
                {
                    Skew skew = new Skew(reader);
                    content.Add(skew);
                }
                else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == Extrusion.NAME && reader.Reader.NamespaceURI == Namespace.O)
                {
                    Extrusion extrusion = new Extrusion(reader);
                    content.Add(extrusion);
                }
                else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == Callout.NAME && reader.Reader.NamespaceURI == Namespace.O)
                {
                    Callout callout = new Callout(reader);
                    content.Add(callout);
                }
                else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == ClientData.NAME && reader.Reader.NamespaceURI == Namespace.Excel)
                {
                    ClientData clientData = new ClientData(reader);
                    content.Add(clientData);
                }
                else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == Lock.NAME && reader.Reader.NamespaceURI == Namespace.O)
                {
                    Lock lockObject = new Lock(reader);
                    content.Add(lockObject);
                }
                else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == Wrap.NAME && reader.Reader.NamespaceURI == Namespace.Word)
                {
                    Wrap wrap = new Wrap(reader);
                    content.Add(wrap);
                }
                else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == TopBorder.NAME && reader.Reader.NamespaceURI == Namespace.Word)
                {
                    TopBorder border = new TopBorder(reader);
                    content.Add(border);
                }
                else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == BottomBorder.NAME && reader.Reader.NamespaceURI == Namespace.Word)
                {
                    BottomBorder border = new BottomBorder(reader);
                    content.Add(border);
                }
                else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == RightBorder.NAME && reader.Reader.NamespaceURI == Namespace.Word)
                {
                    RightBorder border = new RightBorder(reader);
                    content.Add(border);
                }
                else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == LeftBorder.NAME && reader.Reader.NamespaceURI == Namespace.Word)
                {
                    LeftBorder border = new LeftBorder(reader);
                    content.Add(border);
                }
                else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == AnchorLock.NAME && reader.Reader.NamespaceURI == Namespace.Word)
                {
                    // AnchorLock is constructed without the reader. None of its attributes or
                    // content are read, and the reader stays on its start tag for the Read below.
                    AnchorLock anchorLock = new AnchorLock();
                    content.Add(anchorLock);
                }

                // Exit test: the current node's local name must equal localName, its namespace
                // must be the V namespace, and it must be either an end tag or an empty element.
                // If any part fails, the loop continues.
                if (reader.Reader.LocalName == localName && reader.Reader.NamespaceURI == Namespace.V && (reader.Reader.NodeType == XmlNodeType.EndElement || reader.Reader.IsEmptyElement))
                {
                    break;
                }

                // Moves exactly one node forward, which may be a child's start tag, text,
                // whitespace or an end tag. The next pass then evaluates that node.
                reader.Reader.Read();
            }
        }

        /// <summary>
        /// Flattens the content tree into one list. Each direct child is added, immediately
        /// followed by whatever that child's own GetContentElements returns. For example, content
        /// [Fill, TextBox], where TextBox reports [X], yields [Fill, TextBox, X]. A new list is
        /// built on every call, so changing the result does not touch this element.
        /// </summary>
        public IList<IContentElement> GetContentElements()
        {            
            IList<IContentElement> list = new List<IContentElement>();

            foreach (IShapeElement element in this.content)
            {                
                list.Add(element);

                // Children are appended right after their parent, so the result keeps depth-first,
                // parent-before-child order.
                foreach ( IContentElement childElement in element.GetContentElements())
                {
                    list.Add(childElement);
                }
            }            
            return list;
        }

        /// <summary>
        /// Produces an independent copy. Every field is assigned. Content elements and the style
        /// are copied through their own Clone methods, and strings and value types are assigned
        /// directly, since strings are immutable and the rest are values.
        /// </summary>
        public ImageFile Clone()
        {
            // Starting from the public constructor means the copy begins with an empty content
            // list and the default sentinels. Every one of those defaults is then overwritten
            // below.
            ImageFile copy = new ImageFile();

            copy.allowInCell = allowInCell;
            copy.allowOverlap = allowOverlap;
            copy.alternateText = alternateText;
            copy.blackWhiteMode = blackWhiteMode;
            copy.bottomBorderColor = bottomBorderColor;
            copy.boundingPolygon = boundingPolygon;
            copy.chromaKey = chromaKey;
            copy.clipToWrap = clipToWrap;
            copy.connectorType = connectorType;

            // Each child is cloned rather than shared. Editing a child of the copy leaves the
            // source's child unchanged, and the copy's content order matches the source's.
            foreach (IShapeElement element in this.content)
            {
                copy.content.Add(element.Clone());
            }

            copy.coordinateSpaceOrigin = coordinateSpaceOrigin;
            copy.coordinateSpaceSize = coordinateSpaceSize;
            copy.cssReference = cssReference;
            copy.diagramNodeID = diagramNodeID;
            copy.diagramNodeLayoutID = diagramNodeLayoutID;
            copy.diagramNodeRecentLayoutID = diagramNodeRecentLayoutID;
            copy.hideScriptAnchor = hideScriptAnchor;
            copy.enableClipping = enableClipping;
            copy.bilevel = bilevel;
            copy.enableDoubleClickNotification = enableDoubleClickNotification;
            copy.fillColor = fillColor;
            copy.forceDash = forceDash;
            copy.grayscale = grayscale;
            copy.isFilled = isFilled;
            copy.isGraphicalBullet = isGraphicalBullet;
            copy.hideShapeHandle = hideShapeHandle;
            copy.enableButtonPressBehavior = enableButtonPressBehavior;
            copy.enableHorizontalRule3DShading = enableHorizontalRule3DShading;
            copy.preferRelativeResize = preferRelativeResize;
            copy.horizontalRuleLengthPercentage = horizontalRuleLengthPercentage;
            copy.brightness = brightness;
            copy.horizontalRuleAlignment = horizontalRuleAlignment;
            copy.regroupId = regroupId;
            copy.enableHorizontalRuleStandardDisplay = enableHorizontalRuleStandardDisplay;
            // The null check keeps an unset style unset in the copy instead of calling Clone on
            // null.
            if (style != null)
            {
                copy.style = style.Clone();
            }
            copy.id = id;
            copy.optionalNumberId = optionalNumberId;
            copy.optionalStringId = optionalStringId;
            copy.isEmbeddedObject = isEmbeddedObject;
            copy.isHorizontalRule = isHorizontalRule;
            copy.hyperlinkTarget = hyperlinkTarget;
            copy.isStroked = isStroked;
            copy.textInsetMode = textInsetMode;
            copy.gammaCorrection = gammaCorrection;
            copy.source = source;
            copy.leftBorderColor = leftBorderColor;
            copy.intensity = intensity;
            copy.leftCrop = leftCrop;
            copy.displayEmbeddedObjectAsIcon = displayEmbeddedObjectAsIcon;
            copy.insetBorderFromPath = insetBorderFromPath;
            copy.normalBlackWhiteMode = normalBlackWhiteMode;
            copy.title = title;
            copy.opacity = opacity;
            copy.pureBlackWhiteMode = pureBlackWhiteMode;
            copy.print = print;
            copy.rightBorderColor = rightBorderColor;
            copy.target = target;
            copy.strokeColor = strokeColor;
            copy.strokeWeight = strokeWeight;
            copy.existsInMasterSlide = existsInMasterSlide;
            copy.bottomCrop = bottomCrop;
            copy.rightCrop = rightCrop;
            copy.topBorderColor = topBorderColor;
            copy.topCrop = topCrop;

            return copy;
        }

        /// <summary>
        /// The explicit interface implementations let callers holding an IGroupElement or
        /// IVmlElement get a full ImageFile copy through the same typed Clone.
        /// </summary>
        IGroupElement IGroupElement.Clone()
        {
            return this.Clone();
        }

        IVmlElement IVmlElement.Clone()
        {
            return this.Clone();
        }

        /// <summary>
        /// Serializes the element as a single XML string. It appends one attribute per field that
        /// is set, in a fixed order, then appends each content element's ToString, then the closing
        /// tag. Unlike Clone, it reads ForceDash through the property.
        /// </summary>
        public override string ToString()
        {
            // Built by repeated string concatenation. Each attribute fragment starts with a space,
            // so fragments join without separators and an element with nothing set produces no
            // attributes at all.
            string attributes = "";

            // String attributes are emitted only when not null, and their values pass through
            // Util.GetXmlEncoded before being placed in quotes. An empty string still produces the
            // attribute with an empty value.
            if (alternateText != null)
            {
                attributes += " alt=\"" + Util.GetXmlEncoded(alternateText) + "\"";
            }

            if (bottomBorderColor != null)
            {
                attributes += " borderbottomcolor=\"" + Util.GetXmlEncoded(bottomBorderColor) + "\"";
            }

            if (leftBorderColor != null)
            {
                attributes += " borderleftcolor=\"" + Util.GetXmlEncoded(leftBorderColor) + "\"";
            }

            if (rightBorderColor != null)
            {
                attributes += " borderrightcolor=\"" + Util.GetXmlEncoded(rightBorderColor) + "\"";
            }

            if (topBorderColor != null)
            {
                attributes += " bordertopcolor=\"" + Util.GetXmlEncoded(topBorderColor) + "\"";
            }

            if (chromaKey != null)
            {
                attributes += " chromakey=\"" + Util.GetXmlEncoded(chromaKey) + "\"";
            }

            if (cssReference != null)
            {
                attributes += " cssreference=\"" + Util.GetXmlEncoded(cssReference) + "\"";
            }

            if (coordinateSpaceOrigin != null)
            {
                attributes += " coordorigin=\"" + Util.GetXmlEncoded(coordinateSpaceOrigin) + "\"";
            }

            if (coordinateSpaceSize != null)
            {
                attributes += " coordsize=\"" + Util.GetXmlEncoded(coordinateSpaceSize) + "\"";
            }

            if (fillColor != null)
            {
                attributes += " fillcolor=\"" + Util.GetXmlEncoded(fillColor) + "\"";
            }

            if (hyperlinkTarget != null)
            {
                attributes += " hrefbox=\"" + Util.GetXmlEncoded(hyperlinkTarget) + "\"";
            }

            if (id != null)
            {
                attributes += " id=\"" + Util.GetXmlEncoded(id) + "\"";
            }

            if (opacity != null)
            {
                attributes += " opacity=\"" + Util.GetXmlEncoded(opacity) + "\"";
            }

            if (optionalStringId != null)
            {
                attributes += " o:spid=\"" + Util.GetXmlEncoded(optionalStringId) + "\"";
            }

            if (strokeColor != null)
            {
                attributes += " strokecolor=\"" + Util.GetXmlEncoded(strokeColor) + "\"";
            }

            if (strokeWeight != null)
            {
                attributes += " strokeweight=\"" + Util.GetXmlEncoded(strokeWeight) + "\"";
            }

            // Style is skipped both when it is null and when its own ToString is empty. Its text
            // is inserted without going through Util.GetXmlEncoded.
            if (style != null && style.ToString().Length > 0)
            {
                attributes += " style=\"" + style.ToString() + "\"";
            }

            if (target != null)
            {
                attributes += " target=\"" + Util.GetXmlEncoded(target) + "\"";
            }

            if (title != null)
            {
                attributes += " title=\"" + Util.GetXmlEncoded(title) + "\"";
            }

            if (boundingPolygon != null)
            {
                attributes += " bwpolygon=\"" + Util.GetXmlEncoded(boundingPolygon) + "\"";
            }

            // Boolean flags are written only when true, as the literal "True". A false flag leaves
            // no trace in the output.
            if (allowInCell)
            {
                attributes += " o:allowincell=\"True\"";
            }

            if (allowOverlap)
            {
                attributes += " o:allowoverlap=\"True\"";
            }

            if (isGraphicalBullet)
            {
                attributes += " o:bullet=\"True\"";
            }

            if (enableButtonPressBehavior)
            {
                attributes += " o:button=\"True\"";
            }

            // Enum attributes are emitted only when they differ from None. Util.GetValue supplies
            // the text placed in the attribute.
            if (blackWhiteMode != BlackWhiteMode.None)
            {
                attributes += " o:colormode=\"" + Util.GetValue(blackWhiteMode) + "\"";
            }

            if (normalBlackWhiteMode != BlackWhiteMode.None)
            {
                attributes += " o:colormode2=\"" + Util.GetValue(normalBlackWhiteMode) + "\"";
            }

            if (pureBlackWhiteMode != BlackWhiteMode.None)
            {
                attributes += " o:colormode3=\"" + Util.GetValue(pureBlackWhiteMode) + "\"";
            }

            if (enableClipping)
            {
                attributes += " o:doclip=\"True\"";
            }

            if (clipToWrap)
            {
                attributes += " o:cliptowrap=\"True\"";
            }

            if (connectorType != ConnectorType.None)
            {
                attributes += " o:connectortype=\"" + Util.GetValue(connectorType) + "\"";
            }

            // The -1 sentinel check: a value of 0 or above is written using int.ToString, and
            // anything at or below -1 is omitted. For example, diagramNodeLayoutID 2 gives
            // o:dgmlayout="2".
            if (diagramNodeLayoutID > -1)
            {
                attributes += " o:dgmlayout=\"" + diagramNodeLayoutID.ToString() + "\"";
            }

            if (diagramNodeRecentLayoutID > -1)
            {
                attributes += " o:dgmlayoutMRU=\"" + diagramNodeRecentLayoutID.ToString() + "\"";
            }

            if (diagramNodeID > -1)
            {
                attributes += " o:dgmnodekind=\"" + diagramNodeID.ToString() + "\"";
            }

            if (enableDoubleClickNotification)
            {
                attributes += " o:dblclicknotify=\"True\"";
            }

            // Because isFilled defaults to true, only the false case is written, as "False". A
            // default object therefore carries no filled attribute.
            if ((!isFilled))
            {
                attributes += " o:filled=\"False\"";
            }

            if (ForceDash)
            {
                attributes += " o:forcedash=\"True\"";
            }

            if (isHorizontalRule)
            {
                attributes += " o:hr=\"True\"";
            }

            if (horizontalRuleAlignment != HorizontalAlignmentType.None)
            {
                attributes += " o:hralign=\"" + Util.GetValue(horizontalRuleAlignment) + "\"";
            }

            if (enableHorizontalRule3DShading)
            {
                attributes += " o:hrnoshade=\"True\"";
            }

            // The percentage is formatted with invariant culture, matching how Parse reads it. For
            // example, 33.5 is written as "33.5" under any locale.
            if (horizontalRuleLengthPercentage > -1)
            {
                attributes += " o:hrpct=\"" + horizontalRuleLengthPercentage.ToString(CultureInfo.InvariantCulture) + "\"";
            }

            if (enableHorizontalRuleStandardDisplay)
            {
                attributes += " o:hrstd=\"True\"";
            }

            if (textInsetMode != InsetMode.None)
            {
                attributes += " o:insetmode=\"" + Util.GetValue(textInsetMode) + "\"";
            }

            if (insetBorderFromPath)
            {
                attributes += " o:insetpen=\"True\"";
            }

            if (isEmbeddedObject)
            {
                attributes += " o:isButton=\"True\"";
            }

            if (displayEmbeddedObjectAsIcon)
            {
                attributes += " o:isLiteralText=\"True\"";
            }

            if (hideShapeHandle)
            {
                attributes += " o:hidehandle=\"True\"";
            }

            if (preferRelativeResize)
            {
                attributes += " o:preferrelative=\"True\"";
            }

            if (print)
            {
                attributes += " o:print=\"True\"";
            }

            if (regroupId > -1)
            {
                attributes += " o:regroupid=\"" + regroupId.ToString() + "\"";
            }

            // The spt number uses the same -1 sentinel rule, compared as a double. For example, 0
            // is written as o:spt="0".
            if (optionalNumberId > -1d)
            {
                attributes += " o:spt=\"" + optionalNumberId.ToString(CultureInfo.InvariantCulture) + "\"";
            }

            // This mirrors the isFilled rule: stroked appears in the output only when it has been
            // set to false.
            if ((!isStroked))
            {
                attributes += " stroked=\"False\"";
            }

            if (existsInMasterSlide)
            {
                attributes += " o:iscomment=\"True\"";
            }

            if (hideScriptAnchor)
            {
                attributes += " o:hidden=\"True\"";
            }

            if (bilevel)
            {
                attributes += " o:bilevel=\"True\"";
            }

            // The image-adjustment strings (black level, crops, gamma, source) come after all the
            // flags, so they always appear near the end of the attribute list.
            if ( brightness != null )
            {
                attributes += " blacklevel=\"" + Util.GetXmlEncoded( brightness ) + "\"";
            }

            if ( bottomCrop != null )
            {
                attributes += " bottom=\"" + Util.GetXmlEncoded( bottomCrop ) + "\"";
            }

            if ( leftCrop != null )
            {
                attributes += " left=\"" + Util.GetXmlEncoded( leftCrop ) + "\"";
            }

            if ( rightCrop != null )
            {
                attributes += " right=\"" + Util.GetXmlEncoded( rightCrop ) + "\"";
            }

            if ( topCrop != null )
            {
                attributes += " top=\"" + Util.GetXmlEncoded( topCrop ) + "\"";
            }

            if ( intensity != null )
            {
                attributes += " chromakey=\"" + Util.GetXmlEncoded( intensity ) + "\"";
            }

            if ( gammaCorrection != null )
            {
                attributes += " gamma=\"" + Util.GetXmlEncoded( gammaCorrection ) + "\"";
            }

            if (grayscale)
            {
                attributes += " o:grayscale=\"True\"";
            }

            if ( source != null )
            {
                attributes += " r:href=\"" + Util.GetXmlEncoded( source ) + "\"";
            }

            // The opening tag is always written with a separate closing tag, even when content is
            // empty. The element name comes from Constants.IMAGEFILE.
            string xmlData = "<" + Constants.IMAGEFILE + attributes + ">";          

            // Children are written in list order, and null entries are skipped. Null entries are
            // possible because callers can add anything to the list exposed by Content.
            for (int i = 0; i < content.Count; i++)
            {
                if ( content[i] != null )
                {
                    xmlData += content[i].ToString();
                }
            }

            xmlData += "</" + Constants.IMAGEFILE + ">";

            return xmlData;
        }
        
        /// <summary>
        /// Read from o:allowincell; written only when true.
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
        /// Read from o:allowoverlap; written only when true.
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
        /// Read from the alt attribute. Null means absent and is omitted on output.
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
        /// Parse looks this up in the O namespace. ToString writes it only when not null.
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
        /// Read from o:bullet; written only when true.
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
        /// Read from o:button; written only when true.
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
        /// Read from o:colorMode. BlackWhiteMode.None means unset and is omitted on output.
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
        /// Read from o:colorMode2. It is independent of BlackWhiteMode and is omitted when None.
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
        /// Read from o:colorMode3. It is omitted when None.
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
        /// Read from o:doclip; written only when true.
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
        /// Read from o:cliptowrap; written only when true.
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
        /// Read from o:connectortype. ConnectorType.None suppresses it on output.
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
        /// Stored as raw text from coordorigin. The value is not split into numbers here.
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
        /// Stored as raw text from coordsize. The value is not validated here.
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
        /// Read from o:dgmlayout. Setting -1 (or any lower value) removes it from ToString's
        /// output.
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
        /// Read from o:dgmlayoutMRU, using the same -1 "unset" rule.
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
        /// Read from o:dgmnodekind, using the same -1 "unset" rule.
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
        /// Read from o:dblclicknotify; written only when true.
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
        /// Read from filled, with a default of true. Only false is serialized.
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
        /// Read from o:forcedash. ToString reads this property rather than the field, so an
        /// override of the accessor would affect output.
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
        /// Read from o:hr; written only when true.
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
        /// Read from o:hralign. It is omitted when None.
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
        /// Filled from the href attribute and kept as raw text.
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
        /// Parsed from o:hrnoshade and written back as o:hrnoshade when true.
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
        /// Read from o:hrpct with invariant culture. The value -1 means unset.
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
        /// Read from o:hrstd; written only when true.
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
        /// Read from the id attribute; written when not null.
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
        /// Read from o:insetmode. It is omitted when None.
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
        /// Parsed from insetpen without a namespace; written only when true.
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
        /// Parsed from o:isButton and written back as o:isButton when true.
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
        /// Parsed from o:isLiteralText and written back as o:isLiteralText when true.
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
        /// Read from o:hidehandle; written only when true.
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
        /// Kept as the raw opacity text, with no numeric conversion.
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
        /// Read from o:preferrelative; written only when true.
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
        /// Parsed from print without a namespace; written only when true.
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
        /// Read from o:regroupid. The value -1 means unset.
        /// </summary>
        public int RegroupID
        {
            get
            {
                return regroupId;
            }
            set
            {
                regroupId = value;
            }
        }
        
        /// <summary>
        /// Read from o:spid and written back as o:spid when not null.
        /// </summary>
        public string OptionalStringID
        {
            get
            {
                return optionalStringId;
            }
            set
            {
                optionalStringId = value;
            }
        }

        /// <summary>
        /// Read from o:spt as a double. The value -1 means unset.
        /// </summary>
        public double OptionalNumberID
        {
            get
            {
                return optionalNumberId;
            }
            set
            {
                optionalNumberId = value;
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
                strokeColor = value;
            }
        }

        /// <summary>
        /// Read from stroked, with a default of true. Only false is serialized.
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
        /// Null, or a style whose ToString is empty, leaves the style attribute out. Clone
        /// deep-copies the assigned instance.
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
        /// Parsed from o:iscomment and written back under that name when true.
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
        /// Parsed from o:hidden and written back under that name when true.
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
        /// Raw text of the bwpolygon attribute.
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
        /// Parsed from bilevel without a namespace; written only when true.
        /// </summary>
        public bool Bilevel
        {
            get
            {
                return bilevel;
            }
            set
            {
                bilevel = value;
            }
        }

        /// <summary>
        /// Parsed from the blacklevel attribute and written back as blacklevel.
        /// </summary>
        public string Brightness
        {
            get
            {
                return brightness;
            }
            set
            {
                brightness = value;
            }
        }

        /// <summary>
        /// The crop values come from the bottom, left, right and top attributes as plain strings.
        /// No unit or numeric handling is done here.
        /// </summary>
        public string BottomCrop
        {
            get
            {
                return bottomCrop;
            }
            set
            {
                bottomCrop = value;
            }
        }

        public string LeftCrop
        {
            get
            {
                return leftCrop;
            }
            set
            {
                leftCrop = value;
            }
        }

        public string RightCrop
        {
            get
            {
                return rightCrop;
            }
            set
            {
                rightCrop = value;
            }
        }

        public string TopCrop
        {
            get
            {
                return topCrop;
            }
            set
            {
                topCrop = value;
            }
        }

        public string Intensity
        {
            get
            {
                return intensity;
            }
            set
            {
                intensity = value;
            }
        }

        /// <summary>
        /// Raw text of the gamma attribute.
        /// </summary>
        public string GammaCorrection
        {
            get
            {
                return gammaCorrection;
            }
            set
            {
                gammaCorrection = value;
            }
        }

        /// <summary>
        /// Parsed from grayscale without a namespace; written only when true.
        /// </summary>
        public bool Grayscale
        {
            get
            {
                return grayscale;
            }
            set
            {
                grayscale = value;
            }
        }

        /// <summary>
        /// Read by the qualified name r:href and written back with that same prefix.
        /// </summary>
        public string Source
        {
            get
            {
                return source;
            }
            set
            {
                source = value;
            }
        }

        /// <summary>
        /// Returns the live list with no setter. Items added or removed through it change what
        /// ToString writes, what Clone copies and what GetContentElements reports.
        /// </summary>
        public IList<IShapeElement> Content
        {
            get
            {
                return content;
            }
        }
    }
}
