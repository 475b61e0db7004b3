/*
 * Converts between the text tokens found in document markup and the library's enum values, with
 * one pair of same-named static overloads per enum: the string overload reads a token and the enum
 * overload writes one, so the argument type picks the direction. Each method walks an if/else
 * chain of exact, case-sensitive string or enum comparisons and returns at the first match. Null
 * or unrecognised input reaches the final return without throwing. Most readers fall back to
 * NotSet and their writers map both None and NotSet to "none". A few readers fall back to a
 * concrete member instead. No state is shared, so the methods can be called in any order.
 */
using Independentsoft.Office.Odf.Charts;
using Independentsoft.Office.Odf.Styles;

using System;

namespace Independentsoft.Office.Odf
{
    internal partial class EnumUtil
    {
        /// <summary>
        /// Reads a label position token by comparing it whole against each hyphenated token in
        /// turn, so "top-left" yields TopLeft. "Top-Left", "topleft", an empty string and null
        /// match no branch and fall through to NotSet.
        /// </summary>
        internal static LabelPosition ParseLabelPosition(string position)
        {
            // Comparison uses string equality, which is ordinal and case-sensitive; a null
            // argument simply compares unequal here and in every later branch.
            if(position=="avoid-overlap")
            {
                return LabelPosition.AvoidOverlap;
            }
            else if (position == "bottom")
            {
                return LabelPosition.Bottom;
            }
            else if (position == "bottom-left")
            {
                return LabelPosition.BottomLeft;
            }
            else if (position == "bottom-right")
            {
                return LabelPosition.BottomRight;
            }
            else if (position == "center")
            {
                return LabelPosition.Center;
            }
            else if (position == "inside")
            {
                return LabelPosition.Inside;
            }
            else if (position == "left")
            {
                return LabelPosition.Left;
            }
            else if (position == "near-origin")
            {
                return LabelPosition.NearOrigin;
            }
            else if (position == "outside")
            {
                return LabelPosition.Outside;
            }
            else if (position == "right")
            {
                return LabelPosition.Right;
            }
            else if (position == "top")
            {
                return LabelPosition.Top;
            }
            else if (position == "top-left")
            {
                return LabelPosition.TopLeft;
            }
            else if (position == "top-right")
            {
                return LabelPosition.TopRight;
            }
            else if (position == "none")
            {
                // "none" is matched explicitly, which keeps an explicit none (None) apart from an
                // absent or unrecognised token (NotSet).
                return LabelPosition.None;
            }
            
            // Reached for every unmatched input, so callers can tell "no usable value" from any
            // real position by checking for NotSet.
            return LabelPosition.NotSet;
        }

        /// <summary>
        /// Writes a label position as its token, testing members in the same order as the reader so
        /// each named position round-trips, e.g. TopRight → "top-right" → TopRight.
        /// </summary>
        internal static string ParseLabelPosition(LabelPosition position)
        {
            if (position == LabelPosition.AvoidOverlap)
            {
                return "avoid-overlap";
            }
            else if (position == LabelPosition.Bottom)
            {
                return "bottom";
            }
            else if (position == LabelPosition.BottomLeft)
            {
                return "bottom-left";
            }
            else if (position == LabelPosition.BottomRight)
            {
                return "bottom-right";
            }
            else if (position == LabelPosition.Center)
            {
                return "center";
            }
            else if (position == LabelPosition.Inside)
            {
                return "inside";
            }
            else if (position == LabelPosition.Left)
            {
                return "left";
            }
            else if (position == LabelPosition.NearOrigin)
            {
                return "near-origin";
            }
            else if (position == LabelPosition.Outside)
            {
                return "outside";
            }
            else if (position == LabelPosition.Right)
            {
                return "right";
            }
            else if (position == LabelPosition.Top)
            {
                return "top";
            }
            else if (position == LabelPosition.TopLeft)
            {
                return "top-left";
            }
            else if (position == LabelPosition.TopRight)
            {
                return "top-right";
            }

            // None, NotSet and any value outside the listed members all land here, so writing
            // NotSet produces "none", and reading that back gives None, not NotSet.
            return "none";
        }

        /// <summary>
        /// Reads the data label number token; "value-and-percentage" is compared as a whole string,
        /// so a prefix such as "value-and" matches nothing and yields NotSet rather than Value.
        /// </summary>
        internal static DataLabelNumber ParseDataLabelNumber(string number)
        {
            if (number == "percentage")
            {
                return DataLabelNumber.Percentage;
            }
            else if (number == "value")
            {
                return DataLabelNumber.Value;
            }
            else if (number == "value-and-percentage")
            {
                return DataLabelNumber.ValueAndPercentage;
            }
            else if (number == "none")
            {
                return DataLabelNumber.None;
            }

            // Any other token, including differently cased ones such as "Value", becomes NotSet.
            return DataLabelNumber.NotSet;
        }

