/*
 * Models one VML oval shape element: it reads the element from an XML reader, holds its attributes
 * and child elements, deep-copies it and writes it back as markup. The internal constructor runs
 * Parse on a reader placed on a v:oval start tag. Parse copies plain string attributes directly,
 * turns flag, enum and number attributes into typed fields only when they are present and
 * non-empty, and then walks the child nodes, handing each recognised VML, Office, Excel or Word
 * child to its own class and storing it in content. Unset values are kept as sentinels (null
 * strings, false flags, None enums, -1 numbers, and true for filled and stroked), so ToString
 * writes only attributes that differ from them. Clone, GetContentElements and ToString all walk
 * the same content list, which the Content property exposes for direct editing.
 */
using System.Collections.Generic;

using System.Globalization;

namespace Independentsoft.Office.Vml
{
    /// <summary>
    /// Implements three interfaces. The Clone methods required by IGroupElement and IVmlElement are
    /// written explicitly further down, and both forward to the public Clone that returns an Oval.
    /// </summary>
    public class Oval : IVmlElement, IContentElement, IGroupElement
    {
        private bool allowInCell;
        private bool allowOverlap;
        private string alternateText;
        /// <summary>
        /// All enum fields here (the three black-and-white modes, connectorType,
        /// horizontalRuleAlignment and textInsetMode) start at None, and ToString treats None as
        /// unset and leaves that attribute out.
        /// </summary>
        private BlackWhiteMode blackWhiteMode = BlackWhiteMode.None;
        private string bottomBorderColor;
        private string boundingPolygon;
        private string chromaKey;
        private string cssReference;
        private bool clipToWrap;
        private ConnectorType connectorType = ConnectorType.None;
        /// <summary>
        /// Child elements in document order. Parse appends to this list, ToString writes each
        /// non-null entry in this order, and Clone copies each entry through that entry's own
        /// Clone.
        /// </summary>
        private IList<IShapeElement> content = new List<IShapeElement>();
        private string coordinateSpaceOrigin;
        private string coordinateSpaceSize;
        /// <summary>
        /// The three diagram IDs, regroupID, horizontalRuleLengthPercentage and optionalNumberID
        /// use -1 as the unset value. ToString writes them only when they are greater than -1, so 0
        /// is written and -1 is not.
        /// </summary>
        private int diagramNodeLayoutID = -1;
        private int diagramNodeRecentLayoutID = -1;
        private int diagramNodeID = -1;
        private bool displayEmbeddedObjectAsIcon;
        private bool enableButtonPressBehavior;
        private bool enableClipping;
        private bool enableDoubleClickNotification;
        private bool enableHorizontalRule3DShading;
        private bool enableHorizontalRuleStandardDisplay;
        private bool existsInMasterSlide;
        private string fillColor;
        private bool forceDash;
        private bool hideScriptAnchor;
        private bool hideShapeHandle;
        private HorizontalAlignmentType horizontalRuleAlignment = HorizontalAlignmentType.None;
        private double horizontalRuleLengthPercentage = -1;
        private string hyperlinkTarget;
        private string id;
        private bool insetBorderFromPath;
        private bool isEmbeddedObject;
        /// <summary>
        /// isFilled and isStroked default to true, the opposite of every other flag. ToString
        /// therefore writes them only when they are false, as filled="f" and stroked="f", and an
        /// absent attribute reads back as true.
        /// </summary>
        private bool isFilled = true;
        private bool isGraphicalBullet;
        private bool isHorizontalRule;
        private bool isStroked = true;
        private string leftBorderColor;
        private BlackWhiteMode normalBlackWhiteMode = BlackWhiteMode.None;
        private string opacity;
        private double optionalNumberID = -1;
        private string optionalStringID;
        private bool preferRelativeResize;
        private bool print;
        private BlackWhiteMode pureBlackWhiteMode = BlackWhiteMode.None;
        private int regroupID = -1;
        private string rightBorderColor;
        private string strokeColor;
        private string strokeWeight;
        private ShapeStyle style;
        private string target;
        private InsetMode textInsetMode = InsetMode.None;
        private string title;
        private string topBorderColor;

