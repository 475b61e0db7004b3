/*
 * Declares the closed set of formatting attributes that AttributeNameParser.ParseAttribute can
 * return, grouped by prefix: Shadow, Skew, Extrusion, Fill, ImageData, Ppt, Style and Stroke. No
 * member has an explicit value, so each takes its position in declaration order, from 0 to 109.
 * The parser matches names rather than numbers, so the numbers matter only to code that stores or
 * casts them.
 */
namespace Independentsoft.Office.Presentation
{
    /// <summary>
    /// Inserting, removing or reordering members renumbers every member after that point; appending
    /// after StrokeEndArrowLength keeps all existing values.
    /// </summary>
    public enum Attribute
    {
        /// <summary>
        /// First member, so value 0 and the value of default(Attribute) for any unassigned field or
        /// array slot.
        /// </summary>
        ShadowColor,
        ShadowOffsetX,
        ShadowOffsetY,
        ShadowOn,
        ShadowOriginX,
        ShadowOriginY,
        ShadowType,
        ShadowMatrixXToX,
        ShadowMatrixXToY,
        ShadowMatrixYToX,
        ShadowMatrixYToY,
        ShadowMatrixPerspectiveX,
        ShadowMatrixPerspectiveY,
        ShadowOffset2X,
        ShadowOffset2Y,
        ShadowColor2,
        ShadowOpacity,

        /// <summary>
        /// Skew members occupy values 17 to 27, SkewOffsetX being 17.
        /// </summary>
        SkewOffsetX,
        SkewOffsetY,
        SkewOn,
        SkewOriginX,
        SkewOriginY,
        SkewMatrixXToX,
        SkewMatrixXToY,
        SkewMatrixYToX,
        SkewMatrixYToY,
        SkewMatrixPerspectiveX,
        SkewMatrixPerspectiveY,

        /// <summary>
        /// Extrusion members occupy values 28 to 53, ExtrusionBackDepth being 28.
        /// </summary>
        ExtrusionBackDepth,
        ExtrusionForeDepth,
        ExtrusionType,
        ExtrusionRender,
        ExtrusionColor,
        ExtrusionPlane,
        ExtrusionOn,
        ExtrusionViewPointOriginX,
        ExtrusionViewPointOriginY,
        ExtrusionViewPointX,
        ExtrusionViewPointY,
        ExtrusionViewPointZ,
        ExtrusionSkewAngle,
        ExtrusionSkewAmt,
        ExtrusionOrientationAngle,
        ExtrusionOrientationX,
        ExtrusionOrientationY,
        ExtrusionOrientationZ,
        /// <summary>
        /// Value 46, the member returned by the parser for every unmatched name.
        /// </summary>
        ExtrusionColorMode,
        ExtrusionRotationCenterX,
        ExtrusionRotationCenterY,
        ExtrusionRotationCenterZ,
        ExtrusionRotationAngleX,
        ExtrusionRotationAngleY,
        ExtrusionLockRotationCenter,
        ExtrusionAutoRotationCenter,

        /// <summary>
        /// Fill members occupy values 54 to 66.
        /// </summary>
        FillOn,
        FillType,
        FillColor,
        FillColor2,
        FillMethod,
        FillOpacity,
        FillOpacity2,
        FillAngle,
        FillFocus,
        FillFocusPositionX,
        FillFocusPositionY,
        FillFocusSizeX,
        FillFocusSizeY,

        ImageDataGain,
        ImageDataBlackLevel,
        ImageDataGamma,
        ImageDataGrayScale,
        ImageDataChromaKey,
        ImageDataCropTop,
        ImageDataCropBottom,
        ImageDataCropLeft,
        ImageDataCropRight,

        /// <summary>
        /// PptX is 76 and PptY is 77.
        /// </summary>
        PptX,
        PptY,

        /// <summary>
        /// Style members occupy values 78 to 92, StyleSRotation being 78.
        /// </summary>
        StyleSRotation,
        StyleOpacity,
        StyleRotation,
        StyleVisibility,
        StyleColor,
        StyleFontSize,
        StyleFontWeight,
        StyleFontStyle,
        StyleFontFamily,
        StyleTextEffectEmboss,
        StyleTextShadow,
        StyleTextTransform,
        StyleTextDecorationUnderline,
        StyleTextEffectOutline,
        StyleTextDecorationLineThrough,

        StrokeOn,
        StrokeColor,
        StrokeWeight,
        StrokeOpacity,
        StrokeLineStyle,
        StrokeDashStyle,
        StrokeFillType,
        StrokeSrc,
        StrokeColor2,
        StrokeImageSizeX,
        StrokeImageSizeY,
        StrokeStartArrow,
        StrokeEndArrow,
        StrokeStartArrowWidth,
        StrokeStartArrowLength,
        StrokeEndArrowWidth,
        /// <summary>
        /// Value 109, the highest. The trailing comma is legal C# and lets a new member be appended
        /// without editing this line.
        /// </summary>
        StrokeEndArrowLength,
    }
}
