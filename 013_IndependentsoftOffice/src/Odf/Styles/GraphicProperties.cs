/*
 * Holds the attributes of a style:graphic-properties element: it reads them from an XML reader,
 * copies them with Clone and writes them back as markup with ToString. The internal constructor
 * runs Parse, which copies each attribute of the current element into a typed field. Parse then
 * walks forward, picking up a background-image child, until the closing or self-closing
 * graphic-properties element. Each field starts at a sentinel meaning unset (null, an enum None,
 * -1, int.MinValue, or false with a Specified flag), and ToString writes an attribute only when
 * the field differs from it.
 */
namespace Independentsoft.Office.Odf.Styles
{
    /// <summary>
    /// Represents graphic properties.
    /// </summary>
    public class GraphicProperties
    {
        private Size width;
        /// <summary>
        /// Length values held as Size objects. Each stays null until Parse finds a non-empty
        /// attribute or a caller assigns one. Null means ToString leaves the attribute out. Clone
        /// gives the copy whatever Size.Clone returns, not the original reference.
        /// </summary>
        private Size minimumHeight;
        private Size minimumWidth;
        private Size maximumHeight;
        private Size maximumWidth;
        /// <summary>
        /// The margin shorthand and the four side margins are independent. ToString writes every
        /// non-null one, so the shorthand and some or all sides can appear together in the output;
        /// nothing here merges them or gives one priority.
        /// </summary>
        private Size margin;
        private Size leftMargin;
        private Size rightMargin;
        private Size topMargin;
        private Size bottomMargin;
        /// <summary>
        /// Colour text stored as read. Parse assigns it only for a non-empty attribute, so an empty
        /// value in the XML leaves it null and the attribute is gone on output. ToString passes it
        /// through EscapeXmlValue before writing.
        /// </summary>
        private string backgroundColor;
        /// <summary>
        /// The shorthand border and the four side borders. When border is non-null, ToString writes
        /// only it and skips the side fields. The side fields are written only while border is
        /// null, and then all four are written together.
        /// </summary>
        private Border border;
        private Border leftBorder;
        private Border rightBorder;
        private Border topBorder;
        private Border bottomBorder;
        /// <summary>
        /// Border line widths for all sides and for each side, built by the BorderLineWidth
        /// constructor from the raw text. Each one is written independently of the border branch in
        /// ToString. Clone assigns them directly, without calling a Clone method as it does for the
        /// Border and Size fields.
        /// </summary>
        private BorderLineWidth borderLineWidth;
        private BorderLineWidth leftBorderLineWidth;
        private BorderLineWidth rightBorderLineWidth;
        private BorderLineWidth topBorderLineWidth;
        private BorderLineWidth bottomBorderLineWidth;
        /// <summary>
        /// Padding follows the margin rules: null means absent, and the shorthand and the per-side
        /// values are written independently, so all five can appear on one element.
        /// </summary>
        private Size padding;
        private Size leftPadding;
        private Size rightPadding;
        private Size topPadding;
        private Size bottomPadding;
        /// <summary>
        /// Style-namespace shadow, kept as raw text. It shares its local name with the
        /// drawing-namespace attribute held in shadowVisibility. Only the namespace tells the two
        /// apart, both in Parse and in the prefixes ToString writes.
        /// </summary>
        private string shadow;
        /// <summary>
        /// Plain boolean with no Specified flag. ToString writes it only when true, so an explicit
        /// false read from the XML is dropped on output instead of being written back.
        /// </summary>
        private bool printContent;
        /// <summary>
        /// Enum fields start at their None member, which stands for not set. ToString skips any
        /// that still equal None, and setting the matching property back to None removes the
        /// attribute.
        /// </summary>
        private HorizontalPosition horizontalPosition = HorizontalPosition.None;
        private VerticalPosition verticalPosition = VerticalPosition.None;
        private HorizontalRelation horizontalRelation = HorizontalRelation.None;
        private VerticalRelation verticalRelation = VerticalRelation.None;
        private AnchorType anchorType = AnchorType.None;
        /// <summary>
        /// Defaults to 0. ToString writes it only when it is greater than zero, so 0 and negative
        /// values, whether parsed or assigned, are never written.
        /// </summary>
        private int anchorPageNumber;
        /// <summary>
        /// A boolean paired with a Specified flag. The flag records that a value was given, so
        /// ToString writes true or false whenever the flag is set, not only when the value is true.
        /// Parse and the property setter both set the flag.
        /// </summary>
        private bool flowWithText;
        private bool flowWithTextSpecified;
        private WrapType wrap = WrapType.None;
        /// <summary>
        /// Starts at None, but ToString also writes it whenever strokeStyleSpecified is true. So a
        /// None that was explicitly parsed or assigned still produces a stroke attribute, while a
        /// default, never-touched None does not.
        /// </summary>
        private StrokeStyle strokeStyle = StrokeStyle.None;
        private bool strokeStyleSpecified;
        /// <summary>
        /// Free-text stroke attributes kept verbatim. They are copied straight from GetAttribute
        /// without the empty check used for colours. An attribute present with an empty value is
        /// therefore stored as an empty string and written back as an empty attribute.
        /// </summary>
        private string strokeDash;
        private string additionalStrokeDashStyles;
        /// <summary>
        /// Stroke width as a Size. Null unless the SVG-namespace attribute was non-empty or a
        /// caller assigned one.
        /// </summary>
        private Size strokeWidth;
        /// <summary>
        /// Read through the non-empty guard, so an empty stroke colour in the input leaves it null
        /// and no attribute is written.
        /// </summary>
        private string strokeColor;
        private string strokeStartMarker;
        private string strokeEndMarker;
        /// <summary>
        /// Marker widths are parsed into Size objects, while the marker names above stay as raw
        /// strings.
        /// </summary>
        private Size strokeStartMarkerWidth;
        private Size strokeEndMarkerWidth;
        /// <summary>
        /// Centre flags for the start and end markers, each with its own Specified flag. Either one
        /// can be written as false on its own.
        /// </summary>
        private bool strokeStartMarkerCenter;
        private bool strokeStartMarkerCenterSpecified;
        private bool strokeEndMarkerCenter;
        private bool strokeEndMarkerCenterSpecified;
        /// <summary>
        /// Raw opacity text, not turned into a number. It is written back exactly as stored, after
        /// escaping, with no percent sign added.
        /// </summary>
        private string strokeOpacity;
        private StrokeLineJoin strokeLineJoin = StrokeLineJoin.None;
        private string strokeLineCap;
        /// <summary>
        /// Starts at None but, like strokeStyle, is written whenever fillStyleSpecified is true. An
        /// explicit None therefore still produces a fill attribute.
        /// </summary>
        private FillStyle fillStyle = FillStyle.None;
        private bool fillStyleSpecified;
        private string fillColor;
        /// <summary>
        /// Three attributes from the LO_EXT namespace. They are stored as raw text and written back
        /// under the LO_EXT_NS prefix with the same constant names.
        /// </summary>
        private string extendedFillProperty1;
        private string extendedFillProperty2;
        private string extendedFillProperty3;
        private string secondaryFillColor;
        private string fillGradientStyle;
        /// <summary>
        /// -1 means unset. ToString writes any value above -1, so 0 counts as a real value: 0
        /// produces an attribute, while -1 or -5 produce nothing.
        /// </summary>
        private int gradientStepCount = -1;
        private string fillHatchStyle;
        /// <summary>
        /// Solid-hatch flag with its own Specified flag, so an explicit false survives a round
        /// trip.
        /// </summary>
        private bool isSolidFillHatch;
        private bool isSolidFillHatchSpecified;
        private string fillImage;
        private FillImageRenderingStyle fillImageRenderingStyle = FillImageRenderingStyle.None;
        /// <summary>
        /// Fill image sizes and reference offsets stay as raw strings, not Size objects, so no unit
        /// parsing happens and whatever text was read is written back after escaping.
        /// </summary>
        private string fillImageWidth;
        private string fillImageHeight;
        private string fillImageReferencePositionX;
        private string fillImageReferencePositionY;
        /// <summary>
        /// Enum form of the fill image reference point. It is separate from the X and Y strings
        /// above, and all three can be written together.
        /// </summary>
        private FillImageReferencePosition fillImageReferencePosition = FillImageReferencePosition.None;
        private string fillImageTileTranslation;
        /// <summary>
        /// Read from the OPACITY attribute in the drawing namespace, not from a fill-specific name,
        /// and written back under that same name.
        /// </summary>
        private string fillOpacity;
        private string fillGradientOpacity;
        private FillRule fillRule = FillRule.None;
        private string symbolColor;
        private AnimationType animationType = AnimationType.None;
        private AnimationDirection animationDirection = AnimationDirection.None;
        /// <summary>
        /// Plain booleans written only when true. A false from the input is not written back.
        /// </summary>
        private bool startAnimationInside;
        private bool stopAnimationInside;
        /// <summary>
        /// -1 means unset. 0 is above the sentinel and is written, so the value 0 appears in the
        /// output while -1 is left out.
        /// </summary>
        private int animationRepeat = -1;
        private string animationDelay;
        private string animationSteps;
        /// <summary>
        /// autoGrowWidth is a plain boolean written only when true. The neighbouring autoGrowHeight
        /// has a Specified flag and is written as false too.
        /// </summary>
        private bool autoGrowWidth;
        private bool autoGrowHeight;
        private bool autoGrowHeightSpecified;
        /// <summary>
        /// fitToSize has a Specified flag and is written as true or false. fitToContour does not
        /// and is written only when true.
        /// </summary>
        private bool fitToSize;
        private bool fitToSizeSpecified;        
        private bool fitToContour;        
        /// <summary>
        /// Wrap-contour flag with a Specified flag. Parse sets the flag before it converts the
        /// value.
        /// </summary>
        private bool wrapContour;
        private bool wrapContourSpecified;
        /// <summary>
        /// Text-area alignments and word-wrap type use the same None-means-unset rule as the other
        /// enums.
        /// </summary>
        private TextAreaHorizontalAlignment textAreaHorizontalAlignment = TextAreaHorizontalAlignment.None;
        private TextAreaVerticalAlignment textAreaVerticalAlignment = TextAreaVerticalAlignment.None;
        private WordWrapType wordWrapType = WordWrapType.None;
        private ColorMode colorMode = ColorMode.None;
        /// <summary>
        /// Colour inversion with a Specified flag, so an explicit false is kept.
        /// </summary>
        private bool enableColorInversion;
        private bool enableColorInversionSpecified;
        /// <summary>
        /// The six colour adjustments start at int.MinValue rather than -1, so every other integer,
        /// negatives included, counts as set and is written as a percentage. For example, adjustRed
        /// = -20 is written as -20%. Only int.MinValue itself means absent.
        /// </summary>
        private int adjustLuminance = int.MinValue;
        private int adjustContrast = int.MinValue;
        private int adjustGamma = int.MinValue;
        private int adjustRed = int.MinValue;
        private int adjustGreen = int.MinValue;
        private int adjustBlue = int.MinValue;
        /// <summary>
        /// -1 means unset. Values from 0 up are written with a percent sign, so 50 becomes 50% and
        /// 0 becomes 0%.
        /// </summary>
        private int adjustImageOpacity = -1;
        /// <summary>
        /// Drawing-namespace shadow, parsed into an enum by ShadowVisibilityParser. It is
        /// independent of the style-namespace shadow string.
        /// </summary>
        private ShadowVisibility shadowVisibility = ShadowVisibility.None;
        /// <summary>
        /// Shadow offsets and shadow colour stay as text. The colour goes through the non-empty
        /// guard in Parse; the offsets do not.
        /// </summary>
        private string shadowOffsetX;
        private string shadowOffsetY;
        private string shadowColor;
        /// <summary>
        /// -1 means unset. Values from 0 up are written with a percent sign appended.
        /// </summary>
        private int shadowOpacity = -1;
        /// <summary>
        /// Line spacing, distance and guide attributes stored as raw text and escaped on output.
        /// None of them is parsed, so their units are whatever the input used.
        /// </summary>
        private string startLineSpacingHorizontal;
        private string startLineSpacingVertical;
        private string endLineSpacingHorizontal;
        private string endLineSpacingVertical;
        private string lineDistance;
        private string guideOverhang;
        private string guideDistance;
        private string startGuide;
        private string endGuide;
        private Placing placing = Placing.None;
        /// <summary>
        /// Plain boolean written only when true.
        /// </summary>
        private bool isParallel;
        private MeasureHorizontalAlignment measureHorizontalAlignment= MeasureHorizontalAlignment.None;
        private MeasureVerticalAlignment measureVerticalAlignment = MeasureVerticalAlignment.None;
        private MeasureUnit measureUnit = MeasureUnit.None;
        private bool showMeasureUnit;
        /// <summary>
        /// -1 means unset, so 0 decimal places is a real value and is written.
        /// </summary>
        private int decimalPlaces = -1;
        private CaptionType captionType = CaptionType.None;
        private CaptionAngleType captionAngleType = CaptionAngleType.None;
        /// <summary>
        /// -1 means unset, so an angle of 0 is written. Parse reads it with ToInt, so only whole
        /// numbers are held.
        /// </summary>
        private int captionAngle = -1;
        private string captionGap;
        private CaptionEscapeDirection captionEscapeDirection = CaptionEscapeDirection.None;
        private string captionEscape;
        private string captionLineLength;
        /// <summary>
        /// Plain boolean written only when true.
        /// </summary>
        private bool captionFitLineLength;
        /// <summary>
        /// Position text from the SVG namespace. ToString writes x and y first, before every other
        /// attribute.
        /// </summary>
        private string x;
        private string y;
        private RunThrough runThrough = RunThrough.None;
        /// <summary>
        /// Kept as a string, not an int, so any text read is written back unchanged after escaping.
        /// </summary>
        private string wrappedParagraphCount;
        private string mirror;
        private string clipping;
        private ProtectType protect = ProtectType.None;
        private WrapInfluence wrapInfluenceOnPosition = WrapInfluence.None;
        /// <summary>
        /// -1 means unset. Values from 0 up are written with a percent sign, the same as the
        /// opacities.
        /// </summary>
        private int backgroundTransparency = -1;
        private Odf.Styles.WritingMode writingMode = Odf.Styles.WritingMode.None;
        /// <summary>
        /// -1 means unset. Values from 0 up are written as plain integers with no percent sign.
        /// </summary>
        private int oldDrawAspect = -1;
        /// <summary>
        /// Visible-area bounds as Size objects. They are the last attributes ToString writes.
        /// </summary>
        private Size visibleAreaLeft;
        private Size visibleAreaTop;
        private Size visibleAreaWidth;
        private Size visibleAreaHeight;
        /// <summary>
        /// The only child element this class keeps. Parse's loop fills it, and ToString writes its
        /// markup between the opening and closing tags.
        /// </summary>
        private BackgroundImage backgroundImage;

        /// <summary>
        /// Creates a new graphic properties object.
        /// </summary>
        public GraphicProperties()
        {
        }

        /// <summary>
        /// Expects input.Reader to be on a graphic-properties start tag, because Parse reads the
        /// attributes from the current node before moving. On return the reader is on that
        /// element's end tag, or still on the element if it was self-closing, and the caller moves
        /// on from there.
        /// </summary>
        internal GraphicProperties(Input input)
        {
            Parse(input);
        }

