/*
 * Converts between chart enumeration members and their string forms in both directions, with one
 * Parse/Format pair per enum type from Independentsoft.Office.Charts plus a single boolean parser.
 * Every string comes from jv.vtr called with an integer key. Each pair uses the same key for a
 * given member on both sides, so formatting a listed member and parsing the result gives back that
 * member, provided the strings within that method are distinct. Parse methods compare with
 * ordinal, case-sensitive string equality and return the enum's None member when nothing matches.
 * Format methods return the jv.vtr(53194) string for values they do not list, except
 * FormatPaperSize. No state is kept, so the methods may be called in any order.
 */
using System;
using Independentsoft.Office.Charts;

/// <summary>
/// Static-only helper with no fields, so every result depends only on the argument and the jv.vtr
/// lookups. Any member's key must be changed in both its Parse and its Format method, or
/// round-tripping breaks.
/// </summary>
internal class ChartEnumConverter
{
    /// <summary>
    /// The private constructor keeps callers from creating instances, because every member is
    /// static and there is nothing to hold per instance.
    /// </summary>
    private ChartEnumConverter()
    {
    }

    /// <summary>
    /// Returns true when the input equals either the jv.vtr(27694) string or the jv.vtr(27691)
    /// string, and false for anything else, such as a differently cased or padded spelling. String
    /// equality never throws, so bad input only ever yields false. There is no matching Format
    /// method in this class.
    /// </summary>
    internal static bool ParseBoolean(string value)
    {
        // Key 27694 is also the key for PaperSize.LetterPaper and for the FormatPaperSize
        // fallback, so that one string reads as true here and as LetterPaper in ParsePaperSize.
        return value == jv.vtr(27694) || value == jv.vtr(27691);
    }

    /// <summary>
    /// Checks the Default, Landscape and Portrait keys in that order and returns on the first
    /// match. An unrecognised string gives PrintedPageOrientation.None rather than an exception.
    /// </summary>
    internal static PrintedPageOrientation ParsePrintedPageOrientation(string value)
    {
        if (value == jv.vtr(52101)) return PrintedPageOrientation.Default;
        if (value == jv.vtr(56255)) return PrintedPageOrientation.Landscape;
        if (value == jv.vtr(56245)) return PrintedPageOrientation.Portrait;
        // None has no key of its own, so this fall-through is the only way to reach it.
        return PrintedPageOrientation.None;
    }

    /// <summary>
    /// Mirror of ParsePrintedPageOrientation using the same three keys. None, and any integer cast
    /// to the enum that is not one of the three, produces the jv.vtr(53194) string. For example,
    /// Landscape is written as the jv.vtr(56255) string, which ParsePrintedPageOrientation turns
    /// back into Landscape.
    /// </summary>
    internal static string FormatPrintedPageOrientation(PrintedPageOrientation value)
    {
        if (value == PrintedPageOrientation.Default) return jv.vtr(52101);
        if (value == PrintedPageOrientation.Landscape) return jv.vtr(56255);
        if (value == PrintedPageOrientation.Portrait) return jv.vtr(56245);
        // Key 53194 is the shared fallback for every Format method except FormatPaperSize.
        // ParsePrintedPageOrientation reads that string as None only as long as it differs from
        // the three keys checked there.
        return jv.vtr(53194);
    }

    /// <summary>
    /// Gap, Span and Zero each have one key. The comparison is exact, so surrounding whitespace or
    /// a different letter case leaves the result at DisplayBlanksAs.None.
    /// </summary>
    internal static DisplayBlanksAs ParseDisplayBlanksAs(string value)
    {
        if (value == jv.vtr(182233)) return DisplayBlanksAs.Gap;
        if (value == jv.vtr(4566)) return DisplayBlanksAs.Span;
        // Zero uses key 42953 here, while Crosses.Zero uses key 181358, so the two Zero members do
        // not share a lookup.
        if (value == jv.vtr(42953)) return DisplayBlanksAs.Zero;
        return DisplayBlanksAs.None;
    }

    /// <summary>
    /// Writes through the same keys that ParseDisplayBlanksAs reads, so Gap, Span and Zero
    /// round-trip. None becomes the jv.vtr(53194) string.
    /// </summary>
    internal static string FormatDisplayBlanksAs(DisplayBlanksAs value)
    {
        if (value == DisplayBlanksAs.Gap) return jv.vtr(182233);
        if (value == DisplayBlanksAs.Span) return jv.vtr(4566);
        if (value == DisplayBlanksAs.Zero) return jv.vtr(42953);
        return jv.vtr(53194);
    }

    /// <summary>
    /// Only Days, Months and Years are recognised. Any other string, whatever unit it might name,
    /// yields TimeUnit.None.
    /// </summary>
    internal static TimeUnit ParseTimeUnit(string value)
    {
        if (value == jv.vtr(182237)) return TimeUnit.Days;
        if (value == jv.vtr(182224)) return TimeUnit.Months;
        if (value == jv.vtr(182185)) return TimeUnit.Years;
        return TimeUnit.None;
    }

    /// <summary>
    /// Reverse of ParseTimeUnit with the same keys. A TimeUnit value outside the three listed falls
    /// back to the jv.vtr(53194) string instead of throwing.
    /// </summary>
    internal static string FormatTimeUnit(TimeUnit value)
    {
        if (value == TimeUnit.Days) return jv.vtr(182237);
        if (value == TimeUnit.Months) return jv.vtr(182224);
        if (value == TimeUnit.Years) return jv.vtr(182185);
        return jv.vtr(53194);
    }

    /// <summary>
    /// TickMark.None is both the result for unmatched input and the one member without a key. A
    /// None written by FormatTickMark therefore reads back as None, unless the fallback string
    /// happens to equal one of the three keys here.
    /// </summary>
    internal static TickMark ParseTickMark(string value)
    {
        if (value == jv.vtr(143608)) return TickMark.Cross;
        if (value == jv.vtr(25201)) return TickMark.Inside;
        if (value == jv.vtr(148954)) return TickMark.Outside;
        return TickMark.None;
    }