        /// <summary>
        /// Writes the inverse of the reader above: Percentage, Value and ValueAndPercentage get
        /// their own tokens, and every other value, None and NotSet included, is written as "none".
        /// </summary>
        internal static string ParseDataLabelNumber(DataLabelNumber number)
        {
            if (number == DataLabelNumber.Percentage)
            {
                return "percentage";
            }
            else if (number == DataLabelNumber.Value)
            {
                return "value";
            }
            else if (number == DataLabelNumber.ValueAndPercentage)
            {
                return "value-and-percentage";
            }
           
            return "none";
        }

        /// <summary>
        /// Reads an axis label position; "near-axis" and "near-axis-other-side" are full-string
        /// matches, so the shorter token never captures the longer one even though it is tested
        /// first.
        /// </summary>
        internal static AxisLabelPosition ParseAxisLabelPosition(string position)
        {
            if (position == "near-axis")
            {
                return AxisLabelPosition.NearAxis;
            }
            else if (position == "near-axis-other-side")
            {
                return AxisLabelPosition.NearAxisOtherSide;
            }
            else if (position == "outside-start")
            {
                return AxisLabelPosition.OutsideStart;
            }
            else if (position == "outside-end")
            {
                return AxisLabelPosition.OutsideEnd;
            }
            else if (position == "none")
            {
                return AxisLabelPosition.None;
            }

            // Unrecognised tokens and null give NotSet rather than a default placement.
            return AxisLabelPosition.NotSet;
        }

        /// <summary>
        /// Writes an axis label position; each of the four named placements maps back to the token
        /// its reader accepts, e.g. OutsideStart → "outside-start" → OutsideStart.
        /// </summary>
        internal static string ParseAxisLabelPosition(AxisLabelPosition position)
        {
            if (position == AxisLabelPosition.NearAxis)
            {
                return "near-axis";
            }
            else if (position == AxisLabelPosition.NearAxisOtherSide)
            {
                return "near-axis-other-side";
            }
            else if (position == AxisLabelPosition.OutsideStart)
            {
                return "outside-start";
            }
            else if (position == AxisLabelPosition.OutsideEnd)
            {
                return "outside-end";
            }

            // None, NotSet and any unlisted value end here, so NotSet is written as "none" and
            // reads back as None.
            return "none";
        }

        /// <summary>
        /// Reads a label arrangement; the two stagger tokens differ only in their last word and
        /// each maps to its own member, so "stagger-odd" yields StaggerOdd and "stagger" alone
        /// yields NotSet.
        /// </summary>
        internal static LabelArrangement ParseLabelArrangement(string arrangement)
        {
            if (arrangement == "side-by-side")
            {
                return LabelArrangement.SideBySide;
            }
            else if (arrangement == "stagger-even")
            {
                return LabelArrangement.StaggerEven;
            }
            else if (arrangement == "stagger-odd")
            {
                return LabelArrangement.StaggerOdd;
            }
            else if (arrangement == "none")
            {
                return LabelArrangement.None;
            }

            return LabelArrangement.NotSet;

        }

        /// <summary>
        /// Writes a label arrangement in the same order as the reader; SideBySide, StaggerEven and
        /// StaggerOdd round-trip exactly.
        /// </summary>
        internal static string ParseLabelArrangement(LabelArrangement arrangement)
        {
            if (arrangement == LabelArrangement.SideBySide)
            {
                return "side-by-side";
            }
            else if (arrangement == LabelArrangement.StaggerEven)
            {
                return "stagger-even";
            }
            else if (arrangement == LabelArrangement.StaggerOdd)
            {
                return "stagger-odd";
            }

            // Reached for None, NotSet and any value not listed above, all of which are written as
            // "none".
            return "none";

        }

        /// <summary>
        /// Reads a dimension token with no unknown state: only "x" and "y" are tested, so "z",
        /// null, an empty string, "X" and any other text all become Z.
        /// </summary>
        internal static Dimension ParseDimension(string dimension)
        {
            if (dimension == "x")
            {
                return Dimension.X;
            }
            else if (dimension == "y")
            {
                return Dimension.Y;
            }

            // Because this is a catch-all, a misspelled or upper-case token is read as the third
            // dimension rather than reported as unrecognised.
            return Dimension.Z;
        }

        /// <summary>
        /// Writes a dimension; X and Y get "x" and "y", and every other value yields "z", so Z
        /// round-trips and a value outside the three named members is also written as "z".
        /// </summary>
        internal static string ParseDimension(Dimension dimension)
        {
            if (dimension == Dimension.X)
            {
                return "x";
            }
            else if (dimension == Dimension.Y)
            {
                return "y";
            }

            return "z";
        }

