/*
 * Converts between the keyword strings that drawing markup uses for preset pattern fills and text
 * warps, and the PatternFillType and TextShapeType enums of the drawing model. Each method is a
 * chain of equality checks that returns on the first match, so a lookup costs one comparison per
 * entry tested before its hit. ParsePatternFillType and PatternFillTypeToString use the same
 * pairs, so parsing a keyword and writing the result back gives the same keyword. Unrecognized
 * input never raises an error: the parsers fall back to a None member and the writer to an empty
 * string, and callers decide what an unmatched value means.
 */
using Independentsoft.Office.Drawing;

internal partial class DrawingEnumConverter
{
    /// <summary>
    /// Maps a pattern keyword to its PatternFillType. The comparison is C# string ==, which is
    /// ordinal and case-sensitive, so "Cross" or "cross " with a trailing space match nothing and
    /// yield None. A null argument compares unequal at every step and also returns None rather than
    /// throwing. For example, "dkHorz" fails the first nine checks and returns DarkHorizontal at
    /// the tenth, while "zigZag" is compared against every other keyword before it matches.
    /// </summary>
    internal static PatternFillType ParsePatternFillType(string value)
    {
        // Whole-string equality means a short keyword such as "horz" is never matched by longer
        // ones that contain it, like "dkHorz" or "narHorz". The checks could be reordered without
        // changing any result; only the number of comparisons per lookup would change.
        if (value == "cross") {
            return PatternFillType.Cross;
        }
        if (value == "dashDnDiag") {
            return PatternFillType.DashedDownwardDiagonal;
        }
        if (value == "dashHorz") {
            return PatternFillType.DashedHorizontal;
        }
        if (value == "dashUpDiag") {
            return PatternFillType.DashedUpwardDiagonal;
        }
        if (value == "dashVert") {
            return PatternFillType.DashedVertical;
        }
        if (value == "diagBrick") {
            return PatternFillType.DiagonalBrick;
        }
        if (value == "diagCross") {
            return PatternFillType.DiagonalCross;
        }
        if (value == "divot") {
            return PatternFillType.Divot;
        }
        if (value == "dkDnDiag") {
            return PatternFillType.DarkDownwardDiagonal;
        }
        if (value == "dkHorz") {
            return PatternFillType.DarkHorizontal;
        }
        if (value == "dkUpDiag") {
            return PatternFillType.DarkUpwardDiagonal;
        }
        if (value == "dkVert") {
            return PatternFillType.DarkVertical;
        }
        if (value == "dnDiag") {
            return PatternFillType.DownwardDiagonal;
        }
        if (value == "dotDmnd") {
            return PatternFillType.DottedDiamond;
        }
        if (value == "dotGrid") {
            return PatternFillType.DottedGrid;
        }
        if (value == "horz") {
            return PatternFillType.Horizontal;
        }
        if (value == "horzBrick") {
            return PatternFillType.HorizontalBrick;
        }
        if (value == "lgCheck") {
            return PatternFillType.LargeCheckerBoard;
        }
        if (value == "lgConfetti") {
            return PatternFillType.LargeConfetti;
        }
        if (value == "lgGrid") {
            return PatternFillType.LargeGrid;
        }
        if (value == "ltDnDiag") {
            return PatternFillType.LightDownwardDiagonal;
        }
        if (value == "ltHorz") {
            return PatternFillType.LightHorizontal;
        }
        if (value == "ltUpDiag") {
            return PatternFillType.LightUpwardDiagonal;
        }
        if (value == "ltVert") {
            return PatternFillType.LightVertical;
        }
        if (value == "narHorz") {
            return PatternFillType.NarrowHorizontal;
        }
        if (value == "narVert") {
            return PatternFillType.NarrowVertical;
        }
        if (value == "openDmnd") {
            return PatternFillType.OutlinedDiamond;
        }
        // The keyword has no leading zero but the enum member does: "pct5" maps to Percent05, and
        // the writer emits "pct5" again. Both spellings have to change together, or a parsed
        // Percent05 would no longer round-trip.
        if (value == "pct5") {
            return PatternFillType.Percent05;
        }
        if (value == "pct10") {
            return PatternFillType.Percent10;
        }
        if (value == "pct20") {
            return PatternFillType.Percent20;
        }
        if (value == "pct25") {
            return PatternFillType.Percent25;
        }
        if (value == "pct30") {
            return PatternFillType.Percent30;
        }
        if (value == "pct40") {
            return PatternFillType.Percent40;
        }
        if (value == "pct50") {
            return PatternFillType.Percent50;
        }
        if (value == "pct60") {
            return PatternFillType.Percent60;
        }
        if (value == "pct70") {
            return PatternFillType.Percent70;
        }
        if (value == "pct75") {
            return PatternFillType.Percent75;
        }
        if (value == "pct80") {
            return PatternFillType.Percent80;
        }
        if (value == "pct90") {
            return PatternFillType.Percent90;
        }
        if (value == "plaid") {
            return PatternFillType.Plaid;
        }
        if (value == "shingle") {
            return PatternFillType.Shingle;
        }
        if (value == "smCheck") {
            return PatternFillType.SmallCheckerBoard;
        }
        if (value == "smConfetti") {
            return PatternFillType.SmallConfetti;
        }
        if (value == "smGrid") {
            return PatternFillType.SmallGrid;
        }
        if (value == "solidDmnd") {
            return PatternFillType.SolidDiamond;
        }
        if (value == "sphere") {
            return PatternFillType.Sphere;
        }
        if (value == "trellis") {
            return PatternFillType.Trellis;
        }
        if (value == "upDiag") {
            return PatternFillType.UpwardDiagonal;
        }
        if (value == "vert") {
            return PatternFillType.Vertical;
        }
        if (value == "wave") {
            return PatternFillType.Wave;
        }
        if (value == "wdDnDiag") {
            return PatternFillType.WideDownwardDiagonal;
        }
        if (value == "wdUpDiag") {
            return PatternFillType.WideUpwardDiagonal;
        }
        if (value == "weave") {
            return PatternFillType.Weave;
        }
        if (value == "zigZag") {
            return PatternFillType.ZigZag;
        }
        // Null, empty, mistyped and unknown keywords all end here. None therefore cannot tell a
        // missing attribute from an unsupported one, so a caller that needs that difference has to
        // inspect the string itself.
        return PatternFillType.None;
    }

