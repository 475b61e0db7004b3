/*
 * Translates style enum values to and from the lowercase text tokens used for style attributes,
 * one static method per direction for each enum. The readers compare the input with exact,
 * case-sensitive string equality and return the enum's None member for a null, empty or
 * unrecognised string; the unit reader returns Pixel instead. The writers return null for None or
 * for any member they do not list. The class holds no state, so the methods can be called in any
 * order.
 */
using System;
using Independentsoft.Office.Odf.Styles;
using WpUnit = Independentsoft.Office.Odf.Unit;

namespace Independentsoft.Office.Odf
{
	internal partial class ih
	{
		/// <summary>
		/// Only Auto and Disable have a token; any other member yields null.
		/// </summary>
		internal static string puh(VerticalGlyphOrientation value)
		{
			switch(value)
			{
				case VerticalGlyphOrientation.Auto:
					return "auto";
				case VerticalGlyphOrientation.Disable:
					return "disable";
			}
			return null;
		}

		/// <summary>
		/// "Always" or "AUTO" fail the exact comparison and fall through to None, just as a null
		/// input does.
		/// </summary>
		internal static KeepTogether pui(string value)
		{
			if(value == "auto")
			{
				return KeepTogether.Auto;
			}
			else if(value == "always")
			{
				return KeepTogether.Always;
			}
			return KeepTogether.None;
		}

		/// <summary>
		/// This inverts pui for Auto and Always. A None read by pui comes back here as null rather
		/// than as a string.
		/// </summary>
		internal static string puj(KeepTogether value)
		{
			switch(value)
			{
				case KeepTogether.Auto:
					return "auto";
				case KeepTogether.Always:
					return "always";
			}
			return null;
		}

		/// <summary>
		/// Each of the four tokens maps to the member of the same name, so "char" gives Char;
		/// anything else, including null, gives None.
		/// </summary>
		internal static TabStopType puk(string value)
		{
			if(value == "left")
			{
				return TabStopType.Left;
			}
			else if(value == "center")
			{
				return TabStopType.Center;
			}
			else if(value == "right")
			{
				return TabStopType.Right;
			}
			else if(value == "char")
			{
				return TabStopType.Char;
			}
			return TabStopType.None;
		}

		/// <summary>
		/// Each member that puk can return, other than None, gets its own token here, so
		/// puk(pul(x)) returns x for Left, Center, Right and Char.
		/// </summary>
		internal static string pul(TabStopType value)
		{
			switch(value)
			{
				case TabStopType.Left:
					return "left";
				case TabStopType.Center:
					return "center";
				case TabStopType.Right:
					return "right";
				case TabStopType.Char:
					return "char";
			}
			return null;
		}

		/// <summary>
		/// The multi-part tokens keep their hyphens, so only "long-dash" gives LongDash, while
		/// "longdash" or "long_dash" give None.
		/// </summary>
		internal static LineStyle pum(string value)
		{
			if(value == "solid")
			{
				return LineStyle.Solid;
			}
			else if(value == "dotted")
			{
				return LineStyle.Dotted;
			}
			else if(value == "dash")
			{
				return LineStyle.Dash;
			}
			else if(value == "long-dash")
			{
				return LineStyle.LongDash;
			}
			else if(value == "dot-dash")
			{
				return LineStyle.DotDash;
			}
			else if(value == "dot-dot-dash")
			{
				return LineStyle.DotDotDash;
			}
			else if(value == "wave")
			{
				return LineStyle.Wave;
			}
			return LineStyle.None;
		}

		/// <summary>
		/// This mirrors pum token for token, so each of the seven named styles survives a write and
		/// read round trip, while None becomes null.
		/// </summary>
		internal static string pun(LineStyle value)
		{
			switch(value)
			{
				case LineStyle.Solid:
					return "solid";
				case LineStyle.Dotted:
					return "dotted";
				case LineStyle.Dash:
					return "dash";
				case LineStyle.LongDash:
					return "long-dash";
				case LineStyle.DotDash:
					return "dot-dash";
				case LineStyle.DotDotDash:
					return "dot-dot-dash";
				case LineStyle.Wave:
					return "wave";
			}
			return null;
		}

