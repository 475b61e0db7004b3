/*
 * Converts between chart-related enum values and the exact strings used for them in ODF
 * attributes, with one Parse method and one ToString overload per enum. Each Parse method compares
 * its input against fixed literals using ordinal, case-sensitive string equality, and returns a
 * fallback when nothing matches, null included. Each ToString maps a member back to the same
 * literal, so every named member round-trips. The fallbacks differ: most enums fall back to None
 * and format it as null, while Dimension, GridType, ChartType and LegendPosition fall back to a
 * real member and their ToString never returns null. All methods are static and keep no state.
 */
using Independentsoft.Office.Odf;
using Independentsoft.Office.Odf.Charts;
using Independentsoft.Office.Odf.Styles;
using System;

internal partial class ServerPartHelper2
{
    /// <summary>
    /// Matching is exact, so "Top-Left" or " top-left" with a space does not match. Like null, such
    /// input falls through to None rather than throwing.
    /// </summary>
    internal static LabelPosition ParseLabelPosition(string value)
    {
        if (value == "avoid-overlap")
        {
            return LabelPosition.AvoidOverlap;
        }
        else if (value == "bottom")
        {
            return LabelPosition.Bottom;
        }
        else if (value == "bottom-left")
        {
            return LabelPosition.BottomLeft;
        }
        else if (value == "bottom-right")
        {
            return LabelPosition.BottomRight;
        }
        else if (value == "center")
        {
            return LabelPosition.Center;
        }
        else if (value == "inside")
        {
            return LabelPosition.Inside;
        }
        else if (value == "left")
        {
            return LabelPosition.Left;
        }
        else if (value == "near-origin")
        {
            return LabelPosition.NearOrigin;
        }
        else if (value == "outside")
        {
            return LabelPosition.Outside;
        }
        else if (value == "right")
        {
            return LabelPosition.Right;
        }
        else if (value == "top")
        {
            return LabelPosition.Top;
        }
        else if (value == "top-left")
        {
            return LabelPosition.TopLeft;
        }
        else if (value == "top-right")
        {
            return LabelPosition.TopRight;
        }
        // Reached for null, empty or any unlisted string. None has no string form, so
        // ToString(LabelPosition.None) gives null and the original text is not restored.
        return LabelPosition.None;
    }

    internal static string ToString(LabelPosition value)
    {
        // Inverse of ParseLabelPosition: each of the thirteen named members returns exactly the
        // literal its parser accepts. For example, BottomRight gives "bottom-right", which parses
        // back to BottomRight.
        switch (value)
        {
            case LabelPosition.AvoidOverlap:
                return "avoid-overlap";
            case LabelPosition.Bottom:
                return "bottom";
            case LabelPosition.BottomLeft:
                return "bottom-left";
            case LabelPosition.BottomRight:
                return "bottom-right";
            case LabelPosition.Center:
                return "center";
            case LabelPosition.Inside:
                return "inside";
            case LabelPosition.Left:
                return "left";
            case LabelPosition.NearOrigin:
                return "near-origin";
            case LabelPosition.Outside:
                return "outside";
            case LabelPosition.Right:
                return "right";
            case LabelPosition.Top:
                return "top";
            case LabelPosition.TopLeft:
                return "top-left";
            case LabelPosition.TopRight:
                return "top-right";
            default:
                break;
        }
        // None, and any value outside the named members such as a cast integer, ends here with
        // null rather than an exception.
        return null;
    }

    internal static DataLabelNumber ParseDataLabelNumber(string value)
    {
        if (value == "percentage")
        {
            return DataLabelNumber.Percentage;
        }
        else if (value == "value")
        {
            return DataLabelNumber.Value;
        }
        else if (value == "value-and-percentage")
        {
            return DataLabelNumber.ValueAndPercentage;
        }
        // Case matters here too, so "Value" or null yields None, which ToString(DataLabelNumber)
        // then turns into null.
        return DataLabelNumber.None;
    }

    internal static string ToString(DataLabelNumber value)
    {
        // The literal "value" is also accepted by ParseSequenceReferenceFormat, so which enum a
        // string becomes depends only on which parser the caller picks.
        switch (value)
        {
            case DataLabelNumber.Percentage:
                return "percentage";
            case DataLabelNumber.Value:
                return "value";
            case DataLabelNumber.ValueAndPercentage:
                return "value-and-percentage";
            default:
                break;
        }
        return null;
    }

    /// <summary>
    /// Only these four literals are recognized; anything else, including null, gives None.
    /// </summary>
    internal static AxisLabelPosition ParseAxisLabelPosition(string value)
    {
        if (value == "near-axis")
        {
            return AxisLabelPosition.NearAxis;
        }
        else if (value == "near-axis-other-side")
        {
            return AxisLabelPosition.NearAxisOtherSide;
        }
        else if (value == "outside-start")
        {
            return AxisLabelPosition.OutsideStart;
        }
        else if (value == "outside-end")
        {
            return AxisLabelPosition.OutsideEnd;
        }

        return AxisLabelPosition.None;
    }