        /// <summary>
        /// Two-way choice: only "major" is tested, so "minor" and every other input, null included,
        /// read as Minor.
        /// </summary>
        internal static GridType ParseGridType(string type)
        {
            if (type == "major")
            {
                return GridType.Major;
            }

            // A token such as "Major" fails the case-sensitive test above and is therefore read as
            // Minor.
            return GridType.Minor;
        }

        /// <summary>
        /// Writes Major as "major" and anything else as "minor"; combined with the reader, every
        /// value is Major or Minor after one write and read.
        /// </summary>
        internal static string ParseGridType(GridType type)
        {
            if (type == GridType.Major)
            {
                return "major";
            }

            return "minor";
        }

        /// <summary>
        /// Reads a chart class token including its "chart:" prefix; the prefix is part of the
        /// compared string, so a bare "bar" matches no branch and falls through to Surface.
        /// </summary>
        internal static ChartType ParseChartType(string type)
        {
            if (type == "chart:area")
            {
                return ChartType.Area;
            }
            else if (type == "chart:bar")
            {
                return ChartType.Bar;
            }
            else if (type == "chart:circle")
            {
                return ChartType.Circle;
            }
            else if (type == "chart:gantt" || type == "chart:gant")
            {
                // The standard token is "chart:gantt", which the writer emits; the older
                // "chart:gant" spelling is still read so earlier files load as Gantt charts.
                return ChartType.Gantt;
            }
            else if (type == "chart:line")
            {
                return ChartType.Line;
            }
            else if (type == "chart:radar")
            {
                return ChartType.Radar;
            }
            else if (type == "chart:ring")
            {
                return ChartType.Ring;
            }
            else if (type == "chart:scatter")
            {
                return ChartType.Scatter;
            }
            else if (type == "chart:stock")
            {
                return ChartType.Stock;
            }

            // Surface is both the result for "chart:surface" and the fallback for any unrecognised
            // or null token, so an unknown chart class loads as a surface chart.
            return ChartType.Surface;
        }

        /// <summary>
        /// Writes the prefixed chart class token; each member checked here returns a token the
        /// reader maps back to the same member, e.g. Line → "chart:line" → Line.
        /// </summary>
        internal static string ParseChartType(ChartType type)
        {
            if (type == ChartType.Area)
            {
                return "chart:area";
            }
            else if (type == ChartType.Bar)
            {
                return "chart:bar";
            }
            else if (type == ChartType.Circle)
            {
                return "chart:circle";
            }
            else if (type == ChartType.Gantt)
            {
                // Only the two-t spelling is ever produced, so a value read from the one-t token
                // is written back in the two-t form.
                return "chart:gantt";
            }
            else if (type == ChartType.Line)
            {
                return "chart:line";
            }
            else if (type == ChartType.Radar)
            {
                return "chart:radar";
            }
            else if (type == ChartType.Ring)
            {
                return "chart:ring";
            }
            else if (type == ChartType.Scatter)
            {
                return "chart:scatter";
            }
            else if (type == ChartType.Stock)
            {
                return "chart:stock";
            }
        
            // Surface and any value not tested above end here, mirroring the reader's catch-all.
            return "chart:surface";
        }

        /// <summary>
        /// Reads a sequence reference format; the token "category-and-value" maps to CategoryValue,
        /// whose member name drops the "and", and unknown tokens give NotSet.
        /// </summary>
        internal static SequenceReferenceFormat ParseSequenceReferenceFormat(string format)
        {
            if (format == "page")
            {
                return SequenceReferenceFormat.Page;
            }
            else if (format == "chapter")
            {
                return SequenceReferenceFormat.Chapter;
            }
            else if (format == "direction")
            {
                return SequenceReferenceFormat.Direction;
            }
            else if (format == "text")
            {
                return SequenceReferenceFormat.Text;
            }
            else if (format == "category-and-value")
            {
                return SequenceReferenceFormat.CategoryValue;
            }
            else if (format == "caption")
            {
                return SequenceReferenceFormat.Caption;
            }
            else if (format == "value")
            {
                return SequenceReferenceFormat.Value;
            }
            else if (format == "none")
            {
                return SequenceReferenceFormat.None;
            }

            // Null, empty and unlisted tokens all become NotSet.
            return SequenceReferenceFormat.NotSet;
        }