        /// <summary>
        /// Works in two phases: attribute lookups that leave the reader where it is, then a loop
        /// that moves it through the content. The attributes have to come first, because once Read
        /// leaves the start tag, GetAttribute no longer sees them.
        /// </summary>
        private void Parse(Input input)
        {
            // GetAttribute returns null for a missing attribute, as XmlReader does. Each field in
            // this first group therefore stays null when the attribute is absent, but becomes an
            // empty string when it is present and empty.
            shadow = input.Reader.GetAttribute(XmlConstants.SHADOW, ElementNamespace.Get(XmlConstants.STYLE));
            strokeDash = input.Reader.GetAttribute(XmlConstants.STROKE_DASH, ElementNamespace.Get(XmlConstants.DRAWING));
            additionalStrokeDashStyles = input.Reader.GetAttribute(XmlConstants.ADDITIONAL_STROKE_DASH_STYLES, ElementNamespace.Get(XmlConstants.DRAWING));
            strokeStartMarker = input.Reader.GetAttribute(XmlConstants.STROKE_START_MARKER, ElementNamespace.Get(XmlConstants.DRAWING));
            strokeEndMarker = input.Reader.GetAttribute(XmlConstants.STROKE_END_MARKER, ElementNamespace.Get(XmlConstants.DRAWING));
            strokeOpacity = input.Reader.GetAttribute(XmlConstants.STROKE_OPACITY, ElementNamespace.Get(XmlConstants.SVG));
            strokeLineCap = input.Reader.GetAttribute(XmlConstants.STROKE_LINECAP, ElementNamespace.Get(XmlConstants.SVG));
            fillGradientStyle = input.Reader.GetAttribute(XmlConstants.FILL_GRADIENT_STYLE, ElementNamespace.Get(XmlConstants.DRAWING));
            fillHatchStyle = input.Reader.GetAttribute(XmlConstants.FILL_HATCH_STYLE, ElementNamespace.Get(XmlConstants.DRAWING));
            fillImage = input.Reader.GetAttribute(XmlConstants.FILL_IMAGE, ElementNamespace.Get(XmlConstants.DRAWING));
            fillImageWidth = input.Reader.GetAttribute(XmlConstants.FILL_IMAGE_WIDTH, ElementNamespace.Get(XmlConstants.DRAWING));
            fillImageHeight = input.Reader.GetAttribute(XmlConstants.FILL_IMAGE_HEIGHT, ElementNamespace.Get(XmlConstants.DRAWING));
            fillImageReferencePositionX = input.Reader.GetAttribute(XmlConstants.FILL_IMAGE_REF_POINT_X, ElementNamespace.Get(XmlConstants.DRAWING));
            fillImageReferencePositionY = input.Reader.GetAttribute(XmlConstants.FILL_IMAGE_REF_POINT_Y, ElementNamespace.Get(XmlConstants.DRAWING));
            fillImageTileTranslation = input.Reader.GetAttribute(XmlConstants.FILL_IMAGE_TILE_TRANSLATION, ElementNamespace.Get(XmlConstants.DRAWING));
            fillOpacity = input.Reader.GetAttribute(XmlConstants.OPACITY, ElementNamespace.Get(XmlConstants.DRAWING));
            fillGradientOpacity = input.Reader.GetAttribute(XmlConstants.FILL_GRADIENT_OPACITY, ElementNamespace.Get(XmlConstants.DRAWING));
            // The three extended fill attributes are looked up in the LO_EXT namespace. Attributes
            // with the same local names in other namespaces are not picked up.
            extendedFillProperty1 = input.Reader.GetAttribute(XmlConstants.EXTENDED_FILL_PROPERTY_1, ElementNamespace.Get(XmlConstants.LO_EXT));
            extendedFillProperty2 = input.Reader.GetAttribute(XmlConstants.EXTENDED_FILL_PROPERTY_2, ElementNamespace.Get(XmlConstants.LO_EXT));
            extendedFillProperty3 = input.Reader.GetAttribute(XmlConstants.EXTENDED_FILL_PROPERTY_3, ElementNamespace.Get(XmlConstants.LO_EXT));
            animationDelay = input.Reader.GetAttribute(XmlConstants.ANIMATION_DELAY, ElementNamespace.Get(XmlConstants.TEXT));
            animationSteps = input.Reader.GetAttribute(XmlConstants.ANIMATION_STEPS, ElementNamespace.Get(XmlConstants.TEXT));
            shadowOffsetX = input.Reader.GetAttribute(XmlConstants.SHADOW_OFFSET_X, ElementNamespace.Get(XmlConstants.DRAWING));
            shadowOffsetY = input.Reader.GetAttribute(XmlConstants.SHADOW_OFFSET_Y, ElementNamespace.Get(XmlConstants.DRAWING));
            startLineSpacingHorizontal = input.Reader.GetAttribute(XmlConstants.START_LINE_SPACING_HORIZONTAL, ElementNamespace.Get(XmlConstants.DRAWING));
            startLineSpacingVertical = input.Reader.GetAttribute(XmlConstants.START_LINE_SPACING_VERTICAL, ElementNamespace.Get(XmlConstants.DRAWING));
            endLineSpacingHorizontal = input.Reader.GetAttribute(XmlConstants.END_LINE_SPACING_HORIZONTAL, ElementNamespace.Get(XmlConstants.DRAWING));
            endLineSpacingVertical = input.Reader.GetAttribute(XmlConstants.END_LINE_SPACING_VERTICAL, ElementNamespace.Get(XmlConstants.DRAWING));
            lineDistance = input.Reader.GetAttribute(XmlConstants.LINE_DISTANCE, ElementNamespace.Get(XmlConstants.DRAWING));
            guideOverhang = input.Reader.GetAttribute(XmlConstants.GUIDE_OVERHANG, ElementNamespace.Get(XmlConstants.DRAWING));
            guideDistance = input.Reader.GetAttribute(XmlConstants.GUIDE_DISTANCE, ElementNamespace.Get(XmlConstants.DRAWING));
            startGuide = input.Reader.GetAttribute(XmlConstants.START_GUIDE, ElementNamespace.Get(XmlConstants.DRAWING));
            endGuide = input.Reader.GetAttribute(XmlConstants.END_GUIDE, ElementNamespace.Get(XmlConstants.DRAWING));
            captionGap = input.Reader.GetAttribute(XmlConstants.CAPTION_GAP, ElementNamespace.Get(XmlConstants.DRAWING));
            captionEscape = input.Reader.GetAttribute(XmlConstants.CAPTION_ESCAPE, ElementNamespace.Get(XmlConstants.DRAWING));
            captionLineLength = input.Reader.GetAttribute(XmlConstants.CAPTION_LINE_LENGTH, ElementNamespace.Get(XmlConstants.DRAWING));
            // x and y come from the SVG namespace, like the stroke width and opacity attributes.
            x = input.Reader.GetAttribute(XmlConstants.X, ElementNamespace.Get(XmlConstants.SVG));
            y = input.Reader.GetAttribute(XmlConstants.Y, ElementNamespace.Get(XmlConstants.SVG));
            wrappedParagraphCount = input.Reader.GetAttribute(XmlConstants.NUMBER_WRAPPED_PARAGRAPHS, ElementNamespace.Get(XmlConstants.STYLE));
            mirror = input.Reader.GetAttribute(XmlConstants.MIRROR, ElementNamespace.Get(XmlConstants.STYLE));
            // clip is read from the FORMAT namespace, which ToString writes back under the FO_NS
            // prefix.
            clipping = input.Reader.GetAttribute(XmlConstants.CLIP, ElementNamespace.Get(XmlConstants.FORMAT));

            // From here on, each attribute is fetched into this shared local and assigned only
            // when it is non-null and non-empty. An empty value leaves the field at its default
            // instead of overwriting it with an empty string or handing it to a parser. For the
            // colours, an empty value is treated exactly like a missing one.
            string attribute = input.Reader.GetAttribute(XmlConstants.STROKE_COLOR, ElementNamespace.Get(XmlConstants.SVG));
            if (attribute != null && attribute.Length > 0)
            {
                strokeColor = attribute;
            }
            attribute = input.Reader.GetAttribute(XmlConstants.FILL_COLOR, ElementNamespace.Get(XmlConstants.DRAWING));
            if (attribute != null && attribute.Length > 0)
            {
                fillColor = attribute;
            }
            attribute = input.Reader.GetAttribute(XmlConstants.SECONDARY_FILL_COLOR, ElementNamespace.Get(XmlConstants.DRAWING));
            if (attribute != null && attribute.Length > 0)
            {
                secondaryFillColor = attribute;
            }
            attribute = input.Reader.GetAttribute(XmlConstants.SYMBOL_COLOR, ElementNamespace.Get(XmlConstants.DRAWING));
            if (attribute != null && attribute.Length > 0)
            {
                symbolColor = attribute;
            }
            attribute = input.Reader.GetAttribute(XmlConstants.SHADOW_COLOR, ElementNamespace.Get(XmlConstants.DRAWING));
            if (attribute != null && attribute.Length > 0)
            {
                shadowColor = attribute;
            }
            attribute = input.Reader.GetAttribute(XmlConstants.BACKGROUND_COLOR, ElementNamespace.Get(XmlConstants.FORMAT));
            if (attribute != null && attribute.Length > 0)
            {
                backgroundColor = attribute;
            }
            // Read from the drawing namespace, unlike the minimum and maximum sizes below, which
            // come from the FORMAT namespace.
            attribute = input.Reader.GetAttribute(XmlConstants.WIDTH, ElementNamespace.Get(XmlConstants.DRAWING));
            if (attribute != null && attribute.Length > 0)
            {
                // The Size constructor parses the raw text. The guard above means it never
                // receives null or an empty string.
                width = new Size(attribute);
            }
            attribute = input.Reader.GetAttribute(XmlConstants.MIN_HEIGHT, ElementNamespace.Get(XmlConstants.FORMAT));
            if (attribute != null && attribute.Length > 0)
            {
                minimumHeight = new Size(attribute);
            }
            attribute = input.Reader.GetAttribute(XmlConstants.MIN_WIDTH, ElementNamespace.Get(XmlConstants.FORMAT));
            if (attribute != null && attribute.Length > 0)
            {
                minimumWidth = new Size(attribute);
            }
            attribute = input.Reader.GetAttribute(XmlConstants.MAX_HEIGHT, ElementNamespace.Get(XmlConstants.FORMAT));
            if (attribute != null && attribute.Length > 0)
            {
                maximumHeight = new Size(attribute);
            }
            attribute = input.Reader.GetAttribute(XmlConstants.MAX_WIDTH, ElementNamespace.Get(XmlConstants.FORMAT));
            if (attribute != null && attribute.Length > 0)
            {
                maximumWidth = new Size(attribute);
            }
            attribute = input.Reader.GetAttribute(XmlConstants.MARGIN, ElementNamespace.Get(XmlConstants.FORMAT));
            if (attribute != null && attribute.Length > 0)
            {
                margin = new Size(attribute);
            }
            attribute = input.Reader.GetAttribute(XmlConstants.MARGIN_LEFT, ElementNamespace.Get(XmlConstants.FORMAT));
            if (attribute != null && attribute.Length > 0)
            {
                leftMargin = new Size(attribute);
            }
            attribute = input.Reader.GetAttribute(XmlConstants.MARGIN_RIGHT, ElementNamespace.Get(XmlConstants.FORMAT));
            if (attribute != null && attribute.Length > 0)
            {
                rightMargin = new Size(attribute);
            }
            attribute = input.Reader.GetAttribute(XmlConstants.MARGIN_TOP, ElementNamespace.Get(XmlConstants.FORMAT));
            if (attribute != null && attribute.Length > 0)
            {
                topMargin = new Size(attribute);
            }
            attribute = input.Reader.GetAttribute(XmlConstants.MARGIN_BOTTOM, ElementNamespace.Get(XmlConstants.FORMAT));
            if (attribute != null && attribute.Length > 0)
            {
                bottomMargin = new Size(attribute);
            }
            // Borders come from the FORMAT namespace and are parsed by the Border constructor. The
            // side borders are read even when the shorthand is present, so all five can be filled
            // in after Parse.
            attribute = input.Reader.GetAttribute(XmlConstants.BORDER, ElementNamespace.Get(XmlConstants.FORMAT));
            if (attribute != null && attribute.Length > 0)
            {
                border = new Border(attribute);
            }
            attribute = input.Reader.GetAttribute(XmlConstants.BORDER_LEFT, ElementNamespace.Get(XmlConstants.FORMAT));
            if (attribute != null && attribute.Length > 0)
            {
                leftBorder = new Border(attribute);
            }
            attribute = input.Reader.GetAttribute(XmlConstants.BORDER_RIGHT, ElementNamespace.Get(XmlConstants.FORMAT));
            if (attribute != null && attribute.Length > 0)
            {
                rightBorder = new Border(attribute);
            }
            attribute = input.Reader.GetAttribute(XmlConstants.BORDER_TOP, ElementNamespace.Get(XmlConstants.FORMAT));
            if (attribute != null && attribute.Length > 0)
            {
                topBorder = new Border(attribute);
            }
            attribute = input.Reader.GetAttribute(XmlConstants.BORDER_BOTTOM, ElementNamespace.Get(XmlConstants.FORMAT));
            if (attribute != null && attribute.Length > 0)
            {
                bottomBorder = new Border(attribute);
            }
            // Line widths are looked up in the STYLE namespace, not the FORMAT namespace used for
            // the borders themselves.
            attribute = input.Reader.GetAttribute(XmlConstants.BORDER_LINE_WIDTH, ElementNamespace.Get(XmlConstants.STYLE));
            if (attribute != null && attribute.Length > 0)
            {
                borderLineWidth = new BorderLineWidth(attribute);
            }
            attribute = input.Reader.GetAttribute(XmlConstants.BORDER_LINE_WIDTH_LEFT, ElementNamespace.Get(XmlConstants.STYLE));
            if (attribute != null && attribute.Length > 0)
            {
                leftBorderLineWidth = new BorderLineWidth(attribute);
            }
            attribute = input.Reader.GetAttribute(XmlConstants.BORDER_LINE_WIDTH_RIGHT, ElementNamespace.Get(XmlConstants.STYLE));
            if (attribute != null && attribute.Length > 0)
            {
                rightBorderLineWidth = new BorderLineWidth(attribute);
            }
            attribute = input.Reader.GetAttribute(XmlConstants.BORDER_LINE_WIDTH_TOP, ElementNamespace.Get(XmlConstants.STYLE));
            if (attribute != null && attribute.Length > 0)
            {
                topBorderLineWidth = new BorderLineWidth(attribute);
            }
            attribute = input.Reader.GetAttribute(XmlConstants.BORDER_LINE_WIDTH_BOTTOM, ElementNamespace.Get(XmlConstants.STYLE));
            if (attribute != null && attribute.Length > 0)
            {
                bottomBorderLineWidth = new BorderLineWidth(attribute);
            }
            attribute = input.Reader.GetAttribute(XmlConstants.PADDING, ElementNamespace.Get(XmlConstants.FORMAT));
            if (attribute != null && attribute.Length > 0)
            {
                padding = new Size(attribute);
            }
            attribute = input.Reader.GetAttribute(XmlConstants.PADDING_LEFT, ElementNamespace.Get(XmlConstants.FORMAT));
            if (attribute != null && attribute.Length > 0)
            {
                leftPadding = new Size(attribute);
            }
            attribute = input.Reader.GetAttribute(XmlConstants.PADDING_RIGHT, ElementNamespace.Get(XmlConstants.FORMAT));
            if (attribute != null && attribute.Length > 0)
            {
                rightPadding = new Size(attribute);
            }
            attribute = input.Reader.GetAttribute(XmlConstants.PADDING_TOP, ElementNamespace.Get(XmlConstants.FORMAT));
            if (attribute != null && attribute.Length > 0)
            {
                topPadding = new Size(attribute);
            }
            attribute = input.Reader.GetAttribute(XmlConstants.PADDING_BOTTOM, ElementNamespace.Get(XmlConstants.FORMAT));
            if (attribute != null && attribute.Length > 0)
            {
                bottomPadding = new Size(attribute);
            }
            attribute = input.Reader.GetAttribute(XmlConstants.PRINT_CONTENT, ElementNamespace.Get(XmlConstants.STYLE));
            if (attribute != null && attribute.Length > 0)
            {
                // StringParser.ToBoolean converts the text. printContent has no Specified flag, so
                // a parsed false is the same as no attribute.
                printContent = StringParser.ToBoolean(attribute);
            }
            attribute = input.Reader.GetAttribute(XmlConstants.HORIZONTAL_POS, ElementNamespace.Get(XmlConstants.STYLE));
            if (attribute != null && attribute.Length > 0)
            {
                // Each enum uses its own parser, and ToString later calls that parser's ToString
                // to turn the value back into text.
                horizontalPosition = HorizontalPositionParser.Parse(attribute);
            }
            attribute = input.Reader.GetAttribute(XmlConstants.VERTICAL_POS, ElementNamespace.Get(XmlConstants.STYLE));
            if (attribute != null && attribute.Length > 0)
            {
                verticalPosition = VerticalPositionParser.Parse(attribute);
            }
            attribute = input.Reader.GetAttribute(XmlConstants.HORIZONTAL_REL, ElementNamespace.Get(XmlConstants.STYLE));
            if (attribute != null && attribute.Length > 0)
            {
                horizontalRelation = HorizontalRelationParser.Parse(attribute);
            }
            attribute = input.Reader.GetAttribute(XmlConstants.VERTICAL_REL, ElementNamespace.Get(XmlConstants.STYLE));
            if (attribute != null && attribute.Length > 0)
            {
                verticalRelation = VerticalRelationParser.Parse(attribute);
            }
            attribute = input.Reader.GetAttribute(XmlConstants.ANCHOR_TYPE, ElementNamespace.Get(XmlConstants.TEXT));
            if (attribute != null && attribute.Length > 0)
            {
                anchorType = AnchorTypeParser.Parse(attribute);
            }
            attribute = input.Reader.GetAttribute(XmlConstants.ANCHOR_PAGE_NUMBER, ElementNamespace.Get(XmlConstants.TEXT));
            if (attribute != null && attribute.Length > 0)
            {
                // Parsed with ToInt. A parsed 0 is stored but never written back, because ToString
                // needs a value above zero.
                anchorPageNumber = StringParser.ToInt(attribute);
            }
            attribute = input.Reader.GetAttribute(XmlConstants.FLOW_WITH_TEXT, ElementNamespace.Get(XmlConstants.STYLE));
            if (attribute != null && attribute.Length > 0)
            {
                // The value and its Specified flag are set together, so the flag is true only when
                // the attribute was really present and non-empty.
                flowWithText = StringParser.ToBoolean(attribute);
                flowWithTextSpecified = true;
            }
            attribute = input.Reader.GetAttribute(XmlConstants.WRAP, ElementNamespace.Get(XmlConstants.STYLE));
            if (attribute != null && attribute.Length > 0)
            {
                wrap = WrapParser.Parse(attribute);
            }
            attribute = input.Reader.GetAttribute(XmlConstants.STROKE, ElementNamespace.Get(XmlConstants.DRAWING));
            if (attribute != null && attribute.Length > 0)
            {
                // The flag is set before parsing, so the stroke attribute is written back whatever
                // StrokeStyleParser returns for the text.
                strokeStyleSpecified = true;
                strokeStyle = StrokeStyleParser.Parse(attribute);
            }
            attribute = input.Reader.GetAttribute(XmlConstants.STROKE_WIDTH, ElementNamespace.Get(XmlConstants.SVG));
            if (attribute != null && attribute.Length > 0)
            {
                strokeWidth = new Size(attribute);
            }
            attribute = input.Reader.GetAttribute(XmlConstants.STROKE_START_MARKER_WIDTH, ElementNamespace.Get(XmlConstants.DRAWING));
            if (attribute != null && attribute.Length > 0)
            {
                strokeStartMarkerWidth = new Size(attribute);
            }
            attribute = input.Reader.GetAttribute(XmlConstants.STROKE_END_MARKER_WIDTH, ElementNamespace.Get(XmlConstants.DRAWING));
            if (attribute != null && attribute.Length > 0)
            {
                strokeEndMarkerWidth = new Size(attribute);
            }
            attribute = input.Reader.GetAttribute(XmlConstants.STROKE_START_MARKER_CENTER, ElementNamespace.Get(XmlConstants.DRAWING));
            if (attribute != null && attribute.Length > 0)
            {
                strokeStartMarkerCenter = StringParser.ToBoolean(attribute);
                strokeStartMarkerCenterSpecified = true;
            }
            attribute = input.Reader.GetAttribute(XmlConstants.STROKE_END_MARKER_CENTER, ElementNamespace.Get(XmlConstants.DRAWING));
            if (attribute != null && attribute.Length > 0)
            {
                strokeEndMarkerCenter = StringParser.ToBoolean(attribute);
                strokeEndMarkerCenterSpecified = true;
            }
            attribute = input.Reader.GetAttribute(XmlConstants.STROKE_LINEJOIN, ElementNamespace.Get(XmlConstants.DRAWING));
            if (attribute != null && attribute.Length > 0)
            {
                strokeLineJoin = StrokeLineJoinParser.Parse(attribute);
            }
            attribute = input.Reader.GetAttribute(XmlConstants.FILL, ElementNamespace.Get(XmlConstants.DRAWING));
            if (attribute != null && attribute.Length > 0)
            {
                // Same order as for the stroke style: the flag first, then the parsed enum.
                fillStyleSpecified = true;
                fillStyle = FillStyleParser.Parse(attribute);
            }
            attribute = input.Reader.GetAttribute(XmlConstants.GRADIENT_STEP_COUNT, ElementNamespace.Get(XmlConstants.DRAWING));
            if (attribute != null && attribute.Length > 0)
            {
                // Any parsed integer, 0 included, is stored. Only values of -1 or below are
                // treated as unset later.
                gradientStepCount = StringParser.ToInt(attribute);
            }
            attribute = input.Reader.GetAttribute(XmlConstants.FILL_HATCH_SOLID, ElementNamespace.Get(XmlConstants.DRAWING));
            if (attribute != null && attribute.Length > 0)
            {
                isSolidFillHatch = StringParser.ToBoolean(attribute);
                isSolidFillHatchSpecified = true;
            }
            attribute = input.Reader.GetAttribute(XmlConstants.FILL_IMAGE_RENDERING_STYLE, ElementNamespace.Get(XmlConstants.STYLE));
            if (attribute != null && attribute.Length > 0)
            {
                fillImageRenderingStyle = FillImageRenderingStyleParser.Parse(attribute);
            }
            attribute = input.Reader.GetAttribute(XmlConstants.FILL_IMAGE_REF_POINT, ElementNamespace.Get(XmlConstants.DRAWING));
            if (attribute != null && attribute.Length > 0)
            {
                fillImageReferencePosition = FillImageReferencePositionParser.Parse(attribute);
            }
            attribute = input.Reader.GetAttribute(XmlConstants.FILL_RULE, ElementNamespace.Get(XmlConstants.SVG));
            if (attribute != null && attribute.Length > 0)
            {
                fillRule = FillRuleParser.Parse(attribute);
            }
            attribute = input.Reader.GetAttribute(XmlConstants.ANIMATION, ElementNamespace.Get(XmlConstants.TEXT));
            if (attribute != null && attribute.Length > 0)
            {
                animationType = AnimationTypeParser.Parse(attribute);
            }
            attribute = input.Reader.GetAttribute(XmlConstants.ANIMATION_DIRECTION, ElementNamespace.Get(XmlConstants.TEXT));
            if (attribute != null && attribute.Length > 0)
            {
                animationDirection = AnimationDirectionParser.Parse(attribute);
            }
            attribute = input.Reader.GetAttribute(XmlConstants.ANIMATION_START_INSIDE, ElementNamespace.Get(XmlConstants.TEXT));
            if (attribute != null && attribute.Length > 0)
            {
                startAnimationInside = StringParser.ToBoolean(attribute);
            }
            attribute = input.Reader.GetAttribute(XmlConstants.ANIMATION_STOP_INSIDE, ElementNamespace.Get(XmlConstants.TEXT));
            if (attribute != null && attribute.Length > 0)
            {
                stopAnimationInside = StringParser.ToBoolean(attribute);
            }
            attribute = input.Reader.GetAttribute(XmlConstants.ANIMATION_REPEAT, ElementNamespace.Get(XmlConstants.TEXT));
            if (attribute != null && attribute.Length > 0)
            {
                animationRepeat = StringParser.ToInt(attribute);
            }
            attribute = input.Reader.GetAttribute(XmlConstants.AUTO_GROW_WIDTH, ElementNamespace.Get(XmlConstants.DRAWING));
            if (attribute != null && attribute.Length > 0)
            {
                autoGrowWidth = StringParser.ToBoolean(attribute);
            }
            attribute = input.Reader.GetAttribute(XmlConstants.AUTO_GROW_HEIGHT, ElementNamespace.Get(XmlConstants.DRAWING));
            if (attribute != null && attribute.Length > 0)
            {
                autoGrowHeight = StringParser.ToBoolean(attribute);
                autoGrowHeightSpecified = true;
            }
            attribute = input.Reader.GetAttribute(XmlConstants.FIT_TO_SIZE, ElementNamespace.Get(XmlConstants.DRAWING));
            if (attribute != null && attribute.Length > 0)
            { 
                fitToSize = StringParser.ToBoolean(attribute);
                fitToSizeSpecified = true;
            }
            attribute = input.Reader.GetAttribute(XmlConstants.FIT_TO_CONTOUR, ElementNamespace.Get(XmlConstants.DRAWING));
            if (attribute != null && attribute.Length > 0)
            {
                fitToContour = StringParser.ToBoolean(attribute);
            }
            attribute = input.Reader.GetAttribute(XmlConstants.WRAP_CONTOUR, ElementNamespace.Get(XmlConstants.STYLE));
            if (attribute != null && attribute.Length > 0)
            {
                // The flag is set before the value is converted, so the wrap-contour attribute is
                // written back as true or false from now on.
                wrapContourSpecified = true;
                wrapContour = StringParser.ToBoolean(attribute);
            }
            attribute = input.Reader.GetAttribute(XmlConstants.TEXT_AREA_HORIZONTAL_ALIGN, ElementNamespace.Get(XmlConstants.DRAWING));
            if (attribute != null && attribute.Length > 0)
            {
                textAreaHorizontalAlignment = TextAreaHorizontalAlignmentParser.Parse(attribute);
            }
            attribute = input.Reader.GetAttribute(XmlConstants.TEXT_AREA_VERTICAL_ALIGN, ElementNamespace.Get(XmlConstants.DRAWING));
            if (attribute != null && attribute.Length > 0)
            {
                textAreaVerticalAlignment = TextAreaVerticalAlignmentParser.Parse(attribute);
            }
            attribute = input.Reader.GetAttribute(XmlConstants.TEXT_WORDWRAP, ElementNamespace.Get(XmlConstants.FORMAT));
            if (attribute != null && attribute.Length > 0)
            {
                wordWrapType = WordWrapTypeParser.Parse(attribute);
            }
            attribute = input.Reader.GetAttribute(XmlConstants.COLOR_MODE, ElementNamespace.Get(XmlConstants.DRAWING));
            if (attribute != null && attribute.Length > 0)
            {
                colorMode = ColorModeParser.Parse(attribute);
            }
            attribute = input.Reader.GetAttribute(XmlConstants.COLOR_INVERSION, ElementNamespace.Get(XmlConstants.DRAWING));
            if (attribute != null && attribute.Length > 0)
            {
                enableColorInversionSpecified = true;
                enableColorInversion = StringParser.ToBoolean(attribute);
            }
            attribute = input.Reader.GetAttribute(XmlConstants.ADJUST_LUMINANCE, ElementNamespace.Get(XmlConstants.DRAWING));
            if (attribute != null && attribute.Length > 0)
            {
                // StringParser.ToPercent produces the int stored here. ToString writes it back
                // with a percent sign appended.
                adjustLuminance = StringParser.ToPercent(attribute);
            }
            attribute = input.Reader.GetAttribute(XmlConstants.ADJUST_CONTRAST, ElementNamespace.Get(XmlConstants.DRAWING));
            if (attribute != null && attribute.Length > 0)
            {
                adjustContrast = StringParser.ToPercent(attribute);
            }
            attribute = input.Reader.GetAttribute(XmlConstants.ADJUST_GAMMA, ElementNamespace.Get(XmlConstants.DRAWING));
            if (attribute != null && attribute.Length > 0)
            {
                adjustGamma = StringParser.ToPercent(attribute);
            }
            attribute = input.Reader.GetAttribute(XmlConstants.ADJUST_RED, ElementNamespace.Get(XmlConstants.DRAWING));
            if (attribute != null && attribute.Length > 0)
            {
                adjustRed = StringParser.ToPercent(attribute);
            }
            attribute = input.Reader.GetAttribute(XmlConstants.ADJUST_GREEN, ElementNamespace.Get(XmlConstants.DRAWING));
            if (attribute != null && attribute.Length > 0)
            {
                adjustGreen = StringParser.ToPercent(attribute);
            }
            attribute = input.Reader.GetAttribute(XmlConstants.ADJUST_BLUE, ElementNamespace.Get(XmlConstants.DRAWING));
            if (attribute != null && attribute.Length > 0)
            {
                adjustBlue = StringParser.ToPercent(attribute);
            }
            attribute = input.Reader.GetAttribute(XmlConstants.IMAGE_OPACITY, ElementNamespace.Get(XmlConstants.DRAWING));
            if (attribute != null && attribute.Length > 0)
            {
                // Stored through ToPercent into the field that starts at -1, so a parsed 0 counts
                // as set and is written.
                adjustImageOpacity = StringParser.ToPercent(attribute);
            }
            // A second SHADOW lookup, this time in the drawing namespace. It leaves the
            // style-namespace shadow read at the top untouched, because GetAttribute matches on
            // both local name and namespace.
            attribute = input.Reader.GetAttribute(XmlConstants.SHADOW, ElementNamespace.Get(XmlConstants.DRAWING));
            if (attribute != null && attribute.Length > 0)
            {
                shadowVisibility = ShadowVisibilityParser.Parse(attribute);
            }
            attribute = input.Reader.GetAttribute(XmlConstants.SHADOW_OPACITY, ElementNamespace.Get(XmlConstants.DRAWING));
            if (attribute != null && attribute.Length > 0)
            {
                shadowOpacity = StringParser.ToPercent(attribute);
            }
            attribute = input.Reader.GetAttribute(XmlConstants.PLACING, ElementNamespace.Get(XmlConstants.DRAWING));
            if (attribute != null && attribute.Length > 0)
            {
                placing = PlacingParser.Parse(attribute);
            }
            attribute = input.Reader.GetAttribute(XmlConstants.PARALLEL, ElementNamespace.Get(XmlConstants.DRAWING));
            if (attribute != null && attribute.Length > 0)
            {
                isParallel = StringParser.ToBoolean(attribute);
            }
            attribute = input.Reader.GetAttribute(XmlConstants.MEASURE_HORIZONTAL_ALIGN, ElementNamespace.Get(XmlConstants.DRAWING));
            if (attribute != null && attribute.Length > 0)
            {
                measureHorizontalAlignment = MeasureHorizontalAlignmentParser.Parse(attribute);
            }
            attribute = input.Reader.GetAttribute(XmlConstants.MEASURE_VERTICAL_ALIGN, ElementNamespace.Get(XmlConstants.DRAWING));
            if (attribute != null && attribute.Length > 0)
            {
                measureVerticalAlignment = MeasureVerticalAlignmentParser.Parse(attribute);
            }
            attribute = input.Reader.GetAttribute(XmlConstants.MEASURE_UNIT, ElementNamespace.Get(XmlConstants.DRAWING));
            if (attribute != null && attribute.Length > 0)
            {
                measureUnit = MeasureUnitParser.Parse(attribute);
            }
            attribute = input.Reader.GetAttribute(XmlConstants.MEASURE_SHOW_UNIT, ElementNamespace.Get(XmlConstants.DRAWING));
            if (attribute != null && attribute.Length > 0)
            {
                showMeasureUnit = StringParser.ToBoolean(attribute);
            }
            attribute = input.Reader.GetAttribute(XmlConstants.DECIMAL_PLACES, ElementNamespace.Get(XmlConstants.DRAWING));
            if (attribute != null && attribute.Length > 0)
            {
                decimalPlaces = StringParser.ToInt(attribute);
            }
            attribute = input.Reader.GetAttribute(XmlConstants.CAPTION_TYPE, ElementNamespace.Get(XmlConstants.DRAWING));
            if (attribute != null && attribute.Length > 0)
            {
                captionType = CaptionTypeParser.Parse(attribute);
            }
            attribute = input.Reader.GetAttribute(XmlConstants.CAPTION_ANGLE_TYPE, ElementNamespace.Get(XmlConstants.DRAWING));
            if (attribute != null && attribute.Length > 0)
            {
                captionAngleType = CaptionAngleTypeParser.Parse(attribute);
            }
            attribute = input.Reader.GetAttribute(XmlConstants.CAPTION_ANGLE, ElementNamespace.Get(XmlConstants.DRAWING));
            if (attribute != null && attribute.Length > 0)
            {
                // ToInt gives an integer angle. Anything from 0 up is written back.
                captionAngle = StringParser.ToInt(attribute);
            }
            attribute = input.Reader.GetAttribute(XmlConstants.CAPTION_ESCAPE_DIRECTION, ElementNamespace.Get(XmlConstants.DRAWING));
            if (attribute != null && attribute.Length > 0)
            {
                captionEscapeDirection = CaptionEscapeDirectionParser.Parse(attribute);
            }
            attribute = input.Reader.GetAttribute(XmlConstants.CAPTION_FIT_LINE_LENGTH, ElementNamespace.Get(XmlConstants.DRAWING));
            if (attribute != null && attribute.Length > 0)
            {
                captionFitLineLength = StringParser.ToBoolean(attribute);
            }
            attribute = input.Reader.GetAttribute(XmlConstants.RUNTHROUGH, ElementNamespace.Get(XmlConstants.STYLE));
            if (attribute != null && attribute.Length > 0)
            {
                runThrough = RunThroughParser.Parse(attribute);
            }
            attribute = input.Reader.GetAttribute(XmlConstants.PROTECT, ElementNamespace.Get(XmlConstants.STYLE));
            if (attribute != null && attribute.Length > 0)
            {
                protect = ProtectTypeParser.Parse(attribute);
            }
            attribute = input.Reader.GetAttribute(XmlConstants.WRAP_INFLUENCE_ON_POSITION, ElementNamespace.Get(XmlConstants.DRAWING));
            if (attribute != null && attribute.Length > 0)
            {
                wrapInfluenceOnPosition = WrapInfluenceParser.Parse(attribute);
            }
            attribute = input.Reader.GetAttribute(XmlConstants.BACKGROUND_TRANSPARENCY, ElementNamespace.Get(XmlConstants.STYLE));
            if (attribute != null && attribute.Length > 0)
            {
                // Transparency goes through ToPercent, the same conversion as the colour
                // adjustments, but it uses -1 as its unset marker.
                backgroundTransparency = StringParser.ToPercent(attribute);
            }
            attribute = input.Reader.GetAttribute(XmlConstants.WRITING_MODE, ElementNamespace.Get(XmlConstants.STYLE));
            if (attribute != null && attribute.Length > 0)
            {
                writingMode = WritingModeParser.Parse(attribute);
            }
            attribute = input.Reader.GetAttribute(XmlConstants.OLD_DRAW_ASPECT, ElementNamespace.Get(XmlConstants.DRAWING));
            if (attribute != null && attribute.Length > 0)
            {
                // Parsed with ToInt. Unlike the percentage fields, it is written back without a
                // percent sign.
                oldDrawAspect = StringParser.ToInt(attribute);
            }
            attribute = input.Reader.GetAttribute(XmlConstants.VISIBLE_AREA_LEFT, ElementNamespace.Get(XmlConstants.DRAWING));
            if (attribute != null && attribute.Length > 0)
            {
                visibleAreaLeft = new Size(attribute);
            }
            attribute = input.Reader.GetAttribute(XmlConstants.VISIBLE_AREA_TOP, ElementNamespace.Get(XmlConstants.DRAWING));
            if (attribute != null && attribute.Length > 0)
            {
                visibleAreaTop = new Size(attribute);
            }
            attribute = input.Reader.GetAttribute(XmlConstants.VISIBLE_AREA_WIDTH, ElementNamespace.Get(XmlConstants.DRAWING));
            if (attribute != null && attribute.Length > 0)
            {
                visibleAreaWidth = new Size(attribute);
            }
            attribute = input.Reader.GetAttribute(XmlConstants.VISIBLE_AREA_HEIGHT, ElementNamespace.Get(XmlConstants.DRAWING));
            if (attribute != null && attribute.Length > 0)
            {
                visibleAreaHeight = new Size(attribute);
            }

            // Walks forward through the element's content. Each pass first tests for a
            // background-image start tag, then tests for the end of graphic-properties, and only
            // then reads the next node. A self-closing element therefore ends the loop on the
            // first pass without any Read.
            while (true)
            {
                // IsStartElement also calls MoveToContent, which skips whitespace, comments and
                // processing instructions first, so the later checks in the same pass see the node
                // it moved to. BackgroundImage is built from the same input and moves the shared
                // reader itself. If several background-image children appear, the last one is
                // kept.
                if (input.Reader.IsStartElement() && input.Reader.LocalName == XmlConstants.BACKGROUND_IMAGE && input.Reader.NamespaceURI == ElementNamespace.Get(XmlConstants.STYLE))
                {
                    backgroundImage = new BackgroundImage(input);
                }

                // Matching the local name and namespace, together with EndElement or
                // IsEmptyElement, stops only at this element's own end. For a self-closing element
                // the reader is still on the start tag here, IsEmptyElement is true, and the loop
                // exits with nothing consumed.
                if (input.Reader.LocalName == XmlConstants.GRAPHIC_PROPERTIES && input.Reader.NamespaceURI == ElementNamespace.Get(XmlConstants.STYLE) && (input.Reader.NodeType == System.Xml.XmlNodeType.EndElement || input.Reader.IsEmptyElement))
                {
                    break;
                }

                // Moves forward one node, and the next pass checks again from the top. Unknown
                // children and text are passed over without being stored.
                input.Reader.Read();
            }
        }