        /// <summary>
        /// Builds an oval with every field at its default. ToString on it returns just
        /// &lt;v:oval&gt;&lt;/v:oval&gt;, because every sentinel is left out of the attribute list.
        /// </summary>
        public Oval()
        {

        }

		/// <summary>
		/// The reader must be positioned on the v:oval start element, because Parse takes all
		/// attributes from the current node before it moves. On return the reader rests on the
		/// matching end tag, or on the element itself when it was written as &lt;v:oval/&gt;.
		/// </summary>
		internal Oval(InternalXmlReader reader)
		{
			Parse(reader);
		}

        /// <summary>
        /// Reads in two phases. The first reads every attribute of the current element while the
        /// reader still sits on it. The second is a loop over the following nodes that builds child
        /// objects. A malformed number in int.Parse or double.Parse throws out of this method and
        /// leaves the object only partly filled.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            // Local name used by the exit test at the bottom of the loop. Only an element with
            // this name in the VML namespace can end the loop.
            string ovalElement = "oval";
            // String attributes are stored exactly as read, with null when absent. ToString writes
            // them back only when they are non-null, so an empty attribute such as alt=""
            // round-trips as an empty value rather than disappearing.
            alternateText = reader.XmlReader.GetAttribute("alt");
            // The four border colours and spid are read in the Office namespace. GetAttribute with
            // a namespace URI matches on the URI, not on the o: prefix, so any prefix bound to
            // that URI is accepted.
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

            // The remaining values are first read as raw strings and converted below. A missing
            // attribute (null) and an empty one are both skipped, and in both cases the field
            // keeps its default.
            string allowInCellValue = reader.XmlReader.GetAttribute("allowincell", "urn:schemas-microsoft-com:office:office");
            string allowOverlapValue = reader.XmlReader.GetAttribute("allowoverlap", "urn:schemas-microsoft-com:office:office");
            string bulletValue = reader.XmlReader.GetAttribute("bullet", "urn:schemas-microsoft-com:office:office");
            string buttonValue = reader.XmlReader.GetAttribute("button", "urn:schemas-microsoft-com:office:office");
            string bwModeValue = reader.XmlReader.GetAttribute("bwmode", "urn:schemas-microsoft-com:office:office");
            string bwNormalValue = reader.XmlReader.GetAttribute("bwnormal", "urn:schemas-microsoft-com:office:office");
            string bwPureValue = reader.XmlReader.GetAttribute("bwpure", "urn:schemas-microsoft-com:office:office");
            string clipValue = reader.XmlReader.GetAttribute("clip", "urn:schemas-microsoft-com:office:office");
            string clipToWrapValue = reader.XmlReader.GetAttribute("cliptowrap", "urn:schemas-microsoft-com:office:office");
            string connectorTypeValue = reader.XmlReader.GetAttribute("connectortype", "urn:schemas-microsoft-com:office:office");
            string diagramNodeLayoutIDValue = reader.XmlReader.GetAttribute("dgmlayout", "urn:schemas-microsoft-com:office:office");
            string diagramNodeRecentLayoutIDValue = reader.XmlReader.GetAttribute("dgmlayoutmru", "urn:schemas-microsoft-com:office:office");
            string diagramNodeIDValue = reader.XmlReader.GetAttribute("dgmnodekind", "urn:schemas-microsoft-com:office:office");
            string doubleClickNotifyValue = reader.XmlReader.GetAttribute("doubleclicknotify", "urn:schemas-microsoft-com:office:office");
            // filled, print and stroked are read without a namespace, unlike the o:
            // flags around them. This matches the unprefixed names that ToString writes.
            string fillValue = reader.XmlReader.GetAttribute("filled");
            string forceDashValue = reader.XmlReader.GetAttribute("forcedash", "urn:schemas-microsoft-com:office:office");
            string horizontalRuleValue = reader.XmlReader.GetAttribute("hr", "urn:schemas-microsoft-com:office:office");
            string horizontalRuleAlignmentValue = reader.XmlReader.GetAttribute("hralign", "urn:schemas-microsoft-com:office:office");
            string hrNoshade = reader.XmlReader.GetAttribute("hrnoshade", "urn:schemas-microsoft-com:office:office");
            string horizontalRulePercentageValue = reader.XmlReader.GetAttribute("hrpct", "urn:schemas-microsoft-com:office:office");
            string horizontalRuleStandard = reader.XmlReader.GetAttribute("hrstd", "urn:schemas-microsoft-com:office:office");
            string insetModeValue = reader.XmlReader.GetAttribute("insetmode", "urn:schemas-microsoft-com:office:office");
            string insetPenValue = reader.XmlReader.GetAttribute("insetpen", "urn:schemas-microsoft-com:office:office");
            string oleValue = reader.XmlReader.GetAttribute("ole", "urn:schemas-microsoft-com:office:office");
            string oleIconValue = reader.XmlReader.GetAttribute("oleicon", "urn:schemas-microsoft-com:office:office");
            string oneDimensionalValue = reader.XmlReader.GetAttribute("oned", "urn:schemas-microsoft-com:office:office");
            string preferRelativeValue = reader.XmlReader.GetAttribute("preferrelative", "urn:schemas-microsoft-com:office:office");
            string printValue = reader.XmlReader.GetAttribute("print");
            string regroupIDValue = reader.XmlReader.GetAttribute("regroupid", "urn:schemas-microsoft-com:office:office");
            string optionalValue = reader.XmlReader.GetAttribute("spt", "urn:schemas-microsoft-com:office:office");
            string strokedValue = reader.XmlReader.GetAttribute("stroked");
            string userDrawnValue = reader.XmlReader.GetAttribute("userdrawn", "urn:schemas-microsoft-com:office:office");
            string userHiddenValue = reader.XmlReader.GetAttribute("userhidden", "urn:schemas-microsoft-com:office:office");
            string styleValue = reader.XmlReader.GetAttribute("style");

