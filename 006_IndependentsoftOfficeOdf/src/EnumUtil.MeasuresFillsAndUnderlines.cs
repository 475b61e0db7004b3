/*
 * Converts between the short text tokens used for measure, text-area, animation, fill, stroke,
 * section, metadata, configuration, cell-value, format-source, underline, relief, alignment,
 * page-order and table-centering settings and the matching enum members. Most settings have two
 * overloads with the same name. The string overload compares its argument by exact, case-sensitive
 * equality against a fixed list of tokens and falls back to a default member. The enum overload
 * walks the same list back to tokens and writes a catch-all token for anything unlisted. The
 * methods are static and keep no shared state, so they can be called in any order; a separate
 * helper reads an enable flag as a Boolean.
 */
using Independentsoft.Office.Odf.Styles;
using System;

namespace Independentsoft.Office.Odf
{
    internal partial class EnumUtil
    {
        /// <summary>
        /// Tokens are matched with string ==, which is ordinal and case-sensitive, so "MM" or " mm"
        /// does not match and ends in NotSet. A null argument does not throw here: == against null
        /// is simply false, so null also reaches the NotSet branch.
        /// </summary>
        internal static MeasureUnit ParseMeasureUnit(string unit)
        {
            if (unit == "automatic")
            {
                return MeasureUnit.Automatic;
            }
            else if (unit == "mm")
            {
                return MeasureUnit.Millimeter;
            }
            else if (unit == "cm")
            {
                return MeasureUnit.Centimeter;
            }
            else if (unit == "m")
            {
                return MeasureUnit.Meter;
            }
            else if (unit == "km")
            {
                return MeasureUnit.Kilometer;
            }
            else if (unit == "pt")
            {
                return MeasureUnit.Point;
            }
            else if (unit == "pc")
            {
                // The token "pc" is mapped to Percentage, and the enum overload below writes
                // Percentage back as "pc", so this pair round-trips.
                return MeasureUnit.Percentage;
            }
            else if (unit == "inch")
            {
                return MeasureUnit.Inch;
            }
            else if (unit == "ft")
            {
                return MeasureUnit.Foot;
            }
            else if (unit == "mi")
            {
                return MeasureUnit.Mile;
            }
            else if (unit == "none")
            {
                return MeasureUnit.None;
            }
            else
            {
                // Reached for every input not listed above, including the empty string, null, and
                // differently cased or padded tokens.
                return MeasureUnit.NotSet;
            }
        }

        /// <summary>
        /// This overload is the reverse of the string overload above; the two are told apart only
        /// by parameter type. Each listed member returns its token, so Centimeter gives "cm" and
        /// Inch gives "inch".
        /// </summary>
        internal static string ParseMeasureUnit(MeasureUnit unit)
        {
            if (unit == MeasureUnit.Automatic)
            {
                return "automatic";
            }
            else if (unit == MeasureUnit.Millimeter)
            {
                return "mm";
            }
            else if (unit == MeasureUnit.Centimeter)
            {
                return "cm";
            }
            else if (unit == MeasureUnit.Meter)
            {
                return "m";
            }
            else if (unit == MeasureUnit.Kilometer)
            {
                return "km";
            }
            else if (unit == MeasureUnit.Point)
            {
                return "pt";
            }
            else if (unit == MeasureUnit.Percentage)
            {
                return "pc";
            }
            else if (unit == MeasureUnit.Inch)
            {
                return "inch";
            }
            else if (unit == MeasureUnit.Foot)
            {
                return "ft";
            }
            else if (unit == MeasureUnit.Mile)
            {
                return "mi";
            }
            else
            {
                return "none";
            }
        }

        /// <summary>
        /// This follows the same scheme as the unit parser: four exact position tokens plus "none",
        /// and any other text, null included, gives NotSet.
        /// </summary>
        internal static MeasureVerticalAlignment ParseMeasureVerticalAlignment(string alignment)
        {
            if (alignment == "automatic")
            {
                return MeasureVerticalAlignment.Automatic;
            }
            else if (alignment == "above")
            {
                return MeasureVerticalAlignment.Above;
            }
            else if (alignment == "below")
            {
                return MeasureVerticalAlignment.Below;
            }
            else if (alignment == "center")
            {
                return MeasureVerticalAlignment.Center;
            }
            else if (alignment == "none")
            {
                return MeasureVerticalAlignment.None;
            }
            else
            {
                return MeasureVerticalAlignment.NotSet;
            }
        }