    /// <summary>
    /// Cross, Inside and Outside use keys 143608, 25201 and 148954, the same keys as in
    /// ParseTickMark, which keeps a write followed by a read stable.
    /// </summary>
    internal static string FormatTickMark(TickMark value)
    {
        if (value == TickMark.Cross) return jv.vtr(143608);
        if (value == TickMark.Inside) return jv.vtr(25201);
        if (value == TickMark.Outside) return jv.vtr(148954);
        return jv.vtr(53194);
    }

    /// <summary>
    /// Nine units map to nine distinct keys, checked from Billions down to Trillions. The check
    /// order changes the result only if two keys produced the same string, in which case the
    /// earlier branch wins.
    /// </summary>
    internal static BuiltInUnit ParseBuiltInUnit(string value)
    {
        if (value == jv.vtr(182179)) return BuiltInUnit.Billions;
        if (value == jv.vtr(182202)) return BuiltInUnit.HundredMillions;
        if (value == jv.vtr(182154)) return BuiltInUnit.Hundreds;
        if (value == jv.vtr(182145)) return BuiltInUnit.HundredThousands;
        if (value == jv.vtr(182160)) return BuiltInUnit.Millions;
        if (value == jv.vtr(182127)) return BuiltInUnit.TenMillions;
        if (value == jv.vtr(182139)) return BuiltInUnit.TenThousands;
        // Thousands uses key 111266 rather than one from the 1821xx group its neighbours use. It
        // has to stay in step with the Thousands branch of FormatBuiltInUnit.
        if (value == jv.vtr(111266)) return BuiltInUnit.Thousands;
        if (value == jv.vtr(182134)) return BuiltInUnit.Trillions;
        return BuiltInUnit.None;
    }

    /// <summary>
    /// Each listed BuiltInUnit member returns the string for the key ParseBuiltInUnit checks for
    /// it. None, or a value that is not listed, yields the jv.vtr(53194) string.
    /// </summary>
    internal static string FormatBuiltInUnit(BuiltInUnit value)
    {
        if (value == BuiltInUnit.Billions) return jv.vtr(182179);
        if (value == BuiltInUnit.HundredMillions) return jv.vtr(182202);
        if (value == BuiltInUnit.Hundreds) return jv.vtr(182154);
        if (value == BuiltInUnit.HundredThousands) return jv.vtr(182145);
        if (value == BuiltInUnit.Millions) return jv.vtr(182160);
        if (value == BuiltInUnit.TenMillions) return jv.vtr(182127);
        if (value == BuiltInUnit.TenThousands) return jv.vtr(182139);
        if (value == BuiltInUnit.Thousands) return jv.vtr(111266);
        if (value == BuiltInUnit.Trillions) return jv.vtr(182134);
        return jv.vtr(53194);
    }

    /// <summary>
    /// Marker's key 182105 is shared with RadarStyle.Marker, so the same string parses to
    /// ScatterStyle.Marker here and to RadarStyle.Marker in ParseRadarStyle. Which enum results
    /// depends only on which parser the caller picks.
    /// </summary>
    internal static ScatterStyle ParseScatterStyle(string value)
    {
        if (value == jv.vtr(32250)) return ScatterStyle.Line;
        // Whole-string equality means the Line branch, though checked first, cannot capture the
        // LineMarker string unless the two keys yield identical text. The same holds for Smooth
        // and SmoothMarker.
        if (value == jv.vtr(182092)) return ScatterStyle.LineMarker;
        if (value == jv.vtr(182105)) return ScatterStyle.Marker;
        if (value == jv.vtr(182098)) return ScatterStyle.Smooth;
        if (value == jv.vtr(182059)) return ScatterStyle.SmoothMarker;
        return ScatterStyle.None;
    }

    /// <summary>
    /// The five styles map back to their parse keys, and ScatterStyle.None writes the jv.vtr(53194)
    /// string.
    /// </summary>
    internal static string FormatScatterStyle(ScatterStyle value)
    {
        if (value == ScatterStyle.Line) return jv.vtr(32250);
        if (value == ScatterStyle.LineMarker) return jv.vtr(182092);
        if (value == ScatterStyle.Marker) return jv.vtr(182105);
        if (value == ScatterStyle.Smooth) return jv.vtr(182098);
        if (value == ScatterStyle.SmoothMarker) return jv.vtr(182059);
        return jv.vtr(53194);
    }

    /// <summary>
    /// Accepts Filled, Marker and Standard. Standard's key 182079 is also used for
    /// Grouping.Standard and BarGrouping.Standard, and Marker's key matches ScatterStyle.Marker.
    /// </summary>
    internal static RadarStyle ParseRadarStyle(string value)
    {
        if (value == jv.vtr(182054)) return RadarStyle.Filled;
        if (value == jv.vtr(182105)) return RadarStyle.Marker;
        if (value == jv.vtr(182079)) return RadarStyle.Standard;
        return RadarStyle.None;
    }

    /// <summary>
    /// Symmetric with ParseRadarStyle. Any value other than the three listed yields the
    /// jv.vtr(53194) string.
    /// </summary>
    internal static string FormatRadarStyle(RadarStyle value)
    {
        if (value == RadarStyle.Filled) return jv.vtr(182054);
        if (value == RadarStyle.Marker) return jv.vtr(182105);
        if (value == RadarStyle.Standard) return jv.vtr(182079);
        return jv.vtr(53194);
    }

    /// <summary>
    /// Ten marker shapes, each with its own key. Plus shares key 43004 with ErrorBarType.Plus, and
    /// X shares key 22589 with ErrorBarDirection.X, so those two strings are valid input to both
    /// parsers.
    /// </summary>
    internal static MarkerStyle ParseMarkerStyle(string value)
    {
        if (value == jv.vtr(52075)) return MarkerStyle.Circle;
        if (value == jv.vtr(56932)) return MarkerStyle.Dash;
        if (value == jv.vtr(148938)) return MarkerStyle.Diamond;
        if (value == jv.vtr(52125)) return MarkerStyle.Dot;
        if (value == jv.vtr(88937)) return MarkerStyle.Picture;
        if (value == jv.vtr(43004)) return MarkerStyle.Plus;
        if (value == jv.vtr(51989)) return MarkerStyle.Square;
        if (value == jv.vtr(182070)) return MarkerStyle.Star;
        if (value == jv.vtr(143497)) return MarkerStyle.Triangle;
        if (value == jv.vtr(22589)) return MarkerStyle.X;
        return MarkerStyle.None;
    }

