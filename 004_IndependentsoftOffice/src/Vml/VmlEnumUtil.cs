/*
 * Translates between fixed text tokens and enum values in both directions. Each kind has one
 * static method per direction, overloaded on the argument type: ParseX(string) reads a token and
 * ParseX(enum) writes one. Every enum reader walks an if/else chain of exact, case-sensitive
 * ordinal string comparisons and falls back to that enum's None member, which also catches null
 * and empty input. Every writer walks a chain over enum members and falls back to lowercase
 * "none", except the TextRotation writer, whose fallback is "0". ParseTrueFalse differs from the
 * rest: it lowercases its input and returns a bool, and it has no writer.
 */
using System;
using System.Collections.Generic;

namespace Independentsoft.Office.Vml
{
    /// <summary>
    /// Has only static methods and no fields, so each conversion depends on its argument alone and
    /// calls may come in any order or from any thread.
    /// </summary>
    internal class VmlEnumUtil
    {
        /// <summary>
        /// Reads an object-type token. Tokens are capitalized and compared case-sensitively, so
        /// "Button" gives Button while "button" or "BUTTON" falls through every branch to
        /// ObjectType.None. Several tokens differ from their member names: "Drop" gives
        /// DropdownBox, "GBox" gives GroupBox, "LineA" gives AuditingLine, "Pict" gives Image,
        /// "RectA" gives AuditingRectangle, "Scroll" gives ScrollBar and "Spin" gives SpinButton.
        /// </summary>
        internal static ObjectType ParseObjectType(string type)
        {
            if (type == "Button")
            {
                return ObjectType.Button;
            }
            else if (type == "Checkbox")
            {
                return ObjectType.Checkbox;
            }
            else if (type == "Dialog")
            {
                return ObjectType.Dialog;
            }
            else if (type == "Drop")
            {
                return ObjectType.DropdownBox;
            }
            else if (type == "Edit")
            {
                return ObjectType.Edit;
            }
            else if (type == "GBox")
            {
                return ObjectType.GroupBox;
            }
            else if (type == "Group")
            {
                return ObjectType.Group;
            }
            else if (type == "Label")
            {
                return ObjectType.Label;
            }
            else if (type == "LineA")
            {
                // Each test compares the whole string, so "LineA" gives AuditingLine and nothing
                // else, and "Line" alone matches no branch.
                return ObjectType.AuditingLine;
            }
            else if (type == "List")
            {
                return ObjectType.List;
            }
            else if (type == "Movie")
            {
                return ObjectType.Movie;
            }
            else if (type == "Note")
            {
                return ObjectType.Note;
            }
            else if (type == "Pict")
            {
                return ObjectType.Image;
            }
            else if (type == "Radio")
            {
                return ObjectType.RadioButton;
            }
            else if (type == "Rect")
            {
                // "Rect" and "RectA" are separate whole-string tests, so neither can be taken for
                // the other and the order of these two branches does not affect the result.
                return ObjectType.Rectangle;
            }
            else if (type == "RectA")
            {
                return ObjectType.AuditingRectangle;
            }
            else if (type == "Scroll")
            {
                return ObjectType.ScrollBar;
            }
            else if (type == "Shape")
            {
                return ObjectType.Shape;
            }
            else if (type == "Spin")
            {
                return ObjectType.SpinButton;
            }
            else
            {
                // Null, empty and unknown text all end here. The == operator on strings returns
                // false for a null operand instead of throwing, so no null check is needed earlier
                // in the chain.
                return ObjectType.None;
            }
        }

        /// <summary>
        /// Writes an object type as the same capitalized token its reader accepts, so a listed
        /// member survives a round trip, e.g. Image → "Pict" → Image. ObjectType.None, and any
        /// integer cast to ObjectType that matches no listed member, produce "none". Reading "none"
        /// back hits the reader's fallback and yields None again.
        /// </summary>
        internal static string ParseObjectType(ObjectType type)
        {
            if (type == ObjectType.Button)
            {
                return "Button";
            }
            else if (type == ObjectType.Checkbox)
            {
                return "Checkbox";
            }
            else if (type == ObjectType.Dialog)
            {
                return "Dialog";
            }
            else if (type == ObjectType.DropdownBox)
            {
                return "Drop";
            }
            else if (type == ObjectType.Edit)
            {
                return "Edit";
            }
            else if (type == ObjectType.GroupBox)
            {
                return "GBox";
            }
            else if (type == ObjectType.Group)
            {
                return "Group";
            }
            else if (type == ObjectType.Label)
            {
                return "Label";
            }
            else if (type == ObjectType.AuditingLine)
            {
                return "LineA";
            }
            else if (type == ObjectType.List)
            {
                return "List";
            }
            else if (type == ObjectType.Movie)
            {
                return "Movie";
            }
            else if (type == ObjectType.Note)
            {
                return "Note";
            }
            else if (type == ObjectType.Image)
            {
                return "Pict";
            }
            else if (type == ObjectType.RadioButton)
            {
                return "Radio";
            }
            else if (type == ObjectType.Rectangle)
            {
                return "Rect";
            }
            else if (type == ObjectType.AuditingRectangle)
            {
                return "RectA";
            }
            else if (type == ObjectType.ScrollBar)
            {
                return "Scroll";
            }
            else if (type == ObjectType.Shape)
            {
                return "Shape";
            }
            else if (type == ObjectType.SpinButton)
            {
                return "Spin";
            }
            else
            {
                // The fallback is lowercase even though every token above is capitalized. A caller
                // testing for an empty result must compare against "none" exactly.
                return "none";
            }
        }

        /// <summary>
        /// Reads a border style token. Many tokens put words in a different order from the member
        /// name: "thickBetweenThin" gives ThinThickThin, "thickThinSmall" gives SmallThickThin and
        /// "dashDotStroked" gives StrokedDashDot. "HTMLInset" and "HTMLOutset" must keep their
        /// uppercase prefix. Unknown text such as "Dotted" returns BorderType.None, and writing
        /// that back produces "none", so the unrecognized text is lost.
        /// </summary>
        internal static BorderType ParseBorderType(string type)
        {
            if (type == "dash")
            {
                return BorderType.Dash;
            }
            else if (type == "dashDotDot")
            {
                return BorderType.DashDotDot;
            }
            else if (type == "dashDotStroked")
            {
                return BorderType.StrokedDashDot;
            }
            else if (type == "dashedSmall")
            {
                return BorderType.SmallDash;
            }
            else if (type == "dot")
            {
                return BorderType.Dot;
            }
            else if (type == "dotDash")
            {
                return BorderType.DotDash;
            }
            else if (type == "double")
            {
                return BorderType.DoubleLine;
            }
            else if (type == "doubleWave")
            {
                return BorderType.DoubleWave;
            }
            else if (type == "hairline")
            {
                return BorderType.Hairline;
            }
            else if (type == "HTMLInset")
            {
                return BorderType.Inset;
            }
            else if (type == "HTMLOutset")
            {
                return BorderType.Outset;
            }
            else if (type == "single")
            {
                return BorderType.SingleLine;
            }
            else if (type == "thick")
            {
                return BorderType.ThickLine;
            }
            else if (type == "thickBetweenThin")
            {
                // Three tokens share the stem "thickBetweenThin". Each branch compares the whole
                // string, so "thickBetweenThinLarge" reaches its own branch and never matches this
                // shorter one.
                return BorderType.ThinThickThin;
            }
            else if (type == "thickBetweenThinLarge")
            {
                return BorderType.LargeThinThickThin;
            }
            else if (type == "thickBetweenThinSmall")
            {
                return BorderType.SmallThinThickThin;
            }
            else if (type == "thickThin")
            {
                return BorderType.ThickThin;
            }
            else if (type == "thickThinLarge")
            {
                return BorderType.ThickThinLargeGap;
            }
            else if (type == "thickThinSmall")
            {
                return BorderType.SmallThickThin;
            }
            else if (type == "thinThick")
            {
                return BorderType.ThinThick;
            }
            else if (type == "thinThickLarge")
            {
                return BorderType.ThinThickLargeGap;
            }
            else if (type == "thinThickSmall")
            {
                return BorderType.ThinThickSmallGap;
            }
            else if (type == "threeDEmboss")
            {
                return BorderType.ThreeDEmbossed;
            }
            else if (type == "threeDEngrave")
            {
                return BorderType.ThreeDEngraved;
            }
            else if (type == "triple")
            {
                return BorderType.TripleLine;
            }
            else if (type == "wave")
            {
                return BorderType.Wave;
            }
            else
            {
                return BorderType.None;
            }
        }

        /// <summary>
        /// Mirrors ParseBorderType(string) member by member, so each listed member returns the
        /// token that reads back to it. For example, SmallThinThickThin → "thickBetweenThinSmall" →
        /// SmallThinThickThin, and Inset → "HTMLInset" → Inset. BorderType.None and unlisted values
        /// give "none".
        /// </summary>
        internal static string ParseBorderType(BorderType type)
        {
            if (type == BorderType.Dash)
            {
                return "dash";
            }
            else if (type == BorderType.DashDotDot)
            {
                return "dashDotDot";
            }
            else if (type == BorderType.StrokedDashDot)
            {
                return "dashDotStroked";
            }
            else if (type == BorderType.SmallDash)
            {
                return "dashedSmall";
            }
            else if (type == BorderType.Dot)
            {
                return "dot";
            }
            else if (type == BorderType.DotDash)
            {
                return "dotDash";
            }
            else if (type == BorderType.DoubleLine)
            {
                return "double";
            }
            else if (type == BorderType.DoubleWave)
            {
                return "doubleWave";
            }
            else if (type == BorderType.Hairline)
            {
                return "hairline";
            }
            else if (type == BorderType.Inset)
            {
                return "HTMLInset";
            }
            else if (type == BorderType.Outset)
            {
                return "HTMLOutset";
            }
            else if (type == BorderType.SingleLine)
            {
                return "single";
            }
            else if (type == BorderType.ThickLine)
            {
                return "thick";
            }
            else if (type == BorderType.ThinThickThin)
            {
                return "thickBetweenThin";
            }
            else if (type == BorderType.LargeThinThickThin)
            {
                return "thickBetweenThinLarge";
            }
            else if (type == BorderType.SmallThinThickThin)
            {
                return "thickBetweenThinSmall";
            }
            else if (type == BorderType.ThickThin)
            {
                return "thickThin";
            }
            else if (type == BorderType.ThickThinLargeGap)
            {
                return "thickThinLarge";
            }
            else if (type == BorderType.SmallThickThin)
            {
                return "thickThinSmall";
            }
            else if (type == BorderType.ThinThick)
            {
                return "thinThick";
            }
            else if (type == BorderType.ThinThickLargeGap)
            {
                return "thinThickLarge";
            }
            else if (type == BorderType.ThinThickSmallGap)
            {
                return "thinThickSmall";
            }
            else if (type == BorderType.ThreeDEmbossed)
            {
                return "threeDEmboss";
            }
            else if (type == BorderType.ThreeDEngraved)
            {
                return "threeDEngrave";
            }
            else if (type == BorderType.TripleLine)
            {
                return "triple";
            }
            else if (type == BorderType.Wave)
            {
                return "wave";
            }
            else
            {
                return "none";
            }
        }

        /// <summary>
        /// Writes a screen size as "width,height" with no space after the comma, e.g. Size800x600 →
        /// "800,600". This writer comes before its reader, but the two are independent, so their
        /// order in the class does not matter.
        /// </summary>
        internal static string ParseScreenSize(ScreenSize size)
        {
            if (size == ScreenSize.Size1024x768)
            {
                return "1024,768";
            }
            else if (size == ScreenSize.Size1152x862)
            {
                return "1152,862";
            }
            else if (size == ScreenSize.Size1152x900)
            {
                return "1152,900";
            }
            else if (size == ScreenSize.Size544x376)
            {
                return "544,376";
            }
            else if (size == ScreenSize.Size640x480)
            {
                return "640,480";
            }
            else if (size == ScreenSize.Size720x512)
            {
                return "720,512";
            }
            else if (size == ScreenSize.Size800x600)
            {
                return "800,600";
            }
            else
            {
                return "none";
            }
        }