        /// <summary>
        /// "automatic", "above", "below" and "center" are written for their members; every other
        /// member, including None and NotSet, is written as "none".
        /// </summary>
        internal static string ParseMeasureVerticalAlignment(MeasureVerticalAlignment alignment)
        {
            if (alignment == MeasureVerticalAlignment.Automatic)
            {
                return "automatic";
            }
            else if (alignment == MeasureVerticalAlignment.Above)
            {
                return "above";
            }
            else if (alignment == MeasureVerticalAlignment.Below)
            {
                return "below";
            }
            else if (alignment == MeasureVerticalAlignment.Center)
            {
                return "center";
            }
            else
            {
                return "none";
            }
        }

        /// <summary>
        /// Hyphenated tokens must match exactly, hyphen and case included. "left-outside" gives
        /// LeftOutside, but "leftoutside" or "Left-Outside" gives NotSet.
        /// </summary>
        internal static MeasureHorizontalAlignment ParseMeasureHorizontalAlignment(string alignment)
        {
            if (alignment == "automatic")
            {
                return MeasureHorizontalAlignment.Automatic;
            }
            else if (alignment == "left-outside")
            {
                return MeasureHorizontalAlignment.LeftOutside;
            }
            else if (alignment == "inside")
            {
                return MeasureHorizontalAlignment.Inside;
            }
            else if (alignment == "right-outside")
            {
                return MeasureHorizontalAlignment.RightOutside;
            }
            else if (alignment == "none")
            {
                return MeasureHorizontalAlignment.None;
            }
            else
            {
                return MeasureHorizontalAlignment.NotSet;
            }
        }

        /// <summary>
        /// This writes the same hyphenated tokens the string overload accepts, so the four named
        /// positions round-trip. None and NotSet both become "none".
        /// </summary>
        internal static string ParseMeasureHorizontalAlignment(MeasureHorizontalAlignment alignment)
        {
            if (alignment == MeasureHorizontalAlignment.Automatic)
            {
                return "automatic";
            }
            else if (alignment == MeasureHorizontalAlignment.LeftOutside)
            {
                return "left-outside";
            }
            else if (alignment == MeasureHorizontalAlignment.Inside)
            {
                return "inside";
            }
            else if (alignment == MeasureHorizontalAlignment.RightOutside)
            {
                return "right-outside";
            }
            else
            {
                return "none";
            }
        }

        /// <summary>
        /// Only the spelling "greyscale" is recognised here, so "grayscale" falls through to
        /// NotSet. "standard", "mono" and "watermark" are matched exactly, and "none" gives None.
        /// </summary>
        internal static ColorMode ParseColorMode(string mode)
        {
            if (mode == "greyscale")
            {
                return ColorMode.Greyscale;
            }
            else if (mode == "mono")
            {
                return ColorMode.Mono;
            }
            else if (mode == "watermark")
            {
                return ColorMode.Watermark;
            }
            else if (mode == "standard")
            {
                return ColorMode.Standard;
            }
            else if (mode == "none")
            {
                return ColorMode.None;
            }
            else
            {
                return ColorMode.NotSet;
            }
        }

        /// <summary>
        /// Each of the four modes is written with the same token its string overload accepts. Any
        /// other member, NotSet included, is written as "none".
        /// </summary>
        internal static string ParseColorMode(ColorMode mode)
        {
            if (mode == ColorMode.Greyscale)
            {
                return "greyscale";
            }
            else if (mode == ColorMode.Mono)
            {
                return "mono";
            }
            else if (mode == ColorMode.Watermark)
            {
                return "watermark";
            }
            else if (mode == ColorMode.Standard)
            {
                return "standard";
            }
            else
            {
                return "none";
            }
        }

        /// <summary>
        /// Vertical text-area tokens are "top", "middle", "bottom" and "justify". "center" is not
        /// among them, so it gives NotSet here even though the horizontal parser below accepts it.
        /// </summary>
        internal static TextAreaVerticalAlignment ParseTextAreaVerticalAlignment(string alignment)
        {
            if (alignment == "top")
            {
                return TextAreaVerticalAlignment.Top;
            }
            else if (alignment == "middle")
            {
                return TextAreaVerticalAlignment.Middle;
            }
            else if (alignment == "bottom")
            {
                return TextAreaVerticalAlignment.Bottom;
            }
            else if (alignment == "justify")
            {
                return TextAreaVerticalAlignment.Justify;
            }
            else if (alignment == "none")
            {
                return TextAreaVerticalAlignment.None;
            }
            else
            {
                return TextAreaVerticalAlignment.NotSet;
            }
        }