        /// <summary>
        /// Creates a new copy of this GraphicProperties object.
        /// </summary>
        /// <returns>A copy of this object.</returns>
        public GraphicProperties Clone()
        {
            // Starts from a default-constructed instance. Any reference field skipped by the null
            // checks below stays null in the copy, and every sentinel default already matches.
            GraphicProperties clone = new GraphicProperties();

            // Size, Border and BackgroundImage values are copied through their own Clone methods
            // behind null checks. The copy holds the objects those calls return, not the original
            // references.
            if (width != null)
            {
                clone.width = width.Clone();
            }
            if (minimumHeight != null)
            {
                clone.minimumHeight = minimumHeight.Clone();
            }
            if (minimumWidth != null)
            {
                clone.minimumWidth = minimumWidth.Clone();
            }
            if (maximumHeight != null)
            {
                clone.maximumHeight = maximumHeight.Clone();
            }
            if (maximumWidth != null)
            {
                clone.maximumWidth = maximumWidth.Clone();
            }
            if (margin != null)
            {
                clone.margin = margin.Clone();
            }
            if (leftMargin != null)
            {
                clone.leftMargin = leftMargin.Clone();
            }
            if (rightMargin != null)
            {
                clone.rightMargin = rightMargin.Clone();
            }
            if (topMargin != null)
            {
                clone.topMargin = topMargin.Clone();
            }
            if (bottomMargin != null)
            {
                clone.bottomMargin = bottomMargin.Clone();
            }
            // Strings are immutable in .NET, so assigning the reference gives the copy an equal
            // value that cannot change through the original.
            clone.backgroundColor = this.backgroundColor;
            if (border != null)
            {
                clone.border = border.Clone();
            }
            if (leftBorder != null)
            {
                clone.leftBorder = leftBorder.Clone();
            }
            if (rightBorder != null)
            {
                clone.rightBorder = rightBorder.Clone();
            }
            if (topBorder != null)
            {
                clone.topBorder = topBorder.Clone();
            }
            if (bottomBorder != null)
            {
                clone.bottomBorder = bottomBorder.Clone();
            }
            // The five border line widths are assigned directly, with no null check and no Clone
            // call, unlike the Border fields just above.
            clone.borderLineWidth = this.borderLineWidth;
            clone.leftBorderLineWidth = this.leftBorderLineWidth;
            clone.rightBorderLineWidth = this.rightBorderLineWidth;
            clone.topBorderLineWidth = this.topBorderLineWidth;
            clone.bottomBorderLineWidth = this.bottomBorderLineWidth;
            if (padding != null)
            {
                clone.padding = padding.Clone();
            }
            if (leftPadding != null)
            {
                clone.leftPadding = leftPadding.Clone();
            }
            if (rightPadding != null)
            {
                clone.rightPadding = rightPadding.Clone();
            }
            if (topPadding != null)
            {
                clone.topPadding = topPadding.Clone();
            }
            if (bottomPadding != null)
            {
                clone.bottomPadding = bottomPadding.Clone();
            }
            clone.shadow = this.shadow;
            clone.printContent = this.printContent;
            clone.horizontalPosition = this.horizontalPosition;
            clone.verticalPosition = this.verticalPosition;
            clone.horizontalRelation = this.horizontalRelation;
            clone.verticalRelation = this.verticalRelation;
            clone.anchorType = this.anchorType;
            clone.anchorPageNumber = this.anchorPageNumber;
            clone.flowWithText = this.flowWithText;
            // Each Specified flag is copied alongside its value. Copying only the value would make
            // the clone drop an explicit false, or an explicit None style, when it is written.
            clone.flowWithTextSpecified = this.flowWithTextSpecified;
            clone.wrap = this.wrap;
            clone.strokeStyle = this.strokeStyle;
            clone.strokeStyleSpecified = this.strokeStyleSpecified;
            clone.strokeDash = this.strokeDash;
            clone.additionalStrokeDashStyles = this.additionalStrokeDashStyles;
            if (strokeWidth != null)
            {
                clone.strokeWidth = strokeWidth.Clone();
            }
            clone.strokeColor = this.strokeColor;
            clone.strokeStartMarker = this.strokeStartMarker;
            clone.strokeEndMarker = this.strokeEndMarker;
            if (strokeStartMarkerWidth != null)
            {
                clone.strokeStartMarkerWidth = strokeStartMarkerWidth.Clone();
            }
            if (strokeEndMarkerWidth != null)
            {
                clone.strokeEndMarkerWidth = strokeEndMarkerWidth.Clone();
            }
            clone.strokeStartMarkerCenter = this.strokeStartMarkerCenter;
            clone.strokeStartMarkerCenterSpecified = this.strokeStartMarkerCenterSpecified;
            clone.strokeEndMarkerCenter = this.strokeEndMarkerCenter;
            clone.strokeEndMarkerCenterSpecified = this.strokeEndMarkerCenterSpecified;
            clone.strokeOpacity = this.strokeOpacity;
            clone.strokeLineJoin = this.strokeLineJoin;
            clone.strokeLineCap = this.strokeLineCap;
            clone.fillStyle = this.fillStyle;
            clone.fillStyleSpecified = this.fillStyleSpecified;
            clone.fillColor = this.fillColor;
            clone.extendedFillProperty1 = this.extendedFillProperty1;
            clone.extendedFillProperty2 = this.extendedFillProperty2;
            clone.extendedFillProperty3 = this.extendedFillProperty3;
            clone.secondaryFillColor = this.secondaryFillColor;
            clone.fillGradientStyle = this.fillGradientStyle;
            // The int sentinels (-1 and int.MinValue) are copied as they are, so an unset value
            // stays unset in the clone.
            clone.gradientStepCount = this.gradientStepCount;
            clone.fillHatchStyle = this.fillHatchStyle;
            clone.isSolidFillHatch = this.isSolidFillHatch;
            clone.isSolidFillHatchSpecified = this.isSolidFillHatchSpecified;
            clone.fillImage = this.fillImage;
            clone.fillImageRenderingStyle = this.fillImageRenderingStyle;
            clone.fillImageWidth = this.fillImageWidth;
            clone.fillImageHeight = this.fillImageHeight;
            clone.fillImageReferencePositionX = this.fillImageReferencePositionX;
            clone.fillImageReferencePositionY = this.fillImageReferencePositionY;
            clone.fillImageReferencePosition = this.fillImageReferencePosition;
            clone.fillImageTileTranslation = this.fillImageTileTranslation;
            clone.fillOpacity = this.fillOpacity;
            clone.fillGradientOpacity = this.fillGradientOpacity;
            clone.fillRule = this.fillRule;
            clone.symbolColor = this.symbolColor;
            clone.animationType = this.animationType;
            clone.animationDirection = this.animationDirection;
            clone.startAnimationInside = this.startAnimationInside;
            clone.stopAnimationInside = this.stopAnimationInside;
            clone.animationRepeat = this.animationRepeat;
            clone.animationDelay = this.animationDelay;
            clone.animationSteps = this.animationSteps;
            clone.autoGrowWidth = this.autoGrowWidth;
            clone.autoGrowHeight = this.autoGrowHeight;
            clone.autoGrowHeightSpecified = this.autoGrowHeightSpecified;
            clone.fitToSize = this.fitToSize;
            clone.fitToSizeSpecified = this.fitToSizeSpecified;
            clone.fitToContour = this.fitToContour;
            clone.wrapContour = this.wrapContour;
            clone.wrapContourSpecified = this.wrapContourSpecified;
            clone.textAreaHorizontalAlignment = textAreaHorizontalAlignment;
            clone.textAreaVerticalAlignment = textAreaVerticalAlignment;
            clone.wordWrapType = this.wordWrapType;
            clone.colorMode = this.colorMode;
            clone.enableColorInversion = this.enableColorInversion;
            clone.enableColorInversionSpecified = this.enableColorInversionSpecified;
            clone.adjustLuminance = this.adjustLuminance;
            clone.adjustContrast = this.adjustContrast;
            clone.adjustGamma = this.adjustGamma;
            clone.adjustRed = this.adjustRed;
            clone.adjustGreen = this.adjustGreen;
            clone.adjustBlue = this.adjustBlue;
            clone.adjustImageOpacity = this.adjustImageOpacity;
            clone.shadowVisibility = this.shadowVisibility;
            clone.shadowOffsetX = this.shadowOffsetX;
            clone.shadowOffsetY = this.shadowOffsetY;
            clone.shadowColor = this.shadowColor;
            clone.shadowOpacity = this.shadowOpacity;
            clone.startLineSpacingHorizontal = this.startLineSpacingHorizontal;
            clone.startLineSpacingVertical = this.startLineSpacingVertical;
            clone.endLineSpacingHorizontal = this.endLineSpacingHorizontal;
            clone.endLineSpacingVertical = this.endLineSpacingVertical;
            clone.lineDistance = this.lineDistance;
            clone.guideOverhang = this.guideOverhang;
            clone.guideDistance = this.guideDistance;
            clone.startGuide = this.startGuide;
            clone.endGuide = this.endGuide;
            clone.placing = this.placing;
            clone.isParallel = this.isParallel;
            clone.measureHorizontalAlignment = this.measureHorizontalAlignment;
            clone.measureVerticalAlignment = this.measureVerticalAlignment;
            clone.measureUnit = this.measureUnit;
            clone.showMeasureUnit = this.showMeasureUnit;
            clone.decimalPlaces = this.decimalPlaces;
            clone.captionType = this.captionType;
            clone.captionAngleType = this.captionAngleType;
            clone.captionAngle = this.captionAngle;
            clone.captionGap = this.captionGap;
            clone.captionEscapeDirection = this.captionEscapeDirection;
            clone.captionEscape = this.captionEscape;
            clone.captionLineLength = this.captionLineLength;
            clone.captionFitLineLength = this.captionFitLineLength;
            clone.x = this.x;
            clone.y = this.y;
            clone.runThrough = this.runThrough;
            clone.wrappedParagraphCount = this.wrappedParagraphCount;
            clone.mirror = this.mirror;
            clone.clipping = this.clipping;
            clone.protect = this.protect;
            clone.wrapInfluenceOnPosition = this.wrapInfluenceOnPosition;
            clone.backgroundTransparency = this.backgroundTransparency;
            clone.writingMode = this.writingMode;
            clone.oldDrawAspect = this.oldDrawAspect;
            // The visible-area Size objects are cloned the same way as the margins and paddings.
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
            if (visibleAreaHeight != null)
            {
                clone.visibleAreaHeight = visibleAreaHeight.Clone();
            }
            // The background image child is cloned last, and only when one exists.
            if (backgroundImage != null)
            {
                clone.backgroundImage = backgroundImage.Clone();
            }

            // The returned object shares no Size, Border or BackgroundImage reference with this
            // one, because each of those was replaced by a Clone result or left null.
            return clone;
        }