    internal static string ToString(AxisLabelPosition value)
    {
        // Formats the four axis label positions. None and unnamed values reach the null return
        // below.
        switch (value)
        {
            case AxisLabelPosition.NearAxis:
                return "near-axis";
            case AxisLabelPosition.NearAxisOtherSide:
                return "near-axis-other-side";
            case AxisLabelPosition.OutsideStart:
                return "outside-start";
            case AxisLabelPosition.OutsideEnd:
                return "outside-end";
            default:
                break;
        }
        return null;
    }

    /// <summary>
    /// "stagger-even" and "stagger-odd" are separate literals and no plain "stagger" is tested, so
    /// that string gives None.
    /// </summary>
    internal static LabelArrangement ParseLabelArrangement(string value)
    {
        if (value == "side-by-side")
        {
            return LabelArrangement.SideBySide;
        }
        else if (value == "stagger-even")
        {
            return LabelArrangement.StaggerEven;
        }
        else if (value == "stagger-odd")
        {
            return LabelArrangement.StaggerOdd;
        }

        return LabelArrangement.None;
    }

    internal static string ToString(LabelArrangement value)
    {
        switch (value)
        {
            case LabelArrangement.SideBySide:
                return "side-by-side";
            case LabelArrangement.StaggerEven:
                return "stagger-even";
            case LabelArrangement.StaggerOdd:
                return "stagger-odd";
            default:
                break;
        }
        // As with the other None-based formatters, LabelArrangement.None produces null.
        return null;
    }

    /// <summary>
    /// Only "x" and "y" are tested and Z is the fallback, so "z", an unknown string and null all
    /// give Z.
    /// </summary>
    internal static Dimension ParseDimension(string value)
    {
        if (value == "x")
        {
            return Dimension.X;
        }
        else if (value == "y")
        {
            return Dimension.Y;
        }

        // For example, ParseDimension("w") returns Z and ToString(Z) writes "z", so an
        // unrecognized input does not survive a round trip.
        return Dimension.Z;
    }

    /// <summary>
    /// Mirrors the parser: every value other than X and Y, Z included, formats as "z", so this
    /// overload never returns null.
    /// </summary>
    internal static string ToString(Dimension value)
    {
        switch (value)
        {
            case Dimension.X:
                return "x";
            case Dimension.Y:
                return "y";
            default:
                break;
        }
        return "z";
    }

    /// <summary>
    /// A binary choice: only the exact string "major" gives Major, while "minor", "Major", empty
    /// and null all give Minor.
    /// </summary>
    internal static GridType ParseGridType(string value)
    {
        if (value == "major")
        {
            return GridType.Major;
        }

        return GridType.Minor;
    }

    internal static string ToString(GridType value)
    {
        // Any value not equal to Major, including a cast integer, formats as "minor".
        if (value == GridType.Major)
        {
            return "major";
        }
        else
        {
            return "minor";
        }
    }

    /// <summary>
    /// Compares against full prefixed literals such as "odf:chart:bar", so a bare "bar" does not
    /// match. Surface has no test of its own and is the fallback, so "odf:chart:surface" and any
    /// unrecognized type both give Surface.
    /// </summary>
    internal static ChartType ParseChartType(String value)
    {
        if (value == "odf:chart:area")
        {
            return ChartType.Area;
        }
        else if (value == "odf:chart:bar")
        {
            return ChartType.Bar;
        }
        else if (value == "odf:chart:circle")
        {
            return ChartType.Circle;
        }
        else if (value == "odf:chart:gantt")
        {
            return ChartType.Gantt;
        }
        else if (value == "odf:chart:line")
        {
            return ChartType.Line;
        }
        else if (value == "odf:chart:radar")
        {
            return ChartType.Radar;
        }
        else if (value == "odf:chart:ring")
        {
            return ChartType.Ring;
        }
        else if (value == "odf:chart:scatter")
        {
            return ChartType.Scatter;
        }
        else if (value == "odf:chart:stock")
        {
            return ChartType.Stock;
        }

        return ChartType.Surface;
    }

    internal static String ToString(ChartType value)
    {
        // Each of the nine tested members returns its prefixed literal. Surface and any other
        // value fall to the default and yield "odf:chart:surface", so this never returns null.
        switch (value)
        {
            case ChartType.Area:
                return "odf:chart:area";
            case ChartType.Bar:
                return "odf:chart:bar";
            case ChartType.Circle:
                return "odf:chart:circle";
            case ChartType.Gantt:
                return "odf:chart:gantt";
            case ChartType.Line:
                return "odf:chart:line";
            case ChartType.Radar:
                return "odf:chart:radar";
            case ChartType.Ring:
                return "odf:chart:ring";
            case ChartType.Scatter:
                return "odf:chart:scatter";
            case ChartType.Stock:
                return "odf:chart:stock";
            default:
                break;
        }
        return "odf:chart:surface";
    }