        /// <summary>
        /// Reads the same comma-separated pairs by whole-string comparison, without splitting the
        /// text or parsing numbers. So "800,600" gives Size800x600, while "800, 600" with a space,
        /// "800x600" and "800,600 " with a trailing space all give ScreenSize.None.
        /// </summary>
        internal static ScreenSize ParseScreenSize(string size)
        {
            if (size == "1024,768")
            {
                return ScreenSize.Size1024x768;
            }
            else if (size == "1152,862")
            {
                return ScreenSize.Size1152x862;
            }
            else if (size == "1152,900")
            {
                return ScreenSize.Size1152x900;
            }
            else if (size == "544,376")
            {
                return ScreenSize.Size544x376;
            }
            else if (size == "640,480")
            {
                return ScreenSize.Size640x480;
            }
            else if (size == "720,512")
            {
                return ScreenSize.Size720x512;
            }
            else if (size == "800,600")
            {
                return ScreenSize.Size800x600;
            }
            else
            {
                return ScreenSize.None;
            }
        }

        /// <summary>
        /// Reads a horizontal anchor. "char" gives Character, and "margin", "page" and "text" give
        /// the members of the same name. ParseRelativeHorizontalPosition accepts the same four
        /// strings but returns a different enum, so the method the caller picks, not the text,
        /// decides the result type.
        /// </summary>
        internal static HorizontalAnchorType ParseHorizontalAnchorType(string type)
        {
            if (type == "char")
            {
                return HorizontalAnchorType.Character;
            }
            else if (type == "margin")
            {
                return HorizontalAnchorType.Margin;
            }
            else if (type == "page")
            {
                return HorizontalAnchorType.Page;
            }
            else if (type == "text")
            {
                return HorizontalAnchorType.Text;
            }
            else
            {
                return HorizontalAnchorType.None;
            }
        }

        /// <summary>
        /// Inverse of the reader above: Character → "char", Margin → "margin", Page → "page", Text
        /// → "text". HorizontalAnchorType.None and unlisted values give "none".
        /// </summary>
        internal static string ParseHorizontalAnchorType(HorizontalAnchorType type)
        {
            if (type == HorizontalAnchorType.Character)
            {
                return "char";
            }
            else if (type == HorizontalAnchorType.Margin)
            {
                return "margin";
            }
            else if (type == HorizontalAnchorType.Page)
            {
                return "page";
            }
            else if (type == HorizontalAnchorType.Text)
            {
                return "text";
            }
            else
            {
                return "none";
            }
        }

        /// <summary>
        /// Same shape as the horizontal anchor reader, with "line" in place of "char". Here "char"
        /// is unknown and gives VerticalAnchorType.None. Its four strings match those of
        /// ParseRelativeVerticalPosition.
        /// </summary>
        internal static VerticalAnchorType ParseVerticalAnchorType(string type)
        {
            if (type == "line")
            {
                return VerticalAnchorType.Line;
            }
            else if (type == "margin")
            {
                return VerticalAnchorType.Margin;
            }
            else if (type == "page")
            {
                return VerticalAnchorType.Page;
            }
            else if (type == "text")
            {
                return VerticalAnchorType.Text;
            }
            else
            {
                return VerticalAnchorType.None;
            }
        }

        /// <summary>
        /// Line → "line" → Line closes the round trip with the reader above. Every other listed
        /// member writes its lowercase name, and anything else writes "none".
        /// </summary>
        internal static string ParseVerticalAnchorType(VerticalAnchorType type)
        {
            if (type == VerticalAnchorType.Line)
            {
                return "line";
            }
            else if (type == VerticalAnchorType.Margin)
            {
                return "margin";
            }
            else if (type == VerticalAnchorType.Page)
            {
                return "page";
            }
            else if (type == VerticalAnchorType.Text)
            {
                return "text";
            }
            else
            {
                return "none";
            }
        }

        /// <summary>
        /// Reads the wrap side from four lowercase tokens. Matching is case-sensitive, so "Both" or
        /// "LEFT" gives WrapSide.None.
        /// </summary>
        internal static WrapSide ParseWrapSide(string side)
        {
            if (side == "both")
            {
                return WrapSide.Both;
            }
            else if (side == "largest")
            {
                return WrapSide.Largest;
            }
            else if (side == "left")
            {
                return WrapSide.Left;
            }
            else if (side == "right")
            {
                return WrapSide.Right;
            }
            else
            {
                return WrapSide.None;
            }
        }

        /// <summary>
        /// Writes WrapSide, e.g. Largest → "largest", which the reader turns back into Largest.
        /// WrapSide.None writes "none", which the reader also maps to None through its fallback.
        /// </summary>
        internal static string ParseWrapSide(WrapSide side)
        {
            if (side == WrapSide.Both)
            {
                return "both";
            }
            else if (side == WrapSide.Largest)
            {
                return "largest";
            }
            else if (side == WrapSide.Left)
            {
                return "left";
            }
            else if (side == WrapSide.Right)
            {
                return "right";
            }
            else
            {
                return "none";
            }
        }

        /// <summary>
        /// "topAndBottom" is camel-cased and must match exactly. "topandbottom" and
        /// "top-and-bottom" both fall through to WrapType.None.
        /// </summary>
        internal static WrapType ParseWrapType(string type)
        {
            if (type == "square")
            {
                return WrapType.Square;
            }
            else if (type == "through")
            {
                return WrapType.Through;
            }
            else if (type == "tight")
            {
                return WrapType.Tight;
            }
            else if (type == "topAndBottom")
            {
                return WrapType.TopAndBottom;
            }
            else
            {
                return WrapType.None;
            }
        }

        /// <summary>
        /// Returns the camel-cased "topAndBottom" for TopAndBottom, so the text reads back through
        /// ParseWrapType(string). Unlisted values give "none".
        /// </summary>
        internal static string ParseWrapType(WrapType type)
        {
            if (type == WrapType.Square)
            {
                return "square";
            }
            else if (type == WrapType.Through)
            {
                return "through";
            }
            else if (type == WrapType.Tight)
            {
                return "tight";
            }
            else if (type == WrapType.TopAndBottom)
            {
                return "topAndBottom";
            }
            else
            {
                return "none";
            }
        }