        /// <summary>
        /// Writes a sequence reference format; the first four tokens match those of
        /// ParseReferenceFormat, with "category-and-value", "caption" and "value" added, and None
        /// or NotSet become "none".
        /// </summary>
        internal static string ParseSequenceReferenceFormat(SequenceReferenceFormat format)
        {
            if (format == SequenceReferenceFormat.Page)
            {
                return "page";
            }
            else if (format == SequenceReferenceFormat.Chapter)
            {
                return "chapter";
            }
            else if (format == SequenceReferenceFormat.Direction)
            {
                return "direction";
            }
            else if (format == SequenceReferenceFormat.Text)
            {
                return "text";
            }
            else if (format == SequenceReferenceFormat.CategoryValue)
            {
                return "category-and-value";
            }
            else if (format == SequenceReferenceFormat.Caption)
            {
                return "caption";
            }
            else if (format == SequenceReferenceFormat.Value)
            {
                return "value";
            }

            // None, NotSet and any other value are written as "none".
            return "none";
        }

        /// <summary>
        /// Reads a legend position with BottomEnd as the catch-all: "bottom-end" is never compared
        /// explicitly, so it and any unknown token both become BottomEnd.
        /// </summary>
        internal static LegendPosition ParseLegendPosition(string position)
        {
            if (position == "start")
            {
                return LegendPosition.Start;
            }
            else if (position == "end")
            {
                return LegendPosition.End;
            }
            else if (position == "top")
            {
                return LegendPosition.Top;
            }
            else if (position == "bottom")
            {
                return LegendPosition.Bottom;
            }
            else if (position == "top-start")
            {
                return LegendPosition.TopStart;
            }
            else if (position == "bottom-start")
            {
                return LegendPosition.BottomStart;
            }
            else if (position == "top-end")
            {
                return LegendPosition.TopEnd;
            }
            
            // With no unknown state, a mistyped token such as "bottom_end" or "Top", or a null
            // argument, is also read as BottomEnd.
            return LegendPosition.BottomEnd;
        }

        /// <summary>
        /// Writes a legend position; the seven explicit branches mirror the reader, and BottomEnd,
        /// the eighth, is the final return, so all eight round-trip.
        /// </summary>
        internal static string ParseLegendPosition(LegendPosition position)
        {
            if (position == LegendPosition.Start)
            {
                return "start";
            }
            else if (position == LegendPosition.End)
            {
                return "end";
            }
            else if (position == LegendPosition.Top)
            {
                return "top";
            }
            else if (position == LegendPosition.Bottom)
            {
                return "bottom";
            }
            else if (position == LegendPosition.TopStart)
            {
                return "top-start";
            }
            else if (position == LegendPosition.BottomStart)
            {
                return "bottom-start";
            }
            else if (position == LegendPosition.TopEnd)
            {
                return "top-end";
            }

            // Any value outside the seven tested members is written as "bottom-end".
            return "bottom-end";
        }

        /// <summary>
        /// Reads legend expansion; "wide", "high", "balanced" and "custom" map to their members,
        /// "none" to None, and anything else to NotSet.
        /// </summary>
        internal static LegendExpansion ParseLegendExpansion(string expansion)
        {
            if (expansion == "wide")
            {
                return LegendExpansion.Wide;
            }
            else if (expansion == "high")
            {
                return LegendExpansion.High;
            }
            else if (expansion == "balanced")
            {
                return LegendExpansion.Balanced;
            }
            else if (expansion == "custom")
            {
                return LegendExpansion.Custom;
            }
            else if (expansion == "none")
            {
                return LegendExpansion.None;
            }

            // Unknown or null tokens give NotSet.
            return LegendExpansion.NotSet;
        }

        /// <summary>
        /// Writes legend expansion in the reader's order; the four named modes round-trip, while
        /// None and NotSet are both written as "none".
        /// </summary>
        internal static string ParseLegendExpansion(LegendExpansion expansion)
        {
            if (expansion == LegendExpansion.Wide)
            {
                return "wide";
            }
            else if (expansion == LegendExpansion.High)
            {
                return "high";
            }
            else if (expansion == LegendExpansion.Balanced)
            {
                return "balanced";
            }
            else if (expansion == LegendExpansion.Custom)
            {
                return "custom";
            }

            return "none";
        }

        /// <summary>
        /// Reads legend alignment; "start" and "end" are also tokens for ParseLegendPosition, where
        /// they map to LegendPosition members, so the caller must pick the method that matches the
        /// attribute being read.
        /// </summary>
        internal static LegendAlign ParseLegendAlign(string align)
        {
            if (align == "start")
            {
                return LegendAlign.Start;
            }
            else if (align == "center")
            {
                return LegendAlign.Center;
            }
            else if (align == "end")
            {
                return LegendAlign.End;
            }
            else if (align == "none")
            {
                return LegendAlign.None;
            }

            // Unmatched input, including null, becomes NotSet.
            return LegendAlign.NotSet;
        }