    /// <summary>
    /// Returns the parse key's string for each listed member, so a marker written here and parsed
    /// by ParseMarkerStyle comes back unchanged. MarkerStyle.None gives the jv.vtr(53194) string.
    /// </summary>
    internal static string FormatMarkerStyle(MarkerStyle value)
    {
        if (value == MarkerStyle.Circle) return jv.vtr(52075);
        if (value == MarkerStyle.Dash) return jv.vtr(56932);
        if (value == MarkerStyle.Diamond) return jv.vtr(148938);
        if (value == MarkerStyle.Dot) return jv.vtr(52125);
        if (value == MarkerStyle.Picture) return jv.vtr(88937);
        if (value == MarkerStyle.Plus) return jv.vtr(43004);
        if (value == MarkerStyle.Square) return jv.vtr(51989);
        if (value == MarkerStyle.Star) return jv.vtr(182070);
        if (value == MarkerStyle.Triangle) return jv.vtr(143497);
        if (value == MarkerStyle.X) return jv.vtr(22589);
        return jv.vtr(53194);
    }

    /// <summary>
    /// Box, Cone, ConeToMax, Cylinder, Pyramid and PyramidToMax each have one key. Unmatched input
    /// returns ShapeType.None. ConeToMax and PyramidToMax are separate exact matches, not variants
    /// derived from Cone or Pyramid.
    /// </summary>
    internal static ShapeType ParseShapeType(string value)
    {
        if (value == jv.vtr(29348)) return ShapeType.Box;
        if (value == jv.vtr(182025)) return ShapeType.Cone;
        if (value == jv.vtr(182028)) return ShapeType.ConeToMax;
        if (value == jv.vtr(182042)) return ShapeType.Cylinder;
        if (value == jv.vtr(182033)) return ShapeType.Pyramid;
        if (value == jv.vtr(181481)) return ShapeType.PyramidToMax;
        return ShapeType.None;
    }

    /// <summary>
    /// Mirrors ParseShapeType key for key. A ShapeType not listed here, such as None, becomes the
    /// jv.vtr(53194) string.
    /// </summary>
    internal static string FormatShapeType(ShapeType value)
    {
        if (value == ShapeType.Box) return jv.vtr(29348);
        if (value == ShapeType.Cone) return jv.vtr(182025);
        if (value == ShapeType.ConeToMax) return jv.vtr(182028);
        if (value == ShapeType.Cylinder) return jv.vtr(182042);
        if (value == ShapeType.Pyramid) return jv.vtr(182033);
        if (value == ShapeType.PyramidToMax) return jv.vtr(181481);
        return jv.vtr(53194);
    }

    /// <summary>
    /// Custom uses key 148967, the same key as ErrorValueType.Custom. Auto, Percent, Position and
    /// Value each have their own key, and unmatched input yields SplitType.None.
    /// </summary>
    internal static SplitType ParseSplitType(string value)
    {
        if (value == jv.vtr(32491)) return SplitType.Auto;
        if (value == jv.vtr(148967)) return SplitType.Custom;
        if (value == jv.vtr(55097)) return SplitType.Percent;
        if (value == jv.vtr(30446)) return SplitType.Position;
        if (value == jv.vtr(31360)) return SplitType.Value;
        return SplitType.None;
    }

    /// <summary>
    /// Writes each SplitType member with the key its parser expects, and None falls back to the
    /// jv.vtr(53194) string.
    /// </summary>
    internal static string FormatSplitType(SplitType value)
    {
        if (value == SplitType.Auto) return jv.vtr(32491);
        if (value == SplitType.Custom) return jv.vtr(148967);
        if (value == SplitType.Percent) return jv.vtr(55097);
        if (value == SplitType.Position) return jv.vtr(30446);
        if (value == SplitType.Value) return jv.vtr(31360);
        return jv.vtr(53194);
    }

    /// <summary>
    /// Recognises Both, Minus and Plus. Plus reuses key 43004 from MarkerStyle.Plus, so that string
    /// parses successfully in both places.
    /// </summary>
    internal static ErrorBarType ParseErrorBarType(string value)
    {
        if (value == jv.vtr(53066)) return ErrorBarType.Both;
        if (value == jv.vtr(42167)) return ErrorBarType.Minus;
        if (value == jv.vtr(43004)) return ErrorBarType.Plus;
        return ErrorBarType.None;
    }

    /// <summary>
    /// Reverse of ParseErrorBarType. ErrorBarType.None and any unlisted value give the
    /// jv.vtr(53194) string.
    /// </summary>
    internal static string FormatErrorBarType(ErrorBarType value)
    {
        if (value == ErrorBarType.Both) return jv.vtr(53066);
        if (value == ErrorBarType.Minus) return jv.vtr(42167);
        if (value == ErrorBarType.Plus) return jv.vtr(43004);
        return jv.vtr(53194);
    }

    /// <summary>
    /// Only the X and Y keys, 22589 and 22580, are accepted, and X's key is shared with
    /// MarkerStyle.X. For example, the jv.vtr(22580) string yields ErrorBarDirection.Y, and any
    /// other string not equal to the X string yields None.
    /// </summary>
    internal static ErrorBarDirection ParseErrorBarDirection(string value)
    {
        if (value == jv.vtr(22589)) return ErrorBarDirection.X;
        if (value == jv.vtr(22580)) return ErrorBarDirection.Y;
        return ErrorBarDirection.None;
    }

    /// <summary>
    /// Writes X or Y through the same two keys, and None becomes the jv.vtr(53194) string.
    /// </summary>
    internal static string FormatErrorBarDirection(ErrorBarDirection value)
    {
        if (value == ErrorBarDirection.X) return jv.vtr(22589);
        if (value == ErrorBarDirection.Y) return jv.vtr(22580);
        return jv.vtr(53194);
    }

    /// <summary>
    /// Bar uses key 31372, which BarDirection.Bar also uses, and Pie uses key 133896. Anything else
    /// returns OfPieType.None.
    /// </summary>
    internal static OfPieType ParseOfPieType(string value)
    {
        if (value == jv.vtr(31372)) return OfPieType.Bar;
        if (value == jv.vtr(133896)) return OfPieType.Pie;
        return OfPieType.None;
    }

