/*
 * Converts between the text of VML attributes and the library's enum values. For each enum there
 * is a Parse method and, in every case except ParseBoolean, a matching Format method. A Parse
 * method compares its string against tokens fetched from jv.vtr by integer key, in a fixed if/else
 * chain, and returns the enum member paired with the first equal token; if nothing matches, it
 * returns that enum's None member. A Format method walks the same member-to-key pairing in
 * reverse, and an unlisted value gets a fallback token. The class keeps no state and every
 * comparison calls jv.vtr again, so the methods can be called in any order and from any caller.
 */
using System;

namespace Independentsoft.Office.Vml
{
	/// <summary>
	/// Every member is static and internal, so code elsewhere in the assembly calls these methods
	/// through the class name and never creates an instance.
	/// </summary>
	internal class VmlEnumConverter
	{
		/// <summary>
		/// Tests the input against nineteen keys, one per ObjectType member, and returns the member
		/// on the first equal token. String == is ordinal and case-sensitive, so input that differs
		/// only in letter case or by surrounding whitespace does not match and falls through to
		/// None.
		/// </summary>
		internal static ObjectType ParseObjectType(string value)
		{
			// Each else-if calls jv.vtr again, so an unrecognized value costs all nineteen lookups
			// before it reaches the fallback; a Button token costs one.
			if (value == jv.vtr(240289))
			{
				return ObjectType.Button;
			}
			else if (value == jv.vtr(240314))
			{
				return ObjectType.Checkbox;
			}
            else if (value == jv.vtr(240305))
			{
				return ObjectType.Dialog;
			}
            else if (value == jv.vtr(240266))
			{
				return ObjectType.DropdownBox;
			}
            else if (value == jv.vtr(240269))
			{
				return ObjectType.Edit;
			}
            else if (value == jv.vtr(240256))
			{
				return ObjectType.GroupBox;
			}
            else if (value == jv.vtr(240283))
			{
				return ObjectType.Group;
			}
            else if (value == jv.vtr(240285))
			{
				return ObjectType.Label;
			}
            else if (value == jv.vtr(240279))
			{
				return ObjectType.AuditingLine;
			}
            else if (value == jv.vtr(240233))
			{
				return ObjectType.List;
			}
            else if (value == jv.vtr(240236))
			{
				return ObjectType.Movie;
			}
            else if (value == jv.vtr(240230))
			{
				return ObjectType.Note;
			}
			else if (value == jv.vtr(240249))
			{
				// Key 240249 also feeds ParseClipboardFormatType, where it yields
				// EnhancedMetafile, so the same attribute text reads differently depending on
				// which parser the caller picks.
				return ObjectType.Image;
			}
			else if (value == jv.vtr(240252))
			{
				return ObjectType.RadioButton;
			}
			else if (value == jv.vtr(240246))
			{
				return ObjectType.Rectangle;
			}
			else if (value == jv.vtr(240201))
			{
				return ObjectType.AuditingRectangle;
			}
			else if (value == jv.vtr(240195))
			{
				return ObjectType.ScrollBar;
			}
			else if (value == jv.vtr(240196))
			{
				return ObjectType.Shape;
			}
			else if (value == jv.vtr(240222))
			{
				return ObjectType.SpinButton;
			}

			// No exception is thrown for unknown input; the caller receives ObjectType.None and
			// cannot tell a missing value from an unrecognized one.
			return ObjectType.None;
		}

		/// <summary>
		/// Mirrors ParseObjectType with the same member-to-key pairs; for example, ObjectType.Note
		/// returns jv.vtr(240230), the key ParseObjectType maps back to Note.
		/// </summary>
		internal static string FormatObjectType(ObjectType value)
		{
			if (value == ObjectType.Button)
			{
				return jv.vtr(240289);
			}
			else if (value == ObjectType.Checkbox)
			{
				return jv.vtr(240314);
			}
            else if (value == ObjectType.Dialog)
			{
				return jv.vtr(240305);
			}
            else if (value == ObjectType.DropdownBox)
			{
				return jv.vtr(240266);
			}
            else if (value == ObjectType.Edit)
			{
				return jv.vtr(240269);
			}
            else if (value == ObjectType.GroupBox)
			{
				return jv.vtr(240256);
			}
			else if (value == ObjectType.Group)
			{
				return jv.vtr(240283);
			}
			else if (value == ObjectType.Label)
			{
				return jv.vtr(240285);
			}
			else if (value == ObjectType.AuditingLine)
			{
				return jv.vtr(240279);
			}
            else if (value == ObjectType.List)
			{
				return jv.vtr(240233);
			}
            else if (value == ObjectType.Movie)
			{
				return jv.vtr(240236);
			}
            else if (value == ObjectType.Note)
			{
				return jv.vtr(240230);
			}
			else if (value == ObjectType.Image)
			{
				return jv.vtr(240249);
			}
			else if (value == ObjectType.RadioButton)
			{
				return jv.vtr(240252);
			}
			else if (value == ObjectType.Rectangle)
			{
				return jv.vtr(240246);
			}
			else if (value == ObjectType.AuditingRectangle)
			{
				return jv.vtr(240201);
			}
			else if (value == ObjectType.ScrollBar)
			{
				return jv.vtr(240195);
			}
			else if (value == ObjectType.Shape)
			{
				return jv.vtr(240196);
			}
			else if (value == ObjectType.SpinButton)
			{
				return jv.vtr(240222);
			}

			// ObjectType.None, and any integer cast to ObjectType that is not one of the listed
			// members, ends here with the key-53194 token. Nearly every formatter in the class
			// uses this fallback key, and no parser here compares against it.
			return jv.vtr(53194);
		}

		/// <summary>
		/// Maps border-style text onto the twenty-six BorderType members. Keys 50926, 240143,
		/// 144039 and 144061 are also the keys ParseStrokeLineStyle compares against, and 294 and
		/// 50926 recur in ParseShadowType, so those enums accept the same tokens for their line
		/// variants.
		/// </summary>
		internal static BorderType ParseBorderType(string value)
		{
			// Because every key in this chain is distinct, the order of the tests affects only how
			// many lookups an input costs, not which member it yields.
			if (value == jv.vtr(56932))
			{
				return BorderType.Dash;
			}
			else if (value == jv.vtr(65893))
			{
				return BorderType.DashDotDot;
			}
			else if (value == jv.vtr(50268))
			{
				return BorderType.StrokedDashDot;
			}
            else if (value == jv.vtr(240209))
			{
				return BorderType.SmallDash;
			}
            else if (value == jv.vtr(52125))
			{
				return BorderType.Dot;
			}
            else if (value == jv.vtr(50665))
			{
				return BorderType.DotDash;
			}
            else if (value == jv.vtr(294))
			{
				return BorderType.DoubleLine;
			}
            else if (value == jv.vtr(50631))
			{
				return BorderType.DoubleWave;
			}
            else if (value == jv.vtr(240173))
			{
				return BorderType.Hairline;
			}
            else if (value == jv.vtr(240164))
			{
				return BorderType.Inset;
			}
            else if (value == jv.vtr(240178))
			{
				return BorderType.Outset;
			}
            else if (value == jv.vtr(50926))
			{
				return BorderType.SingleLine;
			}
            else if (value == jv.vtr(49229))
			{
				return BorderType.ThickLine;
			}
            else if (value == jv.vtr(240143))
			{
				return BorderType.ThinThickThin;
			}
            else if (value == jv.vtr(240158))
			{
				return BorderType.LargeThinThickThin;
			}
            else if (value == jv.vtr(240608))
			{
				return BorderType.SmallThinThickThin;
			}
            else if (value == jv.vtr(144039))
			{
				return BorderType.ThickThin;
			}
            else if (value == jv.vtr(240586))
			{
				return BorderType.ThickThinLargeGap;
			}
            else if (value == jv.vtr(240603))
			{
				return BorderType.SmallThickThin;
			}
            else if (value == jv.vtr(144061))
			{
				return BorderType.ThinThick;
			}
            else if (value == jv.vtr(240596))
			{
				return BorderType.ThinThickLargeGap;
			}
            else if (value == jv.vtr(240549))
			{
				return BorderType.ThinThickSmallGap;
			}
            else if (value == jv.vtr(49590))
			{
				return BorderType.ThreeDEmbossed;
			}
            else if (value == jv.vtr(49537))
			{
				return BorderType.ThreeDEngraved;
			}
            else if (value == jv.vtr(49460))
			{
				return BorderType.TripleLine;
			}
			else if (value == jv.vtr(57068))
			{
				return BorderType.Wave;
			}

			// An empty, null or unknown value returns BorderType.None, the same result as a value
			// that was never set.
			return BorderType.None;
		}

		/// <summary>
		/// Reverse of ParseBorderType. Each member returns the token under the key its parse branch
		/// tests; for example, BorderType.Wave gives jv.vtr(57068).
		/// </summary>
		internal static string FormatBorderType(BorderType value)
		{
			if (value == BorderType.Dash)
			{
				return jv.vtr(56932);
			}
			else if (value == BorderType.DashDotDot)
			{
				return jv.vtr(65893);
			}
			else if (value == BorderType.StrokedDashDot)
			{
				return jv.vtr(50268);
			}
            else if (value == BorderType.SmallDash)
			{
				return jv.vtr(240209);
			}
            else if (value == BorderType.Dot)
			{
				return jv.vtr(52125);
			}
            else if (value == BorderType.DotDash)
			{
				return jv.vtr(50665);
			}
            else if (value == BorderType.DoubleLine)
			{
				return jv.vtr(294);
			}
            else if (value == BorderType.DoubleWave)
			{
				return jv.vtr(50631);
			}
            else if (value == BorderType.Hairline)
			{
				return jv.vtr(240173);
			}
            else if (value == BorderType.Inset)
			{
				return jv.vtr(240164);
			}
            else if (value == BorderType.Outset)
			{
				return jv.vtr(240178);
			}
            else if (value == BorderType.SingleLine)
			{
				return jv.vtr(50926);
			}
            else if (value == BorderType.ThickLine)
			{
				return jv.vtr(49229);
			}
            else if (value == BorderType.ThinThickThin)
			{
				return jv.vtr(240143);
			}
            else if (value == BorderType.LargeThinThickThin)
			{
				return jv.vtr(240158);
			}
            else if (value == BorderType.SmallThinThickThin)
			{
				return jv.vtr(240608);
			}
            else if (value == BorderType.ThickThin)
			{
				return jv.vtr(144039);
			}
            else if (value == BorderType.ThickThinLargeGap)
			{
				return jv.vtr(240586);
			}
            else if (value == BorderType.SmallThickThin)
			{
				return jv.vtr(240603);
			}
            else if (value == BorderType.ThinThick)
			{
				return jv.vtr(144061);
			}
            else if (value == BorderType.ThinThickLargeGap)
			{
				return jv.vtr(240596);
			}
            else if (value == BorderType.ThinThickSmallGap)
			{
				return jv.vtr(240549);
			}
            else if (value == BorderType.ThreeDEmbossed)
			{
				return jv.vtr(49590);
			}
            else if (value == BorderType.ThreeDEngraved)
			{
				return jv.vtr(49537);
			}
            else if (value == BorderType.TripleLine)
			{
				return jv.vtr(49460);
			}
			else if (value == BorderType.Wave)
			{
				return jv.vtr(57068);
			}

			// Any BorderType outside the twenty-six listed members, None included, produces the
			// key-53194 fallback token.
			return jv.vtr(53194);
		}