        /// <summary>
        /// The four named alignments round-trip through the string overload. Anything else is
        /// written as "none".
        /// </summary>
        internal static string ParseTextAreaVerticalAlignment(TextAreaVerticalAlignment alignment)
        {
            if (alignment == TextAreaVerticalAlignment.Top)
            {
                return "top";
            }
            else if (alignment == TextAreaVerticalAlignment.Middle)
            {
                return "middle";
            }
            else if (alignment == TextAreaVerticalAlignment.Bottom)
            {
                return "bottom";
            }
            else if (alignment == TextAreaVerticalAlignment.Justify)
            {
                return "justify";
            }
            else
            {
                return "none";
            }
        }

        /// <summary>
        /// Horizontal text-area tokens are "left", "center", "right" and "justify". For example,
        /// "middle" matches none of them and gives NotSet.
        /// </summary>
        internal static TextAreaHorizontalAlignment ParseTextAreaHorizontalAlignment(string alignment)
        {
            if (alignment == "left")
            {
                return TextAreaHorizontalAlignment.Left;
            }
            else if (alignment == "center")
            {
                return TextAreaHorizontalAlignment.Center;
            }
            else if (alignment == "right")
            {
                return TextAreaHorizontalAlignment.Right;
            }
            else if (alignment == "justify")
            {
                return TextAreaHorizontalAlignment.Justify;
            }
            else if (alignment == "none")
            {
                return TextAreaHorizontalAlignment.None;
            }
            else
            {
                return TextAreaHorizontalAlignment.NotSet;
            }
        }

        /// <summary>
        /// Writes the four horizontal tokens; None and NotSet both fall to "none".
        /// </summary>
        internal static string ParseTextAreaHorizontalAlignment(TextAreaHorizontalAlignment alignment)
        {
            if (alignment == TextAreaHorizontalAlignment.Left)
            {
                return "left";
            }
            else if (alignment == TextAreaHorizontalAlignment.Center)
            {
                return "center";
            }
            else if (alignment == TextAreaHorizontalAlignment.Right)
            {
                return "right";
            }
            else if (alignment == TextAreaHorizontalAlignment.Justify)
            {
                return "justify";
            }
            else
            {
                return "none";
            }
        }

        /// <summary>
        /// The four directions are compared in order. Since every token is distinct, the order of
        /// the tests does not change the result, only which branch is reached first.
        /// </summary>
        internal static AnimationDirection ParseAnimationDirection(string direction)
        {
            if (direction == "left")
            {
                return AnimationDirection.Left;
            }
            else if (direction == "right")
            {
                return AnimationDirection.Right;
            }
            else if (direction == "up")
            {
                return AnimationDirection.Up;
            }
            else if (direction == "down")
            {
                return AnimationDirection.Down;
            }
            else if (direction == "none")
            {
                return AnimationDirection.None;
            }
            else
            {
                return AnimationDirection.NotSet;
            }
        }

        /// <summary>
        /// Each named direction is written as its lowercase token, and unlisted members are written
        /// as "none".
        /// </summary>
        internal static string ParseAnimationDirection(AnimationDirection direction)
        {
            if (direction == AnimationDirection.Left)
            {
                return "left";
            }
            else if (direction == AnimationDirection.Right)
            {
                return "right";
            }
            else if (direction == AnimationDirection.Up)
            {
                return "up";
            }
            else if (direction == AnimationDirection.Down)
            {
                return "down";
            }
            else
            {
                return "none";
            }
        }

        /// <summary>
        /// Recognises "scroll", "alternate" and "slide" exactly, plus "none". Any other value,
        /// including null, gives NotSet.
        /// </summary>
        internal static AnimationType ParseAnimationType(string type)
        {
            if (type == "scroll")
            {
                return AnimationType.Scroll;
            }
            else if (type == "alternate")
            {
                return AnimationType.Alternate;
            }
            else if (type == "slide")
            {
                return AnimationType.Slide;
            }
            else if (type == "none")
            {
                return AnimationType.None;
            }
            else
            {
                return AnimationType.NotSet;
            }
        }