    /// <summary>
    /// Inverse of ParseOfPieType, with the same two keys and the shared fallback for every other
    /// value.
    /// </summary>
    internal static string FormatOfPieType(OfPieType value)
    {
        if (value == OfPieType.Bar) return jv.vtr(31372);
        if (value == OfPieType.Pie) return jv.vtr(133896);
        return jv.vtr(53194);
    }

    /// <summary>
    /// Custom shares key 148967 with SplitType.Custom. StandardDeviation uses key 77400 and
    /// StandardError uses key 181448, and both must stay paired with the same keys in
    /// FormatErrorValueType.
    /// </summary>
    internal static ErrorValueType ParseErrorValueType(string value)
    {
        if (value == jv.vtr(148967)) return ErrorValueType.Custom;
        if (value == jv.vtr(181476)) return ErrorValueType.Fixed;
        if (value == jv.vtr(181491)) return ErrorValueType.Percentage;
        if (value == jv.vtr(77400)) return ErrorValueType.StandardDeviation;
        if (value == jv.vtr(181448)) return ErrorValueType.StandardError;
        return ErrorValueType.None;
    }

    /// <summary>
    /// Each member returns the string its parser matches. ErrorValueType.None, or any other value,
    /// gives the jv.vtr(53194) string.
    /// </summary>
    internal static string FormatErrorValueType(ErrorValueType value)
    {
        if (value == ErrorValueType.Custom) return jv.vtr(148967);
        if (value == ErrorValueType.Fixed) return jv.vtr(181476);
        if (value == ErrorValueType.Percentage) return jv.vtr(181491);
        if (value == ErrorValueType.StandardDeviation) return jv.vtr(77400);
        if (value == ErrorValueType.StandardError) return jv.vtr(181448);
        return jv.vtr(53194);
    }

    /// <summary>
    /// Six trendline kinds are matched by exact equality, and an unmatched string gives
    /// TrendlineType.None. Only the kind is converted here; no other trendline setting is read.
    /// </summary>
    internal static TrendlineType ParseTrendlineType(string value)
    {
        if (value == jv.vtr(116488)) return TrendlineType.Exponential;
        if (value == jv.vtr(66148)) return TrendlineType.Linear;
        if (value == jv.vtr(181441)) return TrendlineType.Logarithmic;
        if (value == jv.vtr(181445)) return TrendlineType.MovingAverage;
        if (value == jv.vtr(181459)) return TrendlineType.Polynomial;
        if (value == jv.vtr(181462)) return TrendlineType.Power;
        return TrendlineType.None;
    }

    /// <summary>
    /// Uses the same six keys as ParseTrendlineType, so a written type reads back as itself. None
    /// writes the jv.vtr(53194) string.
    /// </summary>
    internal static string FormatTrendlineType(TrendlineType value)
    {
        if (value == TrendlineType.Exponential) return jv.vtr(116488);
        if (value == TrendlineType.Linear) return jv.vtr(66148);
        if (value == TrendlineType.Logarithmic) return jv.vtr(181441);
        if (value == TrendlineType.MovingAverage) return jv.vtr(181445);
        if (value == TrendlineType.Polynomial) return jv.vtr(181459);
        if (value == TrendlineType.Power) return jv.vtr(181462);
        return jv.vtr(53194);
    }

    /// <summary>
    /// Area (key 63856) and Width (key 32599) are the only accepted strings. Everything else gives
    /// SizeRepresents.None.
    /// </summary>
    internal static SizeRepresents ParseSizeRepresents(string value)
    {
        if (value == jv.vtr(63856)) return SizeRepresents.Area;
        if (value == jv.vtr(32599)) return SizeRepresents.Width;
        return SizeRepresents.None;
    }

    /// <summary>
    /// Mirror of ParseSizeRepresents, with the shared fallback for None.
    /// </summary>
    internal static string FormatSizeRepresents(SizeRepresents value)
    {
        if (value == SizeRepresents.Area) return jv.vtr(63856);
        if (value == SizeRepresents.Width) return jv.vtr(32599);
        return jv.vtr(53194);
    }

    /// <summary>
    /// Stack, StackScale and Stretch each have a key. Exact comparison keeps the earlier Stack
    /// branch from matching the StackScale string unless both keys produce the same text.
    /// </summary>
    internal static PictureFormat ParsePictureFormat(string value)
    {
        if (value == jv.vtr(181416)) return PictureFormat.Stack;
        if (value == jv.vtr(181410)) return PictureFormat.StackScale;
        if (value == jv.vtr(113235)) return PictureFormat.Stretch;
        return PictureFormat.None;
    }

    /// <summary>
    /// Writes the three picture formats through their parse keys, and None or an unlisted value
    /// gives the jv.vtr(53194) string.
    /// </summary>
    internal static string FormatPictureFormat(PictureFormat value)
    {
        if (value == PictureFormat.Stack) return jv.vtr(181416);
        if (value == PictureFormat.StackScale) return jv.vtr(181410);
        if (value == PictureFormat.Stretch) return jv.vtr(113235);
        return jv.vtr(53194);
    }

    /// <summary>
    /// Bar shares key 31372 with OfPieType.Bar, and Column uses key 63822. For example, the
    /// jv.vtr(63822) string returns BarDirection.Column.
    /// </summary>
    internal static BarDirection ParseBarDirection(string value)
    {
        if (value == jv.vtr(31372)) return BarDirection.Bar;
        if (value == jv.vtr(63822)) return BarDirection.Column;
        return BarDirection.None;
    }

    /// <summary>
    /// Reverse of ParseBarDirection, falling back to the jv.vtr(53194) string for None.
    /// </summary>
    internal static string FormatBarDirection(BarDirection value)
    {
        if (value == BarDirection.Bar) return jv.vtr(31372);
        if (value == BarDirection.Column) return jv.vtr(63822);
        return jv.vtr(53194);
    }