		/// <summary>
		/// Unlike most pairs in the class, this formatter comes before its parser, which makes no
		/// difference in C#. It has six sizes, each tied to one key.
		/// </summary>
		internal static string FormatScreenSize(ScreenSize value)
		{
			if (value == ScreenSize.Size1024x768)
			{
				return jv.vtr(240566);
			}
			else if (value == ScreenSize.Size1152x862)
			{
				return jv.vtr(240525);
			}
			else if (value == ScreenSize.Size544x376)
			{
				return jv.vtr(240516);
			}
            else if (value == ScreenSize.Size640x480)
			{
				return jv.vtr(240540);
			}
            else if (value == ScreenSize.Size720x512)
			{
				return jv.vtr(240532);
			}
			else if (value == ScreenSize.Size800x600)
			{
				return jv.vtr(240492);
			}

			// ScreenSize.None and unlisted values take the shared fallback key 53194.
			return jv.vtr(53194);
		}

		/// <summary>
		/// Example: a value equal to jv.vtr(240540) fails the tests for 240566, 240525 and 240516,
		/// then returns Size640x480 on the fourth test.
		/// </summary>
		internal static ScreenSize ParseScreenSize(string value)
		{
			if (value == jv.vtr(240566))
			{
				return ScreenSize.Size1024x768;
			}
			else if (value == jv.vtr(240525))
			{
				return ScreenSize.Size1152x862;
			}
			else if (value == jv.vtr(240516))
			{
				return ScreenSize.Size544x376;
			}
            else if (value == jv.vtr(240540))
			{
				return ScreenSize.Size640x480;
			}
            else if (value == jv.vtr(240532))
			{
				return ScreenSize.Size720x512;
			}
			else if (value == jv.vtr(240492))
			{
				return ScreenSize.Size800x600;
			}

			// No exception is raised for an unknown size; the result is ScreenSize.None.
			return ScreenSize.None;
		}

		/// <summary>
		/// Keys 21397, 53163, 53182 and 65188 are the same ones ParseRelativeHorizontalPosition
		/// maps to Char, Margin, Page and Text, so both enums accept identical tokens and differ
		/// only in the type they return.
		/// </summary>
		internal static HorizontalAnchorType ParseHorizontalAnchorType(string value)
		{
			if (value == jv.vtr(21397))
			{
				return HorizontalAnchorType.Character;
			}
			else if (value == jv.vtr(53163))
			{
				return HorizontalAnchorType.Margin;
			}
			else if (value == jv.vtr(53182))
			{
				return HorizontalAnchorType.Page;
			}
			else if (value == jv.vtr(65188))
			{
				return HorizontalAnchorType.Text;
			}

			// No match, including for null, gives HorizontalAnchorType.None.
			return HorizontalAnchorType.None;
		}

		/// <summary>
		/// Returns the token for the anchor's key, mirroring ParseHorizontalAnchorType; for
		/// example, Page gives jv.vtr(53182).
		/// </summary>
		internal static string FormatHorizontalAnchorType(HorizontalAnchorType value)
		{
			if (value == HorizontalAnchorType.Character)
			{
				return jv.vtr(21397);
			}
			else if (value == HorizontalAnchorType.Margin)
			{
				return jv.vtr(53163);
			}
			else if (value == HorizontalAnchorType.Page)
			{
				return jv.vtr(53182);
			}
			else if (value == HorizontalAnchorType.Text)
			{
				return jv.vtr(65188);
			}

			return jv.vtr(53194);
		}

		/// <summary>
		/// Shares the Margin, Page and Text keys with the horizontal anchor parser; only Line (key
		/// 32250) takes the place of Character (21397). A horizontal-only token such as
		/// jv.vtr(21397) therefore gives VerticalAnchorType.None here.
		/// </summary>
		internal static VerticalAnchorType ParseVerticalAnchorType(string value)
		{
			if (value == jv.vtr(32250))
			{
				return VerticalAnchorType.Line;
			}
			else if (value == jv.vtr(53163))
			{
				return VerticalAnchorType.Margin;
			}
			else if (value == jv.vtr(53182))
			{
				return VerticalAnchorType.Page;
			}
			else if (value == jv.vtr(65188))
			{
				return VerticalAnchorType.Text;
			}

			return VerticalAnchorType.None;
		}

		/// <summary>
		/// Uses the same keys as ParseVerticalAnchorType, so each of its four members maps to the
		/// token that parses back to that member.
		/// </summary>
		internal static string FormatVerticalAnchorType(VerticalAnchorType value)
		{
			if (value == VerticalAnchorType.Line)
			{
				return jv.vtr(32250);
			}
			else if (value == VerticalAnchorType.Margin)
			{
				return jv.vtr(53163);
			}
			else if (value == VerticalAnchorType.Page)
			{
				return jv.vtr(53182);
			}
			else if (value == VerticalAnchorType.Text)
			{
				return jv.vtr(65188);
			}

			return jv.vtr(53194);
		}

		/// <summary>
		/// Left and Right use keys 32000 and 32027, the same ones the alignment and position
		/// parsers use for their left and right members. Both (53066) and Largest (53106) are
		/// unique to wrap sides.
		/// </summary>
		internal static WrapSide ParseWrapSide(string value)
		{
			if (value == jv.vtr(53066))
			{
				return WrapSide.Both;
			}
			else if (value == jv.vtr(53106))
			{
				return WrapSide.Largest;
			}
			else if (value == jv.vtr(32000))
			{
				return WrapSide.Left;
			}
			else if (value == jv.vtr(32027))
			{
				return WrapSide.Right;
			}

			return WrapSide.None;
		}

		/// <summary>
		/// Mirrors ParseWrapSide member for member. WrapSide.None and unlisted values fall through
		/// to the shared fallback token.
		/// </summary>
		internal static string FormatWrapSide(WrapSide value)
		{
			if (value == WrapSide.Both)
			{
				return jv.vtr(53066);
			}
			else if (value == WrapSide.Largest)
			{
				return jv.vtr(53106);
			}
			else if (value == WrapSide.Left)
			{
				return jv.vtr(32000);
			}
			else if (value == WrapSide.Right)
			{
				return jv.vtr(32027);
			}

			return jv.vtr(53194);
		}

		/// <summary>
		/// Square is key 51989, which ParseWrapStyle and ParseStrokeEndCapType also map to their
		/// Square members. Through, Tight and TopAndBottom have their own keys.
		/// </summary>
		internal static WrapType ParseWrapType(string value)
		{
			if (value == jv.vtr(51989))
			{
				return WrapType.Square;
			}
			else if (value == jv.vtr(52666))
			{
				return WrapType.Through;
			}
			else if (value == jv.vtr(52658))
			{
				return WrapType.Tight;
			}
			else if (value == jv.vtr(240484))
			{
				return WrapType.TopAndBottom;
			}

			return WrapType.None;
		}

		/// <summary>
		/// Returns the wrap-type token paired in ParseWrapType; for example, TopAndBottom gives
		/// jv.vtr(240484).
		/// </summary>
		internal static string FormatWrapType(WrapType value)
		{
			if (value == WrapType.Square)
			{
				return jv.vtr(51989);
			}
			else if (value == WrapType.Through)
			{
				return jv.vtr(52666);
			}
			else if (value == WrapType.Tight)
			{
				return jv.vtr(52658);
			}
			else if (value == WrapType.TopAndBottom)
			{
				return jv.vtr(240484);
			}

			return jv.vtr(53194);
		}

		/// <summary>
		/// Returns true only when the lowercased input equals the token for key 21487 or key 27691.
		/// Every other input, null included, returns false, so a missing attribute and one set to
		/// any other text give the same result.
		/// </summary>
		internal static bool ParseBoolean(string value)
		{
			switch (value)
			{
				// Null is handled before ToLower, because calling an instance method on a null
				// reference would throw NullReferenceException.
				case null:
					return false;
				default:
					// Lowercasing lets upper-case or mixed-case input match, provided the two
					// tokens are themselves lower case. String.ToLower() applies the current
					// culture's casing rules.
					value = value.ToLower();
					break;
			}

			// At this point value is non-null, so both ordinal comparisons are defined; either
			// token alone is enough for true.
			if (value == jv.vtr(21487) || value == jv.vtr(27691))
			{
				return true;
			}
			
			// Any non-null text other than the two tokens ends here, so an unrecognized spelling
			// counts as false rather than raising an error.
			return false;
		}

		/// <summary>
		/// Has six members. Key 240503 is also TextRotation.Ninety's token, 56439 is
		/// FillMethod.Any's, and 32491 is the Auto key that ColorMode, InsetMode and BlackWhiteMode
		/// use as well.
		/// </summary>
		internal static CalloutAngle ParseCalloutAngle(string value)
		{
			if (value == jv.vtr(68094))
			{
				return CalloutAngle.ThirtyDegrees;
			}
			else if (value == jv.vtr(67653))
			{
				return CalloutAngle.FourtyfiveDegrees;
			}
			else if (value == jv.vtr(67640))
			{
				return CalloutAngle.SixtyDegrees;
			}
			else if (value == jv.vtr(240503))
			{
				return CalloutAngle.NinetyDegrees;
			}
			else if (value == jv.vtr(56439))
			{
				return CalloutAngle.Any;
			}
			else if (value == jv.vtr(32491))
			{
				return CalloutAngle.Auto;
			}

			// No match gives CalloutAngle.None.
			return CalloutAngle.None;
		}

		/// <summary>
		/// Mirrors ParseCalloutAngle; for example, CalloutAngle.Auto returns jv.vtr(32491), the
		/// token every Auto member in this class shares.
		/// </summary>
		internal static string FormatCalloutAngle(CalloutAngle value)
		{
			if (value == CalloutAngle.ThirtyDegrees)
			{
				return jv.vtr(68094);
			}
			else if (value == CalloutAngle.FourtyfiveDegrees)
			{
				return jv.vtr(67653);
			}
			else if (value == CalloutAngle.SixtyDegrees)
			{
				return jv.vtr(67640);
			}
			else if (value == CalloutAngle.NinetyDegrees)
			{
				return jv.vtr(240503);
			}
			else if (value == CalloutAngle.Any)
			{
				return jv.vtr(56439);
			}
			else if (value == CalloutAngle.Auto)
			{
				return jv.vtr(32491);
			}

			return jv.vtr(53194);
		}

		/// <summary>
		/// Three members, each with its own key. Exact, case-sensitive equality decides the match,
		/// as in the other parsers.
		/// </summary>
		internal static ExtensionHandlingBehavior ParseExtensionHandlingBehavior(string value)
		{
			if (value == jv.vtr(240500))
			{
				return ExtensionHandlingBehavior.Renderable;
			}
			else if (value == jv.vtr(19727))
			{
				return ExtensionHandlingBehavior.Editable;
			}
			else if (value == jv.vtr(9962))
			{
				return ExtensionHandlingBehavior.NotRenderable;
			}

			return ExtensionHandlingBehavior.None;
		}

		/// <summary>
		/// Returns the token for Renderable, Editable or NotRenderable, and the fallback token for
		/// anything else.
		/// </summary>
		internal static string FormatExtensionHandlingBehavior(ExtensionHandlingBehavior value)
		{
			if (value == ExtensionHandlingBehavior.Renderable)
			{
				return jv.vtr(240500);
			}
			else if (value == ExtensionHandlingBehavior.Editable)
			{
				return jv.vtr(19727);
			}
			else if (value == ExtensionHandlingBehavior.NotRenderable)
			{
				return jv.vtr(9962);
			}

			return jv.vtr(53194);
		}

