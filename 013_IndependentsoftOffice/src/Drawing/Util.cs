/*
 * Converts between the text tokens of drawing attributes and their enum values, one pair of
 * methods per enum: a parser that turns a string into a member and a writer that turns a member
 * back into a string. Each parser compares the input by exact, case-sensitive equality against a
 * fixed list of tokens. Anything else, including null or empty text, falls through to the enum's
 * None member without throwing. Each writer maps the same members back to the same tokens and
 * returns "none" for None or any value it does not list. The methods share no state and can be
 * called in any order.
 */
namespace Independentsoft.Office.Drawing
{
	internal partial class Util
	{
		/// <summary>
		/// Accepts eight camel-case tokens; "topLeft" gives TopLeft, but "TopLeft" or "top-left"
		/// gives None.
		/// </summary>
		internal static LightRigDirection ToLightRigDirection(string text)
		{
			if (text == "bottom")
			{
				return LightRigDirection.Bottom;
			}
			else if (text == "bottomLeft")
			{
				return LightRigDirection.BottomLeft;
			}
			else if (text == "bottomRight")
			{
				return LightRigDirection.BottomRight;
			}
			else if (text == "left")
			{
				return LightRigDirection.Left;
			}
			else if (text == "right")
			{
				return LightRigDirection.Right;
			}
			else if (text == "top")
			{
				return LightRigDirection.Top;
			}
			else if (text == "topLeft")
			{
				return LightRigDirection.TopLeft;
			}
			else if (text == "topRight")
			{
				return LightRigDirection.TopRight;
			}
			else
			{
				// The fallback covers null as well, since comparing a null string with == is
				// simply false.
				return LightRigDirection.None;
			}
		}

		/// <summary>
		/// Inverse of ToLightRigDirection; None becomes "none", which the parser does not list, so
		/// reading it back reaches the fallback and gives None again.
		/// </summary>
		internal static string ToLightRigDirectionString(LightRigDirection lightRigDirection)
		{
			if (lightRigDirection == LightRigDirection.Bottom)
			{
				return "bottom";
			}
			else if (lightRigDirection == LightRigDirection.BottomLeft)
			{
				return "bottomLeft";
			}
			else if (lightRigDirection == LightRigDirection.BottomRight)
			{
				return "bottomRight";
			}
			else if (lightRigDirection == LightRigDirection.Left)
			{
				return "left";
			}
			else if (lightRigDirection == LightRigDirection.Right)
			{
				return "right";
			}
			else if (lightRigDirection == LightRigDirection.Top)
			{
				return "top";
			}
			else if (lightRigDirection == LightRigDirection.TopLeft)
			{
				return "topLeft";
			}
			else if (lightRigDirection == LightRigDirection.TopRight)
			{
				return "topRight";
			}
			else
			{
				return "none";
			}
		}

		/// <summary>
		/// Recognises five anchoring tokens; any other text gives None.
		/// </summary>
		internal static TextAnchoringType ToTextAnchoringType(string text)
		{
			if (text == "bottom")
			{
				return TextAnchoringType.Bottom;
			}
			else if (text == "center")
			{
				return TextAnchoringType.Center;
			}
			else if (text == "distributed")
			{
				return TextAnchoringType.Distributed;
			}
			else if (text == "justified")
			{
				return TextAnchoringType.Justified;
			}
			else if (text == "top")
			{
				return TextAnchoringType.Top;
			}
			else
			{
				return TextAnchoringType.None;
			}
		}

		/// <summary>
		/// The five listed members give their tokens; None or any unlisted value gives "none",
		/// which ToTextAnchoringType parses back to None.
		/// </summary>
		internal static string ToTextAnchoringTypeString(TextAnchoringType textAnchoringType)
		{
			if (textAnchoringType == TextAnchoringType.Bottom)
			{
				return "bottom";
			}
			else if (textAnchoringType == TextAnchoringType.Center)
			{
				return "center";
			}
			else if (textAnchoringType == TextAnchoringType.Distributed)
			{
				return "distributed";
			}
			else if (textAnchoringType == TextAnchoringType.Justified)
			{
				return "justified";
			}
			else if (textAnchoringType == TextAnchoringType.Top)
			{
				return "top";
			}
			else
			{
				return "none";
			}
		}