        /// <summary>
        /// Returns a string representation of this object.
        /// </summary>
        /// <returns>A string representation of this object.</returns>
        public override string ToString()
        {
            // Collects attributes into a string, each with a leading space, and wraps them in the
            // start tag at the end. The order of the if blocks below sets the order of attributes
            // in the output.
            string xml = "";

            // Raw string fields are passed through EscapeXmlValue. Size, Border and
            // BorderLineWidth values are inserted exactly as their ToString returns them.
            if (x != null)
            {
                xml += " " + XmlConstants.SVG_NS + ":" + XmlConstants.X + "=" + XmlConstants.QUOTE + x.EscapeXmlValue() + XmlConstants.QUOTE;
            }

            if (y != null)
            {
                xml += " " + XmlConstants.SVG_NS + ":" + XmlConstants.Y + "=" + XmlConstants.QUOTE + y.EscapeXmlValue() + XmlConstants.QUOTE;
            }

            // The minimum and maximum sizes go out under the FO_NS prefix, matching the FORMAT
            // namespace Parse reads them from.
            if (minimumHeight != null)
            {
                xml += " " + XmlConstants.FO_NS + ":" + XmlConstants.MIN_HEIGHT + "=" + XmlConstants.QUOTE + minimumHeight.ToString() + XmlConstants.QUOTE;
            }

            if (minimumWidth != null)
            {
                xml += " " + XmlConstants.FO_NS + ":" + XmlConstants.MIN_WIDTH + "=" + XmlConstants.QUOTE + minimumWidth.ToString() + XmlConstants.QUOTE;
            }

            if (maximumHeight != null)
            {
                xml += " " + XmlConstants.FO_NS + ":" + XmlConstants.MAX_HEIGHT + "=" + XmlConstants.QUOTE + maximumHeight.ToString() + XmlConstants.QUOTE;
            }

            if (maximumWidth != null)
            {
                xml += " " + XmlConstants.FO_NS + ":" + XmlConstants.MAX_WIDTH + "=" + XmlConstants.QUOTE + maximumWidth.ToString() + XmlConstants.QUOTE;
            }

            // The shorthand margin and each side margin are tested separately, so each non-null
            // one produces its own attribute.
            if (margin != null)
            {
                xml += " " + XmlConstants.FO_NS + ":" + XmlConstants.MARGIN + "=" + XmlConstants.QUOTE + margin.ToString() + XmlConstants.QUOTE;
            }

            if (leftMargin != null)
            {
                xml += " " + XmlConstants.FO_NS + ":" + XmlConstants.MARGIN_LEFT + "=" + XmlConstants.QUOTE + leftMargin.ToString() + XmlConstants.QUOTE;
            }

            if (rightMargin != null)
            {
                xml += " " + XmlConstants.FO_NS + ":" + XmlConstants.MARGIN_RIGHT + "=" + XmlConstants.QUOTE + rightMargin.ToString() + XmlConstants.QUOTE;
            }

            if (topMargin != null)
            {
                xml += " " + XmlConstants.FO_NS + ":" + XmlConstants.MARGIN_TOP + "=" + XmlConstants.QUOTE + topMargin.ToString() + XmlConstants.QUOTE;
            }

            if (bottomMargin != null)
            {
                xml += " " + XmlConstants.FO_NS + ":" + XmlConstants.MARGIN_BOTTOM + "=" + XmlConstants.QUOTE + bottomMargin.ToString() + XmlConstants.QUOTE;
            }

            // The background colour is escaped, like the other colour strings.
            if (backgroundColor != null)
            {
                xml += " " + XmlConstants.FO_NS + ":" + XmlConstants.BACKGROUND_COLOR + "=" + XmlConstants.QUOTE + backgroundColor.EscapeXmlValue() + XmlConstants.QUOTE;
            }

            // The shorthand border wins. When it is set, the four side fields are ignored even if
            // they also hold values.
            if (border != null)
            {
                xml += " " + XmlConstants.FO_NS + ":" + XmlConstants.BORDER + "=" + XmlConstants.QUOTE + border.ToString() + XmlConstants.QUOTE;
            }
            else if ((leftBorder != null) || (rightBorder != null) || (topBorder != null) || (bottomBorder != null))
            {
                // Reached only when border is null and at least one side is set. Every side is
                // then written, and a missing side gets the NONE constant. For example, with only
                // leftBorder set, the output has BORDER_LEFT from leftBorder and BORDER_RIGHT,
                // BORDER_TOP and BORDER_BOTTOM all set to NONE.
                if (leftBorder != null)
                {
                    xml += " " + XmlConstants.FO_NS + ":" + XmlConstants.BORDER_LEFT + "=" + XmlConstants.QUOTE + leftBorder.ToString() + XmlConstants.QUOTE;
                }
                else
                {
                    // This fallback gives each side an explicit value, so the element never ends
                    // up with only some of the side borders written.
                    xml += " " + XmlConstants.FO_NS + ":" + XmlConstants.BORDER_LEFT + "=" + XmlConstants.QUOTE + XmlConstants.NONE + XmlConstants.QUOTE;
                }

                if (rightBorder != null)
                {
                    xml += " " + XmlConstants.FO_NS + ":" + XmlConstants.BORDER_RIGHT + "=" + XmlConstants.QUOTE + rightBorder.ToString() + XmlConstants.QUOTE;
                }
                else
                {
                    xml += " " + XmlConstants.FO_NS + ":" + XmlConstants.BORDER_RIGHT + "=" + XmlConstants.QUOTE + XmlConstants.NONE + XmlConstants.QUOTE;
                }

                if (topBorder != null)
                {
                    xml += " " + XmlConstants.FO_NS + ":" + XmlConstants.BORDER_TOP + "=" + XmlConstants.QUOTE + topBorder.ToString() + XmlConstants.QUOTE;
                }
                else
                {
                    xml += " " + XmlConstants.FO_NS + ":" + XmlConstants.BORDER_TOP + "=" + XmlConstants.QUOTE + XmlConstants.NONE + XmlConstants.QUOTE;
                }

                if (bottomBorder != null)
                {
                    xml += " " + XmlConstants.FO_NS + ":" + XmlConstants.BORDER_BOTTOM + "=" + XmlConstants.QUOTE + bottomBorder.ToString() + XmlConstants.QUOTE;
                }
                else
                {
                    xml += " " + XmlConstants.FO_NS + ":" + XmlConstants.BORDER_BOTTOM + "=" + XmlConstants.QUOTE + XmlConstants.NONE + XmlConstants.QUOTE;
                }
            }

            // Line widths are written whether or not any border was written, and each side is
            // tested on its own.
            if (borderLineWidth != null)
            {
                xml += " " + XmlConstants.STYLE_NS + ":" + XmlConstants.BORDER_LINE_WIDTH + "=" + XmlConstants.QUOTE + borderLineWidth.ToString() + XmlConstants.QUOTE;
            }

            if (leftBorderLineWidth != null)
            {
                xml += " " + XmlConstants.STYLE_NS + ":" + XmlConstants.BORDER_LINE_WIDTH_LEFT + "=" + XmlConstants.QUOTE + leftBorderLineWidth.ToString() + XmlConstants.QUOTE;
            }

            if (rightBorderLineWidth != null)
            {
                xml += " " + XmlConstants.STYLE_NS + ":" + XmlConstants.BORDER_LINE_WIDTH_RIGHT + "=" + XmlConstants.QUOTE + rightBorderLineWidth.ToString() + XmlConstants.QUOTE;
            }

            if (topBorderLineWidth != null)
            {
                xml += " " + XmlConstants.STYLE_NS + ":" + XmlConstants.BORDER_LINE_WIDTH_TOP + "=" + XmlConstants.QUOTE + topBorderLineWidth.ToString() + XmlConstants.QUOTE;
            }

            if (bottomBorderLineWidth != null)
            {
                xml += " " + XmlConstants.STYLE_NS + ":" + XmlConstants.BORDER_LINE_WIDTH_BOTTOM + "=" + XmlConstants.QUOTE + bottomBorderLineWidth.ToString() + XmlConstants.QUOTE;
            }

            // Padding works like the margins: the shorthand and each side are written
            // independently whenever they are non-null.
            if (padding != null)
            {
                xml += " " + XmlConstants.FO_NS + ":" + XmlConstants.PADDING + "=" + XmlConstants.QUOTE + padding.ToString() + XmlConstants.QUOTE;
            }

            if (leftPadding != null)
            {
                xml += " " + XmlConstants.FO_NS + ":" + XmlConstants.PADDING_LEFT + "=" + XmlConstants.QUOTE + leftPadding.ToString() + XmlConstants.QUOTE;
            }

            if (rightPadding != null)
            {
                xml += " " + XmlConstants.FO_NS + ":" + XmlConstants.PADDING_RIGHT + "=" + XmlConstants.QUOTE + rightPadding.ToString() + XmlConstants.QUOTE;
            }

            if (topPadding != null)
            {
                xml += " " + XmlConstants.FO_NS + ":" + XmlConstants.PADDING_TOP + "=" + XmlConstants.QUOTE + topPadding.ToString() + XmlConstants.QUOTE;
            }

            if (bottomPadding != null)
            {
                xml += " " + XmlConstants.FO_NS + ":" + XmlConstants.PADDING_BOTTOM + "=" + XmlConstants.QUOTE + bottomPadding.ToString() + XmlConstants.QUOTE;
            }

            // The style-namespace shadow goes out under the STYLE_NS prefix. The drawing-namespace
            // shadow is written separately further down.
            if (shadow != null)
            {
                xml += " " + XmlConstants.STYLE_NS + ":" + XmlConstants.SHADOW + "=" + XmlConstants.QUOTE + shadow.EscapeXmlValue() + XmlConstants.QUOTE;
            }

            // Written only as the TRUE constant. A false value produces no attribute, because
            // there is no Specified flag.
            if (printContent)
            {
                xml += " " + XmlConstants.STYLE_NS + ":" + XmlConstants.PRINT_CONTENT + "=" + XmlConstants.QUOTE + XmlConstants.TRUE + XmlConstants.QUOTE;
            }

            // Enum values become text through the matching parser's ToString, the reverse of the
            // Parse call in Parse.
            if (horizontalPosition != HorizontalPosition.None)
            {
                xml += " " + XmlConstants.STYLE_NS + ":" + XmlConstants.HORIZONTAL_POS + "=" + XmlConstants.QUOTE + (Odf.Styles.HorizontalPositionParser.ToString(horizontalPosition)) + XmlConstants.QUOTE;
            }

            if (verticalPosition != VerticalPosition.None)
            {
                xml += " " + XmlConstants.STYLE_NS + ":" + XmlConstants.VERTICAL_POS + "=" + XmlConstants.QUOTE + (Odf.Styles.VerticalPositionParser.ToString(verticalPosition)) + XmlConstants.QUOTE;
            }

            if (horizontalRelation != HorizontalRelation.None)
            {
                xml += " " + XmlConstants.STYLE_NS + ":" + XmlConstants.HORIZONTAL_REL + "=" + XmlConstants.QUOTE + (Odf.Styles.HorizontalRelationParser.ToString(horizontalRelation)) + XmlConstants.QUOTE;
            }

            if (verticalRelation != VerticalRelation.None)
            {
                xml += " " + XmlConstants.STYLE_NS + ":" + XmlConstants.VERTICAL_REL + "=" + XmlConstants.QUOTE + (Odf.Styles.VerticalRelationParser.ToString(verticalRelation)) + XmlConstants.QUOTE;
            }

            if (anchorType != AnchorType.None)
            {
                xml += " " + XmlConstants.TEXT_NS + ":" + XmlConstants.ANCHOR_TYPE + "=" + XmlConstants.QUOTE + (Odf.Styles.AnchorTypeParser.ToString(anchorType)) + XmlConstants.QUOTE;
            }

            // Only page numbers above zero are written. The default 0 and any negative value are
            // left out.
            if (anchorPageNumber > 0)
            {
                xml += " " + XmlConstants.TEXT_NS + ":" + XmlConstants.ANCHOR_PAGE_NUMBER + "=" + XmlConstants.QUOTE + anchorPageNumber + XmlConstants.QUOTE;
            }

            // With the flag set, the value is written as TRUE or FALSE, so an explicit false
            // reaches the output.
            if (flowWithTextSpecified)
            {
                xml += " " + XmlConstants.STYLE_NS + ":" + XmlConstants.FLOW_WITH_TEXT + "=" + XmlConstants.QUOTE + (flowWithText == true ? XmlConstants.TRUE : XmlConstants.FALSE) + XmlConstants.QUOTE;
            }

            if (wrap != WrapType.None)
            {
                xml += " " + XmlConstants.STYLE_NS + ":" + XmlConstants.WRAP + "=" + XmlConstants.QUOTE + (WrapParser.ToString(wrap)) + XmlConstants.QUOTE;
            }

            // Either condition is enough. A specified None is still written through
            // StrokeStyleParser.ToString, and a non-None value set directly on the field is
            // written even without the flag.
            if ((strokeStyleSpecified) || (strokeStyle != StrokeStyle.None))
            {
                xml += " " + XmlConstants.DRAWING_NS + ":" + XmlConstants.STROKE + "=" + XmlConstants.QUOTE + (StrokeStyleParser.ToString(strokeStyle)) + XmlConstants.QUOTE;
            }

            if (strokeDash != null)
            {
                xml += " " + XmlConstants.DRAWING_NS + ":" + XmlConstants.STROKE_DASH + "=" + XmlConstants.QUOTE + strokeDash.EscapeXmlValue() + XmlConstants.QUOTE;
            }

            if (additionalStrokeDashStyles != null)
            {
                xml += " " + XmlConstants.DRAWING_NS + ":" + XmlConstants.ADDITIONAL_STROKE_DASH_STYLES + "=" + XmlConstants.QUOTE + additionalStrokeDashStyles.EscapeXmlValue() + XmlConstants.QUOTE;
            }

            if (strokeWidth != null)
            {
                xml += " " + XmlConstants.SVG_NS + ":" + XmlConstants.STROKE_WIDTH + "=" + XmlConstants.QUOTE + (strokeWidth.ToString()) + XmlConstants.QUOTE;
            }

            // Checked only for null. A caller that sets an empty colour through the property gets
            // an empty attribute, unlike Parse, which never stores one.
            if (strokeColor != null)
            {
                xml += " " + XmlConstants.SVG_NS + ":" + XmlConstants.STROKE_COLOR + "=" + XmlConstants.QUOTE + (strokeColor).EscapeXmlValue() + XmlConstants.QUOTE;
            }

            if (strokeStartMarker != null)
            {
                xml += " " + XmlConstants.DRAWING_NS + ":" + XmlConstants.STROKE_START_MARKER + "=" + XmlConstants.QUOTE + strokeStartMarker.EscapeXmlValue() + XmlConstants.QUOTE;
            }

            if (strokeEndMarker != null)
            {
                xml += " " + XmlConstants.DRAWING_NS + ":" + XmlConstants.STROKE_END_MARKER + "=" + XmlConstants.QUOTE + strokeEndMarker.EscapeXmlValue() + XmlConstants.QUOTE;
            }

            if (strokeStartMarkerWidth != null)
            {
                xml += " " + XmlConstants.DRAWING_NS + ":" + XmlConstants.STROKE_START_MARKER_WIDTH + "=" + XmlConstants.QUOTE + (strokeStartMarkerWidth.ToString()) + XmlConstants.QUOTE;
            }

            if (strokeEndMarkerWidth != null)
            {
                xml += " " + XmlConstants.DRAWING_NS + ":" + XmlConstants.STROKE_END_MARKER_WIDTH + "=" + XmlConstants.QUOTE + (strokeEndMarkerWidth.ToString()) + XmlConstants.QUOTE;
            }

            // The marker centre flags are written only when specified, and then as true or false.
            if (strokeStartMarkerCenterSpecified)
            {
                xml += " " + XmlConstants.DRAWING_NS + ":" + XmlConstants.STROKE_START_MARKER_CENTER + "=" + XmlConstants.QUOTE + (strokeStartMarkerCenter == true ? XmlConstants.TRUE : XmlConstants.FALSE) + XmlConstants.QUOTE;
            }

            if (strokeEndMarkerCenterSpecified)
            {
                xml += " " + XmlConstants.DRAWING_NS + ":" + XmlConstants.STROKE_END_MARKER_CENTER + "=" + XmlConstants.QUOTE + (strokeEndMarkerCenter == true ? XmlConstants.TRUE : XmlConstants.FALSE) + XmlConstants.QUOTE;
            }

            if (strokeOpacity != null)
            {
                xml += " " + XmlConstants.SVG_NS + ":" + XmlConstants.STROKE_OPACITY + "=" + XmlConstants.QUOTE + (strokeOpacity).EscapeXmlValue() + XmlConstants.QUOTE;
            }

            if (strokeLineJoin != StrokeLineJoin.None)
            {
                xml += " " + XmlConstants.DRAWING_NS + ":" + XmlConstants.STROKE_LINEJOIN + "=" + XmlConstants.QUOTE + (StrokeLineJoinParser.ToString(strokeLineJoin)) + XmlConstants.QUOTE;
            }

            if (strokeLineCap != null)
            {
                xml += " " + XmlConstants.SVG_NS + ":" + XmlConstants.STROKE_LINECAP + "=" + XmlConstants.QUOTE + strokeLineCap.EscapeXmlValue() + XmlConstants.QUOTE;
            }

            // Same rule as the stroke style: specified or non-None.
            if ((fillStyleSpecified) || (fillStyle != FillStyle.None))
            {
                xml += " " + XmlConstants.DRAWING_NS + ":" + XmlConstants.FILL + "=" + XmlConstants.QUOTE + (FillStyleParser.ToString(fillStyle)) + XmlConstants.QUOTE;
            }

            if (fillColor != null)
            {
                xml += " " + XmlConstants.DRAWING_NS + ":" + XmlConstants.FILL_COLOR + "=" + XmlConstants.QUOTE + fillColor.EscapeXmlValue() + XmlConstants.QUOTE;
            }

            // The extended fill attributes are written with the LO_EXT_NS prefix, matching the
            // namespace Parse reads them from.
            if (extendedFillProperty1 != null)
            {
                xml += " " + XmlConstants.LO_EXT_NS + ":" + XmlConstants.EXTENDED_FILL_PROPERTY_1 + "=" + XmlConstants.QUOTE + extendedFillProperty1.EscapeXmlValue() + XmlConstants.QUOTE;
            }

            if (extendedFillProperty2 != null)
            {
                xml += " " + XmlConstants.LO_EXT_NS + ":" + XmlConstants.EXTENDED_FILL_PROPERTY_2 + "=" + XmlConstants.QUOTE + extendedFillProperty2.EscapeXmlValue() + XmlConstants.QUOTE;
            }

            if (extendedFillProperty3 != null)
            {
                xml += " " + XmlConstants.LO_EXT_NS + ":" + XmlConstants.EXTENDED_FILL_PROPERTY_3 + "=" + XmlConstants.QUOTE + extendedFillProperty3.EscapeXmlValue() + XmlConstants.QUOTE;
            }

            if (secondaryFillColor != null)
            {
                xml += " " + XmlConstants.DRAWING_NS + ":" + XmlConstants.SECONDARY_FILL_COLOR + "=" + XmlConstants.QUOTE + secondaryFillColor.EscapeXmlValue() + XmlConstants.QUOTE;
            }

            if (fillGradientStyle != null)
            {
                xml += " " + XmlConstants.DRAWING_NS + ":" + XmlConstants.FILL_GRADIENT_STYLE + "=" + XmlConstants.QUOTE + (fillGradientStyle).EscapeXmlValue() + XmlConstants.QUOTE;
            }

            // Any value from 0 up is written as a plain integer.
            if (gradientStepCount > -1)
            {
                xml += " " + XmlConstants.DRAWING_NS + ":" + XmlConstants.GRADIENT_STEP_COUNT + "=" + XmlConstants.QUOTE + gradientStepCount + XmlConstants.QUOTE;
            }

            if (fillHatchStyle != null)
            {
                xml += " " + XmlConstants.DRAWING_NS + ":" + XmlConstants.FILL_HATCH_STYLE + "=" + XmlConstants.QUOTE + fillHatchStyle.EscapeXmlValue() + XmlConstants.QUOTE;
            }

            // Written as true or false once specified, so a solid hatch turned off explicitly is
            // kept.
            if (isSolidFillHatchSpecified)
            {
                xml += " " + XmlConstants.DRAWING_NS + ":" + XmlConstants.FILL_HATCH_SOLID + "=" + XmlConstants.QUOTE + (isSolidFillHatch == true ? XmlConstants.TRUE : XmlConstants.FALSE) + XmlConstants.QUOTE;
            }

            if (fillImage != null)
            {
                xml += " " + XmlConstants.DRAWING_NS + ":" + XmlConstants.FILL_IMAGE + "=" + XmlConstants.QUOTE + (fillImage).EscapeXmlValue() + XmlConstants.QUOTE;
            }

            if (fillImageRenderingStyle != FillImageRenderingStyle.None)
            {
                xml += " " + XmlConstants.STYLE_NS + ":" + XmlConstants.FILL_IMAGE_RENDERING_STYLE + "=" + XmlConstants.QUOTE + (FillImageRenderingStyleParser.ToString(fillImageRenderingStyle)) + XmlConstants.QUOTE;
            }

            if (fillImageWidth != null)
            {
                xml += " " + XmlConstants.DRAWING_NS + ":" + XmlConstants.FILL_IMAGE_WIDTH + "=" + XmlConstants.QUOTE + (fillImageWidth).EscapeXmlValue() + XmlConstants.QUOTE;
            }

            if (fillImageHeight != null)
            {
                xml += " " + XmlConstants.DRAWING_NS + ":" + XmlConstants.FILL_IMAGE_HEIGHT + "=" + XmlConstants.QUOTE + (fillImageHeight).EscapeXmlValue() + XmlConstants.QUOTE;
            }

            if (fillImageReferencePositionX != null)
            {
                xml += " " + XmlConstants.DRAWING_NS + ":" + XmlConstants.FILL_IMAGE_REF_POINT_X + "=" + XmlConstants.QUOTE + fillImageReferencePositionX.EscapeXmlValue() + XmlConstants.QUOTE;
            }

            if (fillImageReferencePositionY != null)
            {
                xml += " " + XmlConstants.DRAWING_NS + ":" + XmlConstants.FILL_IMAGE_REF_POINT_Y + "=" + XmlConstants.QUOTE + fillImageReferencePositionY.EscapeXmlValue() + XmlConstants.QUOTE;
            }

            if (fillImageReferencePosition != FillImageReferencePosition.None)
            {
                xml += " " + XmlConstants.DRAWING_NS + ":" + XmlConstants.FILL_IMAGE_REF_POINT + "=" + XmlConstants.QUOTE + (FillImageReferencePositionParser.ToString(fillImageReferencePosition)) + XmlConstants.QUOTE;
            }

            if (fillImageTileTranslation != null)
            {
                xml += " " + XmlConstants.DRAWING_NS + ":" + XmlConstants.FILL_IMAGE_TILE_TRANSLATION + "=" + XmlConstants.QUOTE + fillImageTileTranslation.EscapeXmlValue() + XmlConstants.QUOTE;
            }

            if (fillOpacity != null)
            {
                // Written under the OPACITY attribute name, the same one Parse reads the fill
                // opacity from.
                xml += " " + XmlConstants.DRAWING_NS + ":" + XmlConstants.OPACITY + "=" + XmlConstants.QUOTE + (fillOpacity).EscapeXmlValue() + XmlConstants.QUOTE;
            }

            if (fillGradientOpacity != null)
            {
                xml += " " + XmlConstants.DRAWING_NS + ":" + XmlConstants.FILL_GRADIENT_OPACITY + "=" + XmlConstants.QUOTE + fillGradientOpacity.EscapeXmlValue() + XmlConstants.QUOTE;
            }

            if (fillRule != FillRule.None)
            {
                xml += " " + XmlConstants.SVG_NS + ":" + XmlConstants.FILL_RULE + "=" + XmlConstants.QUOTE + (FillRuleParser.ToString(fillRule)) + XmlConstants.QUOTE;
            }

            if (symbolColor != null)
            {
                xml += " " + XmlConstants.DRAWING_NS + ":" + XmlConstants.SYMBOL_COLOR + "=" + XmlConstants.QUOTE + symbolColor.EscapeXmlValue() + XmlConstants.QUOTE;
            }

            if (animationType != AnimationType.None)
            {
                xml += " " + XmlConstants.TEXT_NS + ":" + XmlConstants.ANIMATION + "=" + XmlConstants.QUOTE + (AnimationTypeParser.ToString(animationType)) + XmlConstants.QUOTE;
            }

            if (animationDirection != AnimationDirection.None)
            {
                xml += " " + XmlConstants.TEXT_NS + ":" + XmlConstants.ANIMATION_DIRECTION + "=" + XmlConstants.QUOTE + (AnimationDirectionParser.ToString(animationDirection)) + XmlConstants.QUOTE;
            }

            // The animation inside flags are written only when true.
            if (startAnimationInside)
            {
                xml += " " + XmlConstants.TEXT_NS + ":" + XmlConstants.ANIMATION_START_INSIDE + "=" + XmlConstants.QUOTE + XmlConstants.TRUE + XmlConstants.QUOTE;
            }

            if (stopAnimationInside)
            {
                xml += " " + XmlConstants.TEXT_NS + ":" + XmlConstants.ANIMATION_STOP_INSIDE + "=" + XmlConstants.QUOTE + XmlConstants.TRUE + XmlConstants.QUOTE;
            }

            // Any value from 0 up is written, so a repeat count of 0 reaches the output.
            if (animationRepeat > -1)
            {
                xml += " " + XmlConstants.TEXT_NS + ":" + XmlConstants.ANIMATION_REPEAT + "=" + XmlConstants.QUOTE + animationRepeat + XmlConstants.QUOTE;
            }

            if (animationDelay != null)
            {
                xml += " " + XmlConstants.TEXT_NS + ":" + XmlConstants.ANIMATION_DELAY + "=" + XmlConstants.QUOTE + (animationDelay).EscapeXmlValue() + XmlConstants.QUOTE;
            }

            if (animationSteps != null)
            {
                xml += " " + XmlConstants.TEXT_NS + ":" + XmlConstants.ANIMATION_STEPS + "=" + XmlConstants.QUOTE + (animationSteps).EscapeXmlValue() + XmlConstants.QUOTE;
            }

            // autoGrowWidth is written only when true, while autoGrowHeight below is written
            // whenever specified, even as false.
            if (autoGrowWidth)
            {
                xml += " " + XmlConstants.DRAWING_NS + ":" + XmlConstants.AUTO_GROW_WIDTH + "=" + XmlConstants.QUOTE + XmlConstants.TRUE + XmlConstants.QUOTE;
            }

            if (autoGrowHeightSpecified)
            {
                xml += " " + XmlConstants.DRAWING_NS + ":" + XmlConstants.AUTO_GROW_HEIGHT + "=" + XmlConstants.QUOTE + (autoGrowHeight == true ? XmlConstants.TRUE : XmlConstants.FALSE) + XmlConstants.QUOTE;
            }

            if (fitToSizeSpecified)
            {
                xml += " " + XmlConstants.DRAWING_NS + ":" + XmlConstants.FIT_TO_SIZE + "=" + XmlConstants.QUOTE + (fitToSize == true ? XmlConstants.TRUE : XmlConstants.FALSE) + XmlConstants.QUOTE;
            }

            // fitToContour has no Specified flag and is written only as TRUE.
            if (fitToContour)
            {
                xml += " " + XmlConstants.DRAWING_NS + ":" + XmlConstants.FIT_TO_CONTOUR + "=" + XmlConstants.QUOTE + XmlConstants.TRUE + XmlConstants.QUOTE;
            }

            if (wrapContourSpecified)
            {
                xml += " " + XmlConstants.STYLE_NS + ":" + XmlConstants.WRAP_CONTOUR + "=" + XmlConstants.QUOTE + (wrapContour == true ? XmlConstants.TRUE : XmlConstants.FALSE) + XmlConstants.QUOTE;
            }

            if (textAreaHorizontalAlignment != TextAreaHorizontalAlignment.None)
            {
                xml += " " + XmlConstants.DRAWING_NS + ":" + XmlConstants.TEXT_AREA_HORIZONTAL_ALIGN + "=" + XmlConstants.QUOTE + (TextAreaHorizontalAlignmentParser.ToString(textAreaHorizontalAlignment)) + XmlConstants.QUOTE;
            }

            if (textAreaVerticalAlignment != TextAreaVerticalAlignment.None)
            {
                xml += " " + XmlConstants.DRAWING_NS + ":" + XmlConstants.TEXT_AREA_VERTICAL_ALIGN + "=" + XmlConstants.QUOTE + (TextAreaVerticalAlignmentParser.ToString(textAreaVerticalAlignment)) + XmlConstants.QUOTE;
            }

            if (wordWrapType != WordWrapType.None)
            {
                xml += " " + XmlConstants.FO_NS + ":" + XmlConstants.TEXT_WORDWRAP + "=" + XmlConstants.QUOTE + (WordWrapTypeParser.ToString(wordWrapType)) + XmlConstants.QUOTE;
            }

            if (colorMode != ColorMode.None)
            {
                xml += " " + XmlConstants.DRAWING_NS + ":" + XmlConstants.COLOR_MODE + "=" + XmlConstants.QUOTE + (ColorModeParser.ToString(colorMode)) + XmlConstants.QUOTE;
            }

            if (enableColorInversionSpecified)
            {
                xml += " " + XmlConstants.DRAWING_NS + ":" + XmlConstants.COLOR_INVERSION + "=" + XmlConstants.QUOTE + (enableColorInversion == true ? XmlConstants.TRUE : XmlConstants.FALSE) + XmlConstants.QUOTE;
            }

            // The test passes for every value except the sentinel, so negative adjustments are
            // written too. For example, -20 is written as -20%.
            if (adjustLuminance > int.MinValue)
            {
                xml += " " + XmlConstants.DRAWING_NS + ":" + XmlConstants.ADJUST_LUMINANCE + "=" + XmlConstants.QUOTE + adjustLuminance + "%" + XmlConstants.QUOTE;
            }

            if (adjustContrast > int.MinValue)
            {
                xml += " " + XmlConstants.DRAWING_NS + ":" + XmlConstants.ADJUST_CONTRAST + "=" + XmlConstants.QUOTE + adjustContrast + "%" + XmlConstants.QUOTE;
            }

            if (adjustGamma > int.MinValue)
            {
                xml += " " + XmlConstants.DRAWING_NS + ":" + XmlConstants.ADJUST_GAMMA + "=" + XmlConstants.QUOTE + adjustGamma + "%" + XmlConstants.QUOTE;
            }

            if (adjustRed > int.MinValue)
            {
                xml += " " + XmlConstants.DRAWING_NS + ":" + XmlConstants.ADJUST_RED + "=" + XmlConstants.QUOTE + adjustRed + "%" + XmlConstants.QUOTE;
            }

            if (adjustGreen > int.MinValue)
            {
                xml += " " + XmlConstants.DRAWING_NS + ":" + XmlConstants.ADJUST_GREEN + "=" + XmlConstants.QUOTE + adjustGreen + "%" + XmlConstants.QUOTE;
            }

            if (adjustBlue > int.MinValue)
            {
                xml += " " + XmlConstants.DRAWING_NS + ":" + XmlConstants.ADJUST_BLUE + "=" + XmlConstants.QUOTE + adjustBlue + "%" + XmlConstants.QUOTE;
            }

            // Written with a percent sign for 0 and above. For example, 0 gives 0% and -1 gives
            // nothing.
            if (adjustImageOpacity > -1)
            {
                xml += " " + XmlConstants.DRAWING_NS + ":" + XmlConstants.IMAGE_OPACITY + "=" + XmlConstants.QUOTE + (adjustImageOpacity) + "%" + XmlConstants.QUOTE;
            }

            // The drawing-namespace SHADOW attribute. It can appear alongside the STYLE_NS shadow
            // written earlier, because the two are separate fields.
            if (shadowVisibility != ShadowVisibility.None)
            {
                xml += " " + XmlConstants.DRAWING_NS + ":" + XmlConstants.SHADOW + "=" + XmlConstants.QUOTE + (ShadowVisibilityParser.ToString(shadowVisibility)) + XmlConstants.QUOTE;
            }

            if (shadowOffsetX != null)
            {
                xml += " " + XmlConstants.DRAWING_NS + ":" + XmlConstants.SHADOW_OFFSET_X + "=" + XmlConstants.QUOTE + shadowOffsetX.EscapeXmlValue() + XmlConstants.QUOTE;
            }

            if (shadowOffsetY != null)
            {
                xml += " " + XmlConstants.DRAWING_NS + ":" + XmlConstants.SHADOW_OFFSET_Y + "=" + XmlConstants.QUOTE + shadowOffsetY.EscapeXmlValue() + XmlConstants.QUOTE;
            }

            if (shadowColor != null)
            {
                xml += " " + XmlConstants.DRAWING_NS + ":" + XmlConstants.SHADOW_COLOR + "=" + XmlConstants.QUOTE + (shadowColor).EscapeXmlValue() + XmlConstants.QUOTE;
            }

            // Shadow opacity uses the same -1 sentinel and percent suffix as the image opacity.
            if (shadowOpacity > -1)
            {
                xml += " " + XmlConstants.DRAWING_NS + ":" + XmlConstants.SHADOW_OPACITY + "=" + XmlConstants.QUOTE + (shadowOpacity) + "%" + XmlConstants.QUOTE;
            }

            // The measure-line attributes are escaped strings, each written only when non-null.
            if (startLineSpacingHorizontal != null)
            {
                xml += " " + XmlConstants.DRAWING_NS + ":" + XmlConstants.START_LINE_SPACING_HORIZONTAL + "=" + XmlConstants.QUOTE + (startLineSpacingHorizontal).EscapeXmlValue() + XmlConstants.QUOTE;
            }

            if (startLineSpacingVertical != null)
            {
                xml += " " + XmlConstants.DRAWING_NS + ":" + XmlConstants.START_LINE_SPACING_VERTICAL + "=" + XmlConstants.QUOTE + (startLineSpacingVertical).EscapeXmlValue() + XmlConstants.QUOTE;
            }

            if (endLineSpacingHorizontal != null)
            {
                xml += " " + XmlConstants.DRAWING_NS + ":" + XmlConstants.END_LINE_SPACING_HORIZONTAL + "=" + XmlConstants.QUOTE + (endLineSpacingHorizontal).EscapeXmlValue() + XmlConstants.QUOTE;
            }

            if (endLineSpacingVertical != null)
            {
                xml += " " + XmlConstants.DRAWING_NS + ":" + XmlConstants.END_LINE_SPACING_VERTICAL + "=" + XmlConstants.QUOTE + (endLineSpacingVertical).EscapeXmlValue() + XmlConstants.QUOTE;
            }

            if (lineDistance != null)
            {
                xml += " " + XmlConstants.DRAWING_NS + ":" + XmlConstants.LINE_DISTANCE + "=" + XmlConstants.QUOTE + lineDistance.EscapeXmlValue() + XmlConstants.QUOTE;
            }

            if (guideOverhang != null)
            {
                xml += " " + XmlConstants.DRAWING_NS + ":" + XmlConstants.GUIDE_OVERHANG + "=" + XmlConstants.QUOTE + guideOverhang.EscapeXmlValue() + XmlConstants.QUOTE;
            }

            if (guideDistance != null)
            {
                xml += " " + XmlConstants.DRAWING_NS + ":" + XmlConstants.GUIDE_DISTANCE + "=" + XmlConstants.QUOTE + guideDistance.EscapeXmlValue() + XmlConstants.QUOTE;
            }

            if (startGuide != null)
            {
                xml += " " + XmlConstants.DRAWING_NS + ":" + XmlConstants.START_GUIDE + "=" + XmlConstants.QUOTE + (startGuide).EscapeXmlValue() + XmlConstants.QUOTE;
            }

            if (endGuide != null)
            {
                xml += " " + XmlConstants.DRAWING_NS + ":" + XmlConstants.END_GUIDE + "=" + XmlConstants.QUOTE + (endGuide).EscapeXmlValue() + XmlConstants.QUOTE;
            }

            if (placing != Placing.None)
            {
                xml += " " + XmlConstants.DRAWING_NS + ":" + XmlConstants.PLACING + "=" + XmlConstants.QUOTE + (Odf.Styles.PlacingParser.ToString(placing)) + XmlConstants.QUOTE;
            }

            // Written only as TRUE. A false parallel flag produces no attribute.
            if (isParallel)
            {
                xml += " " + XmlConstants.DRAWING_NS + ":" + XmlConstants.PARALLEL + "=" + XmlConstants.QUOTE + XmlConstants.TRUE + XmlConstants.QUOTE;
            }

            if (measureHorizontalAlignment != MeasureHorizontalAlignment.None)
            {
                xml += " " + XmlConstants.DRAWING_NS + ":" + XmlConstants.MEASURE_HORIZONTAL_ALIGN + "=" + XmlConstants.QUOTE + (MeasureHorizontalAlignmentParser.ToString(measureHorizontalAlignment)) + XmlConstants.QUOTE;
            }

            if (measureVerticalAlignment != MeasureVerticalAlignment.None)
            {
                xml += " " + XmlConstants.DRAWING_NS + ":" + XmlConstants.MEASURE_VERTICAL_ALIGN + "=" + XmlConstants.QUOTE + (MeasureVerticalAlignmentParser.ToString(measureVerticalAlignment)) + XmlConstants.QUOTE;
            }

            if (measureUnit != MeasureUnit.None)
            {
                xml += " " + XmlConstants.DRAWING_NS + ":" + XmlConstants.MEASURE_UNIT + "=" + XmlConstants.QUOTE + (MeasureUnitParser.ToString(measureUnit)) + XmlConstants.QUOTE;
            }

            if (showMeasureUnit)
            {
                xml += " " + XmlConstants.DRAWING_NS + ":" + XmlConstants.MEASURE_SHOW_UNIT + "=" + XmlConstants.QUOTE + XmlConstants.TRUE + XmlConstants.QUOTE;
            }

            // Zero decimal places is above the sentinel and is written.
            if (decimalPlaces > -1)
            {
                xml += " " + XmlConstants.DRAWING_NS + ":" + XmlConstants.DECIMAL_PLACES + "=" + XmlConstants.QUOTE + decimalPlaces + XmlConstants.QUOTE;
            }

            if (captionType != CaptionType.None)
            {
                xml += " " + XmlConstants.DRAWING_NS + ":" + XmlConstants.CAPTION_TYPE + "=" + XmlConstants.QUOTE + (CaptionTypeParser.ToString(captionType)) + XmlConstants.QUOTE;
            }

            if (captionAngleType != CaptionAngleType.None)
            {
                xml += " " + XmlConstants.DRAWING_NS + ":" + XmlConstants.CAPTION_ANGLE_TYPE + "=" + XmlConstants.QUOTE + (CaptionAngleTypeParser.ToString(captionAngleType)) + XmlConstants.QUOTE;
            }

            // An angle of 0 is above the sentinel and is written. Values of -1 or below are left
            // out.
            if (captionAngle > -1)
            {
                xml += " " + XmlConstants.DRAWING_NS + ":" + XmlConstants.CAPTION_ANGLE + "=" + XmlConstants.QUOTE + captionAngle + XmlConstants.QUOTE;
            }

            if (captionGap != null)
            {
                xml += " " + XmlConstants.DRAWING_NS + ":" + XmlConstants.CAPTION_GAP + "=" + XmlConstants.QUOTE + captionGap.EscapeXmlValue() + XmlConstants.QUOTE;
            }

            if (captionEscapeDirection != CaptionEscapeDirection.None)
            {
                xml += " " + XmlConstants.DRAWING_NS + ":" + XmlConstants.CAPTION_ESCAPE_DIRECTION + "=" + XmlConstants.QUOTE + (CaptionEscapeDirectionParser.ToString(captionEscapeDirection)) + XmlConstants.QUOTE;
            }

            if (captionEscape != null)
            {
                xml += " " + XmlConstants.DRAWING_NS + ":" + XmlConstants.CAPTION_ESCAPE + "=" + XmlConstants.QUOTE + (captionEscape).EscapeXmlValue() + XmlConstants.QUOTE;
            }

            if (captionLineLength != null)
            {
                xml += " " + XmlConstants.DRAWING_NS + ":" + XmlConstants.CAPTION_LINE_LENGTH + "=" + XmlConstants.QUOTE + (captionLineLength).EscapeXmlValue() + XmlConstants.QUOTE;
            }

            // Entered only when the flag is true, so the conditional below always picks TRUE. A
            // false value, parsed or assigned, never reaches the output.
            if (captionFitLineLength)
            {
                xml += " " + XmlConstants.DRAWING_NS + ":" + XmlConstants.CAPTION_FIT_LINE_LENGTH + "=" + XmlConstants.QUOTE + (captionFitLineLength == true ? XmlConstants.TRUE : XmlConstants.FALSE) + XmlConstants.QUOTE;
            }

            if (runThrough != RunThrough.None)
            {
                xml += " " + XmlConstants.STYLE_NS + ":" + XmlConstants.RUNTHROUGH + "=" + XmlConstants.QUOTE + (RunThroughParser.ToString(runThrough)) + XmlConstants.QUOTE;
            }

            if (wrappedParagraphCount != null)
            {
                xml += " " + XmlConstants.STYLE_NS + ":" + XmlConstants.NUMBER_WRAPPED_PARAGRAPHS + "=" + XmlConstants.QUOTE + wrappedParagraphCount.EscapeXmlValue() + XmlConstants.QUOTE;
            }

            if (mirror != null)
            {
                xml += " " + XmlConstants.STYLE_NS + ":" + XmlConstants.MIRROR + "=" + XmlConstants.QUOTE + mirror.EscapeXmlValue() + XmlConstants.QUOTE;
            }

            // clip is written under the FO_NS prefix, matching the FORMAT namespace it is read
            // from.
            if (clipping != null)
            {
                xml += " " + XmlConstants.FO_NS + ":" + XmlConstants.CLIP + "=" + XmlConstants.QUOTE + clipping.EscapeXmlValue() + XmlConstants.QUOTE;
            }

            if (protect != ProtectType.None)
            {
                xml += " " + XmlConstants.STYLE_NS + ":" + XmlConstants.PROTECT + "=" + XmlConstants.QUOTE + (ProtectTypeParser.ToString(protect)) + XmlConstants.QUOTE;
            }

            if (wrapInfluenceOnPosition != WrapInfluence.None)
            {
                xml += " " + XmlConstants.DRAWING_NS + ":" + XmlConstants.WRAP_INFLUENCE_ON_POSITION + "=" + XmlConstants.QUOTE + (WrapInfluenceParser.ToString(wrapInfluenceOnPosition)) + XmlConstants.QUOTE;
            }

            // Transparency is written with a percent sign, like the other ToPercent-parsed fields.
            if (backgroundTransparency > -1)
            {
                xml += " " + XmlConstants.STYLE_NS + ":" + XmlConstants.BACKGROUND_TRANSPARENCY + "=" + XmlConstants.QUOTE + backgroundTransparency + "%" + XmlConstants.QUOTE;
            }

            if (writingMode != Odf.Styles.WritingMode.None)
            {
                xml += " " + XmlConstants.STYLE_NS + ":" + XmlConstants.WRITING_MODE + "=" + XmlConstants.QUOTE + (Odf.Styles.WritingModeParser.ToString(writingMode)) + XmlConstants.QUOTE;
            }

            // Written as a plain integer with no percent suffix, even though it uses the same -1
            // sentinel as the percentage fields.
            if (oldDrawAspect > -1)
            {
                xml += " " + XmlConstants.DRAWING_NS + ":" + XmlConstants.OLD_DRAW_ASPECT + "=" + XmlConstants.QUOTE + (oldDrawAspect) + XmlConstants.QUOTE;
            }

            // The visible-area values are the last attributes and are written using Size.ToString.
            if (visibleAreaLeft != null)
            {
                xml += " " + XmlConstants.DRAWING_NS + ":" + XmlConstants.VISIBLE_AREA_LEFT + "=" + XmlConstants.QUOTE + visibleAreaLeft.ToString() + XmlConstants.QUOTE;
            }

            if (visibleAreaTop != null)
            {
                xml += " " + XmlConstants.DRAWING_NS + ":" + XmlConstants.VISIBLE_AREA_TOP + "=" + XmlConstants.QUOTE + visibleAreaTop.ToString() + XmlConstants.QUOTE;
            }

            if (visibleAreaWidth != null)
            {
                xml += " " + XmlConstants.DRAWING_NS + ":" + XmlConstants.VISIBLE_AREA_WIDTH + "=" + XmlConstants.QUOTE + visibleAreaWidth.ToString() + XmlConstants.QUOTE;
            }

            if (visibleAreaHeight != null)
            {
                xml += " " + XmlConstants.DRAWING_NS + ":" + XmlConstants.VISIBLE_AREA_HEIGHT + "=" + XmlConstants.QUOTE + (visibleAreaHeight.ToString()) + XmlConstants.QUOTE;
            }

            // The start tag is put together only after every attribute has been collected. A
            // closing tag is always added, so an element with no background image is written as an
            // empty start and end pair, never as a self-closing tag.
            xml = "<style:graphic-properties" + xml + ">";

            // The background image markup goes between the tags, written through its own ToString.
            if (backgroundImage != null)
            {
                xml += backgroundImage.ToString();
            }

            xml += "</style:graphic-properties>";

            // The result is a single fragment with no surrounding whitespace, ready to be dropped
            // into a larger style element.
            return xml;
        }