		/// <summary>
		/// Uses the same two keys as ParseInsetMode, 32491 for Auto and 67992 for Custom; key 67992
		/// also means Custom in ParseConnectType.
		/// </summary>
		internal static ColorMode ParseColorMode(string value)
		{
			if (value == jv.vtr(32491))
			{
				return ColorMode.Auto;
			}
			else if (value == jv.vtr(67992))
			{
				return ColorMode.Custom;
			}

			return ColorMode.None;
		}

		/// <summary>
		/// Reverse of ParseColorMode. ColorMode.None produces the key-53194 fallback rather than an
		/// empty string.
		/// </summary>
		internal static string FormatColorMode(ColorMode value)
		{
			if (value == ColorMode.Auto)
			{
				return jv.vtr(32491);
			}
			else if (value == ColorMode.Custom)
			{
				return jv.vtr(67992);
			}

			return jv.vtr(53194);
		}

		/// <summary>
		/// Left, Right and Center use keys 32000, 32027 and 4364, the ones ParseHorizontalPosition,
		/// ParseHorizontalAlignmentType and ParseAlignmentType also use. Justify (4357),
		/// LetterJustify and StretchJustify have keys used only by this parser.
		/// </summary>
		internal static TextAlignment ParseTextAlignment(string value)
		{
			if (value == jv.vtr(32000))
			{
				return TextAlignment.Left;
			}
			else if (value == jv.vtr(32027))
			{
				return TextAlignment.Right;
			}
			else if (value == jv.vtr(4364))
			{
				return TextAlignment.Center;
			}
			else if (value == jv.vtr(4357))
			{
				return TextAlignment.Justify;
			}
			else if (value == jv.vtr(240473))
			{
				return TextAlignment.LetterJustify;
			}
			else if (value == jv.vtr(240426))
			{
				return TextAlignment.StretchJustify;
			}

			return TextAlignment.None;
		}

		/// <summary>
		/// Mirrors ParseTextAlignment across all six members; an unlisted value gets the fallback
		/// token.
		/// </summary>
		internal static string FormatTextAlignment(TextAlignment value)
		{
			if (value == TextAlignment.Left)
			{
				return jv.vtr(32000);
			}
			else if (value == TextAlignment.Right)
			{
				return jv.vtr(32027);
			}
			else if (value == TextAlignment.Center)
			{
				return jv.vtr(4364);
			}
			else if (value == TextAlignment.Justify)
			{
				return jv.vtr(4357);
			}
			else if (value == TextAlignment.LetterJustify)
			{
				return jv.vtr(240473);
			}
			else if (value == TextAlignment.StretchJustify)
			{
				return jv.vtr(240426);
			}

			return jv.vtr(53194);
		}

		/// <summary>
		/// Thirteen tokens: Normal, Lighter, Bold, Bolder and the nine numeric weights. Example: a
		/// value equal to jv.vtr(167374) fails eight tests (Normal through Bolder, because Bold and
		/// Bolder sit between Weight400 and Weight500) and returns Weight500 on the ninth.
		/// </summary>
		internal static FontWeight ParseFontWeight(string value)
		{
			// Key 51957 is also the Normal token in ParseFontStyle and ParseFontVariant.
			if (value == jv.vtr(51957))
			{
				return FontWeight.Normal;
			}
			else if (value == jv.vtr(240442))
			{
				return FontWeight.Lighter;
			}
			else if (value == jv.vtr(167422))
			{
				return FontWeight.Weight100;
			}
			else if (value == jv.vtr(167410))
			{
				return FontWeight.Weight200;
			}
			else if (value == jv.vtr(167414))
			{
				return FontWeight.Weight300;
			}
			else if (value == jv.vtr(167370))
			{
				return FontWeight.Weight400;
			}
			else if (value == jv.vtr(61090))
			{
				return FontWeight.Bold;
			}
			else if (value == jv.vtr(61093))
			{
				return FontWeight.Bolder;
			}
			else if (value == jv.vtr(167374))
			{
				return FontWeight.Weight500;
			}
			else if (value == jv.vtr(167362))
			{
				return FontWeight.Weight600;
			}
			else if (value == jv.vtr(167366))
			{
				return FontWeight.Weight700;
			}
			else if (value == jv.vtr(167386))
			{
				return FontWeight.Weight800;
			}
			else if (value == jv.vtr(167390))
			{
				return FontWeight.Weight900;
			}

			// A weight that is not in the list, such as an intermediate numeric value, gives
			// FontWeight.None rather than the nearest weight.
			return FontWeight.None;
		}

		/// <summary>
		/// Returns the token paired with each weight in ParseFontWeight. The numeric members map to
		/// keys 167422 through 167390, not to computed text.
		/// </summary>
		internal static string FormatFontWeight(FontWeight value)
		{
			if (value == FontWeight.Normal)
			{
				return jv.vtr(51957);
			}
			else if (value == FontWeight.Lighter)
			{
				return jv.vtr(240442);
			}
			else if (value == FontWeight.Weight100)
			{
				return jv.vtr(167422);
			}
			else if (value == FontWeight.Weight200)
			{
				return jv.vtr(167410);
			}
			else if (value == FontWeight.Weight300)
			{
				return jv.vtr(167414);
			}
			else if (value == FontWeight.Weight400)
			{
				return jv.vtr(167370);
			}
			else if (value == FontWeight.Bold)
			{
				return jv.vtr(61090);
			}
			else if (value == FontWeight.Bolder)
			{
				return jv.vtr(61093);
			}
			else if (value == FontWeight.Weight500)
			{
				return jv.vtr(167374);
			}
			else if (value == FontWeight.Weight600)
			{
				return jv.vtr(167362);
			}
			else if (value == FontWeight.Weight700)
			{
				return jv.vtr(167366);
			}
			else if (value == FontWeight.Weight800)
			{
				return jv.vtr(167386);
			}
			else if (value == FontWeight.Weight900)
			{
				return jv.vtr(167390);
			}

			return jv.vtr(53194);
		}

		/// <summary>
		/// The whole input must equal one token, so text that names several decorations together
		/// matches none of them and yields None.
		/// </summary>
		internal static TextDecoration ParseTextDecoration(string value)
		{
			if (value == jv.vtr(61071))
			{
				return TextDecoration.Underline;
			}
			else if (value == jv.vtr(240434))
			{
				return TextDecoration.Overline;
			}
			else if (value == jv.vtr(61061))
			{
				return TextDecoration.LineThrough;
			}
			else if (value == jv.vtr(240393))
			{
				return TextDecoration.Blink;
			}

			return TextDecoration.None;
		}

		/// <summary>
		/// Writes one decoration token; since TextDecoration is compared with ==, only the four
		/// listed members produce a specific token.
		/// </summary>
		internal static string FormatTextDecoration(TextDecoration value)
		{
			if (value == TextDecoration.Underline)
			{
				return jv.vtr(61071);
			}
			else if (value == TextDecoration.Overline)
			{
				return jv.vtr(240434);
			}
			else if (value == TextDecoration.LineThrough)
			{
				return jv.vtr(61061);
			}
			else if (value == TextDecoration.Blink)
			{
				return jv.vtr(240393);
			}

			return jv.vtr(53194);
		}

		/// <summary>
		/// Ten anchors. Top, Middle and Bottom reuse keys 32016, 61166 and 32135 from
		/// ParseAlignmentType, and Top and Bottom also appear in ParseVerticalPosition; the Center
		/// and Baseline variants have keys of their own.
		/// </summary>
		internal static VerticalTextAnchor ParseVerticalTextAnchor(string value)
		{
			if (value == jv.vtr(32016))
			{
				return VerticalTextAnchor.Top;
			}
			else if (value == jv.vtr(61166))
			{
				return VerticalTextAnchor.Middle;
			}
			else if (value == jv.vtr(32135))
			{
				return VerticalTextAnchor.Bottom;
			}
			else if (value == jv.vtr(240387))
			{
				return VerticalTextAnchor.TopCenter;
			}
			else if (value == jv.vtr(240408))
			{
				return VerticalTextAnchor.MiddleCenter;
			}
			else if (value == jv.vtr(239850))
			{
				return VerticalTextAnchor.BottomCenter;
			}
			else if (value == jv.vtr(239844))
			{
				return VerticalTextAnchor.TopBaseline;
			}
			else if (value == jv.vtr(239863))
			{
				return VerticalTextAnchor.BottomBaseline;
			}
			else if (value == jv.vtr(239815))
			{
				return VerticalTextAnchor.TopCenterBaseline;
			}
			else if (value == jv.vtr(239787))
			{
				return VerticalTextAnchor.BottomCenterBaseline;
			}

			// Input matching none of the ten keys, null included, returns VerticalTextAnchor.None.
			return VerticalTextAnchor.None;
		}

		/// <summary>
		/// Mirrors ParseVerticalTextAnchor; for example, BottomCenterBaseline returns
		/// jv.vtr(239787).
		/// </summary>
		internal static string FormatVerticalTextAnchor(VerticalTextAnchor value)
		{
			if (value == VerticalTextAnchor.Top)
			{
				return jv.vtr(32016);
			}
			else if (value == VerticalTextAnchor.Middle)
			{
				return jv.vtr(61166);
			}
			else if (value == VerticalTextAnchor.Bottom)
			{
				return jv.vtr(32135);
			}
			else if (value == VerticalTextAnchor.TopCenter)
			{
				return jv.vtr(240387);
			}
			else if (value == VerticalTextAnchor.MiddleCenter)
			{
				return jv.vtr(240408);
			}
			else if (value == VerticalTextAnchor.BottomCenter)
			{
				return jv.vtr(239850);
			}
			else if (value == VerticalTextAnchor.TopBaseline)
			{
				return jv.vtr(239844);
			}
			else if (value == VerticalTextAnchor.BottomBaseline)
			{
				return jv.vtr(239863);
			}
			else if (value == VerticalTextAnchor.TopCenterBaseline)
			{
				return jv.vtr(239815);
			}
			else if (value == VerticalTextAnchor.BottomCenterBaseline)
			{
				return jv.vtr(239787);
			}

			return jv.vtr(53194);
		}

		/// <summary>
		/// XY (143937) and YX (239804) are separate members with their own keys, not combinations
		/// of X and Y. They also differ from ExtrusionPlane.XY's key 239677.
		/// </summary>
		internal static Flip ParseFlip(string value)
		{
			if (value == jv.vtr(22589))
			{
				return Flip.X;
			}
			else if (value == jv.vtr(22580))
			{
				return Flip.Y;
			}
			else if (value == jv.vtr(143937))
			{
				return Flip.XY;
			}
			else if (value == jv.vtr(239804))
			{
				return Flip.YX;
			}

			// Unknown flip text returns Flip.None.
			return Flip.None;
		}

		/// <summary>
		/// Returns one token per flip member, with the fallback token for None.
		/// </summary>
		internal static string FormatFlip(Flip value)
		{
			if (value == Flip.X)
			{
				return jv.vtr(22589);
			}
			else if (value == Flip.Y)
			{
				return jv.vtr(22580);
			}
			else if (value == Flip.XY)
			{
				return jv.vtr(143937);
			}
			else if (value == Flip.YX)
			{
				return jv.vtr(239804);
			}

			return jv.vtr(53194);
		}

		/// <summary>
		/// Recognizes only Square (key 51989); every other input returns WrapStyle.None.
		/// </summary>
		internal static WrapStyle ParseWrapStyle(string value)
		{
			if (value == jv.vtr(51989))
			{
				return WrapStyle.Square;
			}

			return WrapStyle.None;
		}

