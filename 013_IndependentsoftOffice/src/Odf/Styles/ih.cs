/*
 * Converts between the string values of style attributes and the library's enums, with one Parse
 * and one Format method for each enum. Each Parse method compares its input against fixed tokens
 * using whole-string, case-sensitive equality. Null, empty or unknown text falls back to the
 * enum's None member instead of throwing. Each Format method is the inverse: it maps every named
 * member back to its token and returns null for None or any unlisted value. The methods keep no
 * state and can be called in any order, and for every listed member Parse(Format(x)) gives back x.
 */
namespace Independentsoft.Office.Odf.Styles
{
	internal partial class ih
	{
		/// <summary>
		/// Matching is on the whole string, so "mm", "m" and "mi" cannot be confused even though
		/// they share letters. A value such as "12mm" gives None, as do "MM" and " mm".
		/// </summary>
		internal static MeasureUnit ParseMeasureUnit(string b)
		{
			if (b == "auto")
			{
				return MeasureUnit.Automatic;
			}
			else if (b == "mm")
			{
				return MeasureUnit.Millimeter;
			}
			else if (b == "cm")
			{
				return MeasureUnit.Centimeter;
			}
			else if (b == "m")
			{
				return MeasureUnit.Meter;
			}
			else if (b == "km")
			{
				return MeasureUnit.Kilometer;
			}
			else if (b == "pt")
			{
				return MeasureUnit.Point;
			}
			else if (b == "%")
			{
				return MeasureUnit.Percentage;
			}
			else if (b == "in")
			{
				return MeasureUnit.Inch;
			}
			else if (b == "ft")
			{
				return MeasureUnit.Foot;
			}
			else if (b == "mi")
			{
				return MeasureUnit.Mile;
			}
			else
			{
				// Reached for null input too, because comparing null with a literal through ==
				// gives false rather than an error.
				return MeasureUnit.None;
			}
		}

		/// <summary>
		/// Example: Centimeter gives "cm", and ParseMeasureUnit turns "cm" back into Centimeter.
		/// </summary>
		internal static string FormatMeasureUnit(MeasureUnit b)
		{
			switch (b)
			{
				case MeasureUnit.Automatic:
					{
						return "auto";
					}

				case MeasureUnit.Millimeter:
					{
						return "mm";
					}

				case MeasureUnit.Centimeter:
					{
						return "cm";
					}

				case MeasureUnit.Meter:
					{
						return "m";
					}

				case MeasureUnit.Kilometer:
					{
						return "km";
					}

				case MeasureUnit.Point:
					{
						return "pt";
					}

				case MeasureUnit.Percentage:
					{
						return "%";
					}

				case MeasureUnit.Inch:
					{
						return "in";
					}

				case MeasureUnit.Foot:
					{
						return "ft";
					}

				case MeasureUnit.Mile:
					{
						return "mi";
					}
			}

			// Reached for MeasureUnit.None and for any integer cast to MeasureUnit that has no
			// case above; the caller gets null, not an empty string.
			return null;
		}

		/// <summary>
		/// "auto" is also a token in the measure-unit and horizontal parsers, but each one returns
		/// its own enum's Automatic member, so the same text maps independently for each attribute.
		/// </summary>
		internal static MeasureVerticalAlignment ParseMeasureVerticalAlignment(string b)
		{
			if (b == "auto")
			{
				return MeasureVerticalAlignment.Automatic;
			}
			else if (b == "above")
			{
				return MeasureVerticalAlignment.Above;
			}
			else if (b == "below")
			{
				return MeasureVerticalAlignment.Below;
			}
			else if (b == "center")
			{
				return MeasureVerticalAlignment.Center;
			}
			else
			{
				return MeasureVerticalAlignment.None;
			}
		}

