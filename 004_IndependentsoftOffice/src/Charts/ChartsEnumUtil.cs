/*
 * Translates between the text tokens of chart and page-setup settings and the library's enum
 * values, in both directions. Each setting has a pair of overloads that share one name. The string
 * overload walks an if/else chain of exact, case-sensitive comparisons and returns the matching
 * member. The enum overload walks the same members and returns the token. Unmatched, null or empty
 * strings fall back to the enum's None member, or to false in ParseBoolean. The enum overloads
 * write "none" for None or any unlisted value, except the paper-size one, which writes "1". The
 * methods keep no state, so they can be called in any order.
 */
using System;

namespace Independentsoft.Office.Charts
{
    internal class ChartsEnumUtil
    {
        /// <summary>
        /// The private constructor blocks creating instances from outside the class. Every member
        /// is static and is called through the type name.
        /// </summary>
        private ChartsEnumUtil()
        {
        }      

        /// <summary>
        /// Accepts only the exact texts "1" and "true". Anything else gives false, including
        /// "True", "TRUE", "0", " 1", an empty string or null, so an absent value and an explicit
        /// false give the same result.
        /// </summary>
        internal static bool ParseBoolean(string booleanString)
        {
            // String equality here is ordinal, so a null argument fails both comparisons rather
            // than throwing.
            if(booleanString == "1" || booleanString == "true")
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Maps a page orientation token to PrintedPageOrientation. For example, "landscape" gives
        /// Landscape, but "Landscape" with a capital letter matches no branch and gives None.
        /// </summary>
        internal static PrintedPageOrientation ParsePrintedPageOrientation(string orientation)
        {
            if (orientation == "default")
            {
                return PrintedPageOrientation.Default;
            }
            else if (orientation == "landscape")
            {
                return PrintedPageOrientation.Landscape;
            }
            else if (orientation == "portrait")
            {
                return PrintedPageOrientation.Portrait;
            }
            else
            {
                // Reached for unknown, null or empty input, and for the literal "none", which has
                // no branch of its own. The enum overload writes "none" for this member, so None
                // still survives a write and a read through this fallback.
                return PrintedPageOrientation.None;
            }
        }

        /// <summary>
        /// Reverse of the method above; overload resolution picks it by the argument type. Any
        /// value outside the three listed members, including an integer cast to the enum, ends in
        /// the "none" branch.
        /// </summary>
        internal static string ParsePrintedPageOrientation(PrintedPageOrientation orientation)
        {
            if (orientation == PrintedPageOrientation.Default)
            {
                return "default";
            }
            else if (orientation == PrintedPageOrientation.Landscape)
            {
                return "landscape";
            }
            else if (orientation == PrintedPageOrientation.Portrait)
            {
                return "portrait";
            }
            else
            {
                return "none";
            }
        }

        /// <summary>
        /// Maps the tokens for how empty data points are drawn, "gap", "span" or "zero". Only these
        /// exact lowercase tokens match, so "Gap" returns None.
        /// </summary>
        internal static DisplayBlanksAs ParseDisplayBlanksAs(string display)
        {
            if (display == "gap")
            {
                return DisplayBlanksAs.Gap;
            }
            else if (display == "span")
            {
                return DisplayBlanksAs.Span;
            }
            else if(display == "zero")
            {
                return DisplayBlanksAs.Zero;
            }
            else
            {
                return DisplayBlanksAs.None;
            }
        }

        /// <summary>
        /// Gap, Span and Zero give their lowercase names, and None gives "none". Reading that
        /// output with the overload above returns the same member for all four values.
        /// </summary>
        internal static string ParseDisplayBlanksAs(DisplayBlanksAs display)
        {
            if (display == DisplayBlanksAs.Gap)
            {
                return "gap";
            }
            else if (display == DisplayBlanksAs.Span)
            {
                return "span";
            }
            else if (display == DisplayBlanksAs.Zero)
            {
                return "zero";
            }
            else
            {
                return "none";
            }
        }

        /// <summary>
        /// Maps "days", "months" or "years" to TimeUnit. The plural forms are required, so "day" or
        /// "month" fall through to None.
        /// </summary>
        internal static TimeUnit ParseTimeUnit(string unit)
        {
            if (unit == "days")
            {
                return TimeUnit.Days;
            }
            else if (unit == "months")
            {
                return TimeUnit.Months;
            }
            else if (unit == "years")
            {
                return TimeUnit.Years;
            }
            else
            {
                return TimeUnit.None;
            }
        }

        /// <summary>
        /// Writes the plural tokens the string overload expects, so Days -&gt; "days" -&gt; Days
        /// comes back unchanged.
        /// </summary>
        internal static string ParseTimeUnit(TimeUnit unit)
        {
            if (unit == TimeUnit.Days)
            {
                return "days";
            }
            else if (unit == TimeUnit.Months)
            {
                return "months";
            }
            else if (unit == TimeUnit.Years)
            {
                return "years";
            }
            else
            {
                return "none";
            }
        }

        /// <summary>
        /// The tick mark tokens differ from the member names: "in" gives Inside and "out" gives
        /// Outside. The full words "inside" and "outside" are not recognised and produce None.
        /// </summary>
        internal static TickMark ParseTickMark(string mark)
        {
            if (mark == "cross")
            {
                return TickMark.Cross;
            }
            else if (mark == "in")
            {
                return TickMark.Inside;
            }
            else if (mark == "out")
            {
                return TickMark.Outside;
            }
            else
            {
                return TickMark.None;
            }
        }

        /// <summary>
        /// Writes Inside as "in" and Outside as "out", the short tokens the parser accepts. None
        /// and any unlisted value give "none".
        /// </summary>
        internal static string ParseTickMark(TickMark mark)
        {
            if (mark == TickMark.Cross)
            {
                return "cross";
            }
            else if (mark == TickMark.Inside)
            {
                return "in";
            }
            else if (mark == TickMark.Outside)
            {
                return "out";
            }
            else
            {
                return "none";
            }
        }

        /// <summary>
        /// Maps display unit tokens to BuiltInUnit. The tokens are camelCase, such as
        /// "hundredMillions". Because comparison is case-sensitive, "HundredMillions" and
        /// "hundredmillions" both give None. The nine branches are tried in sequence, and the first
        /// exact match returns.
        /// </summary>
        internal static BuiltInUnit ParseBuiltInUnit(string unit)
        {
            if (unit == "billions")
            {
                return BuiltInUnit.Billions;
            }
            else if (unit == "hundredMillions")
            {
                return BuiltInUnit.HundredMillions;
            }
            else if (unit == "hundreds")
            {
                return BuiltInUnit.Hundreds;
            }
            else if (unit == "hundredThousands")
            {
                return BuiltInUnit.HundredThousands;
            }
            else if (unit == "millions")
            {
                return BuiltInUnit.Millions;
            }
            else if (unit == "tenMillions")
            {
                return BuiltInUnit.TenMillions;
            }
            else if (unit == "tenThousands")
            {
                return BuiltInUnit.TenThousands;
            }
            else if (unit == "thousands")
            {
                return BuiltInUnit.Thousands;
            }
            else if (unit == "trillions")
            {
                return BuiltInUnit.Trillions;
            }
            else
            {
                return BuiltInUnit.None;
            }
        }

        /// <summary>
        /// Writes the camelCase token for each of the nine BuiltInUnit members. For example,
        /// TenThousands gives "tenThousands", which the string overload turns back into
        /// TenThousands.
        /// </summary>
        internal static string ParseBuiltInUnit(BuiltInUnit unit)
        {
            if (unit == BuiltInUnit.Billions)
            {
                return "billions";
            }
            else if (unit == BuiltInUnit.HundredMillions)
            {
                return "hundredMillions";
            }
            else if (unit == BuiltInUnit.Hundreds)
            {
                return "hundreds";
            }
            else if (unit == BuiltInUnit.HundredThousands)
            {
                return "hundredThousands";
            }
            else if (unit == BuiltInUnit.Millions)
            {
                return "millions";
            }
            else if (unit == BuiltInUnit.TenMillions)
            {
                return "tenMillions";
            }
            else if (unit == BuiltInUnit.TenThousands)
            {
                return "tenThousands";
            }
            else if (unit == BuiltInUnit.Thousands)
            {
                return "thousands";
            }
            else if (unit == BuiltInUnit.Trillions)
            {
                return "trillions";
            }
            else
            {
                return "none";
            }
        }

        /// <summary>
        /// Maps scatter style tokens. Whole-string equality keeps "line" apart from "lineMarker"
        /// and "smooth" apart from "smoothMarker". A token never matches by prefix, so the order of
        /// the branches does not change the result.
        /// </summary>
        internal static ScatterStyle ParseScatterStyle(string style)
        {
            if (style == "line")
            {
                return ScatterStyle.Line;
            }
            else if (style == "lineMarker")
            {
                return ScatterStyle.LineMarker;
            }
            else if (style == "marker")
            {
                return ScatterStyle.Marker;
            }
            else if (style == "smooth")
            {
                return ScatterStyle.Smooth;
            }
            else if (style == "smoothMarker")
            {
                return ScatterStyle.SmoothMarker;
            }
            else
            {
                return ScatterStyle.None;
            }
        }

        /// <summary>
        /// LineMarker gives "lineMarker" and SmoothMarker gives "smoothMarker", in the same casing
        /// the parser compares against. None and unlisted values give "none".
        /// </summary>
        internal static string ParseScatterStyle(ScatterStyle style)
        {
            if (style == ScatterStyle.Line)
            {
                return "line";
            }
            else if (style == ScatterStyle.LineMarker)
            {
                return "lineMarker";
            }
            else if (style == ScatterStyle.Marker)
            {
                return "marker";
            }
            else if (style == ScatterStyle.Smooth)
            {
                return "smooth";
            }
            else if (style == ScatterStyle.SmoothMarker)
            {
                return "smoothMarker";
            }
            else
            {
                return "none";
            }
        }

        /// <summary>
        /// Maps radar style tokens. The token "marker" is also read by ParseScatterStyle; which
        /// enum comes back depends only on the method the caller invokes, not on the token.
        /// </summary>
        internal static RadarStyle ParseRadarStyle(string style)
        {
            if (style == "filled")
            {
                return RadarStyle.Filled;
            }
            else if (style == "marker")
            {
                return RadarStyle.Marker;
            }
            else if (style == "standard")
            {
                return RadarStyle.Standard;
            }
            else 
            {
                return RadarStyle.None;
            }
        }

        /// <summary>
        /// Writes "filled", "marker" or "standard". None and any other value become "none".
        /// </summary>
        internal static string ParseRadarStyle(RadarStyle style)
        {
            if (style == RadarStyle.Filled)
            {
                return "filled";
            }
            else if (style == RadarStyle.Marker)
            {
                return "marker";
            }
            else if (style == RadarStyle.Standard)
            {
                return "standard";
            }
            else
            {
                return "none";
            }
        }

        /// <summary>
        /// Maps marker symbol tokens to MarkerStyle across ten exact branches. The single letter
        /// "x" gives MarkerStyle.X here but ErrorBarDirection.X in ParseErrorBarDirection. "plus"
        /// is likewise shared with ParseErrorBarType. Unmatched text, including "none", yields
        /// None.
        /// </summary>
        internal static MarkerStyle ParseMarkerStyle(string style)
        {
            if (style == "circle")
            {
                return MarkerStyle.Circle;
            }
            else if (style == "dash")
            {
                return MarkerStyle.Dash;
            }
            else if (style == "diamond")
            {
                return MarkerStyle.Diamond;
            }
            else if (style == "dot")
            {
                return MarkerStyle.Dot;
            }
            else if (style == "picture")
            {
                return MarkerStyle.Picture;
            }
            else if (style == "plus")
            {
                return MarkerStyle.Plus;
            }
            else if (style == "square")
            {
                return MarkerStyle.Square;
            }
            else if (style == "star")
            {
                return MarkerStyle.Star;
            }
            else if (style == "triangle")
            {
                return MarkerStyle.Triangle;
            }
            else if (style == "x")
            {
                return MarkerStyle.X;
            }
            else
            {
                return MarkerStyle.None;
            }
        }

        /// <summary>
        /// Reverse of the marker parser over the same ten members. X is written as a single
        /// lowercase "x". None and values outside the ten give "none".
        /// </summary>
        internal static string ParseMarkerStyle(MarkerStyle style)
        {
            if (style == MarkerStyle.Circle)
            {
                return "circle";
            }
            else if (style == MarkerStyle.Dash)
            {
                return "dash";
            }
            else if (style == MarkerStyle.Diamond)
            {
                return "diamond";
            }
            else if (style == MarkerStyle.Dot)
            {
                return "dot";
            }
            else if (style == MarkerStyle.Picture)
            {
                return "picture";
            }
            else if (style == MarkerStyle.Plus)
            {
                return "plus";
            }
            else if (style == MarkerStyle.Square)
            {
                return "square";
            }
            else if (style == MarkerStyle.Star)
            {
                return "star";
            }
            else if (style == MarkerStyle.Triangle)
            {
                return "triangle";
            }
            else if (style == MarkerStyle.X)
            {
                return "x";
            }
            else
            {
                return "none";
            }
        }

        /// <summary>
        /// Maps shape tokens to ShapeType. "cone" and "coneToMax" are separate branches, as are
        /// "pyramid" and "pyramidToMax". Exact equality means a short form never matches its longer
        /// form.
        /// </summary>
        internal static ShapeType ParseShapeType(string type)
        {
            if (type == "box")
            {
                return ShapeType.Box;
            }
            else if (type == "cone")
            {
                return ShapeType.Cone;
            }
            else if (type == "coneToMax")
            {
                return ShapeType.ConeToMax;
            }
            else if (type == "cylinder")
            {
                return ShapeType.Cylinder;
            }
            else if (type == "pyramid")
            {
                return ShapeType.Pyramid;
            }
            else if (type == "pyramidToMax")
            {
                return ShapeType.PyramidToMax;
            }
            else 
            {
                return ShapeType.None;
            }
        }

        /// <summary>
        /// Writes the token for each of the six ShapeType members and keeps the "ToMax" suffix in
        /// camelCase, for example PyramidToMax -&gt; "pyramidToMax".
        /// </summary>
        internal static string ParseShapeType(ShapeType type)
        {
            if (type == ShapeType.Box)
            {
                return "box";
            }
            else if (type == ShapeType.Cone)
            {
                return "cone";
            }
            else if (type == ShapeType.ConeToMax)
            {
                return "coneToMax";
            }
            else if (type == ShapeType.Cylinder)
            {
                return "cylinder";
            }
            else if (type == ShapeType.Pyramid)
            {
                return "pyramid";
            }
            else if (type == ShapeType.PyramidToMax)
            {
                return "pyramidToMax";
            }
            else
            {
                return "none";
            }
        }

        /// <summary>
        /// The split type tokens are abbreviated: "cust" gives Custom, "pos" gives Position and
        /// "val" gives Value. Full words such as "custom" or "value" are not recognised and produce
        /// None.
        /// </summary>
        internal static SplitType ParseSplitType(string type)
        {
            if (type == "auto")
            {
                return SplitType.Auto;
            }
            else if (type == "cust")
            {
                return SplitType.Custom;
            }
            else if (type == "percent")
            {
                return SplitType.Percent;
            }
            else if (type == "pos")
            {
                return SplitType.Position;
            }
            else if (type == "val")
            {
                return SplitType.Value;
            }
            else 
            {
                return SplitType.None;
            }
        }

        /// <summary>
        /// Writes the abbreviated split tokens, so Custom becomes "cust" rather than "custom".
        /// ParseErrorValueType also writes "cust", for ErrorValueType.Custom.
        /// </summary>
        internal static string ParseSplitType(SplitType type)
        {
            if (type == SplitType.Auto)
            {
                return "auto";
            }
            else if (type == SplitType.Custom)
            {
                return "cust";
            }
            else if (type == SplitType.Percent)
            {
                return "percent";
            }
            else if (type == SplitType.Position)
            {
                return "pos";
            }
            else if (type == SplitType.Value)
            {
                return "val";
            }
            else
            {
                return "none";
            }
        }



        /// <summary>
        /// Maps "both", "minus" or "plus" to ErrorBarType. "plus" is also a MarkerStyle token; each
        /// method returns only its own enum.
        /// </summary>
        internal static ErrorBarType ParseErrorBarType(string type)
        {
            if (type == "both")
            {
                return ErrorBarType.Both;
            }
            else if (type == "minus")
            {
                return ErrorBarType.Minus;
            }
            else if (type == "plus")
            {
                return ErrorBarType.Plus;
            }
            else 
            {
                return ErrorBarType.None;
            }
        }

        /// <summary>
        /// Writes the error bar type token. None and any other value give "none".
        /// </summary>
        internal static string ParseErrorBarType(ErrorBarType type)
        {
            if (type == ErrorBarType.Both)
            {
                return "both";
            }
            else if (type == ErrorBarType.Minus)
            {
                return "minus";
            }
            else if (type == ErrorBarType.Plus)
            {
                return "plus";
            }
            else
            {
                return "none";
            }
        }

        /// <summary>
        /// Maps the one-letter direction tokens "x" and "y". Uppercase "X" or "Y" fall through to
        /// None because the comparison is case-sensitive.
        /// </summary>
        internal static ErrorBarDirection ParseErrorBarDirection(string direction)
        {
            if(direction == "x")
            {
                return ErrorBarDirection.X;
            }
            else if (direction == "y")
            {
                return ErrorBarDirection.Y;
            }
            else
            {
                return ErrorBarDirection.None;
            }
        }

        /// <summary>
        /// Writes "x" or "y". For example, ErrorBarDirection.Y -&gt; "y" -&gt; ErrorBarDirection.Y
        /// when read again.
        /// </summary>
        internal static string ParseErrorBarDirection(ErrorBarDirection direction)
        {
            if (direction == ErrorBarDirection.X)
            {
                return "x";
            }
            else if (direction == ErrorBarDirection.Y)
            {
                return "y";
            }
            else
            {
                return "none";
            }
        }

        /// <summary>
        /// Maps "bar" or "pie" to OfPieType. ParseBarDirection also accepts "bar", where it gives
        /// BarDirection.Bar.
        /// </summary>
        internal static OfPieType ParseOfPieType(string type)
        {
           if(type == "bar")
            {
                return OfPieType.Bar;
            }
            else if (type == "pie")
            {
                return OfPieType.Pie;
            }
            else
            {
                return OfPieType.None;
            }
        }

        /// <summary>
        /// Writes "bar" or "pie". None or an unlisted value gives "none".
        /// </summary>
        internal static string ParseOfPieType(OfPieType type)
        {
            if (type == OfPieType.Bar)
            {
                return "bar";
            }
            else if (type == OfPieType.Pie)
            {
                return "pie";
            }
            else
            {
                return "none";
            }
        }

        /// <summary>
        /// The error value tokens differ from the member names: "cust" gives Custom, "fixedVal"
        /// gives Fixed, "stdDev" gives StandardDeviation and "stdErr" gives StandardError.
        /// Spelled-out forms such as "standardDeviation" give None.
        /// </summary>
        internal static ErrorValueType ParseErrorValueType(string type)
        {
            if (type == "cust")
            {
                return ErrorValueType.Custom;
            }
            else if (type == "fixedVal")
            {
                return ErrorValueType.Fixed;
            }
            else if (type == "percentage")
            {
                return ErrorValueType.Percentage;
            }
            else if (type == "stdDev")
            {
                return ErrorValueType.StandardDeviation;
            }
            else if (type == "stdErr")
            {
                return ErrorValueType.StandardError;
            }
            else
            {
                return ErrorValueType.None;
            }
        }

        /// <summary>
        /// Writes the same short tokens the parser reads, for example Fixed -&gt; "fixedVal". The
        /// two methods must keep the same pairs for each value to come back unchanged.
        /// </summary>
        internal static string ParseErrorValueType(ErrorValueType type)
        {
            if (type == ErrorValueType.Custom)
            {
                return "cust";
            }
            else if (type == ErrorValueType.Fixed)
            {
                return "fixedVal";
            }
            else if (type == ErrorValueType.Percentage)
            {
                return "percentage";
            }
            else if (type == ErrorValueType.StandardDeviation)
            {
                return "stdDev";
            }
            else if (type == ErrorValueType.StandardError)
            {
                return "stdErr";
            }
            else
            {
                return "none";
            }
        }

        /// <summary>
        /// Maps trendline tokens, most of them abbreviated: "exp", "log", "movingAvg" and "poly".
        /// "linear" and "power" are full words. Any other text, such as "exponential", yields None.
        /// </summary>
        internal static TrendlineType ParseTrendlineType(string type)
        {
            if (type == "exp")
            {
                return TrendlineType.Exponential;
            }
            else if (type == "linear")
            {
                return TrendlineType.Linear;
            }
            else if (type == "log")
            {
                return TrendlineType.Logarithmic;
            }
            else if (type == "movingAvg")
            {
                return TrendlineType.MovingAverage;
            }
            else if (type == "poly")
            {
                return TrendlineType.Polynomial;
            }
            else if (type == "power")
            {
                return TrendlineType.Power;
            }
            else
            {
                return TrendlineType.None;
            }
        }

        /// <summary>
        /// Writes the short trendline tokens, for example MovingAverage -&gt; "movingAvg" and
        /// Polynomial -&gt; "poly". None and unlisted values give "none".
        /// </summary>
        internal static string ParseTrendlineType(TrendlineType type)
        {
            if (type == TrendlineType.Exponential)
            {
                return "exp";
            }
            else if (type == TrendlineType.Linear)
            {
                return "linear";
            }
            else if (type == TrendlineType.Logarithmic)
            {
                return "log";
            }
            else if (type == TrendlineType.MovingAverage)
            {
                return "movingAvg";
            }
            else if (type == TrendlineType.Polynomial)
            {
                return "poly";
            }
            else if (type == TrendlineType.Power)
            {
                return "power";
            }
            else
            {
                return "none";
            }
        }

        /// <summary>
        /// Maps "area" to Area and the single letter "w" to Width. The word "width" is not
        /// recognised and returns None.
        /// </summary>
        internal static SizeRepresents ParseSizeRepresents(string represents)
        {
            if (represents == "area")
            {
                return SizeRepresents.Area;
            }
            else if (represents == "w")
            {
                return SizeRepresents.Width;
            }
            else
            {
                return SizeRepresents.None;
            }
        }

        /// <summary>
        /// Writes "area" or "w", the same tokens the parser above accepts.
        /// </summary>
        internal static string ParseSizeRepresents(SizeRepresents represents)
        {
            if (represents == SizeRepresents.Area)
            {
                return "area";
            }
            else if (represents == SizeRepresents.Width)
            {
                return "w";
            }
            else
            {
                return "none";
            }
        }

        /// <summary>
        /// Maps picture fill tokens. "stack" and "stackScale" are separate branches, and exact
        /// equality keeps "stackScale" from being taken as "stack".
        /// </summary>
        internal static PictureFormat ParsePictureFormat(string format)
        {
            if (format == "stack")
            {
                return PictureFormat.Stack;
            }
            else if (format == "stackScale")
            {
                return PictureFormat.StackScale;
            }
            else if (format == "stretch")
            {
                return PictureFormat.Stretch;
            }
            else
            {
                return PictureFormat.None;
            }
        }

        /// <summary>
        /// Writes "stack", "stackScale" or "stretch". None and anything else give "none".
        /// </summary>
        internal static string ParsePictureFormat(PictureFormat format)
        {
            if (format == PictureFormat.Stack)
            {
                return "stack";
            }
            else if (format == PictureFormat.StackScale)
            {
                return "stackScale";
            }
            else if (format == PictureFormat.Stretch)
            {
                return "stretch";
            }
            else
            {
                return "none";
            }
        }

        /// <summary>
        /// Maps "bar" to Bar and the abbreviation "col" to Column. The word "column" gives None.
        /// </summary>
        internal static BarDirection ParseBarDirection(string direction)
        {
            if (direction == "bar")
            {
                return BarDirection.Bar;
            }
            else if (direction == "col")
            {
                return BarDirection.Column;
            }
            else
            {
                return BarDirection.None;
            }
        }

        /// <summary>
        /// Writes Column as "col", the token the parser accepts, so Column comes back unchanged.
        /// </summary>
        internal static string ParseBarDirection(BarDirection direction)
        {
            if (direction == BarDirection.Bar)
            {
                return "bar";
            }
            else if (direction == BarDirection.Column)
            {
                return "col";
            }
            else
            {
                return "none";
            }
        }

        /// <summary>
        /// Maps the three Grouping tokens. ParseBarGrouping accepts the same three plus
        /// "clustered", so passing "clustered" here returns Grouping.None.
        /// </summary>
        internal static Grouping ParseGrouping(string grouping)
        {
            if (grouping == "percentStacked")
            {
                return Grouping.PercentStacked;
            }
            else if (grouping == "stacked")
            {
                return Grouping.Stacked;
            }
            else if (grouping == "standard")
            {
                return Grouping.Standard;
            }
            else
            {
                return Grouping.None;
            }
        }

        /// <summary>
        /// Writes "percentStacked", "stacked" or "standard" for the matching Grouping member, and
        /// "none" otherwise.
        /// </summary>
        internal static string ParseGrouping(Grouping grouping)
        {
            if (grouping == Grouping.PercentStacked)
            {
                return "percentStacked";
            }
            else if (grouping == Grouping.Stacked)
            {
                return "stacked";
            }
            else if (grouping == Grouping.Standard)
            {
                return "standard";
            }
            else
            {
                return "none";
            }
        }

        /// <summary>
        /// The BarGrouping counterpart of ParseGrouping, with one extra branch for "clustered". The
        /// two enums are separate types, so a Grouping value cannot be passed here without a cast.
        /// </summary>
        internal static BarGrouping ParseBarGrouping(string grouping)
        {
            if (grouping == "clustered")
            {
                return BarGrouping.Clustered;
            }
            else if (grouping == "percentStacked")
            {
                return BarGrouping.PercentStacked;
            }
            else if (grouping == "stacked")
            {
                return BarGrouping.Stacked;
            }
            else if (grouping == "standard")
            {
                return BarGrouping.Standard;
            }
            else
            {
                return BarGrouping.None;
            }
        }

        /// <summary>
        /// Writes the BarGrouping token. Clustered gives "clustered", which only ParseBarGrouping
        /// can read back; ParseGrouping turns it into None.
        /// </summary>
        internal static string ParseBarGrouping(BarGrouping grouping)
        {
            if (grouping == BarGrouping.Clustered)
            {
                return "clustered";
            }
            else if (grouping == BarGrouping.PercentStacked)
            {
                return "percentStacked";
            }
            else if (grouping == BarGrouping.Stacked)
            {
                return "stacked";
            }
            else if (grouping == BarGrouping.Standard)
            {
                return "standard";
            }
            else
            {
                return "none";
            }
        }

        /// <summary>
        /// Axis positions use single letters: "b" Bottom, "l" Left, "r" Right, "t" Top.
        /// ParseLegendPosition and ParseDataLabelPosition read the same letters into their own
        /// enums.
        /// </summary>
        internal static AxisPosition ParseAxisPosition(string position)
        {
            if (position == "b")
            {
                return AxisPosition.Bottom;
            }
            else if (position == "l")
            {
                return AxisPosition.Left;
            }
            else if (position == "r")
            {
                return AxisPosition.Right;
            }
            else if (position == "t")
            {
                return AxisPosition.Top;
            }
            else
            {
                return AxisPosition.None;
            }
        }

        /// <summary>
        /// Writes the one-letter axis position token, for example AxisPosition.Left -&gt; "l". None
        /// and unlisted values give "none".
        /// </summary>
        internal static string ParseAxisPosition(AxisPosition position)
        {
            if (position == AxisPosition.Bottom)
            {
                return "b";
            }
            else if (position == AxisPosition.Left)
            {
                return "l";
            }
            else if (position == AxisPosition.Right)
            {
                return "r";
            }
            else if (position == AxisPosition.Top)
            {
                return "t";
            }
            else
            {
                return "none";
            }
        }

        /// <summary>
        /// Maps tick label position tokens. "nextTo" must keep its capital T, so "nextto" gives
        /// None.
        /// </summary>
        internal static TickLabelPosition ParseTickLabelPosition(string position)
        {
            if (position == "high")
            {
                return TickLabelPosition.High;
            }
            else if (position == "low")
            {
                return TickLabelPosition.Low;
            }
            else if (position == "nextTo")
            {
                return TickLabelPosition.NextTo;
            }
            else
            {
                return TickLabelPosition.None;
            }
        }

        /// <summary>
        /// Writes "high", "low" or "nextTo". None and other values give "none".
        /// </summary>
        internal static string ParseTickLabelPosition(TickLabelPosition position)
        {
            if (position == TickLabelPosition.High)
            {
                return "high";
            }
            else if (position == TickLabelPosition.Low)
            {
                return "low";
            }
            else if (position == TickLabelPosition.NextTo)
            {
                return "nextTo";
            }
            else
            {
                return "none";
            }
        }

        /// <summary>
        /// The token "autoZero" is stored as Crosses.Zero, so the token and the member name differ,
        /// and "zero" on its own is not recognised. "max" and "min" give Maximum and Minimum.
        /// </summary>
        internal static Crosses ParseCrosses(string crosses)
        {
            if (crosses == "autoZero")
            {
                return Crosses.Zero;
            }
            else if (crosses == "max")
            {
                return Crosses.Maximum;
            }
            else if (crosses == "min")
            {
                return Crosses.Minimum;
            }
            else
            {
                return Crosses.None;
            }
        }

        /// <summary>
        /// Writes Zero as "autoZero", the token the parser maps to Zero. Crosses.Zero therefore
        /// comes back unchanged even though its name does not match the token.
        /// </summary>
        internal static string ParseCrosses(Crosses crosses)
        {
            if (crosses == Crosses.Zero)
            {
                return "autoZero";
            }
            else if (crosses == Crosses.Maximum)
            {
                return "max";
            }
            else if (crosses == Crosses.Minimum)
            {
                return "min";
            }
            else
            {
                return "none";
            }
        }

        /// <summary>
        /// Maps the label alignment tokens "ctr" (Center), "l" (Left) and "r" (Right). "center" in
        /// full gives None. ParseDataLabelPosition also reads "ctr".
        /// </summary>
        internal static LabelAlignment ParseLabelAlignment(string alignment)
        {
            if (alignment == "ctr")
            {
                return LabelAlignment.Center;
            }
            else if (alignment == "l")
            {
                return LabelAlignment.Left;
            }
            else if (alignment == "r")
            {
                return LabelAlignment.Right;
            }
            else
            {
                return LabelAlignment.None;
            }
        }

        /// <summary>
        /// Writes the short alignment tokens, so Center becomes "ctr". None and unlisted values
        /// give "none".
        /// </summary>
        internal static string ParseLabelAlignment(LabelAlignment alignment)
        {
            if (alignment == LabelAlignment.Center)
            {
                return "ctr";
            }
            else if (alignment == LabelAlignment.Left)
            {
                return "l";
            }
            else if (alignment == LabelAlignment.Right)
            {
                return "r";
            }
            else
            {
                return "none";
            }
        }

        /// <summary>
        /// Maps the axis direction tokens "maxMin" and "minMax". Case and word order must match
        /// exactly, so "MinMax" or "min-max" give None.
        /// </summary>
        internal static Orientation ParseOrientation(string orientation)
        {
            if (orientation == "maxMin")
            {
                return Orientation.MaximumToMinimum;
            }
            else if (orientation == "minMax")
            {
                return Orientation.MinimumToMaximum;
            }
            else
            {
                return Orientation.None;
            }
        }

        /// <summary>
        /// Writes MaximumToMinimum as "maxMin" and MinimumToMaximum as "minMax", and "none" for
        /// anything else.
        /// </summary>
        internal static string ParseOrientation(Orientation orientation)
        {
            if (orientation == Orientation.MaximumToMinimum)
            {
                return "maxMin";
            }
            else if (orientation == Orientation.MinimumToMaximum)
            {
                return "minMax";
            }
            else
            {
                return "none";
            }
        }

        /// <summary>
        /// Maps the layout mode tokens "edge" and "factor" to LayoutMode. Anything else gives None.
        /// </summary>
        internal static LayoutMode ParseLayoutMode(string mode)
        {
            if (mode == "edge")
            {
                return LayoutMode.Edge;
            }
            else if (mode == "factor")
            {
                return LayoutMode.Factor;
            }
            else
            {
                return LayoutMode.None;
            }
        }

        /// <summary>
        /// Writes "edge" or "factor". None and unlisted values give "none".
        /// </summary>
        internal static string ParseLayoutMode(LayoutMode mode)
        {
            if (mode == LayoutMode.Edge)
            {
                return "edge";
            }
            else if (mode == LayoutMode.Factor)
            {
                return "factor";
            }
            else
            {
                return "none";
            }
        }

        /// <summary>
        /// Maps "inner" and "outer" to LayoutTarget. Other text, including "none", gives None.
        /// </summary>
        internal static LayoutTarget ParseLayoutTarget(string target)
        {
            if (target == "inner")
            {
                return LayoutTarget.Inner;
            }
            else if (target == "outer")
            {
                return LayoutTarget.Outer;
            }
            else
            {
                return LayoutTarget.None;
            }
        }

        /// <summary>
        /// Writes "inner" or "outer", the tokens ParseLayoutTarget reads back.
        /// </summary>
        internal static string ParseLayoutTarget(LayoutTarget target)
        {
            if (target == LayoutTarget.Inner)
            {
                return "inner";
            }
            else if (target == LayoutTarget.Outer)
            {
                return "outer";
            }
            else
            {
                return "none";
            }
        }

        /// <summary>
        /// Maps nine data label position tokens. Four are the single letters also used for axis and
        /// legend positions ("b", "l", "r", "t"). One is "ctr", as in label alignment. The rest are
        /// camelCase: "bestFit", "inBase", "inEnd" and "outEnd". Because each comparison is on the
        /// whole string, the one-letter tokens never match the start of a longer one.
        /// </summary>
        internal static DataLabelPosition ParseDataLabelPosition(string position)
        {
            if (position == "b")
            {
                return DataLabelPosition.Bottom;
            }
            else if (position == "bestFit")
            {
                return DataLabelPosition.BestFit;
            }
            else if (position == "ctr")
            {
                return DataLabelPosition.Center;
            }
            else if (position == "inBase")
            {
                return DataLabelPosition.InsideBase;
            }
            else if (position == "inEnd")
            {
                return DataLabelPosition.InsideEnd;
            }
            else if (position == "l")
            {
                return DataLabelPosition.Left;
            }
            else if (position == "outEnd")
            {
                return DataLabelPosition.OutsideEnd;
            }
            else if (position == "r")
            {
                return DataLabelPosition.Right;
            }
            else if (position == "t")
            {
                return DataLabelPosition.Top;
            }
            else
            {
                return DataLabelPosition.None;
            }
        }

        /// <summary>
        /// Writes the data label position token, for example InsideBase -&gt; "inBase" and Center
        /// -&gt; "ctr". None and unlisted values give "none".
        /// </summary>
        internal static string ParseDataLabelPosition(DataLabelPosition position)
        {
            if (position == DataLabelPosition.Bottom)
            {
                return "b";
            }
            else if (position == DataLabelPosition.BestFit)
            {
                return "bestFit";
            }
            else if (position == DataLabelPosition.Center)
            {
                return "ctr";
            }
            else if (position == DataLabelPosition.InsideBase)
            {
                return "inBase";
            }
            else if (position == DataLabelPosition.InsideEnd)
            {
                return "inEnd";
            }
            else if (position == DataLabelPosition.Left)
            {
                return "l";
            }
            else if (position == DataLabelPosition.OutsideEnd)
            {
                return "outEnd";
            }
            else if (position == DataLabelPosition.Right)
            {
                return "r";
            }
            else if (position == DataLabelPosition.Top)
            {
                return "t";
            }
            else
            {
                return "none";
            }
        }

        /// <summary>
        /// Maps legend position tokens. "tr" has its own branch, which gives TopRight. Because
        /// equality is on the whole string, "tr" never matches the "t" branch.
        /// </summary>
        internal static LegendPosition ParseLegendPosition(string position)
        {
            if (position == "b")
            {
                return LegendPosition.Bottom;
            }
            else if (position == "l")
            {
                return LegendPosition.Left;
            }
            else if (position == "r")
            {
                return LegendPosition.Right;
            }
            else if (position == "t")
            {
                return LegendPosition.Top;
            }
            else if (position == "tr")
            {
                return LegendPosition.TopRight;
            }
            else
            {
                return LegendPosition.None;
            }
        }

        /// <summary>
        /// Writes the legend position token, with TopRight written as "tr". None and unlisted
        /// values give "none".
        /// </summary>
        internal static string ParseLegendPosition(LegendPosition position)
        {
            if (position == LegendPosition.Bottom)
            {
                return "b";
            }
            else if (position == LegendPosition.Left)
            {
                return "l";
            }
            else if (position == LegendPosition.Right)
            {
                return "r";
            }
            else if (position == LegendPosition.Top)
            {
                return "t";
            }
            else if (position == LegendPosition.TopRight)
            {
                return "tr";
            }
            else
            {
                return "none";
            }
        }

        /// <summary>
        /// Maps "between" to Between and "midCat" to MidpointOfCategory. "midpoint" and "midcat"
        /// give None.
        /// </summary>
        internal static CrossBetween ParseCrossBetween(string crossBetween)
        {
            if (crossBetween == "between")
            {
                return CrossBetween.Between;
            }
            else if (crossBetween == "midCat")
            {
                return CrossBetween.MidpointOfCategory;
            }
            else
            {
                return CrossBetween.None;
            }
        }

        /// <summary>
        /// Writes MidpointOfCategory as "midCat", the token its parser accepts.
        /// </summary>
        internal static string ParseCrossBetween(CrossBetween crossBetween)
        {
            if (crossBetween == CrossBetween.Between)
            {
                return "between";
            }
            else if (crossBetween == CrossBetween.MidpointOfCategory)
            {
                return "midCat";
            }
            else
            {
                return "none";
            }
        }


        /// <summary>
        /// Maps a numeric paper size code, still held as text, to a PaperSize member. The code
        /// compares strings instead of parsing an integer, so "09", " 9" or "9.0" match no branch
        /// and give None. The 66 branches cover the codes 1 through 68 except 48 and 49. Each code
        /// appears once, so the non-numeric order of the branches affects only how many comparisons
        /// run, which is all 66 for a miss.
        /// </summary>
        internal static PaperSize ParsePaperSize(string size)
        {
            // Tested first. "1" gives LetterPaper, which is also what the enum overload below
            // writes for None and for unlisted values.
            if (size == "1")
            {
                return PaperSize.LetterPaper;
            }
            else if (size == "5")
            {
                return PaperSize.LegalPaper;
            }
            else if (size == "45")
            {
                return PaperSize.StandardPaper10x11;
            }
            else if (size == "16")
            {
                return PaperSize.StandardPaper10x14;
            }
            else if (size == "17")
            {
                return PaperSize.StandardPaper11x17;
            }
            else if (size == "46")
            {
                return PaperSize.StandardPaper15x11;
            }
            else if (size == "44")
            {
                return PaperSize.StandardPaper9x11;
            }
            else if (size == "57")
            {
                return PaperSize.SuperAPaper;
            }
            else if (size == "66")
            {
                return PaperSize.A2Paper;
            }
            else if (size == "8")
            {
                return PaperSize.A3Paper;
            }
            else if (size == "63")
            {
                return PaperSize.A3ExtraPaper;
            }
            else if (size == "68")
            {
                return PaperSize.A3ExtraTransversePaper;
            }
            else if (size == "67")
            {
                return PaperSize.A3TransversePaper;
            }
            else if (size == "9")
            {
                return PaperSize.A4Paper;
            }
            else if (size == "53")
            {
                return PaperSize.A4ExtraPaper;
            }
            else if (size == "60")
            {
                return PaperSize.A4PlusPaper;
            }
            else if (size == "55")
            {
                return PaperSize.A4TransversePaper;
            }
            else if (size == "10")
            {
                return PaperSize.A4SmallPaper;
            }
            else if (size == "11")
            {
                return PaperSize.A5Paper;
            }
            else if (size == "64")
            {
                return PaperSize.A5ExtraPaper;
            }
            else if (size == "61")
            {
                return PaperSize.A5TransversePaper;
            }
            else if (size == "58")
            {
                return PaperSize.SuperBPaper;
            }
            else if (size == "12")
            {
                return PaperSize.B4Paper;
            }
            else if (size == "13")
            {
                return PaperSize.B5Paper;
            }
            else if (size == "65")
            {
                return PaperSize.ISOB5ExtraPaper;
            }
            else if (size == "62")
            {
                return PaperSize.JISB5TransversePaper;
            }
            else if (size == "24")
            {
                return PaperSize.CPaper;
            }
            else if (size == "25")
            {
                return PaperSize.DPaper;
            }
            else if (size == "20")
            {
                return PaperSize.Pound10Envelope;
            }
            else if (size == "21")
            {
                return PaperSize.Pound11Envelope;
            }
            else if (size == "22")
            {
                return PaperSize.Pound12Envelope;
            }
            else if (size == "23")
            {
                return PaperSize.Pound14Envelope;
            }
            else if (size == "19")
            {
                return PaperSize.Pound9Envelope;
            }
            else if (size == "33")
            {
                return PaperSize.B4Envelope;
            }
            else if (size == "34")
            {
                return PaperSize.B5Envelope;
            }
            else if (size == "35")
            {
                return PaperSize.B6Envelope;
            }
            else if (size == "29")
            {
                return PaperSize.C3Envelope;
            }
            else if (size == "30")
            {
                return PaperSize.C4Envelope;
            }
            else if (size == "28")
            {
                return PaperSize.C5Envelope;
            }
            else if (size == "31")
            {
                return PaperSize.C6Envelope;
            }
            else if (size == "32")
            {
                return PaperSize.C65Envelope;
            }
            else if (size == "27")
            {
                return PaperSize.DLEnvelope;
            }
            else if (size == "47")
            {
                return PaperSize.InviteEnvelope;
            }
            else if (size == "36")
            {
                return PaperSize.ItalyEnvelope;
            }
            else if (size == "37")
            {
                return PaperSize.MonarchEnvelope;
            }
            else if (size == "38")
            {
                return PaperSize.Envelope634;
            }
            else if (size == "26")
            {
                return PaperSize.EPaper;
            }
            else if (size == "7")
            {
                return PaperSize.ExecutivePaper;
            }
            else if (size == "41")
            {
                return PaperSize.GermanLegalFanfold;
            }
            else if (size == "40")
            {
                return PaperSize.GermanStandardFanfold;
            }
            else if (size == "39")
            {
                return PaperSize.USStandardFanfold;
            }
            else if (size == "14")
            {
                return PaperSize.FolioPaper;
            }
            else if (size == "42")
            {
                return PaperSize.ISOB4;
            }
            else if (size == "43")
            {
                return PaperSize.JapaneseDoublePostcard;
            }
            else if (size == "4")
            {
                return PaperSize.LedgerPaper;
            }
            else if (size == "51")
            {
                return PaperSize.LegalExtraPaper;
            }
            else if (size == "50")
            {
                return PaperSize.LetterExtraPaper;
            }
            else if (size == "56")
            {
                return PaperSize.LetterExtraTransversePaper;
            }
            else if (size == "59")
            {
                return PaperSize.LetterPlusPaper;
            }
            else if (size == "54")
            {
                return PaperSize.LetterTransversePaper;
            }
            else if (size == "2")
            {
                return PaperSize.LetterSmallPaper;
            }
            else if (size == "18")
            {
                return PaperSize.NotePaper;
            }
            else if (size == "15")
            {
                return PaperSize.QuartoPaper;
            }
            else if (size == "6")
            {
                return PaperSize.StatementPaper;
            }
            else if (size == "3")
            {
                return PaperSize.TabloidPaper;
            }
            else if (size == "52")
            {
                return PaperSize.TabloidExtraPaper;
            }
            else
            {
                // Reached for empty, null or unlisted codes, including "48" and "49", which have
                // no branch.
                return PaperSize.None;
            }
        }

        /// <summary>
        /// Writes the numeric code for a PaperSize member, using the same pairs as the parser, for
        /// example A4Paper -&gt; "9" -&gt; A4Paper. Unlike the other enum overloads, the final
        /// branch here does not write "none".
        /// </summary>
        internal static string ParsePaperSize(PaperSize size)
        {
            if (size == PaperSize.LetterPaper)
            {
                return "1";
            }
            else if (size == PaperSize.LegalPaper)
            {
                return "5";
            }
            else if (size == PaperSize.StandardPaper10x11)
            {
                return "45";
            }
            else if (size == PaperSize.StandardPaper10x14)
            {
                return "16";
            }
            else if (size == PaperSize.StandardPaper11x17)
            {
                return "17";
            }
            else if (size == PaperSize.StandardPaper15x11)
            {
                return "46";
            }
            else if (size == PaperSize.StandardPaper9x11)
            {
                return "44";
            }
            else if (size == PaperSize.SuperAPaper)
            {
                return "57";
            }
            else if (size == PaperSize.A2Paper)
            {
                return "66";
            }
            else if (size == PaperSize.A3Paper)
            {
                return "8";
            }
            else if (size == PaperSize.A3ExtraPaper)
            {
                return "63";
            }
            else if (size == PaperSize.A3ExtraTransversePaper)
            {
                return "68";
            }
            else if (size == PaperSize.A3TransversePaper)
            {
                return "67";
            }
            else if (size == PaperSize.A4Paper)
            {
                return "9";
            }
            else if (size == PaperSize.A4ExtraPaper)
            {
                return "53";
            }
            else if (size == PaperSize.A4PlusPaper)
            {
                return "60";
            }
            else if (size == PaperSize.A4TransversePaper)
            {
                return "55";
            }
            else if (size == PaperSize.A4SmallPaper)
            {
                return "10";
            }
            else if (size == PaperSize.A5Paper)
            {
                return "11";
            }
            else if (size == PaperSize.A5ExtraPaper)
            {
                return "64";
            }
            else if (size == PaperSize.A5TransversePaper)
            {
                return "61";
            }
            else if (size == PaperSize.SuperBPaper)
            {
                return "58";
            }
            else if (size == PaperSize.B4Paper)
            {
                return "12";
            }
            else if (size == PaperSize.B5Paper)
            {
                return "13";
            }
            else if (size == PaperSize.ISOB5ExtraPaper)
            {
                return "65";
            }
            else if (size == PaperSize.JISB5TransversePaper)
            {
                return "62";
            }
            else if (size == PaperSize.CPaper)
            {
                return "24";
            }
            else if (size == PaperSize.DPaper)
            {
                return "25";
            }
            else if (size == PaperSize.Pound10Envelope)
            {
                return "20";
            }
            else if (size == PaperSize.Pound11Envelope)
            {
                return "21";
            }
            else if (size == PaperSize.Pound12Envelope)
            {
                return "22";
            }
            else if (size == PaperSize.Pound14Envelope)
            {
                return "23";
            }
            else if (size == PaperSize.Pound9Envelope)
            {
                return "19";
            }
            else if (size == PaperSize.B4Envelope)
            {
                return "33";
            }
            else if (size == PaperSize.B5Envelope)
            {
                return "34";
            }
            else if (size == PaperSize.B6Envelope)
            {
                return "35";
            }
            else if (size == PaperSize.C3Envelope)
            {
                return "29";
            }
            else if (size == PaperSize.C4Envelope)
            {
                return "30";
            }
            else if (size == PaperSize.C5Envelope)
            {
                return "28";
            }
            else if (size == PaperSize.C6Envelope)
            {
                return "31";
            }
            else if (size == PaperSize.C65Envelope)
            {
                return "32";
            }
            else if (size == PaperSize.DLEnvelope)
            {
                return "27";
            }
            else if (size == PaperSize.InviteEnvelope)
            {
                return "47";
            }
            else if (size == PaperSize.ItalyEnvelope)
            {
                return "36";
            }
            else if (size == PaperSize.MonarchEnvelope)
            {
                return "37";
            }
            else if (size == PaperSize.Envelope634)
            {
                return "38";
            }
            else if (size == PaperSize.EPaper)
            {
                return "26";
            }
            else if (size == PaperSize.ExecutivePaper)
            {
                return "7";
            }
            else if (size == PaperSize.GermanLegalFanfold)
            {
                return "41";
            }
            else if (size == PaperSize.GermanStandardFanfold)
            {
                return "40";
            }
            else if (size == PaperSize.USStandardFanfold)
            {
                return "39";
            }
            else if (size == PaperSize.FolioPaper)
            {
                return "14";
            }
            else if (size == PaperSize.ISOB4)
            {
                return "42";
            }
            else if (size == PaperSize.JapaneseDoublePostcard)
            {
                return "43";
            }
            else if (size == PaperSize.LedgerPaper)
            {
                return "4";
            }
            else if (size == PaperSize.LegalExtraPaper)
            {
                return "51";
            }
            else if (size == PaperSize.LetterExtraPaper)
            {
                return "50";
            }
            else if (size == PaperSize.LetterExtraTransversePaper)
            {
                return "56";
            }
            else if (size == PaperSize.LetterPlusPaper)
            {
                return "59";
            }
            else if (size == PaperSize.LetterTransversePaper)
            {
                return "54";
            }
            else if (size == PaperSize.LetterSmallPaper)
            {
                return "2";
            }
            else if (size == PaperSize.NotePaper)
            {
                return "18";
            }
            else if (size == PaperSize.QuartoPaper)
            {
                return "15";
            }
            else if (size == PaperSize.StatementPaper)
            {
                return "6";
            }
            else if (size == PaperSize.TabloidPaper)
            {
                return "3";
            }
            else if (size == PaperSize.TabloidExtraPaper)
            {
                return "52";
            }
            else
            {
                // None and any unlisted value are written as "1". Reading that back through the
                // string overload gives LetterPaper, so a PaperSize.None written here comes back
                // as LetterPaper.
                return "1";
            }
        }
    }
}