    /// <summary>
    /// Reverse of ParsePatternFillType, using the same keyword pairs so that a value read and
    /// written again keeps its keyword. For example, DarkHorizontal gives "dkHorz", which parses
    /// back to DarkHorizontal. Any member without a branch here falls through to the final return,
    /// None included.
    /// </summary>
    internal static string PatternFillTypeToString(PatternFillType value)
    {
        // These are enum comparisons, so an integer cast to PatternFillType that matches no named
        // member passes every check and reaches the empty-string return rather than failing.
        if (value == PatternFillType.Cross) {
            return "cross";
        }
        if (value == PatternFillType.DashedDownwardDiagonal) {
            return "dashDnDiag";
        }
        if (value == PatternFillType.DashedHorizontal) {
            return "dashHorz";
        }
        if (value == PatternFillType.DashedUpwardDiagonal) {
            return "dashUpDiag";
        }
        if (value == PatternFillType.DashedVertical) {
            return "dashVert";
        }
        if (value == PatternFillType.DiagonalBrick) {
            return "diagBrick";
        }
        if (value == PatternFillType.DiagonalCross) {
            return "diagCross";
        }
        if (value == PatternFillType.Divot) {
            return "divot";
        }
        if (value == PatternFillType.DarkDownwardDiagonal) {
            return "dkDnDiag";
        }
        if (value == PatternFillType.DarkHorizontal) {
            return "dkHorz";
        }
        if (value == PatternFillType.DarkUpwardDiagonal) {
            return "dkUpDiag";
        }
        if (value == PatternFillType.DarkVertical) {
            return "dkVert";
        }
        if (value == PatternFillType.DownwardDiagonal) {
            return "dnDiag";
        }
        if (value == PatternFillType.DottedDiamond) {
            return "dotDmnd";
        }
        if (value == PatternFillType.DottedGrid) {
            return "dotGrid";
        }
        if (value == PatternFillType.Horizontal) {
            return "horz";
        }
        if (value == PatternFillType.HorizontalBrick) {
            return "horzBrick";
        }
        if (value == PatternFillType.LargeCheckerBoard) {
            return "lgCheck";
        }
        if (value == PatternFillType.LargeConfetti) {
            return "lgConfetti";
        }
        if (value == PatternFillType.LargeGrid) {
            return "lgGrid";
        }
        if (value == PatternFillType.LightDownwardDiagonal) {
            return "ltDnDiag";
        }
        if (value == PatternFillType.LightHorizontal) {
            return "ltHorz";
        }
        if (value == PatternFillType.LightUpwardDiagonal) {
            return "ltUpDiag";
        }
        if (value == PatternFillType.LightVertical) {
            return "ltVert";
        }
        if (value == PatternFillType.NarrowHorizontal) {
            return "narHorz";
        }
        if (value == PatternFillType.NarrowVertical) {
            return "narVert";
        }
        if (value == PatternFillType.OutlinedDiamond) {
            return "openDmnd";
        }
        if (value == PatternFillType.Percent05) {
            return "pct5";
        }
        if (value == PatternFillType.Percent10) {
            return "pct10";
        }
        if (value == PatternFillType.Percent20) {
            return "pct20";
        }
        if (value == PatternFillType.Percent25) {
            return "pct25";
        }
        if (value == PatternFillType.Percent30) {
            return "pct30";
        }
        if (value == PatternFillType.Percent40) {
            return "pct40";
        }
        if (value == PatternFillType.Percent50) {
            return "pct50";
        }
        if (value == PatternFillType.Percent60) {
            return "pct60";
        }
        if (value == PatternFillType.Percent70) {
            return "pct70";
        }
        if (value == PatternFillType.Percent75) {
            return "pct75";
        }
        if (value == PatternFillType.Percent80) {
            return "pct80";
        }
        if (value == PatternFillType.Percent90) {
            return "pct90";
        }
        if (value == PatternFillType.Plaid) {
            return "plaid";
        }
        if (value == PatternFillType.Shingle) {
            return "shingle";
        }
        if (value == PatternFillType.SmallCheckerBoard) {
            return "smCheck";
        }
        if (value == PatternFillType.SmallConfetti) {
            return "smConfetti";
        }
        if (value == PatternFillType.SmallGrid) {
            return "smGrid";
        }
        if (value == PatternFillType.SolidDiamond) {
            return "solidDmnd";
        }
        if (value == PatternFillType.Sphere) {
            return "sphere";
        }
        if (value == PatternFillType.Trellis) {
            return "trellis";
        }
        if (value == PatternFillType.UpwardDiagonal) {
            return "upDiag";
        }
        if (value == PatternFillType.Vertical) {
            return "vert";
        }
        if (value == PatternFillType.Wave) {
            return "wave";
        }
        if (value == PatternFillType.WideDownwardDiagonal) {
            return "wdDnDiag";
        }
        if (value == PatternFillType.WideUpwardDiagonal) {
            return "wdUpDiag";
        }
        if (value == PatternFillType.Weave) {
            return "weave";
        }
        if (value == PatternFillType.ZigZag) {
            return "zigZag";
        }
        // The result is an empty string, never null, so string methods called on it do not throw.
        // Passing it back to ParsePatternFillType yields None, so None survives a write followed
        // by a read.
        return "";
    }