		/// <summary>
		/// Only WrapStyle.Square has a token of its own; every other value returns the fallback.
		/// </summary>
		internal static string FormatWrapStyle(WrapStyle value)
		{
			if (value == WrapStyle.Square)
			{
				return jv.vtr(51989);
			}

			return jv.vtr(53194);
		}

		/// <summary>
		/// Absolute (67918) is shared with ParseVerticalPosition and ParsePosition, and Inside
		/// (53241) and Outside (53234) are shared with ParseVerticalPosition. Left, Center and
		/// Right reuse the common alignment keys.
		/// </summary>
		internal static HorizontalPosition ParseHorizontalPosition(string value)
		{
			if (value == jv.vtr(67918))
			{
				return HorizontalPosition.Absolute;
			}
			else if (value == jv.vtr(32000))
			{
				return HorizontalPosition.Left;
			}
			else if (value == jv.vtr(4364))
			{
				return HorizontalPosition.Center;
			}
			else if (value == jv.vtr(32027))
			{
				return HorizontalPosition.Right;
			}
			else if (value == jv.vtr(53241))
			{
				return HorizontalPosition.Inside;
			}
			else if (value == jv.vtr(53234))
			{
				return HorizontalPosition.Outside;
			}

			// No match gives HorizontalPosition.None.
			return HorizontalPosition.None;
		}

		/// <summary>
		/// Mirrors ParseHorizontalPosition; for example, HorizontalPosition.Outside returns
		/// jv.vtr(53234).
		/// </summary>
		internal static string FormatHorizontalPosition(HorizontalPosition value)
		{
			if (value == HorizontalPosition.Absolute)
			{
				return jv.vtr(67918);
			}
			else if (value == HorizontalPosition.Left)
			{
				return jv.vtr(32000);
			}
			else if (value == HorizontalPosition.Center)
			{
				return jv.vtr(4364);
			}
			else if (value == HorizontalPosition.Right)
			{
				return jv.vtr(32027);
			}
			else if (value == HorizontalPosition.Inside)
			{
				return jv.vtr(53241);
			}
			else if (value == HorizontalPosition.Outside)
			{
				return jv.vtr(53234);
			}

			return jv.vtr(53194);
		}

		/// <summary>
		/// Like the horizontal parser, but Top (32016) and Bottom (32135) replace Left and Right,
		/// while Center still uses key 4364.
		/// </summary>
		internal static VerticalPosition ParseVerticalPosition(string value)
		{
			if (value == jv.vtr(67918))
			{
				return VerticalPosition.Absolute;
			}
			else if (value == jv.vtr(32016))
			{
				return VerticalPosition.Top;
			}
			else if (value == jv.vtr(4364))
			{
				return VerticalPosition.Center;
			}
			else if (value == jv.vtr(32135))
			{
				return VerticalPosition.Bottom;
			}
			else if (value == jv.vtr(53241))
			{
				return VerticalPosition.Inside;
			}
			else if (value == jv.vtr(53234))
			{
				return VerticalPosition.Outside;
			}

			return VerticalPosition.None;
		}

		/// <summary>
		/// Returns the vertical position token, with the shared fallback for None or unlisted
		/// values.
		/// </summary>
		internal static string FormatVerticalPosition(VerticalPosition value)
		{
			if (value == VerticalPosition.Absolute)
			{
				return jv.vtr(67918);
			}
			else if (value == VerticalPosition.Top)
			{
				return jv.vtr(32016);
			}
			else if (value == VerticalPosition.Center)
			{
				return jv.vtr(4364);
			}
			else if (value == VerticalPosition.Bottom)
			{
				return jv.vtr(32135);
			}
			else if (value == VerticalPosition.Inside)
			{
				return jv.vtr(53241);
			}
			else if (value == VerticalPosition.Outside)
			{
				return jv.vtr(53234);
			}

			return jv.vtr(53194);
		}

		/// <summary>
		/// Four members tested in order: Java, VisualBasic, Asp, Other.
		/// </summary>
		internal static ScriptLanguage ParseScriptLanguage(string value)
		{
			if (value == jv.vtr(27694))
			{
				return ScriptLanguage.Java;
			}
			else if (value == jv.vtr(52158))
			{
				return ScriptLanguage.VisualBasic;
			}
			else if (value == jv.vtr(52156))
			{
				return ScriptLanguage.Asp;
			}
			else if (value == jv.vtr(52146))
			{
				return ScriptLanguage.Other;
			}

			return ScriptLanguage.None;
		}

		/// <summary>
		/// Reverse of ParseScriptLanguage, one key per member.
		/// </summary>
		internal static string FormatScriptLanguage(ScriptLanguage value)
		{
			if (value == ScriptLanguage.Java)
			{
				return jv.vtr(27694);
			}
			else if (value == ScriptLanguage.VisualBasic)
			{
				return jv.vtr(52158);
			}
			else if (value == ScriptLanguage.Asp)
			{
				return jv.vtr(52156);
			}
			else if (value == ScriptLanguage.Other)
			{
				return jv.vtr(52146);
			}

			return jv.vtr(53194);
		}

		/// <summary>
		/// Three dropdown styles with keys found only in this pair of methods.
		/// </summary>
		internal static DropdownStyle ParseDropdownStyle(string value)
		{
			if (value == jv.vtr(239793))
			{
				return DropdownStyle.Combo;
			}
			else if (value == jv.vtr(239755))
			{
				return DropdownStyle.ComboEdit;
			}
			else if (value == jv.vtr(239745))
			{
				return DropdownStyle.Simple;
			}

			return DropdownStyle.None;
		}

		/// <summary>
		/// Returns the token for Combo, ComboEdit or Simple, and otherwise the fallback.
		/// </summary>
		internal static string FormatDropdownStyle(DropdownStyle value)
		{
			if (value == DropdownStyle.Combo)
			{
				return jv.vtr(239793);
			}
			else if (value == DropdownStyle.ComboEdit)
			{
				return jv.vtr(239755);
			}
			else if (value == DropdownStyle.Simple)
			{
				return jv.vtr(239745);
			}

			return jv.vtr(53194);
		}

		/// <summary>
		/// Example: a value equal to jv.vtr(52158) fails the 25189 and 27694 tests and returns
		/// MixedSelection. Null or unknown text gives CheckBoxState.None.
		/// </summary>
		internal static CheckBoxState ParseCheckBoxState(string value)
		{
			if (value == jv.vtr(25189))
			{
				return CheckBoxState.Unchecked;
			}
			else if (value == jv.vtr(27694))
			{
				return CheckBoxState.Checked;
			}
			else if (value == jv.vtr(52158))
			{
				return CheckBoxState.MixedSelection;
			}

			return CheckBoxState.None;
		}

		/// <summary>
		/// Mirrors ParseCheckBoxState; CheckBoxState.Checked returns jv.vtr(27694).
		/// </summary>
		internal static string FormatCheckBoxState(CheckBoxState value)
		{
			if (value == CheckBoxState.Unchecked)
			{
				return jv.vtr(25189);
			}
			else if (value == CheckBoxState.Checked)
			{
				return jv.vtr(27694);
			}
			else if (value == CheckBoxState.MixedSelection)
			{
				return jv.vtr(52158);
			}

			return jv.vtr(53194);
		}

		/// <summary>
		/// Same four keys as ParseHorizontalAnchorType, tested in a different order (Margin, Page,
		/// Text, Char). With all keys distinct, the order changes only the lookup count.
		/// </summary>
		internal static RelativeHorizontalPosition ParseRelativeHorizontalPosition(string value)
		{
			if (value == jv.vtr(53163))
			{
				return RelativeHorizontalPosition.Margin;
			}
			else if (value == jv.vtr(53182))
			{
				return RelativeHorizontalPosition.Page;
			}
			else if (value == jv.vtr(65188))
			{
				return RelativeHorizontalPosition.Text;
			}
			else if (value == jv.vtr(21397))
			{
				return RelativeHorizontalPosition.Char;
			}

			return RelativeHorizontalPosition.None;
		}

		/// <summary>
		/// Returns the token for Margin, Page, Text or Char; None and unlisted values take the
		/// fallback.
		/// </summary>
		internal static string FormatRelativeHorizontalPosition(RelativeHorizontalPosition value)
		{
			if (value == RelativeHorizontalPosition.Margin)
			{
				return jv.vtr(53163);
			}
			else if (value == RelativeHorizontalPosition.Page)
			{
				return jv.vtr(53182);
			}
			else if (value == RelativeHorizontalPosition.Text)
			{
				return jv.vtr(65188);
			}
			else if (value == RelativeHorizontalPosition.Char)
			{
				return jv.vtr(21397);
			}

			return jv.vtr(53194);
		}

		/// <summary>
		/// Shares Margin, Page and Text with the horizontal version; Line uses key 32250, the same
		/// key ParseVerticalAnchorType maps to Line.
		/// </summary>
		internal static RelativeVerticalPosition ParseRelativeVerticalPosition(string value)
		{
			if (value == jv.vtr(53163))
			{
				return RelativeVerticalPosition.Margin;
			}
			else if (value == jv.vtr(53182))
			{
				return RelativeVerticalPosition.Page;
			}
			else if (value == jv.vtr(65188))
			{
				return RelativeVerticalPosition.Text;
			}
			else if (value == jv.vtr(32250))
			{
				return RelativeVerticalPosition.Line;
			}

			return RelativeVerticalPosition.None;
		}

		/// <summary>
		/// Mirrors ParseRelativeVerticalPosition member for member.
		/// </summary>
		internal static string FormatRelativeVerticalPosition(RelativeVerticalPosition value)
		{
			if (value == RelativeVerticalPosition.Margin)
			{
				return jv.vtr(53163);
			}
			else if (value == RelativeVerticalPosition.Page)
			{
				return jv.vtr(53182);
			}
			else if (value == RelativeVerticalPosition.Text)
			{
				return jv.vtr(65188);
			}
			else if (value == RelativeVerticalPosition.Line)
			{
				return jv.vtr(32250);
			}

			return jv.vtr(53194);
		}

		/// <summary>
		/// Two members; null and unrecognized text return ScriptLocation.None.
		/// </summary>
		internal static ScriptLocation ParseScriptLocation(string value)
		{
			if (value == jv.vtr(27694))
			{
				return ScriptLocation.Head;
			}
			else if (value == jv.vtr(52158))
			{
				return ScriptLocation.Body;
			}

			return ScriptLocation.None;
		}

		/// <summary>
		/// Returns the token for Head or Body, and otherwise the fallback.
		/// </summary>
		internal static string FormatScriptLocation(ScriptLocation value)
		{
			if (value == ScriptLocation.Head)
			{
				return jv.vtr(27694);
			}
			else if (value == ScriptLocation.Body)
			{
				return jv.vtr(52158);
			}

			return jv.vtr(53194);
		}

		/// <summary>
		/// Static has a key of its own; Absolute shares 67918 with the horizontal and vertical
		/// position parsers.
		/// </summary>
		internal static Position ParsePosition(string value)
		{
			if (value == jv.vtr(239770))
			{
				return Position.Static;
			}
			else if (value == jv.vtr(67918))
			{
				return Position.Absolute;
			}
			else if (value == jv.vtr(121894))
			{
				return Position.Relative;
			}

			return Position.None;
		}

		/// <summary>
		/// Reverse of ParsePosition; Position.None gives the fallback token.
		/// </summary>
		internal static string FormatPosition(Position value)
		{
			if (value == Position.Static)
			{
				return jv.vtr(239770);
			}
			else if (value == Position.Absolute)
			{
				return jv.vtr(67918);
			}
			else if (value == Position.Relative)
			{
				return jv.vtr(121894);
			}

			return jv.vtr(53194);
		}