		internal static string FormatMeasureVerticalAlignment(MeasureVerticalAlignment b)
		{
			switch (b)
			{
				case MeasureVerticalAlignment.Automatic:
					{
						return "auto";
					}

				case MeasureVerticalAlignment.Above:
					{
						return "above";
					}

				case MeasureVerticalAlignment.Below:
					{
						return "below";
					}

				case MeasureVerticalAlignment.Center:
					{
						return "center";
					}
			}

			return null;
		}

		/// <summary>
		/// The tokens do not follow the member names: "left" gives LeftOutside, "center" gives
		/// Inside and "right" gives RightOutside.
		/// </summary>
		internal static MeasureHorizontalAlignment ParseMeasureHorizontalAlignment(string b)
		{
			if (b == "auto")
			{
				return MeasureHorizontalAlignment.Automatic;
			}
			else if (b == "left")
			{
				return MeasureHorizontalAlignment.LeftOutside;
			}
			else if (b == "center")
			{
				return MeasureHorizontalAlignment.Inside;
			}
			else if (b == "right")
			{
				return MeasureHorizontalAlignment.RightOutside;
			}
			else
			{
				return MeasureHorizontalAlignment.None;
			}
		}

		internal static string FormatMeasureHorizontalAlignment(MeasureHorizontalAlignment b)
		{
			switch (b)
			{
				case MeasureHorizontalAlignment.Automatic:
					{
						return "auto";
					}

				case MeasureHorizontalAlignment.LeftOutside:
					{
						return "left";
					}

				// Inside is written as "center", which is the inverse of the mapping in
				// ParseMeasureHorizontalAlignment, so the pair round-trips.
				case MeasureHorizontalAlignment.Inside:
					{
						return "center";
					}

				case MeasureHorizontalAlignment.RightOutside:
					{
						return "right";
					}
			}

			// None and unlisted values give null.
			return null;
		}

		/// <summary>
		/// Only the spelling "greyscale" is recognised; "grayscale" gives ColorMode.None.
		/// </summary>
		internal static ColorMode ParseColorMode(string b)
		{
			if (b == "greyscale")
			{
				return ColorMode.Greyscale;
			}
			else if (b == "mono")
			{
				return ColorMode.Mono;
			}
			else if (b == "watermark")
			{
				return ColorMode.Watermark;
			}
			else if (b == "standard")
			{
				return ColorMode.Standard;
			}
			else
			{
				return ColorMode.None;
			}
		}

		/// <summary>
		/// Standard has its own token, so only None and unlisted values give null.
		/// </summary>
		internal static string FormatColorMode(ColorMode b)
		{
			switch (b)
			{
				case ColorMode.Greyscale:
					{
						return "greyscale";
					}

				case ColorMode.Mono:
					{
						return "mono";
					}

				case ColorMode.Watermark:
					{
						return "watermark";
					}

				case ColorMode.Standard:
					{
						return "standard";
					}
			}

			return null;
		}

		/// <summary>
		/// "middle" is the centre token here, while the horizontal text-area parser uses "center";
		/// passing "center" to this method gives None.
		/// </summary>
		internal static TextAreaVerticalAlignment ParseTextAreaVerticalAlignment(string b)
		{
			if (b == "top")
			{
				return TextAreaVerticalAlignment.Top;
			}
			else if (b == "middle")
			{
				return TextAreaVerticalAlignment.Middle;
			}
			else if (b == "bottom")
			{
				return TextAreaVerticalAlignment.Bottom;
			}
			else if (b == "justify")
			{
				return TextAreaVerticalAlignment.Justify;
			}
			else
			{
				return TextAreaVerticalAlignment.None;
			}
		}

		/// <summary>
		/// Middle is written as "middle", the token ParseTextAreaVerticalAlignment expects, so a
		/// value read by that method is written back unchanged.
		/// </summary>
		internal static string FormatTextAreaVerticalAlignment(TextAreaVerticalAlignment b)
		{
			switch (b)
			{
				case TextAreaVerticalAlignment.Top:
					{
						return "top";
					}

				case TextAreaVerticalAlignment.Middle:
					{
						return "middle";
					}

				case TextAreaVerticalAlignment.Bottom:
					{
						return "bottom";
					}

				case TextAreaVerticalAlignment.Justify:
					{
						return "justify";
					}
			}

			return null;
		}