        /// <summary>
        /// Unlike the enum readers, this one folds case: the input is lowercased first, so "T",
        /// "t", "True" and "TRUE" all give true. Only "t" and "true" count as true. "1", "yes", "
        /// true" with a leading space, "f", "false" and the empty string all return false.
        /// </summary>
        internal static bool ParseTrueFalse(string trueFalse)
        {
            // The null check has to come before ToLower, because calling an instance method on a
            // null string throws a NullReferenceException.
            if (trueFalse == null)
            {
                return false;
            }

            // string.ToLower() applies the current culture's casing rules. Reassigning the
            // parameter changes only this call's local copy, never the caller's variable.
            trueFalse = trueFalse.ToLower();

            if (trueFalse == "t" || trueFalse == "true")
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Reads a callout angle. Degree values are compared as text, not parsed, so "45" gives
        /// FourtyfiveDegrees while "45.0" or "045" gives CalloutAngle.None. The two non-numeric
        /// tokens "any" and "auto" give Any and Auto.
        /// </summary>
        internal static CalloutAngle ParseCalloutAngle(string angle)
        {
            if (angle == "30")
            {
                return CalloutAngle.ThirtyDegrees;
            }
            else if (angle == "45")
            {
                return CalloutAngle.FourtyfiveDegrees;
            }
            else if (angle == "60")
            {
                return CalloutAngle.SixtyDegrees;
            }
            else if (angle == "90")
            {
                return CalloutAngle.NinetyDegrees;
            }
            else if (angle == "any")
            {
                return CalloutAngle.Any;
            }
            else if (angle == "auto")
            {
                return CalloutAngle.Auto;
            }
            else
            {
                return CalloutAngle.None;
            }
        }

        /// <summary>
        /// Writes the bare degree digits with no unit, e.g. SixtyDegrees → "60", which the reader
        /// maps back to SixtyDegrees. CalloutAngle.None gives "none".
        /// </summary>
        internal static string ParseCalloutAngle(CalloutAngle angle)
        {
            if (angle == CalloutAngle.ThirtyDegrees)
            {
                return "30";
            }
            else if (angle == CalloutAngle.FourtyfiveDegrees)
            {
                return "45";
            }
            else if (angle == CalloutAngle.SixtyDegrees)
            {
                return "60";
            }
            else if (angle == CalloutAngle.NinetyDegrees)
            {
                return "90";
            }
            else if (angle == CalloutAngle.Any)
            {
                return "any";
            }
            else if (angle == CalloutAngle.Auto)
            {
                return "auto";
            }
            else
            {
                return "none";
            }
        }

        /// <summary>
        /// Maps "backwardCompatible" to Renderable, "edit" to Editable and "view" to NotRenderable.
        /// Token and member names differ, so any renamed member or token has to be changed in both
        /// this reader and the writer below to keep round trips intact.
        /// </summary>
        internal static ExtensionHandlingBehavior ParseExtensionHandlingBehavior(string behavior)
        {
            if (behavior == "backwardCompatible")
            {
                return ExtensionHandlingBehavior.Renderable;
            }
            else if (behavior == "edit")
            {
                return ExtensionHandlingBehavior.Editable;
            }
            else if (behavior == "view")
            {
                return ExtensionHandlingBehavior.NotRenderable;
            }
            else
            {
                return ExtensionHandlingBehavior.None;
            }
        }

        /// <summary>
        /// Renderable → "backwardCompatible", Editable → "edit" and NotRenderable → "view" undo the
        /// reader's mapping. ExtensionHandlingBehavior.None gives "none".
        /// </summary>
        internal static string ParseExtensionHandlingBehavior(ExtensionHandlingBehavior behavior)
        {
            if (behavior == ExtensionHandlingBehavior.Renderable)
            {
                return "backwardCompatible";
            }
            else if (behavior == ExtensionHandlingBehavior.Editable)
            {
                return "edit";
            }
            else if (behavior == ExtensionHandlingBehavior.NotRenderable)
            {
                return "view";
            }
            else
            {
                return "none";
            }
        }

        /// <summary>
        /// Accepts only "auto" and "custom". ParseInsetMode reads the same two strings into a
        /// different enum, so the same text can mean different things depending on the call.
        /// </summary>
        internal static ColorMode ParseColorMode(string mode)
        {
            if (mode == "auto")
            {
                return ColorMode.Auto;
            }
            else if (mode == "custom")
            {
                return ColorMode.Custom;
            }
            else
            {
                return ColorMode.None;
            }
        }

        /// <summary>
        /// Auto → "auto" and Custom → "custom". Everything else, ColorMode.None included, gives
        /// "none".
        /// </summary>
        internal static string ParseColorMode(ColorMode mode)
        {
            if (mode == ColorMode.Auto)
            {
                return "auto";
            }
            else if (mode == ColorMode.Custom)
            {
                return "custom";
            }
            else
            {
                return "none";
            }
        }

        /// <summary>
        /// Reads text alignment. The hyphen in "letter-justify" and "stretch-justify" is part of
        /// the token, so "letterJustify" or "letter justify" gives TextAlignment.None.
        /// </summary>
        internal static TextAlignment ParseTextAlignment(string alignment)
        {
            if (alignment == "left")
            {
                return TextAlignment.Left;
            }
            else if (alignment == "right")
            {
                return TextAlignment.Right;
            }
            else if (alignment == "center")
            {
                return TextAlignment.Center;
            }
            else if (alignment == "justify")
            {
                return TextAlignment.Justify;
            }
            else if (alignment == "letter-justify")
            {
                return TextAlignment.LetterJustify;
            }
            else if (alignment == "stretch-justify")
            {
                return TextAlignment.StretchJustify;
            }
            else
            {
                return TextAlignment.None;
            }
        }

        /// <summary>
        /// Writes the hyphenated forms back, e.g. StretchJustify → "stretch-justify" →
        /// StretchJustify. TextAlignment.None gives "none".
        /// </summary>
        internal static string ParseTextAlignment(TextAlignment alignment)
        {
            if (alignment == TextAlignment.Left)
            {
                return "left";
            }
            else if (alignment == TextAlignment.Right)
            {
                return "right";
            }
            else if (alignment == TextAlignment.Center)
            {
                return "center";
            }
            else if (alignment == TextAlignment.Justify)
            {
                return "justify";
            }
            else if (alignment == TextAlignment.LetterJustify)
            {
                return "letter-justify";
            }
            else if (alignment == TextAlignment.StretchJustify)
            {
                return "stretch-justify";
            }
            else
            {
                return "none";
            }
        }

        /// <summary>
        /// Reads a font weight from keywords or numeric text. The branches mix them ("bold" and
        /// "bolder" sit between "400" and "500"), but each test is an exact match, so their order
        /// has no effect. Numbers are not parsed, so "450" or "700.0" gives FontWeight.None, and
        /// "bold" and "700" stay separate members.
        /// </summary>
        internal static FontWeight ParseFontWeight(string weight)
        {
            if (weight == "normal")
            {
                return FontWeight.Normal;
            }
            else if (weight == "lighter")
            {
                return FontWeight.Lighter;
            }
            else if (weight == "100")
            {
                return FontWeight.Weight100;
            }
            else if (weight == "200")
            {
                return FontWeight.Weight200;
            }
            else if (weight == "300")
            {
                return FontWeight.Weight300;
            }
            else if (weight == "400")
            {
                return FontWeight.Weight400;
            }
            else if (weight == "bold")
            {
                return FontWeight.Bold;
            }
            else if (weight == "bolder")
            {
                return FontWeight.Bolder;
            }
            else if (weight == "500")
            {
                return FontWeight.Weight500;
            }
            else if (weight == "600")
            {
                return FontWeight.Weight600;
            }
            else if (weight == "700")
            {
                return FontWeight.Weight700;
            }
            else if (weight == "800")
            {
                return FontWeight.Weight800;
            }
            else if (weight == "900")
            {
                return FontWeight.Weight900;
            }
            else
            {
                return FontWeight.None;
            }
        }

        /// <summary>
        /// Writes keywords and numbers as distinct tokens: Bold gives "bold", not "700", and
        /// Weight700 gives "700". Each reads back to the member it came from, and FontWeight.None
        /// gives "none".
        /// </summary>
        internal static string ParseFontWeight(FontWeight weight)
        {
            if (weight == FontWeight.Normal)
            {
                return "normal";
            }
            else if (weight == FontWeight.Lighter)
            {
                return "lighter";
            }
            else if (weight == FontWeight.Weight100)
            {
                return "100";
            }
            else if (weight == FontWeight.Weight200)
            {
                return "200";
            }
            else if (weight == FontWeight.Weight300)
            {
                return "300";
            }
            else if (weight == FontWeight.Weight400)
            {
                return "400";
            }
            else if (weight == FontWeight.Bold)
            {
                return "bold";
            }
            else if (weight == FontWeight.Bolder)
            {
                return "bolder";
            }
            else if (weight == FontWeight.Weight500)
            {
                return "500";
            }
            else if (weight == FontWeight.Weight600)
            {
                return "600";
            }
            else if (weight == FontWeight.Weight700)
            {
                return "700";
            }
            else if (weight == FontWeight.Weight800)
            {
                return "800";
            }
            else if (weight == FontWeight.Weight900)
            {
                return "900";
            }
            else
            {
                return "none";
            }
        }

        /// <summary>
        /// Reads one text decoration. Only a single exact token matches, so a combined value like
        /// "underline overline" falls through to TextDecoration.None.
        /// </summary>
        internal static TextDecoration ParseTextDecoration(string decoration)
        {
            if (decoration == "underline")
            {
                return TextDecoration.Underline;
            }
            else if (decoration == "overline")
            {
                return TextDecoration.Overline;
            }
            else if (decoration == "line-through")
            {
                return TextDecoration.LineThrough;
            }
            else if (decoration == "blink")
            {
                return TextDecoration.Blink;
            }
            else
            {
                return TextDecoration.None;
            }
        }

        /// <summary>
        /// LineThrough → "line-through" keeps the hyphen the reader needs. Unlisted values,
        /// TextDecoration.None among them, give "none".
        /// </summary>
        internal static string ParseTextDecoration(TextDecoration decoration)
        {
            if (decoration == TextDecoration.Underline)
            {
                return "underline";
            }
            else if (decoration == TextDecoration.Overline)
            {
                return "overline";
            }
            else if (decoration == TextDecoration.LineThrough)
            {
                return "line-through";
            }
            else if (decoration == TextDecoration.Blink)
            {
                return "blink";
            }
            else
            {
                return "none";
            }
        }

        /// <summary>
        /// Reads a vertical text anchor from ten hyphenated tokens. Whole-string matching keeps
        /// "top-center" and "top-center-baseline" apart, so a longer token never stops at a shorter
        /// branch. A value with a capital letter or a space instead of a hyphen gives
        /// VerticalTextAnchor.None.
        /// </summary>
        internal static VerticalTextAnchor ParseVerticalTextAnchor(string anchor)
        {
            if (anchor == "top")
            {
                return VerticalTextAnchor.Top;
            }
            else if (anchor == "middle")
            {
                return VerticalTextAnchor.Middle;
            }
            else if (anchor == "bottom")
            {
                return VerticalTextAnchor.Bottom;
            }
            else if (anchor == "top-center")
            {
                return VerticalTextAnchor.TopCenter;
            }
            else if (anchor == "middle-center")
            {
                return VerticalTextAnchor.MiddleCenter;
            }
            else if (anchor == "bottom-center")
            {
                return VerticalTextAnchor.BottomCenter;
            }
            else if (anchor == "top-baseline")
            {
                return VerticalTextAnchor.TopBaseline;
            }
            else if (anchor == "bottom-baseline")
            {
                return VerticalTextAnchor.BottomBaseline;
            }
            else if (anchor == "top-center-baseline")
            {
                return VerticalTextAnchor.TopCenterBaseline;
            }
            else if (anchor == "bottom-center-baseline")
            {
                return VerticalTextAnchor.BottomCenterBaseline;
            }
            else
            {
                return VerticalTextAnchor.None;
            }
        }

        /// <summary>
        /// Writes each anchor member as the same hyphenated token the reader accepts, e.g.
        /// BottomCenterBaseline → "bottom-center-baseline". VerticalTextAnchor.None and unlisted
        /// values give "none".
        /// </summary>
        internal static string ParseVerticalTextAnchor(VerticalTextAnchor anchor)
        {
            if (anchor == VerticalTextAnchor.Top)
            {
                return "top";
            }
            else if (anchor == VerticalTextAnchor.Middle)
            {
                return "middle";
            }
            else if (anchor == VerticalTextAnchor.Bottom)
            {
                return "bottom";
            }
            else if (anchor == VerticalTextAnchor.TopCenter)
            {
                return "top-center";
            }
            else if (anchor == VerticalTextAnchor.MiddleCenter)
            {
                return "middle-center";
            }
            else if (anchor == VerticalTextAnchor.BottomCenter)
            {
                return "bottom-center";
            }
            else if (anchor == VerticalTextAnchor.TopBaseline)
            {
                return "top-baseline";
            }
            else if (anchor == VerticalTextAnchor.BottomBaseline)
            {
                return "bottom-baseline";
            }
            else if (anchor == VerticalTextAnchor.TopCenterBaseline)
            {
                return "top-center-baseline";
            }
            else if (anchor == VerticalTextAnchor.BottomCenterBaseline)
            {
                return "bottom-center-baseline";
            }
            else
            {
                return "none";
            }
        }

        /// <summary>
        /// Reads a flip in lowercase. "xy" and "yx" are separate members, so the letter order is
        /// kept. Uppercase "XY" gives Flip.None here, although ParseExtrusionPlane accepts only the
        /// uppercase form.
        /// </summary>
        internal static Flip ParseFlip(string flip)
        {
            if (flip == "x")
            {
                return Flip.X;
            }
            else if (flip == "y")
            {
                return Flip.Y;
            }
            else if (flip == "xy")
            {
                return Flip.XY;
            }
            else if (flip == "yx")
            {
                return Flip.YX;
            }
            else
            {
                return Flip.None;
            }
        }

        /// <summary>
        /// X → "x", Y → "y", XY → "xy", YX → "yx". Flip.None gives "none", which the reader maps
        /// back to None through its fallback.
        /// </summary>
        internal static string ParseFlip(Flip flip)
        {
            if (flip == Flip.X)
            {
                return "x";
            }
            else if (flip == Flip.Y)
            {
                return "y";
            }
            else if (flip == Flip.XY)
            {
                return "xy";
            }
            else if (flip == Flip.YX)
            {
                return "yx";
            }
            else
            {
                return "none";
            }
        }

        /// <summary>
        /// Only "square" is recognized. Any other text, including "Square", gives WrapStyle.None.
        /// </summary>
        internal static WrapStyle ParseWrapStyle(string style)
        {
            if (style == "square")
            {
                return WrapStyle.Square;
            }
            else
            {
                return WrapStyle.None;
            }
        }

        /// <summary>
        /// Square → "square"; anything else → "none".
        /// </summary>
        internal static string ParseWrapStyle(WrapStyle style)
        {
            if (style == WrapStyle.Square)
            {
                return "square";
            }
            else
            {
                return "none";
            }
        }

        /// <summary>
        /// Reads a horizontal position from six lowercase tokens. "top" or "bottom" belong to the
        /// vertical reader and give HorizontalPosition.None here.
        /// </summary>
        internal static HorizontalPosition ParseHorizontalPosition(string position)
        {
            if (position == "absolute")
            {
                return HorizontalPosition.Absolute;
            }
            else if (position == "left")
            {
                return HorizontalPosition.Left;
            }
            else if (position == "center")
            {
                return HorizontalPosition.Center;
            }
            else if (position == "right")
            {
                return HorizontalPosition.Right;
            }
            else if (position == "inside")
            {
                return HorizontalPosition.Inside;
            }
            else if (position == "outside")
            {
                return HorizontalPosition.Outside;
            }
            else
            {
                return HorizontalPosition.None;
            }
        }

        /// <summary>
        /// Writes the six horizontal position members as the lowercase tokens above, e.g. Inside →
        /// "inside". HorizontalPosition.None gives "none".
        /// </summary>
        internal static string ParseHorizontalPosition(HorizontalPosition position)
        {
            if (position == HorizontalPosition.Absolute)
            {
                return "absolute";
            }
            else if (position == HorizontalPosition.Left)
            {
                return "left";
            }
            else if (position == HorizontalPosition.Center)
            {
                return "center";
            }
            else if (position == HorizontalPosition.Right)
            {
                return "right";
            }
            else if (position == HorizontalPosition.Inside)
            {
                return "inside";
            }
            else if (position == HorizontalPosition.Outside)
            {
                return "outside";
            }
            else
            {
                return "none";
            }
        }

        /// <summary>
        /// Same layout as the horizontal reader, with "top" and "bottom" in place of "left" and
        /// "right". "left" here gives VerticalPosition.None.
        /// </summary>
        internal static VerticalPosition ParseVerticalPosition(string position)
        {
            if (position == "absolute")
            {
                return VerticalPosition.Absolute;
            }
            else if (position == "top")
            {
                return VerticalPosition.Top;
            }
            else if (position == "center")
            {
                return VerticalPosition.Center;
            }
            else if (position == "bottom")
            {
                return VerticalPosition.Bottom;
            }
            else if (position == "inside")
            {
                return VerticalPosition.Inside;
            }
            else if (position == "outside")
            {
                return VerticalPosition.Outside;
            }
            else
            {
                return VerticalPosition.None;
            }
        }

        /// <summary>
        /// Writes the vertical position members, e.g. Outside → "outside" → Outside. Unlisted
        /// values give "none".
        /// </summary>
        internal static string ParseVerticalPosition(VerticalPosition position)
        {
            if (position == VerticalPosition.Absolute)
            {
                return "absolute";
            }
            else if (position == VerticalPosition.Top)
            {
                return "top";
            }
            else if (position == VerticalPosition.Center)
            {
                return "center";
            }
            else if (position == VerticalPosition.Bottom)
            {
                return "bottom";
            }
            else if (position == VerticalPosition.Inside)
            {
                return "inside";
            }
            else if (position == VerticalPosition.Outside)
            {
                return "outside";
            }
            else
            {
                return "none";
            }
        }

        /// <summary>
        /// Reads a script language from a single digit in text: "1" Java, "2" VisualBasic, "3" Asp,
        /// "4" Other. The digits are compared as strings, so "0", "5", " 1" and "01" all give
        /// ScriptLanguage.None.
        /// </summary>
        internal static ScriptLanguage ParseScriptLanguage(string language)
        {
            if (language == "1")
            {
                return ScriptLanguage.Java;
            }
            else if (language == "2")
            {
                return ScriptLanguage.VisualBasic;
            }
            else if (language == "3")
            {
                return ScriptLanguage.Asp;
            }
            else if (language == "4")
            {
                return ScriptLanguage.Other;
            }
            else
            {
                return ScriptLanguage.None;
            }
        }

        /// <summary>
        /// Writes the digit for each listed language, e.g. Asp → "3". ScriptLanguage.None gives the
        /// word "none", not a digit, so a caller expecting numeric text must handle that case.
        /// </summary>
        internal static string ParseScriptLanguage(ScriptLanguage language)
        {
            if (language == ScriptLanguage.Java)
            {
                return "1";
            }
            else if (language == ScriptLanguage.VisualBasic)
            {
                return "2";
            }
            else if (language == ScriptLanguage.Asp)
            {
                return "3";
            }
            else if (language == ScriptLanguage.Other)
            {
                return "4";
            }
            else
            {
                return "none";
            }
        }

        /// <summary>
        /// Reads a dropdown style from capitalized tokens. "Combo" and "ComboEdit" are separate
        /// whole-string tests, so "ComboEdit" never stops at the shorter branch, and "combo" gives
        /// DropdownStyle.None.
        /// </summary>
        internal static DropdownStyle ParseDropdownStyle(string style)
        {
            if (style == "Combo")
            {
                return DropdownStyle.Combo;
            }
            else if (style == "ComboEdit")
            {
                return DropdownStyle.ComboEdit;
            }
            else if (style == "Simple")
            {
                return DropdownStyle.Simple;
            }
            else
            {
                return DropdownStyle.None;
            }
        }

        /// <summary>
        /// Combo → "Combo", ComboEdit → "ComboEdit", Simple → "Simple". DropdownStyle.None gives
        /// lowercase "none".
        /// </summary>
        internal static string ParseDropdownStyle(DropdownStyle style)
        {
            if (style == DropdownStyle.Combo)
            {
                return "Combo";
            }
            else if (style == DropdownStyle.ComboEdit)
            {
                return "ComboEdit";
            }
            else if (style == DropdownStyle.Simple)
            {
                return "Simple";
            }
            else
            {
                return "none";
            }
        }

        /// <summary>
        /// Reads a check box state from the digits "0", "1" and "2" as text: Unchecked, Checked and
        /// MixedSelection. "3", "true" and "" all give CheckBoxState.None.
        /// </summary>
        internal static CheckBoxState ParseCheckBoxState(string state)
        {
            if (state == "0")
            {
                return CheckBoxState.Unchecked;
            }
            else if (state == "1")
            {
                return CheckBoxState.Checked;
            }
            else if (state == "2")
            {
                return CheckBoxState.MixedSelection;
            }
            else
            {
                return CheckBoxState.None;
            }
        }

        /// <summary>
        /// Writes the digit for each state, e.g. MixedSelection → "2" → MixedSelection.
        /// CheckBoxState.None gives "none", not a digit.
        /// </summary>
        internal static string ParseCheckBoxState(CheckBoxState state)
        {
            if (state == CheckBoxState.Unchecked)
            {
                return "0";
            }
            else if (state == CheckBoxState.Checked)
            {
                return "1";
            }
            else if (state == CheckBoxState.MixedSelection)
            {
                return "2";
            }
            else
            {
                return "none";
            }
        }

        /// <summary>
        /// Takes the same four strings as ParseHorizontalAnchorType, in a different order, and
        /// returns RelativeHorizontalPosition. Here "char" gives Char. Each test is exact, so the
        /// branch order does not change any result.
        /// </summary>
        internal static RelativeHorizontalPosition ParseRelativeHorizontalPosition(string position)
        {
            if (position == "margin")
            {
                return RelativeHorizontalPosition.Margin;
            }
            else if (position == "page")
            {
                return RelativeHorizontalPosition.Page;
            }
            else if (position == "text")
            {
                return RelativeHorizontalPosition.Text;
            }
            else if (position == "char")
            {
                return RelativeHorizontalPosition.Char;
            }
            else
            {
                return RelativeHorizontalPosition.None;
            }
        }

        /// <summary>
        /// Char → "char", Margin → "margin", Page → "page", Text → "text".
        /// RelativeHorizontalPosition.None gives "none".
        /// </summary>
        internal static string ParseRelativeHorizontalPosition(RelativeHorizontalPosition position)
        {
            if (position == RelativeHorizontalPosition.Margin)
            {
                return "margin";
            }
            else if (position == RelativeHorizontalPosition.Page)
            {
                return "page";
            }
            else if (position == RelativeHorizontalPosition.Text)
            {
                return "text";
            }
            else if (position == RelativeHorizontalPosition.Char)
            {
                return "char";
            }
            else
            {
                return "none";
            }
        }

        /// <summary>
        /// Reads a relative vertical position. Its set ("margin", "page", "text", "line") matches
        /// ParseVerticalAnchorType's, but the result enum differs.
        /// </summary>
        internal static RelativeVerticalPosition ParseRelativeVerticalPosition(string position)
        {
            if (position == "margin")
            {
                return RelativeVerticalPosition.Margin;
            }
            else if (position == "page")
            {
                return RelativeVerticalPosition.Page;
            }
            else if (position == "text")
            {
                return RelativeVerticalPosition.Text;
            }
            else if (position == "line")
            {
                return RelativeVerticalPosition.Line;
            }
            else
            {
                return RelativeVerticalPosition.None;
            }
        }

        /// <summary>
        /// Line → "line" → Line. Unlisted values give "none".
        /// </summary>
        internal static string ParseRelativeVerticalPosition(RelativeVerticalPosition position)
        {
            if (position == RelativeVerticalPosition.Margin)
            {
                return "margin";
            }
            else if (position == RelativeVerticalPosition.Page)
            {
                return "page";
            }
            else if (position == RelativeVerticalPosition.Text)
            {
                return "text";
            }
            else if (position == RelativeVerticalPosition.Line)
            {
                return "line";
            }
            else
            {
                return "none";
            }
        }

        /// <summary>
        /// Reads the script location from "1" (Head) or "2" (Body). ParseScriptLanguage reads the
        /// same digits into unrelated members, so "1" means Head here and Java there.
        /// </summary>
        internal static ScriptLocation ParseScriptLocation(string location)
        {
            if (location == "1")
            {
                return ScriptLocation.Head;
            }
            else if (location == "2")
            {
                return ScriptLocation.Body;
            }
            else
            {
                return ScriptLocation.None;
            }
        }

        /// <summary>
        /// Head → "1", Body → "2". ScriptLocation.None gives "none".
        /// </summary>
        internal static string ParseScriptLocation(ScriptLocation location)
        {
            if (location == ScriptLocation.Head)
            {
                return "1";
            }
            else if (location == ScriptLocation.Body)
            {
                return "2";
            }
            else
            {
                return "none";
            }
        }

        /// <summary>
        /// Reads a position scheme from "static", "absolute" or "relative". Other text, e.g.
        /// "fixed", gives Position.None.
        /// </summary>
        internal static Position ParsePosition(string position)
        {
            if (position == "static")
            {
                return Position.Static;
            }
            else if (position == "absolute")
            {
                return Position.Absolute;
            }
            else if (position == "relative")
            {
                return Position.Relative;
            }
            else
            {
                return Position.None;
            }
        }

        /// <summary>
        /// Each of the three members writes its lowercase name, which the reader accepts.
        /// Position.None gives "none".
        /// </summary>
        internal static string ParsePosition(Position position)
        {
            if (position == Position.Static)
            {
                return "static";
            }
            else if (position == Position.Absolute)
            {
                return "absolute";
            }
            else if (position == Position.Relative)
            {
                return "relative";
            }
            else
            {
                return "none";
            }
        }

        /// <summary>
        /// Reads visibility from "hidden", "inherit" or "visible". "collapse" or "Visible" gives
        /// Visibility.None.
        /// </summary>
        internal static Visibility ParseVisibility(string visibility)
        {
            if (visibility == "hidden")
            {
                return Visibility.Hidden;
            }
            else if (visibility == "inherit")
            {
                return Visibility.Inherit;
            }
            else if (visibility == "visible")
            {
                return Visibility.Visible;
            }
            else
            {
                return Visibility.None;
            }
        }

        /// <summary>
        /// Hidden → "hidden", Inherit → "inherit", Visible → "visible". Anything else gives "none".
        /// </summary>
        internal static string ParseVisibility(Visibility visibility)
        {
            if (visibility == Visibility.Hidden)
            {
                return "hidden";
            }
            else if (visibility == Visibility.Inherit)
            {
                return "inherit";
            }
            else if (visibility == Visibility.Visible)
            {
                return "visible";
            }
            else
            {
                return "none";
            }
        }

        /// <summary>
        /// Reads text direction from the abbreviations "ltr" and "rtl". Spelled-out forms like
        /// "left-to-right" give TextDirection.None.
        /// </summary>
        internal static TextDirection ParseTextDirection(string direction)
        {
            if (direction == "ltr")
            {
                return TextDirection.LeftToRight;
            }
            else if (direction == "rtl")
            {
                return TextDirection.RightToLeft;
            }
            else
            {
                return TextDirection.None;
            }
        }

        /// <summary>
        /// Writes the abbreviations back, LeftToRight → "ltr" and RightToLeft → "rtl".
        /// TextDirection.None gives "none".
        /// </summary>
        internal static string ParseTextDirection(TextDirection direction)
        {
            if (direction == TextDirection.LeftToRight)
            {
                return "ltr";
            }
            else if (direction == TextDirection.RightToLeft)
            {
                return "rtl";
            }
            else
            {
                return "none";
            }
        }

        /// <summary>
        /// Reads a text layout flow. "vertical" and "vertical-ideographic" are separate
        /// whole-string tests, so the hyphenated token is never taken as "vertical".
        /// </summary>
        internal static TextLayoutFlow ParseTextLayoutFlow(string flow)
        {
            if (flow == "horizontal")
            {
                return TextLayoutFlow.Horizontal;
            }
            else if (flow == "vertical")
            {
                return TextLayoutFlow.Vertical;
            }
            else if (flow == "vertical-ideographic")
            {
                return TextLayoutFlow.VerticalIdeographic;
            }
            else if (flow == "horizontal-ideographic")
            {
                return TextLayoutFlow.HorizontalIdeographic;
            }
            else
            {
                return TextLayoutFlow.None;
            }
        }

        /// <summary>
        /// Writes the four flow members as their tokens, e.g. HorizontalIdeographic →
        /// "horizontal-ideographic". TextLayoutFlow.None gives "none".
        /// </summary>
        internal static string ParseTextLayoutFlow(TextLayoutFlow flow)
        {
            if (flow == TextLayoutFlow.Horizontal)
            {
                return "horizontal";
            }
            else if (flow == TextLayoutFlow.Vertical)
            {
                return "vertical";
            }
            else if (flow == TextLayoutFlow.VerticalIdeographic)
            {
                return "vertical-ideographic";
            }
            else if (flow == TextLayoutFlow.HorizontalIdeographic)
            {
                return "horizontal-ideographic";
            }
            else
            {
                return "none";
            }
        }

        /// <summary>
        /// Reads a text rotation from "0", "90", "180" or "-90" as text. Other angles, including
        /// "270" (the same turn as "-90") and "+90", give TextRotation.None.
        /// </summary>
        internal static TextRotation ParseTextRotation(string rotation)
        {
            if (rotation == "0")
            {
                return TextRotation.Zero;
            }
            else if (rotation == "90")
            {
                return TextRotation.Ninety;
            }
            else if (rotation == "180")
            {
                return TextRotation.OneHundredEighty;
            }
            else if (rotation == "-90")
            {
                return TextRotation.MinusNinety;
            }
            else
            {
                return TextRotation.None;
            }
        }

        /// <summary>
        /// Writes rotation degrees as text, e.g. MinusNinety → "-90" → MinusNinety. Its fallback
        /// differs from every other writer here, as described at the return below.
        /// </summary>
        internal static string ParseTextRotation(TextRotation rotation)
        {
            if (rotation == TextRotation.Zero)
            {
                return "0";
            }
            else if (rotation == TextRotation.Ninety)
            {
                return "90";
            }
            else if (rotation == TextRotation.OneHundredEighty)
            {
                return "180";
            }
            else if (rotation == TextRotation.MinusNinety)
            {
                return "-90";
            }
            else
            {
                // The fallback is "0", the same token Zero writes. So TextRotation.None written
                // and read again comes back as Zero, and None does not survive a round trip.
                return "0";
            }
        }

        /// <summary>
        /// Reads a font style from "normal", "italic" or "oblique". "Italic" with a capital gives
        /// FontStyle.None.
        /// </summary>
        internal static FontStyle ParseFontStyle(string style)
        {
            if (style == "normal")
            {
                return FontStyle.Normal;
            }
            else if (style == "italic")
            {
                return FontStyle.Italic;
            }
            else if (style == "oblique")
            {
                return FontStyle.Oblique;
            }
            else
            {
                return FontStyle.None;
            }
        }

        /// <summary>
        /// Normal → "normal", Italic → "italic", Oblique → "oblique". FontStyle.None gives "none".
        /// </summary>
        internal static string ParseFontStyle(FontStyle style)
        {
            if (style == FontStyle.Normal)
            {
                return "normal";
            }
            else if (style == FontStyle.Italic)
            {
                return "italic";
            }
            else if (style == FontStyle.Oblique)
            {
                return "oblique";
            }
            else
            {
                return "none";
            }
        }

        /// <summary>
        /// Recognizes only "bottom-to-top". Every other value, including the reverse
        /// "top-to-bottom", gives AlternateTextLayoutFlow.None.
        /// </summary>
        internal static AlternateTextLayoutFlow ParseAlternateTextLayoutFlow(string flow)
        {
            if (flow == "bottom-to-top")
            {
                return AlternateTextLayoutFlow.BottomToTop;
            }
            else
            {
                return AlternateTextLayoutFlow.None;
            }
        }

        /// <summary>
        /// BottomToTop → "bottom-to-top"; anything else → "none".
        /// </summary>
        internal static string ParseAlternateTextLayoutFlow(AlternateTextLayoutFlow flow)
        {
            if (flow == AlternateTextLayoutFlow.BottomToTop)
            {
                return "bottom-to-top";
            }
            else
            {
                return "none";
            }
        }

        /// <summary>
        /// Recognizes only "context". Any other text gives AlternateTextDirection.None.
        /// </summary>
        internal static AlternateTextDirection ParseAlternateTextDirection(string direction)
        {
            if (direction == "context")
            {
                return AlternateTextDirection.Context;
            }
            else
            {
                return AlternateTextDirection.None;
            }
        }

        /// <summary>
        /// Context → "context"; anything else → "none".
        /// </summary>
        internal static string ParseAlternateTextDirection(AlternateTextDirection direction)
        {
            if (direction == AlternateTextDirection.Context)
            {
                return "context";
            }
            else
            {
                return "none";
            }
        }

        /// <summary>
        /// Reads a font variant from "normal" or the hyphenated "small-caps". "smallcaps" gives
        /// FontVariant.None.
        /// </summary>
        internal static FontVariant ParseFontVariant(string variant)
        {
            if (variant == "normal")
            {
                return FontVariant.Normal;
            }
            else if (variant == "small-caps")
            {
                return FontVariant.SmallCaps;
            }
            else
            {
                return FontVariant.None;
            }
        }

        /// <summary>
        /// Normal → "normal", SmallCaps → "small-caps". FontVariant.None gives "none".
        /// </summary>
        internal static string ParseFontVariant(FontVariant variant)
        {
            if (variant == FontVariant.Normal)
            {
                return "normal";
            }
            else if (variant == FontVariant.SmallCaps)
            {
                return "small-caps";
            }
            else
            {
                return "none";
            }
        }

        /// <summary>
        /// Reads the spacing mode from "tightening" or "tracking". Other text gives
        /// TextSpacingMode.None.
        /// </summary>
        internal static TextSpacingMode ParseTextSpacingMode(string mode)
        {
            if (mode == "tightening")
            {
                return TextSpacingMode.Tightening;
            }
            else if (mode == "tracking")
            {
                return TextSpacingMode.Tracking;
            }
            else
            {
                return TextSpacingMode.None;
            }
        }

        /// <summary>
        /// Tightening → "tightening", Tracking → "tracking". TextSpacingMode.None gives "none".
        /// </summary>
        internal static string ParseTextSpacingMode(TextSpacingMode mode)
        {
            if (mode == TextSpacingMode.Tightening)
            {
                return "tightening";
            }
            else if (mode == TextSpacingMode.Tracking)
            {
                return "tracking";
            }
            else
            {
                return "none";
            }
        }

        /// <summary>
        /// Reads an extrusion plane from the uppercase pairs "XY", "YZ" and "ZX". Lowercase "xy"
        /// gives ExtrusionPlane.None here, the reverse of ParseFlip, and "XZ" is not accepted
        /// because only these three letter orders are listed.
        /// </summary>
        internal static ExtrusionPlane ParseExtrusionPlane(string plane)
        {
            if (plane == "XY")
            {
                return ExtrusionPlane.XY;
            }
            else if (plane == "YZ")
            {
                return ExtrusionPlane.YZ;
            }
            else if (plane == "ZX")
            {
                return ExtrusionPlane.ZX;
            }
            else
            {
                return ExtrusionPlane.None;
            }
        }

        /// <summary>
        /// Writes uppercase pairs, e.g. ZX → "ZX" → ZX. ExtrusionPlane.None gives lowercase "none".
        /// </summary>
        internal static string ParseExtrusionPlane(ExtrusionPlane plane)
        {
            if (plane == ExtrusionPlane.XY)
            {
                return "XY";
            }
            else if (plane == ExtrusionPlane.YZ)
            {
                return "YZ";
            }
            else if (plane == ExtrusionPlane.ZX)
            {
                return "ZX";
            }
            else
            {
                return "none";
            }
        }

        /// <summary>
        /// Reads an extrusion rendering type. "boundingCube" and "wireFrame" are camel-cased, so
        /// "wireframe" or "WireFrame" gives ExtrusionRenderingType.None.
        /// </summary>
        internal static ExtrusionRenderingType ParseExtrusionRenderingType(string type)
        {
            if (type == "boundingCube")
            {
                return ExtrusionRenderingType.BoundingCube;
            }
            else if (type == "solid")
            {
                return ExtrusionRenderingType.Solid;
            }
            else if (type == "wireFrame")
            {
                return ExtrusionRenderingType.WireFrame;
            }
            else
            {
                return ExtrusionRenderingType.None;
            }
        }

        /// <summary>
        /// BoundingCube → "boundingCube", Solid → "solid", WireFrame → "wireFrame".
        /// ExtrusionRenderingType.None gives "none".
        /// </summary>
        internal static string ParseExtrusionRenderingType(ExtrusionRenderingType type)
        {
            if (type == ExtrusionRenderingType.BoundingCube)
            {
                return "boundingCube";
            }
            else if (type == ExtrusionRenderingType.Solid)
            {
                return "solid";
            }
            else if (type == ExtrusionRenderingType.WireFrame)
            {
                return "wireFrame";
            }
            else
            {
                return "none";
            }
        }

        /// <summary>
        /// Reads a black-and-white mode from twelve tokens with uneven casing and wording.
        /// "grayScale" has a capital S while "lightGrayscale" does not, "inverseGray" gives
        /// InverseGrayscale, and "undrawn" gives DoNotShow. Any other spelling, such as "grayscale"
        /// or "inverseGrayscale", gives BlackWhiteMode.None.
        /// </summary>
        internal static BlackWhiteMode ParseBlackWhiteMode(string mode)
        {
            if (mode == "auto")
            {
                return BlackWhiteMode.Auto;
            }
            else if (mode == "black")
            {
                return BlackWhiteMode.Black;
            }
            else if (mode == "blackTextAndLines")
            {
                return BlackWhiteMode.BlackTextAndLines;
            }
            else if (mode == "color")
            {
                return BlackWhiteMode.Color;
            }
            else if (mode == "grayOutline")
            {
                return BlackWhiteMode.GrayOutline;
            }
            else if (mode == "grayScale")
            {
                return BlackWhiteMode.Grayscale;
            }
            else if (mode == "hide")
            {
                return BlackWhiteMode.Hide;
            }
            else if (mode == "highContrast")
            {
                return BlackWhiteMode.HighContrast;
            }
            else if (mode == "inverseGray")
            {
                return BlackWhiteMode.InverseGrayscale;
            }
            else if (mode == "lightGrayscale")
            {
                return BlackWhiteMode.LightGrayscale;
            }
            else if (mode == "undrawn")
            {
                return BlackWhiteMode.DoNotShow;
            }
            else if (mode == "white")
            {
                return BlackWhiteMode.White;
            }
            else
            {
                return BlackWhiteMode.None;
            }
        }

        /// <summary>
        /// Writes the exact spellings the reader expects, e.g. Grayscale → "grayScale" and
        /// InverseGrayscale → "inverseGray", so each listed member reads back unchanged.
        /// BlackWhiteMode.None gives "none".
        /// </summary>
        internal static string ParseBlackWhiteMode(BlackWhiteMode mode)
        {
            if (mode == BlackWhiteMode.Auto)
            {
                return "auto";
            }
            else if (mode == BlackWhiteMode.Black)
            {
                return "black";
            }
            else if (mode == BlackWhiteMode.BlackTextAndLines)
            {
                return "blackTextAndLines";
            }
            else if (mode == BlackWhiteMode.Color)
            {
                return "color";
            }
            else if (mode == BlackWhiteMode.GrayOutline)
            {
                return "grayOutline";
            }
            else if (mode == BlackWhiteMode.Grayscale)
            {
                return "grayScale";
            }
            else if (mode == BlackWhiteMode.Hide)
            {
                return "hide";
            }
            else if (mode == BlackWhiteMode.HighContrast)
            {
                return "highContrast";
            }
            else if (mode == BlackWhiteMode.InverseGrayscale)
            {
                return "inverseGray";
            }
            else if (mode == BlackWhiteMode.LightGrayscale)
            {
                return "lightGrayscale";
            }
            else if (mode == BlackWhiteMode.DoNotShow)
            {
                return "undrawn";
            }
            else if (mode == BlackWhiteMode.White)
            {
                return "white";
            }
            else
            {
                return "none";
            }
        }

        /// <summary>
        /// Reads an inset mode from "auto" or "custom", the same strings ParseColorMode accepts,
        /// but returns InsetMode.
        /// </summary>
        internal static InsetMode ParseInsetMode(string mode)
        {
            if (mode == "auto")
            {
                return InsetMode.Auto;
            }
            else if (mode == "custom")
            {
                return InsetMode.Custom;
            }
            else
            {
                return InsetMode.None;
            }
        }

        /// <summary>
        /// Auto → "auto", Custom → "custom". InsetMode.None gives "none".
        /// </summary>
        internal static string ParseInsetMode(InsetMode mode)
        {
            if (mode == InsetMode.Auto)
            {
                return "auto";
            }
            else if (mode == InsetMode.Custom)
            {
                return "custom";
            }
            else
            {
                return "none";
            }
        }

        /// <summary>
        /// Reads horizontal alignment from "center", "left" or "right". "middle", which
        /// ParseAlignmentType accepts, gives HorizontalAlignmentType.None here.
        /// </summary>
        internal static HorizontalAlignmentType ParseHorizontalAlignmentType(string type)
        {
            if (type == "center")
            {
                return HorizontalAlignmentType.Center;
            }
            else if (type == "left")
            {
                return HorizontalAlignmentType.Left;
            }
            else if (type == "right")
            {
                return HorizontalAlignmentType.Right;
            }
            else
            {
                return HorizontalAlignmentType.None;
            }
        }

        /// <summary>
        /// Each member writes its lowercase name, e.g. Center → "center" → Center. Unlisted values
        /// give "none".
        /// </summary>
        internal static string ParseHorizontalAlignmentType(HorizontalAlignmentType type)
        {
            if (type == HorizontalAlignmentType.Center)
            {
                return "center";
            }
            else if (type == HorizontalAlignmentType.Left)
            {
                return "left";
            }
            else if (type == HorizontalAlignmentType.Right)
            {
                return "right";
            }
            else
            {
                return "none";
            }
        }

        /// <summary>
        /// Reads a connector type from "curved", "elbow" or "straight". Any other text gives
        /// ConnectorType.None.
        /// </summary>
        internal static ConnectorType ParseConnectorType(string type)
        {
            if (type == "curved")
            {
                return ConnectorType.Curved;
            }
            else if (type == "elbow")
            {
                return ConnectorType.Elbow;
            }
            else if (type == "straight")
            {
                return ConnectorType.Straight;
            }
            else
            {
                return ConnectorType.None;
            }
        }

        /// <summary>
        /// Curved → "curved", Elbow → "elbow", Straight → "straight". ConnectorType.None gives
        /// "none".
        /// </summary>
        internal static string ParseConnectorType(ConnectorType type)
        {
            if (type == ConnectorType.Curved)
            {
                return "curved";
            }
            else if (type == ConnectorType.Elbow)
            {
                return "elbow";
            }
            else if (type == ConnectorType.Straight)
            {
                return "straight";
            }
            else
            {
                return "none";
            }
        }

        /// <summary>
        /// Reads vertical text alignment from capitalized tokens, unlike most lowercase readers in
        /// this class. "Top" gives Top, but "top" gives VerticalTextAlignment.None.
        /// </summary>
        internal static VerticalTextAlignment ParseVerticalTextAlignment(string alignment)
        {
            if (alignment == "Top")
            {
                return VerticalTextAlignment.Top;
            }
            else if (alignment == "Justify")
            {
                return VerticalTextAlignment.Justify;
            }
            else if (alignment == "Center")
            {
                return VerticalTextAlignment.Center;
            }
            else if (alignment == "Bottom")
            {
                return VerticalTextAlignment.Bottom;
            }
            else if (alignment == "Distributed")
            {
                return VerticalTextAlignment.Distributed;
            }
            else
            {
                return VerticalTextAlignment.None;
            }
        }

        /// <summary>
        /// Returns capitalized tokens such as "Distributed", while the fallback stays lowercase
        /// "none". Reading "none" back gives None through the reader's fallback.
        /// </summary>
        internal static string ParseVerticalTextAlignment(VerticalTextAlignment alignment)
        {
            if (alignment == VerticalTextAlignment.Top)
            {
                return "Top";
            }
            else if (alignment == VerticalTextAlignment.Justify)
            {
                return "Justify";
            }
            else if (alignment == VerticalTextAlignment.Center)
            {
                return "Center";
            }
            else if (alignment == VerticalTextAlignment.Bottom)
            {
                return "Bottom";
            }
            else if (alignment == VerticalTextAlignment.Distributed)
            {
                return "Distributed";
            }
            else
            {
                return "none";
            }
        }

        /// <summary>
        /// Reads horizontal text alignment from capitalized tokens. "Justify", "Center" and
        /// "Distributed" are also valid for the vertical reader, while "Left" and "Right" belong
        /// only to this one. "Top" gives HorizontalTextAlignment.None here.
        /// </summary>
        internal static HorizontalTextAlignment ParseHorizontalTextAlignment(string alignment)
        {
            if (alignment == "Left")
            {
                return HorizontalTextAlignment.Left;
            }
            else if (alignment == "Justify")
            {
                return HorizontalTextAlignment.Justify;
            }
            else if (alignment == "Center")
            {
                return HorizontalTextAlignment.Center;
            }
            else if (alignment == "Right")
            {
                return HorizontalTextAlignment.Right;
            }
            else if (alignment == "Distributed")
            {
                return HorizontalTextAlignment.Distributed;
            }
            else
            {
                return HorizontalTextAlignment.None;
            }
        }

        /// <summary>
        /// Left → "Left", Justify → "Justify", Center → "Center", Right → "Right", Distributed →
        /// "Distributed". Unlisted values give lowercase "none".
        /// </summary>
        internal static string ParseHorizontalTextAlignment(HorizontalTextAlignment alignment)
        {
            if (alignment == HorizontalTextAlignment.Left)
            {
                return "Left";
            }
            else if (alignment == HorizontalTextAlignment.Justify)
            {
                return "Justify";
            }
            else if (alignment == HorizontalTextAlignment.Center)
            {
                return "Center";
            }
            else if (alignment == HorizontalTextAlignment.Right)
            {
                return "Right";
            }
            else if (alignment == HorizontalTextAlignment.Distributed)
            {
                return "Distributed";
            }
            else
            {
                return "none";
            }
        }

        /// <summary>
        /// Reads a validation type from the digits "0" to "4" as text: Text, Integer, Number,
        /// Reference and Formula in that order. "5" or "-1" gives ValidationType.None.
        /// </summary>
        internal static ValidationType ParseValidationType(string type)
        {
            if (type == "0")
            {
                return ValidationType.Text;
            }
            else if (type == "1")
            {
                return ValidationType.Integer;
            }
            else if (type == "2")
            {
                return ValidationType.Number;
            }
            else if (type == "3")
            {
                return ValidationType.Reference;
            }
            else if (type == "4")
            {
                return ValidationType.Formula;
            }
            else
            {
                return ValidationType.None;
            }
        }

        /// <summary>
        /// Writes the digit for each listed member, e.g. Formula → "4" → Formula.
        /// ValidationType.None gives the word "none".
        /// </summary>
        internal static string ParseValidationType(ValidationType type)
        {
            if (type == ValidationType.Text)
            {
                return "0";
            }
            else if (type == ValidationType.Integer)
            {
                return "1";
            }
            else if (type == ValidationType.Number)
            {
                return "2";
            }
            else if (type == ValidationType.Reference)
            {
                return "3";
            }
            else if (type == ValidationType.Formula)
            {
                return "4";
            }
            else
            {
                return "none";
            }
        }

        /// <summary>
        /// Reads a selection type from "Single", "Multi" or "Extend", capitalized and
        /// case-sensitive. "single" gives SelectionType.None.
        /// </summary>
        internal static SelectionType ParseSelectionType(string type)
        {
            if (type == "Single")
            {
                return SelectionType.Single;
            }
            else if (type == "Multi")
            {
                return SelectionType.Multi;
            }
            else if (type == "Extend")
            {
                return SelectionType.Extend;
            }
            else
            {
                return SelectionType.None;
            }
        }

        /// <summary>
        /// Single → "Single", Multi → "Multi", Extend → "Extend". SelectionType.None gives
        /// lowercase "none".
        /// </summary>
        internal static string ParseSelectionType(SelectionType type)
        {
            if (type == SelectionType.Single)
            {
                return "Single";
            }
            else if (type == SelectionType.Multi)
            {
                return "Multi";
            }
            else if (type == SelectionType.Extend)
            {
                return "Extend";
            }
            else
            {
                return "none";
            }
        }

        /// <summary>
        /// Reads an extrusion type from "parallel" or "perspective". Any other text gives
        /// ExtrusionType.None.
        /// </summary>
        internal static ExtrusionType ParseExtrusionType(string type)
        {
            if (type == "parallel")
            {
                return ExtrusionType.Parallel;
            }
            else if (type == "perspective")
            {
                return ExtrusionType.Perspective;
            }
            else
            {
                return ExtrusionType.None;
            }
        }

        /// <summary>
        /// Parallel → "parallel", Perspective → "perspective". ExtrusionType.None gives "none".
        /// </summary>
        internal static string ParseExtrusionType(ExtrusionType type)
        {
            if (type == ExtrusionType.Parallel)
            {
                return "parallel";
            }
            else if (type == ExtrusionType.Perspective)
            {
                return "perspective";
            }
            else
            {
                return "none";
            }
        }

        /// <summary>
        /// Reads a fill method. "linear sigma" is a single token with exactly one space, so "linear
        /// sigma" with two spaces or "sigma linear" gives FillMethod.None. The earlier "linear"
        /// test compares the whole string, so it never matches "linear sigma".
        /// </summary>
        internal static FillMethod ParseFillMethod(string method)
        {
            if (method == "any")
            {
                return FillMethod.Any;
            }
            else if (method == "linear")
            {
                return FillMethod.Linear;
            }
            else if (method == "linear sigma")
            {
                return FillMethod.LinearSigma;
            }
            else if (method == "sigma")
            {
                return FillMethod.Sigma;
            }
            else
            {
                return FillMethod.None;
            }
        }

        /// <summary>
        /// LinearSigma → "linear sigma" keeps the single space, so the text reads back through the
        /// reader to LinearSigma. FillMethod.None gives "none".
        /// </summary>
        internal static string ParseFillMethod(FillMethod method)
        {
            if (method == FillMethod.Any)
            {
                return "any";
            }
            else if (method == FillMethod.Linear)
            {
                return "linear";
            }
            else if (method == FillMethod.LinearSigma)
            {
                return "linear sigma";
            }
            else if (method == FillMethod.Sigma)
            {
                return "sigma";
            }
            else
            {
                return "none";
            }
        }

        /// <summary>
        /// Reads an image aspect from "atLeast", "atMost" or "ignore", where "ignore" gives
        /// IgnoreAspectRatio. "AtLeast" with a capital gives ImageAspect.None.
        /// </summary>
        internal static ImageAspect ParseImageAspect(string aspect)
        {
            if (aspect == "atLeast")
            {
                return ImageAspect.AtLeast;
            }
            else if (aspect == "atMost")
            {
                return ImageAspect.AtMost;
            }
            else if (aspect == "ignore")
            {
                return ImageAspect.IgnoreAspectRatio;
            }
            else
            {
                return ImageAspect.None;
            }
        }

        /// <summary>
        /// AtLeast → "atLeast", AtMost → "atMost", IgnoreAspectRatio → "ignore". ImageAspect.None
        /// gives "none".
        /// </summary>
        internal static string ParseImageAspect(ImageAspect aspect)
        {
            if (aspect == ImageAspect.AtLeast)
            {
                return "atLeast";
            }
            else if (aspect == ImageAspect.AtMost)
            {
                return "atMost";
            }
            else if (aspect == ImageAspect.IgnoreAspectRatio)
            {
                return "ignore";
            }
            else
            {
                return "none";
            }
        }

        /// <summary>
        /// Reads an arrow length from "long", "medium" or "short". "medium" is also an arrow width
        /// token, but this method returns StrokeArrowLength.Medium.
        /// </summary>
        internal static StrokeArrowLength ParseStrokeArrowLength(string length)
        {
            if (length == "long")
            {
                return StrokeArrowLength.Long;
            }
            else if (length == "medium")
            {
                return StrokeArrowLength.Medium;
            }
            else if (length == "short")
            {
                return StrokeArrowLength.Short;
            }
            else
            {
                return StrokeArrowLength.None;
            }
        }

        /// <summary>
        /// Long → "long", Medium → "medium", Short → "short". StrokeArrowLength.None gives "none".
        /// </summary>
        internal static string ParseStrokeArrowLength(StrokeArrowLength length)
        {
            if (length == StrokeArrowLength.Long)
            {
                return "long";
            }
            else if (length == StrokeArrowLength.Medium)
            {
                return "medium";
            }
            else if (length == StrokeArrowLength.Short)
            {
                return "short";
            }
            else
            {
                return "none";
            }
        }

        /// <summary>
        /// Writes an arrow head type. The writer comes before its reader here, which makes no
        /// difference to either. Block → "block", Oval → "oval", and StrokeArrowType.None gives
        /// "none".
        /// </summary>
        internal static string ParseStrokeArrowType(StrokeArrowType type)
        {
            if (type == StrokeArrowType.Block)
            {
                return "block";
            }
            else if (type == StrokeArrowType.Classic)
            {
                return "classic";
            }
            else if (type == StrokeArrowType.Diamond)
            {
                return "diamond";
            }
            else if (type == StrokeArrowType.Open)
            {
                return "open";
            }
            else if (type == StrokeArrowType.Oval)
            {
                return "oval";
            }
            else
            {
                return "none";
            }
        }

        /// <summary>
        /// Reads the five lowercase arrow head tokens back to the members the writer above takes
        /// them from. Other text, e.g. "arrow", gives StrokeArrowType.None.
        /// </summary>
        internal static StrokeArrowType ParseStrokeArrowType(string type)
        {
            if (type == "block")
            {
                return StrokeArrowType.Block;
            }
            else if (type == "classic")
            {
                return StrokeArrowType.Classic;
            }
            else if (type == "diamond")
            {
                return StrokeArrowType.Diamond;
            }
            else if (type == "open")
            {
                return StrokeArrowType.Open;
            }
            else if (type == "oval")
            {
                return StrokeArrowType.Oval;
            }
            else
            {
                return StrokeArrowType.None;
            }
        }

        /// <summary>
        /// Reads a stroke line style. "single", "thickBetweenThin", "thickThin" and "thinThick"
        /// also appear in ParseBorderType but give StrokeLineStyle members here. "thinThin" exists
        /// only here, and "double", valid for borders, gives StrokeLineStyle.None.
        /// </summary>
        internal static StrokeLineStyle ParseStrokeLineStyle(string style)
        {
            if (style == "single")
            {
                return StrokeLineStyle.Single;
            }
            else if (style == "thickBetweenThin")
            {
                return StrokeLineStyle.ThickBetweenThin;
            }
            else if (style == "thickThin")
            {
                return StrokeLineStyle.ThickThin;
            }
            else if (style == "thinThick")
            {
                return StrokeLineStyle.ThinThick;
            }
            else if (style == "thinThin")
            {
                return StrokeLineStyle.ThinThin;
            }
            else
            {
                return StrokeLineStyle.None;
            }
        }

        /// <summary>
        /// Writes each listed line style as the token the reader accepts, e.g. ThinThin →
        /// "thinThin". StrokeLineStyle.None gives "none".
        /// </summary>
        internal static string ParseStrokeLineStyle(StrokeLineStyle style)
        {
            if (style == StrokeLineStyle.Single)
            {
                return "single";
            }
            else if (style == StrokeLineStyle.ThickBetweenThin)
            {
                return "thickBetweenThin";
            }
            else if (style == StrokeLineStyle.ThickThin)
            {
                return "thickThin";
            }
            else if (style == StrokeLineStyle.ThinThick)
            {
                return "thinThick";
            }
            else if (style == StrokeLineStyle.ThinThin)
            {
                return "thinThin";
            }
            else
            {
                return "none";
            }
        }

        /// <summary>
        /// Reads a join style from "bevel", "miter" or "round". "mitre" gives StrokeJoinStyle.None.
        /// </summary>
        internal static StrokeJoinStyle ParseStrokeJoinStyle(string style)
        {
            if (style == "bevel")
            {
                return StrokeJoinStyle.Bevel;
            }
            else if (style == "miter")
            {
                return StrokeJoinStyle.Miter;
            }
            else if (style == "round")
            {
                return StrokeJoinStyle.Round;
            }
            else
            {
                return StrokeJoinStyle.None;
            }
        }

        /// <summary>
        /// Bevel → "bevel", Miter → "miter", Round → "round". StrokeJoinStyle.None gives "none".
        /// </summary>
        internal static string ParseStrokeJoinStyle(StrokeJoinStyle style)
        {
            if (style == StrokeJoinStyle.Bevel)
            {
                return "bevel";
            }
            else if (style == StrokeJoinStyle.Miter)
            {
                return "miter";
            }
            else if (style == StrokeJoinStyle.Round)
            {
                return "round";
            }
            else
            {
                return "none";
            }
        }

        /// <summary>
        /// Reads an end cap from "flat", "round" or "square". "butt" gives StrokeEndCapType.None.
        /// </summary>
        internal static StrokeEndCapType ParseStrokeEndCapType(string type)
        {
            if (type == "flat")
            {
                return StrokeEndCapType.Flat;
            }
            else if (type == "round")
            {
                return StrokeEndCapType.Round;
            }
            else if (type == "square")
            {
                return StrokeEndCapType.Square;
            }
            else
            {
                return StrokeEndCapType.None;
            }
        }

        /// <summary>
        /// Flat → "flat", Round → "round", Square → "square". StrokeEndCapType.None gives "none".
        /// </summary>
        internal static string ParseStrokeEndCapType(StrokeEndCapType type)
        {
            if (type == StrokeEndCapType.Flat)
            {
                return "flat";
            }
            else if (type == StrokeEndCapType.Round)
            {
                return "round";
            }
            else if (type == StrokeEndCapType.Square)
            {
                return "square";
            }
            else
            {
                return "none";
            }
        }

        /// <summary>
        /// Reads an arrow width from "medium", "narrow" or "wide". "long", valid for arrow length,
        /// gives StrokeArrowWidth.None here.
        /// </summary>
        internal static StrokeArrowWidth ParseStrokeArrowWidth(string width)
        {
            if (width == "medium")
            {
                return StrokeArrowWidth.Medium;
            }
            else if (width == "narrow")
            {
                return StrokeArrowWidth.Narrow;
            }
            else if (width == "wide")
            {
                return StrokeArrowWidth.Wide;
            }
            else
            {
                return StrokeArrowWidth.None;
            }
        }

        /// <summary>
        /// Medium → "medium", Narrow → "narrow", Wide → "wide". StrokeArrowWidth.None gives "none".
        /// </summary>
        internal static string ParseStrokeArrowWidth(StrokeArrowWidth width)
        {
            if (width == StrokeArrowWidth.Medium)
            {
                return "medium";
            }
            else if (width == StrokeArrowWidth.Narrow)
            {
                return "narrow";
            }
            else if (width == StrokeArrowWidth.Wide)
            {
                return "wide";
            }
            else
            {
                return "none";
            }
        }

        /// <summary>
        /// Reads a clipboard format. "Pict" gives EnhancedMetafile here, while ParseObjectType maps
        /// the same token to Image. "PictOld", "PictPrint" and "PictScreen" are separate
        /// whole-string tests, so none of them is taken as "Pict".
        /// </summary>
        internal static ClipboardFormatType ParseClipboardFormatType(string type)
        {
            if (type == "Bitmap")
            {
                return ClipboardFormatType.Bitmap;
            }
            else if (type == "Pict")
            {
                return ClipboardFormatType.EnhancedMetafile;
            }
            else if (type == "PictOld")
            {
                return ClipboardFormatType.WindowsMetafile;
            }
            else if (type == "PictPrint")
            {
                return ClipboardFormatType.PrinterPicture;
            }
            else if (type == "PictScreen")
            {
                return ClipboardFormatType.ScreenPicture;
            }
            else
            {
                return ClipboardFormatType.None;
            }
        }

        /// <summary>
        /// EnhancedMetafile → "Pict" → EnhancedMetafile, and WindowsMetafile → "PictOld" →
        /// WindowsMetafile. ClipboardFormatType.None gives lowercase "none".
        /// </summary>
        internal static string ParseClipboardFormatType(ClipboardFormatType type)
        {
            if (type == ClipboardFormatType.Bitmap)
            {
                return "Bitmap";
            }
            else if (type == ClipboardFormatType.EnhancedMetafile)
            {
                return "Pict";
            }
            else if (type == ClipboardFormatType.WindowsMetafile)
            {
                return "PictOld";
            }
            else if (type == ClipboardFormatType.PrinterPicture)
            {
                return "PictPrint";
            }
            else if (type == ClipboardFormatType.ScreenPicture)
            {
                return "PictScreen";
            }
            else
            {
                return "none";
            }
        }

        /// <summary>
        /// Reads a shadow type from all-lowercase tokens, including "shaperelative" and
        /// "drawingrelative". The camel-cased "shapeRelative" gives ShadowType.None.
        /// </summary>
        internal static ShadowType ParseShadowType(string type)
        {
            if (type == "single")
            {
                return ShadowType.Single;
            }
            else if (type == "double")
            {
                return ShadowType.Double;
            }
            else if (type == "perspective")
            {
                return ShadowType.Perspective;
            }
            else if (type == "shaperelative")
            {
                return ShadowType.ShapeRelative;
            }
            else if (type == "drawingrelative")
            {
                return ShadowType.DrawingRelative;
            }
            else if (type == "emboss")
            {
                return ShadowType.Emboss;
            }
            else
            {
                return ShadowType.None;
            }
        }

        /// <summary>
        /// ShapeRelative → "shaperelative" and DrawingRelative → "drawingrelative" keep the
        /// all-lowercase form the reader needs. ShadowType.None gives "none".
        /// </summary>
        internal static string ParseShadowType(ShadowType type)
        {
            if (type == ShadowType.Single)
            {
                return "single";
            }
            else if (type == ShadowType.Double)
            {
                return "double";
            }
            else if (type == ShadowType.Perspective)
            {
                return "perspective";
            }
            else if (type == ShadowType.ShapeRelative)
            {
                return "shaperelative";
            }
            else if (type == ShadowType.DrawingRelative)
            {
                return "drawingrelative";
            }
            else if (type == ShadowType.Emboss)
            {
                return "emboss";
            }
            else
            {
                return "none";
            }
        }

        /// <summary>
        /// Reads a connection type: "custom" gives Custom, "rect" gives Four and "segments" gives
        /// EditPoint. Other text gives ConnectType.None.
        /// </summary>
        internal static ConnectType ParseConnectType(string type)
        {
            if (type == "custom")
            {
                return ConnectType.Custom;
            }
            else if (type == "rect")
            {
                return ConnectType.Four;
            }
            else if (type == "segments")
            {
                return ConnectType.EditPoint;
            }
            else
            {
                return ConnectType.None;
            }
        }

        /// <summary>
        /// Four → "rect" and EditPoint → "segments" undo the reader's renaming, and Custom →
        /// "custom". ConnectType.None gives "none".
        /// </summary>
        internal static string ParseConnectType(ConnectType type)
        {
            if (type == ConnectType.Custom)
            {
                return "custom";
            }
            else if (type == ConnectType.Four)
            {
                return "rect";
            }
            else if (type == ConnectType.EditPoint)
            {
                return "segments";
            }
            else
            {
                return "none";
            }
        }

        /// <summary>
        /// Reads an OLE draw aspect from "Content" or "Icon", capitalized. "content" gives
        /// OleDrawAspect.None.
        /// </summary>
        internal static OleDrawAspect ParseOleDrawAspect(string aspect)
        {
            if (aspect == "Content")
            {
                return OleDrawAspect.Content;
            }
            else if (aspect == "Icon")
            {
                return OleDrawAspect.Icon;
            }
            else
            {
                return OleDrawAspect.None;
            }
        }

        /// <summary>
        /// Content → "Content", Icon → "Icon". OleDrawAspect.None gives lowercase "none".
        /// </summary>
        internal static string ParseOleDrawAspect(OleDrawAspect aspect)
        {
            if (aspect == OleDrawAspect.Content)
            {
                return "Content";
            }
            else if (aspect == OleDrawAspect.Icon)
            {
                return "Icon";
            }
            else
            {
                return "none";
            }
        }

        /// <summary>
        /// Reads an OLE update mode from "Always" or "OnCall", capitalized. "OnSave" or "always"
        /// gives OleUpdateMode.None.
        /// </summary>
        internal static OleUpdateMode ParseOleUpdateMode(string mode)
        {
            if (mode == "Always")
            {
                return OleUpdateMode.Always;
            }
            else if (mode == "OnCall")
            {
                return OleUpdateMode.OnCall;
            }
            else
            {
                return OleUpdateMode.None;
            }
        }

        /// <summary>
        /// Always → "Always", OnCall → "OnCall". OleUpdateMode.None gives lowercase "none".
        /// </summary>
        internal static string ParseOleUpdateMode(OleUpdateMode mode)
        {
            if (mode == OleUpdateMode.Always)
            {
                return "Always";
            }
            else if (mode == OleUpdateMode.OnCall)
            {
                return "OnCall";
            }
            else
            {
                return "none";
            }
        }

        /// <summary>
        /// Reads an alignment from six lowercase tokens. "center" and "middle" are kept as separate
        /// members, so "middle" gives Middle and is never folded into Center.
        /// </summary>
        internal static AlignmentType ParseAlignmentType(string type)
        {
            if (type == "bottom")
            {
                return AlignmentType.Bottom;
            }
            else if (type == "center")
            {
                return AlignmentType.Center;
            }
            else if (type == "left")
            {
                return AlignmentType.Left;
            }
            else if (type == "middle")
            {
                return AlignmentType.Middle;
            }
            else if (type == "right")
            {
                return AlignmentType.Right;
            }
            else if (type == "top")
            {
                return AlignmentType.Top;
            }
            else
            {
                return AlignmentType.None;
            }
        }

        /// <summary>
        /// Writes each alignment member as its lowercase name, e.g. Middle → "middle" → Middle.
        /// AlignmentType.None gives "none".
        /// </summary>
        internal static string ParseAlignmentType(AlignmentType type)
        {
            if (type == AlignmentType.Bottom)
            {
                return "bottom";
            }
            else if (type == AlignmentType.Center)
            {
                return "center";
            }
            else if (type == AlignmentType.Left)
            {
                return "left";
            }
            else if (type == AlignmentType.Middle)
            {
                return "middle";
            }
            else if (type == AlignmentType.Right)
            {
                return "right";
            }
            else if (type == AlignmentType.Top)
            {
                return "top";
            }
            else
            {
                return "none";
            }
        }

        /// <summary>
        /// Reads a rule type. "align" gives Alignment, and "arc", "callout" and "connector" give
        /// the members of the same name. "alignment" gives RuleType.None.
        /// </summary>
        internal static RuleType ParseRuleType(string type)
        {
            if (type == "align")
            {
                return RuleType.Alignment;
            }
            else if (type == "arc")
            {
                return RuleType.Arc;
            }
            else if (type == "callout")
            {
                return RuleType.Callout;
            }
            else if (type == "connector")
            {
                return RuleType.Connector;
            }
            else
            {
                return RuleType.None;
            }
        }

        /// <summary>
        /// Alignment → "align", not "alignment", so the reader can read it back. RuleType.None
        /// gives "none".
        /// </summary>
        internal static string ParseRuleType(RuleType type)
        {
            if (type == RuleType.Alignment)
            {
                return "align";
            }
            else if (type == RuleType.Arc)
            {
                return "arc";
            }
            else if (type == RuleType.Callout)
            {
                return "callout";
            }
            else if (type == RuleType.Connector)
            {
                return "connector";
            }
            else
            {
                return "none";
            }
        }

        /// <summary>
        /// Reads an OLE type: "Embed" gives EmbeddedObject and "Link" gives LinkedObject. Lowercase
        /// "embed" gives OleType.None.
        /// </summary>
        internal static OleType ParseOleType(string type)
        {
            if (type == "Embed")
            {
                return OleType.EmbeddedObject;
            }
            else if (type == "Link")
            {
                return OleType.LinkedObject;
            }
            else
            {
                return OleType.None;
            }
        }

        /// <summary>
        /// EmbeddedObject → "Embed", LinkedObject → "Link". OleType.None gives lowercase "none".
        /// </summary>
        internal static string ParseOleType(OleType type)
        {
            if (type == OleType.EmbeddedObject)
            {
                return "Embed";
            }
            else if (type == OleType.LinkedObject)
            {
                return "Link";
            }
            else
            {
                return "none";
            }
        }

        /// <summary>
        /// Reads an OLE link type. "EnhancedMetaFile" needs a capital F, so "EnhancedMetafile"
        /// gives OleLinkType.None. "Bitmap" gives BitmapImage here but Bitmap in
        /// ParseClipboardFormatType, and "Picture" gives OtherImage.
        /// </summary>
        internal static OleLinkType ParseOleLinkType(string type)
        {
            if (type == "Bitmap")
            {
                return OleLinkType.BitmapImage;
            }
            else if (type == "EnhancedMetaFile")
            {
                return OleLinkType.EnhancedMetafileImage;
            }
            else if (type == "Picture")
            {
                return OleLinkType.OtherImage;
            }
            else
            {
                return OleLinkType.None;
            }
        }

        /// <summary>
        /// EnhancedMetafileImage → "EnhancedMetaFile" keeps the capital F the reader needs.
        /// OleLinkType.None gives "none".
        /// </summary>
        internal static string ParseOleLinkType(OleLinkType type)
        {
            if (type == OleLinkType.BitmapImage)
            {
                return "Bitmap";
            }
            else if (type == OleLinkType.EnhancedMetafileImage)
            {
                return "EnhancedMetaFile";
            }
            else if (type == OleLinkType.OtherImage)
            {
                return "Picture";
            }
            else
            {
                return "none";
            }
        }

        /// <summary>
        /// Reads a callout type from all-lowercase tokens. "roundedrectangle" is one word, so
        /// "roundedRectangle" or "rounded-rectangle" gives CalloutType.None.
        /// </summary>
        internal static CalloutType ParseCalloutType(string type)
        {
            if (type == "rectangle")
            {
                return CalloutType.Rectangle;
            }
            else if (type == "roundedrectangle")
            {
                return CalloutType.RoundedRectangle;
            }
            else if (type == "oval")
            {
                return CalloutType.Oval;
            }
            else if (type == "cloud")
            {
                return CalloutType.Cloud;
            }
            else
            {
                return CalloutType.None;
            }
        }

        /// <summary>
        /// RoundedRectangle → "roundedrectangle" → RoundedRectangle. CalloutType.None gives "none".
        /// </summary>
        internal static string ParseCalloutType(CalloutType type)
        {
            if (type == CalloutType.Rectangle)
            {
                return "rectangle";
            }
            else if (type == CalloutType.RoundedRectangle)
            {
                return "roundedrectangle";
            }
            else if (type == CalloutType.Oval)
            {
                return "oval";
            }
            else if (type == CalloutType.Cloud)
            {
                return "cloud";
            }
            else
            {
                return "none";
            }
        }

        /// <summary>
        /// Reads a fill type from nine tokens, most of which differ from the member names: "frame"
        /// gives StretchImage, "gradient" gives LinearGradient, "gradientCenter" gives
        /// CenteredRadialGradient, "pattern" gives ImagePattern and "tile" gives TiledImage. The
        /// "gradient" test compares the whole string, so "gradientRadial" goes to its own branch.
        /// </summary>
        internal static FillType ParseFillType(string type)
        {
            if (type == "background")
            {
                return FillType.Background;
            }
            else if (type == "frame")
            {
                return FillType.StretchImage;
            }
            else if (type == "gradient")
            {
                // Plain "gradient" gives LinearGradient, which the writer turns back into
                // "gradient" and not "gradientLinear".
                return FillType.LinearGradient;
            }
            else if (type == "gradientCenter")
            {
                return FillType.CenteredRadialGradient;
            }
            else if (type == "gradientRadial")
            {
                return FillType.RadialGradient;
            }
            else if (type == "gradientUnscaled")
            {
                return FillType.UnscaledGradient;
            }
            else if (type == "pattern")
            {
                return FillType.ImagePattern;
            }
            else if (type == "solid")
            {
                return FillType.Solid;
            }
            else if (type == "tile")
            {
                return FillType.TiledImage;
            }
            else
            {
                return FillType.None;
            }
        }

        /// <summary>
        /// Reverses the fill type mapping, e.g. StretchImage → "frame" and TiledImage → "tile", so
        /// each listed member reads back to itself. FillType.None and unlisted values give "none".
        /// </summary>
        internal static string ParseFillType(FillType type)
        {
            if (type == FillType.Background)
            {
                return "background";
            }
            else if (type == FillType.StretchImage)
            {
                return "frame";
            }
            else if (type == FillType.LinearGradient)
            {
                return "gradient";
            }
            else if (type == FillType.CenteredRadialGradient)
            {
                return "gradientCenter";
            }
            else if (type == FillType.RadialGradient)
            {
                return "gradientRadial";
            }
            else if (type == FillType.UnscaledGradient)
            {
                return "gradientUnscaled";
            }
            else if (type == FillType.ImagePattern)
            {
                return "pattern";
            }
            else if (type == FillType.Solid)
            {
                return "solid";
            }
            else if (type == FillType.TiledImage)
            {
                return "tile";
            }
            else
            {
                return "none";
            }
        }
    }
}