		/// <summary>
		/// Three members: Hidden, Inherit and Visible.
		/// </summary>
		internal static Visibility ParseVisibility(string value)
		{
			if (value == jv.vtr(48441))
			{
				return Visibility.Hidden;
			}
			else if (value == jv.vtr(176634))
			{
				return Visibility.Inherit;
			}
			else if (value == jv.vtr(66301))
			{
				return Visibility.Visible;
			}

			return Visibility.None;
		}

		/// <summary>
		/// Returns the token for the visibility member, with the fallback for None.
		/// </summary>
		internal static string FormatVisibility(Visibility value)
		{
			if (value == Visibility.Hidden)
			{
				return jv.vtr(48441);
			}
			else if (value == Visibility.Inherit)
			{
				return jv.vtr(176634);
			}
			else if (value == Visibility.Visible)
			{
				return jv.vtr(66301);
			}

			return jv.vtr(53194);
		}

		/// <summary>
		/// Two directions; anything else is TextDirection.None.
		/// </summary>
		internal static TextDirection ParseTextDirection(string value)
		{
			if (value == jv.vtr(167519))
			{
				return TextDirection.LeftToRight;
			}
			else if (value == jv.vtr(20654))
			{
				return TextDirection.RightToLeft;
			}

			return TextDirection.None;
		}

		/// <summary>
		/// Reverse of ParseTextDirection.
		/// </summary>
		internal static string FormatTextDirection(TextDirection value)
		{
			if (value == TextDirection.LeftToRight)
			{
				return jv.vtr(167519);
			}
			else if (value == TextDirection.RightToLeft)
			{
				return jv.vtr(20654);
			}

			return jv.vtr(53194);
		}

		/// <summary>
		/// Four layout flows; the ideographic variants have keys separate from plain Horizontal and
		/// Vertical.
		/// </summary>
		internal static TextLayoutFlow ParseTextLayoutFlow(string value)
		{
			if (value == jv.vtr(128173))
			{
				return TextLayoutFlow.Horizontal;
			}
			else if (value == jv.vtr(128125))
			{
				return TextLayoutFlow.Vertical;
			}
			else if (value == jv.vtr(239763))
			{
				return TextLayoutFlow.VerticalIdeographic;
			}
			else if (value == jv.vtr(239718))
			{
				return TextLayoutFlow.HorizontalIdeographic;
			}

			return TextLayoutFlow.None;
		}

		/// <summary>
		/// Mirrors ParseTextLayoutFlow for all four members.
		/// </summary>
		internal static string FormatTextLayoutFlow(TextLayoutFlow value)
		{
			if (value == TextLayoutFlow.Horizontal)
			{
				return jv.vtr(128173);
			}
			else if (value == TextLayoutFlow.Vertical)
			{
				return jv.vtr(128125);
			}
			else if (value == TextLayoutFlow.VerticalIdeographic)
			{
				return jv.vtr(239763);
			}
			else if (value == TextLayoutFlow.HorizontalIdeographic)
			{
				return jv.vtr(239718);
			}

			return jv.vtr(53194);
		}

		/// <summary>
		/// Key 240503 for Ninety is the key ParseCalloutAngle maps to NinetyDegrees. Example:
		/// jv.vtr(239683) fails three tests and returns MinusNinety.
		/// </summary>
		internal static TextRotation ParseTextRotation(string value)
		{
			if (value == jv.vtr(25189))
			{
				return TextRotation.Zero;
			}
			else if (value == jv.vtr(240503))
			{
				return TextRotation.Ninety;
			}
			else if (value == jv.vtr(239695))
			{
				return TextRotation.OneHundredEighty;
			}
			else if (value == jv.vtr(239683))
			{
				return TextRotation.MinusNinety;
			}

			return TextRotation.None;
		}

		/// <summary>
		/// Returns the rotation token for each of the four listed members.
		/// </summary>
		internal static string FormatTextRotation(TextRotation value)
		{
			if (value == TextRotation.Zero)
			{
				return jv.vtr(25189);
			}
			else if (value == TextRotation.Ninety)
			{
				return jv.vtr(240503);
			}
			else if (value == TextRotation.OneHundredEighty)
			{
				return jv.vtr(239695);
			}
			else if (value == TextRotation.MinusNinety)
			{
				return jv.vtr(239683);
			}

			// Unlike the other formatters, an unlisted value, TextRotation.None included, returns
			// the token for key 25189. That is the key Zero uses above and the key
			// ParseTextRotation maps to Zero, not the 53194 fallback.
			return jv.vtr(25189);
		}

		/// <summary>
		/// Normal shares key 51957 with the font weight and font variant parsers; Italic and
		/// Oblique have keys of their own.
		/// </summary>
		internal static FontStyle ParseFontStyle(string value)
		{
			if (value == jv.vtr(51957))
			{
				return FontStyle.Normal;
			}
			else if (value == jv.vtr(61118))
			{
				return FontStyle.Italic;
			}
			else if (value == jv.vtr(61111))
			{
				return FontStyle.Oblique;
			}

			return FontStyle.None;
		}

		/// <summary>
		/// Returns the token for Normal, Italic or Oblique.
		/// </summary>
		internal static string FormatFontStyle(FontStyle value)
		{
			if (value == FontStyle.Normal)
			{
				return jv.vtr(51957);
			}
			else if (value == FontStyle.Italic)
			{
				return jv.vtr(61118);
			}
			else if (value == FontStyle.Oblique)
			{
				return jv.vtr(61111);
			}

			return jv.vtr(53194);
		}

		/// <summary>
		/// Recognizes a single token (key 239687); everything else returns
		/// AlternateTextLayoutFlow.None.
		/// </summary>
		internal static AlternateTextLayoutFlow ParseAlternateTextLayoutFlow(string value)
		{
			if (value == jv.vtr(239687))
			{
				return AlternateTextLayoutFlow.BottomToTop;
			}

			return AlternateTextLayoutFlow.None;
		}

		/// <summary>
		/// Only BottomToTop has a token; every other value gets the fallback.
		/// </summary>
		internal static string FormatAlternateTextLayoutFlow(AlternateTextLayoutFlow value)
		{
			if (value == AlternateTextLayoutFlow.BottomToTop)
			{
				return jv.vtr(239687);
			}

			return jv.vtr(53194);
		}

		/// <summary>
		/// One recognized token, key 239697, for Context.
		/// </summary>
		internal static AlternateTextDirection ParseAlternateTextDirection(string value)
		{
			if (value == jv.vtr(239697))
			{
				return AlternateTextDirection.Context;
			}

			return AlternateTextDirection.None;
		}

		/// <summary>
		/// Returns the Context token, or the fallback for anything else.
		/// </summary>
		internal static string FormatAlternateTextDirection(AlternateTextDirection value)
		{
			if (value == AlternateTextDirection.Context)
			{
				return jv.vtr(239697);
			}

			return jv.vtr(53194);
		}

		/// <summary>
		/// Normal (51957) is shared with the font style and weight parsers; SmallCaps is the only
		/// other member.
		/// </summary>
		internal static FontVariant ParseFontVariant(string value)
		{
			if (value == jv.vtr(51957))
			{
				return FontVariant.Normal;
			}
			else if (value == jv.vtr(167393))
			{
				return FontVariant.SmallCaps;
			}

			return FontVariant.None;
		}

		/// <summary>
		/// Reverse of ParseFontVariant.
		/// </summary>
		internal static string FormatFontVariant(FontVariant value)
		{
			if (value == FontVariant.Normal)
			{
				return jv.vtr(51957);
			}
			else if (value == FontVariant.SmallCaps)
			{
				return jv.vtr(167393);
			}

			return jv.vtr(53194);
		}

		/// <summary>
		/// Two members, Tightening and Tracking.
		/// </summary>
		internal static TextSpacingMode ParseTextSpacingMode(string value)
		{
			if (value == jv.vtr(239657))
			{
				return TextSpacingMode.Tightening;
			}
			else if (value == jv.vtr(239654))
			{
				return TextSpacingMode.Tracking;
			}

			return TextSpacingMode.None;
		}

		/// <summary>
		/// Returns the spacing-mode token, with the fallback for None.
		/// </summary>
		internal static string FormatTextSpacingMode(TextSpacingMode value)
		{
			if (value == TextSpacingMode.Tightening)
			{
				return jv.vtr(239657);
			}
			else if (value == TextSpacingMode.Tracking)
			{
				return jv.vtr(239654);
			}

			return jv.vtr(53194);
		}

		/// <summary>
		/// The three plane tokens use keys 239677, 239666 and 239671; the XY key here differs from
		/// Flip.XY's 143937.
		/// </summary>
		internal static ExtrusionPlane ParseExtrusionPlane(string value)
		{
			if (value == jv.vtr(239677))
			{
				return ExtrusionPlane.XY;
			}
			else if (value == jv.vtr(239666))
			{
				return ExtrusionPlane.YZ;
			}
			else if (value == jv.vtr(239671))
			{
				return ExtrusionPlane.ZX;
			}

			return ExtrusionPlane.None;
		}

		/// <summary>
		/// Mirrors ParseExtrusionPlane.
		/// </summary>
		internal static string FormatExtrusionPlane(ExtrusionPlane value)
		{
			if (value == ExtrusionPlane.XY)
			{
				return jv.vtr(239677);
			}
			else if (value == ExtrusionPlane.YZ)
			{
				return jv.vtr(239666);
			}
			else if (value == ExtrusionPlane.ZX)
			{
				return jv.vtr(239671);
			}

			return jv.vtr(53194);
		}

		/// <summary>
		/// Solid uses key 338, which ParseFillType also maps to FillType.Solid.
		/// </summary>
		internal static ExtrusionRenderingType ParseExtrusionRenderingType(string value)
		{
			if (value == jv.vtr(239668))
			{
				return ExtrusionRenderingType.BoundingCube;
			}
			else if (value == jv.vtr(338))
			{
				return ExtrusionRenderingType.Solid;
			}
			else if (value == jv.vtr(239623))
			{
				return ExtrusionRenderingType.WireFrame;
			}

			return ExtrusionRenderingType.None;
		}

		/// <summary>
		/// Returns BoundingCube, Solid or WireFrame tokens, and otherwise the fallback.
		/// </summary>
		internal static string FormatExtrusionRenderingType(ExtrusionRenderingType value)
		{
			if (value == ExtrusionRenderingType.BoundingCube)
			{
				return jv.vtr(239668);
			}
			else if (value == ExtrusionRenderingType.Solid)
			{
				return jv.vtr(338);
			}
			else if (value == ExtrusionRenderingType.WireFrame)
			{
				return jv.vtr(239623);
			}

			return jv.vtr(53194);
		}

