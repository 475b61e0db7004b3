/*
 * Animatable attribute names grouped by prefix, 110 members from StyleOpacity (0) to PptY (109).
 * There is no None member, so default(Attribute) is StyleOpacity. Inside this namespace the enum
 * takes precedence over System.Attribute, but code elsewhere that imports both namespaces sees the
 * name Attribute as ambiguous.
 */
using System;

namespace Independentsoft.Office.Presentation
{
    public enum Attribute
    {
        /// <summary>
        /// The Style group holds values 0 to 14.
        /// </summary>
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
        StyleSRotation,
        /// <summary>
        /// The image data group starts at 15 and runs to ImageDataChromaKey (23).
        /// </summary>
        ImageDataCropTop,
        ImageDataCropBottom,
        ImageDataCropLeft,
        ImageDataCropRight,
        ImageDataGain,
        ImageDataBlackLevel,
        ImageDataGamma,
        ImageDataGrayScale,
        ImageDataChromaKey,
        /// <summary>
        /// The Fill group holds values 24 to 36; inserting a member anywhere above this point
        /// shifts every later value.
        /// </summary>
        FillOn,
        FillType,
        FillColor,
        FillOpacity,
        FillColor2,
        FillMethod,
        FillOpacity2,
        FillAngle,
        FillFocus,
        FillFocusPositionX,
        FillFocusPositionY,
        FillFocusSizeX,
        FillFocusSizeY,
        /// <summary>
        /// The Stroke group holds values 37 to 53.
        /// </summary>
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
        StrokeEndArrowLength,
        /// <summary>
        /// The Shadow group holds values 54 to 70, including a two-by-two matrix and a perspective
        /// pair.
        /// </summary>
        ShadowOn,
        ShadowType,
        ShadowColor,
        ShadowColor2,
        ShadowOpacity,
        ShadowOffsetX,
        ShadowOffsetY,
        ShadowOffset2X,
        ShadowOffset2Y,
        ShadowOriginX,
        ShadowOriginY,
        ShadowMatrixXToX,
        ShadowMatrixYToX,
        ShadowMatrixXToY,
        ShadowMatrixYToY,
        ShadowMatrixPerspectiveX,
        ShadowMatrixPerspectiveY,
        /// <summary>
        /// The Skew group holds values 71 to 81, with matrix members named like the shadow ones.
        /// </summary>
        SkewOn,
        SkewOffsetX,
        SkewOffsetY,
        SkewOriginX,
        SkewOriginY,
        SkewMatrixXToX,
        SkewMatrixYToX,
        SkewMatrixXToY,
        SkewMatrixYToY,
        SkewMatrixPerspectiveX,
        SkewMatrixPerspectiveY,
        /// <summary>
        /// The Extrusion group holds values 82 to 107 and is the largest group.
        /// </summary>
        ExtrusionOn,
        ExtrusionType,
        ExtrusionRender,
        ExtrusionViewPointOriginX,
        ExtrusionViewPointOriginY,
        ExtrusionViewPointX,
        ExtrusionViewPointY,
        ExtrusionViewPointZ,
        ExtrusionPlane,
        ExtrusionSkewAngle,
        ExtrusionSkewAmt,
        ExtrusionBackDepth,
        ExtrusionForeDepth,
        ExtrusionOrientationX,
        ExtrusionOrientationY,
        ExtrusionOrientationZ,
        ExtrusionOrientationAngle,
        ExtrusionColor,
        ExtrusionRotationAngleX,
        ExtrusionRotationAngleY,
        ExtrusionLockRotationCenter,
        ExtrusionAutoRotationCenter,
        ExtrusionRotationCenterX,
        ExtrusionRotationCenterY,
        ExtrusionRotationCenterZ,
        ExtrusionColorMode,
        /// <summary>
        /// PptX (108) and PptY (109) close the enum.
        /// </summary>
        PptX,
        PptY
    }
}