            // Each flag is set only when its attribute is non-empty, and the value is converted by
            // VmlEnumUtil.ParseTrueFalse. An attribute can therefore either set or clear a flag,
            // which matters most for filled and stroked, whose defaults are true.
            if (allowInCellValue != null && allowInCellValue.Length > 0)
            {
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

            // The enum attributes follow the same rule. For example, an absent bwmode leaves
            // BlackWhiteMode.None, and ToString then omits o:bwmode.
            if (bwModeValue != null && bwModeValue.Length > 0)
            {
                blackWhiteMode = VmlEnumUtil.ParseBlackWhiteMode(bwModeValue);
            }

            if (bwNormalValue != null && bwNormalValue.Length > 0)
            {
                normalBlackWhiteMode = VmlEnumUtil.ParseBlackWhiteMode(bwNormalValue);
            }

            if (bwPureValue != null && bwPureValue.Length > 0)
            {
                pureBlackWhiteMode = VmlEnumUtil.ParseBlackWhiteMode(bwPureValue);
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

            // int.Parse is called directly on the attribute text. A value such as "abc" throws
            // FormatException, and one beyond the Int32 range throws OverflowException; either
            // exception ends the constructor.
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

            if (doubleClickNotifyValue != null && doubleClickNotifyValue.Length > 0)
            {
                enableDoubleClickNotification = VmlEnumUtil.ParseTrueFalse(doubleClickNotifyValue);
            }

            // This is the only place isFilled can become false while parsing; without a filled
            // attribute it stays true.
            if (fillValue != null && fillValue.Length > 0)
            {
                isFilled = VmlEnumUtil.ParseTrueFalse(fillValue);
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

            // hrnoshade is stored in enableHorizontalRule3DShading and written back as
            // o:hrnoshade, so the value round-trips under the same attribute name.
            if (hrNoshade != null && hrNoshade.Length > 0)
            {
                enableHorizontalRule3DShading = VmlEnumUtil.ParseTrueFalse(hrNoshade);
            }

            if (horizontalRulePercentageValue != null && horizontalRulePercentageValue.Length > 0)
            {
                // Both double values are parsed with the invariant culture, so a period is always
                // the decimal separator. For example, "37.5" becomes 37.5 on any machine, and
                // ToString writes it back the same way.
                horizontalRuleLengthPercentage = double.Parse(horizontalRulePercentageValue, CultureInfo.InvariantCulture);
            }

            if (horizontalRuleStandard != null && horizontalRuleStandard.Length > 0)
            {
                enableHorizontalRuleStandardDisplay = VmlEnumUtil.ParseTrueFalse(horizontalRuleStandard);
            }

            if (insetModeValue != null && insetModeValue.Length > 0)
            {
                textInsetMode = VmlEnumUtil.ParseInsetMode(insetModeValue);
            }

            if (insetPenValue != null && insetPenValue.Length > 0)
            {
                insetBorderFromPath = VmlEnumUtil.ParseTrueFalse(insetPenValue);
            }

            if (oleValue != null && oleValue.Length > 0)
            {
                isEmbeddedObject = VmlEnumUtil.ParseTrueFalse(oleValue);
            }

            if (oleIconValue != null && oleIconValue.Length > 0)
            {
                displayEmbeddedObjectAsIcon = VmlEnumUtil.ParseTrueFalse(oleIconValue);
            }

            // oned is kept in hideShapeHandle, userdrawn in existsInMasterSlide and userhidden in
            // hideScriptAnchor. Each value is read and written under the same attribute name.
            if (oneDimensionalValue != null && oneDimensionalValue.Length > 0)
            {
                hideShapeHandle = VmlEnumUtil.ParseTrueFalse(oneDimensionalValue);
            }

            if (preferRelativeValue != null && preferRelativeValue.Length > 0)
            {
                preferRelativeResize = VmlEnumUtil.ParseTrueFalse(preferRelativeValue);
            }

            if (printValue != null && printValue.Length > 0)
            {
                print = VmlEnumUtil.ParseTrueFalse(printValue);
            }

            if (regroupIDValue != null && regroupIDValue.Length > 0)
            {
                regroupID = int.Parse(regroupIDValue);
            }

            if (optionalValue != null && optionalValue.Length > 0)
            {
                // spt is parsed as a double, so a fractional value is kept. It is written back
                // with the invariant culture only when it is above -1.
                optionalNumberID = double.Parse(optionalValue, CultureInfo.InvariantCulture);
            }

            if (strokedValue != null && strokedValue.Length > 0)
            {
                isStroked = VmlEnumUtil.ParseTrueFalse(strokedValue);
            }

            if (userDrawnValue != null && userDrawnValue.Length > 0)
            {
                existsInMasterSlide = VmlEnumUtil.ParseTrueFalse(userDrawnValue);
            }

            if (userHiddenValue != null && userHiddenValue.Length > 0)
            {
                hideScriptAnchor = VmlEnumUtil.ParseTrueFalse(userHiddenValue);
            }

            // The whole style string is handed to ShapeStyle. An empty or absent style leaves the
            // field null, and ToString then writes no style attribute.
            if (styleValue != null && styleValue.Length > 0)
            {
                style = new ShapeStyle(styleValue);
            }

            // Each pass through this loop tests the current node against the known child names,
            // then checks for the oval's own end, then advances one node with Read. On the first
            // pass the reader is still on the oval start tag, which matches no child name.
            while (true)
            {

                // IsStartElement first skips whitespace, comments and similar non-content nodes,
                // so the name checks act on the next element or end tag. Each child is matched on
                // both local name and namespace URI: fill, formulas, handles, path, stroke,
                // shadow, textbox, textpath and imagedata in VML; skew, extrusion, callout and
                // lock in Office; ClientData in Excel; and wrap, the four borders and anchorlock
                // in Word.
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "fill" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:vml")
                {
                    // The child class is given the same reader and reads its own attributes and
                    // content from it. After it returns, this loop still calls Read once, moving
                    // on from wherever the child left the reader.
                    Fill element = new Fill(reader);
                    content.Add(element);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "formulas" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:vml")
                {
                    FormulaSet element = new FormulaSet(reader);
                    content.Add(element);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "handles" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:vml")
                {
                    HandleSet element = new HandleSet(reader);
                    content.Add(element);
                }
                else if (reader.XmlReader.LocalName == "path" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:vml" && reader.XmlReader.IsStartElement())
                {
                    ShapePath element = new ShapePath(reader);
                    content.Add(element);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "stroke" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:vml")
                {
                    Stroke element = new Stroke(reader);
                    content.Add(element);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "shadow" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:vml")
                {
                    Shadow element = new Shadow(reader);
                    content.Add(element);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "textbox" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:vml")
                {
                    TextBox element = new TextBox(reader);
                    content.Add(element);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "textpath" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:vml")
                {
                    TextPath element = new TextPath(reader);
                    content.Add(element);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "imagedata" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:vml")
                {
                    Image element = new Image(reader);
                    content.Add(element);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "skew" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:office:office")
                {
                    Skew element = new Skew(reader);
                    content.Add(element);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "extrusion" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:office:office")
                {
                    Extrusion element = new Extrusion(reader);
                    content.Add(element);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "callout" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:office:office")
                {
                    Callout element = new Callout(reader);
                    content.Add(element);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "ClientData" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:office:excel")
                {
                    ClientData element = new ClientData(reader);
                    content.Add(element);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "lock" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:office:office")
                {
                    Lock element = new Lock(reader);
                    content.Add(element);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "wrap" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:office:word")
                {
                    Wrap element = new Wrap(reader);
                    content.Add(element);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "bordertop" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:office:word")
                {
                    TopBorder element = new TopBorder(reader);
                    content.Add(element);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "borderbottom" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:office:word")
                {
                    BottomBorder element = new BottomBorder(reader);
                    content.Add(element);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "borderright" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:office:word")
                {
                    RightBorder element = new RightBorder(reader);
                    content.Add(element);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "borderleft" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:office:word")
                {
                    LeftBorder element = new LeftBorder(reader);
                    content.Add(element);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "anchorlock" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:office:word")
                {
                    // AnchorLock is built without the reader, so nothing of the anchorlock element
                    // is consumed here. The Read at the end of the pass steps past it, and any
                    // nodes inside it are visited by later passes.
                    AnchorLock element = new AnchorLock();
                    content.Add(element);
                }

                // The loop ends on an oval in the VML namespace that is either an end tag or an
                // empty element. For <v:oval/> this is true on the first pass, before any Read, so
                // no node after the element is consumed. Any other node, including an unrecognised
                // element, is passed over one Read at a time, so the children of an unknown
                // element are still tested by the branches above.
                if (reader.XmlReader.LocalName == ovalElement && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:vml" && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                // Advances exactly one node per pass, whether or not a child was built on this
                // pass.
                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Returns a flat list in content order: each direct child, followed by whatever that
        /// child's own GetContentElements returns. For content [Fill, TextBox] where the TextBox
        /// returns [X, Y], the result is [Fill, TextBox, X, Y]. How deep the nesting goes depends
        /// on how each child builds its own list. The foreach casts each IShapeElement to
        /// IContentElement.
        /// </summary>
        public IList<IContentElement> GetContentElements()
        {
            // A new list is built on each call, so adding to or removing from the result does not
            // change content.
            IList<IContentElement> elements = new List<IContentElement>();

            foreach (IContentElement element in content)
            {
                elements.Add(element);

                foreach (IContentElement subElement in element.GetContentElements())
                {
                    elements.Add(subElement);
                }
            }

            return elements;
        }

        /// <summary>
        /// Copies every field into a new Oval. Strings, numbers and enums are assigned directly,
        /// while content and style get fresh objects through their own Clone. Adding or removing
        /// children on the copy therefore leaves the original's list untouched.
        /// </summary>
        public Oval Clone()
        {
            Oval copy = new Oval();
            copy.allowInCell = allowInCell;
            copy.allowOverlap = allowOverlap;
            copy.alternateText = alternateText;
            copy.blackWhiteMode = blackWhiteMode;
            copy.bottomBorderColor = bottomBorderColor;
            copy.boundingPolygon = boundingPolygon;
            copy.chromaKey = chromaKey;
            copy.clipToWrap = clipToWrap;
            copy.connectorType = connectorType;

            // Children are cloned in order, so the copy writes them in the same sequence as the
            // original.
            foreach (IShapeElement element in content)
            {
                copy.content.Add(element.Clone());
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
            copy.horizontalRuleAlignment = horizontalRuleAlignment ;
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

            // A null style stays null in the copy, because the new Oval's field starts out null.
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
        /// These explicit interface members let callers holding an IGroupElement or IVmlElement
        /// clone without a cast. The object returned is still an Oval.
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
		/// Builds the markup as one string in three parts. First comes the opening tag with its
		/// attributes in a fixed order, then each child's ToString, then a separate closing tag.
		/// Attribute and element names carry the v: and o: prefixes but no xmlns declarations, so
		/// the text is a fragment that relies on an enclosing element binding those prefixes.
		/// </summary>
		public override string ToString()
		{
			// value collects the attributes, each with a leading space, so the opening tag is
			// simply "<v:oval" + value + ">".
			string value = "";

            if (alternateText != null)
	        {
                // Free-text values pass through Util.EncodeEscapeCharacters before they are placed
                // inside the double quotes.
                value = value + " alt=\"" + Util.EncodeEscapeCharacters(alternateText) + "\"";
	        }

            if (bottomBorderColor != null)
            {
                value = value + " o:borderbottomcolor=\"" + Util.EncodeEscapeCharacters(bottomBorderColor) + "\"";
            }

            if (leftBorderColor != null)
            {
                value = value + " o:borderleftcolor=\"" + Util.EncodeEscapeCharacters(leftBorderColor) + "\"";
            }

            if (rightBorderColor != null)
            {
                value = value + " o:borderrightcolor=\"" + Util.EncodeEscapeCharacters(rightBorderColor) + "\"";
            }

            if (topBorderColor != null)
            {
                value = value + " o:bordertopcolor=\"" + Util.EncodeEscapeCharacters(topBorderColor) + "\"";
            }

            if (chromaKey != null)
            {
                value = value + " chromakey=\"" + Util.EncodeEscapeCharacters(chromaKey) + "\"";
            }

            if (cssReference != null)
            {
                value = value + " class=\"" + Util.EncodeEscapeCharacters(cssReference) + "\"";
            }

            if (coordinateSpaceOrigin != null)
            {
                value = value + " coordorigin=\"" + Util.EncodeEscapeCharacters(coordinateSpaceOrigin) + "\"";
            }

            if (coordinateSpaceSize != null)
            {
                value = value + " coordsize=\"" + Util.EncodeEscapeCharacters(coordinateSpaceSize) + "\"";
            }

            if (fillColor != null)
            {
                value = value + " fillcolor=\"" + Util.EncodeEscapeCharacters(fillColor) + "\"";
            }

            if (hyperlinkTarget != null)
            {
                value = value + " href=\"" + Util.EncodeEscapeCharacters(hyperlinkTarget) + "\"";
            }

            if (id != null)
            {
                value = value + " id=\"" + Util.EncodeEscapeCharacters(id) + "\"";
            }

            if (opacity != null)
            {
                value = value + " opacity=\"" + Util.EncodeEscapeCharacters(opacity) + "\"";
            }

            if (optionalStringID != null)
            {
                value = value + " o:spid=\"" + Util.EncodeEscapeCharacters(optionalStringID) + "\"";
            }

            if (strokeColor != null)
            {
                value = value + " strokecolor=\"" + Util.EncodeEscapeCharacters(strokeColor) + "\"";
            }

            if (strokeWeight != null)
            {
                value = value + " strokeweight=\"" + Util.EncodeEscapeCharacters(strokeWeight) + "\"";
            }

            // style is written from its own ToString without EncodeEscapeCharacters, and only when
            // that text is non-empty. A ShapeStyle that renders as an empty string produces no
            // style attribute.
            if (style != null && style.ToString().Length > 0)
            {
                value = value + " style=\"" + style.ToString() + "\"";
            }
           
            if (target != null)
            {
                value = value + " target=\"" + Util.EncodeEscapeCharacters(target) + "\"";
            }

            if (title != null)
            {
                value = value + " title=\"" + Util.EncodeEscapeCharacters(title) + "\"";
            }

            if (boundingPolygon != null)
            {
                value = value + " wrapcoords=\"" + Util.EncodeEscapeCharacters(boundingPolygon) + "\"";
            }

            // Flags that default to false are written only when true, always as "t". A false flag
            // leaves no attribute, and Parse reads that absence back as false.
            if (allowInCell)
            {
                value += " o:allowincell=\"t\"";
            }

            if (allowOverlap)
            {
                value += " o:allowoverlap=\"t\"";
            }

            if (isGraphicalBullet)
            {
                value += " o:bullet=\"t\"";
            }

            if (enableButtonPressBehavior)
            {
                value += " o:button=\"t\"";
            }

            // Enums are turned back into text by the VmlEnumUtil.Parse overloads that take the
            // enum value, and a value of None means nothing is written.
            if (blackWhiteMode != BlackWhiteMode.None)
            {
                value = value + " o:bwmode=\"" + VmlEnumUtil.ParseBlackWhiteMode(blackWhiteMode) + "\"";
            }

            if (normalBlackWhiteMode != BlackWhiteMode.None)
            {
                value = value + " o:bwnormal=\"" + VmlEnumUtil.ParseBlackWhiteMode(normalBlackWhiteMode) + "\"";
            }

            if (pureBlackWhiteMode != BlackWhiteMode.None)
            {
                value = value + " o:bwpure=\"" + VmlEnumUtil.ParseBlackWhiteMode(pureBlackWhiteMode) + "\"";
            }

            if (enableClipping)
            {
                value += " o:clip=\"t\"";
            }

            if (clipToWrap)
            {
                value += " o:cliptowrap=\"t\"";
            }

            if (connectorType != ConnectorType.None)
            {
                value = value + " o:connectortype=\"" + VmlEnumUtil.ParseConnectorType(connectorType) + "\"";
            }

            // Written only when greater than -1. For example, diagramNodeLayoutID 0 gives
            // o:dgmlayout="0", while -1 gives nothing.
            if (diagramNodeLayoutID > -1)
            {
                value = value + " o:dgmlayout=\"" + diagramNodeLayoutID.ToString() + "\"";
            }

            if (diagramNodeRecentLayoutID > -1)
            {
                value = value + " o:dgmlayoutmru=\"" + diagramNodeRecentLayoutID.ToString() + "\"";
            }

            if (diagramNodeID > -1)
            {
                value = value + " o:dgmnodekind=\"" + diagramNodeID.ToString() + "\"";
            }

            if (enableDoubleClickNotification)
            {
                value += " o:doubleclicknotify=\"t\"";
            }

            // filled and stroked reverse the flag rule: they are written only as "f", because
            // Parse defaults both to true when they are absent.
            if (!isFilled)
            {
                value += " filled=\"f\"";
            }

            if (forceDash)
            {
                value += " o:forcedash=\"t\"";
            }

            if (isHorizontalRule)
            {
                value += " o:hr=\"t\"";
            }

            if (horizontalRuleAlignment != HorizontalAlignmentType.None)
            {
                value = value + " o:hralign=\"" + VmlEnumUtil.ParseHorizontalAlignmentType(horizontalRuleAlignment) + "\"";
            }

            if (enableHorizontalRule3DShading)
            {
                value += " o:hrnoshade=\"t\"";
            }

            // This is a double compared with > -1, so values such as 0 and -0.5 are written. A
            // value of 25.5 is written as o:hrpct="25.5" using the invariant culture.
            if (horizontalRuleLengthPercentage > -1)
            {
                value = value + " o:hrpct=\"" + horizontalRuleLengthPercentage.ToString(CultureInfo.InvariantCulture) + "\"";
            }

            if (enableHorizontalRuleStandardDisplay)
            {
                value += " o:hrstd=\"t\"";
            }

            if (textInsetMode != InsetMode.None)
            {
                value = value + " o:insetmode=\"" + VmlEnumUtil.ParseInsetMode(textInsetMode) + "\"";
            }

            if (insetBorderFromPath)
            {
                value += " o:insetpen=\"t\"";
            }

            if (isEmbeddedObject)
            {
                value += " o:ole=\"t\"";
            }

            if (displayEmbeddedObjectAsIcon)
            {
                value += " o:oleicon=\"t\"";
            }

            if (hideShapeHandle)
            {
                value += " o:oned=\"t\"";
            }

            if (preferRelativeResize)
            {
                value += " o:preferrelative=\"t\"";
            }

            // print, like filled and stroked, is written without the o: prefix, matching the way
            // Parse reads it.
            if (print)
            {
                value += " print=\"t\"";
            }

            if (regroupID > -1)
            {
                value = value + " o:regroupid=\"" + regroupID.ToString() + "\"";
            }

            if (optionalNumberID > -1)
            {
                value = value + " o:spt=\"" + optionalNumberID.ToString(CultureInfo.InvariantCulture) + "\"";
            }

            if (!isStroked)
            {
                value += " stroked=\"f\"";
            }

            if (existsInMasterSlide)
            {
                value += " o:userdrawn=\"t\"";
            }

            if (hideScriptAnchor)
            {
                value += " o:userhidden=\"t\"";
            }

            // Closes the opening tag; children are appended after it.
            string returnValue = "<v:oval" + value + ">";

            for (int i = 0; i < content.Count; i++)
            {
                // Null entries in content are skipped rather than written.
                if (content[i] != null)
                {
                    returnValue += content[i].ToString();
                }
            }

            // An explicit end tag is written even for an oval with no children, for example
            // <v:oval id="a"></v:oval>.
            returnValue += "</v:oval>";

            return returnValue;
		}

        /// <summary>
        /// The properties are plain accessors over the fields and perform no checks. Values set
        /// through them appear in ToString and Clone under the same sentinel rules as parsed
        /// values.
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

        /// <summary>
        /// None leaves o:bwmode out of the output. NormalBlackWhiteMode and PureBlackWhiteMode
        /// behave the same way for o:bwnormal and o:bwpure.
        /// </summary>
        public BlackWhiteMode BlackWhiteMode
        {
            get { return blackWhiteMode; }
            set { blackWhiteMode = value; }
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
        /// Setting -1 removes o:dgmlayout from the output. DiagramNodeRecentLayoutID, DiagramNodeID
        /// and RegroupID follow the same rule for their own attributes.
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
        /// Starts true. Setting it to false adds filled="f" to the output.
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
        /// A value above -1 is written as o:hrpct, and -1 means unset.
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

        /// <summary>
        /// Written as the plain, unprefixed id attribute whenever it is non-null.
        /// </summary>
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

        /// <summary>
        /// Written as unprefixed print="t", and only when true.
        /// </summary>
        public bool Print
        {
            get { return print; }
            set { print = value; }
        }

        public int RegroupID
        {
            get { return regroupID; }
            set { regroupID = value; }
        }

        /// <summary>
        /// Read from and written to o:spid in the Office namespace.
        /// </summary>
        public string OptionalStringID
        {
            get { return optionalStringID; }
            set { optionalStringID = value; }
        }

        /// <summary>
        /// Backs o:spt as a double. -1 means unset and leaves the attribute out of the output.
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
        /// Starts true. Setting it to false adds stroked="f" to the output.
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
        /// May be set to null, which drops the style attribute from the output. Clone copies a
        /// non-null style through ShapeStyle.Clone.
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
        /// Returns the live list, not a copy, so callers add or remove children on it directly.
        /// There is no setter, so the list object stays the same for the Oval's lifetime, and
        /// whatever is added is what ToString writes and Clone copies.
        /// </summary>
        public IList<IShapeElement> Content
        {
            get { return content; }
        }
    }
}