    /// <summary>
    /// PercentStacked, Stacked and Standard use keys 181439, 181384 and 182079, the same keys
    /// ParseBarGrouping uses for its like-named members. Grouping has no Clustered branch, so the
    /// jv.vtr(181376) string yields Grouping.None here but BarGrouping.Clustered in
    /// ParseBarGrouping, unless its text equals one of these three.
    /// </summary>
    internal static Grouping ParseGrouping(string value)
    {
        if (value == jv.vtr(181439)) return Grouping.PercentStacked;
        if (value == jv.vtr(181384)) return Grouping.Stacked;
        if (value == jv.vtr(182079)) return Grouping.Standard;
        return Grouping.None;
    }

    /// <summary>
    /// Writes the three grouping members with the keys shared by FormatBarGrouping, so a Grouping
    /// and a BarGrouping with the same name produce the same string.
    /// </summary>
    internal static string FormatGrouping(Grouping value)
    {
        if (value == Grouping.PercentStacked) return jv.vtr(181439);
        if (value == Grouping.Stacked) return jv.vtr(181384);
        if (value == Grouping.Standard) return jv.vtr(182079);
        return jv.vtr(53194);
    }

    /// <summary>
    /// Uses the same keys as ParseGrouping, plus Clustered with key 181376, which is checked first.
    /// </summary>
    internal static BarGrouping ParseBarGrouping(string value)
    {
        if (value == jv.vtr(181376)) return BarGrouping.Clustered;
        if (value == jv.vtr(181439)) return BarGrouping.PercentStacked;
        if (value == jv.vtr(181384)) return BarGrouping.Stacked;
        if (value == jv.vtr(182079)) return BarGrouping.Standard;
        return BarGrouping.None;
    }

    /// <summary>
    /// Mirror of ParseBarGrouping. BarGrouping.None and unlisted values give the jv.vtr(53194)
    /// string.
    /// </summary>
    internal static string FormatBarGrouping(BarGrouping value)
    {
        if (value == BarGrouping.Clustered) return jv.vtr(181376);
        if (value == BarGrouping.PercentStacked) return jv.vtr(181439);
        if (value == BarGrouping.Stacked) return jv.vtr(181384);
        if (value == BarGrouping.Standard) return jv.vtr(182079);
        return jv.vtr(53194);
    }

    /// <summary>
    /// Bottom, Left, Right and Top use keys 20729, 82450, 32593 and 21487. ParseDataLabelPosition
    /// and ParseLegendPosition use these same keys for their side members, and ParseLabelAlignment
    /// uses them for Left and Right.
    /// </summary>
    internal static AxisPosition ParseAxisPosition(string value)
    {
        if (value == jv.vtr(20729)) return AxisPosition.Bottom;
        if (value == jv.vtr(82450)) return AxisPosition.Left;
        if (value == jv.vtr(32593)) return AxisPosition.Right;
        if (value == jv.vtr(21487)) return AxisPosition.Top;
        return AxisPosition.None;
    }

    /// <summary>
    /// Writes the four sides through the shared keys, so an AxisPosition and a LegendPosition with
    /// the same name produce the same string.
    /// </summary>
    internal static string FormatAxisPosition(AxisPosition value)
    {
        if (value == AxisPosition.Bottom) return jv.vtr(20729);
        if (value == AxisPosition.Left) return jv.vtr(82450);
        if (value == AxisPosition.Right) return jv.vtr(32593);
        if (value == AxisPosition.Top) return jv.vtr(21487);
        return jv.vtr(53194);
    }

    /// <summary>
    /// High, Low and NextTo are accepted. TickLabelPosition.None comes only from the fall-through.
    /// </summary>
    internal static TickLabelPosition ParseTickLabelPosition(string value)
    {
        if (value == jv.vtr(181406)) return TickLabelPosition.High;
        if (value == jv.vtr(181393)) return TickLabelPosition.Low;
        if (value == jv.vtr(181397)) return TickLabelPosition.NextTo;
        return TickLabelPosition.None;
    }

    /// <summary>
    /// Reverse of ParseTickLabelPosition, falling back to the jv.vtr(53194) string.
    /// </summary>
    internal static string FormatTickLabelPosition(TickLabelPosition value)
    {
        if (value == TickLabelPosition.High) return jv.vtr(181406);
        if (value == TickLabelPosition.Low) return jv.vtr(181393);
        if (value == TickLabelPosition.NextTo) return jv.vtr(181397);
        return jv.vtr(53194);
    }

    /// <summary>
    /// Zero, Maximum and Minimum use keys 181358, 88422 and 88418. Unmatched input gives
    /// Crosses.None.
    /// </summary>
    internal static Crosses ParseCrosses(string value)
    {
        if (value == jv.vtr(181358)) return Crosses.Zero;
        if (value == jv.vtr(88422)) return Crosses.Maximum;
        if (value == jv.vtr(88418)) return Crosses.Minimum;
        return Crosses.None;
    }

    /// <summary>
    /// Writes Zero through key 181358, matching ParseCrosses rather than the DisplayBlanksAs key
    /// for Zero.
    /// </summary>
    internal static string FormatCrosses(Crosses value)
    {
        if (value == Crosses.Zero) return jv.vtr(181358);
        if (value == Crosses.Maximum) return jv.vtr(88422);
        if (value == Crosses.Minimum) return jv.vtr(88418);
        return jv.vtr(53194);
    }

    /// <summary>
    /// Center shares key 146247 with DataLabelPosition.Center, and Left and Right share keys with
    /// the position enums. With no Top or Bottom branch, those keys' strings do not match here
    /// unless their text equals one of the three accepted ones.
    /// </summary>
    internal static LabelAlignment ParseLabelAlignment(string value)
    {
        if (value == jv.vtr(146247)) return LabelAlignment.Center;
        if (value == jv.vtr(82450)) return LabelAlignment.Left;
        if (value == jv.vtr(32593)) return LabelAlignment.Right;
        return LabelAlignment.None;
    }

    /// <summary>
    /// Mirror of ParseLabelAlignment with the shared fallback.
    /// </summary>
    internal static string FormatLabelAlignment(LabelAlignment value)
    {
        if (value == LabelAlignment.Center) return jv.vtr(146247);
        if (value == LabelAlignment.Left) return jv.vtr(82450);
        if (value == LabelAlignment.Right) return jv.vtr(32593);
        return jv.vtr(53194);
    }