        /// <summary>
        /// Writes the three animation kinds. None and NotSet become "none", so reading that text
        /// back gives None.
        /// </summary>
        internal static string ParseAnimationType(AnimationType type)
        {
            if (type == AnimationType.Scroll)
            {
                return "scroll";
            }
            else if (type == AnimationType.Alternate)
            {
                return "alternate";
            }
            else if (type == AnimationType.Slide)
            {
                return "slide";
            }
            else
            {
                return "none";
            }
        }

        /// <summary>
        /// Only the one-word lowercase forms "nonzero" and "evenodd" are recognised, so "non-zero"
        /// or "evenOdd" gives NotSet. For example, "evenodd" fails the first test, passes the
        /// second and returns EvenOdd.
        /// </summary>
        internal static FillRule ParseFillRule(string rule)
        {
            if (rule == "nonzero")
            {
                return FillRule.NonZero;
            }
            else if (rule == "evenodd")
            {
                return FillRule.EvenOdd;
            }
            else if (rule == "none")
            {
                return FillRule.None;
            }
            else
            {
                return FillRule.NotSet;
            }
        }

        /// <summary>
        /// NonZero and EvenOdd are written with the same one-word tokens the string overload
        /// accepts, so both round-trip.
        /// </summary>
        internal static string ParseFillRule(FillRule rule)
        {
            if (rule == FillRule.NonZero)
            {
                return "nonzero";
            }
            else if (rule == FillRule.EvenOdd)
            {
                return "evenodd";
            }
            else
            {
                return "none";
            }
        }

        /// <summary>
        /// Stroke styles are "solid", "dash" and "none". Other dash names that the underline parser
        /// further down accepts, such as "dotted", are not recognised here and give NotSet.
        /// </summary>
        internal static StrokeStyle ParseStrokeStyle(string style)
        {
            if (style == "solid")
            {
                return StrokeStyle.Solid;
            }
            else if (style == "dash")
            {
                return StrokeStyle.Dash;
            }
            else if (style == "none")
            {
                return StrokeStyle.None;
            }
            else
            {
                return StrokeStyle.NotSet;
            }
        }

        /// <summary>
        /// Solid and Dash round-trip; every other member is written as "none".
        /// </summary>
        internal static string ParseStrokeStyle(StrokeStyle style)
        {
            if (style == StrokeStyle.Solid)
            {
                return "solid";
            }
            else if (style == StrokeStyle.Dash)
            {
                return "dash";
            }
            else
            {
                return "none";
            }
        }

        /// <summary>
        /// The nine positions form a three-by-three grid named by row and column. The middle cell
        /// is plain "center", and the middle cells of the outer edges are single words such as
        /// "top" or "left". A value like "center-center" or "middle" matches nothing and gives
        /// NotSet.
        /// </summary>
        internal static FillImageReferencePosition ParseFillImageReferencePosition(string position)
        {
            if (position == "top-left")
            {
                return FillImageReferencePosition.TopLeft;
            }
            else if (position == "top")
            {
                return FillImageReferencePosition.Top;
            }
            else if (position == "top-right")
            {
                return FillImageReferencePosition.TopRight;
            }
            else if (position == "left")
            {
                return FillImageReferencePosition.Left;
            }
            else if (position == "center")
            {
                return FillImageReferencePosition.Center;
            }
            else if (position == "right")
            {
                return FillImageReferencePosition.Right;
            }
            else if (position == "bottom-left")
            {
                return FillImageReferencePosition.BottomLeft;
            }
            else if (position == "bottom")
            {
                return FillImageReferencePosition.Bottom;
            }
            else if (position == "bottom-right")
            {
                return FillImageReferencePosition.BottomRight;
            }
            else if (position == "none")
            {
                return FillImageReferencePosition.None;
            }
            else
            {
                return FillImageReferencePosition.NotSet;
            }
        }

        /// <summary>
        /// Writes the grid tokens back in the same spelling, so each of the nine named positions
        /// round-trips. None and NotSet both give "none".
        /// </summary>
        internal static string ParseFillImageReferencePosition(FillImageReferencePosition position)
        {
            if (position == FillImageReferencePosition.TopLeft)
            {
                return "top-left";
            }
            else if (position == FillImageReferencePosition.Top)
            {
                return "top";
            }
            else if (position == FillImageReferencePosition.TopRight)
            {
                return "top-right";
            }
            else if (position == FillImageReferencePosition.Left)
            {
                return "left";
            }
            else if (position == FillImageReferencePosition.Center)
            {
                return "center";
            }
            else if (position == FillImageReferencePosition.Right)
            {
                return "right";
            }
            else if (position == FillImageReferencePosition.BottomLeft)
            {
                return "bottom-left";
            }
            else if (position == FillImageReferencePosition.Bottom)
            {
                return "bottom";
            }
            else if (position == FillImageReferencePosition.BottomRight)
            {
                return "bottom-right";
            }
            else
            {
                return "none";
            }
        }