        /// <summary>
        /// Writes legend alignment; Start, Center and End round-trip, and None, NotSet and any
        /// other value become "none".
        /// </summary>
        internal static string ParseLegendAlign(LegendAlign align)
        {
            if (align == LegendAlign.Start)
            {
                return "start";
            }
            else if (align == LegendAlign.Center)
            {
                return "center";
            }
            else if (align == LegendAlign.End)
            {
                return "end";
            }

            return "none";
        }

        /// <summary>
        /// Reads a list level position-and-space mode; both tokens are full-string matches, so
        /// "label" alone yields NotSet.
        /// </summary>
        internal static ListLevelPositionAndSpaceMode ParseListLevelPositionAndSpaceMode(string mode)
        {
            if (mode == "label-alignment")
            {
                return ListLevelPositionAndSpaceMode.LabelAlignment;
            }
            else if (mode == "label-width-and-position")
            {
                return ListLevelPositionAndSpaceMode.LabelWidthAndPosition;
            }
            else if (mode == "none")
            {
                return ListLevelPositionAndSpaceMode.None;
            }
            
            return ListLevelPositionAndSpaceMode.NotSet;
        }

        /// <summary>
        /// Writes the mode; LabelAlignment and LabelWidthAndPosition round-trip, and None and
        /// NotSet collapse to "none".
        /// </summary>
        internal static string ParseListLevelPositionAndSpaceMode(ListLevelPositionAndSpaceMode mode)
        {
            if (mode == ListLevelPositionAndSpaceMode.LabelAlignment)
            {
                return "label-alignment";
            }
            else if (mode == ListLevelPositionAndSpaceMode.LabelWidthAndPosition)
            {
                return "label-width-and-position";
            }

            // A NotSet mode written here reads back as None.
            return "none";
        }

        /// <summary>
        /// Reads what follows a list label: only "listtab" and "space" are tested, so "nothing" and
        /// any other string, including "tab", "ListTab" or null, become Nothing.
        /// </summary>
        internal static LabelFollowedBy ParseLabelFollowedBy(string labelFollowedBy)
        {
            if (labelFollowedBy == "listtab")
            {
                return LabelFollowedBy.ListTab;
            }
            else if (labelFollowedBy == "space")
            {
                return LabelFollowedBy.Space;
            }

            // Nothing doubles as the explicit value and the fallback, so unrecognised input cannot
            // be told apart from "nothing".
            return LabelFollowedBy.Nothing;
        }

        /// <summary>
        /// Writes ListTab as "listtab", Space as "space", and everything else as "nothing", which
        /// the reader maps back to Nothing, so all three members round-trip.
        /// </summary>
        internal static string ParseLabelFollowedBy(LabelFollowedBy labelFollowedBy)
        {
            if (labelFollowedBy == LabelFollowedBy.ListTab)
            {
                return "listtab";
            }
            else if (labelFollowedBy == LabelFollowedBy.Space)
            {
                return "space";
            }

            return "nothing";
        }

        /// <summary>
        /// Reads a reference format; it accepts the same first four tokens as the sequence variant,
        /// but "category-and-value", "caption" and "value" are not tested here and read as NotSet.
        /// </summary>
        internal static ReferenceFormat ParseReferenceFormat(string format)
        {
            if (format == "page")
            {
                return ReferenceFormat.Page;
            }
            else if (format == "chapter")
            {
                return ReferenceFormat.Chapter;
            }
            else if (format == "direction")
            {
                return ReferenceFormat.Direction;
            }
            else if (format == "text")
            {
                return ReferenceFormat.Text;
            }
            else if (format == "none")
            {
                return ReferenceFormat.None;
            }

            // Unmatched input gives NotSet.
            return ReferenceFormat.NotSet;
        }

        /// <summary>
        /// Writes a reference format; Page, Chapter, Direction and Text round-trip, and None and
        /// NotSet become "none".
        /// </summary>
        internal static string ParseReferenceFormat(ReferenceFormat format)
        {
            if (format == ReferenceFormat.Page)
            {
                return "page";
            }
            else if (format == ReferenceFormat.Chapter)
            {
                return "chapter";
            }
            else if (format == ReferenceFormat.Direction)
            {
                return "direction";
            }
            else if (format == ReferenceFormat.Text)
            {
                return "text";
            }
         
            return "none";
        }

        /// <summary>
        /// Reads a repetition mode; "no-repeat" and "repeat" are separate full-string matches, so
        /// neither captures the other, and unknown tokens give NotSet.
        /// </summary>
        internal static Repetition ParseRepetition(string repetition)
        {
            if (repetition == "no-repeat")
            {
                return Repetition.NoRepeat;
            }
            else if (repetition == "repeat")
            {
                return Repetition.Repeat;
            }
            else if (repetition == "stretch")
            {
                return Repetition.Stretch;
            }
            else if (repetition == "none")
            {
                return Repetition.None;
            }

            // Null, empty and unlisted tokens become NotSet.
            return Repetition.NotSet;
        }