		/// <summary>
		/// The tokens are single lowercase words, such as "uppercase" for UpperCase, with no
		/// hyphen.
		/// </summary>
		internal static string puo(TextTransformation value)
		{
			switch(value)
			{
				case TextTransformation.LowerCase:
					return "lowercase";
				case TextTransformation.UpperCase:
					return "uppercase";
				case TextTransformation.Capitalize:
					return "capitalize";
			}
			return null;
		}

		/// <summary>
		/// Unknown text, including a hyphenated form such as "upper-case", maps to None.
		/// </summary>
		internal static TextTransformation pup(string value)
		{
			if(value == "lowercase")
			{
				return TextTransformation.LowerCase;
			}
			else if(value == "uppercase")
			{
				return TextTransformation.UpperCase;
			}
			else if(value == "capitalize")
			{
				return TextTransformation.Capitalize;
			}
			return TextTransformation.None;
		}

		/// <summary>
		/// "middle" and "baseline" are distinct members here, so "center" is not accepted and gives
		/// None.
		/// </summary>
		internal static VerticalAlignment puq(string value)
		{
			if(value == "bottom")
			{
				return VerticalAlignment.Bottom;
			}
			else if(value == "top")
			{
				return VerticalAlignment.Top;
			}
			else if(value == "middle")
			{
				return VerticalAlignment.Middle;
			}
			else if(value == "auto")
			{
				return VerticalAlignment.Auto;
			}
			else if(value == "baseline")
			{
				return VerticalAlignment.Baseline;
			}
			return VerticalAlignment.None;
		}

		/// <summary>
		/// This mirrors puq for all five named members.
		/// </summary>
		internal static string pur(VerticalAlignment value)
		{
			switch(value)
			{
				case VerticalAlignment.Bottom:
					return "bottom";
				case VerticalAlignment.Top:
					return "top";
				case VerticalAlignment.Middle:
					return "middle";
				case VerticalAlignment.Auto:
					return "auto";
				case VerticalAlignment.Baseline:
					return "baseline";
			}
			return null;
		}

		/// <summary>
		/// The cell variant spells its fourth token "automatic", not the "auto" used by pur, so the
		/// two alignment enums cannot share tokens.
		/// </summary>
		internal static string pus(CellVerticalAlignment value)
		{
			switch(value)
			{
				case CellVerticalAlignment.Bottom:
					return "bottom";
				case CellVerticalAlignment.Top:
					return "top";
				case CellVerticalAlignment.Middle:
					return "middle";
				case CellVerticalAlignment.Automatic:
					return "automatic";
			}
			return null;
		}

		/// <summary>
		/// Passing "auto" here returns None, because only the full word "automatic" maps to
		/// Automatic.
		/// </summary>
		internal static CellVerticalAlignment put(string value)
		{
			if(value == "bottom")
			{
				return CellVerticalAlignment.Bottom;
			}
			else if(value == "top")
			{
				return CellVerticalAlignment.Top;
			}
			else if(value == "middle")
			{
				return CellVerticalAlignment.Middle;
			}
			else if(value == "automatic")
			{
				return CellVerticalAlignment.Automatic;
			}
			return CellVerticalAlignment.None;
		}

		/// <summary>
		/// Pixel has no case, so it yields null even though puv reads "px" as Pixel. A Pixel value
		/// read in therefore does not write back out as "px".
		/// </summary>
		internal static string puu(WpUnit value)
		{
			switch(value)
			{
				case WpUnit.Inch:
					return "in";
				case WpUnit.Centimeter:
					return "cm";
				case WpUnit.Percentage:
					return "%";
				case WpUnit.Point:
					return "pt";
				case WpUnit.Millimeter:
					return "mm";
			}
			return null;
		}