    /// <summary>
    /// Only MaximumToMinimum and MinimumToMaximum have keys. Any other input, including the
    /// fallback string written for None as long as it differs from both, yields Orientation.None.
    /// </summary>
    internal static Orientation ParseOrientation(string value)
    {
        if (value == jv.vtr(181349)) return Orientation.MaximumToMinimum;
        if (value == jv.vtr(181374)) return Orientation.MinimumToMaximum;
        return Orientation.None;
    }

    /// <summary>
    /// Reverse of ParseOrientation using the same two keys.
    /// </summary>
    internal static string FormatOrientation(Orientation value)
    {
        if (value == Orientation.MaximumToMinimum) return jv.vtr(181349);
        if (value == Orientation.MinimumToMaximum) return jv.vtr(181374);
        return jv.vtr(53194);
    }

    /// <summary>
    /// Edge (key 116309) and Factor (key 181367) are the only accepted modes. Anything else gives
    /// LayoutMode.None.
    /// </summary>
    internal static LayoutMode ParseLayoutMode(string value)
    {
        if (value == jv.vtr(116309)) return LayoutMode.Edge;
        if (value == jv.vtr(181367)) return LayoutMode.Factor;
        return LayoutMode.None;
    }

    /// <summary>
    /// Writes Edge or Factor through their parse keys. None becomes the jv.vtr(53194) string.
    /// </summary>
    internal static string FormatLayoutMode(LayoutMode value)
    {
        if (value == LayoutMode.Edge) return jv.vtr(116309);
        if (value == LayoutMode.Factor) return jv.vtr(181367);
        return jv.vtr(53194);
    }

    /// <summary>
    /// Inner (key 181320) and Outer (key 181314) are accepted, and unmatched input gives
    /// LayoutTarget.None.
    /// </summary>
    internal static LayoutTarget ParseLayoutTarget(string value)
    {
        if (value == jv.vtr(181320)) return LayoutTarget.Inner;
        if (value == jv.vtr(181314)) return LayoutTarget.Outer;
        return LayoutTarget.None;
    }

    /// <summary>
    /// Mirror of ParseLayoutTarget with the shared fallback.
    /// </summary>
    internal static string FormatLayoutTarget(LayoutTarget value)
    {
        if (value == LayoutTarget.Inner) return jv.vtr(181320);
        if (value == LayoutTarget.Outer) return jv.vtr(181314);
        return jv.vtr(53194);
    }

    /// <summary>
    /// Nine positions, five of which reuse keys from other enums: Bottom, Left, Right and Top from
    /// the axis and legend positions, and Center from LabelAlignment. BestFit, InsideBase,
    /// InsideEnd and OutsideEnd have keys of their own. The branch order matters only if two keys
    /// produced the same string.
    /// </summary>
    internal static DataLabelPosition ParseDataLabelPosition(string value)
    {
        if (value == jv.vtr(20729)) return DataLabelPosition.Bottom;
        if (value == jv.vtr(51452)) return DataLabelPosition.BestFit;
        if (value == jv.vtr(146247)) return DataLabelPosition.Center;
        if (value == jv.vtr(181316)) return DataLabelPosition.InsideBase;
        if (value == jv.vtr(181341)) return DataLabelPosition.InsideEnd;
        if (value == jv.vtr(82450)) return DataLabelPosition.Left;
        if (value == jv.vtr(181335)) return DataLabelPosition.OutsideEnd;
        if (value == jv.vtr(32593)) return DataLabelPosition.Right;
        if (value == jv.vtr(21487)) return DataLabelPosition.Top;
        return DataLabelPosition.None;
    }

    /// <summary>
    /// Each of the nine members writes the string its parser matches, so a DataLabelPosition
    /// round-trips. None gives the jv.vtr(53194) string.
    /// </summary>
    internal static string FormatDataLabelPosition(DataLabelPosition value)
    {
        if (value == DataLabelPosition.Bottom) return jv.vtr(20729);
        if (value == DataLabelPosition.BestFit) return jv.vtr(51452);
        if (value == DataLabelPosition.Center) return jv.vtr(146247);
        if (value == DataLabelPosition.InsideBase) return jv.vtr(181316);
        if (value == DataLabelPosition.InsideEnd) return jv.vtr(181341);
        if (value == DataLabelPosition.Left) return jv.vtr(82450);
        if (value == DataLabelPosition.OutsideEnd) return jv.vtr(181335);
        if (value == DataLabelPosition.Right) return jv.vtr(32593);
        if (value == DataLabelPosition.Top) return jv.vtr(21487);
        return jv.vtr(53194);
    }

    /// <summary>
    /// Uses the four side keys from ParseAxisPosition plus TopRight with key 4492. Unmatched input
    /// gives LegendPosition.None.
    /// </summary>
    internal static LegendPosition ParseLegendPosition(string value)
    {
        if (value == jv.vtr(20729)) return LegendPosition.Bottom;
        if (value == jv.vtr(82450)) return LegendPosition.Left;
        if (value == jv.vtr(32593)) return LegendPosition.Right;
        if (value == jv.vtr(21487)) return LegendPosition.Top;
        if (value == jv.vtr(4492)) return LegendPosition.TopRight;
        return LegendPosition.None;
    }

    /// <summary>
    /// Mirror of ParseLegendPosition, with TopRight written through key 4492 and the shared
    /// fallback for None.
    /// </summary>
    internal static string FormatLegendPosition(LegendPosition value)
    {
        if (value == LegendPosition.Bottom) return jv.vtr(20729);
        if (value == LegendPosition.Left) return jv.vtr(82450);
        if (value == LegendPosition.Right) return jv.vtr(32593);
        if (value == LegendPosition.Top) return jv.vtr(21487);
        if (value == LegendPosition.TopRight) return jv.vtr(4492);
        return jv.vtr(53194);
    }

    /// <summary>
    /// Between (key 31269) and MidpointOfCategory (key 181288) are accepted. Any other string gives
    /// CrossBetween.None.
    /// </summary>
    internal static CrossBetween ParseCrossBetween(string value)
    {
        if (value == jv.vtr(31269)) return CrossBetween.Between;
        if (value == jv.vtr(181288)) return CrossBetween.MidpointOfCategory;
        return CrossBetween.None;
    }