		/// <summary>
		/// "justify" is accepted here and in the vertical parser, and each maps it to its own
		/// enum's Justify member.
		/// </summary>
		internal static TextAreaHorizontalAlignment ParseTextAreaHorizontalAlignment(string b)
		{
			if (b == "left")
			{
				return TextAreaHorizontalAlignment.Left;
			}
			else if (b == "center")
			{
				return TextAreaHorizontalAlignment.Center;
			}
			else if (b == "right")
			{
				return TextAreaHorizontalAlignment.Right;
			}
			else if (b == "justify")
			{
				return TextAreaHorizontalAlignment.Justify;
			}
			else
			{
				return TextAreaHorizontalAlignment.None;
			}
		}

		/// <summary>
		/// Each of the four members gets the same token its parser accepts; None and unlisted
		/// values give null.
		/// </summary>
		internal static string FormatTextAreaHorizontalAlignment(TextAreaHorizontalAlignment b)
		{
			switch (b)
			{
				case TextAreaHorizontalAlignment.Left:
					{
						return "left";
					}

				case TextAreaHorizontalAlignment.Center:
					{
						return "center";
					}

				case TextAreaHorizontalAlignment.Right:
					{
						return "right";
					}

				case TextAreaHorizontalAlignment.Justify:
					{
						return "justify";
					}
			}

			return null;
		}

		/// <summary>
		/// Only four directions are recognised; text such as "up-left" or "Left" gives None.
		/// </summary>
		internal static AnimationDirection ParseAnimationDirection(string b)
		{
			if (b == "left")
			{
				return AnimationDirection.Left;
			}
			else if (b == "right")
			{
				return AnimationDirection.Right;
			}
			else if (b == "up")
			{
				return AnimationDirection.Up;
			}
			else if (b == "down")
			{
				return AnimationDirection.Down;
			}
			else
			{
				return AnimationDirection.None;
			}
		}

		/// <summary>
		/// Like the other Format methods, this one has no token for None.
		/// </summary>
		internal static string FormatAnimationDirection(AnimationDirection b)
		{
			switch (b)
			{
				case AnimationDirection.Left:
					{
						return "left";
					}

				case AnimationDirection.Right:
					{
						return "right";
					}

				case AnimationDirection.Up:
					{
						return "up";
					}

				case AnimationDirection.Down:
					{
						return "down";
					}
			}

			return null;
		}

		/// <summary>
		/// Only three types are recognised; anything else, including null, gives
		/// AnimationType.None.
		/// </summary>
		internal static AnimationType ParseAnimationType(string b)
		{
			if (b == "scroll")
			{
				return AnimationType.Scroll;
			}
			else if (b == "alternate")
			{
				return AnimationType.Alternate;
			}
			else if (b == "slide")
			{
				return AnimationType.Slide;
			}
			else
			{
				return AnimationType.None;
			}
		}

		/// <summary>
		/// There is no token for None, so text that ParseAnimationType did not recognise comes back
		/// as null, and the original text is not kept.
		/// </summary>
		internal static string FormatAnimationType(AnimationType b)
		{
			switch (b)
			{
				case AnimationType.Scroll:
					{
						return "scroll";
					}

				case AnimationType.Alternate:
					{
						return "alternate";
					}

				case AnimationType.Slide:
					{
						return "slide";
					}
			}

			return null;
		}

		/// <summary>
		/// The tokens are lowercase with no separator; "nonZero" or "even-odd" give None.
		/// </summary>
		internal static FillRule ParseFillRule(string b)
		{
			if (b == "nonzero")
			{
				return FillRule.NonZero;
			}
			else if (b == "evenodd")
			{
				return FillRule.EvenOdd;
			}
			else
			{
				return FillRule.None;
			}
		}