		/// <summary>
		/// The fallback is Pixel rather than a None member, so an unrecognised suffix such as "em",
		/// or a null, is treated exactly like "px".
		/// </summary>
		internal static WpUnit puv(string value)
		{
			if(value == "in")
			{
				return WpUnit.Inch;
			}
			else if(value == "cm")
			{
				return WpUnit.Centimeter;
			}
			else if(value == "%")
			{
				return WpUnit.Percentage;
			}
			else if(value == "pt")
			{
				return WpUnit.Point;
			}
			else if(value == "px")
			{
				return WpUnit.Pixel;
			}
			else if(value == "mm")
			{
				return WpUnit.Millimeter;
			}
			return WpUnit.Pixel;
		}

		/// <summary>
		/// "start"/"end" and "left"/"right" are separate members, so the reader keeps whichever
		/// pair the text used.
		/// </summary>
		internal static TextAlignment puw(string value)
		{
			if(value == "start")
			{
				return TextAlignment.Start;
			}
			else if(value == "end")
			{
				return TextAlignment.End;
			}
			else if(value == "left")
			{
				return TextAlignment.Left;
			}
			else if(value == "right")
			{
				return TextAlignment.Right;
			}
			else if(value == "center")
			{
				return TextAlignment.Center;
			}
			else if(value == "justify")
			{
				return TextAlignment.Justify;
			}
			return TextAlignment.None;
		}

		/// <summary>
		/// Each of the six named members maps back to the token that puw accepts for it.
		/// </summary>
		internal static string pux(TextAlignment value)
		{
			switch(value)
			{
				case TextAlignment.Start:
					return "start";
				case TextAlignment.End:
					return "end";
				case TextAlignment.Left:
					return "left";
				case TextAlignment.Right:
					return "right";
				case TextAlignment.Center:
					return "center";
				case TextAlignment.Justify:
					return "justify";
			}
			return null;
		}

		/// <summary>
		/// "margins" is the only token that is not a plain direction.
		/// </summary>
		internal static string puy(TableAlignment value)
		{
			switch(value)
			{
				case TableAlignment.Left:
					return "left";
				case TableAlignment.Right:
					return "right";
				case TableAlignment.Center:
					return "center";
				case TableAlignment.Margins:
					return "margins";
			}
			return null;
		}

		/// <summary>
		/// This inverts puy for its four tokens; unknown text gives None.
		/// </summary>
		internal static TableAlignment puz(string value)
		{
			if(value == "left")
			{
				return TableAlignment.Left;
			}
			else if(value == "right")
			{
				return TableAlignment.Right;
			}
			else if(value == "center")
			{
				return TableAlignment.Center;
			}
			else if(value == "margins")
			{
				return TableAlignment.Margins;
			}
			return TableAlignment.None;
		}

		/// <summary>
		/// The six generic family tokens map to members of the same name, and any other text,
		/// including a specific font name, gives None.
		/// </summary>
		internal static GenericFontFamily pva(string value)
		{
			if(value == "roman")
			{
				return GenericFontFamily.Roman;
			}
			else if(value == "swiss")
			{
				return GenericFontFamily.Swiss;
			}
			else if(value == "modern")
			{
				return GenericFontFamily.Modern;
			}
			else if(value == "decorative")
			{
				return GenericFontFamily.Decorative;
			}
			else if(value == "script")
			{
				return GenericFontFamily.Script;
			}
			else if(value == "system")
			{
				return GenericFontFamily.System;
			}
			return GenericFontFamily.None;
		}

		/// <summary>
		/// This mirrors pva, so each of the six families round-trips, while None becomes null.
		/// </summary>
		internal static string pvb(GenericFontFamily value)
		{
			switch(value)
			{
				case GenericFontFamily.Roman:
					return "roman";
				case GenericFontFamily.Swiss:
					return "swiss";
				case GenericFontFamily.Modern:
					return "modern";
				case GenericFontFamily.Decorative:
					return "decorative";
				case GenericFontFamily.Script:
					return "script";
				case GenericFontFamily.System:
					return "system";
			}
			return null;
		}
	}
}