        /// <summary>
        /// Writes a repetition mode; NoRepeat, Repeat and Stretch round-trip, while None and NotSet
        /// are written as "none".
        /// </summary>
        internal static string ParseRepetition(Repetition repetition)
        {
            if (repetition == Repetition.NoRepeat)
            {
                return "no-repeat";
            }
            else if (repetition == Repetition.Repeat)
            {
                return "repeat";
            }
            else if (repetition == Repetition.Stretch)
            {
                return "stretch";
            }

            return "none";
        }

        /// <summary>
        /// Reads a dash style; the short token "rect" maps to Rectangular, and the full word
        /// "rectangular" (accepted by ParseGradientStyle) matches nothing here and reads as NotSet.
        /// </summary>
        internal static DashStyle ParseDashStyle(string style)
        {
            if (style == "rect")
            {
                return DashStyle.Rectangular;
            }
            else if (style == "round")
            {
                return DashStyle.Round;
            }
            else if (style == "none")
            {
                return DashStyle.None;
            }

            // Any other token or null becomes NotSet.
            return DashStyle.NotSet;
        }

        /// <summary>
        /// Writes Rectangular back as "rect", not "rectangular", matching the reader; Round
        /// round-trips, and None and NotSet become "none".
        /// </summary>
        internal static string ParseDashStyle(DashStyle style)
        {
            if (style == DashStyle.Rectangular)
            {
                return "rect";
            }
            else if (style == DashStyle.Round)
            {
                return "round";
            }

            return "none";
        }

        /// <summary>
        /// Reads a hatch style; "single", "double" and "triple" map to their members, "none" to
        /// None, and anything else to NotSet.
        /// </summary>
        internal static HatchStyle ParseHatchStyle(string style)
        {
            if (style == "single")
            {
                return HatchStyle.Single;
            }
            else if (style == "double")
            {
                return HatchStyle.Double;
            }
            else if (style == "triple")
            {
                return HatchStyle.Triple;
            }
            else if (style == "none")
            {
                return HatchStyle.None;
            }

            // Unrecognised tokens give NotSet.
            return HatchStyle.NotSet;
        }

        /// <summary>
        /// Writes a hatch style; the three line counts round-trip, and None, NotSet or any other
        /// value become "none".
        /// </summary>
        internal static string ParseHatchStyle(HatchStyle style)
        {
            if (style == HatchStyle.Single)
            {
                return "single";
            }
            else if (style == HatchStyle.Double)
            {
                return "double";
            }
            else if (style == HatchStyle.Triple)
            {
                return "triple";
            }

            return "none";
        }

        /// <summary>
        /// Reads a spread method; "repeat" is also read by ParseRepetition but maps to a different
        /// enum here, so the attribute being read decides which method applies.
        /// </summary>
        internal static SpreadMethod ParseSpreadMethod(string method)
        {
            if (method == "pad")
            {
                return SpreadMethod.Pad;
            }
            else if (method == "reflect")
            {
                return SpreadMethod.Reflect;
            }
            else if (method == "repeat")
            {
                return SpreadMethod.Repeat;
            }
            else if (method == "none")
            {
                return SpreadMethod.None;
            }

            // Null and unknown tokens become NotSet.
            return SpreadMethod.NotSet;
        }

        /// <summary>
        /// Writes a spread method; Pad, Reflect and Repeat round-trip, and None and NotSet collapse
        /// to "none".
        /// </summary>
        internal static string ParseSpreadMethod(SpreadMethod method)
        {
            if (method == SpreadMethod.Pad)
            {
                return "pad";
            }
            else if (method == SpreadMethod.Reflect)
            {
                return "reflect";
            }
            else if (method == SpreadMethod.Repeat)
            {
                return "repeat";
            }

            return "none";
        }

        /// <summary>
        /// Reads a layout grid mode; "line", "both" and "none" are the only accepted tokens, and
        /// everything else becomes NotSet.
        /// </summary>
        internal static LayoutGridMode ParseLayoutGridMode(string mode)
        {
            if (mode == "line")
            {
                return LayoutGridMode.Line;
            }
            else if (mode == "both")
            {
                return LayoutGridMode.Both;
            }
            else if (mode == "none")
            {
                return LayoutGridMode.None;
            }

            // Unmatched input, including null, gives NotSet.
            return LayoutGridMode.NotSet;
        }