        internal static bool IsValid(string value)
        {
            // True only when the value equals AT_CHARACTER or AS_CHARACTER exactly. String ==
            // compares ordinally and is case-sensitive, so any other text, including different
            // casing, gives false. It reads no instance state.
            return value == XmlConstants.AT_CHARACTER || value == XmlConstants.AS_CHARACTER;
        }

        /// <summary>
        /// Gets or sets the x attribute.
        /// </summary>
        public string X
        {
            get
            {
                return x;
            }
            // Stores the text as given. ToString escapes it when writing, so callers pass plain,
            // unescaped text.
            set
            {
                x = value;
            }
        }

        /// <summary>
        /// Gets or sets the y attribute.
        /// </summary>
        public string Y
        {
            get
            {
                return y;
            }
            set
            {
                y = value;
            }
        }

        /// <summary>
        /// Gets or sets the minimum height attribute.
        /// </summary>
        public Size MinHeight
        {
            get
            {
                return minimumHeight;
            }
            // Assigning null removes the attribute from output. A non-null Size is written through
            // its ToString with no escaping.
            set
            {
                minimumHeight = value;
            }
        }

        /// <summary>
        /// Gets or sets the minimum width attribute.
        /// </summary>
        public Size MinWidth
        {
            get
            {
                return minimumWidth;
            }
            set
            {
                minimumWidth = value;
            }
        }

