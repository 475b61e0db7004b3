internal partial class PresentationEnumConverter
{
    /// <summary>
    /// Turns an Attribute value into the string that jv.vtr returns for the number paired with it
    /// below. Each listed member has its own argument: no number appears twice in this switch, and
    /// the fallback's 148543 is not among them. For example, FormatAttribute(Attribute.FillColor)
    /// matches its case and returns jv.vtr(150035). A value with no case falls through to the final
    /// return, and so does an integer cast to Attribute that names no member.
    /// </summary>
    internal static string FormatAttribute(Independentsoft.Office.Presentation.Attribute b)
    {
        // Every case returns at once, so nothing falls through from one case to the next and the
        // order of cases has no effect on the result. C# rejects two labels with the same
        // constant, so each member can be mapped by one case only. Adding a member to Attribute
        // means adding a case here, or that member silently gets the fallback string.
        switch (b)
        {
            // The Style members come first. Their arguments are not in numeric order, so position
            // in the list tells nothing about the number passed to jv.vtr.
            case Independentsoft.Office.Presentation.Attribute.StyleOpacity: return jv.vtr(151028);
            case Independentsoft.Office.Presentation.Attribute.StyleRotation: return jv.vtr(150982);
            case Independentsoft.Office.Presentation.Attribute.StyleVisibility: return jv.vtr(150999);
            case Independentsoft.Office.Presentation.Attribute.StyleColor: return jv.vtr(150950);
            case Independentsoft.Office.Presentation.Attribute.StyleFontSize: return jv.vtr(150962);
            case Independentsoft.Office.Presentation.Attribute.StyleFontWeight: return jv.vtr(150915);
            case Independentsoft.Office.Presentation.Attribute.StyleFontStyle: return jv.vtr(150930);
            case Independentsoft.Office.Presentation.Attribute.StyleFontFamily: return jv.vtr(150882);
            case Independentsoft.Office.Presentation.Attribute.StyleTextEffectEmboss: return jv.vtr(150897);
            case Independentsoft.Office.Presentation.Attribute.StyleTextShadow: return jv.vtr(150874);
            case Independentsoft.Office.Presentation.Attribute.StyleTextTransform: return jv.vtr(150825);
            case Independentsoft.Office.Presentation.Attribute.StyleTextDecorationUnderline: return jv.vtr(150845);
            case Independentsoft.Office.Presentation.Attribute.StyleTextEffectOutline: return jv.vtr(150815);
            case Independentsoft.Office.Presentation.Attribute.StyleTextDecorationLineThrough: return jv.vtr(150247);
            case Independentsoft.Office.Presentation.Attribute.StyleSRotation: return jv.vtr(150215);
            // The ImageData crop, gain, black-level, gamma, grayscale and chroma-key members each
            // map to one number of their own. They share no number with the Style or Fill groups.
            case Independentsoft.Office.Presentation.Attribute.ImageDataCropTop: return jv.vtr(150231);
            case Independentsoft.Office.Presentation.Attribute.ImageDataCropBottom: return jv.vtr(150181);
            case Independentsoft.Office.Presentation.Attribute.ImageDataCropLeft: return jv.vtr(150152);
            case Independentsoft.Office.Presentation.Attribute.ImageDataCropRight: return jv.vtr(150173);
            case Independentsoft.Office.Presentation.Attribute.ImageDataGain: return jv.vtr(150113);
            case Independentsoft.Office.Presentation.Attribute.ImageDataBlackLevel: return jv.vtr(150130);
            case Independentsoft.Office.Presentation.Attribute.ImageDataGamma: return jv.vtr(150085);
            case Independentsoft.Office.Presentation.Attribute.ImageDataGrayScale: return jv.vtr(150101);
            case Independentsoft.Office.Presentation.Attribute.ImageDataChromaKey: return jv.vtr(150073);
            // The Fill group pairs plain and "2" variants, for example FillColor with 150035 and
            // FillColor2 with 150523, and FillOpacity with 150504 and FillOpacity2 with 150467.
            // These pairs are separate numbers, so editing one never changes the other.
            case Independentsoft.Office.Presentation.Attribute.FillOn: return jv.vtr(150029);
            case Independentsoft.Office.Presentation.Attribute.FillType: return jv.vtr(150021);
            case Independentsoft.Office.Presentation.Attribute.FillColor: return jv.vtr(150035);
            case Independentsoft.Office.Presentation.Attribute.FillOpacity: return jv.vtr(150504);
            case Independentsoft.Office.Presentation.Attribute.FillColor2: return jv.vtr(150523);
            case Independentsoft.Office.Presentation.Attribute.FillMethod: return jv.vtr(150519);
            case Independentsoft.Office.Presentation.Attribute.FillOpacity2: return jv.vtr(150467);
            case Independentsoft.Office.Presentation.Attribute.FillAngle: return jv.vtr(150493);
            case Independentsoft.Office.Presentation.Attribute.FillFocus: return jv.vtr(150442);
            case Independentsoft.Office.Presentation.Attribute.FillFocusPositionX: return jv.vtr(150439);
            case Independentsoft.Office.Presentation.Attribute.FillFocusPositionY: return jv.vtr(150410);
            case Independentsoft.Office.Presentation.Attribute.FillFocusSizeX: return jv.vtr(150429);
            case Independentsoft.Office.Presentation.Attribute.FillFocusSizeY: return jv.vtr(150380);
            // The Stroke group includes separate width and length members for each arrow end. Each
            // of the four arrow-size members gets a distinct number.
            case Independentsoft.Office.Presentation.Attribute.StrokeOn: return jv.vtr(150387);
            case Independentsoft.Office.Presentation.Attribute.StrokeColor: return jv.vtr(150345);
            case Independentsoft.Office.Presentation.Attribute.StrokeWeight: return jv.vtr(150340);
            case Independentsoft.Office.Presentation.Attribute.StrokeOpacity: return jv.vtr(150358);
            case Independentsoft.Office.Presentation.Attribute.StrokeLineStyle: return jv.vtr(150311);
            case Independentsoft.Office.Presentation.Attribute.StrokeDashStyle: return jv.vtr(150326);
            case Independentsoft.Office.Presentation.Attribute.StrokeFillType: return jv.vtr(150277);
            case Independentsoft.Office.Presentation.Attribute.StrokeSrc: return jv.vtr(150293);
            case Independentsoft.Office.Presentation.Attribute.StrokeColor2: return jv.vtr(149730);
            case Independentsoft.Office.Presentation.Attribute.StrokeImageSizeX: return jv.vtr(149756);
            case Independentsoft.Office.Presentation.Attribute.StrokeImageSizeY: return jv.vtr(149697);
            case Independentsoft.Office.Presentation.Attribute.StrokeStartArrow: return jv.vtr(149718);
            case Independentsoft.Office.Presentation.Attribute.StrokeEndArrow: return jv.vtr(149668);
            case Independentsoft.Office.Presentation.Attribute.StrokeStartArrowWidth: return jv.vtr(149684);
            case Independentsoft.Office.Presentation.Attribute.StrokeStartArrowLength: return jv.vtr(149661);
            case Independentsoft.Office.Presentation.Attribute.StrokeEndArrowWidth: return jv.vtr(149605);
            case Independentsoft.Office.Presentation.Attribute.StrokeEndArrowLength: return jv.vtr(149576);
            // The Shadow group lists its matrix members as XToX, YToX, XToY and YToY. Only the
            // value is matched, so this ordering differs from the Skew group without any effect.
            case Independentsoft.Office.Presentation.Attribute.ShadowOn: return jv.vtr(149586);
            case Independentsoft.Office.Presentation.Attribute.ShadowType: return jv.vtr(149544);
            case Independentsoft.Office.Presentation.Attribute.ShadowColor: return jv.vtr(149540);
            case Independentsoft.Office.Presentation.Attribute.ShadowColor2: return jv.vtr(149559);
            case Independentsoft.Office.Presentation.Attribute.ShadowOpacity: return jv.vtr(149505);
            case Independentsoft.Office.Presentation.Attribute.ShadowOffsetX: return jv.vtr(149522);
            case Independentsoft.Office.Presentation.Attribute.ShadowOffsetY: return jv.vtr(149986);
            case Independentsoft.Office.Presentation.Attribute.ShadowOffset2X: return jv.vtr(150002);
            case Independentsoft.Office.Presentation.Attribute.ShadowOffset2Y: return jv.vtr(149953);
            case Independentsoft.Office.Presentation.Attribute.ShadowOriginX: return jv.vtr(149968);
            case Independentsoft.Office.Presentation.Attribute.ShadowOriginY: return jv.vtr(149920);
            case Independentsoft.Office.Presentation.Attribute.ShadowMatrixXToX: return jv.vtr(149936);
            case Independentsoft.Office.Presentation.Attribute.ShadowMatrixYToX: return jv.vtr(149893);
            case Independentsoft.Office.Presentation.Attribute.ShadowMatrixXToY: return jv.vtr(149866);
            case Independentsoft.Office.Presentation.Attribute.ShadowMatrixYToY: return jv.vtr(149880);
            case Independentsoft.Office.Presentation.Attribute.ShadowMatrixPerspectiveX: return jv.vtr(149838);
            case Independentsoft.Office.Presentation.Attribute.ShadowMatrixPerspectiveY: return jv.vtr(149803);
            // The Skew members use their own numbers rather than reusing the Shadow ones, even
            // where the member names run in parallel. For example, SkewMatrixXToX passes 149232
            // and ShadowMatrixXToX passes 149936.
            case Independentsoft.Office.Presentation.Attribute.SkewOn: return jv.vtr(149808);
            case Independentsoft.Office.Presentation.Attribute.SkewOffsetX: return jv.vtr(149768);
            case Independentsoft.Office.Presentation.Attribute.SkewOffsetY: return jv.vtr(149786);
            case Independentsoft.Office.Presentation.Attribute.SkewOriginX: return jv.vtr(149780);
            case Independentsoft.Office.Presentation.Attribute.SkewOriginY: return jv.vtr(149222);
            case Independentsoft.Office.Presentation.Attribute.SkewMatrixXToX: return jv.vtr(149232);
            case Independentsoft.Office.Presentation.Attribute.SkewMatrixXToY: return jv.vtr(149191);
            case Independentsoft.Office.Presentation.Attribute.SkewMatrixYToX: return jv.vtr(149206);
            case Independentsoft.Office.Presentation.Attribute.SkewMatrixYToY: return jv.vtr(149157);
            case Independentsoft.Office.Presentation.Attribute.SkewMatrixPerspectiveX: return jv.vtr(149172);
            case Independentsoft.Office.Presentation.Attribute.SkewMatrixPerspectiveY: return jv.vtr(149139);
            // The Extrusion group is the longest run of cases. It covers view point, orientation,
            // rotation and rotation-center members, each with a distinct number.
            case Independentsoft.Office.Presentation.Attribute.ExtrusionOn: return jv.vtr(149114);
            case Independentsoft.Office.Presentation.Attribute.ExtrusionType: return jv.vtr(149109);
            case Independentsoft.Office.Presentation.Attribute.ExtrusionRender: return jv.vtr(149062);
            case Independentsoft.Office.Presentation.Attribute.ExtrusionViewPointOriginX: return jv.vtr(149077);
            case Independentsoft.Office.Presentation.Attribute.ExtrusionViewPointOriginY: return jv.vtr(149041);
            case Independentsoft.Office.Presentation.Attribute.ExtrusionViewPointX: return jv.vtr(149021);
            case Independentsoft.Office.Presentation.Attribute.ExtrusionViewPointY: return jv.vtr(149479);
            case Independentsoft.Office.Presentation.Attribute.ExtrusionViewPointZ: return jv.vtr(149449);
            case Independentsoft.Office.Presentation.Attribute.ExtrusionPlane: return jv.vtr(149459);
            case Independentsoft.Office.Presentation.Attribute.ExtrusionSkewAngle: return jv.vtr(149411);
            case Independentsoft.Office.Presentation.Attribute.ExtrusionSkewAmt: return jv.vtr(149431);
            case Independentsoft.Office.Presentation.Attribute.ExtrusionBackDepth: return jv.vtr(149381);
            case Independentsoft.Office.Presentation.Attribute.ExtrusionForeDepth: return jv.vtr(149353);
            case Independentsoft.Office.Presentation.Attribute.ExtrusionOrientationX: return jv.vtr(149373);
            case Independentsoft.Office.Presentation.Attribute.ExtrusionOrientationY: return jv.vtr(149317);
            case Independentsoft.Office.Presentation.Attribute.ExtrusionOrientationZ: return jv.vtr(149293);
            case Independentsoft.Office.Presentation.Attribute.ExtrusionOrientationAngle: return jv.vtr(149301);
            case Independentsoft.Office.Presentation.Attribute.ExtrusionColor: return jv.vtr(149266);
            case Independentsoft.Office.Presentation.Attribute.ExtrusionRotationAngleX: return jv.vtr(148706);
            case Independentsoft.Office.Presentation.Attribute.ExtrusionRotationAngleY: return jv.vtr(148680);
            case Independentsoft.Office.Presentation.Attribute.ExtrusionLockRotationCenter: return jv.vtr(148694);
            case Independentsoft.Office.Presentation.Attribute.ExtrusionAutoRotationCenter: return jv.vtr(148657);
            case Independentsoft.Office.Presentation.Attribute.ExtrusionRotationCenterX: return jv.vtr(148636);
            case Independentsoft.Office.Presentation.Attribute.ExtrusionRotationCenterY: return jv.vtr(148601);
            case Independentsoft.Office.Presentation.Attribute.ExtrusionRotationCenterZ: return jv.vtr(148550);
            // PptX and PptY are the last mapped members, with the neighbouring numbers 148515 and
            // 148517.
            case Independentsoft.Office.Presentation.Attribute.PptX: return jv.vtr(148515);
            case Independentsoft.Office.Presentation.Attribute.PptY: return jv.vtr(148517);
        }
        // Reached for any value without a case. This fallback uses 148543, unlike the Format
        // methods below, which all fall back to 53194.
        return jv.vtr(148543);
    }

    /// <summary>
    /// Maps a string to a TransitionSpeed by testing it against three jv.vtr results in turn. The
    /// first match wins, and anything else, including null, becomes None. The == operator on
    /// strings compares ordinally and case-sensitively, and it does not throw when b is null.
    /// </summary>
    internal static Independentsoft.Office.Presentation.TransitionSpeed ParseTransitionSpeed(string b)
    {
        // Uses the same argument, 148483, as the Fast case in FormatTransitionSpeed. Changing one
        // without the other breaks the pairing between the two methods.
        if (b == jv.vtr(148483)) { return Independentsoft.Office.Presentation.TransitionSpeed.Fast; }
        if (b == jv.vtr(148486)) { return Independentsoft.Office.Presentation.TransitionSpeed.Medium; }
        if (b == jv.vtr(148506)) { return Independentsoft.Office.Presentation.TransitionSpeed.Slow; }
        // None has no string of its own among these checks. It is what every unmatched input
        // becomes, so a caller cannot tell an empty value from an unrecognised one.
        return Independentsoft.Office.Presentation.TransitionSpeed.None;
    }

    /// <summary>
    /// The inverse of ParseTransitionSpeed for Fast, Medium and Slow, using the same three
    /// arguments.
    /// </summary>
    internal static string FormatTransitionSpeed(Independentsoft.Office.Presentation.TransitionSpeed b)
    {
        switch (b)
        {
            case Independentsoft.Office.Presentation.TransitionSpeed.Fast: return jv.vtr(148483);
            case Independentsoft.Office.Presentation.TransitionSpeed.Medium: return jv.vtr(148486);
            case Independentsoft.Office.Presentation.TransitionSpeed.Slow: return jv.vtr(148506);
        }
        // None, and any value that is not Fast, Medium or Slow, returns jv.vtr(53194). Every
        // Format method in this class except FormatAttribute shares this fallback.
        return jv.vtr(53194);
    }

    /// <summary>
    /// Checks b against eight jv.vtr results in order and returns None when none match. The first
    /// four arguments are shared with ParseTransitionSideDirection, and the last four with both
    /// corner parsers.
    /// </summary>
    internal static Independentsoft.Office.Presentation.TransitionEightDirection ParseTransitionEightDirection(string b)
    {
        // The four side directions are tested before the four diagonals. Because the first equal
        // string wins, a string matching two arguments would resolve to the earlier one.
        if (b == jv.vtr(29368)) { return Independentsoft.Office.Presentation.TransitionEightDirection.Down; }
        if (b == jv.vtr(82450)) { return Independentsoft.Office.Presentation.TransitionEightDirection.Left; }
        if (b == jv.vtr(32593)) { return Independentsoft.Office.Presentation.TransitionEightDirection.Right; }
        if (b == jv.vtr(20722)) { return Independentsoft.Office.Presentation.TransitionEightDirection.Up; }
        // Example: the string returned by jv.vtr(148509) gives LeftDown here.
        // ParseTransitionSideDirection turns the same string into None, because it has no diagonal
        // checks.
        if (b == jv.vtr(148509)) { return Independentsoft.Office.Presentation.TransitionEightDirection.LeftDown; }
        if (b == jv.vtr(148498)) { return Independentsoft.Office.Presentation.TransitionEightDirection.LeftUp; }
        if (b == jv.vtr(148503)) { return Independentsoft.Office.Presentation.TransitionEightDirection.RightDown; }
        if (b == jv.vtr(148500)) { return Independentsoft.Office.Presentation.TransitionEightDirection.RightUp; }
        // A null, empty or unknown string all reach this line.
        return Independentsoft.Office.Presentation.TransitionEightDirection.None;
    }

    /// <summary>
    /// Uses the same eight arguments as ParseTransitionEightDirection, so each member is written
    /// with the string that parser accepts for it.
    /// </summary>
    internal static string FormatTransitionEightDirection(Independentsoft.Office.Presentation.TransitionEightDirection b)
    {
        // Direction members with no case here, such as None, go on to the shared fallback.
        switch (b)
        {
            case Independentsoft.Office.Presentation.TransitionEightDirection.Down: return jv.vtr(29368);
            case Independentsoft.Office.Presentation.TransitionEightDirection.Left: return jv.vtr(82450);
            case Independentsoft.Office.Presentation.TransitionEightDirection.Right: return jv.vtr(32593);
            case Independentsoft.Office.Presentation.TransitionEightDirection.Up: return jv.vtr(20722);
            case Independentsoft.Office.Presentation.TransitionEightDirection.LeftDown: return jv.vtr(148509);
            case Independentsoft.Office.Presentation.TransitionEightDirection.LeftUp: return jv.vtr(148498);
            case Independentsoft.Office.Presentation.TransitionEightDirection.RightDown: return jv.vtr(148503);
            case Independentsoft.Office.Presentation.TransitionEightDirection.RightUp: return jv.vtr(148500);
        }
        // As in the other Format methods, None is written with jv.vtr(53194).
        return jv.vtr(53194);
    }

    /// <summary>
    /// A four-way version of the eight-direction parser that reuses the arguments 29368, 82450,
    /// 32593 and 20722. A diagonal string therefore gives None here rather than an error.
    /// </summary>
    internal static Independentsoft.Office.Presentation.TransitionSideDirection ParseTransitionSideDirection(string b)
    {
        // The checks run in the same order as in ParseTransitionEightDirection: Down, Left, Right,
        // Up.
        if (b == jv.vtr(29368)) { return Independentsoft.Office.Presentation.TransitionSideDirection.Down; }
        if (b == jv.vtr(82450)) { return Independentsoft.Office.Presentation.TransitionSideDirection.Left; }
        if (b == jv.vtr(32593)) { return Independentsoft.Office.Presentation.TransitionSideDirection.Right; }
        if (b == jv.vtr(20722)) { return Independentsoft.Office.Presentation.TransitionSideDirection.Up; }
        // This line also catches null, because string == returns false against any non-null
        // string.
        return Independentsoft.Office.Presentation.TransitionSideDirection.None;
    }

    /// <summary>
    /// Writes only the four side members. Any other value, None included, returns the shared 53194
    /// string.
    /// </summary>
    internal static string FormatTransitionSideDirection(Independentsoft.Office.Presentation.TransitionSideDirection b)
    {
        switch (b)
        {
            case Independentsoft.Office.Presentation.TransitionSideDirection.Down: return jv.vtr(29368);
            case Independentsoft.Office.Presentation.TransitionSideDirection.Left: return jv.vtr(82450);
            case Independentsoft.Office.Presentation.TransitionSideDirection.Right: return jv.vtr(32593);
            case Independentsoft.Office.Presentation.TransitionSideDirection.Up: return jv.vtr(20722);
        }
        // The same fallback as every Format method here except FormatAttribute.
        return jv.vtr(53194);
    }

    /// <summary>
    /// Accepts the four diagonal strings used by the eight-direction parser, plus one for Center
    /// with argument 4364. Center is checked first, and unmatched input becomes None.
    /// </summary>
    internal static Independentsoft.Office.Presentation.TransitionCornerCenterDirection ParseTransitionCornerCenterDirection(string b)
    {
        // Center's argument, 4364, is used only by this parser and its Format counterpart.
        if (b == jv.vtr(4364)) { return Independentsoft.Office.Presentation.TransitionCornerCenterDirection.Center; }
        // This and the next three checks use the same arguments as the diagonal checks in
        // ParseTransitionEightDirection and ParseTransitionCornerDirection. As a result, one
        // string maps to the matching member in all three enums.
        if (b == jv.vtr(148509)) { return Independentsoft.Office.Presentation.TransitionCornerCenterDirection.LeftDown; }
        if (b == jv.vtr(148498)) { return Independentsoft.Office.Presentation.TransitionCornerCenterDirection.LeftUp; }
        if (b == jv.vtr(148503)) { return Independentsoft.Office.Presentation.TransitionCornerCenterDirection.RightDown; }
        if (b == jv.vtr(148500)) { return Independentsoft.Office.Presentation.TransitionCornerCenterDirection.RightUp; }
        // A side-direction string such as jv.vtr(29368) is not checked here, so it ends as None.
        return Independentsoft.Office.Presentation.TransitionCornerCenterDirection.None;
    }

    /// <summary>
    /// Writes Center and the four diagonals with the same arguments
    /// ParseTransitionCornerCenterDirection tests.
    /// </summary>
    internal static string FormatTransitionCornerCenterDirection(Independentsoft.Office.Presentation.TransitionCornerCenterDirection b)
    {
        switch (b)
        {
            case Independentsoft.Office.Presentation.TransitionCornerCenterDirection.Center: return jv.vtr(4364);
            case Independentsoft.Office.Presentation.TransitionCornerCenterDirection.LeftDown: return jv.vtr(148509);
            case Independentsoft.Office.Presentation.TransitionCornerCenterDirection.LeftUp: return jv.vtr(148498);
            case Independentsoft.Office.Presentation.TransitionCornerCenterDirection.RightDown: return jv.vtr(148503);
            case Independentsoft.Office.Presentation.TransitionCornerCenterDirection.RightUp: return jv.vtr(148500);
        }
        // None, and any value without a case, returns jv.vtr(53194).
        return jv.vtr(53194);
    }

    /// <summary>
    /// The same as ParseTransitionCornerCenterDirection without Center. A string equal to
    /// jv.vtr(4364) therefore gives None here.
    /// </summary>
    internal static Independentsoft.Office.Presentation.TransitionCornerDirection ParseTransitionCornerDirection(string b)
    {
        // The four checks run in the order LeftDown, LeftUp, RightDown, RightUp, matching the two
        // other parsers that test these arguments.
        if (b == jv.vtr(148509)) { return Independentsoft.Office.Presentation.TransitionCornerDirection.LeftDown; }
        if (b == jv.vtr(148498)) { return Independentsoft.Office.Presentation.TransitionCornerDirection.LeftUp; }
        if (b == jv.vtr(148503)) { return Independentsoft.Office.Presentation.TransitionCornerDirection.RightDown; }
        if (b == jv.vtr(148500)) { return Independentsoft.Office.Presentation.TransitionCornerDirection.RightUp; }
        // Covers null and every string other than the four diagonals.
        return Independentsoft.Office.Presentation.TransitionCornerDirection.None;
    }

    /// <summary>
    /// Writes the four diagonal members with the same arguments the parser checks. Any other value
    /// goes to the fallback.
    /// </summary>
    internal static string FormatTransitionCornerDirection(Independentsoft.Office.Presentation.TransitionCornerDirection b)
    {
        switch (b)
        {
            case Independentsoft.Office.Presentation.TransitionCornerDirection.LeftDown: return jv.vtr(148509);
            case Independentsoft.Office.Presentation.TransitionCornerDirection.LeftUp: return jv.vtr(148498);
            case Independentsoft.Office.Presentation.TransitionCornerDirection.RightDown: return jv.vtr(148503);
            case Independentsoft.Office.Presentation.TransitionCornerDirection.RightUp: return jv.vtr(148500);
        }
        // The same shared fallback, 53194.
        return jv.vtr(53194);
    }

    /// <summary>
    /// Maps a string to a ParagraphBuildType with four ordinal, case-sensitive checks. Anything
    /// else becomes None.
    /// </summary>
    internal static Independentsoft.Office.Presentation.ParagraphBuildType ParseParagraphBuildType(string b)
    {
        // AllAtOnce and Custom use the nearby numbers 148969 and 148967, but they are separate
        // arguments, and each is matched only by its own member.
        if (b == jv.vtr(148969)) { return Independentsoft.Office.Presentation.ParagraphBuildType.AllAtOnce; }
        if (b == jv.vtr(148967)) { return Independentsoft.Office.Presentation.ParagraphBuildType.Custom; }
        // Paragraph and Whole use arguments, 31245 and 66698, that no other method in this class
        // uses.
        if (b == jv.vtr(31245)) { return Independentsoft.Office.Presentation.ParagraphBuildType.Paragraph; }
        if (b == jv.vtr(66698)) { return Independentsoft.Office.Presentation.ParagraphBuildType.Whole; }
        // Unmatched input, including null, becomes None.
        return Independentsoft.Office.Presentation.ParagraphBuildType.None;
    }

    /// <summary>
    /// Writes each of the four build types with the argument its parser checks, so passing a member
    /// through this method and then ParseParagraphBuildType returns the same member.
    /// </summary>
    internal static string FormatParagraphBuildType(Independentsoft.Office.Presentation.ParagraphBuildType b)
    {
        switch (b)
        {
            case Independentsoft.Office.Presentation.ParagraphBuildType.AllAtOnce: return jv.vtr(148969);
            case Independentsoft.Office.Presentation.ParagraphBuildType.Custom: return jv.vtr(148967);
            case Independentsoft.Office.Presentation.ParagraphBuildType.Paragraph: return jv.vtr(31245);
            case Independentsoft.Office.Presentation.ParagraphBuildType.Whole: return jv.vtr(66698);
        }
        // None, and any value without a case, returns jv.vtr(53194), like the other Format methods
        // apart from FormatAttribute.
        return jv.vtr(53194);
    }
}