        /// <summary>
        /// Writes a layout grid mode; Line and Both round-trip, and None, NotSet and any other
        /// value are written as "none".
        /// </summary>
        internal static string ParseLayoutGridMode(LayoutGridMode mode)
        {
            if (mode == LayoutGridMode.Line)
            {
                return "line";
            }
            else if (mode == LayoutGridMode.Both)
            {
                return "both";
            }

            return "none";
        }

        /// <summary>
        /// Reads a key token through a linear chain of 33 comparisons, so a late token such as
        /// "year" is matched only after 31 failed tests. Several tokens are single lower-case words
        /// whose members are split, e.g. "booktitle" → BookTitle and "howpublished" → HowPublished.
        /// </summary>
        internal static Key ParseKey(string key)
        {
            if (key == "address")
            {
                return Key.Address;
            }
            else if (key == "annote")
            {
                return Key.Annote;
            }
            else if (key == "author")
            {
                return Key.Author;
            }
            else if (key == "bibliography-type")
            {
                return Key.BibliographyType;
            }
            else if (key == "booktitle")
            {
                return Key.BookTitle;
            }
            else if (key == "chapter")
            {
                return Key.Chapter;
            }
            else if (key == "custom1")
            {
                return Key.Custom1;
            }
            else if (key == "custom2")
            {
                return Key.Custom2;
            }
            else if (key == "custom3")
            {
                return Key.Custom3;
            }
            else if (key == "custom4")
            {
                return Key.Custom4;
            }
            else if (key == "custom5")
            {
                return Key.Custom5;
            }
            else if (key == "edition")
            {
                return Key.Edition;
            }
            else if (key == "editor")
            {
                return Key.Editor;
            }
            else if (key == "howpublished")
            {
                return Key.HowPublished;
            }
            else if (key == "identifier")
            {
                return Key.Identifier;
            }
            else if (key == "institution")
            {
                return Key.Institution;
            }
            else if (key == "isbn")
            {
                return Key.Isbn;
            }
            else if (key == "issn")
            {
                return Key.Issn;
            }
            else if (key == "journal")
            {
                return Key.Journal;
            }
            else if (key == "month")
            {
                return Key.Month;
            }
            else if (key == "note")
            {
                return Key.Note;
            }
            else if (key == "number")
            {
                return Key.Number;
            }
            else if (key == "organizations")
            {
                // The token is the plural "organizations"; "organization" matches nothing and
                // reads as NotSet.
                return Key.Organizations;
            }
            else if (key == "pages")
            {
                return Key.Pages;
            }
            else if (key == "publisher")
            {
                return Key.Publisher;
            }
            else if (key == "report-type")
            {
                return Key.ReportType;
            }
            else if (key == "school")
            {
                return Key.School;
            }
            else if (key == "series")
            {
                return Key.Series;
            }
            else if (key == "title")
            {
                return Key.Title;
            }
            else if (key == "url")
            {
                return Key.Url;
            }
            else if (key == "volume")
            {
                return Key.Volume;
            }
            else if (key == "year")
            {
                return Key.Year;
            }
            else if (key == "none")
            {
                return Key.None;
            }

            // Anything not among the 33 tokens, including null or a differently cased "Author",
            // becomes NotSet.
            return Key.NotSet;
        }

        /// <summary>
        /// Writes a key in the same order as the reader, with 32 explicit branches, so every named
        /// key round-trips, e.g. ReportType → "report-type" → ReportType.
        /// </summary>
        internal static string ParseKey(Key key)
        {
            if (key == Key.Address)
            {
                return "address";
            }
            else if (key == Key.Annote)
            {
                return "annote";
            }
            else if (key == Key.Author)
            {
                return "author";
            }
            else if (key == Key.BibliographyType)
            {
                return "bibliography-type";
            }
            else if (key == Key.BookTitle)
            {
                return "booktitle";
            }
            else if (key == Key.Chapter)
            {
                return "chapter";
            }
            else if (key == Key.Custom1)
            {
                return "custom1";
            }
            else if (key == Key.Custom2)
            {
                return "custom2";
            }
            else if (key == Key.Custom3)
            {
                return "custom3";
            }
            else if (key == Key.Custom4)
            {
                return "custom4";
            }
            else if (key == Key.Custom5)
            {
                return "custom5";
            }
            else if (key == Key.Edition)
            {
                return "edition";
            }
            else if (key == Key.Editor)
            {
                return "editor";
            }
            else if (key == Key.HowPublished)
            {
                return "howpublished";
            }
            else if (key == Key.Identifier)
            {
                return "identifier";
            }
            else if (key == Key.Institution)
            {
                return "institution";
            }
            else if (key == Key.Isbn)
            {
                return "isbn";
            }
            else if (key == Key.Issn)
            {
                return "issn";
            }
            else if (key == Key.Journal)
            {
                return "journal";
            }
            else if (key == Key.Month)
            {
                return "month";
            }
            else if (key == Key.Note)
            {
                return "note";
            }
            else if (key == Key.Number)
            {
                return "number";
            }
            else if (key == Key.Organizations)
            {
                return "organizations";
            }
            else if (key == Key.Pages)
            {
                return "pages";
            }
            else if (key == Key.Publisher)
            {
                return "publisher";
            }
            else if (key == Key.ReportType)
            {
                return "report-type";
            }
            else if (key == Key.School)
            {
                return "school";
            }
            else if (key == Key.Series)
            {
                return "series";
            }
            else if (key == Key.Title)
            {
                return "title";
            }
            else if (key == Key.Url)
            {
                return "url";
            }
            else if (key == Key.Volume)
            {
                return "volume";
            }
            else if (key == Key.Year)
            {
                return "year";
            }

            // None, NotSet and any unlisted value fall through to "none".
            return "none";
        }