		/// <summary>
		/// Checks the twelve preset tokens in order; since every comparison is exact equality, the
		/// order does not change the result.
		/// </summary>
		internal static BevelPresetType ToBevelPresetType(string text)
		{
			if (text == "angle")
			{
				return BevelPresetType.Angle;
			}
			else if (text == "artDeco")
			{
				return BevelPresetType.ArtDeco;
			}
			else if (text == "circle")
			{
				return BevelPresetType.Circle;
			}
			else if (text == "convex")
			{
				return BevelPresetType.Convex;
			}
			else if (text == "coolSlant")
			{
				return BevelPresetType.CoolSlant;
			}
			else if (text == "cross")
			{
				return BevelPresetType.Cross;
			}
			else if (text == "divot")
			{
				return BevelPresetType.Divot;
			}
			else if (text == "hardEdge")
			{
				return BevelPresetType.HardEdge;
			}
			else if (text == "relaxedInset")
			{
				return BevelPresetType.RelaxedInset;
			}
			else if (text == "riblet")
			{
				return BevelPresetType.Riblet;
			}
			else if (text == "slope")
			{
				return BevelPresetType.Slope;
			}
			else if (text == "softRound")
			{
				return BevelPresetType.SoftRound;
			}
			else
			{
				return BevelPresetType.None;
			}
		}

		/// <summary>
		/// Each of the twelve presets gives the token its parser accepts, so parsing and then
		/// writing a known token returns the same text.
		/// </summary>
		internal static string ToBevelPresetTypeString(BevelPresetType bevelPresetType)
		{
			if (bevelPresetType == BevelPresetType.Angle)
			{
				return "angle";
			}
			else if (bevelPresetType == BevelPresetType.ArtDeco)
			{
				return "artDeco";
			}
			else if (bevelPresetType == BevelPresetType.Circle)
			{
				return "circle";
			}
			else if (bevelPresetType == BevelPresetType.Convex)
			{
				return "convex";
			}
			else if (bevelPresetType == BevelPresetType.CoolSlant)
			{
				return "coolSlant";
			}
			else if (bevelPresetType == BevelPresetType.Cross)
			{
				return "cross";
			}
			else if (bevelPresetType == BevelPresetType.Divot)
			{
				return "divot";
			}
			else if (bevelPresetType == BevelPresetType.HardEdge)
			{
				return "hardEdge";
			}
			else if (bevelPresetType == BevelPresetType.RelaxedInset)
			{
				return "relaxedInset";
			}
			else if (bevelPresetType == BevelPresetType.Riblet)
			{
				return "riblet";
			}
			else if (bevelPresetType == BevelPresetType.Slope)
			{
				return "slope";
			}
			else if (bevelPresetType == BevelPresetType.SoftRound)
			{
				return "softRound";
			}
			else
			{
				return "none";
			}
		}

		/// <summary>
		/// Token and member names differ here: "hqprint" gives HighQualityPrinting and "screen"
		/// gives ScreenViewing. Renaming a member must leave the token unchanged.
		/// </summary>
		internal static BlipCompressionType ToBlipCompressionType(string text)
		{
			if (text == "email")
			{
				return BlipCompressionType.Email;
			}
			else if (text == "hqprint")
			{
				return BlipCompressionType.HighQualityPrinting;
			}
			else if (text == "print")
			{
				return BlipCompressionType.Printing;
			}
			else if (text == "screen")
			{
				return BlipCompressionType.ScreenViewing;
			}
			else
			{
				return BlipCompressionType.None;
			}
		}

		/// <summary>
		/// Inverse of ToBlipCompressionType; for example, HighQualityPrinting gives "hqprint",
		/// which parses back to the same member.
		/// </summary>
		internal static string ToBlipCompressionTypeString(BlipCompressionType blipCompressionType)
		{
			if (blipCompressionType == BlipCompressionType.Email)
			{
				return "email";
			}
			else if (blipCompressionType == BlipCompressionType.HighQualityPrinting)
			{
				return "hqprint";
			}
			else if (blipCompressionType == BlipCompressionType.Printing)
			{
				return "print";
			}
			else if (blipCompressionType == BlipCompressionType.ScreenViewing)
			{
				return "screen";
			}
			else
			{
				return "none";
			}
		}

