/*
 * Models a VML polyline shape as a mutable object that can be read from XML, deep-copied and
 * written back as markup text. The internal constructor takes the attributes named in it from the
 * reader's current element. It converts flags, enums and numbers, and leaves a field at its
 * default when the attribute is missing or empty. It then walks forward, collecting recognized
 * child elements into the content list until it reaches the polyline's own end. ToString reverses
 * this: it emits only the attributes that differ from their unset defaults, followed by the
 * children in list order, while Clone and GetContentElements walk the same content list.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Xml;

namespace Independentsoft.Office.Vml
{
    /// <summary>
    /// Holds the polyline's attributes plus an ordered list of child shape elements, and is used as
    /// a content, group and VML element through its three interfaces; each Clone variant it exposes
    /// returns the same deep copy.
    /// </summary>
    public class PolyLine : IVmlElement, IContentElement, IGroupElement
    {
        /// <summary>
        /// Boolean flags default to false and are written out only when true, so a false flag and
        /// an absent attribute produce identical markup.
        /// </summary>
        private bool allowInCell;
        private bool allowOverlap;
        private string alternateText;
        private string bottomBorderColor;
        private string leftBorderColor;
        private string rightBorderColor;
        private string topBorderColor;
        /// <summary>
        /// BlackWhiteMode.None marks a mode as unset; ToString skips any of these three mode fields
        /// that still holds None.
        /// </summary>
        private BlackWhiteMode blackWhiteMode = BlackWhiteMode.None;
        private BlackWhiteMode normalBlackWhiteMode = BlackWhiteMode.None;
        private BlackWhiteMode pureBlackWhiteMode = BlackWhiteMode.None;
        private bool isGraphicalBullet;
        private bool enableButtonPressBehavior;
        private string chromaKey;
        private string cssReference;
        private bool enableClipping;
        private bool clipToWrap;
        /// <summary>
        /// ConnectorType.None means no connector type was read or set, and ToString omits the
        /// attribute in that case.
        /// </summary>
        private ConnectorType connectorType = ConnectorType.None;
        private string coordinateSpaceOrigin;
        private string coordinateSpaceSize;
        /// <summary>
        /// -1 marks these diagram IDs as unset; ToString writes one only when it is greater than
        /// -1, so 0 is written while -1 or anything lower is not.
        /// </summary>
        private int diagramNodeLayoutID = -1;
        private int diagramNodeRecentLayoutID = -1;
        private int diagramNodeID = -1;
        private bool enableDoubleClickNotification;
        private string fillColor;
        /// <summary>
        /// Defaults to true, and ToString writes this flag only when it is false, so a shape that
        /// was read with a true value produces no attribute for it.
        /// </summary>
        private bool isFilled = true;
        private bool forceDash;
        private bool isHorizontalRule;
        /// <summary>
        /// None means no alignment; the attribute is written only for other values.
        /// </summary>
        private HorizontalAlignmentType horizontalRuleAlignment = HorizontalAlignmentType.None;
        /// <summary>
        /// -1 means no length was given; any value above -1, including 0, is written back using the
        /// invariant culture.
        /// </summary>
        private double horizontalRuleLengthPercentage = -1;
        private string hyperlinkTarget;
        private bool enableHorizontalRule3DShading;
        private string id;
        /// <summary>
        /// InsetMode.None is the unset state and suppresses the attribute on output.
        /// </summary>
        private InsetMode textInsetMode = InsetMode.None;
        private bool insetBorderFromPath;
        private bool isEmbeddedObject;
        private bool displayEmbeddedObjectAsIcon;
        private bool hideShapeHandle;
        private string opacity;
        private bool preferRelativeResize;
        private bool print;
        /// <summary>
        /// -1 means unset; only values greater than -1 are written.
        /// </summary>
        private int regroupID = -1;
        private string optionalStringID;
        private bool enableHorizontalRuleStandardDisplay;
        /// <summary>
        /// A double with -1 as its unset marker; the output test is greater than -1, so a value
        /// such as -0.5 would still be written.
        /// </summary>
        private double optionalNumberID = -1;
        private string strokeColor;
        /// <summary>
        /// Defaults to true like isFilled, and is written only when false.
        /// </summary>
        private bool isStroked = true;
        private string strokeWeight;
        /// <summary>
        /// Null when no style attribute was read or assigned; ToString also omits the style when
        /// its text form is empty.
        /// </summary>
        private ShapeStyle style;
        private string target;
        private string title;
        private bool existsInMasterSlide;
        private bool hideScriptAnchor;
        private string boundingPolygon;
        /// <summary>
        /// Raw point list text, stored as read and escaped on output.
        /// </summary>
        private string points;

        /// <summary>
        /// Ordered child elements; the order they were read in is the order ToString writes them.
        /// The list object is never replaced, so the Content property hands out this same live
        /// list.
        /// </summary>
        private IList<IShapeElement> content = new List<IShapeElement>();

        /// <summary>
        /// Creates an empty polyline with the field defaults above; Clone starts from this and then
        /// overwrites the fields.
        /// </summary>
        public PolyLine()
        {

        }

        /// <summary>
        /// Expects the reader to be positioned on the polyline start element, since GetAttribute
        /// reads that element's attributes. It stores string attributes first, then parses the
        /// typed ones, and then consumes child elements until the matching end tag or a
        /// self-closing polyline.
        /// </summary>
        internal PolyLine(InternalXmlReader reader) 
        {
            // String attributes are stored verbatim: an absent attribute gives null, which
            // ToString skips, while an empty attribute gives an empty string that is kept and
            // written back.
            alternateText = reader.Reader.GetAttribute("alt");
            bottomBorderColor = reader.Reader.GetAttribute("borderbottomcolor", "urn:schemas-microsoft-com:office:office");
            leftBorderColor = reader.Reader.GetAttribute("borderleftcolor", "urn:schemas-microsoft-com:office:office");
            rightBorderColor = reader.Reader.GetAttribute("borderrightcolor", "urn:schemas-microsoft-com:office:office");
            topBorderColor = reader.Reader.GetAttribute("bordertopcolor", "urn:schemas-microsoft-com:office:office");
            chromaKey = reader.Reader.GetAttribute("chromakey");
            cssReference = reader.Reader.GetAttribute("cssreference");
            coordinateSpaceOrigin = reader.Reader.GetAttribute("coordorigin");
            coordinateSpaceSize = reader.Reader.GetAttribute("coordsize");
            // Colors, opacity and stroke weight stay as text; no unit or color parsing happens
            // here.
            fillColor = reader.Reader.GetAttribute("fillcolor");
            hyperlinkTarget = reader.Reader.GetAttribute("href");
            id = reader.Reader.GetAttribute("id");
            opacity = reader.Reader.GetAttribute("opacity");
            // The attribute name here comes from a string table lookup rather than a literal, and
            // it is read in the office namespace like the border colors.
            optionalStringID = reader.Reader.GetAttribute(StringTable.Get(101667), "urn:schemas-microsoft-com:office:office");
            strokeColor = reader.Reader.GetAttribute("strokecolor");
            strokeWeight = reader.Reader.GetAttribute("strokeweight");
            target = reader.Reader.GetAttribute("target");
            title = reader.Reader.GetAttribute("title");
            boundingPolygon = reader.Reader.GetAttribute("boundingpolygon");
            points = reader.Reader.GetAttribute("points");

            // Typed attributes are first captured as raw strings; each one is converted below only
            // if it is present and non-empty, otherwise its field keeps its default.
            string allowInCellValue = reader.Reader.GetAttribute("allowincell", "urn:schemas-microsoft-com:office:office");
            string allowOverlapValue = reader.Reader.GetAttribute("allowoverlap", "urn:schemas-microsoft-com:office:office");
            string bulletValue = reader.Reader.GetAttribute("bullet", "urn:schemas-microsoft-com:office:office");
            string buttonValue = reader.Reader.GetAttribute("button", "urn:schemas-microsoft-com:office:office");
            string blackWhiteModeValue = reader.Reader.GetAttribute("bwmode", "urn:schemas-microsoft-com:office:office");
            string normalBlackWhiteModeValue = reader.Reader.GetAttribute("bwnormal", "urn:schemas-microsoft-com:office:office");
            string pureBlackWhiteModeValue = reader.Reader.GetAttribute("bwpure", "urn:schemas-microsoft-com:office:office");
            string clipValue = reader.Reader.GetAttribute("clip", "urn:schemas-microsoft-com:office:office");
            string clipToWrapValue = reader.Reader.GetAttribute("cliptowrap", "urn:schemas-microsoft-com:office:office");
            string connectorTypeValue = reader.Reader.GetAttribute("connectortype", "urn:schemas-microsoft-com:office:office");
            string diagramNodeLayoutIDValue = reader.Reader.GetAttribute("dgmnodellid", "urn:schemas-microsoft-com:office:office");
            string diagramNodeRecentLayoutIDValue = reader.Reader.GetAttribute("dgmremnodellid", "urn:schemas-microsoft-com:office:office");
            string diagramNodeIDValue = reader.Reader.GetAttribute("dgmnodeid", "urn:schemas-microsoft-com:office:office");
            string doubleClickValue = reader.Reader.GetAttribute("ondblclick", "urn:schemas-microsoft-com:office:office");
            string filledValue = reader.Reader.GetAttribute("filled");
            string forceDashValue = reader.Reader.GetAttribute("forcedash", "urn:schemas-microsoft-com:office:office");
            string horizontalRuleValue = reader.Reader.GetAttribute("hr", "urn:schemas-microsoft-com:office:office");
            string horizontalRuleAlignmentValue = reader.Reader.GetAttribute("hralign", "urn:schemas-microsoft-com:office:office");
            string horizontalRule3DShadingValue = reader.Reader.GetAttribute("hrattrs", "urn:schemas-microsoft-com:office:office");
            string horizontalRuleLengthValue = reader.Reader.GetAttribute("hrpct", "urn:schemas-microsoft-com:office:office");
            string horizontalRuleStandardValue = reader.Reader.GetAttribute("hrstd", "urn:schemas-microsoft-com:office:office");
            string insetModeValue = reader.Reader.GetAttribute("insetmode", "urn:schemas-microsoft-com:office:office");
            string insetBorderFromPathValue = reader.Reader.GetAttribute("insetborderfrompath");
            string oleValue = reader.Reader.GetAttribute("ole", "urn:schemas-microsoft-com:office:office");
            string oleIconValue = reader.Reader.GetAttribute("oleicon", "urn:schemas-microsoft-com:office:office");
            string hideShapeHandleValue = reader.Reader.GetAttribute("hrnoshade", "urn:schemas-microsoft-com:office:office");
            string preferRelativeValue = reader.Reader.GetAttribute("preferrelative", "urn:schemas-microsoft-com:office:office");
            string printValue = reader.Reader.GetAttribute("print");
            string regroupIDValue = reader.Reader.GetAttribute("regroupid", "urn:schemas-microsoft-com:office:office");
            string optionalNumberIDValue = reader.Reader.GetAttribute(StringTable.Get(249196), "urn:schemas-microsoft-com:office:office");
            string strokedValue = reader.Reader.GetAttribute("stroked");
            string existsInMasterSlideValue = reader.Reader.GetAttribute(StringTable.Get(249208), "urn:schemas-microsoft-com:office:office");
            string hideScriptAnchorValue = reader.Reader.GetAttribute("hideharscripanchor", "urn:schemas-microsoft-com:office:office");
            string styleValue = reader.Reader.GetAttribute("style");

            // Null or empty text leaves the default, so for example allowincell="" keeps
            // allowInCell false instead of calling ParseBoolean on an empty string.
            if (allowInCellValue != null && allowInCellValue.Length > 0)
            {
                allowInCell = StringHelper.ParseBoolean(allowInCellValue);
            }

            if (allowOverlapValue != null && allowOverlapValue.Length > 0)
            {
                allowOverlap = StringHelper.ParseBoolean(allowOverlapValue);
            }

            if (bulletValue != null && bulletValue.Length > 0)
            {
                isGraphicalBullet = StringHelper.ParseBoolean(bulletValue);
            }

            if (buttonValue != null && buttonValue.Length > 0)
            {
                enableButtonPressBehavior = StringHelper.ParseBoolean(buttonValue);
            }

            // The mode text is converted to the enum by StringHelper; with no attribute the field
            // stays None and is later omitted.
            if (blackWhiteModeValue != null && blackWhiteModeValue.Length > 0)
            {
                blackWhiteMode = StringHelper.ParseBlackWhiteMode(blackWhiteModeValue);
            }

            if (normalBlackWhiteModeValue != null && normalBlackWhiteModeValue.Length > 0)
            {
                normalBlackWhiteMode = StringHelper.ParseBlackWhiteMode(normalBlackWhiteModeValue);
            }

            if (pureBlackWhiteModeValue != null && pureBlackWhiteModeValue.Length > 0)
            {
                pureBlackWhiteMode = StringHelper.ParseBlackWhiteMode(pureBlackWhiteModeValue);
            }

            if (clipValue != null && clipValue.Length > 0)
            {
                enableClipping = StringHelper.ParseBoolean(clipValue);
            }

            if (clipToWrapValue != null && clipToWrapValue.Length > 0)
            {
                clipToWrap = StringHelper.ParseBoolean(clipToWrapValue);
            }

            if (connectorTypeValue != null && connectorTypeValue.Length > 0)
            {
                // The connector type text goes through StringHelper; FormatConnectorType in
                // ToString is its counterpart for writing.
                connectorType = StringHelper.ParseConnectorType(connectorTypeValue);
            }

            if (diagramNodeLayoutIDValue != null && diagramNodeLayoutIDValue.Length > 0)
            {
                // int.Parse uses the current culture and throws FormatException or
                // OverflowException on text that is not an in-range integer, which aborts
                // construction; for example dgmnodellid="12" yields 12.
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

            if (doubleClickValue != null && doubleClickValue.Length > 0)
            {
                enableDoubleClickNotification = StringHelper.ParseBoolean(doubleClickValue);
            }

            if (filledValue != null && filledValue.Length > 0)
            {
                // Filled and stroked are the only flags that default to true, so an explicit value
                // parsed as false is what turns them off here.
                isFilled = StringHelper.ParseBoolean(filledValue);
            }

            if (forceDashValue != null && forceDashValue.Length > 0)
            {
                forceDash = StringHelper.ParseBoolean(forceDashValue);
            }

            if (horizontalRuleValue != null && horizontalRuleValue.Length > 0)
            {
                isHorizontalRule = StringHelper.ParseBoolean(horizontalRuleValue);
            }

            if (horizontalRuleAlignmentValue != null && horizontalRuleAlignmentValue.Length > 0)
            {
                // Alignment text becomes a HorizontalAlignmentType; an absent attribute leaves
                // None.
                horizontalRuleAlignment = StringHelper.ParseHorizontalAlignmentType(horizontalRuleAlignmentValue);
            }

            if (horizontalRule3DShadingValue != null && horizontalRule3DShadingValue.Length > 0)
            {
                enableHorizontalRule3DShading = StringHelper.ParseBoolean(horizontalRule3DShadingValue);
            }

            if (horizontalRuleLengthValue != null && horizontalRuleLengthValue.Length > 0)
            {
                // Parsed with the invariant culture so the decimal point is read the same on any
                // machine: hrpct="50.5" gives 50.5 even where the local decimal separator is a
                // comma.
                horizontalRuleLengthPercentage = double.Parse(horizontalRuleLengthValue, CultureInfo.InvariantCulture);
            }

            if (horizontalRuleStandardValue != null && horizontalRuleStandardValue.Length > 0)
            {
                enableHorizontalRuleStandardDisplay = StringHelper.ParseBoolean(horizontalRuleStandardValue);
            }

            if (insetModeValue != null && insetModeValue.Length > 0)
            {
                // The inset mode text is parsed into the InsetMode enum, with None kept when the
                // attribute is absent.
                textInsetMode = StringHelper.ParseInsetMode(insetModeValue);
            }

            if (insetBorderFromPathValue != null && insetBorderFromPathValue.Length > 0)
            {
                insetBorderFromPath = StringHelper.ParseBoolean(insetBorderFromPathValue);
            }

            if (oleValue != null && oleValue.Length > 0)
            {
                isEmbeddedObject = StringHelper.ParseBoolean(oleValue);
            }

            if (oleIconValue != null && oleIconValue.Length > 0)
            {
                displayEmbeddedObjectAsIcon = StringHelper.ParseBoolean(oleIconValue);
            }

            if (hideShapeHandleValue != null && hideShapeHandleValue.Length > 0)
            {
                hideShapeHandle = StringHelper.ParseBoolean(hideShapeHandleValue);
            }

            if (preferRelativeValue != null && preferRelativeValue.Length > 0)
            {
                preferRelativeResize = StringHelper.ParseBoolean(preferRelativeValue);
            }

            if (printValue != null && printValue.Length > 0)
            {
                print = StringHelper.ParseBoolean(printValue);
            }

            if (regroupIDValue != null && regroupIDValue.Length > 0)
            {
                // Same int.Parse rules as the diagram IDs: current culture, and it throws on
                // non-integer text.
                regroupID = int.Parse(regroupIDValue);
            }

            if (optionalNumberIDValue != null && optionalNumberIDValue.Length > 0)
            {
                // Invariant culture again, matching the invariant ToString used when this value is
                // written.
                optionalNumberID = double.Parse(optionalNumberIDValue, CultureInfo.InvariantCulture);
            }

            if (strokedValue != null && strokedValue.Length > 0)
            {
                isStroked = StringHelper.ParseBoolean(strokedValue);
            }

            if (existsInMasterSlideValue != null && existsInMasterSlideValue.Length > 0)
            {
                existsInMasterSlide = StringHelper.ParseBoolean(existsInMasterSlideValue);
            }

            if (hideScriptAnchorValue != null && hideScriptAnchorValue.Length > 0)
            {
                hideScriptAnchor = StringHelper.ParseBoolean(hideScriptAnchorValue);
            }

            if (styleValue != null && styleValue.Length > 0)
            {
                // The whole style string is handed to ShapeStyle to parse, and the result replaces
                // the null default.
                style = new ShapeStyle(styleValue);
            }

            // Each pass first checks whether the current node is a recognized child, then whether
            // it is the polyline's end, and otherwise advances one node. The first pass sits on
            // the polyline element itself. Unrecognized elements, text and whitespace are passed
            // over by the Read at the bottom.
            while (true)
            {
                // Each branch matches on both local name and namespace, so an element with the
                // same local name in another namespace is not collected. The child's constructor
                // receives the same reader and reads from its current position.
                if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "fill" && reader.Reader.NamespaceURI == "urn:schemas-microsoft-com:vml")
                {
                    Fill value = new Fill(reader);
                    content.Add(value);
                }
                else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "formulas" && reader.Reader.NamespaceURI == "urn:schemas-microsoft-com:vml")
                {
                    FormulaSet value = new FormulaSet(reader);

                    content.Add(value);
                }
                else if (reader.Reader.LocalName == "path" && reader.Reader.NamespaceURI == "urn:schemas-microsoft-com:vml" && reader.Reader.IsStartElement())
                {
                    // Same match as the other branches; only the order of the three tests differs.
                    ShapePath value = new ShapePath(reader);

                    content.Add(value);
                }
                else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "handles" && reader.Reader.NamespaceURI == "urn:schemas-microsoft-com:vml")
                {
                    HandleSet value = new HandleSet(reader);

                    content.Add(value);
                }
                else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "stroke" && reader.Reader.NamespaceURI == "urn:schemas-microsoft-com:vml")
                {
                    Stroke value = new Stroke(reader);
                    content.Add(value);
                }
                else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "shadow" && reader.Reader.NamespaceURI == "urn:schemas-microsoft-com:vml")
                {
                    Shadow value = new Shadow(reader);

                    content.Add(value);
                }
                else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "textbox" && reader.Reader.NamespaceURI == "urn:schemas-microsoft-com:vml")
                {
                    TextBox value = new TextBox(reader);

                    content.Add(value);
                }
                else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "textpath" && reader.Reader.NamespaceURI == "urn:schemas-microsoft-com:vml")
                {
                    TextPath value = new TextPath(reader);

                    content.Add(value);
                }
                else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "imagedata" && reader.Reader.NamespaceURI == "urn:schemas-microsoft-com:vml")
                {
                    Image value = new Image(reader);

                    content.Add(value);
                }
                else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "skew" && reader.Reader.NamespaceURI == "urn:schemas-microsoft-com:office:office")
                {
                    // Skew, extrusion, callout and lock come from the office namespace, ClientData
                    // from the excel namespace, and wrap, the four border elements and anchorlock
                    // from the word namespace.
                    Skew value = new Skew(reader);

                    content.Add(value);
                }
                else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "extrusion" && reader.Reader.NamespaceURI == "urn:schemas-microsoft-com:office:office")
                {
                    Extrusion value = new Extrusion(reader);

                    content.Add(value);
                }
                else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "callout" && reader.Reader.NamespaceURI == "urn:schemas-microsoft-com:office:office")
                {
                    Callout value = new Callout(reader);

                    content.Add(value);
                }
                else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "ClientData" && reader.Reader.NamespaceURI == "urn:schemas-microsoft-com:office:excel")
                {
                    ClientData value = new ClientData(reader);

                    content.Add(value);
                }
                else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "lock" && reader.Reader.NamespaceURI == "urn:schemas-microsoft-com:office:office")
                {
                    Lock value = new Lock(reader);

                    content.Add(value);
                }
                else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "wrap" && reader.Reader.NamespaceURI == "urn:schemas-microsoft-com:office:word")
                {
                    Wrap value = new Wrap(reader);

                    content.Add(value);
                }
                else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "top" && reader.Reader.NamespaceURI == "urn:schemas-microsoft-com:office:word")
                {
                    TopBorder value = new TopBorder(reader);

                    content.Add(value);
                }
                else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "bottom" && reader.Reader.NamespaceURI == "urn:schemas-microsoft-com:office:word")
                {
                    BottomBorder value = new BottomBorder(reader);

                    content.Add(value);
                }
                else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "right" && reader.Reader.NamespaceURI == "urn:schemas-microsoft-com:office:word")
                {
                    RightBorder value = new RightBorder(reader);

                    content.Add(value);
                }
                else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "left" && reader.Reader.NamespaceURI == "urn:schemas-microsoft-com:office:word")
                {
                    LeftBorder value = new LeftBorder(reader);

                    content.Add(value);
                }
                else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "anchorlock" && reader.Reader.NamespaceURI == "urn:schemas-microsoft-com:office:word")
                {
                    // AnchorLock is created without the reader, so none of the anchorlock
                    // element's own attributes or content are read.
                    AnchorLock value = new AnchorLock();

                    content.Add(value);
                }

                // This check runs after the child dispatch on every pass, including the first, so
                // a self-closing polyline ends the loop before any Read. In both the end-tag and
                // the empty-element case the loop stops with the reader still on the polyline
                // node, leaving the caller to advance past it.
                if (reader.Reader.LocalName == "polyline" && reader.Reader.NamespaceURI == "urn:schemas-microsoft-com:vml")
                {
                    if (reader.Reader.NodeType == XmlNodeType.EndElement)
                    {
                        break;
                    }
                    else if (reader.Reader.IsEmptyElement)
                    {
                        break;
                    }
                }

                // Advances one node so that the next pass sees the next child, sibling or end tag.
                reader.Reader.Read();
            }
        }

        /// <summary>
        /// Flattens the tree into a new list: each direct child is added, followed immediately by
        /// whatever that child's own GetContentElements returns. A child with two nested elements
        /// therefore contributes three entries in a row. The polyline itself is not included, and
        /// an empty content list gives an empty result.
        /// </summary>
        public IList<IContentElement> GetContentElements()
        {
            IList<IContentElement> list = new List<IContentElement>();
            foreach (IShapeElement element in content)
            {
                list.Add(element);
                foreach (IContentElement item in element.GetContentElements())
                {
                    list.Add(item);
                }
            }
            return list;
        }

        /// <summary>
        /// Returns a deep copy: value fields and strings are copied across, while each child
        /// element and the style are cloned, so edits to the copy's content or style do not reach
        /// this instance.
        /// </summary>
        public PolyLine Clone()
        {
            PolyLine clone = new PolyLine();
            clone.allowInCell = allowInCell;
            clone.allowOverlap = allowOverlap;
            clone.alternateText = alternateText;
            clone.blackWhiteMode = blackWhiteMode;
            clone.bottomBorderColor = bottomBorderColor;
            clone.boundingPolygon = boundingPolygon;
            clone.connectorType = connectorType;
            // Children are cloned in order, so the copy's ToString writes them in the same
            // sequence.
            foreach (IShapeElement element in content)
            {
                clone.content.Add(element.Clone());
            }
            clone.chromaKey = chromaKey;
            clone.cssReference = cssReference;
            clone.coordinateSpaceOrigin = coordinateSpaceOrigin;
            clone.coordinateSpaceSize = coordinateSpaceSize;
            clone.cssReference = cssReference;
            clone.diagramNodeLayoutID = diagramNodeLayoutID;
            clone.diagramNodeRecentLayoutID = diagramNodeRecentLayoutID;
            clone.diagramNodeID = diagramNodeID;
            clone.enableButtonPressBehavior = enableButtonPressBehavior;
            clone.enableHorizontalRule3DShading = enableHorizontalRule3DShading;
            clone.enableHorizontalRuleStandardDisplay = enableHorizontalRuleStandardDisplay;
            clone.enableClipping = enableClipping;
            clone.clipToWrap = clipToWrap;
            clone.enableDoubleClickNotification = enableDoubleClickNotification;
            clone.existsInMasterSlide = existsInMasterSlide;
            clone.isGraphicalBullet = isGraphicalBullet;
            clone.isFilled = isFilled;
            clone.fillColor = fillColor;
            clone.forceDash = forceDash;
            clone.hideShapeHandle = hideShapeHandle;
            clone.isHorizontalRule = isHorizontalRule;
            clone.hideScriptAnchor = hideScriptAnchor;
            clone.horizontalRuleAlignment = horizontalRuleAlignment;
            clone.horizontalRuleLengthPercentage = horizontalRuleLengthPercentage;
            clone.hyperlinkTarget = hyperlinkTarget;
            clone.id = id;
            clone.isStroked = isStroked;
            clone.insetBorderFromPath = insetBorderFromPath;
            clone.isEmbeddedObject = isEmbeddedObject;
            clone.displayEmbeddedObjectAsIcon = displayEmbeddedObjectAsIcon;
            clone.leftBorderColor = leftBorderColor;
            clone.normalBlackWhiteMode = normalBlackWhiteMode;
            clone.optionalStringID = optionalStringID;
            clone.opacity = opacity;
            clone.optionalNumberID = optionalNumberID;
            clone.optionalStringID = optionalStringID;
            clone.pureBlackWhiteMode = pureBlackWhiteMode;
            clone.preferRelativeResize = preferRelativeResize;
            clone.print = print;
            clone.pureBlackWhiteMode = pureBlackWhiteMode;
            clone.regroupID = regroupID;
            clone.rightBorderColor = rightBorderColor;
            // A null style stays null in the copy instead of being cloned.
            if (style != null) 
            {
                clone.style = style.Clone();
            }
            
            clone.strokeColor = strokeColor;
            clone.strokeWeight = strokeWeight;
            clone.title = title;
            clone.textInsetMode = textInsetMode;
            clone.target = target;
            clone.topBorderColor = topBorderColor;
            clone.points = points;
            return clone;
        }

        /// <summary>
        /// Both explicit interface versions forward to the typed Clone, so callers holding the
        /// shape as IGroupElement or IVmlElement get the same deep copy.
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
        /// Builds the element's markup by string concatenation: a leading string-table piece, then
        /// attributes in a fixed order, then the children, then a closing piece. Each attribute is
        /// written only when its field differs from its unset state: a null string, a false flag, a
        /// None enum, a number at or below -1, or true for filled and stroked.
        /// </summary>
        public override string ToString()
        {
            string attributes = "";

            // A string-valued attribute is a name piece from the string table, the value passed
            // through XmlUtil.Escape, and then the same trailing string-table entry that follows
            // every valued attribute.
            if (alternateText != null)
            {
                attributes = attributes + StringTable.Get(248560) + XmlUtil.Escape(alternateText) + StringTable.Get(24950);
            }

            if (bottomBorderColor != null)
            {
                attributes = attributes + StringTable.Get(248521) + XmlUtil.Escape(bottomBorderColor) + StringTable.Get(24950);
            }

            if (leftBorderColor != null)
            {
                attributes = attributes + StringTable.Get(248530) + XmlUtil.Escape(leftBorderColor) + StringTable.Get(24950);
            }

            if (rightBorderColor != null)
            {
                attributes = attributes + StringTable.Get(248485) + XmlUtil.Escape(rightBorderColor) + StringTable.Get(24950);
            }

            if (topBorderColor != null)
            {
                attributes = attributes + StringTable.Get(248463) + XmlUtil.Escape(topBorderColor) + StringTable.Get(24950);
            }

            if (chromaKey != null)
            {
                attributes = attributes + StringTable.Get(248467) + XmlUtil.Escape(chromaKey) + StringTable.Get(24950);
            }

            if (cssReference != null)
            {
                attributes = attributes + StringTable.Get(248430) + XmlUtil.Escape(cssReference) + StringTable.Get(24950);
            }

            if (coordinateSpaceOrigin != null)
            {
                attributes = attributes + StringTable.Get(248421) + XmlUtil.Escape(coordinateSpaceOrigin) + StringTable.Get(24950);
            }

            if (coordinateSpaceSize != null)
            {
                attributes = attributes + StringTable.Get(248438) + XmlUtil.Escape(coordinateSpaceSize) + StringTable.Get(24950);
            }

            if (fillColor != null)
            {
                attributes = attributes + StringTable.Get(248385) + XmlUtil.Escape(fillColor) + StringTable.Get(24950);
            }

            if (hyperlinkTarget != null)
            {
                attributes = attributes + StringTable.Get(248412) + XmlUtil.Escape(hyperlinkTarget) + StringTable.Get(24950);
            }

            if (id != null)
            {
                // The id is written with the same escape-and-wrap pattern as the other text
                // attributes; nothing checks it for uniqueness.
                attributes = attributes + StringTable.Get(82081) + XmlUtil.Escape(id) + StringTable.Get(24950);
            }

            if (opacity != null)
            {
                // Opacity is stored as text, so whatever was read or set is written back unchanged
                // apart from escaping.
                attributes = attributes + StringTable.Get(248404) + XmlUtil.Escape(opacity) + StringTable.Get(24950);
            }

            if (optionalStringID != null)
            {
                attributes = attributes + StringTable.Get(248353) + XmlUtil.Escape(optionalStringID) + StringTable.Get(24950);
            }

            if (strokeColor != null)
            {
                attributes = attributes + StringTable.Get(248383) + XmlUtil.Escape(strokeColor) + StringTable.Get(24950);
            }

            if (strokeWeight != null)
            {
                attributes = attributes + StringTable.Get(248328) + XmlUtil.Escape(strokeWeight) + StringTable.Get(24950);
            }

            // Style is written only when its text form is non-empty, so a ShapeStyle with nothing
            // set leaves no attribute behind. Its ToString is called twice here, once for the test
            // and once for the output.
            if (style != null && style.ToString().Length > 0)
            {
                attributes = attributes + StringTable.Get(86300) + style.ToString() + StringTable.Get(24950);
            }

            if (target != null)
            {
                attributes = attributes + StringTable.Get(228776) + XmlUtil.Escape(target) + StringTable.Get(24950);
            }

            if (title != null)
            {
                attributes = attributes + StringTable.Get(7428) + XmlUtil.Escape(title) + StringTable.Get(24950);
            }

            if (boundingPolygon != null)
            {
                attributes = attributes + StringTable.Get(248344) + XmlUtil.Escape(boundingPolygon) + StringTable.Get(24950);
            }

            // Boolean flags append a single fixed string-table entry that carries no value from
            // the field, because the flag being true is all that needs recording.
            if (allowInCell)
            {
                attributes += StringTable.Get(248810);
            }

            if (allowOverlap)
            {
                attributes += StringTable.Get(248831);
            }

            if (isGraphicalBullet)
            {
                attributes += StringTable.Get(248771);
            }

            if (enableButtonPressBehavior)
            {
                attributes += StringTable.Get(248797);
            }

            // Enum attributes are turned back into text through StringHelper, the counterparts of
            // the Parse calls in the reading constructor.
            if (blackWhiteMode != BlackWhiteMode.None)
            {
                attributes = attributes + StringTable.Get(248751) + StringHelper.FormatBlackWhiteMode(blackWhiteMode) + StringTable.Get(24950);
            }

            if (normalBlackWhiteMode != BlackWhiteMode.None)
            {
                attributes = attributes + StringTable.Get(248763) + StringHelper.FormatBlackWhiteMode(normalBlackWhiteMode) + StringTable.Get(24950);
            }

            if (pureBlackWhiteMode != BlackWhiteMode.None)
            {
                attributes = attributes + StringTable.Get(248757) + StringHelper.FormatBlackWhiteMode(pureBlackWhiteMode) + StringTable.Get(24950);
            }

            if (enableClipping)
            {
                attributes += StringTable.Get(248705);
            }

            if (clipToWrap)
            {
                attributes += StringTable.Get(248733);
            }

            if (connectorType != ConnectorType.None)
            {
                attributes = attributes + StringTable.Get(248675) + StringHelper.FormatConnectorType(connectorType) + StringTable.Get(24950);
            }

            // Integer IDs use ToString without an explicit culture. The test is greater than -1,
            // so a diagramNodeLayoutID of 0 is written as 0 while the default -1 is omitted.
            if (diagramNodeLayoutID > -1)
            {
                attributes = attributes + StringTable.Get(248688) + diagramNodeLayoutID.ToString() + StringTable.Get(24950);
            }

            if (diagramNodeRecentLayoutID > -1)
            {
                attributes = attributes + StringTable.Get(248641) + diagramNodeRecentLayoutID.ToString() + StringTable.Get(24950);
            }

            if (diagramNodeID > -1)
            {
                attributes = attributes + StringTable.Get(248663) + diagramNodeID.ToString() + StringTable.Get(24950);
            }

            if (enableDoubleClickNotification)
            {
                attributes += StringTable.Get(248614);
            }

            // The test is inverted: filled is written only when false, because true is the default
            // both on the reading side and here.
            if (!isFilled)
            {
                attributes += StringTable.Get(248589);
            }

            if (forceDash)
            {
                attributes += StringTable.Get(248601);
            }

            if (isHorizontalRule)
            {
                attributes += StringTable.Get(248040);
            }

            if (horizontalRuleAlignment != HorizontalAlignmentType.None)
            {
                attributes = attributes + StringTable.Get(248038) + StringHelper.FormatHorizontalAlignmentType(horizontalRuleAlignment) + StringTable.Get(24950);
            }

            if (enableHorizontalRule3DShading)
            {
                attributes += StringTable.Get(248049);
            }

            // Worked example: 50.5 passes the greater-than -1 test and is written as 50.5 using
            // the invariant culture, mirroring how it was parsed.
            if (horizontalRuleLengthPercentage > -1)
            {
                attributes = attributes + StringTable.Get(248000) + horizontalRuleLengthPercentage.ToString(CultureInfo.InvariantCulture) + StringTable.Get(24950);
            }

            if (enableHorizontalRuleStandardDisplay)
            {
                attributes += StringTable.Get(248029);
            }

            if (textInsetMode != InsetMode.None)
            {
                attributes = attributes + StringTable.Get(249647) + StringHelper.FormatInsetMode(textInsetMode) + StringTable.Get(24950);
            }

            if (insetBorderFromPath)
            {
                attributes += StringTable.Get(247976);
            }

            if (isEmbeddedObject)
            {
                attributes += StringTable.Get(247992);
            }

            if (displayEmbeddedObjectAsIcon)
            {
                attributes += StringTable.Get(247989);
            }

            if (hideShapeHandle)
            {
                attributes += StringTable.Get(247942);
            }

            if (preferRelativeResize)
            {
                attributes += StringTable.Get(247954);
            }

            if (print)
            {
                attributes += StringTable.Get(247908);
            }

            if (regroupID > -1)
            {
                attributes = attributes + StringTable.Get(247921) + regroupID.ToString() + StringTable.Get(24950);
            }

            // Written with the invariant culture whenever the value is above -1, so the default -1
            // never appears in the output.
            if (optionalNumberID > -1)
            {
                attributes = attributes + StringTable.Get(247874) + optionalNumberID.ToString(CultureInfo.InvariantCulture) + StringTable.Get(24950);
            }

            // Inverted like filled: stroked appears only when it has been turned off.
            if (!isStroked)
            {
                attributes += StringTable.Get(247897);
            }

            if (existsInMasterSlide)
            {
                attributes += StringTable.Get(247892);
            }

            if (hideScriptAnchor)
            {
                attributes += StringTable.Get(247867);
            }

            // Points is the last attribute appended, after all the flags and numbers.
            if (points != null)
            {
                attributes = attributes + StringTable.Get(251461) + XmlUtil.Escape(points) + StringTable.Get(24950);
            }

            // The accumulated attribute text sits between two string-table pieces that open the
            // element, and the children follow directly after.
            string xml = StringTable.Get(251475) + attributes + StringTable.Get(32431);

            for (int i = 0; i < content.Count; i++)
            {
                // Null entries in content are skipped here, so a null added through the Content
                // list produces no output.
                if (content[i] != null)
                {
                    xml += content[i].ToString();
                }
            }

            // The closing piece comes from the string table and is appended after the last child.
            xml += StringTable.Get(251439);

            return xml;
        }

        /// <summary>
        /// Properties are plain pass-throughs with no validation, so setting a value back to its
        /// unset state (false, None, -1 or null) is how an attribute is dropped from the ToString
        /// output.
        /// </summary>
        public bool AllowInCell
        {
             get { return allowInCell; }
            set { allowInCell = value; }
        }

        public bool AllowOverlap
        {
             get { return allowOverlap; }
            set { allowOverlap = value; }
        }

         public string AlternateText
         {
             get { return alternateText; }
            set { alternateText = value; }
        }

        public BlackWhiteMode BlackWhiteMode
        {
             get { return blackWhiteMode; }
            set { blackWhiteMode = value; }
        }

        public string BottomBorderColor
        {
             get { return bottomBorderColor; }
            set { bottomBorderColor = value; }
        }

        public string LeftBorderColor
        {
             get { return leftBorderColor; }
            set { leftBorderColor = value; }
        }

        public string RightBorderColor
        {
             get { return rightBorderColor; }
            set { rightBorderColor = value; }
        }

        public string TopBorderColor
        {
             get { return topBorderColor; }
            set { topBorderColor = value; }
        }

        public bool IsGraphicalBullet
        {
             get { return isGraphicalBullet; }
            set { isGraphicalBullet = value; }
        }

        public bool EnableButtonPressBehavior
        {
             get { return enableButtonPressBehavior; }
            set { enableButtonPressBehavior = value; }
        }

        public BlackWhiteMode NormalBlackWhiteMode
        {
             get { return normalBlackWhiteMode; }
            set { normalBlackWhiteMode = value; }
        }

        public BlackWhiteMode PureBlackWhiteMode
        {
             get { return pureBlackWhiteMode; }
            set { pureBlackWhiteMode = value; }
        }

        public string ChromaKey
        {
             get { return chromaKey; }
            set { chromaKey = value; }
        }

        public string CssReference
        {
             get { return cssReference; }
            set { cssReference = value; }
        }

        public bool EnableClipping
        {
             get { return enableClipping; }
            set { enableClipping = value; }
        }

        public bool ClipToWrap
        {
             get { return clipToWrap; }
            set { clipToWrap = value; }
        }

        public ConnectorType ConnectorType
        {
             get { return connectorType; }
            set { connectorType = value; }
        }

        public string CoordinateSpaceOrigin
        {
             get { return coordinateSpaceOrigin; }
            set { coordinateSpaceOrigin = value; }
        }

        public string CoordinateSpaceSize
        {
             get { return coordinateSpaceSize; }
            set { coordinateSpaceSize = value; }
        }

        /// <summary>
        /// Set this to -1 to omit the attribute; any value from 0 upward is written.
        /// </summary>
        public int DiagramNodeLayoutID
        {
             get { return diagramNodeLayoutID; }
            set { diagramNodeLayoutID = value; }
        }

        public int DiagramNodeRecentLayoutID
        {
             get { return diagramNodeRecentLayoutID; }
            set { diagramNodeRecentLayoutID = value; }
        }

        public int DiagramNodeID
        {
             get { return diagramNodeID; }
            set { diagramNodeID = value; }
        }

        public bool EnableDoubleClickNotification
        {
             get { return enableDoubleClickNotification; }
            set { enableDoubleClickNotification = value; }
        }

        public string FillColor
        {
             get { return fillColor; }
            set { fillColor = value; }
        }

        /// <summary>
        /// Defaults to true, and only false is written out.
        /// </summary>
        public bool IsFilled
        {
             get { return isFilled; }
            set { isFilled = value; }
        }

        public bool ForceDash
        {
             get { return forceDash; }
            set { forceDash = value; }
        }

        public bool IsHorizontalRule
        {
             get { return isHorizontalRule; }
            set { isHorizontalRule = value; }
        }

        public HorizontalAlignmentType HorizontalRuleAlignment
        {
             get { return horizontalRuleAlignment; }
            set { horizontalRuleAlignment = value; }
        }

        public string HyperlinkTarget
        {
             get { return hyperlinkTarget; }
            set { hyperlinkTarget = value; }
        }

        public bool EnableHorizontalRule3DShading
        {
             get { return enableHorizontalRule3DShading; }
            set { enableHorizontalRule3DShading = value; }
        }

        /// <summary>
        /// -1 omits the attribute; values above -1 are written using the invariant culture.
        /// </summary>
        public double HorizontalRuleLengthPercentage
        {
             get { return horizontalRuleLengthPercentage; }
            set { horizontalRuleLengthPercentage = value; }
        }

        public bool EnableHorizontalRuleStandardDisplay
        {
             get { return enableHorizontalRuleStandardDisplay; }
            set { enableHorizontalRuleStandardDisplay = value; }
        }

        public string ID
        {
             get { return id; }
            set { id = value; }
        }

        public InsetMode TextInsetMode
        {
             get { return textInsetMode; }
            set { textInsetMode = value; }
        }

        public bool InsetBorderFromPath
        {
             get { return insetBorderFromPath; }
            set { insetBorderFromPath = value; }
        }

        public bool IsEmbeddedObject
        {
             get { return isEmbeddedObject; }
            set { isEmbeddedObject = value; }
        }

        public bool DisplayEmbeddedObjectAsIcon
        {
             get { return displayEmbeddedObjectAsIcon; }
            set { displayEmbeddedObjectAsIcon = value; }
        }

        public bool HideShapeHandle
        {
             get { return hideShapeHandle; }
            set { hideShapeHandle = value; }
        }

        public string Opacity
        {
             get { return opacity; }
            set { opacity = value; }
        }

        public bool PreferRelativeResize
        {
             get { return preferRelativeResize; }
            set { preferRelativeResize = value; }
        }

        public bool Print
        {
             get { return print; }
            set { print = value; }
        }

        /// <summary>
        /// Set this to -1 to leave the attribute out of the markup.
        /// </summary>
        public int RegroupID
        {
             get { return regroupID; }
            set { regroupID = value; }
        }
        
        public string OptionalStringID
        {
             get { return optionalStringID; }
            set { optionalStringID = value; }
        }

        /// <summary>
        /// -1 omits the attribute; any larger value, fractional or negative, is written.
        /// </summary>
        public double OptionalNumberID
        {
             get { return optionalNumberID; }
            set { optionalNumberID = value; }
        }

        public string StrokeColor
        {
             get { return strokeColor; }
            set { strokeColor = value; }
        }

        /// <summary>
        /// Defaults to true; setting it to false is what makes ToString write the stroked
        /// attribute.
        /// </summary>
        public bool IsStroked
        {
             get { return isStroked; }
            set { isStroked = value; }
        }

        public string StrokeWeight
        {
             get { return strokeWeight; }
            set { strokeWeight = value; }
        }

        /// <summary>
        /// Assigning null removes the style attribute. The assigned object is kept by reference,
        /// not copied, so later edits to it show up in this shape's output.
        /// </summary>
        public ShapeStyle Style
        {
             get { return style; }
            set { style = value; }
        }


        public string Target
        {
             get { return target; }
            set { target = value; }
        }

        public string Title
        {
             get { return title; }
            set { title = value; }
        }

        public bool ExistsInMasterSlide
        {
             get { return existsInMasterSlide; }
            set { existsInMasterSlide = value; }
        }

        public bool HideScriptAnchor
        {
             get { return hideScriptAnchor; }
            set { hideScriptAnchor = value; }
        }

        public string BoundingPolygon
        {
             get { return boundingPolygon; }
            set { boundingPolygon = value; }
        }

        /// <summary>
        /// Raw point list text; it is escaped when written and is not validated here.
        /// </summary>
        public string Points
        {
            get { return points; }
            set { points = value; }
        }

        /// <summary>
        /// Read-only property that exposes the live content list, so adding or removing items
        /// changes what ToString, Clone and GetContentElements see.
        /// </summary>
        public IList<IShapeElement> Content
        {
            get { return content; }
        }
    }
}
