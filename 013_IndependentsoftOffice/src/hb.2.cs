/*
 * Converts strings to and from the TextUnderlineType enumeration and converts strings to
 * PresetCameraType by comparing against strings returned by jv.vtr for fixed numbers.
 * ParseTextUnderlineType and FormatTextUnderlineType use the same number for each underline
 * member, so formatting a member and parsing the result gives that member back. Every method is
 * static and keeps no state. Each one runs a chain of checks from top to bottom and returns at the
 * first match. Input that matches nothing falls through to None, or to a default string when
 * formatting.
 */
using Independentsoft.Office.Drawing;

internal partial class hb
{
	/// <summary>
	/// Tests the input against each underline key in turn with string equality, which in C# is
	/// ordinal and case-sensitive, so a key that differs only in letter case does not match. The
	/// first equal key decides the result, and any string that matches none of the seventeen keys
	/// yields TextUnderlineType.None.
	/// </summary>
	internal static TextUnderlineType ParseTextUnderlineType(string value)
	{
		// Each key number here must stay paired with the same member in FormatTextUnderlineType.
		// For example, 56932 goes with Dashed in both methods, so Dashed formats to the string for
		// 56932 and parses back to Dashed. Changing the number on one side only would break that
		// round trip.
		if (value == jv.vtr(56932))
		{
			return TextUnderlineType.Dashed;
		}
		if (value == jv.vtr(145511))
		{
			return TextUnderlineType.HeavyDashed;
		}
		if (value == jv.vtr(56918))
		{
			return TextUnderlineType.LongDashed;
		}
		if (value == jv.vtr(56877))
		{
			return TextUnderlineType.HeavyLongDashed;
		}
		if (value == jv.vtr(145533))
		{
			return TextUnderlineType.Double;
		}
		if (value == jv.vtr(50665))
		{
			return TextUnderlineType.DotDash;
		}
		if (value == jv.vtr(145521))
		{
			return TextUnderlineType.HeavyDotDash;
		}
		if (value == jv.vtr(50657))
		{
			return TextUnderlineType.DotDotDash;
		}
		if (value == jv.vtr(145484))
		{
			return TextUnderlineType.HeavyDotDotDash;
		}
		if (value == jv.vtr(301))
		{
			return TextUnderlineType.Dotted;
		}
		if (value == jv.vtr(56895))
		{
			return TextUnderlineType.HeavyDotted;
		}
		if (value == jv.vtr(51542))
		{
			return TextUnderlineType.Heavy;
		}
		if (value == jv.vtr(145500))
		{
			return TextUnderlineType.Single;
		}
		if (value == jv.vtr(145488))
		{
			return TextUnderlineType.Wavy;
		}
		if (value == jv.vtr(145451))
		{
			return TextUnderlineType.DoubleWavy;
		}
		if (value == jv.vtr(56832))
		{
			return TextUnderlineType.HeavyWavy;
		}
		if (value == jv.vtr(56862))
		{
			return TextUnderlineType.Words;
		}
		// None has no key of its own in this chain. It is reached only after all seventeen checks
		// fail, so an unrecognised string and a deliberate "none" give the same result.
		return TextUnderlineType.None;
	}

	/// <summary>
	/// Inverse of ParseTextUnderlineType. It compares the enum value against each named member and
	/// returns the string for that member's key number. A new member needs a branch here and a
	/// matching check in the parser with the same number, or it will format to the default string.
	/// </summary>
	internal static string FormatTextUnderlineType(TextUnderlineType value)
	{
		if (value == TextUnderlineType.Dashed)
		{
			return jv.vtr(56932);
		}
		if (value == TextUnderlineType.HeavyDashed)
		{
			return jv.vtr(145511);
		}
		if (value == TextUnderlineType.LongDashed)
		{
			return jv.vtr(56918);
		}
		if (value == TextUnderlineType.HeavyLongDashed)
		{
			return jv.vtr(56877);
		}
		if (value == TextUnderlineType.Double)
		{
			return jv.vtr(145533);
		}
		if (value == TextUnderlineType.DotDash)
		{
			return jv.vtr(50665);
		}
		if (value == TextUnderlineType.HeavyDotDash)
		{
			return jv.vtr(145521);
		}
		if (value == TextUnderlineType.DotDotDash)
		{
			return jv.vtr(50657);
		}
		if (value == TextUnderlineType.HeavyDotDotDash)
		{
			return jv.vtr(145484);
		}
		if (value == TextUnderlineType.Dotted)
		{
			return jv.vtr(301);
		}
		if (value == TextUnderlineType.HeavyDotted)
		{
			return jv.vtr(56895);
		}
		if (value == TextUnderlineType.Heavy)
		{
			return jv.vtr(51542);
		}
		if (value == TextUnderlineType.Single)
		{
			return jv.vtr(145500);
		}
		if (value == TextUnderlineType.Wavy)
		{
			return jv.vtr(145488);
		}
		if (value == TextUnderlineType.DoubleWavy)
		{
			return jv.vtr(145451);
		}
		if (value == TextUnderlineType.HeavyWavy)
		{
			return jv.vtr(56832);
		}
		if (value == TextUnderlineType.Words)
		{
			return jv.vtr(56862);
		}
		// Reached for TextUnderlineType.None and for any integer cast to the enum that matches
		// none of the members above. The number 53194 is not one of the key numbers
		// ParseTextUnderlineType checks, so parsing this string returns None unless it happens to
		// equal one of those keys.
		return jv.vtr(53194);
	}