        /// <summary>
        /// "no-repeat" must carry its hyphen to match. "norepeat" or "no_repeat" gives NotSet.
        /// </summary>
        internal static FillImageRenderingStyle ParseFillImageRenderingStyle(string style)
        {
            if (style == "no-repeat")
            {
                return FillImageRenderingStyle.NoRepeat;
            }
            else if (style == "repeat")
            {
                return FillImageRenderingStyle.Repeat;
            }
            else if (style == "stretch")
            {
                return FillImageRenderingStyle.Stretch;
            }
            else if (style == "none")
            {
                return FillImageRenderingStyle.None;
            }
            else
            {
                return FillImageRenderingStyle.NotSet;
            }
        }

        /// <summary>
        /// NoRepeat, Repeat and Stretch are written with the tokens their string overload accepts;
        /// anything else is written as "none".
        /// </summary>
        internal static string ParseFillImageRenderingStyle(FillImageRenderingStyle style)
        {
            if (style == FillImageRenderingStyle.NoRepeat)
            {
                return "no-repeat";
            }
            else if (style == FillImageRenderingStyle.Repeat)
            {
                return "repeat";
            }
            else if (style == FillImageRenderingStyle.Stretch)
            {
                return "stretch";
            }
            else
            {
                return "none";
            }
        }

        /// <summary>
        /// Four fill kinds are recognised exactly, plus "none". For example, "Gradient" with a
        /// capital G fails every test and returns NotSet.
        /// </summary>
        internal static FillStyle ParseFillStyle(string style)
        {
            if (style == "solid")
            {
                return FillStyle.Solid;
            }
            else if (style == "bitmap")
            {
                return FillStyle.Bitmap;
            }
            else if (style == "gradient")
            {
                return FillStyle.Gradient;
            }
            else if (style == "hatch")
            {
                return FillStyle.Hatch;
            }
            else if (style == "none")
            {
                return FillStyle.None;
            }
            else
            {
                return FillStyle.NotSet;
            }
        }

        /// <summary>
        /// Writes the four fill kinds. None and NotSet both collapse to "none", which reads back as
        /// None.
        /// </summary>
        internal static string ParseFillStyle(FillStyle style)
        {
            if (style == FillStyle.Solid)
            {
                return "solid";
            }
            else if (style == FillStyle.Bitmap)
            {
                return "bitmap";
            }
            else if (style == FillStyle.Gradient)
            {
                return "gradient";
            }
            else if (style == FillStyle.Hatch)
            {
                return "hatch";
            }
            else
            {
                return "none";
            }
        }

        /// <summary>
        /// This parser has no NotSet fallback. "none" maps to False and "condition" to Condition,
        /// and every other input, including "true", "false", the empty string and null, maps to
        /// True.
        /// </summary>
        internal static SectionDisplayType ParseSectionDisplayType(string type)
        {
            if (type == "none")
            {
                return SectionDisplayType.False;
            }
            else if (type == "condition")
            {
                return SectionDisplayType.Condition;
            }
            else
            {
                // The else branch makes True the default, so any display value that is not exactly
                // "none" or "condition" is treated as True.
                return SectionDisplayType.True;
            }
        }

        /// <summary>
        /// False is written as "none" rather than "false". The else branch writes "true" for True
        /// and for any other member. Reading each output back through the string overload returns
        /// False, Condition and True respectively.
        /// </summary>
        internal static string ParseSectionDisplayType(SectionDisplayType type)
        {
            if (type == SectionDisplayType.False)
            {
                return "none";
            }
            else if (type == SectionDisplayType.Condition)
            {
                return "condition";
            }
            else
            {
                return "true";
            }
        }

        /// <summary>
        /// Five value types are matched exactly, plus "none". Unmatched text, such as "double" or
        /// "int", gives NotSet.
        /// </summary>
        internal static UserDefinedMetadataElementType ParseUserDefinedMetadataElementType(string type)
        {
            if (type == "float")
            {
                return UserDefinedMetadataElementType.Float;
            }
            else if (type == "date")
            {
                return UserDefinedMetadataElementType.Date;
            }
            else if (type == "time")
            {
                return UserDefinedMetadataElementType.Time;
            }
            else if (type == "boolean")
            {
                return UserDefinedMetadataElementType.Boolean;
            }
            else if (type == "string")
            {
                return UserDefinedMetadataElementType.String;
            }
            else if (type == "none")
            {
                return UserDefinedMetadataElementType.None;
            }
            else
            {
                return UserDefinedMetadataElementType.NotSet;
            }
        }