        /// <summary>
        /// Reads a gradient style; the six shape tokens and "none" are full-string matches, so
        /// "rectangular" yields Rectangular while the dash-style token "rect" yields NotSet here.
        /// </summary>
        internal static GradientStyle ParseGradientStyle(string style)
        {
            if (style == "linear")
            {
                return GradientStyle.Linear;
            }
            else if (style == "axial")
            {
                return GradientStyle.Axial;
            }
            else if (style == "radial")
            {
                return GradientStyle.Radial;
            }
            else if (style == "ellipsoid")
            {
                return GradientStyle.Ellipsoid;
            }
            else if (style == "square")
            {
                return GradientStyle.Square;
            }
            else if (style == "rectangular")
            {
                return GradientStyle.Rectangular;
            }
            else if (style == "none")
            {
                return GradientStyle.None;
            }

            // Null and unknown tokens become NotSet.
            return GradientStyle.NotSet;
        }

        /// <summary>
        /// Writes a gradient style; the six named shapes round-trip through the reader, and None
        /// and NotSet are both written as "none".
        /// </summary>
        internal static string ParseGradientStyle(GradientStyle style)
        {
            if (style == GradientStyle.Linear)
            {
                return "linear";
            }
            else if (style == GradientStyle.Axial)
            {
                return "axial";
            }
            else if (style == GradientStyle.Radial)
            {
                return "radial";
            }
            else if (style == GradientStyle.Ellipsoid)
            {
                return "ellipsoid";
            }
            else if (style == GradientStyle.Square)
            {
                return "square";
            }
            else if (style == GradientStyle.Rectangular)
            {
                return "rectangular";
            }
            
            // A NotSet style written here reads back as None.
            return "none";
        }

        /// <summary>
        /// Reads a number position; "left", "right", "inner" and "outer" map to their members,
        /// "none" to None, and any other token to NotSet.
        /// </summary>
        internal static NumberPosition ParseNumberPosition(string position)
        {
            if (position == "left")
            {
                return NumberPosition.Left;
            }
            else if (position == "right")
            {
                return NumberPosition.Right;
            }
            else if (position == "inner")
            {
                return NumberPosition.Inner;
            }
            else if (position == "outer")
            {
                return NumberPosition.Outer;
            }
            else if (position == "none")
            {
                return NumberPosition.None;
            }

            // Unmatched input, including null, gives NotSet.
            return NumberPosition.NotSet;
        }

        /// <summary>
        /// Writes a number position; Left, Right, Inner and Outer round-trip, and None, NotSet or
        /// any other value become "none".
        /// </summary>
        internal static string ParseNumberPosition(NumberPosition position)
        {
            if (position == NumberPosition.Left)
            {
                return "left";
            }
            else if (position == NumberPosition.Right)
            {
                return "right";
            }
            else if (position == NumberPosition.Inner)
            {
                return "inner";
            }
            else if (position == NumberPosition.Outer)
            {
                return "outer";
            }
            
            return "none";
        }

        /// <summary>
        /// Reads a numbering scheme; "chapter" and "page" are also accepted by
        /// ParseReferenceFormat, but here they map to NumberingScheme members. "none" gives None
        /// and anything else gives NotSet.
        /// </summary>
        internal static NumberingScheme ParseNumberingScheme(string scheme)
        {
            if (scheme == "document")
            {
                return NumberingScheme.Document;
            }
            else if (scheme == "chapter")
            {
                return NumberingScheme.Chapter;
            }
            else if (scheme == "page")
            {
                return NumberingScheme.Page;
            }
            else if (scheme == "none")
            {
                return NumberingScheme.None;
            }

            // Null, empty and unlisted tokens become NotSet, matching the fallback used by most
            // readers here.
            return NumberingScheme.NotSet;
        }
    }
}