		/// <summary>
		/// Example: EvenOdd gives "evenodd", which ParseFillRule maps back to EvenOdd.
		/// </summary>
		internal static string FormatFillRule(FillRule b)
		{
			switch (b)
			{
				case FillRule.NonZero:
					{
						return "nonzero";
					}

				case FillRule.EvenOdd:
					{
						return "evenodd";
					}
			}

			return null;
		}

		/// <summary>
		/// Only two styles are recognised; any other stroke text gives StrokeStyle.None.
		/// </summary>
		internal static StrokeStyle ParseStrokeStyle(string b)
		{
			if (b == "solid")
			{
				return StrokeStyle.Solid;
			}
			else if (b == "dash")
			{
				return StrokeStyle.Dash;
			}
			else
			{
				return StrokeStyle.None;
			}
		}

		/// <summary>
		/// Solid and Dash round-trip through ParseStrokeStyle; None gives null.
		/// </summary>
		internal static string FormatStrokeStyle(StrokeStyle b)
		{
			switch (b)
			{
				case StrokeStyle.Solid:
					{
						return "solid";
					}

				case StrokeStyle.Dash:
					{
						return "dash";
					}
			}

			return null;
		}

		/// <summary>
		/// Compound positions use a hyphen, as in "top-left"; the single-space form "top left" is
		/// also accepted. "topleft" or text with a double space give None rather than the nearest corner.
		/// </summary>
		internal static FillImageReferencePosition ParseFillImageReferencePosition(string b)
		{
			// Each corner branch checks both spellings, so both land on one member. Because
			// FormatFillImageReferencePosition then writes "top-left" for either, a spaced input
			// changes spelling after one parse-and-format pass.
			if (b == "top-left" || b == "top left")
			{
				return FillImageReferencePosition.TopLeft;
			}
			else if (b == "top")
			{
				return FillImageReferencePosition.Top;
			}
			else if (b == "top-right" || b == "top right")
			{
				return FillImageReferencePosition.TopRight;
			}
			else if (b == "left")
			{
				return FillImageReferencePosition.Left;
			}
			else if (b == "center")
			{
				return FillImageReferencePosition.Center;
			}
			else if (b == "right")
			{
				return FillImageReferencePosition.Right;
			}
			else if (b == "bottom-left" || b == "bottom left")
			{
				return FillImageReferencePosition.BottomLeft;
			}
			else if (b == "bottom")
			{
				return FillImageReferencePosition.Bottom;
			}
			else if (b == "bottom-right" || b == "bottom right")
			{
				return FillImageReferencePosition.BottomRight;
			}
			else
			{
				return FillImageReferencePosition.None;
			}
		}

		/// <summary>
		/// Writes compound positions with a hyphen, matching what
		/// ParseFillImageReferencePosition accepts, so all nine positions round-trip.
		/// </summary>
		internal static string FormatFillImageReferencePosition(FillImageReferencePosition b)
		{
			switch (b)
			{
				case FillImageReferencePosition.TopLeft:
					{
						return "top-left";
					}

				case FillImageReferencePosition.Top:
					{
						return "top";
					}

				case FillImageReferencePosition.TopRight:
					{
						return "top-right";
					}

				case FillImageReferencePosition.Left:
					{
						return "left";
					}

				case FillImageReferencePosition.Center:
					{
						return "center";
					}

				case FillImageReferencePosition.Right:
					{
						return "right";
					}

				case FillImageReferencePosition.BottomLeft:
					{
						return "bottom-left";
					}

				case FillImageReferencePosition.Bottom:
					{
						return "bottom";
					}

				case FillImageReferencePosition.BottomRight:
					{
						return "bottom-right";
					}
			}

			// Reached only for None or for a value with no case above.
			return null;
		}
	}
}