        /// <summary>
        /// Each of the five value types is written with its lowercase token. None and NotSet fall
        /// to "none".
        /// </summary>
        internal static string ParseUserDefinedMetadataElementType(UserDefinedMetadataElementType type)
        {
            if (type == UserDefinedMetadataElementType.Float)
            {
                return "float";
            }
            else if (type == UserDefinedMetadataElementType.Date)
            {
                return "date";
            }
            else if (type == UserDefinedMetadataElementType.Time)
            {
                return "time";
            }
            else if (type == UserDefinedMetadataElementType.Boolean)
            {
                return "boolean";
            }
            else if (type == UserDefinedMetadataElementType.String)
            {
                return "string";
            }
            else
            {
                return "none";
            }
        }

        /// <summary>
        /// Unknown, empty or null type names default to String instead of a NotSet member. "string"
        /// itself has no explicit test and reaches String through this same fallback.
        /// </summary>
        internal static ConfigurationType ParseConfigurationType(string type)
        {
            if (type == "boolean")
            {
                return ConfigurationType.Boolean;
            }
            else if (type == "short")
            {
                return ConfigurationType.Short;
            }
            else if (type == "int")
            {
                return ConfigurationType.Int;
            }
            else if (type == "long")
            {
                return ConfigurationType.Long;
            }
            else if (type == "double")
            {
                return ConfigurationType.Double;
            }
            else if (type == "datetime")
            {
                return ConfigurationType.DateTime;
            }
            else if (type == "base64Binary")
            {
                // The token keeps its capital B, so "base64binary" does not match and is treated
                // as String by the else branch.
                return ConfigurationType.Base64Binary;
            }
            else
            {
                return ConfigurationType.String;
            }
        }

        /// <summary>
        /// Writes the same seven tokens the string overload tests for. The else branch covers
        /// String and any other member, so String is the fallback in both directions.
        /// </summary>
        internal static string ParseConfigurationType(ConfigurationType type)
        {
            if (type == ConfigurationType.Boolean)
            {
                return "boolean";
            }
            else if (type == ConfigurationType.Short)
            {
                return "short";
            }
            else if (type == ConfigurationType.Int)
            {
                return "int";
            }
            else if (type == ConfigurationType.Long)
            {
                return "long";
            }
            else if (type == ConfigurationType.Double)
            {
                return "double";
            }
            else if (type == ConfigurationType.DateTime)
            {
                return "datetime";
            }
            else if (type == ConfigurationType.Base64Binary)
            {
                return "base64Binary";
            }
            else
            {
                // String needs no explicit test here, because the else branch writes "string" for
                // it and for any unlisted member.
                return "string";
            }
        }

        /// <summary>
        /// Seven value types are matched exactly, plus "none". For example, "percentage" passes the
        /// third test and returns Percentage, while "Percentage" fails all of them and returns
        /// NotSet.
        /// </summary>
        internal static CellValueType ParseCellValueType(string type)
        {
            if (type == "string")
            {
                return CellValueType.String;
            }
            else if (type == "float")
            {
                return CellValueType.Float;
            }
            else if (type == "percentage")
            {
                return CellValueType.Percentage;
            }
            else if (type == "currency")
            {
                return CellValueType.Currency;
            }
            else if (type == "date")
            {
                return CellValueType.Date;
            }
            else if (type == "time")
            {
                return CellValueType.Time;
            }
            else if (type == "boolean")
            {
                return CellValueType.Boolean;
            }
            else if (type == "none")
            {
                return CellValueType.None;
            }
            else
            {
                // Every input not listed, including null and the empty string, reaches this NotSet
                // branch.
                return CellValueType.NotSet;
            }
        }

