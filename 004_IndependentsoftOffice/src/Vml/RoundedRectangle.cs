/*
 * Models a VML rounded-rectangle element as a bag of attribute fields plus a list of child
 * elements, and moves it between XML and markup text. The internal constructor runs Parse on a
 * reader positioned on a v:roundrect start tag. Parse first copies the string attributes as they
 * are, then converts flag, enumeration and number attributes only when they are present and
 * non-empty, so missing ones keep their field defaults. It then walks forward, wraps each
 * recognised child element in its own type and appends it to Content, until the roundrect end tag
 * or an empty roundrect element is reached. Clone copies every field into a new instance and fills
 * a fresh list with each child's Clone result. ToString writes only attributes that differ from
 * their unset values (null, false, None, any negative number, or false for filled and stroked),
 * followed by each child's markup in list order.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Xml;

namespace Independentsoft.Office.Vml
{
    /// <summary>
    /// Implements IVmlElement, IContentElement and IGroupElement; the two explicit Clone
    /// implementations further down both return the typed Clone result.
    /// </summary>
    public class RoundedRectangle : IVmlElement, IContentElement, IGroupElement
    {
        /// <summary>
        /// Flag fields like this start as false; ToString writes them only when true, always as the
        /// literal "t". This one is read from and written to o:allowincell.
        /// </summary>
        private bool allowInCell;

        public bool AllowInCell
        {
            get { return allowInCell; }
            set { allowInCell = value; }
        }

        /// <summary>
        /// Maps to o:allowoverlap, read in the office namespace.
        /// </summary>
        private bool allowOverlap;

        public bool AllowOverlap
        {
            get { return allowOverlap; }
            set { allowOverlap = value; }
        }

        /// <summary>
        /// String fields hold raw attribute text: null means the attribute was absent and is not
        /// written, while an empty string is still written as an empty attribute. This one maps to
        /// the unprefixed alt attribute.
        /// </summary>
        private string alternateText;

        public string AlternateText
        {
            get { return alternateText; }
            set { alternateText = value; }
        }

        /// <summary>
        /// The four border colour fields map to o:borderbottomcolor, o:borderleftcolor,
        /// o:borderrightcolor and o:bordertopcolor, and are kept as raw strings without any colour
        /// parsing.
        /// </summary>
        private string bottomBorderColor;

        public string BottomBorderColor
        {
            get { return bottomBorderColor; }
            set { bottomBorderColor = value; }
        }

        private string leftBorderColor;

        public string LeftBorderColor
        {
            get { return leftBorderColor; }
            set { leftBorderColor = value; }
        }

        private string rightBorderColor;

        public string RightBorderColor
        {
            get { return rightBorderColor; }
            set { rightBorderColor = value; }
        }

        private string topBorderColor;

        public string TopBorderColor
        {
            get { return topBorderColor; }
            set { topBorderColor = value; }
        }

        /// <summary>
        /// Maps to o:bullet.
        /// </summary>
        private bool isGraphicalBullet;

        public bool IsGraphicalBullet
        {
            get { return isGraphicalBullet; }
            set { isGraphicalBullet = value; }
        }

        /// <summary>
        /// Maps to o:button.
        /// </summary>
        private bool enableButtonPressBehavior;

        public bool EnableButtonPressBehavior
        {
            get { return enableButtonPressBehavior; }
            set { enableButtonPressBehavior = value; }
        }

        /// <summary>
        /// BlackWhiteMode.None marks the value as unset, and ToString skips it. This field and the
        /// next two are separate values taken from o:bwmode, o:bwnormal and o:bwpure.
        /// </summary>
        private BlackWhiteMode blackWhiteMode = BlackWhiteMode.None;

        public BlackWhiteMode BlackWhiteMode
        {
            get { return blackWhiteMode; }
            set { blackWhiteMode = value; }
        }

        private BlackWhiteMode normalBlackWhiteMode = BlackWhiteMode.None;

        public BlackWhiteMode NormalBlackWhiteMode
        {
            get { return normalBlackWhiteMode; }
            set { normalBlackWhiteMode = value; }
        }

        private BlackWhiteMode pureBlackWhiteMode = BlackWhiteMode.None;

        public BlackWhiteMode PureBlackWhiteMode
        {
            get { return pureBlackWhiteMode; }
            set { pureBlackWhiteMode = value; }
        }

        /// <summary>
        /// Maps to the unprefixed chromakey attribute, kept as text.
        /// </summary>
        private string chromaKey;

        public string ChromaKey
        {
            get { return chromaKey; }
            set { chromaKey = value; }
        }

        /// <summary>
        /// Maps to the unprefixed class attribute.
        /// </summary>
        private string cssReference;

        public string CssReference
        {
            get { return cssReference; }
            set { cssReference = value; }
        }

        /// <summary>
        /// Maps to o:clip.
        /// </summary>
        private bool enableClipping;

        public bool EnableClipping
        {
            get { return enableClipping; }
            set { enableClipping = value; }
        }

        /// <summary>
        /// Maps to o:cliptowrap.
        /// </summary>
        private bool clipToWrap;

        public bool ClipToWrap
        {
            get { return clipToWrap; }
            set { clipToWrap = value; }
        }

        /// <summary>
        /// Maps to o:connectortype; None is the unset value and is not written.
        /// </summary>
        private ConnectorType connectorType = ConnectorType.None;

        public ConnectorType ConnectorType
        {
            get { return connectorType; }
            set { connectorType = value; }
        }

        /// <summary>
        /// Raw text of coordorigin; it is never split into numbers here, so any format passes
        /// through unchanged.
        /// </summary>
        private string coordinateSpaceOrigin;

        public string CoordinateSpaceOrigin
        {
            get { return coordinateSpaceOrigin; }
            set { coordinateSpaceOrigin = value; }
        }

        /// <summary>
        /// Raw text of coordsize, handled the same way as the origin.
        /// </summary>
        private string coordinateSpaceSize;

        public string CoordinateSpaceSize
        {
            get { return coordinateSpaceSize; }
            set { coordinateSpaceSize = value; }
        }

        /// <summary>
        /// Number fields use -1 as their unset value. ToString writes them only when the value is
        /// greater than -1, so every negative value, not just -1, is left out. This one maps to
        /// o:dgmlayout.
        /// </summary>
        private int diagramNodeLayoutID = -1;

        public int DiagramNodeLayoutID
        {
            get { return diagramNodeLayoutID; }
            set { diagramNodeLayoutID = value; }
        }

        /// <summary>
        /// Maps to o:dgmlayoutmru, with the same -1 unset value.
        /// </summary>
        private int diagramNodeRecentLayoutID = -1;

        public int DiagramNodeRecentLayoutID
        {
            get { return diagramNodeRecentLayoutID; }
            set { diagramNodeRecentLayoutID = value; }
        }

        /// <summary>
        /// Maps to o:dgmnodekind, with the same -1 unset value.
        /// </summary>
        private int diagramNodeID = -1;

        public int DiagramNodeID
        {
            get { return diagramNodeID; }
            set { diagramNodeID = value; }
        }

        /// <summary>
        /// Maps to o:doubleclicknotify.
        /// </summary>
        private bool enableDoubleClickNotification;

        public bool EnableDoubleClickNotification
        {
            get { return enableDoubleClickNotification; }
            set { enableDoubleClickNotification = value; }
        }

        /// <summary>
        /// Raw text of fillcolor.
        /// </summary>
        private string fillColor;

        public string FillColor
        {
            get { return fillColor; }
            set { fillColor = value; }
        }

        /// <summary>
        /// Starts as true, unlike the other flags. ToString writes filled="f" only when this is
        /// false, and Parse leaves it true when the filled attribute is missing.
        /// </summary>
        private bool isFilled = true;

        public bool IsFilled
        {
            get { return isFilled; }
            set { isFilled = value; }
        }

        /// <summary>
        /// Maps to o:forcedash.
        /// </summary>
        private bool forceDash;

        public bool ForceDash
        {
            get { return forceDash; }
            set { forceDash = value; }
        }

        /// <summary>
        /// Maps to o:hr.
        /// </summary>
        private bool isHorizontalRule;

        public bool IsHorizontalRule
        {
            get { return isHorizontalRule; }
            set { isHorizontalRule = value; }
        }

        /// <summary>
        /// Maps to o:hralign; None is not written.
        /// </summary>
        private HorizontalAlignmentType horizontalRuleAlignment = HorizontalAlignmentType.None;

        public HorizontalAlignmentType HorizontalRuleAlignment
        {
            get { return horizontalRuleAlignment; }
            set { horizontalRuleAlignment = value; }
        }

        /// <summary>
        /// Raw text of the href attribute.
        /// </summary>
        private string hyperlinkTarget;

        public string HyperlinkTarget
        {
            get { return hyperlinkTarget; }
            set { hyperlinkTarget = value; }
        }

        /// <summary>
        /// Read from o:hrnoshade and written back as o:hrnoshade="t" when true.
        /// </summary>
        private bool enableHorizontalRule3DShading;

        public bool EnableHorizontalRule3DShading
        {
            get { return enableHorizontalRule3DShading; }
            set { enableHorizontalRule3DShading = value; }
        }

        /// <summary>
        /// Maps to o:hrpct; -1 is unset. It is parsed and written with the invariant culture, so
        /// the decimal separator is always a dot.
        /// </summary>
        private double horizontalRuleLengthPercentage = -1;

        public double HorizontalRuleLengthPercentage
        {
            get { return horizontalRuleLengthPercentage; }
            set { horizontalRuleLengthPercentage = value; }
        }

        /// <summary>
        /// Maps to o:hrstd.
        /// </summary>
        private bool enableHorizontalRuleStandardDisplay;

        public bool EnableHorizontalRuleStandardDisplay
        {
            get { return enableHorizontalRuleStandardDisplay; }
            set { enableHorizontalRuleStandardDisplay = value; }
        }

        /// <summary>
        /// Raw text of the unprefixed id attribute.
        /// </summary>
        private string id;

        public string ID
        {
            get { return id; }
            set { id = value; }
        }

        /// <summary>
        /// Maps to o:insetmode; None is not written.
        /// </summary>
        private InsetMode textInsetMode = InsetMode.None;

        public InsetMode TextInsetMode
        {
            get { return textInsetMode; }
            set { textInsetMode = value; }
        }

        /// <summary>
        /// Maps to o:insetpen.
        /// </summary>
        private bool insetBorderFromPath;

        public bool InsetBorderFromPath
        {
            get { return insetBorderFromPath; }
            set { insetBorderFromPath = value; }
        }

        /// <summary>
        /// Maps to o:ole.
        /// </summary>
        private bool isEmbeddedObject;

        public bool IsEmbeddedObject
        {
            get { return isEmbeddedObject; }
            set { isEmbeddedObject = value; }
        }

        /// <summary>
        /// Maps to o:oleicon.
        /// </summary>
        private bool displayEmbeddedObjectAsIcon;

        public bool DisplayEmbeddedObjectAsIcon
        {
            get { return displayEmbeddedObjectAsIcon; }
            set { displayEmbeddedObjectAsIcon = value; }
        }

        /// <summary>
        /// Maps to o:oned.
        /// </summary>
        private bool hideShapeHandle;

        public bool HideShapeHandle
        {
            get { return hideShapeHandle; }
            set { hideShapeHandle = value; }
        }

        /// <summary>
        /// Raw text of opacity; no numeric range is checked.
        /// </summary>
        private string opacity;

        public string Opacity
        {
            get { return opacity; }
            set { opacity = value; }
        }

        /// <summary>
        /// Maps to o:preferrelative.
        /// </summary>
        private bool preferRelativeResize;

        public bool PreferRelativeResize
        {
            get { return preferRelativeResize; }
            set { preferRelativeResize = value; }
        }

        /// <summary>
        /// Maps to the unprefixed print attribute, written as print="t" when true.
        /// </summary>
        private bool print;

        public bool Print
        {
            get { return print; }
            set { print = value; }
        }

        /// <summary>
        /// Maps to o:regroupid; -1 is unset.
        /// </summary>
        private int regroupID = -1;

        public int RegroupID
        {
            get { return regroupID; }
            set { regroupID = value; }
        }

        /// <summary>
        /// Raw text of o:spid.
        /// </summary>
        private string optionalStringID;

        public string OptionalStringID
        {
            get { return optionalStringID; }
            set { optionalStringID = value; }
        }

        /// <summary>
        /// Maps to o:spt as a double; -1 is unset, and the value uses the invariant culture in both
        /// directions.
        /// </summary>
        private double optionalNumberID = -1;

        public double OptionalNumberID
        {
            get { return optionalNumberID; }
            set { optionalNumberID = value; }
        }

        /// <summary>
        /// Raw text of strokecolor.
        /// </summary>
        private string strokeColor;

        public string StrokeColor
        {
            get { return strokeColor; }
            set { strokeColor = value; }
        }

        /// <summary>
        /// Starts as true; ToString writes stroked="f" only when this is false.
        /// </summary>
        private bool isStroked = true;

        public bool IsStroked
        {
            get { return isStroked; }
            set { isStroked = value; }
        }

        /// <summary>
        /// Raw text of strokeweight.
        /// </summary>
        private string strokeWeight;

        public string StrokeWeight
        {
            get { return strokeWeight; }
            set { strokeWeight = value; }
        }

        /// <summary>
        /// Built from the style attribute only when it is non-empty, and null otherwise. ToString
        /// writes it only if its own text is non-empty.
        /// </summary>
        private ShapeStyle style;

        public ShapeStyle Style
        {
            get { return style; }
            set { style = value; }
        }

        /// <summary>
        /// Raw text of the target attribute.
        /// </summary>
        private string target;

        public string Target
        {
            get { return target; }
            set { target = value; }
        }

        /// <summary>
        /// Raw text of the title attribute.
        /// </summary>
        private string title;

        public string Title
        {
            get { return title; }
            set { title = value; }
        }

        /// <summary>
        /// Maps to o:userdrawn.
        /// </summary>
        private bool existsInMasterSlide;

        public bool ExistsInMasterSlide
        {
            get { return existsInMasterSlide; }
            set { existsInMasterSlide = value; }
        }

        /// <summary>
        /// Maps to o:userhidden.
        /// </summary>
        private bool hideScriptAnchor;

        public bool HideScriptAnchor
        {
            get { return hideScriptAnchor; }
            set { hideScriptAnchor = value; }
        }

        /// <summary>
        /// Raw text of wrapcoords.
        /// </summary>
        private string boundingPolygon;

        public string BoundingPolygon
        {
            get { return boundingPolygon; }
            set { boundingPolygon = value; }
        }

        /// <summary>
        /// Raw text of arcsize; ToString writes it as the first attribute.
        /// </summary>
        private string roundedCornerArcSize;

        public string RoundedCornerArcSize
        {
            get { return roundedCornerArcSize; }
            set { roundedCornerArcSize = value; }
        }

        /// <summary>
        /// Child elements in document order. The list is created here, so it is never null unless
        /// replaced, and Parse, Clone and ToString all read or fill this same list.
        /// </summary>
        private System.Collections.Generic.IList<IShapeElement> content = new List<IShapeElement>();

        /// <summary>
        /// There is no setter, but the returned list is the live one, so callers add or remove
        /// children through it directly.
        /// </summary>
        public System.Collections.Generic.IList<IShapeElement> Content
        {
            get { return content; }
        }

        /// <summary>
        /// Every field keeps its initializer value, so ToString on a fresh instance writes only the
        /// bare open and close tags.
        /// </summary>
        public RoundedRectangle()
        {

        }   

        /// <summary>
        /// The reader must be on the v:roundrect start element when this runs, because Parse reads
        /// attributes from the current node before moving anywhere.
        /// </summary>
        internal RoundedRectangle(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Any FormatException or OverflowException from the number conversions below escapes Parse
        /// and therefore the constructor, leaving no partly built object for the caller.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            // Compared with each node's local name in the loop below to find where this element
            // ends.
            string name = "roundrect";

            // Plain text attributes are stored as GetAttribute returns them, which is null when
            // the attribute is absent. Calls without a namespace match unprefixed attributes only,
            // while calls with the office namespace match the o: ones.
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
            roundedCornerArcSize = reader.XmlReader.GetAttribute("arcsize");

            // These raw values are converted further down, and only when non-empty; until then
            // they stay local so that the field defaults survive missing attributes.
            string allowInCellValue = reader.XmlReader.GetAttribute("allowincell", "urn:schemas-microsoft-com:office:office");
            string allowOverlapValue = reader.XmlReader.GetAttribute("allowoverlap", "urn:schemas-microsoft-com:office:office");
            string bulletValue = reader.XmlReader.GetAttribute("bullet", "urn:schemas-microsoft-com:office:office");
            string buttonValue = reader.XmlReader.GetAttribute("button", "urn:schemas-microsoft-com:office:office");
            string bwmodeValue = reader.XmlReader.GetAttribute("bwmode", "urn:schemas-microsoft-com:office:office");
            string bwNormalValue = reader.XmlReader.GetAttribute("bwnormal", "urn:schemas-microsoft-com:office:office");
            string bwPureValue = reader.XmlReader.GetAttribute("bwpure", "urn:schemas-microsoft-com:office:office");
            string clipValue = reader.XmlReader.GetAttribute("clip", "urn:schemas-microsoft-com:office:office");
            string cliptowrapValue = reader.XmlReader.GetAttribute("cliptowrap", "urn:schemas-microsoft-com:office:office");
            string connectortypeValue = reader.XmlReader.GetAttribute("connectortype", "urn:schemas-microsoft-com:office:office");
            string dgmlayoutValue = reader.XmlReader.GetAttribute("dgmlayout", "urn:schemas-microsoft-com:office:office");
            string dgmlayoutmruValue = reader.XmlReader.GetAttribute("dgmlayoutmru", "urn:schemas-microsoft-com:office:office");
            string dgmnodekindValue = reader.XmlReader.GetAttribute("dgmnodekind", "urn:schemas-microsoft-com:office:office");
            string doubleclicknotifyValue = reader.XmlReader.GetAttribute("doubleclicknotify", "urn:schemas-microsoft-com:office:office");
            string filledValue = reader.XmlReader.GetAttribute("filled");
            string forcedashValue = reader.XmlReader.GetAttribute("forcedash", "urn:schemas-microsoft-com:office:office");
            string hrValue = reader.XmlReader.GetAttribute("hr", "urn:schemas-microsoft-com:office:office");
            string hralignValue = reader.XmlReader.GetAttribute("hralign", "urn:schemas-microsoft-com:office:office");
            string hrnoshadeValue = reader.XmlReader.GetAttribute("hrnoshade", "urn:schemas-microsoft-com:office:office");
            string hrpctValue = reader.XmlReader.GetAttribute("hrpct", "urn:schemas-microsoft-com:office:office");
            string hrstdValue = reader.XmlReader.GetAttribute("hrstd", "urn:schemas-microsoft-com:office:office");
            string insetmodeValue = reader.XmlReader.GetAttribute("insetmode", "urn:schemas-microsoft-com:office:office");
            string insetpenValue = reader.XmlReader.GetAttribute("insetpen", "urn:schemas-microsoft-com:office:office");
            string oleValue = reader.XmlReader.GetAttribute("ole", "urn:schemas-microsoft-com:office:office");
            string oleiconValue = reader.XmlReader.GetAttribute("oleicon", "urn:schemas-microsoft-com:office:office");
            string onedValue = reader.XmlReader.GetAttribute("oned", "urn:schemas-microsoft-com:office:office");
            string preferrelativeValue = reader.XmlReader.GetAttribute("preferrelative", "urn:schemas-microsoft-com:office:office");
            string printValue = reader.XmlReader.GetAttribute("print");
            string regroupidValue = reader.XmlReader.GetAttribute("regroupid", "urn:schemas-microsoft-com:office:office");
            string sptValue = reader.XmlReader.GetAttribute("spt", "urn:schemas-microsoft-com:office:office");
            string strokedValue = reader.XmlReader.GetAttribute("stroked");
            string userdrawnValue = reader.XmlReader.GetAttribute("userdrawn", "urn:schemas-microsoft-com:office:office");
            string userhiddenValue = reader.XmlReader.GetAttribute("userhidden", "urn:schemas-microsoft-com:office:office");
            string styleValue = reader.XmlReader.GetAttribute("style");

            // Each block that follows uses the same guard: a null or empty value leaves the field
            // at its initializer value, for example false for flags and None for enumerations.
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

            // VmlEnumUtil.ParseBlackWhiteMode has a string-to-enum form used here and an
            // enum-to-string form used in ToString.
            if (bwmodeValue != null && bwmodeValue.Length > 0)
            {
                blackWhiteMode = VmlEnumUtil.ParseBlackWhiteMode(bwmodeValue);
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

            if (cliptowrapValue != null && cliptowrapValue.Length > 0)
            {
                clipToWrap = VmlEnumUtil.ParseTrueFalse(cliptowrapValue);
            }

            if (connectortypeValue != null && connectortypeValue.Length > 0)
            {
                connectorType = VmlEnumUtil.ParseConnectorType(connectortypeValue);
            }

            // int.Parse is called without a culture and does not catch errors, so a value such as
            // "2147483648" throws OverflowException and "abc" throws FormatException.
            if (dgmlayoutValue != null && dgmlayoutValue.Length > 0)
            {
                diagramNodeLayoutID = int.Parse(dgmlayoutValue);
            }

            if (dgmlayoutmruValue != null && dgmlayoutmruValue.Length > 0)
            {
                diagramNodeRecentLayoutID = int.Parse(dgmlayoutmruValue);
            }

            if (dgmnodekindValue != null && dgmnodekindValue.Length > 0)
            {
                diagramNodeID = int.Parse(dgmnodekindValue);
            }

            if (doubleclicknotifyValue != null && doubleclicknotifyValue.Length > 0)
            {
                enableDoubleClickNotification = VmlEnumUtil.ParseTrueFalse(doubleclicknotifyValue);
            }

            // If filled is absent or empty, isFilled stays true; only a present value can change
            // it.
            if (filledValue != null && filledValue.Length > 0)
            {
                isFilled = VmlEnumUtil.ParseTrueFalse(filledValue);
            }

            if (forcedashValue != null && forcedashValue.Length > 0)
            {
                forceDash = VmlEnumUtil.ParseTrueFalse(forcedashValue);
            }

            if (hrValue != null && hrValue.Length > 0)
            {
                isHorizontalRule = VmlEnumUtil.ParseTrueFalse(hrValue);
            }

            if (hralignValue != null && hralignValue.Length > 0)
            {
                horizontalRuleAlignment = VmlEnumUtil.ParseHorizontalAlignmentType(hralignValue);
            }

            // The value of o:hrnoshade goes into enableHorizontalRule3DShading unchanged.
            if (hrnoshadeValue != null && hrnoshadeValue.Length > 0)
            {
                enableHorizontalRule3DShading = VmlEnumUtil.ParseTrueFalse(hrnoshadeValue);
            }

            // The invariant culture makes "50.5" parse as 50.5 even on a machine whose locale uses
            // a comma for decimals.
            if (hrpctValue != null && hrpctValue.Length > 0)
            {
                horizontalRuleLengthPercentage = double.Parse(hrpctValue, System.Globalization.CultureInfo.InvariantCulture);
            }

            if (hrstdValue != null && hrstdValue.Length > 0)
            {
                enableHorizontalRuleStandardDisplay = VmlEnumUtil.ParseTrueFalse(hrstdValue);
            }

            if (insetmodeValue != null && insetmodeValue.Length > 0)
            {
                textInsetMode = VmlEnumUtil.ParseInsetMode(insetmodeValue);
            }

            if (insetpenValue != null && insetpenValue.Length > 0)
            {
                insetBorderFromPath = VmlEnumUtil.ParseTrueFalse(insetpenValue);
            }

            if (oleValue != null && oleValue.Length > 0)
            {
                isEmbeddedObject = VmlEnumUtil.ParseTrueFalse(oleValue);
            }

            if (oleiconValue != null && oleiconValue.Length > 0)
            {
                displayEmbeddedObjectAsIcon = VmlEnumUtil.ParseTrueFalse(oleiconValue);
            }

            if (onedValue != null && onedValue.Length > 0)
            {
                hideShapeHandle = VmlEnumUtil.ParseTrueFalse(onedValue);
            }

            if (preferrelativeValue != null && preferrelativeValue.Length > 0)
            {
                preferRelativeResize = VmlEnumUtil.ParseTrueFalse(preferrelativeValue);
            }

            if (printValue != null && printValue.Length > 0)
            {
                print = VmlEnumUtil.ParseTrueFalse(printValue);
            }

            // Same int.Parse rules as the diagram values above.
            if (regroupidValue != null && regroupidValue.Length > 0)
            {
                regroupID = int.Parse(regroupidValue);
            }

            // A value such as "202" becomes 202.0, and ToString later writes it back as "202".
            if (sptValue != null && sptValue.Length > 0)
            {
                optionalNumberID = double.Parse(sptValue, CultureInfo.InvariantCulture);
            }

            if (strokedValue != null && strokedValue.Length > 0)
            {
                isStroked = VmlEnumUtil.ParseTrueFalse(strokedValue);
            }

            if (userdrawnValue != null && userdrawnValue.Length > 0)
            {
                existsInMasterSlide = VmlEnumUtil.ParseTrueFalse(userdrawnValue);
            }

            if (userhiddenValue != null && userhiddenValue.Length > 0)
            {
                hideScriptAnchor = VmlEnumUtil.ParseTrueFalse(userhiddenValue);
            }

            // The whole style string goes to ShapeStyle; no check is made here on its contents.
            if (styleValue != null && styleValue.Length > 0)
            {
                style = new ShapeStyle(styleValue);
            }

            // The loop starts on the roundrect start tag itself. No child branch matches that
            // node, so control passes to the end check and then to Read. Each pass either consumes
            // a recognised child or steps over one node.
            while (true)
            {
                // XmlReader.IsStartElement calls MoveToContent, which can skip whitespace and
                // comments before the local name and namespace are compared.
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "fill" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:vml")
                {
                    // Each child constructor gets the same reader, so wherever it leaves the
                    // reader is what the end check and the next pass see.
                    Fill fill = new Fill(reader);
                    content.Add(fill);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "formulas" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:vml")
                {
                    FormulaSet formulas = new FormulaSet(reader);
                    content.Add(formulas);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "handles" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:vml")
                {
                    HandleSet handles = new HandleSet(reader);
                    content.Add(handles);
                }
                else if (reader.XmlReader.LocalName == "path" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:vml" && reader.XmlReader.IsStartElement())
                {
                    // The name and namespace are compared before IsStartElement here, so they are
                    // checked on the node as it stands.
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
                    TextBox textbox = new TextBox(reader);
                    content.Add(textbox);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "textpath" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:vml")
                {
                    // A textpath child becomes a TextPath, a different type from the ShapePath
                    // made for path; both go into the same list.
                    TextPath path = new TextPath(reader);
                    content.Add(path);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "imagedata" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:vml")
                {
                    Image image = new Image(reader);
                    content.Add(image);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "skew" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:office:office")
                {
                    // skew, extrusion, callout and lock are matched in the office namespace, not
                    // the vml one.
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
                    // ClientData is the only child matched in the excel namespace; its LocalName
                    // check is case-sensitive, with a capital C and D.
                    ClientData data = new ClientData(reader);
                    content.Add(data);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "lock" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:office:office")
                {
                    Lock moxLock = new Lock(reader);
                    content.Add(moxLock);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "wrap" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:office:word")
                {
                    // wrap and the four border elements are matched in the word namespace.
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
                    // This is the only child built without the reader, so nothing inside the
                    // anchorlock element is read here; the Read at the bottom of the loop moves
                    // past it.
                    AnchorLock lockz = new AnchorLock();
                    content.Add(lockz);
                }
                
                // The loop ends only on a node named roundrect in the vml namespace. On an end tag
                // or empty element, the reader stays on that node and does not move past it, and
                // the caller continues from there.
                if (reader.XmlReader.LocalName == name && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:vml")
                {
                    // An empty element such as <v:roundrect/> has no end tag, so the
                    // IsEmptyElement test stops the loop on the first pass with Content still
                    // empty.
                    if (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement)
                    {
                        break;
                    }
                }

                // Moves one node forward. A child constructor may already have moved the reader,
                // so this step follows from wherever that constructor left it.
                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Returns a new flat list. Each direct child comes first, followed by whatever that
        /// child's own GetContentElements returns, before the next direct child. For children A and
        /// B, where A returns [A1], the result is [A, A1, B].
        /// </summary>
        public IList<IContentElement> GetContentElements()
        {
            IList<IContentElement> list = new List<IContentElement>();

            // The IContentElement loop type makes each IShapeElement item be cast, so every item
            // in Content must also implement IContentElement or the loop throws
            // InvalidCastException. A null item is not skipped here and fails when its
            // GetContentElements is called.
            foreach (IContentElement contentElement in content)
            {
                list.Add(contentElement);

                foreach (IContentElement child in contentElement.GetContentElements())
                {
                    list.Add(child);
                }
            }

            return list;

        }

        /// <summary>
        /// Builds a new instance through the public constructor, so the copy starts with its own
        /// empty Content list, and then assigns every field from this one.
        /// </summary>
        public RoundedRectangle Clone()
        {
            RoundedRectangle clone = new RoundedRectangle();

            clone.allowInCell = this.allowInCell;
            clone.allowOverlap = this.allowOverlap;
            clone.alternateText = this.alternateText;
            clone.blackWhiteMode = this.blackWhiteMode;
            clone.bottomBorderColor = this.bottomBorderColor;
            clone.boundingPolygon = this.boundingPolygon;
            clone.chromaKey = this.chromaKey;
            clone.clipToWrap = this.clipToWrap;
            clone.connectorType = this.connectorType;

            // Each child goes through its own Clone before it is added, so the two instances never
            // share the list. A null entry would throw here, because Clone is called on it.
            foreach (IShapeElement element in content)
            {
                clone.content.Add(element.Clone());
            }

            clone.coordinateSpaceOrigin = this.coordinateSpaceOrigin;
            clone.coordinateSpaceSize = this.coordinateSpaceSize;
            clone.cssReference = this.cssReference;
            clone.diagramNodeID = this.diagramNodeID;
            clone.diagramNodeLayoutID = this.diagramNodeLayoutID;
            clone.diagramNodeRecentLayoutID = this.diagramNodeRecentLayoutID;
            clone.displayEmbeddedObjectAsIcon = this.displayEmbeddedObjectAsIcon;
            clone.enableButtonPressBehavior = this.enableButtonPressBehavior;
            clone.enableClipping = this.enableClipping;
            clone.enableDoubleClickNotification = this.enableDoubleClickNotification;
            clone.enableHorizontalRule3DShading = this.enableHorizontalRule3DShading;
            clone.enableHorizontalRuleStandardDisplay = this.enableHorizontalRuleStandardDisplay;
            clone.existsInMasterSlide = this.existsInMasterSlide;
            clone.fillColor = this.fillColor;
            clone.forceDash = this.forceDash;
            clone.hideScriptAnchor = this.hideScriptAnchor;
            clone.hideShapeHandle = this.hideShapeHandle;
            clone.horizontalRuleAlignment = this.horizontalRuleAlignment;
            clone.horizontalRuleLengthPercentage = this.horizontalRuleLengthPercentage;
            clone.hyperlinkTarget = this.hyperlinkTarget;
            clone.id = this.id;
            clone.insetBorderFromPath = this.insetBorderFromPath;
            clone.isEmbeddedObject = this.isEmbeddedObject;
            clone.isFilled = this.isFilled;
            clone.isGraphicalBullet = this.isGraphicalBullet;
            clone.isHorizontalRule = this.isHorizontalRule;
            clone.isStroked = this.isStroked;
            clone.leftBorderColor = this.leftBorderColor;
            clone.normalBlackWhiteMode = this.normalBlackWhiteMode;
            clone.opacity = this.opacity;
            clone.optionalNumberID = this.optionalNumberID;
            clone.optionalStringID = this.optionalStringID;
            clone.preferRelativeResize = this.preferRelativeResize;
            clone.print = this.print;
            clone.pureBlackWhiteMode = this.pureBlackWhiteMode;
            clone.regroupID = this.regroupID;
            clone.rightBorderColor = this.rightBorderColor;
            clone.strokeColor = this.strokeColor;
            clone.strokeWeight = this.strokeWeight;

            // The style is cloned only when present; otherwise the copy keeps the null it got from
            // the constructor.
            if (this.style != null)
            {
                clone.style = this.style.Clone();
            }          

            clone.target = this.target;
            clone.textInsetMode = this.textInsetMode;
            clone.title = this.title;
            clone.topBorderColor = this.topBorderColor;
            clone.roundedCornerArcSize = this.roundedCornerArcSize;
      
            return clone;
        }

        /// <summary>
        /// Returns the typed Clone result through the IGroupElement interface, so both paths
        /// produce the same copy.
        /// </summary>
        IGroupElement IGroupElement.Clone()
        {
            return this.Clone();
        }

        /// <summary>
        /// Same as above, for callers holding an IVmlElement.
        /// </summary>
        IVmlElement IVmlElement.Clone()
        {
            return this.Clone();
        }

        /// <summary>
        /// Produces the element as markup text. A fresh instance gives exactly
        /// &lt;v:roundrect&gt;&lt;/v:roundrect&gt;. With IsFilled false and RegroupID 3, it gives
        /// &lt;v:roundrect filled="f" o:regroupid="3"&gt;&lt;/v:roundrect&gt;, because attributes
        /// are written in the fixed order of the checks below and not in source order.
        /// </summary>
        public override string ToString()
        {
            // Each piece added to this string carries its own leading space, so the text can be
            // put straight after the tag name.
            string value = "";

            // String attributes are written only when non-null and pass through
            // Util.EncodeEscapeCharacters before being put inside double quotes.
            if (roundedCornerArcSize != null)
            {
                value += " arcsize=\"" + Util.EncodeEscapeCharacters(roundedCornerArcSize) + "\"";
            }

            if (alternateText != null)
            {
                value += " alt=\"" + Util.EncodeEscapeCharacters(alternateText) + "\"";
            }

            if (bottomBorderColor != null)
            {
                value += " o:borderbottomcolor=\"" + Util.EncodeEscapeCharacters(bottomBorderColor) + "\"";
            }

            if (leftBorderColor != null)
            {
                value += " o:borderleftcolor=\"" + Util.EncodeEscapeCharacters(leftBorderColor) + "\"";
            }

            if (rightBorderColor != null)
            {
                value += " o:borderrightcolor=\"" + Util.EncodeEscapeCharacters(rightBorderColor) + "\"";
            }

            if (topBorderColor != null)
            {
                value += " o:bordertopcolor=\"" + Util.EncodeEscapeCharacters(topBorderColor) + "\"";
            }

            if (chromaKey != null)
            {
                value += " chromakey=\"" + Util.EncodeEscapeCharacters(chromaKey) + "\"";
            }

            if (cssReference != null)
            {
                value += " class=\"" + Util.EncodeEscapeCharacters(cssReference) + "\"";
            }

            if (coordinateSpaceOrigin != null)
            {
                value += " coordorigin=\"" + Util.EncodeEscapeCharacters(coordinateSpaceOrigin) + "\"";
            }

            if (coordinateSpaceSize != null)
            {
                value += " coordsize=\"" + Util.EncodeEscapeCharacters(coordinateSpaceSize) + "\"";
            }

            if (fillColor != null)
            {
                value += " fillcolor=\"" + Util.EncodeEscapeCharacters(fillColor) + "\"";
            }

            if (hyperlinkTarget != null)
            {
                value += " href=\"" + Util.EncodeEscapeCharacters(hyperlinkTarget) + "\"";
            }

            if (id != null)
            {
                value += " id=\"" + Util.EncodeEscapeCharacters(id) + "\"";
            }

            if (opacity != null)
            {
                value += " opacity=\"" + Util.EncodeEscapeCharacters(opacity) + "\"";
            }

            if (optionalStringID != null)
            {
                value += " o:spid=\"" + Util.EncodeEscapeCharacters(optionalStringID) + "\"";
            }

            if (strokeColor != null)
            {
                value += " strokecolor=\"" + Util.EncodeEscapeCharacters(strokeColor) + "\"";
            }

            if (strokeWeight != null)
            {
                value += " strokeweight=\"" + Util.EncodeEscapeCharacters(strokeWeight) + "\"";
            }

            // The style text is inserted as it is, without EncodeEscapeCharacters, and
            // ShapeStyle.ToString is called twice.
            if (style != null && style.ToString().Length > 0)
            {
                value += " style=\"" + style.ToString() + "\"";
            }

            if (target != null)
            {
                value += " target=\"" + Util.EncodeEscapeCharacters(target) + "\"";
            }

            if (title != null)
            {
                value += " title=\"" + Util.EncodeEscapeCharacters(title) + "\"";
            }

            if (boundingPolygon != null)
            {
                value += " wrapcoords=\"" + Util.EncodeEscapeCharacters(boundingPolygon) + "\"";
            }

            // Flags are written only when true, so a flag that parsed as false in the source is
            // not written back at all.
            if (allowInCell == true)
            {
                value += " o:allowincell=\"t\"";
            }

            if (allowOverlap == true)
            {
                value += " o:allowoverlap=\"t\"";
            }

            if (isGraphicalBullet == true)
            {
                value += " o:bullet=\"t\"";
            }

            if (enableButtonPressBehavior == true)
            {
                value += " o:button=\"t\"";
            }

            // Enumeration fields are turned back into attribute text by the enum-to-string
            // overloads in VmlEnumUtil and are skipped when None.
            if (blackWhiteMode != BlackWhiteMode.None)
            {
                value += " o:bwmode=\"" + VmlEnumUtil.ParseBlackWhiteMode(blackWhiteMode) + "\"";
            }

            if (normalBlackWhiteMode != BlackWhiteMode.None)
            {
                value += " o:bwnormal=\"" + VmlEnumUtil.ParseBlackWhiteMode(normalBlackWhiteMode) + "\"";
            }

            if (pureBlackWhiteMode != BlackWhiteMode.None)
            {
                value += " o:bwpure=\"" + VmlEnumUtil.ParseBlackWhiteMode(pureBlackWhiteMode) + "\"";
            }

            if (enableClipping == true)
            {
                value += " o:clip=\"t\"";
            }

            if (clipToWrap == true)
            {
                value += " o:cliptowrap=\"t\"";
            }

            if (connectorType != ConnectorType.None)
            {
                value += " o:connectortype=\"" + VmlEnumUtil.ParseConnectorType(connectorType) + "\"";
            }

            // Uses greater than -1, so 0 is written as o:dgmlayout="0", but -1 or any other
            // negative value is left out.
            if (diagramNodeLayoutID > -1)
            {
                value += " o:dgmlayout=\"" + diagramNodeLayoutID.ToString() + "\"";
            }

            if (diagramNodeRecentLayoutID > -1)
            {
                value += " o:dgmlayoutmru=\"" + diagramNodeRecentLayoutID.ToString() + "\"";
            }

            if (diagramNodeID > -1)
            {
                value += " o:dgmnodekind=\"" + diagramNodeID.ToString() + "\"";
            }

            if (enableDoubleClickNotification == true)
            {
                value += " o:doubleclicknotify=\"t\"";
            }

            // The inverse of the other flags: only the non-default false is written, as
            // filled="f".
            if (isFilled == false)
            {
                value += " filled=\"f\"";
            }

            if (forceDash == true)
            {
                value += " o:forcedash=\"t\"";
            }

            if (isHorizontalRule == true)
            {
                value += " o:hr=\"t\"";
            }

            if (horizontalRuleAlignment != HorizontalAlignmentType.None)
            {
                value += " o:hralign=\"" + VmlEnumUtil.ParseHorizontalAlignmentType(horizontalRuleAlignment) + "\"";
            }

            if (enableHorizontalRule3DShading == true)
            {
                value += " o:hrnoshade=\"t\"";
            }

            // With the invariant culture, 50.5 is written as "50.5" in every locale, which matches
            // how Parse reads it.
            if (horizontalRuleLengthPercentage > -1)
            {
                value += " o:hrpct=\"" + horizontalRuleLengthPercentage.ToString(System.Globalization.CultureInfo.InvariantCulture) + "\"";
            }

            if (enableHorizontalRuleStandardDisplay == true)
            {
                value += " o:hrstd=\"t\"";
            }

            if (textInsetMode != InsetMode.None)
            {
                value += " o:insetmode=\"" + VmlEnumUtil.ParseInsetMode(textInsetMode) + "\"";
            }

            if (insetBorderFromPath == true)
            {
                value += " o:insetpen=\"t\"";
            }

            if (isEmbeddedObject == true)
            {
                value += " o:ole=\"t\"";
            }

            if (displayEmbeddedObjectAsIcon == true)
            {
                value += " o:oleicon=\"t\"";
            }

            if (hideShapeHandle == true)
            {
                value += " o:oned=\"t\"";
            }

            if (preferRelativeResize == true)
            {
                value += " o:preferrelative=\"t\"";
            }

            if (print == true)
            {
                value += " print=\"t\"";
            }

            if (regroupID > -1)
            {
                value += " o:regroupid=\"" + regroupID.ToString() + "\"";
            }

            // A double of 202.0 is written as "202" and a value of 12.5 as "12.5".
            if (optionalNumberID > -1)
            {
                value += " o:spt=\"" + optionalNumberID.ToString(CultureInfo.InvariantCulture) + "\"";
            }

            // Written only when the stroke is off, as stroked="f", mirroring filled.
            if (isStroked == false)
            {
                value += " stroked=\"f\"";
            }

            if (existsInMasterSlide == true)
            {
                value += " o:userdrawn=\"t\"";
            }

            if (hideScriptAnchor == true)
            {
                value += " o:userhidden=\"t\"";
            }

            // No xmlns declarations are written, so the v: and o: prefixes must be bound by the
            // markup that contains this fragment. The tag is never self-closing, even when there
            // are no children.
            string str = "<v:roundrect" + value + ">";

            // Children are written in list order, and null entries are skipped here, unlike in
            // Clone and GetContentElements.
            for (int i = 0; i < content.Count; i++)
            {
                if (content[i] != null)
                {
                    str += content[i].ToString();
                }
            }

            // The closing tag is always added, so the output has a matching start and end tag
            // whatever the content.
            str += "</v:roundrect>";

            return str;
        }
    }
}