        /// <summary>
        /// Gets or sets the maximum height attribute.
        /// </summary>
        public Size MaxHeight
        {
            get
            {
                return maximumHeight;
            }
            set
            {
                maximumHeight = value;
            }
        }

        /// <summary>
        /// Gets or sets the maximum width attribute.
        /// </summary>
        public Size MaxWidth
        {
            get
            {
                return maximumWidth;
            }
            set
            {
                maximumWidth = value;
            }
        }

        /// <summary>
        /// Gets or sets the margin attribute.
        /// </summary>
        public Size Margin
        {
            get
            {
                return margin;
            }
            set
            {
                margin = value;
            }
        }

        /// <summary>
        /// Gets or sets the left margin attribute.
        /// </summary>
        public Size LeftMargin
        {
            get
            {
                return leftMargin;
            }
            set
            {
                leftMargin = value;
            }
        }

        /// <summary>
        /// Gets or sets the right margin attribute.
        /// </summary>
        public Size RightMargin
        {
            get
            {
                return rightMargin;
            }
            set
            {
                rightMargin = value;
            }
        }

        /// <summary>
        /// Gets or sets the top margin attribute.
        /// </summary>
        public Size TopMargin
        {
            get
            {
                return topMargin;
            }
            set
            {
                topMargin = value;
            }
        }