		/// <summary>
		/// Unlike the other parsers, "none" is a real token here and gives NoEnd, while None marks
		/// unrecognised text. For example, "none" gives NoEnd, but "square" gives None.
		/// </summary>
		internal static LineEndType ToLineEndType(string text)
		{
			if (text == "arrow")
			{
				return LineEndType.ArrowHead;
			}
			else if (text == "diamond")
			{
				return LineEndType.Diamond;
			}
			else if (text == "none")
			{
				return LineEndType.NoEnd;
			}
			else if (text == "oval")
			{
				return LineEndType.Oval;
			}
			else if (text == "stealth")
			{
				return LineEndType.StealthArrow;
			}
			else if (text == "triangle")
			{
				return LineEndType.TriangleArrowHead;
			}
			else
			{
				return LineEndType.None;
			}
		}

		/// <summary>
		/// NoEnd and None both give "none", so writing None and reading the result back gives NoEnd
		/// rather than None.
		/// </summary>
		internal static string ToLineEndTypeString(LineEndType lineEndType)
		{
			if (lineEndType == LineEndType.ArrowHead)
			{
				return "arrow";
			}
			else if (lineEndType == LineEndType.Diamond)
			{
				return "diamond";
			}
			else if (lineEndType == LineEndType.NoEnd)
			{
				return "none";
			}
			else if (lineEndType == LineEndType.Oval)
			{
				return "oval";
			}
			else if (lineEndType == LineEndType.StealthArrow)
			{
				return "stealth";
			}
			else if (lineEndType == LineEndType.TriangleArrowHead)
			{
				return "triangle";
			}
			else
			{
				return "none";
			}
		}

		/// <summary>
		/// Uses the short tokens "lg", "med" and "sm". Full words such as "large" give None.
		/// </summary>
		internal static LineEndWidth ToLineEndWidth(string text)
		{
			if (text == "lg")
			{
				return LineEndWidth.Large;
			}
			else if (text == "med")
			{
				return LineEndWidth.Medium;
			}
			else if (text == "sm")
			{
				return LineEndWidth.Small;
			}
			else
			{
				return LineEndWidth.None;
			}
		}

		/// <summary>
		/// Large, Medium and Small map to "lg", "med" and "sm"; None gives "none", which
		/// ToLineEndWidth parses back to None.
		/// </summary>
		internal static string ToLineEndWidthString(LineEndWidth lineEndWidth)
		{
			if (lineEndWidth == LineEndWidth.Large)
			{
				return "lg";
			}
			else if (lineEndWidth == LineEndWidth.Medium)
			{
				return "med";
			}
			else if (lineEndWidth == LineEndWidth.Small)
			{
				return "sm";
			}
			else
			{
				return "none";
			}
		}

		/// <summary>
		/// Same three tokens as ToLineEndWidth but a separate enum, so a value parsed here cannot
		/// be passed where a LineEndWidth is expected.
		/// </summary>
		internal static LineEndLength ToLineEndLength(string text)
		{
			if (text == "lg")
			{
				return LineEndLength.Large;
			}
			else if (text == "med")
			{
				return LineEndLength.Medium;
			}
			else if (text == "sm")
			{
				return LineEndLength.Small;
			}
			else
			{
				return LineEndLength.None;
			}
		}

		/// <summary>
		/// Mirrors ToLineEndWidthString for the length enum; None or any unlisted value gives
		/// "none".
		/// </summary>
		internal static string ToLineEndLengthString(LineEndLength lineEndLength)
		{
			if (lineEndLength == LineEndLength.Large)
			{
				return "lg";
			}
			else if (lineEndLength == LineEndLength.Medium)
			{
				return "med";
			}
			else if (lineEndLength == LineEndLength.Small)
			{
				return "sm";
			}
			else
			{
				return "none";
			}
		}
	}
}
