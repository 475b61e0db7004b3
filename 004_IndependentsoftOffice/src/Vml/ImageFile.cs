/*
 * Models a VML image element as an object that can be read from XML, changed through properties,
 * deep-copied and written back as markup. The constructor that takes a reader expects it to sit on
 * the image start tag. It copies that tag's attributes into fields, and any attribute that is
 * missing or empty keeps its default. It then steps forward node by node, collecting recognized
 * child elements into an ordered content list until it reaches the image's end. ToString rebuilds
 * the element from the fields, writing an attribute only when its field differs from its default,
 * then appends each child's own text. Clone and GetContentElements both walk the same content
 * list, the first to copy it and the second to flatten it.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Globalization;

namespace Independentsoft.Office.Vml
{
    /// <summary>
    /// Holds the attributes of one image element and its ordered child elements. The same instance
    /// serves as a VML element, a content element and a group element, and every Clone entry point
    /// on those interfaces returns the public deep copy.
    /// </summary>
    public class ImageFile : IVmlElement, IContentElement, IGroupElement
    {
        /// <summary>
        /// Boolean flags like this one default to false and are written out only when true, so a
        /// false value and an absent attribute give the same markup.
        /// </summary>
        private bool allowInCell;
        private bool allowOverlap;
        /// <summary>
        /// String attribute fields stay null when the attribute is absent. Any non-null value, even
        /// an empty one, is written back by ToString, so allowincell-style skipping of empty values
        /// does not apply to these.
        /// </summary>
        private string alternateText;
        private string bottomBorderColor;
        private string leftBorderColor;
        private string rightBorderColor;
        private string topBorderColor;
        private bool isGraphicalBullet;
        private bool enableButtonPressBehavior;
        /// <summary>
        /// None stands for an absent attribute; ToString skips each of the three modes while it is
        /// None.
        /// </summary>
        private BlackWhiteMode blackWhiteMode = BlackWhiteMode.None;
        private BlackWhiteMode normalBlackWhiteMode = BlackWhiteMode.None;
        private BlackWhiteMode pureBlackWhiteMode = BlackWhiteMode.None;
        private string chromaKey;
        private string cssReference;
        private bool enableClipping;
        private bool clipToWrap;
        private ConnectorType connectorType = ConnectorType.None;
        private string coordinateSpaceOrigin;
        private string coordinateSpaceSize;
        /// <summary>
        /// -1 means unset for these three identifiers. ToString writes them only when greater than
        /// -1, so any negative value stored here is left out of the output.
        /// </summary>
        private int diagramNodeLayoutID = -1;
        private int diagramNodeRecentLayoutID = -1;
        private int diagramNodeID = -1;
        private bool enableDoubleClickNotification;
        private string fillColor;
        /// <summary>
        /// Unlike the other flags this one defaults to true, and ToString emits it only when false,
        /// as filled="f"; isStroked below works the same way with stroked="f".
        /// </summary>
        private bool isFilled = true;
        private bool forceDash;
        private bool isHorizontalRule;
        private HorizontalAlignmentType horizontalRuleAlignment = HorizontalAlignmentType.None;
        private string hyperlinkTarget;
        private bool enableHorizontalRule3DShading;
        /// <summary>
        /// -1 means no percentage. The value is parsed with the invariant culture and written back
        /// only when greater than -1; for example hrpct="50.5" parses to 50.5 and is written again
        /// as o:hrpct="50.5".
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
        /// <summary>
        /// -1 means unset; ToString writes o:regroupid only for 0 and above.
        /// </summary>
        private int regroupID = -1;
        private string optionalStringID;
        /// <summary>
        /// Held as a double with -1 meaning unset; o:spt="75" parses to 75 and is written back as
        /// "75".
        /// </summary>
        private double optionalNumberID = -1;
        private string strokeColor;
        private bool isStroked = true;
        private string strokeWeight;
        /// <summary>
        /// Null means no style attribute. When present it is built from the whole raw style string
        /// and written back through its own ToString.
        /// </summary>
        private ShapeStyle style;
        private string target;
        private string title;
        private bool existsInMasterSlide;
        private bool hideScriptAnchor;
        private string boundingPolygon;
        /// <summary>
        /// Child elements in the order the scan met them. The list is created once, never replaced,
        /// and handed out as is through the Content property.
        /// </summary>
        private IList<IShapeElement> content = new List<IShapeElement>();

        /// <summary>
        /// Image-specific settings. The string ones are kept as raw attribute text with no numeric
        /// parsing, so a crop or gamma value is written back exactly as it was read.
        /// </summary>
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
        /// Leaves every field at its default: no attributes, empty content, isFilled and isStroked
        /// true, and the numeric sentinels at -1. ToString on such an instance yields just
        /// &lt;v:image&gt;&lt;/v:image&gt;.
        /// </summary>
        public ImageFile()
        { }

        /// <summary>
        /// Builds the image from markup. Attributes are read from the reader's current node before
        /// anything advances, so the reader must be positioned on the image start tag.
        /// </summary>
        internal ImageFile(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Runs in two phases. It first reads attributes from the current element, then scans the
        /// following nodes for children. The scan leaves the reader on the image's own end tag, or
        /// on the start tag when the tag is self-closing.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            // Local name that ends the scan; the loop's exit test matches it together with the VML
            // namespace.
            string endName = "image";

            // Plain string attributes are copied verbatim. Most carry no namespace, and the border
            // colors and spid come from the office namespace. GetAttribute returns null when an
            // attribute is absent, which leaves the field null.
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

            // These image attributes are stored unparsed under field names that differ from the
            // attribute names, for example blacklevel goes to brightness and gain goes to
            // intensity. ToString writes them back under the same attribute names.
            brightness = reader.XmlReader.GetAttribute("blacklevel");
            bottomCrop = reader.XmlReader.GetAttribute("cropbottom");
            leftCrop = reader.XmlReader.GetAttribute("cropleft");
            rightCrop = reader.XmlReader.GetAttribute("cropright");
            topCrop = reader.XmlReader.GetAttribute("croptop");
            intensity = reader.XmlReader.GetAttribute("gain");
            gammaCorrection = reader.XmlReader.GetAttribute("gamma");
            source = reader.XmlReader.GetAttribute("src");

            // Typed attributes are first read as strings, so that a missing or empty value can be
            // skipped and the field keeps its default.
            string attAllowInCell = reader.XmlReader.GetAttribute("allowincell", "urn:schemas-microsoft-com:office:office");
            string attAllowOverlap = reader.XmlReader.GetAttribute("allowoverlap", "urn:schemas-microsoft-com:office:office");
            string attBullet = reader.XmlReader.GetAttribute("bullet", "urn:schemas-microsoft-com:office:office");
            string attButton = reader.XmlReader.GetAttribute("button", "urn:schemas-microsoft-com:office:office");
            string attBlackWhiteMode = reader.XmlReader.GetAttribute("bwmode", "urn:schemas-microsoft-com:office:office");
            string attNormalBlackWhiteMode = reader.XmlReader.GetAttribute("bwnormal", "urn:schemas-microsoft-com:office:office");
            string attPureBlackWhiteMode = reader.XmlReader.GetAttribute("bwpure", "urn:schemas-microsoft-com:office:office");
            string attClippingEnabled = reader.XmlReader.GetAttribute("clip", "urn:schemas-microsoft-com:office:office");
            string attClipToWrap = reader.XmlReader.GetAttribute("cliptowrap", "urn:schemas-microsoft-com:office:office");
            string attConnectorType = reader.XmlReader.GetAttribute("connectortype", "urn:schemas-microsoft-com:office:office");
            string attDiagramNodeLayoutID = reader.XmlReader.GetAttribute("dgmlayout", "urn:schemas-microsoft-com:office:office");
            string attDiagramRecentNodeLayoutID = reader.XmlReader.GetAttribute("dgmlayoutmru", "urn:schemas-microsoft-com:office:office");
            string attDiagramNodeID = reader.XmlReader.GetAttribute("dgmnodekind", "urn:schemas-microsoft-com:office:office");
            string attEnableDoubleClickNotification = reader.XmlReader.GetAttribute("doubleclicknotify", "urn:schemas-microsoft-com:office:office");
            string attIsFilled = reader.XmlReader.GetAttribute("filled");
            string attForceDash = reader.XmlReader.GetAttribute("forcedash", "urn:schemas-microsoft-com:office:office");
            string attIsHorizontalRule = reader.XmlReader.GetAttribute("hr", "urn:schemas-microsoft-com:office:office");
            string attHorizontalRuleAlignment = reader.XmlReader.GetAttribute("hralign", "urn:schemas-microsoft-com:office:office");
            string attEnableHorizontalRule3DShading = reader.XmlReader.GetAttribute("hrnoshade", "urn:schemas-microsoft-com:office:office");
            string attHorizontalRuleLengthPercentage = reader.XmlReader.GetAttribute("hrpct", "urn:schemas-microsoft-com:office:office");
            string attHorizontalRuleStandardDisplay = reader.XmlReader.GetAttribute("hrstd", "urn:schemas-microsoft-com:office:office");
            string attTextInsetMode = reader.XmlReader.GetAttribute("insetmode", "urn:schemas-microsoft-com:office:office");
            string attIsInsetBorderFromPath = reader.XmlReader.GetAttribute("insetpen", "urn:schemas-microsoft-com:office:office");
            string attIsEmbeddedObject = reader.XmlReader.GetAttribute("ole", "urn:schemas-microsoft-com:office:office");
            string attDisplayEmbeddedObjectAsIcon = reader.XmlReader.GetAttribute("oleicon", "urn:schemas-microsoft-com:office:office");
            string attHideShapeHandle = reader.XmlReader.GetAttribute("oned", "urn:schemas-microsoft-com:office:office");
            string attPreferRelativeResize = reader.XmlReader.GetAttribute("preferrelative", "urn:schemas-microsoft-com:office:office");
            string attPrint = reader.XmlReader.GetAttribute("print");
            string attRegroupID = reader.XmlReader.GetAttribute("regroupid", "urn:schemas-microsoft-com:office:office");
            string attOptionalNumberID = reader.XmlReader.GetAttribute("spt", "urn:schemas-microsoft-com:office:office");
            string attIsStroked = reader.XmlReader.GetAttribute("stroked");
            string attExistsInMasterSlide = reader.XmlReader.GetAttribute("userdrawn", "urn:schemas-microsoft-com:office:office");
            string attHideScriptAnchor = reader.XmlReader.GetAttribute("userhidden", "urn:schemas-microsoft-com:office:office");
            string attStyle = reader.XmlReader.GetAttribute("style");

            string attBilevel = reader.XmlReader.GetAttribute("bilevel");
            string attGrayscale = reader.XmlReader.GetAttribute("grayscale");

            // Each block below converts only when the string is non-null and non-empty. An
            // attribute written as allowincell="" therefore leaves the default, just like an
            // absent one.
            if (attAllowInCell != null && attAllowInCell.Length > 0)
            {
                allowInCell = VmlEnumUtil.ParseTrueFalse(attAllowInCell);
            }

            if (attAllowOverlap != null && attAllowOverlap.Length > 0)
            {
                allowOverlap = VmlEnumUtil.ParseTrueFalse(attAllowOverlap);
            }

            if (attBullet != null && attBullet.Length > 0)
            {
                isGraphicalBullet = VmlEnumUtil.ParseTrueFalse(attBullet);
            }

            if (attButton != null && attButton.Length > 0)
            {
                enableButtonPressBehavior = VmlEnumUtil.ParseTrueFalse(attButton);
            }

            // The three black-and-white modes go through VmlEnumUtil's string overload and stay
            // None when absent.
            if (attBlackWhiteMode != null && attBlackWhiteMode.Length > 0)
            {
                blackWhiteMode = VmlEnumUtil.ParseBlackWhiteMode(attBlackWhiteMode);
            }

            if (attNormalBlackWhiteMode != null && attNormalBlackWhiteMode.Length > 0)
            {
                normalBlackWhiteMode = VmlEnumUtil.ParseBlackWhiteMode(attNormalBlackWhiteMode);
            }

            if (attPureBlackWhiteMode != null && attPureBlackWhiteMode.Length > 0)
            {
                pureBlackWhiteMode = VmlEnumUtil.ParseBlackWhiteMode(attPureBlackWhiteMode);
            }

            if (attClippingEnabled != null && attClippingEnabled.Length > 0)
            {
                enableClipping = VmlEnumUtil.ParseTrueFalse(attClippingEnabled);
            }

            if (attClipToWrap != null && attClipToWrap.Length > 0)
            {
                clipToWrap = VmlEnumUtil.ParseTrueFalse(attClipToWrap);
            }

            // The connector type stays None unless the attribute carries text.
            if (attConnectorType != null && attConnectorType.Length > 0)
            {
                connectorType = VmlEnumUtil.ParseConnectorType(attConnectorType);
            }

            // Int32.Parse throws FormatException for non-numeric text and OverflowException for
            // values outside the int range. For example "12" gives 12, but "1.5" or "99999999999"
            // ends the whole parse with an exception.
            if (attDiagramNodeLayoutID != null && attDiagramNodeLayoutID.Length > 0)
            {
                diagramNodeLayoutID = Int32.Parse(attDiagramNodeLayoutID);
            }

            if (attDiagramRecentNodeLayoutID != null && attDiagramRecentNodeLayoutID.Length > 0)
            {
                diagramNodeRecentLayoutID = Int32.Parse(attDiagramRecentNodeLayoutID);
            }

            if (attDiagramNodeID != null && attDiagramNodeID.Length > 0)
            {
                diagramNodeID = Int32.Parse(attDiagramNodeID);
            }

            if (attEnableDoubleClickNotification != null && attEnableDoubleClickNotification.Length > 0)
            {
                enableDoubleClickNotification = VmlEnumUtil.ParseTrueFalse(attEnableDoubleClickNotification);
            }

            // filled and stroked are the only booleans here whose default is true, so it is a
            // parsed false that later makes ToString emit them.
            if (attIsFilled != null && attIsFilled.Length > 0)
            {
                isFilled = VmlEnumUtil.ParseTrueFalse(attIsFilled);
            }

            if (attForceDash != null && attForceDash.Length > 0)
            {
                forceDash = VmlEnumUtil.ParseTrueFalse(attForceDash);
            }

            if (attIsHorizontalRule != null && attIsHorizontalRule.Length > 0)
            {
                isHorizontalRule = VmlEnumUtil.ParseTrueFalse(attIsHorizontalRule);
            }

            if (attHorizontalRuleAlignment != null && attHorizontalRuleAlignment.Length > 0)
            {
                horizontalRuleAlignment = VmlEnumUtil.ParseHorizontalAlignmentType(attHorizontalRuleAlignment);
            }

            if (attEnableHorizontalRule3DShading != null && attEnableHorizontalRule3DShading.Length > 0)
            {
                enableHorizontalRule3DShading = VmlEnumUtil.ParseTrueFalse(attEnableHorizontalRule3DShading);
            }

            if (attHorizontalRuleLengthPercentage != null && attHorizontalRuleLengthPercentage.Length > 0)
            {
                // The invariant culture fixes the decimal separator as a period whatever the
                // machine settings, so "33.3" parses to 33.3 everywhere; text that is not a number
                // throws FormatException.
                horizontalRuleLengthPercentage = Double.Parse(attHorizontalRuleLengthPercentage, System.Globalization.CultureInfo.InvariantCulture);
            }

            if (attHorizontalRuleStandardDisplay != null && attHorizontalRuleStandardDisplay.Length > 0)
            {
                enableHorizontalRuleStandardDisplay = VmlEnumUtil.ParseTrueFalse(attHorizontalRuleStandardDisplay);
            }

            if (attTextInsetMode != null && attTextInsetMode.Length > 0)
            {
                textInsetMode = VmlEnumUtil.ParseInsetMode(attTextInsetMode);
            }

            if (attIsInsetBorderFromPath != null && attIsInsetBorderFromPath.Length > 0)
            {
                insetBorderFromPath = VmlEnumUtil.ParseTrueFalse(attIsInsetBorderFromPath);
            }

            if (attIsEmbeddedObject != null && attIsEmbeddedObject.Length > 0)
            {
                isEmbeddedObject = VmlEnumUtil.ParseTrueFalse(attIsEmbeddedObject);
            }

            if (attDisplayEmbeddedObjectAsIcon != null && attDisplayEmbeddedObjectAsIcon.Length > 0)
            {
                displayEmbeddedObjectAsIcon = VmlEnumUtil.ParseTrueFalse(attDisplayEmbeddedObjectAsIcon);
            }

            if (attHideShapeHandle != null && attHideShapeHandle.Length > 0)
            {
                hideShapeHandle = VmlEnumUtil.ParseTrueFalse(attHideShapeHandle);
            }

            if (attPreferRelativeResize != null && attPreferRelativeResize.Length > 0)
            {
                preferRelativeResize = VmlEnumUtil.ParseTrueFalse(attPreferRelativeResize);
            }

            if (attPrint != null && attPrint.Length > 0)
            {
                print = VmlEnumUtil.ParseTrueFalse(attPrint);
            }

            // Same integer rule as the diagram identifiers: non-numeric or out-of-range text
            // throws.
            if (attRegroupID != null && attRegroupID.Length > 0)
            {
                regroupID = Int32.Parse(attRegroupID);
            }

            if (attOptionalNumberID != null && attOptionalNumberID.Length > 0)
            {
                // Parsed with the invariant culture like hrpct, so a fractional spt such as "12.5"
                // is kept rather than rejected.
                optionalNumberID = Double.Parse(attOptionalNumberID, System.Globalization.CultureInfo.InvariantCulture);
            }

            if (attIsStroked != null && attIsStroked.Length > 0)
            {
                isStroked = VmlEnumUtil.ParseTrueFalse(attIsStroked);
            }

            if (attExistsInMasterSlide != null && attExistsInMasterSlide.Length > 0)
            {
                existsInMasterSlide = VmlEnumUtil.ParseTrueFalse(attExistsInMasterSlide);
            }

            if (attHideScriptAnchor != null && attHideScriptAnchor.Length > 0)
            {
                hideScriptAnchor = VmlEnumUtil.ParseTrueFalse(attHideScriptAnchor);
            }

            // Only a non-empty style string creates a ShapeStyle; otherwise style stays null.
            if (attStyle != null && attStyle.Length > 0)
            {
                style = new ShapeStyle(attStyle);
            }

            // bilevel and grayscale are image attributes without a namespace, parsed like the
            // other flags.
            if (attBilevel != null && attBilevel.Length > 0)
            {
                bilevel = VmlEnumUtil.ParseTrueFalse(attBilevel);
            }
            if (attGrayscale != null && attGrayscale.Length > 0)
            {
                grayscale = VmlEnumUtil.ParseTrueFalse(attGrayscale);
            }

            // Each pass first tries to hand a recognized child start tag to its class. It then
            // checks for the image's end and only then advances one node. There is no depth
            // counter; the end test alone stops the loop.
            while (true)
            {
                // XmlReader.IsStartElement calls MoveToContent first, which moves past whitespace,
                // comments and processing instructions. The first test of each pass can therefore
                // move the reader onto the next content node before any name is compared. Children
                // are matched by local name and namespace only, not depth, so a recognized element
                // is collected wherever the scan meets it.
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "fill" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:vml")
                {
                    // Each child class gets the shared reader and is built from the current node.
                    // Where it leaves the reader decides which node this loop examines next.
                    Fill file = new Fill(reader);
                    content.Add(file);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "formulas" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:vml")
                {
                    FormulaSet file = new FormulaSet(reader);
                    content.Add(file);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "handles" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:vml")
                {
                    HandleSet file = new HandleSet(reader);
                    content.Add(file);
                }
                else if (reader.XmlReader.LocalName == "path" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:vml" && reader.XmlReader.IsStartElement())
                {
                    ShapePath file = new ShapePath(reader);
                    content.Add(file);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "stroke" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:vml")
                {
                    Stroke file = new Stroke(reader);
                    content.Add(file);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "shadow" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:vml")
                {
                    Shadow file = new Shadow(reader);
                    content.Add(file);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "textbox" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:vml")
                {
                    TextBox file = new TextBox(reader);
                    content.Add(file);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "textpath" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:vml")
                {
                    TextPath file = new TextPath(reader);
                    content.Add(file);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "imagedata" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:vml")
                {
                    // The imagedata child maps to the Image class, a separate type from this
                    // ImageFile.
                    Image file = new Image(reader);
                    content.Add(file);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "skew" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:office:office")
                {
                    Skew file = new Skew(reader);
                    content.Add(file);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "extrusion" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:office:office")
                {
                    Extrusion file = new Extrusion(reader);
                    content.Add(file);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "callout" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:office:office")
                {
                    Callout file = new Callout(reader);
                    content.Add(file);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "ClientData" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:office:excel")
                {
                    ClientData file = new ClientData(reader);
                    content.Add(file);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "lock" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:office:office")
                {
                    Lock file = new Lock(reader);
                    content.Add(file);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "wrap" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:office:word")
                {
                    Wrap file = new Wrap(reader);
                    content.Add(file);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "bordertop" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:office:word")
                {
                    TopBorder file = new TopBorder(reader);
                    content.Add(file);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "borderbottom" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:office:word")
                {
                    BottomBorder file = new BottomBorder(reader);
                    content.Add(file);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "borderright" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:office:word")
                {
                    RightBorder file = new RightBorder(reader);
                    content.Add(file);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "borderleft" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:office:word")
                {
                    LeftBorder file = new LeftBorder(reader);
                    content.Add(file);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "anchorlock" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:office:word")
                {
                    // AnchorLock is created without the reader, so nothing on the anchorlock
                    // element is read. The loop's own Read moves past it.
                    AnchorLock file = new AnchorLock();
                    content.Add(file);
                }

                // Exit test: the image element in the VML namespace, seen either as its end tag
                // or, for a self-closing tag, as the start node itself. With <v:image
                // src="a.png"/> the loop breaks on the first pass with no Read and no content.
                // With a fill child, the fill is collected and reading continues until </v:image>.
                if (reader.XmlReader.LocalName == endName && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:vml" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    // Breaking before the Read leaves the reader on the image's end or empty tag,
                    // so whoever called the constructor decides how to move on.
                    break;
                }

                // Advances one node. Unrecognized elements, text and whitespace are passed over
                // this way without being stored.
                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Flattens the content list into a new list in pre-order: each child is added, then
        /// whatever its own GetContentElements returns. For content [A, B], where A returns nothing
        /// and B returns [C, D], the result is [A, B, C, D]. The returned list is new, so adding to
        /// it does not change Content.
        /// </summary>
        public IList<IContentElement> GetContentElements()
        {
            IList<IContentElement> contentElements = new List<IContentElement>();

            // The foreach casts each IShapeElement to IContentElement, so an entry that does not
            // implement that interface throws InvalidCastException.
            foreach (IContentElement item in content)
            {
                contentElements.Add(item);
                foreach (IContentElement item2 in item.GetContentElements())
                {
                    contentElements.Add(item2);
                }
            }

            return contentElements;
        }

        /// <summary>
        /// Builds a deep copy. Value and string fields are assigned directly, each child is copied
        /// through its own Clone, and the style through ShapeStyle.Clone. Editing the copy's
        /// content list, children or style therefore leaves this instance untouched; strings are
        /// shared, and they are immutable.
        /// </summary>
        public ImageFile Clone()
        {
            // Starts from the parameterless constructor so the copy gets its own empty content
            // list before children are added.
            ImageFile clone = new ImageFile();

            clone.allowInCell = allowInCell;
            clone.allowOverlap = allowOverlap;
            clone.alternateText = alternateText;
            clone.blackWhiteMode = blackWhiteMode;
            clone.bottomBorderColor = bottomBorderColor;
            clone.boundingPolygon = boundingPolygon;
            clone.chromaKey = chromaKey;
            clone.clipToWrap = clipToWrap;
            clone.connectorType = connectorType;
            
            // Children are cloned in list order, so the copy keeps the same order and ToString
            // gives the same child markup.
            foreach (IShapeElement item in content)
            {
                clone.content.Add(item.Clone());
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

            // A null style stays null on the copy, and ToString treats that as no style attribute.
            if (style != null)
            {
                clone.style = style.Clone();
            }

            clone.target = target;
            clone.textInsetMode = textInsetMode;
            clone.title = title;
            clone.topBorderColor = topBorderColor;

            clone.bilevel = bilevel;
            clone.brightness = brightness;
            clone.bottomCrop = bottomCrop;
            clone.leftCrop = leftCrop;
            clone.rightCrop = rightCrop;
            clone.topCrop = topCrop;
            clone.intensity = intensity;
            clone.gammaCorrection = gammaCorrection;
            clone.grayscale = grayscale;
            clone.source = source;

            return clone;
        }

        /// <summary>
        /// Explicit interface implementation that returns the same deep copy typed as the
        /// interface, so a caller holding an IGroupElement gets a full ImageFile copy.
        /// </summary>
        IGroupElement IGroupElement.Clone()
        {
            return this.Clone();
        }

        /// <summary>
        /// Same delegation for callers that hold the object as an IVmlElement.
        /// </summary>
        IVmlElement IVmlElement.Clone()
        {
            return this.Clone();
        }

        /// <summary>
        /// Writes the element as markup with the v: and o: prefixes. No xmlns declarations are
        /// written, so those prefixes must be bound by whatever markup contains this text.
        /// Attribute order is fixed by this method rather than by the input, so a parse followed by
        /// ToString can reorder attributes.
        /// </summary>
        public override string ToString()
        {
            // Each attribute is added with its own leading space, so the opening tag comes out
            // right whether none or many attributes are present.
            string attributes = "";

            // String attributes are written whenever non-null, each passed through
            // Util.EncodeEscapeCharacters before being placed between double quotes.
            if (alternateText != null)
            {
                attributes = attributes + " alt=\"" + Util.EncodeEscapeCharacters(alternateText) + "\"";
            }
            if (bottomBorderColor != null)
            {
                // Office-namespace attributes carry the o: prefix here to match the namespace
                // Parse read them from.
                attributes = attributes + " o:borderbottomcolor=\"" + Util.EncodeEscapeCharacters(bottomBorderColor) + "\"";
            }
            if (leftBorderColor != null)
            {
                attributes = attributes + " o:borderleftcolor=\"" + Util.EncodeEscapeCharacters(leftBorderColor) + "\"";
            }
            if (rightBorderColor != null)
            {
                attributes = attributes + " o:borderrightcolor=\"" + Util.EncodeEscapeCharacters(rightBorderColor) + "\"";
            }
            if (topBorderColor != null)
            {
                attributes = attributes + " o:bordertopcolor=\"" + Util.EncodeEscapeCharacters(topBorderColor) + "\"";
            }
            if (chromaKey != null)
            {
                attributes = attributes + " chromakey=\"" + Util.EncodeEscapeCharacters(chromaKey) + "\"";
            }
            if (cssReference != null)
            {
                attributes = attributes + " class=\"" + Util.EncodeEscapeCharacters(cssReference) + "\"";
            }
            if (coordinateSpaceOrigin != null)
            {
                attributes = attributes + " coordorigin=\"" + Util.EncodeEscapeCharacters(coordinateSpaceOrigin) + "\"";
            }
            if (coordinateSpaceSize != null)
            {
                attributes = attributes + " coordsize=\"" + Util.EncodeEscapeCharacters(coordinateSpaceSize) + "\"";
            }
            if (fillColor != null)
            {
                attributes = attributes + " fillcolor=\"" + Util.EncodeEscapeCharacters(fillColor) + "\"";
            }
            if (hyperlinkTarget != null)
            {
                attributes = attributes + " href=\"" + Util.EncodeEscapeCharacters(hyperlinkTarget) + "\"";
            }
            if (id != null)
            {
                attributes = attributes + " id=\"" + Util.EncodeEscapeCharacters(id) + "\"";
            }
            if (opacity != null)
            {
                attributes = attributes + " opacity=\"" + Util.EncodeEscapeCharacters(opacity) + "\"";
            }
            if (optionalStringID != null)
            {
                attributes = attributes + " o:spid=\"" + Util.EncodeEscapeCharacters(optionalStringID) + "\"";
            }
            if (strokeColor != null)
            {
                attributes = attributes + " strokecolor=\"" + Util.EncodeEscapeCharacters(strokeColor) + "\"";
            }
            if (strokeWeight != null)
            {
                attributes = attributes + " strokeweight=\"" + Util.EncodeEscapeCharacters(strokeWeight) + "\"";
            }
            // The style is written only when its text is non-empty. Its value is inserted as
            // ShapeStyle.ToString returns it, without the EncodeEscapeCharacters step the other
            // strings get.
            if (style != null && style.ToString().Length > 0)
            {
                attributes = attributes + " style=\"" + style.ToString() + "\"";
            }
            if (target != null)
            {
                attributes = attributes + " target=\"" + Util.EncodeEscapeCharacters(target) + "\"";
            }
            if (title != null)
            {
                attributes = attributes + " title=\"" + Util.EncodeEscapeCharacters(title) + "\"";
            }
            if (boundingPolygon != null)
            {
                attributes = attributes + " wrapcoords=\"" + Util.EncodeEscapeCharacters(boundingPolygon) + "\"";
            }

            // Flags are written only in their non-default state and always as "t".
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
            // Enum fields are turned back into attribute text by VmlEnumUtil's overload that takes
            // the enum, and are skipped entirely while None.
            if (blackWhiteMode != BlackWhiteMode.None)
            {
                attributes = attributes + " o:bwmode=\"" + VmlEnumUtil.ParseBlackWhiteMode(blackWhiteMode) + "\"";
            }
            if (normalBlackWhiteMode != BlackWhiteMode.None)
            {
                attributes = attributes + " o:bwnormal=\"" + VmlEnumUtil.ParseBlackWhiteMode(normalBlackWhiteMode) + "\"";
            }
            if (pureBlackWhiteMode != BlackWhiteMode.None)
            {
                attributes = attributes + " o:bwpure=\"" + VmlEnumUtil.ParseBlackWhiteMode(pureBlackWhiteMode) + "\"";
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
                attributes = attributes + " o:connectortype=\"" + VmlEnumUtil.ParseConnectorType(connectorType) + "\"";
            }
            // Identifiers appear only when 0 or above. For example 3 gives o:dgmlayout="3", while
            // -1 or any other negative value is omitted.
            if (diagramNodeLayoutID > -1)
            {
                attributes = attributes + " o:dgmlayout=\"" + diagramNodeLayoutID.ToString() + "\"";
            }
            if (diagramNodeRecentLayoutID > -1)
            {
                attributes = attributes + " o:dgmlayoutmru=\"" + diagramNodeRecentLayoutID.ToString() + "\"";
            }
            if (diagramNodeID > -1)
            {
                attributes = attributes + " o:dgmnodekind=\"" + diagramNodeID.ToString() + "\"";
            }
            if (enableDoubleClickNotification)
            {
                attributes += " o:doubleclicknotify=\"t\"";
            }
            // filled is written only to turn filling off, as "f"; the default true produces no
            // attribute.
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
                attributes = attributes + " o:hralign=\"" + VmlEnumUtil.ParseHorizontalAlignmentType(horizontalRuleAlignment) + "\"";
            }
            if (enableHorizontalRule3DShading)
            {
                attributes += " o:hrnoshade=\"t\"";
            }
            // Any value above -1 is written, including fractions such as -0.5. The invariant
            // culture keeps the decimal separator a period, which is what Parse expects when
            // reading it back.
            if (horizontalRuleLengthPercentage > -1)
            {
                attributes = attributes + " o:hrpct=\"" + horizontalRuleLengthPercentage.ToString(System.Globalization.CultureInfo.InvariantCulture) + "\"";
            }
            if (enableHorizontalRuleStandardDisplay)
            {
                attributes += " o:hrstd=\"t\"";
            }
            if (textInsetMode != InsetMode.None)
            {
                attributes = attributes + " o:insetmode=\"" + VmlEnumUtil.ParseInsetMode(textInsetMode) + "\"";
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
                attributes = attributes + " o:regroupid=\"" + regroupID.ToString() + "\"";
            }
            // Same threshold and invariant formatting as hrpct. For example 75 is written as
            // o:spt="75", and -1 leaves the attribute out.
            if (optionalNumberID > -1)
            {
                attributes = attributes + " o:spt=\"" + optionalNumberID.ToString(System.Globalization.CultureInfo.InvariantCulture) + "\"";
            }
            // Mirrors filled: the default true is silent and false is written as stroked="f".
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

            // Image-specific attributes are written last, after the shared shape attributes, and
            // without a prefix.
            if (bilevel)
            {
                attributes += " bilevel=\"t\"";
            }
            if (brightness != null)
            {
                attributes = attributes + " blacklevel=\"" + Util.EncodeEscapeCharacters(brightness) + "\"";
            }
            if (bottomCrop != null)
            {
                attributes = attributes + " cropbottom=\"" + Util.EncodeEscapeCharacters(bottomCrop) + "\"";
            }
            if (leftCrop != null)
            {
                attributes = attributes + " cropleft=\"" + Util.EncodeEscapeCharacters(leftCrop) + "\"";
            }
            if (rightCrop != null)
            {
                attributes = attributes + " cropright=\"" + Util.EncodeEscapeCharacters(rightCrop) + "\"";
            }
            if (topCrop != null)
            {
                attributes = attributes + " croptop=\"" + Util.EncodeEscapeCharacters(topCrop) + "\"";
            }
            if (intensity != null)
            {
                attributes = attributes + " gain=\"" + Util.EncodeEscapeCharacters(intensity) + "\"";
            }
            if (gammaCorrection != null)
            {
                attributes = attributes + " gamma=\"" + Util.EncodeEscapeCharacters(gammaCorrection) + "\"";
            }
            if (grayscale)
            {
                attributes += " grayscale=\"t\"";
            }
            if (source != null)
            {
                attributes = attributes + " src=\"" + Util.EncodeEscapeCharacters(source) + "\"";
            }

            // The opening tag is always followed by an explicit closing tag, so an image without
            // children comes out as <v:image ...></v:image>, never self-closed.
            string string_Renamed = "<v:image" + attributes + ">";

            // Children are appended in list order using their own ToString, and null entries in
            // the list are skipped.
            for (int i = 0; i < content.Count; i++)
            {
                if (content[i] != null)
                {
                    string_Renamed += content[i].ToString();
                }
            }

            string_Renamed += "</v:image>";

            return string_Renamed;
        }

        /// <summary>
        /// Properties read and write their fields directly with no checks. Whether a value appears
        /// in the markup is decided only later, by ToString's default and sentinel tests.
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
        /// Set to None to leave o:bwmode out of ToString; other values are converted by
        /// VmlEnumUtil.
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
        /// Set -1 or lower to leave o:dgmlayout out of ToString; 0 and above are written.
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
        /// Defaults to true; setting false is what makes ToString emit filled="f".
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
        /// -1 means unset, but any value greater than -1 is written as o:hrpct.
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
        /// Written as the plain id attribute, separate from OptionalStringID, which maps to o:spid.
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
        /// Written as print="t" only when true. A parsed print="f" and an absent one produce
        /// identical output.
        /// </summary>
        public bool Print
        {
            get { return print; }
            set { print = value; }
        }

        /// <summary>
        /// -1 or lower leaves o:regroupid out of ToString.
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
        /// Any value greater than -1 is written as o:spt with invariant formatting.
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
        /// Defaults to true; false makes ToString emit stroked="f".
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
        /// Setting null removes the style attribute from ToString's output. The instance is stored
        /// by reference, so later changes to it show up in this image until Clone copies it.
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

        /// <summary>
        /// Kept as the raw wrapcoords text; nothing here parses the coordinates.
        /// </summary>
        public string BoundingPolygon
        {
            get { return boundingPolygon; }
            set { boundingPolygon = value; }
        }

        public bool Bilevel
        {
            get { return bilevel; }
            set { bilevel = value; }
        }

        /// <summary>
        /// Holds the raw blacklevel text, written back under that attribute name.
        /// </summary>
        public string Brightness
        {
            get { return brightness; }
            set { brightness = value; }
        }

        public string BottomCrop
        {
            get { return bottomCrop; }
            set { bottomCrop = value; }
        }

        public string LeftCrop
        {
            get { return leftCrop; }
            set { leftCrop = value; }
        }

        public string RightCrop
        {
            get { return rightCrop; }
            set { rightCrop = value; }
        }

        public string TopCrop
        {
            get { return topCrop; }
            set { topCrop = value; }
        }

        /// <summary>
        /// Holds the raw gain text, written back under that attribute name.
        /// </summary>
        public string Intensity
        {
            get { return intensity; }
            set { intensity = value; }
        }

        public string GammaCorrection
        {
            get { return gammaCorrection; }
            set { gammaCorrection = value; }
        }

        public bool Grayscale
        {
            get { return grayscale; }
            set { grayscale = value; }
        }

        /// <summary>
        /// Kept as the raw src text and written back escaped; nothing here resolves or loads it.
        /// </summary>
        public string Source
        {
            get { return source; }
            set { source = value; }
        }

        /// <summary>
        /// Returns the live list, not a copy, so adding or removing items changes what ToString,
        /// Clone and GetContentElements see. There is no setter, so the list object itself stays
        /// the same for the life of the image.
        /// </summary>
        public IList<IShapeElement> Content
        {
            get { return content; }
        }
    }
}