        /// <summary>
        /// Gets or sets the bottom margin attribute.
        /// </summary>
        public Size BottomMargin
        {
            get
            {
                return bottomMargin;
            }
            set
            {
                bottomMargin = value;
            }
        }

        /// <summary>
        /// Gets or sets the background color attribute.
        /// </summary>
        public string BackgroundColor
        {
            get
            {
                return backgroundColor;
            }
            // Stores any string, empty ones included. An empty value set here is written as an
            // empty attribute, while Parse would have left the field null.
            set
            {
                backgroundColor = value;
            }
        }

        /// <summary>
        /// Gets or sets the border attribute.
        /// </summary>
        public Border Border
        {
            get
            {
                return border;
            }
            // A non-null value hides all four side borders in ToString. Set it back to null to
            // have the sides written instead.
            set
            {
                border = value;
            }
        }

        /// <summary>
        /// Gets or sets the left border attribute.
        /// </summary>
        public Border LeftBorder
        {
            get
            {
                return leftBorder;
            }
            // Affects the output only while Border is null. Setting any single side makes ToString
            // write the other three as NONE.
            set
            {
                leftBorder = value;
            }
        }

        /// <summary>
        /// Gets or sets the right border attribute.
        /// </summary>
        public Border RightBorder
        {
            get
            {
                return rightBorder;
            }
            set
            {
                rightBorder = value;
            }
        }

        /// <summary>
        /// Gets or sets the top border attribute.
        /// </summary>
        public Border TopBorder
        {
            get
            {
                return topBorder;
            }
            set
            {
                topBorder = value;
            }
        }

        /// <summary>
        /// Gets or sets the bottom border attribute.
        /// </summary>
        public Border BottomBorder
        {
            get
            {
                return bottomBorder;
            }
            set
            {
                bottomBorder = value;
            }
        }

        /// <summary>
        /// Gets or sets the border line width attribute.
        /// </summary>
        public BorderLineWidth BorderLineWidth
        {
            get
            {
                return borderLineWidth;
            }
            // Null removes the attribute. Clone assigns this value to the copy directly rather
            // than cloning it.
            set
            {
                borderLineWidth = value;
            }
        }

        /// <summary>
        /// Gets or sets the left border line width attribute.
        /// </summary>
        public BorderLineWidth LeftBorderLineWidth
        {
            get
            {
                return leftBorderLineWidth;
            }
            set
            {
                leftBorderLineWidth = value;
            }
        }

        /// <summary>
        /// Gets or sets the right border line width attribute.
        /// </summary>
        public BorderLineWidth RightBorderLineWidth
        {
            get
            {
                return rightBorderLineWidth;
            }
            set
            {
                rightBorderLineWidth = value;
            }
        }

        /// <summary>
        /// Gets or sets the top border line width attribute.
        /// </summary>
        public BorderLineWidth TopBorderLineWidth
        {
            get
            {
                return topBorderLineWidth;
            }
            set
            {
                topBorderLineWidth = value;
            }
        }

        /// <summary>
        /// Gets or sets the bottom border line width attribute.
        /// </summary>
        public BorderLineWidth BottomBorderLineWidth
        {
            get
            {
                return bottomBorderLineWidth;
            }
            set
            {
                bottomBorderLineWidth = value;
            }
        }

        /// <summary>
        /// Gets or sets the padding attribute.
        /// </summary>
        public Size Padding
        {
            get
            {
                return padding;
            }
            set
            {
                padding = value;
            }
        }

        /// <summary>
        /// Gets or sets the left padding attribute.
        /// </summary>
        public Size LeftPadding
        {
            get
            {
                return leftPadding;
            }
            set
            {
                leftPadding = value;
            }
        }

        /// <summary>
        /// Gets or sets the right padding attribute.
        /// </summary>
        public Size RightPadding
        {
            get
            {
                return rightPadding;
            }
            set
            {
                rightPadding = value;
            }
        }

        /// <summary>
        /// Gets or sets the top padding attribute.
        /// </summary>
        public Size TopPadding
        {
            get
            {
                return topPadding;
            }
            set
            {
                topPadding = value;
            }
        }

        /// <summary>
        /// Gets or sets the bottom padding attribute.
        /// </summary>
        public Size BottomPadding
        {
            get
            {
                return bottomPadding;
            }
            set
            {
                bottomPadding = value;
            }
        }

        /// <summary>
        /// Gets or sets the shadow attribute.
        /// </summary>
        public string Shadow
        {
            get
            {
                return shadow;
            }
            // Independent of ShadowVisibility. Setting one does not change the other, and both can
            // be written at once.
            set
            {
                shadow = value;
            }
        }

        /// <summary>
        /// Gets or sets the print content attribute.
        /// </summary>
        public bool PrintContent
        {
            get
            {
                return printContent;
            }
            // Setting false is the same as never setting it, because ToString only writes true.
            set
            {
                printContent = value;
            }
        }

        /// <summary>
        /// Gets or sets the horizontal position attribute.
        /// </summary>
        public HorizontalPosition HorizontalPosition
        {
            get
            {
                return horizontalPosition;
            }
            // Assigning None removes the attribute. Any other member is written through
            // HorizontalPositionParser.ToString.
            set
            {
                horizontalPosition = value;
            }
        }

        /// <summary>
        /// Gets or sets the horizontal relation attribute.
        /// </summary>
        public HorizontalRelation HorizontalRelation
        {
            get
            {
                return horizontalRelation;
            }
            set
            {
                horizontalRelation = value;
            }
        }

        /// <summary>
        /// Gets or sets the vertical position attribute.
        /// </summary>
        public VerticalPosition VerticalPosition
        {
            get
            {
                return verticalPosition;
            }
            set
            {
                verticalPosition = value;
            }
        }

        /// <summary>
        /// Gets or sets the vertical relation attribute.
        /// </summary>
        public VerticalRelation VerticalRelation
        {
            get
            {
                return verticalRelation;
            }
            set
            {
                verticalRelation = value;
            }
        }

        /// <summary>
        /// Gets or sets the anchor type attribute.
        /// </summary>
        public AnchorType AnchorType
        {
            get
            {
                return anchorType;
            }
            set
            {
                anchorType = value;
            }
        }

        /// <summary>
        /// Gets or sets the anchor page number attribute.
        /// </summary>
        public int AnchorPageNumber
        {
            get
            {
                // Returns 0 when no page number was read or assigned.
                return anchorPageNumber;
            }
            // Values of 0 or less are accepted but never written.
            set
            {
                anchorPageNumber = value;
            }
        }

        /// <summary>
        /// Gets or sets the flow with text attribute.
        /// </summary>
        public bool FlowWithText
        {
            get
            {
                return flowWithText;
            }
            set
            {
                flowWithText = value;
                // Setting the property, even to false, marks the value as specified, so from then
                // on ToString always writes it. Nothing in this class clears the flag again.
                flowWithTextSpecified = true;
            }
        }

        /// <summary>
        /// Gets or sets the wrap attribute.
        /// </summary>
        public WrapType Wrap
        {
            get
            {
                return wrap;
            }
            set
            {
                wrap = value;
            }
        }

        /// <summary>
        /// Gets or sets the stroke style attribute.
        /// </summary>
        public StrokeStyle StrokeStyle
        {
            get
            {
                return strokeStyle;
            }
            set
            {
                strokeStyle = value;
                // Marks the style as specified, so even assigning None makes ToString write the
                // stroke attribute.
                strokeStyleSpecified = true;
            }
        }

        /// <summary>
        /// Gets or sets the stroke dash attribute.
        /// </summary>
        public string StrokeDash
        {
            get
            {
                return strokeDash;
            }
            set
            {
                // An empty string is kept and written as an empty attribute. Null removes the
                // attribute.
                strokeDash = value;
            }
        }

        /// <summary>
        /// Gets or sets the additional stroke dash styles attribute.
        /// </summary>
        public string AdditionalStrokeDashStyles
        {
            get
            {
                return additionalStrokeDashStyles;
            }
            set
            {
                additionalStrokeDashStyles = value;
            }
        }

        /// <summary>
        /// Gets or sets the stroke width attribute.
        /// </summary>
        public Size StrokeWidth
        {
            get
            {
                return strokeWidth;
            }
            set
            {
                // Null removes the attribute. A Size is written unescaped through its ToString.
                strokeWidth = value;
            }
        }

        /// <summary>
        /// Gets or sets the stroke color attribute.
        /// </summary>
        public string StrokeColor
        {
            get
            {
                return strokeColor;
            }
            set
            {
                // Unlike Parse, the setter accepts an empty string, and ToString writes it because
                // it only checks for null.
                strokeColor = value;
            }
        }

        /// <summary>
        /// Gets or sets the stroke start marker attribute.
        /// </summary>
        public string StrokeStartMarker
        {
            get
            {
                return strokeStartMarker;
            }
            set
            {
                strokeStartMarker = value;
            }
        }

        /// <summary>
        /// Gets or sets the stroke end marker attribute.
        /// </summary>
        public string StrokeEndMarker
        {
            get
            {
                return strokeEndMarker;
            }
            set
            {
                strokeEndMarker = value;
            }
        }

        /// <summary>
        /// Gets or sets the stroke start marker width attribute.
        /// </summary>
        public Size StrokeStartMarkerWidth
        {
            get
            {
                return strokeStartMarkerWidth;
            }
            set
            {
                strokeStartMarkerWidth = value;
            }
        }

        /// <summary>
        /// Gets or sets the stroke end marker width attribute.
        /// </summary>
        public Size StrokeEndMarkerWidth
        {
            get
            {
                return strokeEndMarkerWidth;
            }
            set
            {
                strokeEndMarkerWidth = value;
            }
        }

        /// <summary>
        /// Gets or sets the stroke start marker center attribute.
        /// </summary>
        public bool StrokeStartMarkerCenter
        {
            get
            {
                return strokeStartMarkerCenter;
            }
            set
            {
                strokeStartMarkerCenter = value;
                // Sets the Specified flag, so the start marker centre is written as true or false
                // from now on.
                strokeStartMarkerCenterSpecified = true;
            }
        }

        /// <summary>
        /// Gets or sets the stroke end marker center attribute.
        /// </summary>
        public bool StrokeEndMarkerCenter
        {
            get
            {
                return strokeEndMarkerCenter;
            }
            set
            {
                strokeEndMarkerCenter = value;
                // Sets the Specified flag, so the end marker centre is written as true or false
                // from now on.
                strokeEndMarkerCenterSpecified = true;
            }
        }

        /// <summary>
        /// Gets or sets the stroke opacity attribute.
        /// </summary>
        public string StrokeOpacity
        {
            get
            {
                return strokeOpacity;
            }
            // Raw opacity text. No percent handling is applied here or in ToString.
            set
            {
                strokeOpacity = value;
            }
        }

        /// <summary>
        /// Gets or sets the stroke line join attribute.
        /// </summary>
        public StrokeLineJoin StrokeLineJoin
        {
            get
            {
                return strokeLineJoin;
            }
            // Assigning None removes the stroke line join attribute.
            set
            {
                strokeLineJoin = value;
            }
        }

        /// <summary>
        /// Gets or sets the stroke line cap attribute.
        /// </summary>
        public string StrokeLineCap
        {
            get
            {
                return strokeLineCap;
            }
            set
            {
                strokeLineCap = value;
            }
        }

        /// <summary>
        /// Gets or sets the fill style attribute.
        /// </summary>
        public FillStyle FillStyle
        {
            get
            {
                return fillStyle;
            }
            set
            {
                fillStyle = value;
                // Marks the fill style as specified, so assigning None still writes a fill
                // attribute.
                fillStyleSpecified = true;
            }
        }

        /// <summary>
        /// Gets or sets the fill color attribute.
        /// </summary>
        public string FillColor
        {
            get
            {
                return fillColor;
            }
            // Empty text set here is written as an empty attribute, whereas Parse skips empty fill
            // colours.
            set
            {
                fillColor = value;
            }
        }

        /// <summary>
        /// Gets or sets the secondary fill color attribute.
        /// </summary>
        public string SecondaryFillColor
        {
            get
            {
                return secondaryFillColor;
            }
            set
            {
                secondaryFillColor = value;
            }
        }

        /// <summary>
        /// Gets or sets the fill gradient style attribute.
        /// </summary>
        public string FillGradientStyle
        {
            get
            {
                return fillGradientStyle;
            }
            set
            {
                fillGradientStyle = value;
            }
        }

        /// <summary>
        /// Gets or sets the gradient step count attribute.
        /// </summary>
        public int GradientStepCount
        {
            get
            {
                // Returns -1 when no step count was read or assigned.
                return gradientStepCount;
            }
            // Assign -1 or any lower value to remove the attribute. 0 and above are written.
            set
            {
                gradientStepCount = value;
            }
        }

        /// <summary>
        /// Gets or sets the fill hatch style attribute.
        /// </summary>
        public string FillHatchStyle
        {
            get
            {
                return fillHatchStyle;
            }
            set
            {
                fillHatchStyle = value;
            }
        }

        /// <summary>
        /// Gets or sets the is solid fill hatch attribute.
        /// </summary>
        public bool IsSolidFillHatch
        {
            get
            {
                return isSolidFillHatch;
            }
            set
            {
                isSolidFillHatch = value;
                // Sets the Specified flag, so the value is written as true or false from now on.
                isSolidFillHatchSpecified = true;
            }
        }

        /// <summary>
        /// Gets or sets the fill image attribute.
        /// </summary>
        public string FillImage
        {
            get
            {
                return fillImage;
            }
            set
            {
                fillImage = value;
            }
        }

        /// <summary>
        /// Gets or sets the fill image rendering style attribute.
        /// </summary>
        public FillImageRenderingStyle FillImageRenderingStyle
        {
            get
            {
                return fillImageRenderingStyle;
            }
            // Assigning None removes the attribute.
            set
            {
                fillImageRenderingStyle = value;
            }
        }

        /// <summary>
        /// Gets or sets the fill image width attribute.
        /// </summary>
        public string FillImageWidth
        {
            get
            {
                return fillImageWidth;
            }
            set
            {
                fillImageWidth = value;
            }
        }

        /// <summary>
        /// Gets or sets the fill image height attribute.
        /// </summary>
        public string FillImageHeight
        {
            get
            {
                return fillImageHeight;
            }
            set
            {
                fillImageHeight = value;
            }
        }

        /// <summary>
        /// Gets or sets the fill image reference position x attribute.
        /// </summary>
        public string FillImageReferencePositionX
        {
            get
            {
                return fillImageReferencePositionX;
            }
            set
            {
                fillImageReferencePositionX = value;
            }
        }

        /// <summary>
        /// Gets or sets the fill image reference position y attribute.
        /// </summary>
        public string FillImageReferencePositionY
        {
            get
            {
                return fillImageReferencePositionY;
            }
            set
            {
                fillImageReferencePositionY = value;
            }
        }

        /// <summary>
        /// Gets or sets the fill image reference position attribute.
        /// </summary>
        public FillImageReferencePosition FillImageReferencePosition
        {
            get
            {
                return fillImageReferencePosition;
            }
            set
            {
                fillImageReferencePosition = value;
            }
        }

        /// <summary>
        /// Gets or sets the fill image tile translation attribute.
        /// </summary>
        public string FillImageTileTranslation
        {
            get
            {
                return fillImageTileTranslation;
            }
            set
            {
                fillImageTileTranslation = value;
            }
        }

        /// <summary>
        /// Gets or sets the fill opacity attribute.
        /// </summary>
        public string FillOpacity
        {
            get
            {
                return fillOpacity;
            }
            // Raw text, not a number. It is written back after escaping, with no percent sign
            // added.
            set
            {
                fillOpacity = value;
            }
        }

        /// <summary>
        /// Gets or sets the fill gradient opacity attribute.
        /// </summary>
        public string FillGradientOpacity
        {
            get
            {
                return fillGradientOpacity;
            }
            set
            {
                fillGradientOpacity = value;
            }
        }

        /// <summary>
        /// Gets or sets the fill rule attribute.
        /// </summary>
        public FillRule FillRule
        {
            get
            {
                return fillRule;
            }
            set
            {
                fillRule = value;
            }
        }