        /// <summary>
        /// Each listed cell type is written with its lowercase token. None, NotSet and any unlisted
        /// member are written as "none".
        /// </summary>
        internal static string ParseCellValueType(CellValueType type)
        {
            if (type == CellValueType.String)
            {
                return "string";
            }
            else if (type == CellValueType.Float)
            {
                return "float";
            }
            else if (type == CellValueType.Percentage)
            {
                return "percentage";
            }
            else if (type == CellValueType.Currency)
            {
                return "currency";
            }
            else if (type == CellValueType.Date)
            {
                return "date";
            }
            else if (type == CellValueType.Time)
            {
                return "time";
            }
            else if (type == CellValueType.Boolean)
            {
                return "boolean";
            }
            else
            {
                return "none";
            }
        }

        /// <summary>
        /// This enum-to-string overload comes before its string-to-enum counterpart; their order in
        /// the class has no effect. Fixed and Language are written as "fixed" and "language", and
        /// anything else as "none".
        /// </summary>
        internal static string ParseFormatSource(FormatSource source)
        {
            if (source == FormatSource.Fixed)
            {
                return "fixed";
            }
            else if (source == FormatSource.Language)
            {
                return "language";
            }
            else
            {
                return "none";
            }
        }

        /// <summary>
        /// "fixed" and "language" are matched exactly, "none" gives None, and any other value, null
        /// included, gives NotSet.
        /// </summary>
        internal static FormatSource ParseFormatSource(string source)
        {
            if (source == "fixed")
            {
                return FormatSource.Fixed;
            }
            else if (source == "language")
            {
                return FormatSource.Language;
            }
            else if (source == "none")
            {
                return FormatSource.None;
            }
            else
            {
                return FormatSource.NotSet;
            }
        }