		/// <summary>
		/// Twelve display modes. Auto reuses the shared key 32491; the remaining eleven have keys
		/// found only in this pair of methods. Example: a value equal to jv.vtr(240072) returns
		/// HighContrast on the eighth test.
		/// </summary>
		internal static BlackWhiteMode ParseBlackWhiteMode(string value)
		{
			if (value == jv.vtr(32491))
			{
				return BlackWhiteMode.Auto;
			}
			else if (value == jv.vtr(60999))
			{
				return BlackWhiteMode.Black;
			}
			else if (value == jv.vtr(239645))
			{
				return BlackWhiteMode.BlackTextAndLines;
			}
			else if (value == jv.vtr(31817))
			{
				return BlackWhiteMode.Color;
			}
			else if (value == jv.vtr(240099))
			{
				return BlackWhiteMode.GrayOutline;
			}
			else if (value == jv.vtr(240127))
			{
				return BlackWhiteMode.Grayscale;
			}
			else if (value == jv.vtr(240117))
			{
				return BlackWhiteMode.Hide;
			}
			else if (value == jv.vtr(240072))
			{
				return BlackWhiteMode.HighContrast;
			}
			else if (value == jv.vtr(240091))
			{
				return BlackWhiteMode.InverseGrayscale;
			}
			else if (value == jv.vtr(240087))
			{
				return BlackWhiteMode.LightGrayscale;
			}
			else if (value == jv.vtr(240032))
			{
				return BlackWhiteMode.DoNotShow;
			}
			else if (value == jv.vtr(61017))
			{
				return BlackWhiteMode.White;
			}

			// No match among the twelve keys gives BlackWhiteMode.None.
			return BlackWhiteMode.None;
		}

		/// <summary>
		/// Mirrors ParseBlackWhiteMode, including DoNotShow at key 240032.
		/// </summary>
		internal static string FormatBlackWhiteMode(BlackWhiteMode value)
		{
			if (value == BlackWhiteMode.Auto)
			{
				return jv.vtr(32491);
			}
			else if (value == BlackWhiteMode.Black)
			{
				return jv.vtr(60999);
			}
			else if (value == BlackWhiteMode.BlackTextAndLines)
			{
				return jv.vtr(239645);
			}
			else if (value == BlackWhiteMode.Color)
			{
				return jv.vtr(31817);
			}
			else if (value == BlackWhiteMode.GrayOutline)
			{
				return jv.vtr(240099);
			}
			else if (value == BlackWhiteMode.Grayscale)
			{
				return jv.vtr(240127);
			}
			else if (value == BlackWhiteMode.Hide)
			{
				return jv.vtr(240117);
			}
			else if (value == BlackWhiteMode.HighContrast)
			{
				return jv.vtr(240072);
			}
			else if (value == BlackWhiteMode.InverseGrayscale)
			{
				return jv.vtr(240091);
			}
			else if (value == BlackWhiteMode.LightGrayscale)
			{
				return jv.vtr(240087);
			}
			else if (value == BlackWhiteMode.DoNotShow)
			{
				return jv.vtr(240032);
			}
			else if (value == BlackWhiteMode.White)
			{
				return jv.vtr(61017);
			}

			return jv.vtr(53194);
		}

		/// <summary>
		/// Same keys as ParseColorMode: 32491 for Auto and 67992 for Custom.
		/// </summary>
		internal static InsetMode ParseInsetMode(string value)
		{
			if (value == jv.vtr(32491))
			{
				return InsetMode.Auto;
			}
			else if (value == jv.vtr(67992))
			{
				return InsetMode.Custom;
			}

			return InsetMode.None;
		}

		/// <summary>
		/// Reverse of ParseInsetMode.
		/// </summary>
		internal static string FormatInsetMode(InsetMode value)
		{
			if (value == InsetMode.Auto)
			{
				return jv.vtr(32491);
			}
			else if (value == InsetMode.Custom)
			{
				return jv.vtr(67992);
			}

			return jv.vtr(53194);
		}

		/// <summary>
		/// Center, Left and Right reuse keys 4364, 32000 and 32027, as in ParseTextAlignment.
		/// </summary>
		internal static HorizontalAlignmentType ParseHorizontalAlignmentType(string value)
		{
			if (value == jv.vtr(4364))
			{
				return HorizontalAlignmentType.Center;
			}
			else if (value == jv.vtr(32000))
			{
				return HorizontalAlignmentType.Left;
			}
			else if (value == jv.vtr(32027))
			{
				return HorizontalAlignmentType.Right;
			}

			return HorizontalAlignmentType.None;
		}

		/// <summary>
		/// Returns the alignment token, with the fallback for None.
		/// </summary>
		internal static string FormatHorizontalAlignmentType(HorizontalAlignmentType value)
		{
			if (value == HorizontalAlignmentType.Center)
			{
				return jv.vtr(4364);
			}
			else if (value == HorizontalAlignmentType.Left)
			{
				return jv.vtr(32000);
			}
			else if (value == HorizontalAlignmentType.Right)
			{
				return jv.vtr(32027);
			}

			return jv.vtr(53194);
		}

		/// <summary>
		/// Three connector shapes, each with its own key.
		/// </summary>
		internal static ConnectorType ParseConnectorType(string value)
		{
			if (value == jv.vtr(240056))
			{
				return ConnectorType.Curved;
			}
			else if (value == jv.vtr(240049))
			{
				return ConnectorType.Elbow;
			}
			else if (value == jv.vtr(240011))
			{
				return ConnectorType.Straight;
			}

			return ConnectorType.None;
		}

		/// <summary>
		/// Reverse of ParseConnectorType.
		/// </summary>
		internal static string FormatConnectorType(ConnectorType value)
		{
			if (value == ConnectorType.Curved)
			{
				return jv.vtr(240056);
			}
			else if (value == ConnectorType.Elbow)
			{
				return jv.vtr(240049);
			}
			else if (value == ConnectorType.Straight)
			{
				return jv.vtr(240011);
			}

			return jv.vtr(53194);
		}

		/// <summary>
		/// Top (240002) and Bottom (240023) are unique to this parser; Justify, Center and
		/// Distributed share keys 240006, 240030 and 239976 with ParseHorizontalTextAlignment.
		/// </summary>
		internal static VerticalTextAlignment ParseVerticalTextAlignment(string value)
		{
			if (value == jv.vtr(240002))
			{
				return VerticalTextAlignment.Top;
			}
			else if (value == jv.vtr(240006))
			{
				return VerticalTextAlignment.Justify;
			}
			else if (value == jv.vtr(240030))
			{
				return VerticalTextAlignment.Center;
			}
			else if (value == jv.vtr(240023))
			{
				return VerticalTextAlignment.Bottom;
			}
			else if (value == jv.vtr(239976))
			{
				return VerticalTextAlignment.Distributed;
			}

			return VerticalTextAlignment.None;
		}

		/// <summary>
		/// Mirrors ParseVerticalTextAlignment for all five members.
		/// </summary>
		internal static string FormatVerticalTextAlignment(VerticalTextAlignment value)
		{
			if (value == VerticalTextAlignment.Top)
			{
				return jv.vtr(240002);
			}
			else if (value == VerticalTextAlignment.Justify)
			{
				return jv.vtr(240006);
			}
			else if (value == VerticalTextAlignment.Center)
			{
				return jv.vtr(240030);
			}
			else if (value == VerticalTextAlignment.Bottom)
			{
				return jv.vtr(240023);
			}
			else if (value == VerticalTextAlignment.Distributed)
			{
				return jv.vtr(239976);
			}

			return jv.vtr(53194);
		}

		/// <summary>
		/// Left and Right use keys 239972 and 239999, not the 32000 and 32027 that
		/// ParseTextAlignment uses, so jv.vtr(32000) yields HorizontalTextAlignment.None here.
		/// </summary>
		internal static HorizontalTextAlignment ParseHorizontalTextAlignment(string value)
		{
			if (value == jv.vtr(239972))
			{
				return HorizontalTextAlignment.Left;
			}
			else if (value == jv.vtr(240006))
			{
				return HorizontalTextAlignment.Justify;
			}
			else if (value == jv.vtr(240030))
			{
				return HorizontalTextAlignment.Center;
			}
			else if (value == jv.vtr(239999))
			{
				return HorizontalTextAlignment.Right;
			}
			else if (value == jv.vtr(239976))
			{
				return HorizontalTextAlignment.Distributed;
			}

			return HorizontalTextAlignment.None;
		}

		/// <summary>
		/// Returns the horizontal token, with the fallback for None or unlisted values.
		/// </summary>
		internal static string FormatHorizontalTextAlignment(HorizontalTextAlignment value)
		{
			if (value == HorizontalTextAlignment.Left)
			{
				return jv.vtr(239972);
			}
			else if (value == HorizontalTextAlignment.Justify)
			{
				return jv.vtr(240006);
			}
			else if (value == HorizontalTextAlignment.Center)
			{
				return jv.vtr(240030);
			}
			else if (value == HorizontalTextAlignment.Right)
			{
				return jv.vtr(239999);
			}
			else if (value == HorizontalTextAlignment.Distributed)
			{
				return jv.vtr(239976);
			}

			return jv.vtr(53194);
		}

		/// <summary>
		/// Five validation kinds. Example: a value equal to jv.vtr(52156) fails the first three
		/// tests and returns Reference.
		/// </summary>
		internal static ValidationType ParseValidationType(string value)
		{
			if (value == jv.vtr(25189))
			{
				return ValidationType.Text;
			}
			else if (value == jv.vtr(27694))
			{
				return ValidationType.Integer;
			}
			else if (value == jv.vtr(52158))
			{
				return ValidationType.Number;
			}
			else if (value == jv.vtr(52156))
			{
				return ValidationType.Reference;
			}
			else if (value == jv.vtr(52146))
			{
				return ValidationType.Formula;
			}

			return ValidationType.None;
		}

		/// <summary>
		/// Reverse of ParseValidationType, one key per member.
		/// </summary>
		internal static string FormatValidationType(ValidationType value)
		{
			if (value == ValidationType.Text)
			{
				return jv.vtr(25189);
			}
			else if (value == ValidationType.Integer)
			{
				return jv.vtr(27694);
			}
			else if (value == ValidationType.Number)
			{
				return jv.vtr(52158);
			}
			else if (value == ValidationType.Reference)
			{
				return jv.vtr(52156);
			}
			else if (value == ValidationType.Formula)
			{
				return jv.vtr(52146);
			}

			return jv.vtr(53194);
		}

		/// <summary>
		/// Single, Multi and Extend, each with its own key.
		/// </summary>
		internal static SelectionType ParseSelectionType(string value)
		{
			if (value == jv.vtr(239985))
			{
				return SelectionType.Single;
			}
			else if (value == jv.vtr(239946))
			{
				return SelectionType.Multi;
			}
			else if (value == jv.vtr(239948))
			{
				return SelectionType.Extend;
			}

			return SelectionType.None;
		}

		/// <summary>
		/// Mirrors ParseSelectionType.
		/// </summary>
		internal static string FormatSelectionType(SelectionType value)
		{
			if (value == SelectionType.Single)
			{
				return jv.vtr(239985);
			}
			else if (value == SelectionType.Multi)
			{
				return jv.vtr(239946);
			}
			else if (value == SelectionType.Extend)
			{
				return jv.vtr(239948);
			}

			return jv.vtr(53194);
		}

		/// <summary>
		/// Perspective uses key 175922, which ParseShadowType also maps to Perspective.
		/// </summary>
		internal static ExtrusionType ParseExtrusionType(string value)
		{
			if (value == jv.vtr(166949))
			{
				return ExtrusionType.Parallel;
			}
			else if (value == jv.vtr(175922))
			{
				return ExtrusionType.Perspective;
			}

			return ExtrusionType.None;
		}

		/// <summary>
		/// Returns the Parallel or Perspective token, and otherwise the fallback.
		/// </summary>
		internal static string FormatExtrusionType(ExtrusionType value)
		{
			if (value == ExtrusionType.Parallel)
			{
				return jv.vtr(166949);
			}
			else if (value == ExtrusionType.Perspective)
			{
				return jv.vtr(175922);
			}

			return jv.vtr(53194);
		}