    /// <summary>
    /// Seven literals are recognized and anything else gives None. "category-and-value" maps to the
    /// member CategoryValue, whose name differs from its text.
    /// </summary>
    internal static SequenceReferenceFormat ParseSequenceReferenceFormat(string value)
    {
        if (value == "page")
        {
            return SequenceReferenceFormat.Page;
        }
        else if (value == "chapter")
        {
            return SequenceReferenceFormat.Chapter;
        }
        else if (value == "direction")
        {
            return SequenceReferenceFormat.Direction;
        }
        else if (value == "text")
        {
            return SequenceReferenceFormat.Text;
        }
        else if (value == "category-and-value")
        {
            return SequenceReferenceFormat.CategoryValue;
        }
        else if (value == "caption")
        {
            return SequenceReferenceFormat.Caption;
        }
        else if (value == "value")
        {
            return SequenceReferenceFormat.Value;
        }

        return SequenceReferenceFormat.None;
    }

    internal static String ToString(SequenceReferenceFormat value)
    {
        switch (value)
        {
            case SequenceReferenceFormat.Page:
                return "page";
            case SequenceReferenceFormat.Chapter:
                return "chapter";
            case SequenceReferenceFormat.Direction:
                return "direction";
            case SequenceReferenceFormat.Text:
                return "text";
            // The hyphenated literal written here is the same one the parser matches, so
            // CategoryValue round-trips despite the different member name.
            case SequenceReferenceFormat.CategoryValue:
                return "category-and-value";
            case SequenceReferenceFormat.Caption:
                return "caption";
            case SequenceReferenceFormat.Value:
                return "value";
            default:
                break;
        }

        // None and unlisted values produce null.
        return null;
    }

    /// <summary>
    /// BottomEnd is the fallback and "bottom-end" itself is never compared, so it, null and any
    /// unknown string all give BottomEnd. "top" and "bottom" are the same literals
    /// ParseLabelPosition accepts, mapped here to this enum instead.
    /// </summary>
    internal static LegendPosition ParseLegendPosition(String value)
    {
        if (value == "start")
        {
            return LegendPosition.Start;
        }
        else if (value == "end")
        {
            return LegendPosition.End;
        }
        else if (value == "top")
        {
            return LegendPosition.Top;
        }
        else if (value == "bottom")
        {
            return LegendPosition.Bottom;
        }
        else if (value == "top-start")
        {
            return LegendPosition.TopStart;
        }
        else if (value == "bottom-start")
        {
            return LegendPosition.BottomStart;
        }
        else if (value == "top-end")
        {
            return LegendPosition.TopEnd;
        }

        return LegendPosition.BottomEnd;
    }

    internal static String ToString(LegendPosition value)
    {
        // Seven named cases, then "bottom-end" as the default, so this overload never returns null
        // and BottomEnd round-trips through the parser's fallback.
        switch (value)
        {
            case LegendPosition.Start:
                return "start";
            case LegendPosition.End:
                return "end";
            case LegendPosition.Top:
                return "top";
            case LegendPosition.Bottom:
                return "bottom";
            case LegendPosition.TopStart:
                return "top-start";
            case LegendPosition.BottomStart:
                return "bottom-start";
            case LegendPosition.TopEnd:
                return "top-end";
            default:
                break;
        }

        return "bottom-end";
    }

    /// <summary>
    /// Four literals are recognized; anything else, null included, gives None, which ToString
    /// formats as null.
    /// </summary>
    internal static LegendExpansion ParseLegendExpansion(String value)
    {
        if (value == "wide")
        {
            return LegendExpansion.Wide;
        }
        else if (value == "high")
        {
            return LegendExpansion.High;
        }
        else if (value == "balanced")
        {
            return LegendExpansion.Balanced;
        }
        else if (value == "custom")
        {
            return LegendExpansion.Custom;
        }

        return LegendExpansion.None;
    }

    internal static String ToString(LegendExpansion value)
    {
        // Each of the four named expansions returns its parser literal, so "custom" and the others
        // round-trip unchanged.
        switch (value)
        {
            case LegendExpansion.Wide:
                return "wide";
            case LegendExpansion.High:
                return "high";
            case LegendExpansion.Balanced:
                return "balanced";
            case LegendExpansion.Custom:
                return "custom";
            default:
                break;
        }

        return null;
    }

    /// <summary>
    /// "start" and "end" are the same literals ParseLegendPosition accepts; here they map to
    /// LegendAlign. Unknown input gives None.
    /// </summary>
    internal static LegendAlign ParseLegendAlign(String value)
    {
        if (value == "start")
        {
            return LegendAlign.Start;
        }
        else if (value == "center")
        {
            return LegendAlign.Center;
        }
        else if (value == "end")
        {
            return LegendAlign.End;
        }

        return LegendAlign.None;
    }

    internal static String ToString(LegendAlign value)
    {
        switch (value)
        {
            case LegendAlign.Start:
                return "start";
            case LegendAlign.Center:
                return "center";
            case LegendAlign.End:
                return "end";
            default:
                break;
        }

        // LegendAlign.None and unnamed values produce null, matching the other None-based pairs.
        return null;
    }
}