        /// <summary>
        /// Returns true only for the word "enable" in any letter case. Null, the empty string,
        /// "disable" and any other text return false.
        /// </summary>
        internal static bool ParseEnableDisable(string enable)
        {
            // The null test has to come before ToLower, because calling an instance method on a
            // null string throws a NullReferenceException.
            if (enable == null)
            {
                return false;
            }

            // Lowercasing makes the comparison case-insensitive: "Enable" and "ENABLE" both become
            // "enable" and return true. ToLower follows the current culture's casing rules.
            enable = enable.ToLower();

            if (enable == "enable")
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Seven underline patterns are matched exactly, plus "none". Compound names like
        /// "dot-dot-dash" must keep every hyphen; "dotdotdash" gives NotSet.
        /// </summary>
        internal static UnderlineStyle ParseUnderlineStyle(string style)
        {
            if (style == "solid")
            {
                return UnderlineStyle.Solid;
            }
            else if (style == "dotted")
            {
                return UnderlineStyle.Dotted;
            }
            else if (style == "dash")
            {
                return UnderlineStyle.Dash;
            }
            else if (style == "long-dash")
            {
                return UnderlineStyle.LongDash;
            }
            else if (style == "dot-dash")
            {
                return UnderlineStyle.DotDash;
            }
            else if (style == "dot-dot-dash")
            {
                return UnderlineStyle.DotDotDash;
            }
            else if (style == "wave")
            {
                return UnderlineStyle.Wave;
            }
            else if (style == "none")
            {
                return UnderlineStyle.None;
            }
            else
            {
                return UnderlineStyle.NotSet;
            }
        }

        /// <summary>
        /// Writes each of the seven patterns with the hyphenated token its string overload accepts,
        /// so they round-trip. None and NotSet both become "none".
        /// </summary>
        internal static string ParseUnderlineStyle(UnderlineStyle style)
        {
            if (style == UnderlineStyle.Solid)
            {
                return "solid";
            }
            else if (style == UnderlineStyle.Dotted)
            {
                return "dotted";
            }
            else if (style == UnderlineStyle.Dash)
            {
                return "dash";
            }
            else if (style == UnderlineStyle.LongDash)
            {
                return "long-dash";
            }
            else if (style == UnderlineStyle.DotDash)
            {
                return "dot-dash";
            }
            else if (style == UnderlineStyle.DotDotDash)
            {
                return "dot-dot-dash";
            }
            else if (style == UnderlineStyle.Wave)
            {
                return "wave";
            }
            else
            {
                return "none";
            }
        }

        /// <summary>
        /// Only "single" and "double" are recognised as line counts, plus "none". Any other text
        /// gives NotSet.
        /// </summary>
        internal static UnderlineType ParseUnderlineType(string type)
        {
            if (type == "single")
            {
                return UnderlineType.Single;
            }
            else if (type == "double")
            {
                return UnderlineType.Double;
            }
            else if (type == "none")
            {
                return UnderlineType.None;
            }
            else
            {
                return UnderlineType.NotSet;
            }
        }

        /// <summary>
        /// Single and Double are written as "single" and "double"; every other member is written as
        /// "none".
        /// </summary>
        internal static string ParseUnderlineType(UnderlineType type)
        {
            if (type == UnderlineType.Single)
            {
                return "single";
            }
            else if (type == UnderlineType.Double)
            {
                return "double";
            }
            else
            {
                return "none";
            }
        }

        /// <summary>
        /// "embossed" and "engraved" are matched exactly and "none" gives None. Any other text,
        /// such as "emboss", gives NotSet.
        /// </summary>
        internal static FontRelief ParseFontRelief(string relief)
        {
            if (relief == "embossed")
            {
                return FontRelief.Embossed;
            }
            else if (relief == "engraved")
            {
                return FontRelief.Engraved;
            }
            else if (relief == "none")
            {
                return FontRelief.None;
            }
            else
            {
                return FontRelief.NotSet;
            }
        }

        /// <summary>
        /// Embossed and Engraved round-trip through the string overload. None and NotSet both give
        /// "none".
        /// </summary>
        internal static string ParseFontRelief(FontRelief relief)
        {
            if (relief == FontRelief.Embossed)
            {
                return "embossed";
            }
            else if (relief == FontRelief.Engraved)
            {
                return "engraved";
            }
            else
            {
                return "none";
            }
        }

        /// <summary>
        /// Last-line alignment accepts "start", "center" and "justify", not "left" or "end". Those
        /// give NotSet, as does any other unlisted value.
        /// </summary>
        internal static TextAlignmentLastLine ParseTextAlignmentLastLine(string alignment)
        {
            if (alignment == "start")
            {
                return TextAlignmentLastLine.Start;
            }
            else if (alignment == "center")
            {
                return TextAlignmentLastLine.Center;
            }
            else if (alignment == "justify")
            {
                return TextAlignmentLastLine.Justify;
            }
            else if (alignment == "none")
            {
                return TextAlignmentLastLine.None;
            }
            else
            {
                return TextAlignmentLastLine.NotSet;
            }
        }

        /// <summary>
        /// Writes "start", "center" or "justify" for the matching members, and "none" for all
        /// others.
        /// </summary>
        internal static string ParseTextAlignmentLastLine(TextAlignmentLastLine alignment)
        {
            if (alignment == TextAlignmentLastLine.Start)
            {
                return "start";
            }
            else if (alignment == TextAlignmentLastLine.Center)
            {
                return "center";
            }
            else if (alignment == TextAlignmentLastLine.Justify)
            {
                return "justify";
            }
            else
            {
                return "none";
            }
        }

        /// <summary>
        /// Page order uses the abbreviations "ttb" for TopToBottom and "ltr" for LeftToRight.
        /// Spelled-out or upper-case forms such as "LTR" are not recognised and give NotSet.
        /// </summary>
        internal static PrintPageOrder ParsePrintPageOrder(string order)
        {
            if (order == "ttb")
            {
                return PrintPageOrder.TopToBottom;
            }
            else if (order == "ltr")
            {
                return PrintPageOrder.LeftToRight;
            }
            else if (order == "none")
            {
                return PrintPageOrder.None;
            }
            else
            {
                return PrintPageOrder.NotSet;
            }
        }

        /// <summary>
        /// TopToBottom and LeftToRight are written back as "ttb" and "ltr", so both round-trip.
        /// None and NotSet become "none".
        /// </summary>
        internal static string ParsePrintPageOrder(PrintPageOrder order)
        {
            if (order == PrintPageOrder.TopToBottom)
            {
                return "ttb";
            }
            else if (order == PrintPageOrder.LeftToRight)
            {
                return "ltr";
            }
            else
            {
                return "none";
            }
        }

        /// <summary>
        /// Centering follows the same pattern as the other parsers: "horizontal", "vertical" and
        /// "both" give their members, "none" gives None, and anything else, including "Both" with a
        /// capital B, gives NotSet.
        /// </summary>
        internal static TableCentering ParseTableCentering(string centering)
        {
            if (centering == "horizontal")
            {
                return TableCentering.Horizontal;
            }
            else if (centering == "vertical")
            {
                return TableCentering.Vertical;
            }
            else if (centering == "both")
            {
                return TableCentering.Both;
            }
            else if (centering == "none")
            {
                return TableCentering.None;
            }
            else
            {
                return TableCentering.NotSet;
            }
        }
    }
}