    /// <summary>
    /// Reverse of ParseCrossBetween, with the jv.vtr(53194) string for None.
    /// </summary>
    internal static string FormatCrossBetween(CrossBetween value)
    {
        if (value == CrossBetween.Between) return jv.vtr(31269);
        if (value == CrossBetween.MidpointOfCategory) return jv.vtr(181288);
        return jv.vtr(53194);
    }

    /// <summary>
    /// A long chain of exact comparisons, checked top to bottom and returning on the first match,
    /// so entries near the end cost the most comparisons. LetterPaper uses key 27694, the same key
    /// ParseBoolean accepts as true.
    /// </summary>
    internal static PaperSize ParsePaperSize(string value)
    {
        if (value == jv.vtr(27694)) return PaperSize.LetterPaper;
        if (value == jv.vtr(67655)) return PaperSize.LegalPaper;
        if (value == jv.vtr(67653)) return PaperSize.StandardPaper10x11;
        if (value == jv.vtr(67674)) return PaperSize.StandardPaper10x14;
        if (value == jv.vtr(67679)) return PaperSize.StandardPaper11x17;
        if (value == jv.vtr(67676)) return PaperSize.StandardPaper15x11;
        if (value == jv.vtr(67665)) return PaperSize.StandardPaper9x11;
        if (value == jv.vtr(67670)) return PaperSize.SuperAPaper;
        if (value == jv.vtr(67627)) return PaperSize.A2Paper;
        if (value == jv.vtr(67624)) return PaperSize.A3Paper;
        if (value == jv.vtr(67630)) return PaperSize.A3ExtraPaper;
        if (value == jv.vtr(67619)) return PaperSize.A3ExtraTransversePaper;
        if (value == jv.vtr(67616)) return PaperSize.A3TransversePaper;
        if (value == jv.vtr(67621)) return PaperSize.A4Paper;
        if (value == jv.vtr(67643)) return PaperSize.A4ExtraPaper;
        if (value == jv.vtr(67640)) return PaperSize.A4PlusPaper;
        if (value == jv.vtr(67645)) return PaperSize.A4TransversePaper;
        if (value == jv.vtr(67634)) return PaperSize.A4SmallPaper;
        if (value == jv.vtr(67639)) return PaperSize.A5Paper;
        if (value == jv.vtr(67636)) return PaperSize.A5ExtraPaper;
        if (value == jv.vtr(67593)) return PaperSize.A5TransversePaper;
        if (value == jv.vtr(67598)) return PaperSize.SuperBPaper;
        if (value == jv.vtr(67587)) return PaperSize.B4Paper;
        if (value == jv.vtr(67584)) return PaperSize.B5Paper;
        // ISOB5ExtraPaper, B5Paper and B5Envelope each have separate keys, so a B5 string selects
        // exactly one of them rather than a family.
        if (value == jv.vtr(67589)) return PaperSize.ISOB5ExtraPaper;
        if (value == jv.vtr(67610)) return PaperSize.JISB5TransversePaper;
        if (value == jv.vtr(67615)) return PaperSize.CPaper;
        if (value == jv.vtr(67612)) return PaperSize.DPaper;
        if (value == jv.vtr(67601)) return PaperSize.Pound10Envelope;
        if (value == jv.vtr(67606)) return PaperSize.Pound11Envelope;
        if (value == jv.vtr(68075)) return PaperSize.Pound12Envelope;
        if (value == jv.vtr(68072)) return PaperSize.Pound14Envelope;
        if (value == jv.vtr(68077)) return PaperSize.Pound9Envelope;
        if (value == jv.vtr(68066)) return PaperSize.B4Envelope;
        if (value == jv.vtr(68071)) return PaperSize.B5Envelope;
        if (value == jv.vtr(68068)) return PaperSize.B6Envelope;
        if (value == jv.vtr(68089)) return PaperSize.C3Envelope;
        if (value == jv.vtr(68094)) return PaperSize.C4Envelope;
        if (value == jv.vtr(68083)) return PaperSize.C5Envelope;
        if (value == jv.vtr(68080)) return PaperSize.C6Envelope;
        if (value == jv.vtr(68085)) return PaperSize.C65Envelope;
        if (value == jv.vtr(68042)) return PaperSize.DLEnvelope;
        if (value == jv.vtr(68047)) return PaperSize.InviteEnvelope;
        if (value == jv.vtr(68044)) return PaperSize.ItalyEnvelope;
        if (value == jv.vtr(68033)) return PaperSize.MonarchEnvelope;
        if (value == jv.vtr(68038)) return PaperSize.Envelope634;
        if (value == jv.vtr(68059)) return PaperSize.EPaper;
        if (value == jv.vtr(68056)) return PaperSize.ExecutivePaper;
        if (value == jv.vtr(68062)) return PaperSize.GermanLegalFanfold;
        if (value == jv.vtr(68051)) return PaperSize.GermanStandardFanfold;
        if (value == jv.vtr(68048)) return PaperSize.USStandardFanfold;
        if (value == jv.vtr(68053)) return PaperSize.FolioPaper;
        // ISOB4 uses key 68010, separate from B4Paper (67587) and B4Envelope (68066).
        if (value == jv.vtr(68010)) return PaperSize.ISOB4;
        if (value == jv.vtr(68015)) return PaperSize.JapaneseDoublePostcard;
        // LedgerPaper, LetterSmallPaper and TabloidPaper use keys 52146, 52158 and 52156 rather
        // than the 67xxx and 68xxx groups around them. They must match the same branches in
        // FormatPaperSize.
        if (value == jv.vtr(52146)) return PaperSize.LedgerPaper;
        if (value == jv.vtr(68012)) return PaperSize.LegalExtraPaper;
        if (value == jv.vtr(68001)) return PaperSize.LetterExtraPaper;
        if (value == jv.vtr(68006)) return PaperSize.LetterExtraTransversePaper;
        if (value == jv.vtr(68027)) return PaperSize.LetterPlusPaper;
        if (value == jv.vtr(68024)) return PaperSize.LetterTransversePaper;
        if (value == jv.vtr(52158)) return PaperSize.LetterSmallPaper;
        if (value == jv.vtr(68029)) return PaperSize.NotePaper;
        if (value == jv.vtr(68018)) return PaperSize.QuartoPaper;
        if (value == jv.vtr(68023)) return PaperSize.StatementPaper;
        if (value == jv.vtr(52156)) return PaperSize.TabloidPaper;
        if (value == jv.vtr(68021)) return PaperSize.TabloidExtraPaper;
        // None is reached only when no key matches. FormatPaperSize never writes a separate string
        // for it.
        return PaperSize.None;
    }

