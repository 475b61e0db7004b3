internal partial class AttributeNameParser
{
    /// <summary>
    /// Maps a name to an Attribute value by testing it against one key after another with ==. The
    /// first key it equals decides the result, and a name that equals none falls through to the
    /// last branch. The method is static and keeps no state, so its result depends only on the name
    /// and on what jv.vtr returns for each number.
    /// </summary>
    internal static Independentsoft.Office.Presentation.Attribute ParseAttribute(string name)
    {
        // Each branch calls jv.vtr again with its own number, so the calls made per lookup grow
        // with the position of the matching key. For example, a name equal to the key for FillType
        // is checked against twenty-five earlier keys first, so jv.vtr runs twenty-six times
        // before FillType is returned.
        if (name == jv.vtr(151028))
        {
            return Independentsoft.Office.Presentation.Attribute.StyleOpacity;
        }
        else if (name == jv.vtr(150982))
        {
            return Independentsoft.Office.Presentation.Attribute.StyleRotation;
        }
        else if (name == jv.vtr(150999))
        {
            return Independentsoft.Office.Presentation.Attribute.StyleVisibility;
        }
        else if (name == jv.vtr(150950))
        {
            return Independentsoft.Office.Presentation.Attribute.StyleColor;
        }
        else if (name == jv.vtr(150962))
        {
            // The Style* results, down to StyleSRotation, are tested first. Each branch returns at
            // once, so no later key is compared after a match.
            return Independentsoft.Office.Presentation.Attribute.StyleFontSize;
        }
        else if (name == jv.vtr(150915))
        {
            return Independentsoft.Office.Presentation.Attribute.StyleFontWeight;
        }
        else if (name == jv.vtr(150930))
        {
            return Independentsoft.Office.Presentation.Attribute.StyleFontStyle;
        }
        else if (name == jv.vtr(150882))
        {
            return Independentsoft.Office.Presentation.Attribute.StyleFontFamily;
        }
        else if (name == jv.vtr(150897))
        {
            return Independentsoft.Office.Presentation.Attribute.StyleTextEffectEmboss;
        }
        else if (name == jv.vtr(150874))
        {
            return Independentsoft.Office.Presentation.Attribute.StyleTextShadow;
        }
        else if (name == jv.vtr(150825))
        {
            return Independentsoft.Office.Presentation.Attribute.StyleTextTransform;
        }
        else if (name == jv.vtr(150845))
        {
            // StyleTextDecorationUnderline and StyleTextDecorationLineThrough are separate results
            // with separate keys, and StyleTextEffectOutline sits between them in the test order.
            // Order only matters if two keys compared equal, in which case the earlier branch
            // would always win and the later one could not be reached.
            return Independentsoft.Office.Presentation.Attribute.StyleTextDecorationUnderline;
        }
        else if (name == jv.vtr(150815))
        {
            return Independentsoft.Office.Presentation.Attribute.StyleTextEffectOutline;
        }
        else if (name == jv.vtr(150247))
        {
            return Independentsoft.Office.Presentation.Attribute.StyleTextDecorationLineThrough;
        }
        else if (name == jv.vtr(150215))
        {
            // StyleSRotation is returned only when the name equals this key and none of the
            // fourteen keys tested earlier, StyleRotation's included.
            return Independentsoft.Office.Presentation.Attribute.StyleSRotation;
        }
        else if (name == jv.vtr(150231))
        {
            // ImageDataCropTop, Bottom, Left and Right come from four separate keys, so each crop
            // side maps to its own Attribute value. The ImageData results after them follow the
            // same one-key-per-result pattern.
            return Independentsoft.Office.Presentation.Attribute.ImageDataCropTop;
        }
        else if (name == jv.vtr(150181))
        {
            return Independentsoft.Office.Presentation.Attribute.ImageDataCropBottom;
        }
        else if (name == jv.vtr(150152))
        {
            return Independentsoft.Office.Presentation.Attribute.ImageDataCropLeft;
        }
        else if (name == jv.vtr(150173))
        {
            return Independentsoft.Office.Presentation.Attribute.ImageDataCropRight;
        }
        else if (name == jv.vtr(150113))
        {
            return Independentsoft.Office.Presentation.Attribute.ImageDataGain;
        }
        else if (name == jv.vtr(150130))
        {
            return Independentsoft.Office.Presentation.Attribute.ImageDataBlackLevel;
        }
        else if (name == jv.vtr(150085))
        {
            return Independentsoft.Office.Presentation.Attribute.ImageDataGamma;
        }
        else if (name == jv.vtr(150101))
        {
            return Independentsoft.Office.Presentation.Attribute.ImageDataGrayScale;
        }
        else if (name == jv.vtr(150073))
        {
            return Independentsoft.Office.Presentation.Attribute.ImageDataChromaKey;
        }
        else if (name == jv.vtr(150029))
        {
            // The Fill* results start here. Every key in this block is tested only after all
            // Style* and ImageData* keys have failed to match.
            return Independentsoft.Office.Presentation.Attribute.FillOn;
        }
        else if (name == jv.vtr(150021))
        {
            return Independentsoft.Office.Presentation.Attribute.FillType;
        }
        else if (name == jv.vtr(150035))
        {
            return Independentsoft.Office.Presentation.Attribute.FillColor;
        }
        else if (name == jv.vtr(150504))
        {
            return Independentsoft.Office.Presentation.Attribute.FillOpacity;
        }
        else if (name == jv.vtr(150523))
        {
            // FillColor2 and FillOpacity2 are results distinct from FillColor and FillOpacity,
            // each with its own key, and FillMethod is tested between them.
            return Independentsoft.Office.Presentation.Attribute.FillColor2;
        }
        else if (name == jv.vtr(150519))
        {
            return Independentsoft.Office.Presentation.Attribute.FillMethod;
        }
        else if (name == jv.vtr(150467))
        {
            return Independentsoft.Office.Presentation.Attribute.FillOpacity2;
        }
        else if (name == jv.vtr(150493))
        {
            return Independentsoft.Office.Presentation.Attribute.FillAngle;
        }
        else if (name == jv.vtr(150442))
        {
            return Independentsoft.Office.Presentation.Attribute.FillFocus;
        }
        else if (name == jv.vtr(150439))
        {
            // The focus results split into position and size, each with separate X and Y keys, so
            // a name for one axis yields only that axis's Attribute value.
            return Independentsoft.Office.Presentation.Attribute.FillFocusPositionX;
        }
        else if (name == jv.vtr(150410))
        {
            return Independentsoft.Office.Presentation.Attribute.FillFocusPositionY;
        }
        else if (name == jv.vtr(150429))
        {
            return Independentsoft.Office.Presentation.Attribute.FillFocusSizeX;
        }
        else if (name == jv.vtr(150380))
        {
            return Independentsoft.Office.Presentation.Attribute.FillFocusSizeY;
        }
        else if (name == jv.vtr(150387))
        {
            // The Stroke* results start here. A new attribute needs its own else if placed before
            // the final else, because that else takes every name left over and nothing after it is
            // reached.
            return Independentsoft.Office.Presentation.Attribute.StrokeOn;
        }
        else if (name == jv.vtr(150345))
        {
            return Independentsoft.Office.Presentation.Attribute.StrokeColor;
        }
        else if (name == jv.vtr(150340))
        {
            return Independentsoft.Office.Presentation.Attribute.StrokeWeight;
        }
        else if (name == jv.vtr(150358))
        {
            return Independentsoft.Office.Presentation.Attribute.StrokeOpacity;
        }
        else if (name == jv.vtr(150311))
        {
            // StrokeLineStyle and StrokeDashStyle are separate results with separate keys, tested
            // one right after the other.
            return Independentsoft.Office.Presentation.Attribute.StrokeLineStyle;
        }
        else if (name == jv.vtr(150326))
        {
            return Independentsoft.Office.Presentation.Attribute.StrokeDashStyle;
        }
        else if (name == jv.vtr(150277))
        {
            return Independentsoft.Office.Presentation.Attribute.StrokeFillType;
        }
        else if (name == jv.vtr(150293))
        {
            // StrokeSrc, the second stroke color and the image size X and Y results come next. The
            // arrow results that follow come in start and end pairs.
            return Independentsoft.Office.Presentation.Attribute.StrokeSrc;
        }
        else if (name == jv.vtr(149730))
        {
            return Independentsoft.Office.Presentation.Attribute.StrokeColor2;
        }
        else if (name == jv.vtr(149756))
        {
            return Independentsoft.Office.Presentation.Attribute.StrokeImageSizeX;
        }
        else if (name == jv.vtr(149697))
        {
            return Independentsoft.Office.Presentation.Attribute.StrokeImageSizeY;
        }
        else if (name == jv.vtr(149718))
        {
            // Start and end arrows each have three results here: the arrow itself, its width and
            // its length, for six keys in all.
            return Independentsoft.Office.Presentation.Attribute.StrokeStartArrow;
        }
        else if (name == jv.vtr(149668))
        {
            return Independentsoft.Office.Presentation.Attribute.StrokeEndArrow;
        }
        else if (name == jv.vtr(149684))
        {
            return Independentsoft.Office.Presentation.Attribute.StrokeStartArrowWidth;
        }
        else if (name == jv.vtr(149661))
        {
            return Independentsoft.Office.Presentation.Attribute.StrokeStartArrowLength;
        }
        else if (name == jv.vtr(149605))
        {
            return Independentsoft.Office.Presentation.Attribute.StrokeEndArrowWidth;
        }
        else if (name == jv.vtr(149576))
        {
            return Independentsoft.Office.Presentation.Attribute.StrokeEndArrowLength;
        }
        else if (name == jv.vtr(149586))
        {
            // The Shadow* results start here. They cover the on state, type, two colors, opacity,
            // two offsets, origin and a matrix, each with its own key.
            return Independentsoft.Office.Presentation.Attribute.ShadowOn;
        }
        else if (name == jv.vtr(149544))
        {
            return Independentsoft.Office.Presentation.Attribute.ShadowType;
        }
        else if (name == jv.vtr(149540))
        {
            return Independentsoft.Office.Presentation.Attribute.ShadowColor;
        }
        else if (name == jv.vtr(149559))
        {
            return Independentsoft.Office.Presentation.Attribute.ShadowColor2;
        }
        else if (name == jv.vtr(149505))
        {
            return Independentsoft.Office.Presentation.Attribute.ShadowOpacity;
        }
        else if (name == jv.vtr(149522))
        {
            // Offsets come as ShadowOffsetX and Y and ShadowOffset2X and Y, four keys giving four
            // separate results.
            return Independentsoft.Office.Presentation.Attribute.ShadowOffsetX;
        }
        else if (name == jv.vtr(149986))
        {
            return Independentsoft.Office.Presentation.Attribute.ShadowOffsetY;
        }
        else if (name == jv.vtr(150002))
        {
            return Independentsoft.Office.Presentation.Attribute.ShadowOffset2X;
        }
        else if (name == jv.vtr(149953))
        {
            return Independentsoft.Office.Presentation.Attribute.ShadowOffset2Y;
        }
        else if (name == jv.vtr(149968))
        {
            return Independentsoft.Office.Presentation.Attribute.ShadowOriginX;
        }
        else if (name == jv.vtr(149920))
        {
            return Independentsoft.Office.Presentation.Attribute.ShadowOriginY;
        }
        else if (name == jv.vtr(149936))
        {
            // The shadow matrix results are tested in the order XToX, YToX, XToY, YToY, then two
            // perspective results. The skew matrix below tests its members in a different order,
            // XToX, XToY, YToX, YToY.
            return Independentsoft.Office.Presentation.Attribute.ShadowMatrixXToX;
        }
        else if (name == jv.vtr(149893))
        {
            return Independentsoft.Office.Presentation.Attribute.ShadowMatrixYToX;
        }
        else if (name == jv.vtr(149866))
        {
            return Independentsoft.Office.Presentation.Attribute.ShadowMatrixXToY;
        }
        else if (name == jv.vtr(149880))
        {
            return Independentsoft.Office.Presentation.Attribute.ShadowMatrixYToY;
        }
        else if (name == jv.vtr(149838))
        {
            return Independentsoft.Office.Presentation.Attribute.ShadowMatrixPerspectiveX;
        }
        else if (name == jv.vtr(149803))
        {
            return Independentsoft.Office.Presentation.Attribute.ShadowMatrixPerspectiveY;
        }
        else if (name == jv.vtr(149808))
        {
            // The Skew* results start here with SkewOn, then the offsets and origins, followed by
            // the skew matrix results.
            return Independentsoft.Office.Presentation.Attribute.SkewOn;
        }
        else if (name == jv.vtr(149768))
        {
            return Independentsoft.Office.Presentation.Attribute.SkewOffsetX;
        }
        else if (name == jv.vtr(149786))
        {
            return Independentsoft.Office.Presentation.Attribute.SkewOffsetY;
        }
        else if (name == jv.vtr(149780))
        {
            return Independentsoft.Office.Presentation.Attribute.SkewOriginX;
        }
        else if (name == jv.vtr(149222))
        {
            return Independentsoft.Office.Presentation.Attribute.SkewOriginY;
        }
        else if (name == jv.vtr(149232))
        {
            return Independentsoft.Office.Presentation.Attribute.SkewMatrixXToX;
        }
        else if (name == jv.vtr(149191))
        {
            // PresentationEnumConverter.FormatAttribute writes this key for SkewMatrixXToY; the next key is SkewMatrixYToX.
            return Independentsoft.Office.Presentation.Attribute.SkewMatrixXToY;
        }
        else if (name == jv.vtr(149206))
        {
            // SkewMatrixYToX is compared only after the XToY key before it has failed to match,
            // since the branches run top to bottom.
            return Independentsoft.Office.Presentation.Attribute.SkewMatrixYToX;
        }
        else if (name == jv.vtr(149157))
        {
            return Independentsoft.Office.Presentation.Attribute.SkewMatrixYToY;
        }
        else if (name == jv.vtr(149172))
        {
            return Independentsoft.Office.Presentation.Attribute.SkewMatrixPerspectiveX;
        }
        else if (name == jv.vtr(149139))
        {
            return Independentsoft.Office.Presentation.Attribute.SkewMatrixPerspectiveY;
        }
        else if (name == jv.vtr(149114))
        {
            // The Extrusion* results start here and form the longest block. It runs through the
            // rotation center results before the two Ppt results.
            return Independentsoft.Office.Presentation.Attribute.ExtrusionOn;
        }
        else if (name == jv.vtr(149109))
        {
            return Independentsoft.Office.Presentation.Attribute.ExtrusionType;
        }
        else if (name == jv.vtr(149062))
        {
            return Independentsoft.Office.Presentation.Attribute.ExtrusionRender;
        }
        else if (name == jv.vtr(149077))
        {
            // View point results come in two groups: an origin with X and Y keys, then a point
            // with X, Y and Z keys.
            return Independentsoft.Office.Presentation.Attribute.ExtrusionViewPointOriginX;
        }
        else if (name == jv.vtr(149041))
        {
            return Independentsoft.Office.Presentation.Attribute.ExtrusionViewPointOriginY;
        }
        else if (name == jv.vtr(149021))
        {
            return Independentsoft.Office.Presentation.Attribute.ExtrusionViewPointX;
        }
        else if (name == jv.vtr(149479))
        {
            return Independentsoft.Office.Presentation.Attribute.ExtrusionViewPointY;
        }
        else if (name == jv.vtr(149449))
        {
            return Independentsoft.Office.Presentation.Attribute.ExtrusionViewPointZ;
        }
        else if (name == jv.vtr(149459))
        {
            return Independentsoft.Office.Presentation.Attribute.ExtrusionPlane;
        }
        else if (name == jv.vtr(149411))
        {
            // ExtrusionSkewAngle and ExtrusionSkewAmt are separate results from separate keys,
            // distinct from the Skew* results tested earlier.
            return Independentsoft.Office.Presentation.Attribute.ExtrusionSkewAngle;
        }
        else if (name == jv.vtr(149431))
        {
            return Independentsoft.Office.Presentation.Attribute.ExtrusionSkewAmt;
        }
        else if (name == jv.vtr(149381))
        {
            return Independentsoft.Office.Presentation.Attribute.ExtrusionBackDepth;
        }
        else if (name == jv.vtr(149353))
        {
            return Independentsoft.Office.Presentation.Attribute.ExtrusionForeDepth;
        }
        else if (name == jv.vtr(149373))
        {
            // Orientation has X, Y and Z results plus ExtrusionOrientationAngle. The rotation
            // angles, which follow ExtrusionColor, have only X and Y results.
            return Independentsoft.Office.Presentation.Attribute.ExtrusionOrientationX;
        }
        else if (name == jv.vtr(149317))
        {
            return Independentsoft.Office.Presentation.Attribute.ExtrusionOrientationY;
        }
        else if (name == jv.vtr(149293))
        {
            return Independentsoft.Office.Presentation.Attribute.ExtrusionOrientationZ;
        }
        else if (name == jv.vtr(149301))
        {
            return Independentsoft.Office.Presentation.Attribute.ExtrusionOrientationAngle;
        }
        else if (name == jv.vtr(149266))
        {
            return Independentsoft.Office.Presentation.Attribute.ExtrusionColor;
        }
        else if (name == jv.vtr(148706))
        {
            return Independentsoft.Office.Presentation.Attribute.ExtrusionRotationAngleX;
        }
        else if (name == jv.vtr(148680))
        {
            return Independentsoft.Office.Presentation.Attribute.ExtrusionRotationAngleY;
        }
        else if (name == jv.vtr(148694))
        {
            // ExtrusionLockRotationCenter and ExtrusionAutoRotationCenter are separate results
            // from separate keys. Which one is returned depends only on which key the name equals.
            return Independentsoft.Office.Presentation.Attribute.ExtrusionLockRotationCenter;
        }
        else if (name == jv.vtr(148657))
        {
            return Independentsoft.Office.Presentation.Attribute.ExtrusionAutoRotationCenter;
        }
        else if (name == jv.vtr(148636))
        {
            // The rotation center has X, Y and Z results, the last three Extrusion keys tested
            // before the Ppt keys.
            return Independentsoft.Office.Presentation.Attribute.ExtrusionRotationCenterX;
        }
        else if (name == jv.vtr(148601))
        {
            return Independentsoft.Office.Presentation.Attribute.ExtrusionRotationCenterY;
        }
        else if (name == jv.vtr(148550))
        {
            return Independentsoft.Office.Presentation.Attribute.ExtrusionRotationCenterZ;
        }
        else if (name == jv.vtr(148515))
        {
            // PptX and PptY are the last two keys tested, so matching either one costs a jv.vtr
            // call for every key above it.
            return Independentsoft.Office.Presentation.Attribute.PptX;
        }
        else if (name == jv.vtr(148517))
        {
            return Independentsoft.Office.Presentation.Attribute.PptY;
        }
        else
        {
            // ExtrusionColorMode has no key of its own in this method. It is returned for every
            // name that matched none of the keys above, so an unrecognized name also comes back as
            // ExtrusionColorMode instead of raising an error. A name meant for ExtrusionColorMode
            // and a misspelled name therefore give the same result here.
            return Independentsoft.Office.Presentation.Attribute.ExtrusionColorMode;
        }
    }
}