		/// <summary>
		/// Any shares key 56439 with CalloutAngle.Any; Linear, LinearSigma and Sigma have keys of
		/// their own.
		/// </summary>
		internal static FillMethod ParseFillMethod(string value)
		{
			if (value == jv.vtr(56439))
			{
				return FillMethod.Any;
			}
			else if (value == jv.vtr(66148))
			{
				return FillMethod.Linear;
			}
			else if (value == jv.vtr(239941))
			{
				return FillMethod.LinearSigma;
			}
			else if (value == jv.vtr(239952))
			{
				return FillMethod.Sigma;
			}

			return FillMethod.None;
		}

		/// <summary>
		/// Mirrors ParseFillMethod.
		/// </summary>
		internal static string FormatFillMethod(FillMethod value)
		{
			if (value == FillMethod.Any)
			{
				return jv.vtr(56439);
			}
			else if (value == FillMethod.Linear)
			{
				return jv.vtr(66148);
			}
			else if (value == FillMethod.LinearSigma)
			{
				return jv.vtr(239941);
			}
			else if (value == FillMethod.Sigma)
			{
				return jv.vtr(239952);
			}

			return jv.vtr(53194);
		}

		/// <summary>
		/// Three aspect modes; unknown text gives ImageAspect.None.
		/// </summary>
		internal static ImageAspect ParseImageAspect(string value)
		{
			if (value == jv.vtr(51906))
			{
				return ImageAspect.AtLeast;
			}
			else if (value == jv.vtr(239914))
			{
				return ImageAspect.AtMost;
			}
			else if (value == jv.vtr(167000))
			{
				return ImageAspect.IgnoreAspectRatio;
			}

			return ImageAspect.None;
		}

		/// <summary>
		/// Reverse of ParseImageAspect.
		/// </summary>
		internal static string FormatImageAspect(ImageAspect value)
		{
			if (value == ImageAspect.AtLeast)
			{
				return jv.vtr(51906);
			}
			else if (value == ImageAspect.AtMost)
			{
				return jv.vtr(239914);
			}
			else if (value == ImageAspect.IgnoreAspectRatio)
			{
				return jv.vtr(167000);
			}

			return jv.vtr(53194);
		}

		/// <summary>
		/// Medium (65909) is also ParseStrokeArrowWidth's Medium key.
		/// </summary>
		internal static StrokeArrowLength ParseStrokeArrowLength(string value)
		{
			if (value == jv.vtr(66522))
			{
				return StrokeArrowLength.Long;
			}
			else if (value == jv.vtr(65909))
			{
				return StrokeArrowLength.Medium;
			}
			else if (value == jv.vtr(66399))
			{
				return StrokeArrowLength.Short;
			}

			return StrokeArrowLength.None;
		}

		/// <summary>
		/// Returns the arrow-length token, with the fallback for None.
		/// </summary>
		internal static string FormatStrokeArrowLength(StrokeArrowLength value)
		{
			if (value == StrokeArrowLength.Long)
			{
				return jv.vtr(66522);
			}
			else if (value == StrokeArrowLength.Medium)
			{
				return jv.vtr(65909);
			}
			else if (value == StrokeArrowLength.Short)
			{
				return jv.vtr(66399);
			}

			return jv.vtr(53194);
		}

		/// <summary>
		/// Placed before its parser; uses the same five keys that ParseStrokeArrowType tests.
		/// </summary>
		internal static string FormatStrokeArrowType(StrokeArrowType value)
		{
			if (value == StrokeArrowType.Block)
			{
				return jv.vtr(239907);
			}
			else if (value == StrokeArrowType.Classic)
			{
				return jv.vtr(239909);
			}
			else if (value == StrokeArrowType.Diamond)
			{
				return jv.vtr(148938);
			}
			else if (value == StrokeArrowType.Open)
			{
				return jv.vtr(239933);
			}
			else if (value == StrokeArrowType.Oval)
			{
				return jv.vtr(32244);
			}

			return jv.vtr(53194);
		}

		/// <summary>
		/// Oval uses key 32244, the key ParseCalloutType maps to CalloutType.Oval.
		/// </summary>
		internal static StrokeArrowType ParseStrokeArrowType(string value)
		{
			if (value == jv.vtr(239907))
			{
				return StrokeArrowType.Block;
			}
			else if (value == jv.vtr(239909))
			{
				return StrokeArrowType.Classic;
			}
			else if (value == jv.vtr(148938))
			{
				return StrokeArrowType.Diamond;
			}
			else if (value == jv.vtr(239933))
			{
				return StrokeArrowType.Open;
			}
			else if (value == jv.vtr(32244))
			{
				return StrokeArrowType.Oval;
			}

			return StrokeArrowType.None;
		}

		/// <summary>
		/// Four of its five keys also appear in ParseBorderType: Single is BorderType.SingleLine's
		/// key and ThickBetweenThin is ThinThickThin's. Only ThinThin (239920) is unique.
		/// </summary>
		internal static StrokeLineStyle ParseStrokeLineStyle(string value)
		{
			if (value == jv.vtr(50926))
			{
				return StrokeLineStyle.Single;
			}
			else if (value == jv.vtr(240143))
			{
				return StrokeLineStyle.ThickBetweenThin;
			}
			else if (value == jv.vtr(144039))
			{
				return StrokeLineStyle.ThickThin;
			}
			else if (value == jv.vtr(144061))
			{
				return StrokeLineStyle.ThinThick;
			}
			else if (value == jv.vtr(239920))
			{
				return StrokeLineStyle.ThinThin;
			}

			return StrokeLineStyle.None;
		}

		/// <summary>
		/// Mirrors ParseStrokeLineStyle.
		/// </summary>
		internal static string FormatStrokeLineStyle(StrokeLineStyle value)
		{
			if (value == StrokeLineStyle.Single)
			{
				return jv.vtr(50926);
			}
			else if (value == StrokeLineStyle.ThickBetweenThin)
			{
				return jv.vtr(240143);
			}
			else if (value == StrokeLineStyle.ThickThin)
			{
				return jv.vtr(144039);
			}
			else if (value == StrokeLineStyle.ThinThick)
			{
				return jv.vtr(144061);
			}
			else if (value == StrokeLineStyle.ThinThin)
			{
				return jv.vtr(239920);
			}

			return jv.vtr(53194);
		}

		/// <summary>
		/// Round (51987) is also ParseStrokeEndCapType's Round key.
		/// </summary>
		internal static StrokeJoinStyle ParseStrokeJoinStyle(string value)
		{
			if (value == jv.vtr(139971))
			{
				return StrokeJoinStyle.Bevel;
			}
			else if (value == jv.vtr(140118))
			{
				return StrokeJoinStyle.Miter;
			}
			else if (value == jv.vtr(51987))
			{
				return StrokeJoinStyle.Round;
			}

			return StrokeJoinStyle.None;
		}

		/// <summary>
		/// Returns Bevel, Miter or Round tokens, and otherwise the fallback.
		/// </summary>
		internal static string FormatStrokeJoinStyle(StrokeJoinStyle value)
		{
			if (value == StrokeJoinStyle.Bevel)
			{
				return jv.vtr(139971);
			}
			else if (value == StrokeJoinStyle.Miter)
			{
				return jv.vtr(140118);
			}
			else if (value == StrokeJoinStyle.Round)
			{
				return jv.vtr(51987);
			}

			return jv.vtr(53194);
		}

		/// <summary>
		/// Round reuses 51987 and Square reuses 51989, the wrap Square key; only Flat (145644) is
		/// unique.
		/// </summary>
		internal static StrokeEndCapType ParseStrokeEndCapType(string value)
		{
			if (value == jv.vtr(145644))
			{
				return StrokeEndCapType.Flat;
			}
			else if (value == jv.vtr(51987))
			{
				return StrokeEndCapType.Round;
			}
			else if (value == jv.vtr(51989))
			{
				return StrokeEndCapType.Square;
			}

			return StrokeEndCapType.None;
		}

		/// <summary>
		/// Mirrors ParseStrokeEndCapType.
		/// </summary>
		internal static string FormatStrokeEndCapType(StrokeEndCapType value)
		{
			if (value == StrokeEndCapType.Flat)
			{
				return jv.vtr(145644);
			}
			else if (value == StrokeEndCapType.Round)
			{
				return jv.vtr(51987);
			}
			else if (value == StrokeEndCapType.Square)
			{
				return jv.vtr(51989);
			}

			return jv.vtr(53194);
		}

		/// <summary>
		/// Medium comes first in this chain but second in ParseStrokeArrowLength; because the keys
		/// are distinct, the order has no effect on results.
		/// </summary>
		internal static StrokeArrowWidth ParseStrokeArrowWidth(string value)
		{
			if (value == jv.vtr(65909))
			{
				return StrokeArrowWidth.Medium;
			}
			else if (value == jv.vtr(239887))
			{
				return StrokeArrowWidth.Narrow;
			}
			else if (value == jv.vtr(177029))
			{
				return StrokeArrowWidth.Wide;
			}

			return StrokeArrowWidth.None;
		}

		/// <summary>
		/// Reverse of ParseStrokeArrowWidth.
		/// </summary>
		internal static string FormatStrokeArrowWidth(StrokeArrowWidth value)
		{
			if (value == StrokeArrowWidth.Medium)
			{
				return jv.vtr(65909);
			}
			else if (value == StrokeArrowWidth.Narrow)
			{
				return jv.vtr(239887);
			}
			else if (value == StrokeArrowWidth.Wide)
			{
				return jv.vtr(177029);
			}

			return jv.vtr(53194);
		}

		/// <summary>
		/// Bitmap (239872) is shared with ParseOleLinkType, and EnhancedMetafile (240249) with
		/// ParseObjectType's Image.
		/// </summary>
		internal static ClipboardFormatType ParseClipboardFormatType(string value)
		{
			if (value == jv.vtr(239872))
			{
				return ClipboardFormatType.Bitmap;
			}
			else if (value == jv.vtr(240249))
			{
				return ClipboardFormatType.EnhancedMetafile;
			}
			else if (value == jv.vtr(239897))
			{
				return ClipboardFormatType.WindowsMetafile;
			}
			else if (value == jv.vtr(239889))
			{
				return ClipboardFormatType.PrinterPicture;
			}
			else if (value == jv.vtr(239343))
			{
				return ClipboardFormatType.ScreenPicture;
			}

			return ClipboardFormatType.None;
		}

		/// <summary>
		/// Returns the clipboard-format token for each of the five members.
		/// </summary>
		internal static string FormatClipboardFormatType(ClipboardFormatType value)
		{
			if (value == ClipboardFormatType.Bitmap)
			{
				return jv.vtr(239872);
			}
			else if (value == ClipboardFormatType.EnhancedMetafile)
			{
				return jv.vtr(240249);
			}
			else if (value == ClipboardFormatType.WindowsMetafile)
			{
				return jv.vtr(239897);
			}
			else if (value == ClipboardFormatType.PrinterPicture)
			{
				return jv.vtr(239889);
			}
			else if (value == ClipboardFormatType.ScreenPicture)
			{
				return jv.vtr(239343);
			}

			return jv.vtr(53194);
		}

		/// <summary>
		/// Single and Double reuse the border keys 50926 and 294, and Perspective reuses
		/// ExtrusionType's 175922; ShapeRelative, DrawingRelative and Emboss have their own keys.
		/// </summary>
		internal static ShadowType ParseShadowType(string value)
		{
			if (value == jv.vtr(50926))
			{
				return ShadowType.Single;
			}
			else if (value == jv.vtr(294))
			{
				return ShadowType.Double;
			}
			else if (value == jv.vtr(175922))
			{
				return ShadowType.Perspective;
			}
			else if (value == jv.vtr(239332))
			{
				return ShadowType.ShapeRelative;
			}
			else if (value == jv.vtr(239350))
			{
				return ShadowType.DrawingRelative;
			}
			else if (value == jv.vtr(20554))
			{
				return ShadowType.Emboss;
			}

			return ShadowType.None;
		}