    /// <summary>
    /// Writes each listed PaperSize through the key ParsePaperSize checks for it. Unlike every
    /// other Format method, its fallback is the jv.vtr(27694) string, the same one LetterPaper
    /// produces.
    /// </summary>
    internal static string FormatPaperSize(PaperSize value)
    {
        if (value == PaperSize.LetterPaper) return jv.vtr(27694);
        if (value == PaperSize.LegalPaper) return jv.vtr(67655);
        if (value == PaperSize.StandardPaper10x11) return jv.vtr(67653);
        if (value == PaperSize.StandardPaper10x14) return jv.vtr(67674);
        if (value == PaperSize.StandardPaper11x17) return jv.vtr(67679);
        if (value == PaperSize.StandardPaper15x11) return jv.vtr(67676);
        if (value == PaperSize.StandardPaper9x11) return jv.vtr(67665);
        if (value == PaperSize.SuperAPaper) return jv.vtr(67670);
        if (value == PaperSize.A2Paper) return jv.vtr(67627);
        if (value == PaperSize.A3Paper) return jv.vtr(67624);
        if (value == PaperSize.A3ExtraPaper) return jv.vtr(67630);
        if (value == PaperSize.A3ExtraTransversePaper) return jv.vtr(67619);
        if (value == PaperSize.A3TransversePaper) return jv.vtr(67616);
        if (value == PaperSize.A4Paper) return jv.vtr(67621);
        if (value == PaperSize.A4ExtraPaper) return jv.vtr(67643);
        if (value == PaperSize.A4PlusPaper) return jv.vtr(67640);
        if (value == PaperSize.A4TransversePaper) return jv.vtr(67645);
        if (value == PaperSize.A4SmallPaper) return jv.vtr(67634);
        if (value == PaperSize.A5Paper) return jv.vtr(67639);
        if (value == PaperSize.A5ExtraPaper) return jv.vtr(67636);
        if (value == PaperSize.A5TransversePaper) return jv.vtr(67593);
        if (value == PaperSize.SuperBPaper) return jv.vtr(67598);
        if (value == PaperSize.B4Paper) return jv.vtr(67587);
        if (value == PaperSize.B5Paper) return jv.vtr(67584);
        if (value == PaperSize.ISOB5ExtraPaper) return jv.vtr(67589);
        if (value == PaperSize.JISB5TransversePaper) return jv.vtr(67610);
        if (value == PaperSize.CPaper) return jv.vtr(67615);
        if (value == PaperSize.DPaper) return jv.vtr(67612);
        if (value == PaperSize.Pound10Envelope) return jv.vtr(67601);
        if (value == PaperSize.Pound11Envelope) return jv.vtr(67606);
        if (value == PaperSize.Pound12Envelope) return jv.vtr(68075);
        if (value == PaperSize.Pound14Envelope) return jv.vtr(68072);
        if (value == PaperSize.Pound9Envelope) return jv.vtr(68077);
        if (value == PaperSize.B4Envelope) return jv.vtr(68066);
        if (value == PaperSize.B5Envelope) return jv.vtr(68071);
        if (value == PaperSize.B6Envelope) return jv.vtr(68068);
        if (value == PaperSize.C3Envelope) return jv.vtr(68089);
        if (value == PaperSize.C4Envelope) return jv.vtr(68094);
        if (value == PaperSize.C5Envelope) return jv.vtr(68083);
        if (value == PaperSize.C6Envelope) return jv.vtr(68080);
        if (value == PaperSize.C65Envelope) return jv.vtr(68085);
        if (value == PaperSize.DLEnvelope) return jv.vtr(68042);
        if (value == PaperSize.InviteEnvelope) return jv.vtr(68047);
        if (value == PaperSize.ItalyEnvelope) return jv.vtr(68044);
        if (value == PaperSize.MonarchEnvelope) return jv.vtr(68033);
        if (value == PaperSize.Envelope634) return jv.vtr(68038);
        if (value == PaperSize.EPaper) return jv.vtr(68059);
        if (value == PaperSize.ExecutivePaper) return jv.vtr(68056);
        if (value == PaperSize.GermanLegalFanfold) return jv.vtr(68062);
        if (value == PaperSize.GermanStandardFanfold) return jv.vtr(68051);
        if (value == PaperSize.USStandardFanfold) return jv.vtr(68048);
        if (value == PaperSize.FolioPaper) return jv.vtr(68053);
        if (value == PaperSize.ISOB4) return jv.vtr(68010);
        if (value == PaperSize.JapaneseDoublePostcard) return jv.vtr(68015);
        if (value == PaperSize.LedgerPaper) return jv.vtr(52146);
        if (value == PaperSize.LegalExtraPaper) return jv.vtr(68012);
        if (value == PaperSize.LetterExtraPaper) return jv.vtr(68001);
        if (value == PaperSize.LetterExtraTransversePaper) return jv.vtr(68006);
        if (value == PaperSize.LetterPlusPaper) return jv.vtr(68027);
        if (value == PaperSize.LetterTransversePaper) return jv.vtr(68024);
        if (value == PaperSize.LetterSmallPaper) return jv.vtr(52158);
        if (value == PaperSize.NotePaper) return jv.vtr(68029);
        if (value == PaperSize.QuartoPaper) return jv.vtr(68018);
        if (value == PaperSize.StatementPaper) return jv.vtr(68023);
        if (value == PaperSize.TabloidPaper) return jv.vtr(52156);
        if (value == PaperSize.TabloidExtraPaper) return jv.vtr(68021);
        // Because of that shared key, PaperSize.None or any unlisted value is written as the
        // LetterPaper string, and ParsePaperSize reads it back as LetterPaper, not None.
        return jv.vtr(27694);
    }
}