	/// <summary>
	/// Converts a camera key to PresetCameraType with the same first-match, ordinal, case-sensitive
	/// equality chain as ParseTextUnderlineType. It returns immediately on the first equal key and
	/// returns None when nothing matches.
	/// </summary>
	internal static PresetCameraType ParsePresetCameraType(string value)
	{
		if (value == jv.vtr(145443))
		{
			return PresetCameraType.IsometricBottomDown;
		}
		if (value == jv.vtr(145463))
		{
			return PresetCameraType.IsometricBottomUp;
		}
		if (value == jv.vtr(145413))
		{
			return PresetCameraType.IsometricLeftDown;
		}
		if (value == jv.vtr(145899))
		{
			return PresetCameraType.IsometricLeftUp;
		}
		if (value == jv.vtr(145915))
		{
			return PresetCameraType.IsometricOffAxis1Left;
		}
		if (value == jv.vtr(145869))
		{
			return PresetCameraType.IsometricOffAxis1Right;
		}
		if (value == jv.vtr(145878))
		{
			return PresetCameraType.IsometricOffAxis1Top;
		}
		if (value == jv.vtr(145849))
		{
			return PresetCameraType.IsometricOffAxis2Left;
		}
		if (value == jv.vtr(145795))
		{
			return PresetCameraType.IsometricOffAxis2Right;
		}
		if (value == jv.vtr(145812))
		{
			return PresetCameraType.IsometricOffAxis2Top;
		}
		if (value == jv.vtr(145791))
		{
			return PresetCameraType.IsometricOffAxis3Bottom;
		}
		if (value == jv.vtr(145735))
		{
			return PresetCameraType.IsometricOffAxis3Left;
		}
		if (value == jv.vtr(145705))
		{
			return PresetCameraType.IsometricOffAxis3Right;
		}
		if (value == jv.vtr(145714))
		{
			return PresetCameraType.IsometricOffAxis4Bottom;
		}
		if (value == jv.vtr(145690))
		{
			return PresetCameraType.IsometricOffAxis4Left;
		}
		if (value == jv.vtr(145132))
		{
			return PresetCameraType.IsometricOffAxis4Right;
		}
		if (value == jv.vtr(145141))
		{
			return PresetCameraType.IsometricRightDown;
		}
		if (value == jv.vtr(145114))
		{
			return PresetCameraType.IsometricRightUp;
		}
		if (value == jv.vtr(145065))
		{
			return PresetCameraType.IsometricTopDown;
		}
		if (value == jv.vtr(145080))
		{
			return PresetCameraType.IsometricTopUp;
		}
		// The legacy oblique and legacy perspective checks sit between the isometric group and the
		// plain oblique group. Because each check returns at once, their order only matters if two
		// key strings were ever equal, in which case the earlier branch wins.
		if (value == jv.vtr(145033))
		{
			return PresetCameraType.LegacyObliqueBottom;
		}
		if (value == jv.vtr(145053))
		{
			return PresetCameraType.LegacyObliqueBottomLeft;
		}
		if (value == jv.vtr(144997))
		{
			return PresetCameraType.LegacyObliqueBottomRight;
		}
		if (value == jv.vtr(144972))
		{
			return PresetCameraType.LegacyObliqueFront;
		}
		if (value == jv.vtr(144977))
		{
			return PresetCameraType.LegacyObliqueLeft;
		}
		if (value == jv.vtr(144935))
		{
			return PresetCameraType.LegacyObliqueRight;
		}
		if (value == jv.vtr(144948))
		{
			return PresetCameraType.LegacyObliqueTop;
		}
		if (value == jv.vtr(144923))
		{
			return PresetCameraType.LegacyObliqueTopLeft;
		}
		if (value == jv.vtr(145390))
		{
			return PresetCameraType.LegacyObliqueTopRight;
		}
		if (value == jv.vtr(145392))
		{
			return PresetCameraType.LegacyPerspectiveBottom;
		}
		if (value == jv.vtr(145368))
		{
			return PresetCameraType.LegacyPerspectiveBottomLeft;
		}
		if (value == jv.vtr(145316))
		{
			return PresetCameraType.LegacyPerspectiveBottomRight;
		}
		if (value == jv.vtr(145287))
		{
			return PresetCameraType.LegacyPerspectiveFront;
		}
		if (value == jv.vtr(145256))
		{
			return PresetCameraType.LegacyPerspectiveLeft;
		}
		if (value == jv.vtr(145266))
		{
			return PresetCameraType.LegacyPerspectiveRight;
		}
		if (value == jv.vtr(145243))
		{
			return PresetCameraType.LegacyPerspectiveTop;
		}
		if (value == jv.vtr(145198))
		{
			return PresetCameraType.LegacyPerspectiveTopLeft;
		}
		if (value == jv.vtr(145205))
		{
			return PresetCameraType.LegacyPerspectiveTopRight;
		}
		if (value == jv.vtr(145171))
		{
			return PresetCameraType.ObliqueBottom;
		}
		if (value == jv.vtr(144621))
		{
			return PresetCameraType.ObliqueBottomLeft;
		}
		if (value == jv.vtr(144627))
		{
			return PresetCameraType.ObliqueBottomRight;
		}
		if (value == jv.vtr(144576))
		{
			return PresetCameraType.ObliqueLeft;
		}
		if (value == jv.vtr(144604))
		{
			return PresetCameraType.ObliqueRight;
		}
		if (value == jv.vtr(144559))
		{
			return PresetCameraType.ObliqueTop;
		}
		if (value == jv.vtr(144548))
		{
			return PresetCameraType.ObliqueTopLeft;
		}
		if (value == jv.vtr(144565))
		{
			return PresetCameraType.ObliqueTopRight;
		}
		// A new camera member needs its own check with its own key number placed before the final
		// return. A check placed after that return would never run.
		if (value == jv.vtr(144517))
		{
			return PresetCameraType.OrthographicFront;
		}
		if (value == jv.vtr(144491))
		{
			return PresetCameraType.PerspectiveAbove;
		}
		if (value == jv.vtr(144506))
		{
			return PresetCameraType.PerspectiveAboveLeftFacing;
		}
		if (value == jv.vtr(144455))
		{
			return PresetCameraType.PerspectiveAboveRightFacing;
		}
		if (value == jv.vtr(144419))
		{
			return PresetCameraType.PerspectiveBelow;
		}
		if (value == jv.vtr(144434))
		{
			return PresetCameraType.PerspectiveContrastingLeftFacing;
		}
		if (value == jv.vtr(144401))
		{
			return PresetCameraType.PerspectiveContrastingRightFacing;
		}
		if (value == jv.vtr(144887))
		{
			return PresetCameraType.PerspectiveFront;
		}
		if (value == jv.vtr(144838))
		{
			return PresetCameraType.PerspectiveHeroicExtremeLeftFacing;
		}
		if (value == jv.vtr(144827))
		{
			return PresetCameraType.PerspectiveHeroicExtremeRightFacing;
		}
		if (value == jv.vtr(144799))
		{
			return PresetCameraType.PerspectiveHeroicLeftFacing;
		}
		if (value == jv.vtr(144763))
		{
			return PresetCameraType.PerspectiveHeroicRightFacing;
		}
		if (value == jv.vtr(144710))
		{
			return PresetCameraType.PerspectiveLeft;
		}
		if (value == jv.vtr(144726))
		{
			return PresetCameraType.PerspectiveRelaxed;
		}
		if (value == jv.vtr(144699))
		{
			return PresetCameraType.PerspectiveRelaxedModerately;
		}
		if (value == jv.vtr(144646))
		{
			return PresetCameraType.PerspectiveRight;
		}
		// As in underline parsing, None is returned only after every camera check has failed. Any
		// unmatched string, whatever its content, ends here.
		return PresetCameraType.None;
	}
}