		/// <summary>
		/// Mirrors ParseShadowType.
		/// </summary>
		internal static string FormatShadowType(ShadowType value)
		{
			if (value == ShadowType.Single)
			{
				return jv.vtr(50926);
			}
			else if (value == ShadowType.Double)
			{
				return jv.vtr(294);
			}
			else if (value == ShadowType.Perspective)
			{
				return jv.vtr(175922);
			}
			else if (value == ShadowType.ShapeRelative)
			{
				return jv.vtr(239332);
			}
			else if (value == ShadowType.DrawingRelative)
			{
				return jv.vtr(239350);
			}
			else if (value == ShadowType.Emboss)
			{
				return jv.vtr(20554);
			}

			return jv.vtr(53194);
		}

		/// <summary>
		/// Custom reuses 67992, the Custom key of ColorMode and InsetMode; Four and EditPoint are
		/// separate keys.
		/// </summary>
		internal static ConnectType ParseConnectType(string value)
		{
			if (value == jv.vtr(67992))
			{
				return ConnectType.Custom;
			}
			else if (value == jv.vtr(32207))
			{
				return ConnectType.Four;
			}
			else if (value == jv.vtr(239302))
			{
				return ConnectType.EditPoint;
			}

			return ConnectType.None;
		}

		/// <summary>
		/// Returns the connect-type token, with the fallback for None.
		/// </summary>
		internal static string FormatConnectType(ConnectType value)
		{
			if (value == ConnectType.Custom)
			{
				return jv.vtr(67992);
			}
			else if (value == ConnectType.Four)
			{
				return jv.vtr(32207);
			}
			else if (value == ConnectType.EditPoint)
			{
				return jv.vtr(239302);
			}

			return jv.vtr(53194);
		}

		/// <summary>
		/// Two aspects, Content and Icon.
		/// </summary>
		internal static OleDrawAspect ParseOleDrawAspect(string value)
		{
			if (value == jv.vtr(239325))
			{
				return OleDrawAspect.Content;
			}
			else if (value == jv.vtr(239317))
			{
				return OleDrawAspect.Icon;
			}

			return OleDrawAspect.None;
		}

		/// <summary>
		/// Reverse of ParseOleDrawAspect.
		/// </summary>
		internal static string FormatOleDrawAspect(OleDrawAspect value)
		{
			if (value == OleDrawAspect.Content)
			{
				return jv.vtr(239325);
			}
			else if (value == OleDrawAspect.Icon)
			{
				return jv.vtr(239317);
			}

			return jv.vtr(53194);
		}

		/// <summary>
		/// Two update modes, Always and OnCall.
		/// </summary>
		internal static OleUpdateMode ParseOleUpdateMode(string value)
		{
			if (value == jv.vtr(239272))
			{
				return OleUpdateMode.Always;
			}
			else if (value == jv.vtr(239265))
			{
				return OleUpdateMode.OnCall;
			}

			return OleUpdateMode.None;
		}

		/// <summary>
		/// Reverse of ParseOleUpdateMode.
		/// </summary>
		internal static string FormatOleUpdateMode(OleUpdateMode value)
		{
			if (value == OleUpdateMode.Always)
			{
				return jv.vtr(239272);
			}
			else if (value == OleUpdateMode.OnCall)
			{
				return jv.vtr(239265);
			}

			return jv.vtr(53194);
		}

		/// <summary>
		/// Combines the horizontal tokens (Left, Center, Right) and the vertical tokens (Top,
		/// Middle, Bottom) into one enum, reusing the same six shared keys.
		/// </summary>
		internal static AlignmentType ParseAlignmentType(string value)
		{
			if (value == jv.vtr(32135))
			{
				return AlignmentType.Bottom;
			}
			else if (value == jv.vtr(4364))
			{
				return AlignmentType.Center;
			}
			else if (value == jv.vtr(32000))
			{
				return AlignmentType.Left;
			}
			else if (value == jv.vtr(61166))
			{
				return AlignmentType.Middle;
			}
			else if (value == jv.vtr(32027))
			{
				return AlignmentType.Right;
			}
			else if (value == jv.vtr(32016))
			{
				return AlignmentType.Top;
			}

			return AlignmentType.None;
		}

		/// <summary>
		/// Mirrors ParseAlignmentType across all six members.
		/// </summary>
		internal static string FormatAlignmentType(AlignmentType value)
		{
			if (value == AlignmentType.Bottom)
			{
				return jv.vtr(32135);
			}
			else if (value == AlignmentType.Center)
			{
				return jv.vtr(4364);
			}
			else if (value == AlignmentType.Left)
			{
				return jv.vtr(32000);
			}
			else if (value == AlignmentType.Middle)
			{
				return jv.vtr(61166);
			}
			else if (value == AlignmentType.Right)
			{
				return jv.vtr(32027);
			}
			else if (value == AlignmentType.Top)
			{
				return jv.vtr(32016);
			}

			return jv.vtr(53194);
		}

		/// <summary>
		/// Four rule kinds, each with its own key.
		/// </summary>
		internal static RuleType ParseRuleType(string value)
		{
			if (value == jv.vtr(82771))
			{
				return RuleType.Alignment;
			}
			else if (value == jv.vtr(31757))
			{
				return RuleType.Arc;
			}
			else if (value == jv.vtr(32112))
			{
				return RuleType.Callout;
			}
			else if (value == jv.vtr(179346))
			{
				return RuleType.Connector;
			}

			return RuleType.None;
		}

		/// <summary>
		/// Returns the rule-type token, with the fallback for None.
		/// </summary>
		internal static string FormatRuleType(RuleType value)
		{
			if (value == RuleType.Alignment)
			{
				return jv.vtr(82771);
			}
			else if (value == RuleType.Arc)
			{
				return jv.vtr(31757);
			}
			else if (value == RuleType.Callout)
			{
				return jv.vtr(32112);
			}
			else if (value == RuleType.Connector)
			{
				return jv.vtr(179346);
			}

			return jv.vtr(53194);
		}

		/// <summary>
		/// EmbeddedObject and LinkedObject only.
		/// </summary>
		internal static OleType ParseOleType(string value)
		{
			if (value == jv.vtr(239290))
			{
				return OleType.EmbeddedObject;
			}
			else if (value == jv.vtr(239292))
			{
				return OleType.LinkedObject;
			}

			return OleType.None;
		}

		/// <summary>
		/// Reverse of ParseOleType.
		/// </summary>
		internal static string FormatOleType(OleType value)
		{
			if (value == OleType.EmbeddedObject)
			{
				return jv.vtr(239290);
			}
			else if (value == OleType.LinkedObject)
			{
				return jv.vtr(239292);
			}

			return jv.vtr(53194);
		}

		/// <summary>
		/// BitmapImage shares key 239872 with ClipboardFormatType.Bitmap, but EnhancedMetafileImage
		/// uses 239287 rather than the clipboard parser's 240249.
		/// </summary>
		internal static OleLinkType ParseOleLinkType(string value)
		{
			if (value == jv.vtr(239872))
			{
				return OleLinkType.BitmapImage;
			}
			else if (value == jv.vtr(239287))
			{
				return OleLinkType.EnhancedMetafileImage;
			}
			else if (value == jv.vtr(239238))
			{
				return OleLinkType.OtherImage;
			}

			return OleLinkType.None;
		}

		/// <summary>
		/// Mirrors ParseOleLinkType.
		/// </summary>
		internal static string FormatOleLinkType(OleLinkType value)
		{
			if (value == OleLinkType.BitmapImage)
			{
				return jv.vtr(239872);
			}
			else if (value == OleLinkType.EnhancedMetafileImage)
			{
				return jv.vtr(239287);
			}
			else if (value == OleLinkType.OtherImage)
			{
				return jv.vtr(239238);
			}

			return jv.vtr(53194);
		}

		/// <summary>
		/// Rectangle here is key 148988, not ObjectType.Rectangle's 240246; Oval shares 32244 with
		/// the arrow-type parser.
		/// </summary>
		internal static CalloutType ParseCalloutType(string value)
		{
			if (value == jv.vtr(148988))
			{
				return CalloutType.Rectangle;
			}
			else if (value == jv.vtr(239262))
			{
				return CalloutType.RoundedRectangle;
			}
			else if (value == jv.vtr(32244))
			{
				return CalloutType.Oval;
			}
			else if (value == jv.vtr(134699))
			{
				return CalloutType.Cloud;
			}

			return CalloutType.None;
		}

		/// <summary>
		/// Returns the callout-shape token for each of the four members.
		/// </summary>
		internal static string FormatCalloutType(CalloutType value)
		{
			if (value == CalloutType.Rectangle)
			{
				return jv.vtr(148988);
			}
			else if (value == CalloutType.RoundedRectangle)
			{
				return jv.vtr(239262);
			}
			else if (value == CalloutType.Oval)
			{
				return jv.vtr(32244);
			}
			else if (value == CalloutType.Cloud)
			{
				return jv.vtr(134699);
			}

			return jv.vtr(53194);
		}

		/// <summary>
		/// Nine fill kinds; Solid shares key 338 with ExtrusionRenderingType.Solid. Example: a
		/// value equal to jv.vtr(98490) fails six tests and returns ImagePattern.
		/// </summary>
		internal static FillType ParseFillType(string value)
		{
			if (value == jv.vtr(31868))
			{
				return FillType.Background;
			}
			else if (value == jv.vtr(31379))
			{
				return FillType.StretchImage;
			}
			else if (value == jv.vtr(49867))
			{
				return FillType.LinearGradient;
			}
			else if (value == jv.vtr(239213))
			{
				return FillType.CenteredRadialGradient;
			}
			else if (value == jv.vtr(239230))
			{
				return FillType.RadialGradient;
			}
			else if (value == jv.vtr(239183))
			{
				return FillType.UnscaledGradient;
			}
			else if (value == jv.vtr(98490))
			{
				return FillType.ImagePattern;
			}
			else if (value == jv.vtr(338))
			{
				return FillType.Solid;
			}
			else if (value == jv.vtr(113187))
			{
				return FillType.TiledImage;
			}

			return FillType.None;
		}

		/// <summary>
		/// Mirrors ParseFillType, so each of the nine members maps to the key its parse branch
		/// tests.
		/// </summary>
		internal static string FormatFillType(FillType value)
		{
			if (value == FillType.Background)
			{
				return jv.vtr(31868);
			}
			else if (value == FillType.StretchImage)
			{
				return jv.vtr(31379);
			}
			else if (value == FillType.LinearGradient)
			{
				return jv.vtr(49867);
			}
			else if (value == FillType.CenteredRadialGradient)
			{
				return jv.vtr(239213);
			}
			else if (value == FillType.RadialGradient)
			{
				return jv.vtr(239230);
			}
			else if (value == FillType.UnscaledGradient)
			{
				return jv.vtr(239183);
			}
			else if (value == FillType.ImagePattern)
			{
				return jv.vtr(98490);
			}
			else if (value == FillType.Solid)
			{
				return jv.vtr(338);
			}
			else if (value == FillType.TiledImage)
			{
				return jv.vtr(113187);
			}

			// FillType.None and unlisted values take the shared key-53194 fallback, like every
			// other formatter except FormatTextRotation.
			return jv.vtr(53194);
		}
	}
}
