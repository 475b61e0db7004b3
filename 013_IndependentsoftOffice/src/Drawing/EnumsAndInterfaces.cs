/*
 * Declares the drawing option sets as enums, plus the IFill, IGroupElement and
 * ITextParagraphContent interfaces, each of which has only a Clone method that returns its own
 * interface type. No member has an explicit value, so integers follow declaration order, and the
 * first member of each enum is both 0 and the default. Each enum ends with None, so None is the
 * highest value and is never the default. Some names inside the enums, such as Max, Min and the
 * numbered Percent and Legacy members, look like bounds or quantities, but their integers are
 * still only list positions.
 */
using System;

namespace Independentsoft.Office.Drawing
{
    #pragma warning restore 1591

    /// <summary>
    /// Angle is 0, so an unset bevel preset reads as Angle.
    /// </summary>
    public enum BevelPresetType
    {
        Angle,

        ArtDeco,
        Circle,
        Convex,

        CoolSlant,
        Cross,
        Divot,
        HardEdge,

        RelaxedInset,

        Riblet,
        Slope,

        SoftRound,

        None
    }

    /// <summary>
    /// Auto is 0 and is the default. None (11) is separate from Hidden (7).
    /// </summary>
    public enum BlackWhiteMode
    {
        Auto,
        Black,

        BlackGray,

        BlackWhite,
        Color,
        Gray,
        GrayWhite,

        Hidden,

        InverseGray,

        LightGray,

        White,

        None
    }

    public enum BlendMode
    {
        Darken,

        Lighten,

        Multiply,

        Overlay,

        Screen,

        None
    }

    public enum BlipCompressionType
    {
        Email,

        HighQualityPrinting,

        Printing,

        ScreenViewing,

        None
    }

    /// <summary>
    /// Double is 0 and Single is 1, so an unassigned CompoundLineType reads as Double, not Single.
    /// </summary>
    public enum CompoundLineType
    {
        Double,

        Single,
        ThickThinDouble,

        ThinThickDouble,

        ThinThickThinTriple,

        None
    }

    public enum EffectContainerType
    {
        Sibling,

        Tree,

        None
    }

    public enum FontCollectionIndex
    {
        Major,

        Minor,

        None
    }

    /// <summary>
    /// Clone returns IFill, which lets a caller copy a fill of any concrete kind through the
    /// interface. To reach members that IFill does not declare, the result must be cast.
    /// </summary>
    public interface IFill
    {
        IFill Clone();
    }

    public interface IGroupElement
    {
        IGroupElement Clone();
    }

    public interface ITextParagraphContent
    {
        ITextParagraphContent Clone();
    }

    public enum LightRigDirection
    {
        Bottom,

        BottomLeft,

        BottomRight,

        Left,

        Right,

        Top,

        TopLeft,

        TopRight,

        None
    }

    public enum LightRigType
    {
        Balanced,

        BrightRoom,
        Chilly,

        Contrasting,

        Flat,

        Flood,

        Freezing,

        Glow,

        Harsh,

        /// <summary>
        /// The digit in each Legacy name is not its value: LegacyFlat1 is 9, and the twelve Legacy
        /// members run from 9 to 20.
        /// </summary>
        LegacyFlat1,

        LegacyFlat2,

        LegacyFlat3,

        LegacyFlat4,

        LegacyHarsh1,

        LegacyHarsh2,

        LegacyHarsh3,

        LegacyHarsh4,

        LegacyNormal1,

        LegacyNormal2,

        LegacyNormal3,

        LegacyNormal4,

        Morning,

        Soft,

        Sunrise,
        Sunset,

        ThreePoint,

        TwoPoint,

        None
    }

    public enum LineCap
    {
        Flat,
        Round,

        Square,

        None
    }

    /// <summary>
    /// This type and LineEndWidth list Large, Medium and Small in the same order (0, 1, 2, then
    /// None at 3). They are still distinct types and need a cast or a name lookup to convert
    /// between them.
    /// </summary>
    public enum LineEndLength
    {
        Large,

        Medium,

        Small,

        None
    }

    /// <summary>
    /// NoEnd (2) and None (6) are separate values. Code that checks for "no end" has to decide
    /// which one it means.
    /// </summary>
    public enum LineEndType
    {
        ArrowHead,

        Diamond,

        NoEnd,

        Oval,

        StealthArrow,

        TriangleArrowHead,

        None
    }

    public enum LineEndWidth
    {
        Large,

        Medium,

        Small,

        None
    }

    public enum PathShadeType
    {
        Circle,
        Rectangle,

        Shape,

        None
    }