    /// <summary>
    /// Maps a text-warp keyword to its TextShapeType, using the same case-sensitive whole-string
    /// checks as ParsePatternFillType. Every keyword carries a "text" prefix that the enum names
    /// drop, and several enum names reorder the words. For example, "textArchDown" becomes
    /// DownwardArch and "textDeflateTop" becomes TopDeflate, so names cannot be derived from
    /// keywords by rule.
    /// </summary>
    internal static TextShapeType ParseTextShapeType(string value)
    {
        if (value == "textArchDown") {
            return TextShapeType.DownwardArch;
        }
        if (value == "textArchDownPour") {
            return TextShapeType.DownwardPourArch;
        }
        if (value == "textArchUp") {
            return TextShapeType.UpwardArch;
        }
        if (value == "textArchUpPour") {
            return TextShapeType.UpwardPourArch;
        }
        if (value == "textButton") {
            return TextShapeType.Button;
        }
        if (value == "textButtonPour") {
            return TextShapeType.ButtonPour;
        }
        if (value == "textCanDown") {
            return TextShapeType.DownwardCan;
        }
        if (value == "textCanUp") {
            return TextShapeType.UpwardCan;
        }
        if (value == "textCascadeDown") {
            return TextShapeType.DownwardCascade;
        }
        if (value == "textCascadeUp") {
            return TextShapeType.UpwardCascade;
        }
        if (value == "textChevron") {
            return TextShapeType.Chevron;
        }
        if (value == "textChevronInverted") {
            return TextShapeType.InvertedChevron;
        }
        if (value == "textCircle") {
            return TextShapeType.Circle;
        }
        if (value == "textCirclePour") {
            return TextShapeType.CirclePour;
        }
        if (value == "textCurveDown") {
            return TextShapeType.DownwardCurve;
        }
        if (value == "textCurveUp") {
            return TextShapeType.UpwardCurve;
        }
        if (value == "textDeflate") {
            return TextShapeType.Deflate;
        }
        if (value == "textDeflateBottom") {
            return TextShapeType.BottomDeflate;
        }
        if (value == "textDeflateInflate") {
            return TextShapeType.DeflateInflate;
        }
        if (value == "textDeflateInflateDeflate") {
            return TextShapeType.DeflateInflateDeflate;
        }
        if (value == "textDeflateTop") {
            return TextShapeType.TopDeflate;
        }
        // "textDoubleWave1" maps to DoubleWave without its numeral, whereas "textWave1",
        // "textWave2" and "textWave4" keep theirs as Wave1, Wave2 and Wave4. Stripping or adding
        // the digit by pattern would therefore break one side or the other.
        if (value == "textDoubleWave1") {
            return TextShapeType.DoubleWave;
        }
        if (value == "textFadeDown") {
            return TextShapeType.DownwardFade;
        }
        if (value == "textFadeLeft") {
            return TextShapeType.LeftFade;
        }
        if (value == "textFadeRight") {
            return TextShapeType.RightFade;
        }
        if (value == "textFadeUp") {
            return TextShapeType.UpwardFade;
        }
        if (value == "textInflate") {
            return TextShapeType.Inflate;
        }
        if (value == "textInflateBottom") {
            return TextShapeType.BottomInflate;
        }
        if (value == "textInflateTop") {
            return TextShapeType.TopInflate;
        }
        // NoTextShape is a real parsed result, separate from the None fallback below.
        // "textNoShape" yields NoTextShape, while an unrecognized or null keyword yields None, so
        // code that treats both as having no warp must test for each value.
        if (value == "textNoShape") {
            return TextShapeType.NoTextShape;
        }
        // "textPlain" likewise produces its own member, Plain, rather than the None fallback.
        if (value == "textPlain") {
            return TextShapeType.Plain;
        }
        if (value == "textRingInside") {
            return TextShapeType.InsideRing;
        }
        if (value == "textRingOutside") {
            return TextShapeType.OutsideRing;
        }
        if (value == "textSlantDown") {
            return TextShapeType.DownwardSlant;
        }
        if (value == "textSlantUp") {
            return TextShapeType.UpwardSlant;
        }
        // The enum name adds a word the keyword lacks, so "textStop" becomes StopSign.
        if (value == "textStop") {
            return TextShapeType.StopSign;
        }
        if (value == "textTriangle") {
            return TextShapeType.Triangle;
        }
        if (value == "textTriangleInverted") {
            return TextShapeType.InvertedTriangle;
        }
        if (value == "textWave1") {
            return TextShapeType.Wave1;
        }
        if (value == "textWave2") {
            return TextShapeType.Wave2;
        }
        if (value == "textWave4") {
            return TextShapeType.Wave4;
        }
        // Fallback for anything not matched above, including case variants such as "TextPlain" and
        // keywords from the pattern list, because each parser only knows its own set.
        return TextShapeType.None;
    }
}