        /// <summary>
        /// Gets or sets the symbol color attribute.
        /// </summary>
        public string SymbolColor
        {
            get
            {
                return symbolColor;
            }
            set
            {
                symbolColor = value;
            }
        }

        /// <summary>
        /// Gets or sets the animation type attribute.
        /// </summary>
        public AnimationType AnimationType
        {
            get
            {
                return animationType;
            }
            set
            {
                animationType = value;
            }
        }

        /// <summary>
        /// Gets or sets the animation direction attribute.
        /// </summary>
        public AnimationDirection AnimationDirection
        {
            get
            {
                return animationDirection;
            }
            set
            {
                animationDirection = value;
            }
        }

        /// <summary>
        /// Gets or sets the start animation inside attribute.
        /// </summary>
        public bool StartAnimationInside
        {
            get
            {
                return startAnimationInside;
            }
            set
            {
                // A false value is the same as unset, because ToString writes only true.
                startAnimationInside = value;
            }
        }

        /// <summary>
        /// Gets or sets the stop animation inside attribute.
        /// </summary>
        public bool StopAnimationInside
        {
            get
            {
                return stopAnimationInside;
            }
            set
            {
                stopAnimationInside = value;
            }
        }

        /// <summary>
        /// Gets or sets the animation repeat attribute.
        /// </summary>
        public int AnimationRepeat
        {
            get
            {
                return animationRepeat;
            }
            // -1 or lower removes the attribute. 0 is written.
            set
            {
                animationRepeat = value;
            }
        }

        /// <summary>
        /// Gets or sets the animation delay attribute.
        /// </summary>
        public string AnimationDelay
        {
            get
            {
                return animationDelay;
            }
            set
            {
                animationDelay = value;
            }
        }

        /// <summary>
        /// Gets or sets the animation steps attribute.
        /// </summary>
        public string AnimationSteps
        {
            get
            {
                return animationSteps;
            }
            set
            {
                animationSteps = value;
            }
        }

        /// <summary>
        /// Gets or sets the auto grow width attribute.
        /// </summary>
        public bool AutoGrowWidth
        {
            get
            {
                return autoGrowWidth;
            }
            set
            {
                // False here removes the attribute, because no Specified flag exists for auto-grow
                // width.
                autoGrowWidth = value;
            }
        }

        /// <summary>
        /// Gets or sets the auto grow height attribute.
        /// </summary>
        public bool AutoGrowHeight
        {
            get
            {
                return autoGrowHeight;
            }
            set
            {
                autoGrowHeight = value;
                // Sets the Specified flag, so the value is written as true or false from now on.
                autoGrowHeightSpecified = true;
            }
        }

        /// <summary>
        /// Gets or sets the fit to size attribute.
        /// </summary>
        public bool FitToSize
        {
            get
            {
                return fitToSize;
            }
            set
            {
                fitToSize = value;
                // Sets the Specified flag, so the value is written as true or false from now on.
                fitToSizeSpecified = true;
            }
        }

        /// <summary>
        /// Gets or sets the fit to contour attribute.
        /// </summary>
        public bool FitToContour
        {
            get
            {
                return fitToContour;
            }
            set
            {
                // False removes the attribute. Only true is ever written.
                fitToContour = value;
            }
        }

        /// <summary>
        /// Gets or sets the wrap contour attribute.
        /// </summary>
        public bool WrapContour
        {
            get
            {
                return wrapContour;
            }
            set
            {
                wrapContour = value;
                // Sets the Specified flag, so the value is written as true or false from now on.
                wrapContourSpecified = true;
            }
        }

        /// <summary>
        /// Gets or sets the text area horizontal alignment attribute.
        /// </summary>
        public TextAreaHorizontalAlignment TextAreaHorizontalAlignment
        {
            get
            {
                return textAreaHorizontalAlignment;
            }
            set
            {
                textAreaHorizontalAlignment = value;
            }
        }

        /// <summary>
        /// Gets or sets the text area vertical alignment attribute.
        /// </summary>
        public TextAreaVerticalAlignment TextAreaVerticalAlignment
        {
            get
            {
                return textAreaVerticalAlignment;
            }
            set
            {
                textAreaVerticalAlignment = value;
            }
        }

        /// <summary>
        /// Gets or sets the word wrap type attribute.
        /// </summary>
        public WordWrapType WordWrapType
        {
            get
            {
                return wordWrapType;
            }
            set
            {
                // Assigning None removes the word-wrap attribute.
                wordWrapType = value;
            }
        }

        /// <summary>
        /// Gets or sets the color mode attribute.
        /// </summary>
        public ColorMode ColorMode
        {
            get
            {
                return colorMode;
            }
            set
            {
                colorMode = value;
            }
        }

        /// <summary>
        /// Gets or sets the enable color inversion attribute.
        /// </summary>
        public bool EnableColorInversion
        {
            get
            {
                return enableColorInversion;
            }
            set
            {
                enableColorInversion = value;
                // Sets the Specified flag, so the value is written as true or false from now on.
                enableColorInversionSpecified = true;
            }
        }

        /// <summary>
        /// Gets or sets the adjust percentage luminance attribute.
        /// </summary>
        public int AdjustLuminance
        {
            get
            {
                // Returns int.MinValue when the attribute is absent. Callers should test for that
                // before treating the result as a percentage.
                return adjustLuminance;
            }
            // Any integer except int.MinValue is written as that number with a percent sign.
            // Assign int.MinValue to remove it.
            set
            {
                adjustLuminance = value;
            }
        }

        /// <summary>
        /// Gets or sets the adjust percentage contrast attribute.
        /// </summary>
        public int AdjustContrast
        {
            get
            {
                return adjustContrast;
            }
            // Same rule as luminance: int.MinValue removes the attribute, and negatives are
            // written.
            set
            {
                adjustContrast = value;
            }
        }

        /// <summary>
        /// Gets or sets the adjust percentage gamma attribute.
        /// </summary>
        public int AdjustGamma
        {
            get
            {
                return adjustGamma;
            }
            // Same rule as luminance: int.MinValue removes the attribute, and negatives are
            // written.
            set
            {
                adjustGamma = value;
            }
        }

        /// <summary>
        /// Gets or sets the adjust percentage red attribute.
        /// </summary>
        public int AdjustRed
        {
            get
            {
                return adjustRed;
            }
            // int.MinValue removes the attribute. Any other value, such as -20, is written as that
            // number with a percent sign.
            set
            {
                adjustRed = value;
            }
        }

        /// <summary>
        /// Gets or sets the adjust percentage green attribute.
        /// </summary>
        public int AdjustGreen
        {
            get
            {
                return adjustGreen;
            }
            // int.MinValue removes the attribute. Negatives are written like positives.
            set
            {
                adjustGreen = value;
            }
        }

        /// <summary>
        /// Gets or sets the adjust percentage blue attribute.
        /// </summary>
        public int AdjustBlue
        {
            get
            {
                return adjustBlue;
            }
            // int.MinValue removes the attribute. Negatives are written like positives.
            set
            {
                adjustBlue = value;
            }
        }

        /// <summary>
        /// Gets or sets the adjust percentage image opacity attribute.
        /// </summary>
        public int AdjustImageOpacity
        {
            get
            {
                return adjustImageOpacity;
            }
            // -1 or lower removes the attribute. 0 and above are written with a percent sign.
            set
            {
                adjustImageOpacity = value;
            }
        }

        /// <summary>
        /// Gets or sets the shadow visibility attribute.
        /// </summary>
        public ShadowVisibility ShadowVisibility
        {
            get
            {
                return shadowVisibility;
            }
            // Assigning None removes the drawing-namespace shadow but leaves the style-namespace
            // Shadow string as it is.
            set
            {
                shadowVisibility = value;
            }
        }

        /// <summary>
        /// Gets or sets the shadow offset x attribute.
        /// </summary>
        public string ShadowOffsetX
        {
            get
            {
                return shadowOffsetX;
            }
            set
            {
                shadowOffsetX = value;
            }
        }

        /// <summary>
        /// Gets or sets the shadow offset y attribute.
        /// </summary>
        public string ShadowOffsetY
        {
            get
            {
                return shadowOffsetY;
            }
            set
            {
                shadowOffsetY = value;
            }
        }

        /// <summary>
        /// Gets or sets the shadow color attribute.
        /// </summary>
        public string ShadowColor
        {
            get
            {
                return shadowColor;
            }
            // Stores empty text as given, and ToString writes it, unlike Parse, which drops empty
            // shadow colours.
            set
            {
                shadowColor = value;
            }
        }

        /// <summary>
        /// Gets or sets the shadow opacity attribute.
        /// </summary>
        public int ShadowOpacity
        {
            get
            {
                return shadowOpacity;
            }
            // -1 or lower removes the attribute. 0 and above are written with a percent sign.
            set
            {
                shadowOpacity = value;
            }
        }

        /// <summary>
        /// Gets or sets the start line spacing horizontal attribute.
        /// </summary>
        public string StartLineSpacingHorizontal
        {
            get
            {
                return startLineSpacingHorizontal;
            }
            set
            {
                startLineSpacingHorizontal = value;
            }
        }

        /// <summary>
        /// Gets or sets the start line spacing vertical attribute.
        /// </summary>
        public string StartLineSpacingVertical
        {
            get
            {
                return startLineSpacingVertical;
            }
            set
            {
                startLineSpacingVertical = value;
            }
        }

        /// <summary>
        /// Gets or sets the end line spacing horizontal attribute.
        /// </summary>
        public string EndLineSpacingHorizontal
        {
            get
            {
                return endLineSpacingHorizontal;
            }
            set
            {
                endLineSpacingHorizontal = value;
            }
        }

        /// <summary>
        /// Gets or sets the end line spacing vertical attribute.
        /// </summary>
        public string EndLineSpacingVertical
        {
            get
            {
                return endLineSpacingVertical;
            }
            set
            {
                endLineSpacingVertical = value;
            }
        }

        /// <summary>
        /// Gets or sets the line distance attribute.
        /// </summary>
        public string LineDistance
        {
            get
            {
                return lineDistance;
            }
            set
            {
                lineDistance = value;
            }
        }

        /// <summary>
        /// Gets or sets the guide overhang attribute.
        /// </summary>
        public string GuideOverhang
        {
            get
            {
                return guideOverhang;
            }
            set
            {
                guideOverhang = value;
            }
        }

        /// <summary>
        /// Gets or sets the guide distance attribute.
        /// </summary>
        public string GuideDistance
        {
            get
            {
                return guideDistance;
            }
            set
            {
                guideDistance = value;
            }
        }

        /// <summary>
        /// Gets or sets the start guide attribute.
        /// </summary>
        public string StartGuide
        {
            get
            {
                return startGuide;
            }
            set
            {
                startGuide = value;
            }
        }

        /// <summary>
        /// Gets or sets the end guide attribute.
        /// </summary>
        public string EndGuide
        {
            get
            {
                return endGuide;
            }
            set
            {
                endGuide = value;
            }
        }

        /// <summary>
        /// Gets or sets the placing attribute.
        /// </summary>
        public Placing Placing
        {
            get
            {
                return placing;
            }
            set
            {
                placing = value;
            }
        }

        /// <summary>
        /// Gets or sets the is parallel attribute.
        /// </summary>
        public bool IsParallel
        {
            get
            {
                return isParallel;
            }
            // False removes the attribute, because only true is written.
            set
            {
                isParallel = value;
            }
        }

        /// <summary>
        /// Gets or sets the measure horizontal alignment attribute.
        /// </summary>
        public MeasureHorizontalAlignment MeasureHorizontalAlignment
        {
            get
            {
                return measureHorizontalAlignment;
            }
            set
            {
                measureHorizontalAlignment = value;
            }
        }

        /// <summary>
        /// Gets or sets the measure vertical alignment attribute.
        /// </summary>
        public MeasureVerticalAlignment MeasureVerticalAlignment
        {
            get
            {
                return measureVerticalAlignment;
            }
            set
            {
                measureVerticalAlignment = value;
            }
        }

        /// <summary>
        /// Gets or sets the measure unit.
        /// </summary>
        public MeasureUnit MeasureUnit
        {
            get
            {
                return measureUnit;
            }
            set
            {
                measureUnit = value;
            }
        }

        /// <summary>
        /// Gets or sets the show measure unit attribute.
        /// </summary>
        public bool ShowMeasureUnit
        {
            get
            {
                return showMeasureUnit;
            }
            // False removes the attribute, because only true is written.
            set
            {
                showMeasureUnit = value;
            }
        }

        /// <summary>
        /// Gets or sets the decimal places attribute.
        /// </summary>
        public int DecimalPlaces
        {
            get
            {
                return decimalPlaces;
            }
            // -1 or lower removes the attribute. 0 decimal places is written.
            set
            {
                decimalPlaces = value;
            }
        }

        /// <summary>
        /// Gets or sets the caption type attribute.
        /// </summary>
        public CaptionType CaptionType
        {
            get
            {
                return captionType;
            }
            set
            {
                captionType = value;
            }
        }

        /// <summary>
        /// Gets or sets the caption angle type attribute.
        /// </summary>
        public CaptionAngleType CaptionAngleType
        {
            get
            {
                return captionAngleType;
            }
            set
            {
                captionAngleType = value;
            }
        }

        /// <summary>
        /// Gets or sets the caption angle attribute.
        /// </summary>
        public int CaptionAngle
        {
            get
            {
                return captionAngle;
            }
            // -1 or lower removes the attribute. An angle of 0 is written.
            set
            {
                captionAngle = value;
            }
        }

        /// <summary>
        /// Gets or sets the caption gap attribute.
        /// </summary>
        public string CaptionGap
        {
            get
            {
                return captionGap;
            }
            set
            {
                captionGap = value;
            }
        }

        /// <summary>
        /// Gets or sets the caption escape direction attribute.
        /// </summary>
        public CaptionEscapeDirection CaptionEscapeDirection
        {
            get
            {
                return captionEscapeDirection;
            }
            set
            {
                captionEscapeDirection = value;
            }
        }

        /// <summary>
        /// Gets or sets the caption escape attribute.
        /// </summary>
        public string CaptionEscape
        {
            get
            {
                return captionEscape;
            }
            set
            {
                captionEscape = value;
            }
        }

        /// <summary>
        /// Gets or sets the caption line length attribute.
        /// </summary>
        public string CaptionLineLength
        {
            get
            {
                return captionLineLength;
            }
            set
            {
                captionLineLength = value;
            }
        }

        /// <summary>
        /// Gets or sets the caption fit line length attribute.
        /// </summary>
        public bool CaptionFitLineLength
        {
            get
            {
                return captionFitLineLength;
            }
            // False removes the attribute, because ToString enters its block only when this is
            // true.
            set
            {
                captionFitLineLength = value;
            }
        }

        /// <summary>
        /// Gets or sets the run through attribute.
        /// </summary>
        public RunThrough RunThrough
        {
            get
            {
                return runThrough;
            }
            set
            {
                runThrough = value;
            }
        }

        /// <summary>
        /// Gets or sets the wrapped paragraph count attribute.
        /// </summary>
        public string WrappedParagraphCount
        {
            get
            {
                return wrappedParagraphCount;
            }
            // Stored as text and written back unchanged after escaping. No numeric check is made.
            set
            {
                wrappedParagraphCount = value;
            }
        }

        /// <summary>
        /// Gets or sets the mirror attribute.
        /// </summary>
        public string Mirror
        {
            get
            {
                return mirror;
            }
            set
            {
                mirror = value;
            }
        }

        /// <summary>
        /// Gets or sets the clipping attribute.
        /// </summary>
        public string Clipping
        {
            get
            {
                return clipping;
            }
            set
            {
                clipping = value;
            }
        }

        /// <summary>
        /// Gets or sets the protect attribute.
        /// </summary>
        public ProtectType Protect
        {
            get
            {
                return protect;
            }
            set
            {
                protect = value;
            }
        }

        /// <summary>
        /// Gets or sets the wrap influence on position attribute.
        /// </summary>
        public WrapInfluence WrapInfluenceOnPosition
        {
            get
            {
                return wrapInfluenceOnPosition;
            }
            set
            {
                wrapInfluenceOnPosition = value;
            }
        }

        /// <summary>
        /// Gets or sets the background transparency attribute.
        /// </summary>
        public int BackgroundTransparency
        {
            get
            {
                return backgroundTransparency;
            }
            // -1 or lower removes the attribute. 0 and above are written with a percent sign.
            set
            {
                backgroundTransparency = value;
            }
        }

        /// <summary>
        /// Gets or sets the writing mode attribute.
        /// </summary>
        public Odf.Styles.WritingMode WritingMode
        {
            get
            {
                return writingMode;
            }
            set
            {
                writingMode = value;
            }
        }

        /// <summary>
        /// Gets or sets the old draw aspect attribute.
        /// </summary>
        public int OldDrawAspect
        {
            get
            {
                return oldDrawAspect;
            }
            // -1 or lower removes the attribute. The value is written with no percent sign.
            set
            {
                oldDrawAspect = value;
            }
        }

        /// <summary>
        /// Gets or sets the visible area left attribute.
        /// </summary>
        public Size VisibleAreaLeft
        {
            get
            {
                return visibleAreaLeft;
            }
            // Null removes the attribute. The visible-area values are written last among the
            // attributes.
            set
            {
                visibleAreaLeft = value;
            }
        }

        /// <summary>
        /// Gets or sets the visible area top attribute.
        /// </summary>
        public Size VisibleAreaTop
        {
            get
            {
                return visibleAreaTop;
            }
            set
            {
                visibleAreaTop = value;
            }
        }

        /// <summary>
        /// Gets or sets the visible area width attribute.
        /// </summary>
        public Size VisibleAreaWidth
        {
            get
            {
                return visibleAreaWidth;
            }
            set
            {
                visibleAreaWidth = value;
            }
        }

        /// <summary>
        /// Gets or sets the visible area height attribute.
        /// </summary>
        public Size VisibleAreaHeight
        {
            get
            {
                return visibleAreaHeight;
            }
            set
            {
                visibleAreaHeight = value;
            }
        }

        /// <summary>
        /// Gets or sets the background image attribute.
        /// </summary>
        public BackgroundImage BackgroundImage
        {
            get
            {
                // Null when Parse found no background-image child and none was assigned.
                return backgroundImage;
            }
            // Null removes the child from ToString's output. A non-null image is written between
            // the tags and copied by Clone through BackgroundImage.Clone.
            set
            {
                backgroundImage = value;
            }
        }
    }
}