    /// <summary>
    /// Max (26) and Min (27) are ordinary pattern members, not range bounds, and None (62) is the
    /// highest value. To list all patterns, use Enum.GetValues rather than looping between Min and
    /// Max.
    /// </summary>
    public enum PatternFillType
    {
        BackwardDiagonal,

        Cross,
        DarkDownwardDiagonal,

        DarkHorizontal,

        DarkUpwardDiagonal,

        DarkVertical,

        DownwardDiagonal,

        DashedDownwardDiagonal,

        DashedHorizontal,
        DashedUpwardDiagonal,

        DashedVertical,

        DiagonalBrick,

        DiagonalCross,

        Divot,

        DottedDiamond,

        DottedGrid,

        ForwardDiagonal,
        Horizontal,

        HorizontalBrick,

        LargeCheckerBoard,

        LargeConfetti,

        LargeGrid,

        LightDownwardDiagonal,

        LightHorizontal,
        LightUpwardDiagonal,
        LightVertical,
        Max,
        Min,
        NarrowHorizontal,

        NarrowVertical,
        OutlinedDiamond,

        /// <summary>
        /// The number in each Percent name is not its value: Percent05 is 31, Percent50 is 37 and
        /// Percent90 is 42.
        /// </summary>
        Percent05,

        Percent10,

        Percent20,

        Percent25,

        Percent30,

        Percent40,

        Percent50,

        Percent60,

        Percent70,
        Percent75,

        Percent80,

        Percent90,

        Plaid,

        Shingle,

        SmallCheckerBoard,
        SmallConfetti,

        SmallGrid,

        SolidDiamond,

        Sphere,

        Trellis,
        UpwardDiagonal,
        Vertical,
        Wave,
        Weave,
        WideDownwardDiagonal,
        WideUpwardDiagonal,
        ZigZag,
        None
    }

    /// <summary>
    /// Center is 0, so an unset pen alignment reads as Center.
    /// </summary>
    public enum PenAlignmentType
    {
        Center,

        Inset,

        None
    }

    /// <summary>
    /// IsometricBottomDown is 0 and the default. The 20 Isometric members take 0 to 19 and the 18
    /// Legacy members take 20 to 37. OrthographicFront is 46 and None is 62.
    /// </summary>
    public enum PresetCameraType
    {
        IsometricBottomDown,

        IsometricBottomUp,

        IsometricLeftDown,

        IsometricLeftUp,

        IsometricOffAxis1Left,

        IsometricOffAxis1Right,

        IsometricOffAxis1Top,

        IsometricOffAxis2Left,

        IsometricOffAxis2Right,

        IsometricOffAxis2Top,

        IsometricOffAxis3Bottom,

        IsometricOffAxis3Left,

        IsometricOffAxis3Right,

        IsometricOffAxis4Bottom,

        IsometricOffAxis4Left,

        IsometricOffAxis4Right,

        IsometricRightDown,

        IsometricRightUp,
        IsometricTopDown,
        IsometricTopUp,
        LegacyObliqueBottom,

        LegacyObliqueBottomLeft,

        LegacyObliqueBottomRight,
        LegacyObliqueFront,
        LegacyObliqueLeft,
        LegacyObliqueRight,

        LegacyObliqueTop,

        LegacyObliqueTopLeft,

        LegacyObliqueTopRight,
        LegacyPerspectiveBottom,

        LegacyPerspectiveBottomLeft,

        LegacyPerspectiveBottomRight,
        LegacyPerspectiveFront,
        LegacyPerspectiveLeft,
        LegacyPerspectiveRight,
        LegacyPerspectiveTop,

        LegacyPerspectiveTopLeft,
        LegacyPerspectiveTopRight,
        ObliqueBottom,
        ObliqueBottomLeft,
        ObliqueBottomRight,
        ObliqueLeft,
        ObliqueRight,
        ObliqueTop,
        ObliqueTopLeft,

        ObliqueTopRight,

        OrthographicFront,

        PerspectiveAbove,

        PerspectiveAboveLeftFacing,

        PerspectiveAboveRightFacing,

        PerspectiveBelow,

        PerspectiveContrastingLeftFacing,

        PerspectiveContrastingRightFacing,
        PerspectiveFront,

        PerspectiveHeroicExtremeLeftFacing,

        PerspectiveHeroicExtremeRightFacing,
        PerspectiveHeroicLeftFacing,

        PerspectiveHeroicRightFacing,
        PerspectiveLeft,

        PerspectiveRelaxed,

        PerspectiveRelaxedModerately,

        PerspectiveRight,

        None
    }
}
