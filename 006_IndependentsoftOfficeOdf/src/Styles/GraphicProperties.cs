/*
 * Reads, stores, copies and writes the drawing-related formatting of one style:graphic-properties
 * element. The internal constructor reads each attribute it knows from an InternalXmlReader on the
 * element. It turns lengths into Size, borders into Border and keywords into enums. It then walks
 * the element's content, keeping a background-image child as a BackgroundImage and the raw XML of
 * any other direct child. ToString writes the element back, emitting only attributes whose fields
 * differ from their unset markers, followed by the background image and the kept child XML. Clone
 * copies the state into a new instance, and IsEmpty recognises ToString's output when nothing was
 * written.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Odf.Styles
{
    /// <summary>
    /// Each property has its own marker for "not set", and ToString writes an attribute only while
    /// the field differs from it. Strings, Size, Border and BorderLineWidth use null. Enums use
    /// NotSet, or zero for wrap. Integers use a sentinel of 0, -1 or Int32.MinValue. Some booleans
    /// are nullable, and several plain booleans have a separate Specified or Set flag. Changing
    /// what counts as unset for a field means changing Parse, Clone and ToString together.
    /// </summary>
    public class GraphicProperties
    {
        /// <summary>
        /// Length-valued properties held as Size objects. Parse builds one only from a non-empty
        /// attribute, Clone copies each through Size.Clone() when non-null, and ToString writes
        /// Size.ToString() without escaping. A null field means the attribute is left out.
        /// </summary>
        private Size cornerRadius;
        private Size minHeight;
        private Size minWidth;
        private Size maxHeight;
        private Size maxWidth;
        private Size margin;
        private Size leftMargin;
        private Size rightMargin;
        private Size topMargin;
        private Size bottomMargin;
        /// <summary>
        /// Parse stores this colour only when fo:background-color is non-empty, so an empty
        /// attribute on input leaves it null and drops it on output. The other colour strings below
        /// follow the same rule.
        /// </summary>
        private string backgroundColor;
        /// <summary>
        /// The fo:border shorthand for all four sides. While it is non-null, ToString writes only
        /// this and ignores leftBorder through bottomBorder. While it is null but any side is set,
        /// ToString writes all four side attributes and fills the missing ones with none.
        /// </summary>
        private Border border;
        private Border leftBorder;
        private Border rightBorder;
        private Border topBorder;
        private Border bottomBorder;
        /// <summary>
        /// Values of the style:border-line-width family, each written independently of the border
        /// shorthand logic in ToString. Clone assigns these directly instead of calling a Clone
        /// method as it does for Border and Size.
        /// </summary>
        private BorderLineWidth borderLineWidth;
        private BorderLineWidth leftBorderLineWidth;
        private BorderLineWidth rightBorderLineWidth;
        private BorderLineWidth topBorderLineWidth;
        private BorderLineWidth bottomBorderLineWidth;
        private Size padding;
        private Size leftPadding;
        private Size rightPadding;
        private Size topPadding;
        private Size bottomPadding;
        /// <summary>
        /// Raw text of style:shadow, kept as read and escaped on output. It is separate from
        /// shadowVisibility, which comes from the draw:shadow attribute: same local name, different
        /// namespace.
        /// </summary>
        private string shadow;
        /// <summary>
        /// Nullable so that absent and false stay apart: null leaves style:print-content out, while
        /// false is written as false. The PrintContent getter hides the difference by returning
        /// false for null.
        /// </summary>
        private bool? printContent;
        private HorizontalPosition horizontalPosition;
        private VerticalPosition verticalPosition;
        private HorizontalRelation horizontalRelation;
        private VerticalRelation verticalRelation;
        private AnchorType anchorType;
        /// <summary>
        /// 0 marks an unset page number. ToString writes text:anchor-page-number only for values
        /// above 0, so a parsed 0 or a negative number is not written back.
        /// </summary>
        private int anchorPageNumber = 0;
        /// <summary>
        /// A plain bool cannot tell false from absent, so flowWithTextSpecified decides whether
        /// style:flow-with-text is written. Parse and the FlowWithText setter raise the flag
        /// together with the value.
        /// </summary>
        private bool flowWithText;
        private bool flowWithTextSpecified = false;
        /// <summary>
        /// ToString compares this with 0 rather than with a named member. Whatever WrapType member
        /// has the value 0 is therefore treated as unset and never written.
        /// </summary>
        private WrapType wrap;
        /// <summary>
        /// ToString writes draw:stroke whenever strokeStyle differs from StrokeStyle.NotSet. Parse
        /// and the StrokeStyle setter raise strokeStyleSet together with the value.
        /// </summary>
        private StrokeStyle strokeStyle;
        private bool strokeStyleSet;
        /// <summary>
        /// Dash, marker and opacity values kept as raw strings. Parse stores them as read: null
        /// when absent, an empty string when empty. ToString escapes them through
        /// Util.EncodeEscapeCharacters.
        /// </summary>
        private string strokeDash;
        private string additionalStrokeDashStyles;
        private Size strokeWidth;
        private string strokeColor;
        private string strokeStartMarker;
        private string strokeEndMarker;
        private Size strokeStartMarkerWidth;
        private Size strokeEndMarkerWidth;
        /// <summary>
        /// Plain bools paired with strokeStartMarkerCenterSpecified and
        /// strokeEndMarkerCenterSpecified further down. Only while its flag is true is the value
        /// written, so a parsed false still round-trips.
        /// </summary>
        private bool strokeStartMarkerCenter;
        private bool strokeEndMarkerCenter;
        private string strokeOpacity;
        private StrokeLineJoin strokeLineJoin;
        private string strokeLineCap;
        /// <summary>
        /// ToString writes draw:fill whenever fillStyle differs from FillStyle.NotSet. Parse and
        /// the FillStyle setter raise fillStyleSet together with the value.
        /// </summary>
        private FillStyle fillStyle;
        private bool fillStyleSet;
        private string fillColor;
        /// <summary>
        /// Attributes from the loext namespace, kept as raw strings so they pass through unchanged.
        /// Parse reads them after the main attribute block, and ToString writes them with the loext
        /// prefix.
        /// </summary>
        private string decorative;
        private string allowOverlap;
        private string fillUseSlideBackground;
        private string relativeWidthRelative;
        private string relativeHeightRelative;
        private string shadowBlur;
        private string loextWritingMode;
        private string secondaryFillColor;
        private string fillGradientStyle;
        /// <summary>
        /// -1 means unset. ToString writes draw:gradient-step-count for any value of 0 or more, so
        /// 0 is a real, writable value here.
        /// </summary>
        private int gradientStepCount = -1;
        private string fillHatchStyle;
        /// <summary>
        /// The solid-hatch flag pair: solidFillHatchSet records that the value came from input or
        /// from the IsSolidFillHatch setter, so a false value is written back too.
        /// </summary>
        private bool isSolidFillHatch;
        private bool solidFillHatchSet;
        private string fillImage;
        private FillImageRenderingStyle fillImageRenderingStyle;
        private string fillImageWidth;
        private string fillImageHeight;
        private string fillImageReferencePositionX;
        private string fillImageReferencePositionY;
        private FillImageReferencePosition fillImageReferencePosition;
        private string fillImageTileTranslation;
        private string fillOpacity;
        private string fillGradientOpacity;
        private FillRule fillRule;
        private string symbolColor;
        private AnimationType animationType;
        private AnimationDirection animationDirection;
        /// <summary>
        /// Nullable, so null leaves text:animation-start-inside or text:animation-stop-inside out
        /// of the output. The public getters report false for null.
        /// </summary>
        private bool? startAnimationInside;
        private bool? stopAnimationInside;
        /// <summary>
        /// -1 means unset. Any value of 0 or more, including 0, is written as
        /// text:animation-repeat.
        /// </summary>
        private int animationRepeat = -1;
        private string animationDelay;
        private string animationSteps;
        /// <summary>
        /// autoGrowWidth is nullable, while autoGrowHeight below uses a plain bool with
        /// autoGrowHeightSpecified. The two model the same tri-state in different ways, and both
        /// let false round-trip.
        /// </summary>
        private bool? autoGrowWidth;
        private bool autoGrowHeight;
        /// <summary>
        /// fitToSize is a plain bool paired with fitToSizeSpecified further down. Without the flag,
        /// a parsed false would not be written back.
        /// </summary>
        private bool fitToSize;
        /// <summary>
        /// Flags recording whether the matching plain bool came from input or a setter. ToString
        /// writes the bool only while its flag is true. Clearing a flag through its Specified
        /// property drops the attribute without changing the stored value.
        /// </summary>
        private bool strokeStartMarkerCenterSpecified = false;
        private bool strokeEndMarkerCenterSpecified = false;
        private bool autoGrowHeightSpecified = false;
        private bool fitToSizeSpecified = false;
        /// <summary>
        /// fitToContour is nullable. wrapContour instead pairs a plain bool with wrapContourSet,
        /// which Parse and the WrapContour setter raise.
        /// </summary>
        private bool? fitToContour;
        private bool wrapContour;
        private bool wrapContourSet = false;
        private TextAreaHorizontalAlignment textAreaHorizontalAlignment;
        private TextAreaVerticalAlignment textAreaVerticalAlignment;
        private WordWrapType wordWrapType;
        private ColorMode colorMode;
        /// <summary>
        /// enableColorInversion is written as draw:color-inversion only while colorInversionSet is
        /// true, so a parsed false survives a round trip.
        /// </summary>
        private bool enableColorInversion;
        private bool colorInversionSet = false;
        /// <summary>
        /// Int32.MinValue marks these six adjustments as unset, which leaves negative percentages
        /// writable. ToString writes any larger value followed by a percent sign, so -20 becomes
        /// draw:luminance="-20%".
        /// </summary>
        private int adjustLuminance = Int32.MinValue;
        private int adjustContrast = Int32.MinValue;
        private int adjustGamma = Int32.MinValue;
        private int adjustRed = Int32.MinValue;
        private int adjustGreen = Int32.MinValue;
        private int adjustBlue = Int32.MinValue;
        /// <summary>
        /// -1 means unset. 0 and above are written with a percent sign, so 0 becomes
        /// draw:image-opacity="0%".
        /// </summary>
        private int adjustImageOpacity = -1;
        private ShadowVisibility shadowVisibility;
        private string shadowOffsetX;
        private string shadowOffsetY;
        private string shadowColor;
        /// <summary>
        /// -1 means unset. 0 and above are written as draw:shadow-opacity with a percent sign
        /// appended.
        /// </summary>
        private int shadowOpacity = -1;
        private string startLineSpacingHorizontal;
        private string startLineSpacingVertical;
        private string endLineSpacingHorizontal;
        private string endLineSpacingVertical;
        private string lineDistance;
        private string guideOverhang;
        private string guideDistance;
        private string startGuide;
        private string endGuide;
        private Placing placing;
        /// <summary>
        /// isParallel, showMeasureUnit and captionFitLineLength are plain bools with no Specified
        /// flag. ToString writes each only when true, so a parsed false looks the same as an absent
        /// attribute and is not written back.
        /// </summary>
        private bool isParallel;
        private MeasureHorizontalAlignment measureHorizontalAlignment;
        private MeasureVerticalAlignment measureVerticalAlignment;
        private MeasureUnit measureUnit;
        private bool showMeasureUnit;
        /// <summary>
        /// -1 means unset. ToString writes draw:decimal-places for 0 and above, so 0 decimal places
        /// is kept.
        /// </summary>
        private int decimalPlaces = -1;
        private CaptionType captionType;
        private CaptionAngleType captionAngleType;
        /// <summary>
        /// -1 means unset. An angle of 0 is written, while a parsed negative angle is treated as
        /// unset and dropped on output.
        /// </summary>
        private int captionAngle = -1;
        private string captionGap;
        private CaptionEscapeDirection captionEscapeDirection;
        private string captionEscape;
        private string captionLineLength;
        private bool captionFitLineLength;
        /// <summary>
        /// Coordinates kept as raw strings from svg:x and svg:y, with no length parsing. They are
        /// escaped when written.
        /// </summary>
        private string x;
        private string y;
        private RunThrough runThrough;
        private string wrappedParagraphCount;
        private string mirror;
        private string clipping;
        private ProtectType protect;
        private WrapInfluence wrapInfluenceOnPosition;
        /// <summary>
        /// -1 means unset. 0 and above are written as style:background-transparency with a percent
        /// sign appended.
        /// </summary>
        private int backgroundTransparency = -1;
        private WritingMode writingMode;
        /// <summary>
        /// -1 means unset. 0 and above are written as a bare integer, without the percent sign used
        /// for the opacity fields.
        /// </summary>
        private int oldDrawAspect = -1;
        private Size visibleAreaLeft;
        private Size visibleAreaTop;
        private Size visibleAreaWidth;
        private Size visibleAreaHeight;
        private Size width;
        private Size height;
        /// <summary>
        /// Relative sizes kept as raw strings from style:rel-width and style:rel-height, escaped
        /// when written.
        /// </summary>
        private string relativeWidth;
        private string relativeHeight;

        /// <summary>
        /// The background-image child, parsed into its own object. ToString writes it first among
        /// the children, before the kept verbatim XML.
        /// </summary>
        private BackgroundImage backgroundImage;

        /// <summary>
        /// The reader constructor sets this to true, while the public constructor leaves it false.
        /// Clone copies it, so a copy of parsed properties keeps the value.
        /// </summary>
        internal bool present;

        /// <summary>
        /// Raw XML of direct child elements other than background-image, kept in the order met.
        /// ToString writes these back unchanged after the background image, so content this class
        /// does not model survives a read and write.
        /// </summary>
        private IList<string> verbatimChildren = new List<string>();

        /// <summary>
        /// Creates an instance holding the field initialisers' values, with present left false, for
        /// building properties in code through the setters.
        /// </summary>
        public GraphicProperties()
        {

        }

        /// <summary>
        /// Builds an instance from the graphic-properties start element the reader is positioned
        /// on, and marks it as read from input.
        /// </summary>
        internal GraphicProperties(InternalXmlReader reader)
        {
            present = true;
            Parse(reader);
        }

        /// <summary>
        /// Works in two phases. First it reads each attribute of the current element with
        /// GetAttribute, which returns null when an attribute is absent. Then a loop advances the
        /// reader through the element's content up to its end. The attributes must be read first:
        /// the loop moves the reader off the start element, after which GetAttribute would look at
        /// other nodes.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            // The loop stops at the end tag named here, or at the start element itself when it is
            // empty. depth is the element's own depth and is used to pick out its direct children.
            string endElementName = "graphic-properties";
            int depth = reader.XmlReader.Depth;
            string endElementNamespace = "urn:oasis:names:tc:opendocument:xmlns:style:1.0";

            // Free-form attributes go straight into fields. An absent attribute leaves null, while
            // a present but empty one is stored as an empty string and later written back as an
            // empty attribute.
            shadow = reader.XmlReader.GetAttribute("shadow", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            // Attributes that need checking or conversion are held in locals first. The blocks
            // below turn each into a field only when it is non-null and non-empty, so for these an
            // empty value counts as absent.
            string strokeWidthAttribute = reader.XmlReader.GetAttribute("stroke-width", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
            string strokeColorAttribute = reader.XmlReader.GetAttribute("stroke-color", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
            strokeDash = reader.XmlReader.GetAttribute("stroke-dash", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            additionalStrokeDashStyles = reader.XmlReader.GetAttribute("stroke-dash-names", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            strokeStartMarker = reader.XmlReader.GetAttribute("marker-start", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            strokeEndMarker = reader.XmlReader.GetAttribute("marker-end", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            strokeOpacity = reader.XmlReader.GetAttribute("stroke-opacity", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
            string fillColorAttribute = reader.XmlReader.GetAttribute("fill-color", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            string secondaryFillColorAttribute = reader.XmlReader.GetAttribute("secondary-fill-color", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            fillGradientStyle = reader.XmlReader.GetAttribute("fill-gradient-name", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            fillHatchStyle = reader.XmlReader.GetAttribute("fill-hatch-name", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            fillImage = reader.XmlReader.GetAttribute("fill-image-name", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            fillImageWidth = reader.XmlReader.GetAttribute("fill-image-width", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            fillImageHeight = reader.XmlReader.GetAttribute("fill-image-height", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            fillImageReferencePositionX = reader.XmlReader.GetAttribute("fill-image-ref-point-x", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            fillImageReferencePositionY = reader.XmlReader.GetAttribute("fill-image-ref-point-y", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            fillImageTileTranslation = reader.XmlReader.GetAttribute("tile-repeat-offset", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            fillOpacity = reader.XmlReader.GetAttribute("opacity", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            fillGradientOpacity = reader.XmlReader.GetAttribute("opacity-name", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            string symbolColorAttribute = reader.XmlReader.GetAttribute("symbol-color", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            animationDelay = reader.XmlReader.GetAttribute("animation-delay", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
            animationSteps = reader.XmlReader.GetAttribute("animation-steps", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
            shadowOffsetX = reader.XmlReader.GetAttribute("shadow-offset-x", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            shadowOffsetY = reader.XmlReader.GetAttribute("shadow-offset-y", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            string shadowColorAttribute = reader.XmlReader.GetAttribute("shadow-color", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            startLineSpacingHorizontal = reader.XmlReader.GetAttribute("start-line-spacing-horizontal", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            startLineSpacingVertical = reader.XmlReader.GetAttribute("start-line-spacing-vertical", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            endLineSpacingHorizontal = reader.XmlReader.GetAttribute("end-line-spacing-horizontal", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            endLineSpacingVertical = reader.XmlReader.GetAttribute("end-line-spacing-vertical", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            lineDistance = reader.XmlReader.GetAttribute("line-distance", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            guideOverhang = reader.XmlReader.GetAttribute("guide-overhang", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            guideDistance = reader.XmlReader.GetAttribute("guide-distance", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            startGuide = reader.XmlReader.GetAttribute("start-guide", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            endGuide = reader.XmlReader.GetAttribute("end-guide", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            captionGap = reader.XmlReader.GetAttribute("caption-gap", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            captionEscape = reader.XmlReader.GetAttribute("caption-escape", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            captionLineLength = reader.XmlReader.GetAttribute("caption-line-length", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            x = reader.XmlReader.GetAttribute("x", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
            y = reader.XmlReader.GetAttribute("y", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
            relativeWidth = reader.XmlReader.GetAttribute("rel-width", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            relativeHeight = reader.XmlReader.GetAttribute("rel-height", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            wrappedParagraphCount = reader.XmlReader.GetAttribute("number-wrapped-paragraphs", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            mirror = reader.XmlReader.GetAttribute("mirror", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            clipping = reader.XmlReader.GetAttribute("clip", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
            string cornerRadiusAttribute = reader.XmlReader.GetAttribute("corner-radius", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            string widthAttribute = reader.XmlReader.GetAttribute("width", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
            string heightAttribute = reader.XmlReader.GetAttribute("height", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
            string minHeightAttribute = reader.XmlReader.GetAttribute("min-height", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
            string minWidthAttribute = reader.XmlReader.GetAttribute("min-width", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
            string maxHeightAttribute = reader.XmlReader.GetAttribute("max-height", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
            string maxWidthAttribute = reader.XmlReader.GetAttribute("max-width", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
            string marginAttribute = reader.XmlReader.GetAttribute("margin", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
            string leftMarginAttribute = reader.XmlReader.GetAttribute("margin-left", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
            string rightMarginAttribute = reader.XmlReader.GetAttribute("margin-right", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
            string topMarginAttribute = reader.XmlReader.GetAttribute("margin-top", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
            string bottomMarginAttribute = reader.XmlReader.GetAttribute("margin-bottom", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
            string backgroundColorAttribute = reader.XmlReader.GetAttribute("background-color", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
            string borderAttribute = reader.XmlReader.GetAttribute("border", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
            string leftBorderAttribute = reader.XmlReader.GetAttribute("border-left", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
            string rightBorderAttribute = reader.XmlReader.GetAttribute("border-right", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
            string topBorderAttribute = reader.XmlReader.GetAttribute("border-top", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
            string bottomBorderAttribute = reader.XmlReader.GetAttribute("border-bottom", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
            string borderLineWidthAttribute = reader.XmlReader.GetAttribute("border-line-width", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            string leftBorderLineWidthAttribute = reader.XmlReader.GetAttribute("border-line-width-left", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            string rightBorderLineWidthAttribute = reader.XmlReader.GetAttribute("border-line-width-right", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            string topBorderLineWidthAttribute = reader.XmlReader.GetAttribute("border-line-width-top", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            string bottomBorderLineWidthAttribute = reader.XmlReader.GetAttribute("border-line-width-bottom", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            string paddingAttribute = reader.XmlReader.GetAttribute("padding", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
            string leftPaddingAttribute = reader.XmlReader.GetAttribute("padding-left", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
            string rightPaddingAttribute = reader.XmlReader.GetAttribute("padding-right", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
            string topPaddingAttribute = reader.XmlReader.GetAttribute("padding-top", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
            string bottomPaddingAttribute = reader.XmlReader.GetAttribute("padding-bottom", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
            string printContentAttribute = reader.XmlReader.GetAttribute("print-content", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            string horizontalPositionAttribute = reader.XmlReader.GetAttribute("horizontal-pos", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            string verticalPositionAttribute = reader.XmlReader.GetAttribute("vertical-pos", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            string horizontalRelationAttribute = reader.XmlReader.GetAttribute("horizontal-rel", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            string verticalRelationAttribute = reader.XmlReader.GetAttribute("vertical-rel", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            string anchorTypeAttribute = reader.XmlReader.GetAttribute("anchor-type", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
            string anchorPageNumberAttribute = reader.XmlReader.GetAttribute("anchor-page-number", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
            string flowWithTextAttribute = reader.XmlReader.GetAttribute("flow-with-text", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            string wrapAttribute = reader.XmlReader.GetAttribute("wrap", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            string strokeAttribute = reader.XmlReader.GetAttribute("stroke", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            string strokeStartMarkerWidthAttribute = reader.XmlReader.GetAttribute("marker-start-width", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            string strokeEndMarkerWidthAttribute = reader.XmlReader.GetAttribute("marker-end-width", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            string strokeStartMarkerCenterAttribute = reader.XmlReader.GetAttribute("marker-start-center", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            string strokeEndMarkerCenterAttribute = reader.XmlReader.GetAttribute("marker-end-center", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            string strokeLineJoinAttribute = reader.XmlReader.GetAttribute("stroke-linejoin", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            strokeLineCap = reader.XmlReader.GetAttribute("stroke-linecap", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
            string fillAttribute = reader.XmlReader.GetAttribute("fill", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            string gradientStepCountAttribute = reader.XmlReader.GetAttribute("gradient-step-count", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            string isSolidFillHatAttribute = reader.XmlReader.GetAttribute("fill-hatch-solid", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            string repeatAttribute = reader.XmlReader.GetAttribute("repeat", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            string repeatPositionAttribute = reader.XmlReader.GetAttribute("fill-image-ref-point", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            string fillRuleAttribute = reader.XmlReader.GetAttribute("fill-rule", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
            string animationTypeAttribute = reader.XmlReader.GetAttribute("animation", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
            string animationDirectionAttribute = reader.XmlReader.GetAttribute("animation-direction", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
            string animationStartInsideAttribute = reader.XmlReader.GetAttribute("animation-start-inside", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
            string animationStopInsideAttribute = reader.XmlReader.GetAttribute("animation-stop-inside", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
            string animationRepeatAttribute = reader.XmlReader.GetAttribute("animation-repeat", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
            string autoGrowWidthAttribute = reader.XmlReader.GetAttribute("auto-grow-width", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            string autoGrowHeightAttribute = reader.XmlReader.GetAttribute("auto-grow-height", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            string fitToSizeAttribute = reader.XmlReader.GetAttribute("fit-to-size", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            string isContourAttribute = reader.XmlReader.GetAttribute("fit-to-contour", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            string wrapContourAttribute = reader.XmlReader.GetAttribute("wrap-contour", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            string textAreaHorizontalAlignmentAttribute = reader.XmlReader.GetAttribute("textarea-horizontal-align", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            string textAreaVerticalAlignmentAttribute = reader.XmlReader.GetAttribute("textarea-vertical-align", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            string wordWrapTypeAttribute = reader.XmlReader.GetAttribute("wrap-option", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
            string colorModeAttribute = reader.XmlReader.GetAttribute("color-mode", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            string enableColorInversionAttribute = reader.XmlReader.GetAttribute("color-inversion", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            string adjustLuminanceAttribute = reader.XmlReader.GetAttribute("luminance", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            string adjustContrastAttribute = reader.XmlReader.GetAttribute("contrast", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            string adjustGammaAttribute = reader.XmlReader.GetAttribute("gamma", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            string adjustRedAttribute = reader.XmlReader.GetAttribute("red", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            string adjustGreenAttribute = reader.XmlReader.GetAttribute("green", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            string adjustBlueAttribute = reader.XmlReader.GetAttribute("blue", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            string adjustImageOpacityAttribute = reader.XmlReader.GetAttribute("image-opacity", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            // Same local name as the style:shadow read into the shadow field, but in the drawing
            // namespace. This one is converted to a ShadowVisibility enum instead of being kept as
            // text.
            string shadowVisibleAttribute = reader.XmlReader.GetAttribute("shadow", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            string shadowOpacityAttribute = reader.XmlReader.GetAttribute("shadow-opacity", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            string placingAttribute = reader.XmlReader.GetAttribute("placing", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            string isParallelAttribute = reader.XmlReader.GetAttribute("parallel", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            string measureHorizontalAlignmentAttribute = reader.XmlReader.GetAttribute("measure-align", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            string measureVerticalAlignmentAttribute = reader.XmlReader.GetAttribute("measure-vertical-align", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            string measureUnitAttribute = reader.XmlReader.GetAttribute("unit", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            string showMeasureUnitAttribute = reader.XmlReader.GetAttribute("show-unit", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            string decimalPlacesAttribute = reader.XmlReader.GetAttribute("decimal-places", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            string captionTypeAttribute = reader.XmlReader.GetAttribute("caption-type", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            string captionAngleTypeAttribute = reader.XmlReader.GetAttribute("caption-angle-type", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            string captionAngleAttribute = reader.XmlReader.GetAttribute("caption-angle", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            string captionEscapeDirectionAttribute = reader.XmlReader.GetAttribute("caption-escape-direction", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            string captionFitLineLengthAttribute = reader.XmlReader.GetAttribute("caption-fit-line-length", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            string runThroughAttribute = reader.XmlReader.GetAttribute("run-through", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            string protectAttribute = reader.XmlReader.GetAttribute("protect", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            string wrapInfluenceOnPositionAttribute = reader.XmlReader.GetAttribute("wrap-influence-on-position", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            string backgroundTransparencyAttribute = reader.XmlReader.GetAttribute("background-transparency", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            string writingModeAttribute = reader.XmlReader.GetAttribute("writing-mode", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            string oldDrawAspectAttribute = reader.XmlReader.GetAttribute("ole-draw-aspect", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            string visibleAreaLeftAttribute = reader.XmlReader.GetAttribute("visible-area-left", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            string visibleAreaTopAttribute = reader.XmlReader.GetAttribute("visible-area-top", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            string visibleAreaWidthAttribute = reader.XmlReader.GetAttribute("visible-area-width", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            string visibleAreaHeightAttribute = reader.XmlReader.GetAttribute("visible-area-height", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");

            // Colour values are copied unchanged. Unlike the direct assignments above, an empty
            // attribute is ignored here and the field stays null.
            if (strokeColorAttribute != null && strokeColorAttribute.Length > 0)
            {
                strokeColor = strokeColorAttribute;
            }

            if (fillColorAttribute != null && fillColorAttribute.Length > 0)
            {
                fillColor = fillColorAttribute;
            }

            if (secondaryFillColorAttribute != null && secondaryFillColorAttribute.Length > 0)
            {
                secondaryFillColor = secondaryFillColorAttribute;
            }

            if (symbolColorAttribute != null && symbolColorAttribute.Length > 0)
            {
                symbolColor = symbolColorAttribute;
            }

            if (shadowColorAttribute != null && shadowColorAttribute.Length > 0)
            {
                shadowColor = shadowColorAttribute;
            }

            if (backgroundColorAttribute != null && backgroundColorAttribute.Length > 0)
            {
                backgroundColor = backgroundColorAttribute;
            }

            // Lengths become Size objects through Size's string constructor. Any checking of the
            // length text is left to that constructor.
            if (cornerRadiusAttribute != null && cornerRadiusAttribute.Length > 0)
            {
                cornerRadius = new Size(cornerRadiusAttribute);
            }

            if (widthAttribute != null && widthAttribute.Length > 0)
            {
                width = new Size(widthAttribute);
            }

            if (heightAttribute != null && heightAttribute.Length > 0)
            {
                height = new Size(heightAttribute);
            }

            if (minHeightAttribute != null && minHeightAttribute.Length > 0)
            {
                minHeight = new Size(minHeightAttribute);
            }

            if (minWidthAttribute != null && minWidthAttribute.Length > 0)
            {
                minWidth = new Size(minWidthAttribute);
            }

            if (maxHeightAttribute != null && maxHeightAttribute.Length > 0)
            {
                maxHeight = new Size(maxHeightAttribute);
            }

            if (maxWidthAttribute != null && maxWidthAttribute.Length > 0)
            {
                maxWidth = new Size(maxWidthAttribute);
            }

            if (marginAttribute != null && marginAttribute.Length > 0)
            {
                margin = new Size(marginAttribute);
            }

            if (leftMarginAttribute != null && leftMarginAttribute.Length > 0)
            {
                leftMargin = new Size(leftMarginAttribute);
            }

            if (rightMarginAttribute != null && rightMarginAttribute.Length > 0)
            {
                rightMargin = new Size(rightMarginAttribute);
            }

            if (topMarginAttribute != null && topMarginAttribute.Length > 0)
            {
                topMargin = new Size(topMarginAttribute);
            }

            if (bottomMarginAttribute != null && bottomMarginAttribute.Length > 0)
            {
                bottomMargin = new Size(bottomMarginAttribute);
            }

            // The border shorthand and each side are parsed independently, and Parse keeps all of
            // them. The precedence between shorthand and sides is applied only in ToString.
            if (borderAttribute != null && borderAttribute.Length > 0)
            {
                border = new Border(borderAttribute);
            }

            if (leftBorderAttribute != null && leftBorderAttribute.Length > 0)
            {
                leftBorder = new Border(leftBorderAttribute);
            }

            if (rightBorderAttribute != null && rightBorderAttribute.Length > 0)
            {
                rightBorder = new Border(rightBorderAttribute);
            }

            if (topBorderAttribute != null && topBorderAttribute.Length > 0)
            {
                topBorder = new Border(topBorderAttribute);
            }

            if (bottomBorderAttribute != null && bottomBorderAttribute.Length > 0)
            {
                bottomBorder = new Border(bottomBorderAttribute);
            }

            // Border line widths are parsed by the BorderLineWidth string constructor, again only
            // when the attribute is non-empty.
            if (borderLineWidthAttribute != null && borderLineWidthAttribute.Length > 0)
            {
                borderLineWidth = new BorderLineWidth(borderLineWidthAttribute);
            }

            if (leftBorderLineWidthAttribute != null && leftBorderLineWidthAttribute.Length > 0)
            {
                leftBorderLineWidth = new BorderLineWidth(leftBorderLineWidthAttribute);
            }

            if (rightBorderLineWidthAttribute != null && rightBorderLineWidthAttribute.Length > 0)
            {
                rightBorderLineWidth = new BorderLineWidth(rightBorderLineWidthAttribute);
            }

            if (topBorderLineWidthAttribute != null && topBorderLineWidthAttribute.Length > 0)
            {
                topBorderLineWidth = new BorderLineWidth(topBorderLineWidthAttribute);
            }

            if (bottomBorderLineWidthAttribute != null && bottomBorderLineWidthAttribute.Length > 0)
            {
                bottomBorderLineWidth = new BorderLineWidth(bottomBorderLineWidthAttribute);
            }

            if (paddingAttribute != null && paddingAttribute.Length > 0)
            {
                padding = new Size(paddingAttribute);
            }

            if (leftPaddingAttribute != null && leftPaddingAttribute.Length > 0)
            {
                leftPadding = new Size(leftPaddingAttribute);
            }

            if (rightPaddingAttribute != null && rightPaddingAttribute.Length > 0)
            {
                rightPadding = new Size(rightPaddingAttribute);
            }

            if (topPaddingAttribute != null && topPaddingAttribute.Length > 0)
            {
                topPadding = new Size(topPaddingAttribute);
            }

            if (bottomPaddingAttribute != null && bottomPaddingAttribute.Length > 0)
            {
                bottomPadding = new Size(bottomPaddingAttribute);
            }

            // Booleans go through Util.ParseBoolean. Because printContent is nullable, assigning
            // it here is what marks style:print-content as present for output.
            if (printContentAttribute != null && printContentAttribute.Length > 0)
            {
                printContent = Util.ParseBoolean(printContentAttribute);
            }

            // Keyword attributes become enums through the EnumUtil overload that takes a string.
            // ToString uses the matching overload that takes the enum to turn them back into text.
            if (horizontalPositionAttribute != null && horizontalPositionAttribute.Length > 0)
            {
                horizontalPosition = EnumUtil.ParseHorizontalPosition(horizontalPositionAttribute);
            }

            if (verticalPositionAttribute != null && verticalPositionAttribute.Length > 0)
            {
                verticalPosition = EnumUtil.ParseVerticalPosition(verticalPositionAttribute);
            }

            if (horizontalRelationAttribute != null && horizontalRelationAttribute.Length > 0)
            {
                horizontalRelation = EnumUtil.ParseHorizontalRelation(horizontalRelationAttribute);
            }

            if (verticalRelationAttribute != null && verticalRelationAttribute.Length > 0)
            {
                verticalRelation = EnumUtil.ParseVerticalRelation(verticalRelationAttribute);
            }

            if (anchorTypeAttribute != null && anchorTypeAttribute.Length > 0)
            {
                anchorType = EnumUtil.ParseAnchorType(anchorTypeAttribute);
            }

            // Util.ParseInteger replaces the 0 sentinel. A parsed value of 0 or less is later
            // skipped by ToString, the same as an absent attribute.
            if (anchorPageNumberAttribute != null && anchorPageNumberAttribute.Length > 0)
            {
                anchorPageNumber = Util.ParseInteger(anchorPageNumberAttribute);
            }

            // Value and flag are set together, so a parsed false is still written back by
            // ToString.
            if (flowWithTextAttribute != null && flowWithTextAttribute.Length > 0)
            {
                flowWithText = Util.ParseBoolean(flowWithTextAttribute);
                flowWithTextSpecified = true;
            }

            if (wrapAttribute != null && wrapAttribute.Length > 0)
            {
                wrap = EnumUtil.ParseWrapType(wrapAttribute);
            }

            // Raising strokeStyleSet alongside the parsed enum mirrors what the StrokeStyle setter
            // does.
            if (strokeAttribute != null && strokeAttribute.Length > 0)
            {
                strokeStyleSet = true;
                strokeStyle = EnumUtil.ParseStrokeStyle(strokeAttribute);
            }

            if (strokeWidthAttribute != null && strokeWidthAttribute.Length > 0)
            {
                strokeWidth = new Size(strokeWidthAttribute);
            }

            if (strokeStartMarkerWidthAttribute != null && strokeStartMarkerWidthAttribute.Length > 0)
            {
                strokeStartMarkerWidth = new Size(strokeStartMarkerWidthAttribute);
            }

            if (strokeEndMarkerWidthAttribute != null && strokeEndMarkerWidthAttribute.Length > 0)
            {
                strokeEndMarkerWidth = new Size(strokeEndMarkerWidthAttribute);
            }

            if (strokeStartMarkerCenterAttribute != null && strokeStartMarkerCenterAttribute.Length > 0)
            {
                strokeStartMarkerCenter = Util.ParseBoolean(strokeStartMarkerCenterAttribute);
                strokeStartMarkerCenterSpecified = true;
            }

            if (strokeEndMarkerCenterAttribute != null && strokeEndMarkerCenterAttribute.Length > 0)
            {
                strokeEndMarkerCenter = Util.ParseBoolean(strokeEndMarkerCenterAttribute);
                strokeEndMarkerCenterSpecified = true;
            }

            if (strokeLineJoinAttribute != null && strokeLineJoinAttribute.Length > 0)
            {
                strokeLineJoin = EnumUtil.ParseStrokeLineJoin(strokeLineJoinAttribute);
            }

            if (fillAttribute != null && fillAttribute.Length > 0)
            {
                fillStyleSet = true;
                fillStyle = EnumUtil.ParseFillStyle(fillAttribute);
            }

            // Replaces the -1 sentinel, so a parsed 0 is still written back as
            // draw:gradient-step-count="0".
            if (gradientStepCountAttribute != null && gradientStepCountAttribute.Length > 0)
            {
                gradientStepCount = Util.ParseInteger(gradientStepCountAttribute);
            }

            // These loext attributes are read here rather than with the other GetAttribute calls.
            // The position is harmless because the reader stays on the start element until the
            // loop below runs.
            decorative = reader.XmlReader.GetAttribute("decorative", "urn:org:documentfoundation:names:experimental:office:xmlns:loext:1.0");
            allowOverlap = reader.XmlReader.GetAttribute("allow-overlap", "urn:org:documentfoundation:names:experimental:office:xmlns:loext:1.0");
            fillUseSlideBackground = reader.XmlReader.GetAttribute("fill-use-slide-background", "urn:org:documentfoundation:names:experimental:office:xmlns:loext:1.0");
            relativeWidthRelative = reader.XmlReader.GetAttribute("rel-width-rel", "urn:org:documentfoundation:names:experimental:office:xmlns:loext:1.0");
            relativeHeightRelative = reader.XmlReader.GetAttribute("rel-height-rel", "urn:org:documentfoundation:names:experimental:office:xmlns:loext:1.0");
            shadowBlur = reader.XmlReader.GetAttribute("shadow-blur", "urn:org:documentfoundation:names:experimental:office:xmlns:loext:1.0");
            loextWritingMode = reader.XmlReader.GetAttribute("writing-mode", "urn:org:documentfoundation:names:experimental:office:xmlns:loext:1.0");


            // Value and flag are set together, as in the IsSolidFillHatch setter.
            if (isSolidFillHatAttribute != null && isSolidFillHatAttribute.Length > 0)
            {
                isSolidFillHatch = Util.ParseBoolean(isSolidFillHatAttribute);
                solidFillHatchSet = true;
            }

            // style:repeat and draw:fill-image-ref-point feed the fill-image enums. ToString
            // writes them back under the same attribute names.
            if (repeatAttribute != null && repeatAttribute.Length > 0)
            {
                fillImageRenderingStyle = EnumUtil.ParseFillImageRenderingStyle(repeatAttribute);
            }

            if (repeatPositionAttribute != null && repeatPositionAttribute.Length > 0)
            {
                fillImageReferencePosition = EnumUtil.ParseFillImageReferencePosition(repeatPositionAttribute);
            }

            if (fillRuleAttribute != null && fillRuleAttribute.Length > 0)
            {
                fillRule = EnumUtil.ParseFillRule(fillRuleAttribute);
            }

            if (animationTypeAttribute != null && animationTypeAttribute.Length > 0)
            {
                animationType = EnumUtil.ParseAnimationType(animationTypeAttribute);
            }

            if (animationDirectionAttribute != null && animationDirectionAttribute.Length > 0)
            {
                animationDirection = EnumUtil.ParseAnimationDirection(animationDirectionAttribute);
            }

            if (animationStartInsideAttribute != null && animationStartInsideAttribute.Length > 0)
            {
                startAnimationInside = Util.ParseBoolean(animationStartInsideAttribute);
            }

            if (animationStopInsideAttribute != null && animationStopInsideAttribute.Length > 0)
            {
                stopAnimationInside = Util.ParseBoolean(animationStopInsideAttribute);
            }

            if (animationRepeatAttribute != null && animationRepeatAttribute.Length > 0)
            {
                animationRepeat = Util.ParseInteger(animationRepeatAttribute);
            }

            // autoGrowWidth is nullable and needs no flag. autoGrowHeight just below uses a plain
            // bool and raises autoGrowHeightSpecified instead.
            if (autoGrowWidthAttribute != null && autoGrowWidthAttribute.Length > 0)
            {
                autoGrowWidth = Util.ParseBoolean(autoGrowWidthAttribute);
            }

            if (autoGrowHeightAttribute != null && autoGrowHeightAttribute.Length > 0)
            {
                autoGrowHeight = Util.ParseBoolean(autoGrowHeightAttribute);
                autoGrowHeightSpecified = true;
            }

            if (fitToSizeAttribute != null && fitToSizeAttribute.Length > 0)
            {
                fitToSize = Util.ParseBoolean(fitToSizeAttribute);
                fitToSizeSpecified = true;
            }

            if (isContourAttribute != null && isContourAttribute.Length > 0)
            {
                fitToContour = Util.ParseBoolean(isContourAttribute);
            }

            if (wrapContourAttribute != null && wrapContourAttribute.Length > 0)
            {
                wrapContourSet = true;
                wrapContour = Util.ParseBoolean(wrapContourAttribute);
            }

            if (textAreaHorizontalAlignmentAttribute != null && textAreaHorizontalAlignmentAttribute.Length > 0)
            {
                textAreaHorizontalAlignment = EnumUtil.ParseTextAreaHorizontalAlignment(textAreaHorizontalAlignmentAttribute);
            }

            if (textAreaVerticalAlignmentAttribute != null && textAreaVerticalAlignmentAttribute.Length > 0)
            {
                textAreaVerticalAlignment = EnumUtil.ParseTextAreaVerticalAlignment(textAreaVerticalAlignmentAttribute);
            }

            if (wordWrapTypeAttribute != null && wordWrapTypeAttribute.Length > 0)
            {
                wordWrapType = EnumUtil.ParseWordWrapType(wordWrapTypeAttribute);
            }

            if (colorModeAttribute != null && colorModeAttribute.Length > 0)
            {
                colorMode = EnumUtil.ParseColorMode(colorModeAttribute);
            }

            if (enableColorInversionAttribute != null && enableColorInversionAttribute.Length > 0)
            {
                enableColorInversion = Util.ParseBoolean(enableColorInversionAttribute);
                colorInversionSet = true;
            }

            // Percent adjustments go through Util.ParseIntegerPercent and replace the
            // Int32.MinValue or -1 sentinels. ToString adds the percent sign back when writing.
            if (adjustLuminanceAttribute != null && adjustLuminanceAttribute.Length > 0)
            {
                adjustLuminance = Util.ParseIntegerPercent(adjustLuminanceAttribute);
            }

            if (adjustContrastAttribute != null && adjustContrastAttribute.Length > 0)
            {
                adjustContrast = Util.ParseIntegerPercent(adjustContrastAttribute);
            }

            if (adjustGammaAttribute != null && adjustGammaAttribute.Length > 0)
            {
                adjustGamma = Util.ParseIntegerPercent(adjustGammaAttribute);
            }

            if (adjustRedAttribute != null && adjustRedAttribute.Length > 0)
            {
                adjustRed = Util.ParseIntegerPercent(adjustRedAttribute);
            }

            if (adjustGreenAttribute != null && adjustGreenAttribute.Length > 0)
            {
                adjustGreen = Util.ParseIntegerPercent(adjustGreenAttribute);
            }

            if (adjustBlueAttribute != null && adjustBlueAttribute.Length > 0)
            {
                adjustBlue = Util.ParseIntegerPercent(adjustBlueAttribute);
            }

            if (adjustImageOpacityAttribute != null && adjustImageOpacityAttribute.Length > 0)
            {
                adjustImageOpacity = Util.ParseIntegerPercent(adjustImageOpacityAttribute);
            }

            // draw:shadow becomes a ShadowVisibility enum. It is unrelated to the style:shadow
            // string stored in the shadow field.
            if (shadowVisibleAttribute != null && shadowVisibleAttribute.Length > 0)
            {
                shadowVisibility = EnumUtil.ParseShadowVisibility(shadowVisibleAttribute);
            }

            if (shadowOpacityAttribute != null && shadowOpacityAttribute.Length > 0)
            {
                shadowOpacity = Util.ParseIntegerPercent(shadowOpacityAttribute);
            }

            if (placingAttribute != null && placingAttribute.Length > 0)
            {
                placing = EnumUtil.ParsePlacing(placingAttribute);
            }

            // Stored without a flag, so a parsed false is indistinguishable from an absent
            // attribute and is not written back. The same holds for show-unit and
            // caption-fit-line-length below.
            if (isParallelAttribute != null && isParallelAttribute.Length > 0)
            {
                isParallel = Util.ParseBoolean(isParallelAttribute);
            }

            if (measureHorizontalAlignmentAttribute != null && measureHorizontalAlignmentAttribute.Length > 0)
            {
                measureHorizontalAlignment = EnumUtil.ParseMeasureHorizontalAlignment(measureHorizontalAlignmentAttribute);
            }

            if (measureVerticalAlignmentAttribute != null && measureVerticalAlignmentAttribute.Length > 0)
            {
                measureVerticalAlignment = EnumUtil.ParseMeasureVerticalAlignment(measureVerticalAlignmentAttribute);
            }

            if (measureUnitAttribute != null && measureUnitAttribute.Length > 0)
            {
                measureUnit = EnumUtil.ParseMeasureUnit(measureUnitAttribute);
            }

            if (showMeasureUnitAttribute != null && showMeasureUnitAttribute.Length > 0)
            {
                showMeasureUnit = Util.ParseBoolean(showMeasureUnitAttribute);
            }

            if (decimalPlacesAttribute != null && decimalPlacesAttribute.Length > 0)
            {
                decimalPlaces = Util.ParseInteger(decimalPlacesAttribute);
            }

            if (captionTypeAttribute != null && captionTypeAttribute.Length > 0)
            {
                captionType = EnumUtil.ParseCaptionType(captionTypeAttribute);
            }

            if (captionAngleTypeAttribute != null && captionAngleTypeAttribute.Length > 0)
            {
                captionAngleType = EnumUtil.ParseCaptionAngleType(captionAngleTypeAttribute);
            }

            if (captionAngleAttribute != null && captionAngleAttribute.Length > 0)
            {
                captionAngle = Util.ParseInteger(captionAngleAttribute);
            }

            if (captionEscapeDirectionAttribute != null && captionEscapeDirectionAttribute.Length > 0)
            {
                captionEscapeDirection = EnumUtil.ParseCaptionEscapeDirection(captionEscapeDirectionAttribute);
            }

            if (captionFitLineLengthAttribute != null && captionFitLineLengthAttribute.Length > 0)
            {
                captionFitLineLength = Util.ParseBoolean(captionFitLineLengthAttribute);
            }

            // Remaining keyword attributes follow the same rule: they are converted to enums only
            // when non-empty, and otherwise left at the field's default.
            if (runThroughAttribute != null && runThroughAttribute.Length > 0)
            {
                runThrough = EnumUtil.ParseRunThrough(runThroughAttribute);
            }

            if (protectAttribute != null && protectAttribute.Length > 0)
            {
                protect = EnumUtil.ParseProtectType(protectAttribute);
            }

            if (wrapInfluenceOnPositionAttribute != null && wrapInfluenceOnPositionAttribute.Length > 0)
            {
                wrapInfluenceOnPosition = EnumUtil.ParseWrapInfluence(wrapInfluenceOnPositionAttribute);
            }

            // The percentage replaces the -1 sentinel. ToString appends the percent sign again on
            // output.
            if (backgroundTransparencyAttribute != null && backgroundTransparencyAttribute.Length > 0)
            {
                backgroundTransparency = Util.ParseIntegerPercent(backgroundTransparencyAttribute);
            }

            if (writingModeAttribute != null && writingModeAttribute.Length > 0)
            {
                writingMode = EnumUtil.ParseWritingMode(writingModeAttribute);
            }

            // A plain integer replacing the -1 sentinel, written back without a percent sign.
            if (oldDrawAspectAttribute != null && oldDrawAspectAttribute.Length > 0)
            {
                oldDrawAspect = Util.ParseInteger(oldDrawAspectAttribute);
            }

            // Visible-area lengths become Size objects only when non-empty, like the other
            // lengths.
            if (visibleAreaLeftAttribute != null && visibleAreaLeftAttribute.Length > 0)
            {
                visibleAreaLeft = new Size(visibleAreaLeftAttribute);
            }

            if (visibleAreaTopAttribute != null && visibleAreaTopAttribute.Length > 0)
            {
                visibleAreaTop = new Size(visibleAreaTopAttribute);
            }

            if (visibleAreaWidthAttribute != null && visibleAreaWidthAttribute.Length > 0)
            {
                visibleAreaWidth = new Size(visibleAreaWidthAttribute);
            }
            
            if (visibleAreaHeightAttribute != null && visibleAreaHeightAttribute.Length > 0)
            {
                visibleAreaHeight = new Size(visibleAreaHeightAttribute);
            }

            // Walks the element's content one node at a time; Parse expects the reader on the
            // start element. The first pass sees that element itself: it is neither a
            // background-image nor at depth + 1. If it is empty, the end test below stops the loop
            // at once without reading further.
            while (true)
            {
                // IsStartElement first moves past non-content nodes such as whitespace and
                // comments. The background-image test checks name and namespace but not depth.
                // BackgroundImage receives the shared reader, and if several match, the last one
                // is kept.
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "background-image" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:style:1.0")
                {
                    backgroundImage = new BackgroundImage(reader);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.Depth == depth + 1)
                {
                    // Any other start element one level below is captured as XML text by
                    // Util.ReadCurrentElementXml. The depth test means only direct children are
                    // stored in verbatimChildren.
                    string xml = Util.ReadCurrentElementXml(reader);

                    // Null or empty results are dropped, so ToString never emits empty entries.
                    if (xml != null && xml.Length > 0)
                    {
                        verbatimChildren.Add(xml);
                    }
                }

                // Ends on this element's closing tag or, for a self-closing element, on its start
                // tag. The namespace test keeps a same-named element from another namespace from
                // ending the loop early.
                if (reader.XmlReader.LocalName == endElementName && reader.XmlReader.NamespaceURI == endElementNamespace && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                // Runs after the end test, so the reader is left on the element's end node, or on
                // the empty start node, when Parse returns.
                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Creates a new instance through the public constructor and copies state field by field.
        /// Strings, enums, numbers, nullables and flags are copied by assignment. Size, Border and
        /// BackgroundImage values go through their own Clone() when non-null.
        /// </summary>
        public GraphicProperties Clone()
        {
            GraphicProperties clone = new GraphicProperties();

            // The strings are added to the clone's own list, so later changes to either list do
            // not reach the other. Strings are immutable and can be shared.
            foreach(string verbatimChild in verbatimChildren)
            {
                clone.verbatimChildren.Add(verbatimChild);
            }

            // Copying present keeps a clone of parsed properties marked as read from input.
            clone.present = present;
            clone.additionalStrokeDashStyles = additionalStrokeDashStyles;
            clone.adjustBlue = adjustBlue;
            clone.adjustContrast = adjustContrast;
            clone.adjustGamma = adjustGamma;
            clone.adjustGreen = adjustGreen;
            clone.adjustImageOpacity = adjustImageOpacity;
            clone.adjustLuminance = adjustLuminance;
            clone.adjustRed = adjustRed;
            clone.anchorPageNumber = anchorPageNumber;
            clone.anchorType = anchorType;
            clone.animationDelay = animationDelay;
            clone.animationDirection = animationDirection;
            clone.animationRepeat = animationRepeat;
            clone.animationSteps = animationSteps;
            clone.animationType = animationType;
            clone.autoGrowHeight = autoGrowHeight;
            clone.autoGrowWidth = autoGrowWidth;
            clone.backgroundColor = backgroundColor;
            clone.backgroundTransparency = backgroundTransparency;

            // Each null check keeps the clone's field null when the source is null, instead of
            // calling Clone on a null reference.
            if (border != null)
            {
                clone.border = border.Clone();
            }

            // borderLineWidth and its four side variants are assigned directly, so source and
            // clone refer to the same BorderLineWidth object.
            clone.borderLineWidth = borderLineWidth;

            if (bottomBorder != null)
            {
                clone.bottomBorder = bottomBorder.Clone();
            }

            clone.bottomBorderLineWidth = bottomBorderLineWidth;

            if (bottomMargin != null)
            {
                clone.bottomMargin = bottomMargin.Clone();
            }

            if (bottomPadding != null)
            {
                clone.bottomPadding = bottomPadding.Clone();
            }

            clone.captionAngle = captionAngle;
            clone.captionAngleType = captionAngleType;
            clone.captionEscape = captionEscape;
            clone.captionEscapeDirection = captionEscapeDirection;
            clone.captionFitLineLength = captionFitLineLength;
            clone.captionGap = captionGap;
            clone.captionLineLength = captionLineLength;
            clone.captionType = captionType;
            clone.clipping = clipping;
            clone.colorMode = colorMode;

            if (cornerRadius != null)
            {
                clone.cornerRadius = cornerRadius.Clone();
            }

            clone.decimalPlaces = decimalPlaces;
            clone.enableColorInversion = enableColorInversion;
            // Each Set or Specified flag is copied with its value. Copying the value alone would
            // make the clone leave that attribute out of its output.
            clone.colorInversionSet = colorInversionSet;
            clone.endGuide = endGuide;
            clone.endLineSpacingHorizontal = endLineSpacingHorizontal;
            clone.endLineSpacingVertical = endLineSpacingVertical;
            clone.fillColor = fillColor;
            clone.decorative = decorative;
            clone.allowOverlap = allowOverlap;
            clone.fillUseSlideBackground = fillUseSlideBackground;
            clone.relativeWidthRelative = relativeWidthRelative;
            clone.relativeHeightRelative = relativeHeightRelative;
            clone.shadowBlur = shadowBlur;
            clone.loextWritingMode = loextWritingMode;
            clone.fillGradientOpacity = fillGradientOpacity;
            clone.fillGradientStyle = fillGradientStyle;
            clone.fillHatchStyle = fillHatchStyle;
            clone.fillImage = fillImage;
            clone.fillImageHeight = fillImageHeight;
            clone.fillImageReferencePosition = fillImageReferencePosition;
            clone.fillImageReferencePositionX = fillImageReferencePositionX;
            clone.fillImageReferencePositionY = fillImageReferencePositionY;
            clone.fillImageRenderingStyle = fillImageRenderingStyle;
            clone.fillImageTileTranslation = fillImageTileTranslation;
            clone.fillImageWidth = fillImageWidth;
            clone.fillOpacity = fillOpacity;
            clone.fillRule = fillRule;
            clone.fillStyle = fillStyle;
            clone.fillStyleSet = fillStyleSet;
            clone.fitToContour = fitToContour;
            clone.wrapContour = wrapContour;
            clone.wrapContourSet = wrapContourSet;
            clone.fitToSize = fitToSize;
            clone.flowWithText = flowWithText;
            clone.flowWithTextSpecified = flowWithTextSpecified;
            clone.gradientStepCount = gradientStepCount;
            clone.guideDistance = guideDistance;
            clone.guideOverhang = guideOverhang;

            if (height != null)
            {
                clone.height = height.Clone();
            }

            clone.horizontalPosition = horizontalPosition;
            clone.horizontalRelation = horizontalRelation;
            clone.isParallel = isParallel;
            clone.isSolidFillHatch = isSolidFillHatch;
            clone.solidFillHatchSet = solidFillHatchSet;

            if (leftBorder != null)
            {
                clone.leftBorder = leftBorder.Clone();
            }

            clone.leftBorderLineWidth = leftBorderLineWidth;

            if (leftMargin != null)
            {
                clone.leftMargin = leftMargin.Clone();
            }

            if (leftPadding != null)
            {
                clone.leftPadding = leftPadding.Clone();
            }

            clone.lineDistance = lineDistance;

            if (margin != null)
            {
                clone.margin = margin.Clone();
            }

            if (maxHeight != null)
            {
                clone.maxHeight = maxHeight.Clone();
            }

            if (maxWidth != null)
            {
                clone.maxWidth = maxWidth.Clone();
            }

            clone.measureHorizontalAlignment = measureHorizontalAlignment;
            clone.measureUnit = measureUnit;
            clone.measureVerticalAlignment = measureVerticalAlignment;

            if (minHeight != null)
            {
                clone.minHeight = minHeight.Clone();
            }

            if (minWidth != null)
            {
                clone.minWidth = minWidth.Clone();
            }

            clone.mirror = mirror;
            clone.oldDrawAspect = oldDrawAspect;

            if (padding != null)
            {
                clone.padding = padding.Clone();
            }

            clone.placing = placing;
            clone.printContent = printContent;
            clone.protect = protect;
            clone.relativeHeight = relativeHeight;
            clone.relativeWidth = relativeWidth;

            if (rightBorder != null)
            {
                clone.rightBorder = rightBorder.Clone();
            }

            clone.rightBorderLineWidth = rightBorderLineWidth;

            if (rightMargin != null)
            {
                clone.rightMargin = rightMargin.Clone();
            }

            if (rightPadding != null)
            {
                clone.rightPadding = rightPadding.Clone();
            }

            clone.runThrough = runThrough;
            clone.secondaryFillColor = secondaryFillColor;
            clone.shadow = shadow;
            clone.shadowColor = shadowColor;
            clone.shadowOffsetX = shadowOffsetX;
            clone.shadowOffsetY = shadowOffsetY;
            clone.shadowOpacity = shadowOpacity;
            clone.shadowVisibility = shadowVisibility;
            clone.showMeasureUnit = showMeasureUnit;
            clone.startAnimationInside = startAnimationInside;
            clone.startGuide = startGuide;
            clone.startLineSpacingHorizontal = startLineSpacingHorizontal;
            clone.startLineSpacingVertical = startLineSpacingVertical;
            clone.stopAnimationInside = stopAnimationInside;
            clone.strokeColor = strokeColor;
            clone.strokeDash = strokeDash;
            clone.strokeEndMarker = strokeEndMarker;
            clone.strokeEndMarkerCenter = strokeEndMarkerCenter;

            if (strokeEndMarkerWidth != null)
            {
                clone.strokeEndMarkerWidth = strokeEndMarkerWidth.Clone();
            }

            clone.strokeLineJoin = strokeLineJoin;
            clone.strokeOpacity = strokeOpacity;
            clone.strokeStartMarker = strokeStartMarker;
            clone.strokeStartMarkerCenter = strokeStartMarkerCenter;
            clone.strokeStartMarkerCenterSpecified = strokeStartMarkerCenterSpecified;
            clone.strokeEndMarkerCenterSpecified = strokeEndMarkerCenterSpecified;
            clone.autoGrowHeightSpecified = autoGrowHeightSpecified;
            clone.fitToSizeSpecified = fitToSizeSpecified;

            if (strokeStartMarkerWidth != null)
            {
                clone.strokeStartMarkerWidth = strokeStartMarkerWidth.Clone();
            }

            clone.strokeStyle = strokeStyle;
            clone.strokeStyleSet = strokeStyleSet;
            clone.strokeLineCap = strokeLineCap;

            if (strokeWidth != null)
            {
                 clone.strokeWidth = strokeWidth.Clone();
            }

            clone.symbolColor = symbolColor;
            clone.textAreaHorizontalAlignment = textAreaHorizontalAlignment;
            clone.textAreaVerticalAlignment = textAreaVerticalAlignment;

            if (topBorder != null)
            {
                clone.topBorder = topBorder.Clone();
            }

            clone.topBorderLineWidth = topBorderLineWidth;

            if (topMargin != null)
            {
                clone.topMargin = topMargin.Clone();
            }

            if (topPadding != null)
            {
                clone.topPadding = topPadding.Clone();
            }

            clone.verticalPosition = verticalPosition;
            clone.verticalRelation = verticalRelation;

            if (visibleAreaHeight != null)
            {
                clone.visibleAreaHeight = visibleAreaHeight.Clone();
            }

            if (visibleAreaLeft != null)
            {
                clone.visibleAreaLeft = visibleAreaLeft.Clone();
            }

            if (visibleAreaTop != null)
            {
                clone.visibleAreaTop = visibleAreaTop.Clone();
            }

            if (visibleAreaWidth != null)
            {
                clone.visibleAreaWidth = visibleAreaWidth.Clone();
            }

            if (width != null)
            {
                clone.width = width.Clone();
            }

            clone.wordWrapType = wordWrapType;
            clone.wrap = wrap;
            clone.wrapInfluenceOnPosition = wrapInfluenceOnPosition;
            clone.wrappedParagraphCount = wrappedParagraphCount;
            clone.writingMode = writingMode;
            clone.x = x;
            clone.y = y;
           
            // The background image is cloned through BackgroundImage.Clone() when present, so the
            // clone gets its own object.
            if (backgroundImage != null)
            {
                clone.backgroundImage = backgroundImage.Clone();
            }

            return clone;
        }

        /// <summary>
        /// Appends each set attribute in a fixed order, then the background image, the kept child
        /// XML and the closing tag. The prefixes svg, fo, style, draw, text and loext are written
        /// without xmlns declarations, so the text is well formed only inside a document that binds
        /// them. The element always gets a separate end tag.
        /// </summary>
        public override string ToString()
        {
            // Starts empty. Each attribute is appended with a leading space so the whole string
            // can follow the element name directly.
            string graphicPropertiesAttributes = "";

            // Free-text values pass through Util.EncodeEscapeCharacters before going between
            // double quotes. Size, Border, BorderLineWidth and enum texts are appended without it.
            if (x != null)
            {
                graphicPropertiesAttributes = graphicPropertiesAttributes + " svg:x=\"" + Util.EncodeEscapeCharacters(x) + "\"";
            }

            if (y != null)
            {
                graphicPropertiesAttributes = graphicPropertiesAttributes + " svg:y=\"" + Util.EncodeEscapeCharacters(y) + "\"";
            }

            // Size values are written through their own ToString. A null field leaves the
            // attribute out.
            if (width != null)
            {
                graphicPropertiesAttributes = graphicPropertiesAttributes + " svg:width=\"" + width.ToString() + "\"";
            }

            if (height != null)
            {
                graphicPropertiesAttributes = graphicPropertiesAttributes + " svg:height=\"" + height.ToString() + "\"";
            }

            if (relativeWidth != null)
            {
                graphicPropertiesAttributes = graphicPropertiesAttributes + " style:rel-width=\"" + Util.EncodeEscapeCharacters(relativeWidth) + "\"";
            }

            if (relativeHeight != null)
            {
                graphicPropertiesAttributes = graphicPropertiesAttributes + " style:rel-height=\"" + Util.EncodeEscapeCharacters(relativeHeight) + "\"";
            }

            if (minHeight != null)
            {
                graphicPropertiesAttributes = graphicPropertiesAttributes + " fo:min-height=\"" + minHeight.ToString() + "\"";
            }

            if (minWidth != null)
            {
                graphicPropertiesAttributes = graphicPropertiesAttributes + " fo:min-width=\"" + minWidth.ToString() + "\"";
            }

            if (maxHeight != null)
            {
                graphicPropertiesAttributes = graphicPropertiesAttributes + " fo:max-height=\"" + maxHeight.ToString() + "\"";
            }

            if (maxWidth != null)
            {
                graphicPropertiesAttributes = graphicPropertiesAttributes + " fo:max-width=\"" + maxWidth.ToString() + "\"";
            }

            if (margin != null)
            {
                graphicPropertiesAttributes = graphicPropertiesAttributes + " fo:margin=\"" + margin.ToString() + "\"";
            }

            if (leftMargin != null)
            {
                graphicPropertiesAttributes = graphicPropertiesAttributes + " fo:margin-left=\"" + leftMargin.ToString() + "\"";
            }

            if (rightMargin != null)
            {
                graphicPropertiesAttributes = graphicPropertiesAttributes + " fo:margin-right=\"" + rightMargin.ToString() + "\"";
            }

            if (topMargin != null)
            {
                graphicPropertiesAttributes = graphicPropertiesAttributes + " fo:margin-top=\"" + topMargin.ToString() + "\"";
            }

            if (bottomMargin != null)
            {
                graphicPropertiesAttributes = graphicPropertiesAttributes + " fo:margin-bottom=\"" + bottomMargin.ToString() + "\"";
            }          

            if (backgroundColor != null)
            {
                graphicPropertiesAttributes = graphicPropertiesAttributes + " fo:background-color=\"" + Util.EncodeEscapeCharacters(backgroundColor) + "\"";
            }

            // The shorthand wins: while border is set, no side attribute is written. For example,
            // with only leftBorder set, the else branch writes fo:border-left followed by
            // fo:border-right="none" fo:border-top="none" fo:border-bottom="none".
            if (border != null)
            {
                graphicPropertiesAttributes = graphicPropertiesAttributes + " fo:border=\"" + border.ToString() + "\"";
            }
            else
            {
                // One set side is enough to force all four side attributes. The sides left null
                // are given explicit none values rather than being omitted.
                if (leftBorder != null || rightBorder != null || topBorder != null || bottomBorder != null)
                {
                    if (leftBorder != null)
                    {
                        graphicPropertiesAttributes = graphicPropertiesAttributes + " fo:border-left=\"" + leftBorder.ToString() + "\"";
                    }
                    else
                    {
                        graphicPropertiesAttributes += " fo:border-left=\"none\"";
                    }

                    if (rightBorder != null)
                    {
                        graphicPropertiesAttributes = graphicPropertiesAttributes + " fo:border-right=\"" + rightBorder.ToString() + "\"";
                    }
                    else
                    {
                        graphicPropertiesAttributes += " fo:border-right=\"none\"";
                    }

                    if (topBorder != null)
                    {
                        graphicPropertiesAttributes = graphicPropertiesAttributes + " fo:border-top=\"" + topBorder.ToString() + "\"";
                    }
                    else
                    {
                        graphicPropertiesAttributes += " fo:border-top=\"none\"";
                    }

                    if (bottomBorder != null)
                    {
                        graphicPropertiesAttributes = graphicPropertiesAttributes + " fo:border-bottom=\"" + bottomBorder.ToString() + "\"";
                    }
                    else
                    {
                        graphicPropertiesAttributes += " fo:border-bottom=\"none\"";
                    }
                }
            }

            // Border line widths are written on their own, whichever border branch ran above.
            if (borderLineWidth != null)
            {
                graphicPropertiesAttributes = graphicPropertiesAttributes + " style:border-line-width=\"" + borderLineWidth.ToString() + "\"";
            }

            if (leftBorderLineWidth != null)
            {
                graphicPropertiesAttributes = graphicPropertiesAttributes + " style:border-line-width-left=\"" + leftBorderLineWidth.ToString() + "\"";
            }

            if (rightBorderLineWidth != null)
            {
                graphicPropertiesAttributes = graphicPropertiesAttributes + " style:border-line-width-right=\"" + rightBorderLineWidth.ToString() + "\"";
            }

            if (topBorderLineWidth != null)
            {
                graphicPropertiesAttributes = graphicPropertiesAttributes + " style:border-line-width-top=\"" + topBorderLineWidth.ToString() + "\"";
            }

            if (bottomBorderLineWidth != null)
            {
                graphicPropertiesAttributes = graphicPropertiesAttributes + " style:border-line-width-bottom=\"" + bottomBorderLineWidth.ToString() + "\"";
            }

            if (padding != null)
            {
                graphicPropertiesAttributes = graphicPropertiesAttributes + " fo:padding=\"" + padding.ToString() + "\"";
            }

            if (leftPadding != null)
            {
                graphicPropertiesAttributes = graphicPropertiesAttributes + " fo:padding-left=\"" + leftPadding.ToString() + "\"";
            }

            if (rightPadding != null)
            {
                graphicPropertiesAttributes = graphicPropertiesAttributes + " fo:padding-right=\"" + rightPadding.ToString() + "\"";
            }

            if (topPadding != null)
            {
                graphicPropertiesAttributes = graphicPropertiesAttributes + " fo:padding-top=\"" + topPadding.ToString() + "\"";
            }

            if (bottomPadding != null)
            {
                graphicPropertiesAttributes = graphicPropertiesAttributes + " fo:padding-bottom=\"" + bottomPadding.ToString() + "\"";
            }

            if (shadow != null)
            {
                graphicPropertiesAttributes = graphicPropertiesAttributes + " style:shadow=\"" + Util.EncodeEscapeCharacters(shadow) + "\"";
            }

            // A nullable bool is written as true or false once it is non-null. Null leaves the
            // attribute out.
            if (printContent != null)
            {
                graphicPropertiesAttributes = graphicPropertiesAttributes + " style:print-content=\"" + (printContent.Value ? "true" : "false") + "\"";
            }

            // Enum attributes are skipped while NotSet. Otherwise the EnumUtil overload that takes
            // the enum supplies the attribute text.
            if (horizontalPosition != HorizontalPosition.NotSet)
            {
                graphicPropertiesAttributes = graphicPropertiesAttributes + " style:horizontal-pos=\"" + EnumUtil.ParseHorizontalPosition(horizontalPosition) + "\"";
            }

            if (verticalPosition != VerticalPosition.NotSet)
            {
                graphicPropertiesAttributes = graphicPropertiesAttributes + " style:vertical-pos=\"" + EnumUtil.ParseVerticalPosition(verticalPosition) + "\"";
            }

            if (horizontalRelation != HorizontalRelation.NotSet)
            {
                graphicPropertiesAttributes = graphicPropertiesAttributes + " style:horizontal-rel=\"" + EnumUtil.ParseHorizontalRelation(horizontalRelation) + "\"";
            }

            if (verticalRelation != VerticalRelation.NotSet)
            {
                graphicPropertiesAttributes = graphicPropertiesAttributes + " style:vertical-rel=\"" + EnumUtil.ParseVerticalRelation(verticalRelation) + "\"";
            }

            if (anchorType != AnchorType.NotSet)
            {
                graphicPropertiesAttributes = graphicPropertiesAttributes + " text:anchor-type=\"" + EnumUtil.ParseAnchorType(anchorType) + "\"";
            }

            // Only page numbers above 0 are written: 3 gives text:anchor-page-number="3", while
            // the initial 0 gives nothing.
            if (anchorPageNumber > 0)
            {
                graphicPropertiesAttributes = graphicPropertiesAttributes + " text:anchor-page-number=\"" + anchorPageNumber.ToString() + "\"";
            }

            // The flag, not the value, decides whether the attribute appears, so false is written
            // as "false" once specified.
            if (flowWithTextSpecified)
            {
                graphicPropertiesAttributes = graphicPropertiesAttributes + " style:flow-with-text=\"" + (flowWithText ? "true" : "false") + "\"";
            }

            // The zero value of WrapType is treated as unset here.
            if (wrap != 0)
            {
                graphicPropertiesAttributes = graphicPropertiesAttributes + " style:wrap=\"" + EnumUtil.ParseWrapType(wrap) + "\"";
            }

            // The decision depends on the enum value, so NotSet is not written even if
            // strokeStyleSet is true.
            if (strokeStyle != StrokeStyle.NotSet)
            {
                graphicPropertiesAttributes = graphicPropertiesAttributes + " draw:stroke=\"" + EnumUtil.ParseStrokeStyle(strokeStyle) + "\"";
            }

            if (strokeDash != null)
            {
                graphicPropertiesAttributes = graphicPropertiesAttributes + " draw:stroke-dash=\"" + Util.EncodeEscapeCharacters(strokeDash) + "\"";
            }

            if (additionalStrokeDashStyles != null)
            {
                graphicPropertiesAttributes = graphicPropertiesAttributes + " draw:stroke-dash-names=\"" + Util.EncodeEscapeCharacters(additionalStrokeDashStyles) + "\"";
            }

            if (strokeWidth != null)
            {
                graphicPropertiesAttributes = graphicPropertiesAttributes + " svg:stroke-width=\"" + strokeWidth.ToString() + "\"";
            }

            if (strokeColor != null)
            {
                graphicPropertiesAttributes = graphicPropertiesAttributes + " svg:stroke-color=\"" + Util.EncodeEscapeCharacters(strokeColor) + "\"";
            }

            if (strokeStartMarker != null)
            {
                graphicPropertiesAttributes = graphicPropertiesAttributes + " draw:marker-start=\"" + Util.EncodeEscapeCharacters(strokeStartMarker) + "\"";
            }

            if (strokeEndMarker != null)
            {
                graphicPropertiesAttributes = graphicPropertiesAttributes + " draw:marker-end=\"" + Util.EncodeEscapeCharacters(strokeEndMarker) + "\"";
            }

            if (strokeStartMarkerWidth != null)
            {
                graphicPropertiesAttributes = graphicPropertiesAttributes + " draw:marker-start-width=\"" + strokeStartMarkerWidth.ToString() + "\"";
            }

            if (strokeEndMarkerWidth != null)
            {
                graphicPropertiesAttributes = graphicPropertiesAttributes + " draw:marker-end-width=\"" + strokeEndMarkerWidth.ToString() + "\"";
            }

            if (strokeStartMarkerCenterSpecified)
            {
                graphicPropertiesAttributes = graphicPropertiesAttributes + " draw:marker-start-center=\"" + (strokeStartMarkerCenter ? "true" : "false") + "\"";
            }

            if (strokeEndMarkerCenterSpecified)
            {
                graphicPropertiesAttributes = graphicPropertiesAttributes + " draw:marker-end-center=\"" + (strokeEndMarkerCenter ? "true" : "false") + "\"";
            }

            if (strokeOpacity != null)
            {
                graphicPropertiesAttributes = graphicPropertiesAttributes + " svg:stroke-opacity=\"" + Util.EncodeEscapeCharacters(strokeOpacity) + "\"";
            }

            if (strokeLineJoin != StrokeLineJoin.NotSet)
            {
                graphicPropertiesAttributes = graphicPropertiesAttributes + " draw:stroke-linejoin=\"" + EnumUtil.ParseStrokeLineJoin(strokeLineJoin) + "\"";
            }

            if (strokeLineCap != null)
            {
                graphicPropertiesAttributes = graphicPropertiesAttributes + " svg:stroke-linecap=\"" + Util.EncodeEscapeCharacters(strokeLineCap) + "\"";
            }

            // As for draw:stroke, only the enum value is consulted. fillStyleSet plays no part in
            // whether draw:fill is written.
            if (fillStyle != FillStyle.NotSet)
            {
                graphicPropertiesAttributes = graphicPropertiesAttributes + " draw:fill=\"" + EnumUtil.ParseFillStyle(fillStyle) + "\"";
            }

            if (fillColor != null)
            {
                graphicPropertiesAttributes = graphicPropertiesAttributes + " draw:fill-color=\"" + Util.EncodeEscapeCharacters(fillColor) + "\"";
            }

            // loext values are written as the raw strings read or set, escaped, after
            // draw:fill-color.
            if (decorative != null)
            {
                graphicPropertiesAttributes = graphicPropertiesAttributes + " loext:decorative=\"" + Util.EncodeEscapeCharacters(decorative) + "\"";
            }

            if (allowOverlap != null)
            {
                graphicPropertiesAttributes = graphicPropertiesAttributes + " loext:allow-overlap=\"" + Util.EncodeEscapeCharacters(allowOverlap) + "\"";
            }

            if (fillUseSlideBackground != null)
            {
                graphicPropertiesAttributes = graphicPropertiesAttributes + " loext:fill-use-slide-background=\"" + Util.EncodeEscapeCharacters(fillUseSlideBackground) + "\"";
            }

            if (relativeWidthRelative != null)
            {
                graphicPropertiesAttributes = graphicPropertiesAttributes + " loext:rel-width-rel=\"" + Util.EncodeEscapeCharacters(relativeWidthRelative) + "\"";
            }

            if (relativeHeightRelative != null)
            {
                graphicPropertiesAttributes = graphicPropertiesAttributes + " loext:rel-height-rel=\"" + Util.EncodeEscapeCharacters(relativeHeightRelative) + "\"";
            }

            if (shadowBlur != null)
            {
                graphicPropertiesAttributes = graphicPropertiesAttributes + " loext:shadow-blur=\"" + Util.EncodeEscapeCharacters(shadowBlur) + "\"";
            }

            if (loextWritingMode != null)
            {
                graphicPropertiesAttributes = graphicPropertiesAttributes + " loext:writing-mode=\"" + Util.EncodeEscapeCharacters(loextWritingMode) + "\"";
            }

            if (secondaryFillColor != null)
            {
                graphicPropertiesAttributes = graphicPropertiesAttributes + " draw:secondary-fill-color=\"" + Util.EncodeEscapeCharacters(secondaryFillColor) + "\"";
            }

            if (fillGradientStyle != null)
            {
                graphicPropertiesAttributes = graphicPropertiesAttributes + " draw:fill-gradient-name=\"" + Util.EncodeEscapeCharacters(fillGradientStyle) + "\"";
            }

            // "> -1" means 0 and above: 0 writes draw:gradient-step-count="0", and the initial -1
            // writes nothing.
            if (gradientStepCount > -1)
            {
                graphicPropertiesAttributes = graphicPropertiesAttributes + " draw:gradient-step-count=\"" + gradientStepCount.ToString() + "\"";
            }

            if (fillHatchStyle != null)
            {
                graphicPropertiesAttributes = graphicPropertiesAttributes + " draw:fill-hatch-name=\"" + Util.EncodeEscapeCharacters(fillHatchStyle) + "\"";
            }

            // Written whenever the flag is set, so false appears as draw:fill-hatch-solid="false".
            if (solidFillHatchSet)
            {
                graphicPropertiesAttributes = graphicPropertiesAttributes + " draw:fill-hatch-solid=\"" + (isSolidFillHatch ? "true" : "false") + "\"";
            }

            if (fillImage != null)
            {
                graphicPropertiesAttributes = graphicPropertiesAttributes + " draw:fill-image-name=\"" + Util.EncodeEscapeCharacters(fillImage) + "\"";
            }

            if (fillImageRenderingStyle != FillImageRenderingStyle.NotSet)
            {
                graphicPropertiesAttributes = graphicPropertiesAttributes + " style:repeat=\"" + EnumUtil.ParseFillImageRenderingStyle(fillImageRenderingStyle) + "\"";
            }

            if (fillImageWidth != null)
            {
                graphicPropertiesAttributes = graphicPropertiesAttributes + " draw:fill-image-width=\"" + Util.EncodeEscapeCharacters(fillImageWidth) + "\"";
            }

            if (fillImageHeight != null)
            {
                graphicPropertiesAttributes = graphicPropertiesAttributes + " draw:fill-image-height=\"" + Util.EncodeEscapeCharacters(fillImageHeight) + "\"";
            }

            if (fillImageReferencePositionX != null)
            {
                graphicPropertiesAttributes = graphicPropertiesAttributes + " draw:fill-image-ref-point-x=\"" + Util.EncodeEscapeCharacters(fillImageReferencePositionX) + "\"";
            }

            if (fillImageReferencePositionY != null)
            {
                graphicPropertiesAttributes = graphicPropertiesAttributes + " draw:fill-image-ref-point-y=\"" + Util.EncodeEscapeCharacters(fillImageReferencePositionY) + "\"";
            }

            if (fillImageReferencePosition != FillImageReferencePosition.NotSet)
            {
                graphicPropertiesAttributes = graphicPropertiesAttributes + " draw:fill-image-ref-point=\"" + EnumUtil.ParseFillImageReferencePosition(fillImageReferencePosition) + "\"";
            }

            if (fillImageTileTranslation != null)
            {
                graphicPropertiesAttributes = graphicPropertiesAttributes + " draw:tile-repeat-offset=\"" + Util.EncodeEscapeCharacters(fillImageTileTranslation) + "\"";
            }

            if (fillOpacity != null)
            {
                graphicPropertiesAttributes = graphicPropertiesAttributes + " draw:opacity=\"" + Util.EncodeEscapeCharacters(fillOpacity) + "\"";
            }

            if (fillGradientOpacity != null)
            {
                graphicPropertiesAttributes = graphicPropertiesAttributes + " draw:opacity-name=\"" + Util.EncodeEscapeCharacters(fillGradientOpacity) + "\"";
            }

            if (fillRule != FillRule.NotSet)
            {
                graphicPropertiesAttributes = graphicPropertiesAttributes + " svg:fill-rule=\"" + EnumUtil.ParseFillRule(fillRule) + "\"";
            }

            if (symbolColor != null)
            {
                graphicPropertiesAttributes = graphicPropertiesAttributes + " draw:symbol-color=\"" + Util.EncodeEscapeCharacters(symbolColor) + "\"";
            }

            if (animationType != Independentsoft.Office.Odf.Styles.AnimationType.NotSet)
            {
                graphicPropertiesAttributes = graphicPropertiesAttributes + " text:animation=\"" + EnumUtil.ParseAnimationType(animationType) + "\"";
            }

            if (animationDirection != AnimationDirection.NotSet)
            {
                graphicPropertiesAttributes = graphicPropertiesAttributes + " text:animation-direction=\"" + EnumUtil.ParseAnimationDirection(animationDirection) + "\"";
            }

            // Both animation-inside flags are nullable. Once set, either true or false is written.
            if (startAnimationInside != null)
            {
                graphicPropertiesAttributes = graphicPropertiesAttributes + " text:animation-start-inside=\"" + (startAnimationInside.Value ? "true" : "false") + "\"";
            }

            if (stopAnimationInside != null)
            {
                graphicPropertiesAttributes = graphicPropertiesAttributes + " text:animation-stop-inside=\"" + (stopAnimationInside.Value ? "true" : "false") + "\"";
            }

            // 0 and above are written, so a repeat count of 0 survives a round trip.
            if (animationRepeat > -1)
            {
                graphicPropertiesAttributes = graphicPropertiesAttributes + " text:animation-repeat=\"" + animationRepeat.ToString() + "\"";
            }

            if (animationDelay != null)
            {
                graphicPropertiesAttributes = graphicPropertiesAttributes + " text:animation-delay=\"" + Util.EncodeEscapeCharacters(animationDelay) + "\"";
            }

            if (animationSteps != null)
            {
                graphicPropertiesAttributes = graphicPropertiesAttributes + " text:animation-steps=\"" + Util.EncodeEscapeCharacters(animationSteps) + "\"";
            }

            if (autoGrowWidth != null)
            {
                graphicPropertiesAttributes = graphicPropertiesAttributes + " draw:auto-grow-width=\"" + (autoGrowWidth.Value ? "true" : "false") + "\"";
            }

            if (autoGrowHeightSpecified)
            {
                graphicPropertiesAttributes = graphicPropertiesAttributes + " draw:auto-grow-height=\"" + (autoGrowHeight ? "true" : "false") + "\"";
            }

            if (fitToSizeSpecified)
            {
                graphicPropertiesAttributes = graphicPropertiesAttributes + " draw:fit-to-size=\"" + (fitToSize ? "true" : "false") + "\"";
            }

            if (fitToContour != null)
            {
                graphicPropertiesAttributes = graphicPropertiesAttributes + " draw:fit-to-contour=\"" + (fitToContour.Value ? "true" : "false") + "\"";
            }

            if (wrapContourSet)
            {
                graphicPropertiesAttributes = graphicPropertiesAttributes + " style:wrap-contour=\"" + (wrapContour ? "true" : "false") + "\"";
            }

            if (textAreaHorizontalAlignment != TextAreaHorizontalAlignment.NotSet)
            {
                graphicPropertiesAttributes = graphicPropertiesAttributes + " draw:textarea-horizontal-align=\"" + EnumUtil.ParseTextAreaHorizontalAlignment(textAreaHorizontalAlignment) + "\"";
            }

            if (textAreaVerticalAlignment != TextAreaVerticalAlignment.NotSet)
            {
                graphicPropertiesAttributes = graphicPropertiesAttributes + " draw:textarea-vertical-align=\"" + EnumUtil.ParseTextAreaVerticalAlignment(textAreaVerticalAlignment) + "\"";
            }

            if (wordWrapType != WordWrapType.NotSet)
            {
                graphicPropertiesAttributes = graphicPropertiesAttributes + " fo:wrap-option=\"" + EnumUtil.ParseWordWrapType(wordWrapType) + "\"";
            }

            if (colorMode != ColorMode.NotSet)
            {
                graphicPropertiesAttributes = graphicPropertiesAttributes + " draw:color-mode=\"" + EnumUtil.ParseColorMode(colorMode) + "\"";
            }

            if (colorInversionSet)
            {
                graphicPropertiesAttributes = graphicPropertiesAttributes + " draw:color-inversion=\"" + (enableColorInversion ? "true" : "false") + "\"";
            }

            // Compared with Int32.MinValue, so any other value, negative included, is written. The
            // percent sign is appended here: 15 gives draw:luminance="15%".
            if (adjustLuminance > Int32.MinValue)
            {
                graphicPropertiesAttributes = graphicPropertiesAttributes + " draw:luminance=\"" + adjustLuminance.ToString() + "%\"";
            }

            if (adjustContrast > Int32.MinValue)
            {
                graphicPropertiesAttributes = graphicPropertiesAttributes + " draw:contrast=\"" + adjustContrast.ToString() + "%\"";
            }

            if (adjustGamma > Int32.MinValue)
            {
                graphicPropertiesAttributes = graphicPropertiesAttributes + " draw:gamma=\"" + adjustGamma.ToString() + "%\"";
            }

            if (adjustRed > Int32.MinValue)
            {
                graphicPropertiesAttributes = graphicPropertiesAttributes + " draw:red=\"" + adjustRed.ToString() + "%\"";
            }

            if (adjustGreen > Int32.MinValue)
            {
                graphicPropertiesAttributes = graphicPropertiesAttributes + " draw:green=\"" + adjustGreen.ToString() + "%\"";
            }

            if (adjustBlue > Int32.MinValue)
            {
                graphicPropertiesAttributes = graphicPropertiesAttributes + " draw:blue=\"" + adjustBlue.ToString() + "%\"";
            }

            // 0 and above are written with a percent sign, so the initial -1 is never written.
            if (adjustImageOpacity > -1)
            {
                graphicPropertiesAttributes = graphicPropertiesAttributes + " draw:image-opacity=\"" + adjustImageOpacity.ToString() + "%\"";
            }

            if (shadowVisibility != ShadowVisibility.NotSet)
            {
                graphicPropertiesAttributes = graphicPropertiesAttributes + " draw:shadow=\"" + EnumUtil.ParseShadowVisibility(shadowVisibility) + "\"";
            }

            if (shadowOffsetX != null)
            {
                graphicPropertiesAttributes = graphicPropertiesAttributes + " draw:shadow-offset-x=\"" + Util.EncodeEscapeCharacters(shadowOffsetX) + "\"";
            }

            if (shadowOffsetY != null)
            {
                graphicPropertiesAttributes = graphicPropertiesAttributes + " draw:shadow-offset-y=\"" + Util.EncodeEscapeCharacters(shadowOffsetY) + "\"";
            }

            if (shadowColor != null)
            {
                graphicPropertiesAttributes = graphicPropertiesAttributes + " draw:shadow-color=\"" + Util.EncodeEscapeCharacters(shadowColor) + "\"";
            }

            // Same rule as image opacity: -1 is omitted, and 0 and above get a percent sign.
            if (shadowOpacity > -1)
            {
                graphicPropertiesAttributes = graphicPropertiesAttributes + " draw:shadow-opacity=\"" + shadowOpacity.ToString() + "%\"";
            }

            if (startLineSpacingHorizontal != null)
            {
                graphicPropertiesAttributes = graphicPropertiesAttributes + " draw:start-line-spacing-horizontal=\"" + Util.EncodeEscapeCharacters(startLineSpacingHorizontal) + "\"";
            }

            if (startLineSpacingVertical != null)
            {
                graphicPropertiesAttributes = graphicPropertiesAttributes + " draw:start-line-spacing-vertical=\"" + Util.EncodeEscapeCharacters(startLineSpacingVertical) + "\"";
            }

            if (endLineSpacingHorizontal != null)
            {
                graphicPropertiesAttributes = graphicPropertiesAttributes + " draw:end-line-spacing-horizontal=\"" + Util.EncodeEscapeCharacters(endLineSpacingHorizontal) + "\"";
            }

            if (endLineSpacingVertical != null)
            {
                graphicPropertiesAttributes = graphicPropertiesAttributes + " draw:end-line-spacing-vertical=\"" + Util.EncodeEscapeCharacters(endLineSpacingVertical) + "\"";
            }

            if (lineDistance != null)
            {
                graphicPropertiesAttributes = graphicPropertiesAttributes + " draw:line-distance=\"" + Util.EncodeEscapeCharacters(lineDistance) + "\"";
            }

            if (guideOverhang != null)
            {
                graphicPropertiesAttributes = graphicPropertiesAttributes + " draw:guide-overhang=\"" + Util.EncodeEscapeCharacters(guideOverhang) + "\"";
            }

            if (guideDistance != null)
            {
                graphicPropertiesAttributes = graphicPropertiesAttributes + " draw:guide-distance=\"" + Util.EncodeEscapeCharacters(guideDistance) + "\"";
            }

            if (startGuide != null)
            {
                graphicPropertiesAttributes = graphicPropertiesAttributes + " draw:start-guide=\"" + Util.EncodeEscapeCharacters(startGuide) + "\"";
            }

            if (endGuide != null)
            {
                graphicPropertiesAttributes = graphicPropertiesAttributes + " draw:end-guide=\"" + Util.EncodeEscapeCharacters(endGuide) + "\"";
            }

            if (placing != Placing.NotSet)
            {
                graphicPropertiesAttributes = graphicPropertiesAttributes + " draw:placing=\"" + EnumUtil.ParsePlacing(placing) + "\"";
            }

            // Only true is written, with a fixed literal. A false value produces no attribute at
            // all.
            if (isParallel)
            {
                graphicPropertiesAttributes += " draw:parallel=\"true\"";
            }

            if (measureHorizontalAlignment != MeasureHorizontalAlignment.NotSet)
            {
                graphicPropertiesAttributes = graphicPropertiesAttributes + " draw:measure-align=\"" + EnumUtil.ParseMeasureHorizontalAlignment(measureHorizontalAlignment) + "\"";
            }

            if (measureVerticalAlignment != MeasureVerticalAlignment.NotSet)
            {
                graphicPropertiesAttributes = graphicPropertiesAttributes + " draw:measure-vertical-align=\"" + EnumUtil.ParseMeasureVerticalAlignment(measureVerticalAlignment) + "\"";
            }

            if (measureUnit != MeasureUnit.NotSet)
            {
                graphicPropertiesAttributes = graphicPropertiesAttributes + " draw:unit=\"" + EnumUtil.ParseMeasureUnit(measureUnit) + "\"";
            }

            // Like draw:parallel, only true is written.
            if (showMeasureUnit)
            {
                graphicPropertiesAttributes += " draw:show-unit=\"true\"";
            }

            // 0 and above are written as a bare number.
            if (decimalPlaces > -1)
            {
                graphicPropertiesAttributes = graphicPropertiesAttributes + " draw:decimal-places=\"" + decimalPlaces.ToString() + "\"";
            }

            if (captionType != CaptionType.NotSet)
            {
                graphicPropertiesAttributes = graphicPropertiesAttributes + " draw:caption-type=\"" + EnumUtil.ParseCaptionType(captionType) + "\"";
            }

            if (captionAngleType != CaptionAngleType.NotSet)
            {
                graphicPropertiesAttributes = graphicPropertiesAttributes + " draw:caption-angle-type=\"" + EnumUtil.ParseCaptionAngleType(captionAngleType) + "\"";
            }

            // 0 and above are written, so 0 degrees appears, while negative angles are omitted.
            if (captionAngle > -1)
            {
                graphicPropertiesAttributes = graphicPropertiesAttributes + " draw:caption-angle=\"" + captionAngle.ToString() + "\"";
            }

            if (captionGap != null)
            {
                graphicPropertiesAttributes = graphicPropertiesAttributes + " draw:caption-gap=\"" + Util.EncodeEscapeCharacters(captionGap) + "\"";
            }

            if (captionEscapeDirection != CaptionEscapeDirection.NotSet)
            {
                graphicPropertiesAttributes = graphicPropertiesAttributes + " draw:caption-escape-direction=\"" + EnumUtil.ParseCaptionEscapeDirection(captionEscapeDirection) + "\"";
            }

            if (captionEscape != null)
            {
                graphicPropertiesAttributes = graphicPropertiesAttributes + " draw:caption-escape=\"" + Util.EncodeEscapeCharacters(captionEscape) + "\"";
            }

            if (captionLineLength != null)
            {
                graphicPropertiesAttributes = graphicPropertiesAttributes + " draw:caption-line-length=\"" + Util.EncodeEscapeCharacters(captionLineLength) + "\"";
            }

            // Only true is written. False cannot be expressed in the output.
            if (captionFitLineLength)
            {
                graphicPropertiesAttributes += " draw:caption-fit-line-length=\"true\"";
            }

            if (runThrough != RunThrough.NotSet)
            {
                graphicPropertiesAttributes = graphicPropertiesAttributes + " style:run-through=\"" + EnumUtil.ParseRunThrough(runThrough) + "\"";
            }

            if (wrappedParagraphCount != null)
            {
                graphicPropertiesAttributes = graphicPropertiesAttributes + " style:number-wrapped-paragraphs=\"" + Util.EncodeEscapeCharacters(wrappedParagraphCount) + "\"";
            }

            if (mirror != null)
            {
                graphicPropertiesAttributes = graphicPropertiesAttributes + " style:mirror=\"" + Util.EncodeEscapeCharacters(mirror) + "\"";
            }

            if (clipping != null)
            {
                graphicPropertiesAttributes = graphicPropertiesAttributes + " fo:clip=\"" + Util.EncodeEscapeCharacters(clipping) + "\"";
            }

            if (protect != ProtectType.NotSet)
            {
                graphicPropertiesAttributes = graphicPropertiesAttributes + " style:protect=\"" + EnumUtil.ParseProtectType(protect) + "\"";
            }

            if (wrapInfluenceOnPosition != WrapInfluence.NotSet)
            {
                graphicPropertiesAttributes = graphicPropertiesAttributes + " draw:wrap-influence-on-position=\"" + EnumUtil.ParseWrapInfluence(wrapInfluenceOnPosition) + "\"";
            }

            // Written with a percent sign, like the other percentage fields.
            if (backgroundTransparency > -1)
            {
                graphicPropertiesAttributes = graphicPropertiesAttributes + " style:background-transparency=\"" + backgroundTransparency.ToString() + "%\"";
            }

            if (writingMode != WritingMode.NotSet)
            {
                graphicPropertiesAttributes = graphicPropertiesAttributes + " style:writing-mode=\"" + EnumUtil.ParseWritingMode(writingMode) + "\"";
            }

            // Written as a bare integer without a percent sign.
            if (oldDrawAspect > -1)
            {
                graphicPropertiesAttributes = graphicPropertiesAttributes + " draw:ole-draw-aspect=\"" + oldDrawAspect.ToString() + "\"";
            }

            if (visibleAreaLeft != null)
            {
                graphicPropertiesAttributes = graphicPropertiesAttributes + " draw:visible-area-left=\"" + visibleAreaLeft.ToString() + "\"";
            }

            if (visibleAreaTop != null)
            {
                graphicPropertiesAttributes = graphicPropertiesAttributes + " draw:visible-area-top=\"" + visibleAreaTop.ToString() + "\"";
            }

            if (visibleAreaWidth != null)
            {
                graphicPropertiesAttributes = graphicPropertiesAttributes + " draw:visible-area-width=\"" + visibleAreaWidth.ToString() + "\"";
            }

            if (visibleAreaHeight != null)
            {
                graphicPropertiesAttributes = graphicPropertiesAttributes + " draw:visible-area-height=\"" + visibleAreaHeight.ToString() + "\"";
            }

            // The start tag is closed with > even when nothing follows. With no attributes and no
            // children, the result is <style:graphic-properties></style:graphic-properties>, which
            // IsEmpty checks for.
            string graphicPropertiesValue = "<style:graphic-properties" + graphicPropertiesAttributes + ">";

            // The background image comes before any verbatim child XML.
            if (backgroundImage != null)
            {
                graphicPropertiesValue += backgroundImage.ToString();
            }

            // Kept child XML is written in the order Parse met it, unchanged.
            foreach (string verbatimChild in verbatimChildren)
            {
                graphicPropertiesValue += verbatimChild;
            }

            graphicPropertiesValue += "</style:graphic-properties>";

            return graphicPropertiesValue;
        }

        /// <summary>
        /// Recognises an empty serialisation by exact string comparison, accepting both the
        /// self-closing form and the separate start and end tags that ToString produces. Any
        /// attribute, whitespace or child makes it return false, and a null value also returns
        /// false.
        /// </summary>
        internal static bool IsEmpty(string value)
        {
            if (value == "<style:graphic-properties/>" || value == "<style:graphic-properties></style:graphic-properties>")
            {
                return true;
            }

            return false;
        }
             
        /// <summary>
        /// A plain string: null removes svg:x from the output, and the text is escaped when
        /// written.
        /// </summary>
        public string X
        {
            get { return x; }
            set { x = value; }
        }

        public string Y
        {
            get { return y; }
            set { y = value; }
        }

        /// <summary>
        /// Setting a Size property to null removes its attribute. A non-null value is written
        /// through Size.ToString.
        /// </summary>
        public Size MinHeight
        {
            get { return minHeight; }
            set { minHeight = value; }
        }

        public Size MinWidth
        {
            get { return minWidth; }
            set { minWidth = value; }
        }

        public Size MaxHeight
        {
            get { return maxHeight; }
            set { maxHeight = value; }
        }

        public Size MaxWidth
        {
            get { return maxWidth; }
            set { maxWidth = value; }
        }

        public Size Margin
        {
            get { return margin; }
            set { margin = value; }
        }

        public Size LeftMargin
        {
            get { return leftMargin; }
            set { leftMargin = value; }
        }

        public Size RightMargin
        {
            get { return rightMargin; }
            set { rightMargin = value; }
        }

        public Size TopMargin
        {
            get { return topMargin; }
            set { topMargin = value; }
        }

        public Size BottomMargin
        {
            get { return bottomMargin; }
            set { bottomMargin = value; }
        }

        /// <summary>
        /// Unlike Parse, this setter accepts an empty string, which ToString writes as an empty
        /// attribute. Only null removes it.
        /// </summary>
        public string BackgroundColor
        {
            get { return backgroundColor; }
            set { backgroundColor = value; }
        }

        /// <summary>
        /// A non-null value makes ToString ignore the four side borders. Set this to null to have
        /// the sides written instead.
        /// </summary>
        public Border Border
        {
            get { return border; }
            set { border = value; }
        }

        /// <summary>
        /// While Border is null, a non-null side border causes all four side attributes to be
        /// written, with none for the sides left null.
        /// </summary>
        public Border LeftBorder
        {
            get { return leftBorder; }
            set { leftBorder = value; }
        }

        public Border RightBorder
        {
            get { return rightBorder; }
            set { rightBorder = value; }
        }

        public Border TopBorder
        {
            get { return topBorder; }
            set { topBorder = value; }
        }

        public Border BottomBorder
        {
            get { return bottomBorder; }
            set { bottomBorder = value; }
        }

        /// <summary>
        /// Written as style:border-line-width whenever non-null, independently of the Border
        /// shorthand.
        /// </summary>
        public BorderLineWidth BorderLineWidth
        {
            get { return borderLineWidth; }
            set { borderLineWidth = value; }
        }

        public BorderLineWidth LeftBorderLineWidth
        {
            get { return leftBorderLineWidth; }
            set { leftBorderLineWidth = value; }
        }

        public BorderLineWidth RightBorderLineWidth
        {
            get { return rightBorderLineWidth; }
            set { rightBorderLineWidth = value; }
        }

        public BorderLineWidth TopBorderLineWidth
        {
            get { return topBorderLineWidth; }
            set { topBorderLineWidth = value; }
        }

        public BorderLineWidth BottomBorderLineWidth
        {
            get { return bottomBorderLineWidth; }
            set { bottomBorderLineWidth = value; }
        }

        public Size Padding
        {
            get { return padding; }
            set { padding = value; }
        }

        public Size LeftPadding
        {
            get { return leftPadding; }
            set { leftPadding = value; }
        }

        public Size RightPadding
        {
            get { return rightPadding; }
            set { rightPadding = value; }
        }

        public Size TopPadding
        {
            get { return topPadding; }
            set { topPadding = value; }
        }

        public Size BottomPadding
        {
            get { return bottomPadding; }
            set { bottomPadding = value; }
        }

        /// <summary>
        /// The raw style:shadow text, not the draw:shadow visibility held in ShadowVisibility.
        /// </summary>
        public string Shadow
        {
            get { return shadow; }
            set { shadow = value; }
        }

        /// <summary>
        /// The getter returns false both when unset and when false. The setter always makes the
        /// attribute appear in the output, and this property has no way back to unset.
        /// </summary>
        public bool PrintContent
        {
            get { return printContent.GetValueOrDefault(); }
            set { printContent = value; }
        }

        /// <summary>
        /// Assigning NotSet removes style:horizontal-pos from the output. The other enum properties
        /// behave the same way.
        /// </summary>
        public HorizontalPosition HorizontalPosition
        {
            get { return horizontalPosition; }
            set { horizontalPosition = value; }
        }

        public HorizontalRelation HorizontalRelation
        {
            get { return horizontalRelation; }
            set { horizontalRelation = value; }
        }

        public VerticalPosition VerticalPosition
        {
            get { return verticalPosition; }
            set { verticalPosition = value; }
        }

        public VerticalRelation VerticalRelation
        {
            get { return verticalRelation; }
            set { verticalRelation = value; }
        }

        public AnchorType AnchorType
        {
            get { return anchorType; }
            set { anchorType = value; }
        }

        /// <summary>
        /// Values below 1 are not written, so 0 works as "no page number".
        /// </summary>
        public int AnchorPageNumber
        {
            get { return anchorPageNumber; }
            set { anchorPageNumber = value; }
        }

        /// <summary>
        /// The setter also raises FlowWithTextSpecified, so even false is written after assignment.
        /// </summary>
        public bool FlowWithText
        {
            get { return flowWithText; }
            set { flowWithText = value; flowWithTextSpecified = true; }
        }

        /// <summary>
        /// Setting this to false leaves style:flow-with-text out while keeping the stored value.
        /// </summary>
        public bool FlowWithTextSpecified
        {
            get { return flowWithTextSpecified; }
            set { flowWithTextSpecified = value; }
        }

        /// <summary>
        /// The enum's zero value is treated as unset by ToString.
        /// </summary>
        public WrapType Wrap
        {
            get { return wrap; }
            set { wrap = value; }
        }

        /// <summary>
        /// The setter also raises StrokeStyleSpecified. Whether draw:stroke is written still
        /// depends on the value differing from NotSet.
        /// </summary>
        public StrokeStyle StrokeStyle
        {
            get { return strokeStyle; }
            set { strokeStyle = value; strokeStyleSet = true; }
        }

        /// <summary>
        /// Reports or overrides the flag that Parse and the StrokeStyle setter raise.
        /// </summary>
        public bool StrokeStyleSpecified
        {
            get { return strokeStyleSet; }
            set { strokeStyleSet = value; }
        }

        public string StrokeDash
        {
            get { return strokeDash; }
            set { strokeDash = value; }
        }

        public string AdditionalStrokeDashStyles
        {
            get { return additionalStrokeDashStyles; }
            set { additionalStrokeDashStyles = value; }
        }

        public Size StrokeWidth
        {
            get { return strokeWidth; }
            set { strokeWidth = value; }
        }

        /// <summary>
        /// Strings set here are written even when empty. Only Parse turns an empty colour attribute
        /// into null.
        /// </summary>
        public string StrokeColor
        {
            get { return strokeColor; }
            set { strokeColor = value; }
        }

        public string StrokeStartMarker
        {
            get { return strokeStartMarker; }
            set { strokeStartMarker = value; }
        }

        public string StrokeEndMarker
        {
            get { return strokeEndMarker; }
            set { strokeEndMarker = value; }
        }

        public Size StrokeStartMarkerWidth
        {
            get { return strokeStartMarkerWidth; }
            set { strokeStartMarkerWidth = value; }
        }

        public Size StrokeEndMarkerWidth
        {
            get { return strokeEndMarkerWidth; }
            set { strokeEndMarkerWidth = value; }
        }

        /// <summary>
        /// The setter raises StrokeStartMarkerCenterSpecified, so the value is written even when
        /// false.
        /// </summary>
        public bool StrokeStartMarkerCenter
        {
            get { return strokeStartMarkerCenter; }
            set { strokeStartMarkerCenter = value; strokeStartMarkerCenterSpecified = true; }
        }

        /// <summary>
        /// Clearing this drops draw:marker-start-center from the output without changing
        /// StrokeStartMarkerCenter.
        /// </summary>
        public bool StrokeStartMarkerCenterSpecified
        {
            get { return strokeStartMarkerCenterSpecified; }
            set { strokeStartMarkerCenterSpecified = value; }
        }

        /// <summary>
        /// The setter raises StrokeEndMarkerCenterSpecified, so the value is written even when
        /// false.
        /// </summary>
        public bool StrokeEndMarkerCenter
        {
            get { return strokeEndMarkerCenter; }
            set { strokeEndMarkerCenter = value; strokeEndMarkerCenterSpecified = true; }
        }

        public bool StrokeEndMarkerCenterSpecified
        {
            get { return strokeEndMarkerCenterSpecified; }
            set { strokeEndMarkerCenterSpecified = value; }
        }

        public string StrokeOpacity
        {
            get { return strokeOpacity; }
            set { strokeOpacity = value; }
        }

        public StrokeLineJoin StrokeLineJoin
        {
            get { return strokeLineJoin; }
            set { strokeLineJoin = value; }
        }

        public string StrokeLineCap
        {
            get { return strokeLineCap; }
            set { strokeLineCap = value; }
        }

        /// <summary>
        /// The setter also raises FillStyleSpecified. draw:fill is written only while the value
        /// differs from NotSet.
        /// </summary>
        public FillStyle FillStyle
        {
            get { return fillStyle; }
            set { fillStyle = value; fillStyleSet = true; }
        }

        public bool FillStyleSpecified
        {
            get { return fillStyleSet; }
            set { fillStyleSet = value; }
        }

        public string FillColor
        {
            get { return fillColor; }
            set { fillColor = value; }
        }

        public string SecondaryFillColor
        {
            get { return secondaryFillColor; }
            set { secondaryFillColor = value; }
        }

        public string FillGradientStyle
        {
            get { return fillGradientStyle; }
            set { fillGradientStyle = value; }
        }

        /// <summary>
        /// -1 or lower leaves draw:gradient-step-count out, while 0 and above are written.
        /// </summary>
        public int GradientStepCount
        {
            get { return gradientStepCount; }
            set { gradientStepCount = value; }
        }

        public string FillHatchStyle
        {
            get { return fillHatchStyle; }
            set { fillHatchStyle = value; }
        }

        /// <summary>
        /// The setter raises IsSolidFillHatchSpecified, so false is written after assignment.
        /// </summary>
        public bool IsSolidFillHatch
        {
            get { return isSolidFillHatch; }
            set { isSolidFillHatch = value; solidFillHatchSet = true; }
        }

        /// <summary>
        /// Clearing this drops draw:fill-hatch-solid from the output without changing
        /// IsSolidFillHatch.
        /// </summary>
        public bool IsSolidFillHatchSpecified
        {
            get { return solidFillHatchSet; }
            set { solidFillHatchSet = value; }
        }

        public string FillImage
        {
            get { return fillImage; }
            set { fillImage = value; }
        }

        public FillImageRenderingStyle FillImageRenderingStyle
        {
            get { return fillImageRenderingStyle; }
            set { fillImageRenderingStyle = value; }
        }

        public string FillImageWidth
        {
            get { return fillImageWidth; }
            set { fillImageWidth = value; }
        }

        public string FillImageHeight
        {
            get { return fillImageHeight; }
            set { fillImageHeight = value; }
        }

        public string FillImageReferencePositionX
        {
            get { return fillImageReferencePositionX; }
            set { fillImageReferencePositionX = value; }
        }

        public string FillImageReferencePositionY
        {
            get { return fillImageReferencePositionY; }
            set { fillImageReferencePositionY = value; }
        }

        public FillImageReferencePosition FillImageReferencePosition
        {
            get { return fillImageReferencePosition; }
            set { fillImageReferencePosition = value; }
        }

        public string FillImageTileTranslation
        {
            get { return fillImageTileTranslation; }
            set { fillImageTileTranslation = value; }
        }

        public string FillOpacity
        {
            get { return fillOpacity; }
            set { fillOpacity = value; }
        }

        public string FillGradientOpacity
        {
            get { return fillGradientOpacity; }
            set { fillGradientOpacity = value; }
        }

        public FillRule FillRule
        {
            get { return fillRule; }
            set { fillRule = value; }
        }

        public string SymbolColor
        {
            get { return symbolColor; }
            set { symbolColor = value; }
        }

        public AnimationType AnimationType
        {
            get { return animationType; }
            set { animationType = value; }
        }

        public AnimationDirection AnimationDirection
        {
            get { return animationDirection; }
            set { animationDirection = value; }
        }

        /// <summary>
        /// Returns false both when unset and when false. Any assignment makes the attribute appear.
        /// </summary>
        public bool StartAnimationInside
        {
            get { return startAnimationInside.GetValueOrDefault(); }
            set { startAnimationInside = value; }
        }

        public bool StopAnimationInside
        {
            get { return stopAnimationInside.GetValueOrDefault(); }
            set { stopAnimationInside = value; }
        }

        /// <summary>
        /// -1 or lower leaves text:animation-repeat out, and 0 and above are written.
        /// </summary>
        public int AnimationRepeat
        {
            get { return animationRepeat; }
            set { animationRepeat = value; }
        }

        public string AnimationDelay
        {
            get { return animationDelay; }
            set { animationDelay = value; }
        }

        public string AnimationSteps
        {
            get { return animationSteps; }
            set { animationSteps = value; }
        }

        /// <summary>
        /// Returns false when unset. Assigning either value makes draw:auto-grow-width appear.
        /// </summary>
        public bool AutoGrowWidth
        {
            get { return autoGrowWidth.GetValueOrDefault(); }
            set { autoGrowWidth = value; }
        }

        /// <summary>
        /// The setter raises AutoGrowHeightSpecified, so false is written after assignment.
        /// </summary>
        public bool AutoGrowHeight
        {
            get { return autoGrowHeight; }
            set { autoGrowHeight = value; autoGrowHeightSpecified = true; }
        }

        public bool AutoGrowHeightSpecified
        {
            get { return autoGrowHeightSpecified; }
            set { autoGrowHeightSpecified = value; }
        }

        /// <summary>
        /// The setter raises FitToSizeSpecified, so false is written after assignment.
        /// </summary>
        public bool FitToSize
        {
            get { return fitToSize; }
            set { fitToSize = value; fitToSizeSpecified = true; }
        }

        public bool FitToSizeSpecified
        {
            get { return fitToSizeSpecified; }
            set { fitToSizeSpecified = value; }
        }

        /// <summary>
        /// Returns false when unset. Assigning either value makes draw:fit-to-contour appear.
        /// </summary>
        public bool FitToContour
        {
            get { return fitToContour.GetValueOrDefault(); }
            set { fitToContour = value; }
        }

        /// <summary>
        /// The setter raises WrapContourSpecified, so false is written after assignment.
        /// </summary>
        public bool WrapContour
        {
            get { return wrapContour; }
            set { wrapContour = value; wrapContourSet = true; }
        }

        public bool WrapContourSpecified
        {
            get { return wrapContourSet; }
            set { wrapContourSet = value; }
        }

        public TextAreaHorizontalAlignment TextAreaHorizontalAlignment
        {
            get { return textAreaHorizontalAlignment; }
            set { textAreaHorizontalAlignment = value; }
        }

        public TextAreaVerticalAlignment TextAreaVerticalAlignment
        {
            get { return textAreaVerticalAlignment; }
            set { textAreaVerticalAlignment = value; }
        }

        public WordWrapType WordWrapType
        {
            get { return wordWrapType; }
            set { wordWrapType = value; }
        }

        public ColorMode ColorMode
        {
            get { return colorMode; }
            set { colorMode = value; }
        }

        /// <summary>
        /// The setter raises EnableColorInversionSpecified, so false is written after assignment.
        /// </summary>
        public bool EnableColorInversion
        {
            get { return enableColorInversion; }
            set { enableColorInversion = value; colorInversionSet = true; }
        }

        public bool EnableColorInversionSpecified
        {
            get { return colorInversionSet; }
            set { colorInversionSet = value; }
        }

        /// <summary>
        /// Int32.MinValue means unset. Other values are written with a percent sign appended, so
        /// pass the bare number: 10 for 10%. The other colour adjustments work the same way.
        /// </summary>
        public int AdjustLuminance
        {
            get { return adjustLuminance; }
            set { adjustLuminance = value; }
        }

        public int AdjustContrast
        {
            get { return adjustContrast; }
            set { adjustContrast = value; }
        }

        public int AdjustGamma
        {
            get { return adjustGamma; }
            set { adjustGamma = value; }
        }

        public int AdjustRed
        {
            get { return adjustRed; }
            set { adjustRed = value; }
        }

        public int AdjustGreen
        {
            get { return adjustGreen; }
            set { adjustGreen = value; }
        }

        public int AdjustBlue
        {
            get { return adjustBlue; }
            set { adjustBlue = value; }
        }

        /// <summary>
        /// -1 or lower means unset. Pass the bare number; ToString appends the percent sign.
        /// </summary>
        public int AdjustImageOpacity
        {
            get { return adjustImageOpacity; }
            set { adjustImageOpacity = value; }
        }

        public ShadowVisibility ShadowVisibility
        {
            get { return shadowVisibility; }
            set { shadowVisibility = value; }
        }

        public string ShadowOffsetX
        {
            get { return shadowOffsetX; }
            set { shadowOffsetX = value; }
        }

        public string ShadowOffsetY
        {
            get { return shadowOffsetY; }
            set { shadowOffsetY = value; }
        }

        public string ShadowColor
        {
            get { return shadowColor; }
            set { shadowColor = value; }
        }

        /// <summary>
        /// -1 or lower means unset. A value of 50 is written as draw:shadow-opacity="50%".
        /// </summary>
        public int ShadowOpacity
        {
            get { return shadowOpacity; }
            set { shadowOpacity = value; }
        }

        public string StartLineSpacingHorizontal
        {
            get { return startLineSpacingHorizontal; }
            set { startLineSpacingHorizontal = value; }
        }

        public string StartLineSpacingVertical
        {
            get { return startLineSpacingVertical; }
            set { startLineSpacingVertical = value; }
        }

        public string EndLineSpacingHorizontal
        {
            get { return endLineSpacingHorizontal; }
            set { endLineSpacingHorizontal = value; }
        }

        public string EndLineSpacingVertical
        {
            get { return endLineSpacingVertical; }
            set { endLineSpacingVertical = value; }
        }

        public string LineDistance
        {
            get { return lineDistance; }
            set { lineDistance = value; }
        }

        public string GuideOverhang
        {
            get { return guideOverhang; }
            set { guideOverhang = value; }
        }

        public string GuideDistance
        {
            get { return guideDistance; }
            set { guideDistance = value; }
        }

        public string StartGuide
        {
            get { return startGuide; }
            set { startGuide = value; }
        }

        public string EndGuide
        {
            get { return endGuide; }
            set { endGuide = value; }
        }

        public Placing Placing
        {
            get { return placing; }
            set { placing = value; }
        }

        /// <summary>
        /// Only true reaches the output. Setting false removes draw:parallel.
        /// </summary>
        public bool IsParallel
        {
            get { return isParallel; }
            set { isParallel = value; }
        }

        public MeasureHorizontalAlignment MeasureHorizontalAlignment
        {
            get { return measureHorizontalAlignment; }
            set { measureHorizontalAlignment = value; }
        }

        public MeasureVerticalAlignment MeasureVerticalAlignment
        {
            get { return measureVerticalAlignment; }
            set { measureVerticalAlignment = value; }
        }

        public MeasureUnit MeasureUnit
        {
            get { return measureUnit; }
            set { measureUnit = value; }
        }

        /// <summary>
        /// Only true reaches the output. Setting false removes draw:show-unit.
        /// </summary>
        public bool ShowMeasureUnit
        {
            get { return showMeasureUnit; }
            set { showMeasureUnit = value; }
        }

        /// <summary>
        /// -1 or lower means unset, and 0 is written.
        /// </summary>
        public int DecimalPlaces
        {
            get { return decimalPlaces; }
            set { decimalPlaces = value; }
        }

        public CaptionType CaptionType
        {
            get { return captionType; }
            set { captionType = value; }
        }

        public CaptionAngleType CaptionAngleType
        {
            get { return captionAngleType; }
            set { captionAngleType = value; }
        }

        /// <summary>
        /// -1 or lower means unset, and 0 degrees is written.
        /// </summary>
        public int CaptionAngle
        {
            get { return captionAngle; }
            set { captionAngle = value; }
        }

        public string CaptionGap
        {
            get { return captionGap; }
            set { captionGap = value; }
        }

        public CaptionEscapeDirection CaptionEscapeDirection
        {
            get { return captionEscapeDirection; }
            set { captionEscapeDirection = value; }
        }

        public string CaptionEscape
        {
            get { return captionEscape; }
            set { captionEscape = value; }
        }

        public string CaptionLineLength
        {
            get { return captionLineLength; }
            set { captionLineLength = value; }
        }

        /// <summary>
        /// Only true reaches the output. Setting false removes draw:caption-fit-line-length.
        /// </summary>
        public bool CaptionFitLineLength
        {
            get { return captionFitLineLength; }
            set { captionFitLineLength = value; }
        }

        public RunThrough RunThrough
        {
            get { return runThrough; }
            set { runThrough = value; }
        }

        public string WrappedParagraphCount
        {
            get { return wrappedParagraphCount; }
            set { wrappedParagraphCount = value; }
        }

        public string Mirror
        {
            get { return mirror; }
            set { mirror = value; }
        }

        public string Clipping
        {
            get { return clipping; }
            set { clipping = value; }
        }

        public ProtectType Protect
        {
            get { return protect; }
            set { protect = value; }
        }

        public WrapInfluence WrapInfluenceOnPosition
        {
            get { return wrapInfluenceOnPosition; }
            set { wrapInfluenceOnPosition = value; }
        }

        /// <summary>
        /// -1 or lower means unset. Pass the bare number; ToString appends the percent sign.
        /// </summary>
        public int BackgroundTransparency
        {
            get { return backgroundTransparency; }
            set { backgroundTransparency = value; }
        }

        public WritingMode WritingMode
        {
            get { return writingMode; }
            set { writingMode = value; }
        }

        /// <summary>
        /// -1 or lower means unset. The value is written without a percent sign.
        /// </summary>
        public int OldDrawAspect
        {
            get { return oldDrawAspect; }
            set { oldDrawAspect = value; }
        }

        public Size VisibleAreaLeft
        {
            get { return visibleAreaLeft; }
            set { visibleAreaLeft = value; }
        }

        public Size VisibleAreaTop
        {
            get { return visibleAreaTop; }
            set { visibleAreaTop = value; }
        }

        public Size VisibleAreaWidth
        {
            get { return visibleAreaWidth; }
            set { visibleAreaWidth = value; }
        }

        public Size VisibleAreaHeight
        {
            get { return visibleAreaHeight; }
            set { visibleAreaHeight = value; }
        }

        public Size Width
        {
            get { return width; }
            set { width = value; }
        }

        public Size Height
        {
            get { return height; }
            set { height = value; }
        }

        /// <summary>
        /// A raw string: null removes style:rel-width, while any other text is escaped and written.
        /// </summary>
        public string RelativeWidth
        {
            get { return relativeWidth; }
            set { relativeWidth = value; }
        }

        public string RelativeHeight
        {
            get { return relativeHeight; }
            set { relativeHeight = value; }
        }

        /// <summary>
        /// Null removes the background-image child from the output. A set value is written before
        /// the verbatim children.
        /// </summary>
        public BackgroundImage BackgroundImage
        {
            get { return backgroundImage; }
            set { backgroundImage = value; }
        }

        /// <summary>
        /// A raw loext string: null omits loext:allow-overlap, while any other text is escaped and
        /// written.
        /// </summary>
        public string AllowOverlap
        {
            get { return allowOverlap; }
            set { allowOverlap = value; }
        }
        
        public string Decorative
        {
            get { return decorative; }
            set { decorative = value; }
        }

        public string FillUseSlideBackground
        { 
            get { return fillUseSlideBackground; }
            set { fillUseSlideBackground = value; }
        }
    }
}
