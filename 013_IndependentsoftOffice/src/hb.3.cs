/*
 * Converts between enums from Independentsoft.Office.Drawing and strings fetched by integer key
 * from jv.vtr. Each parser compares its input against a fixed run of keys and returns the matching
 * member, or None when none match. Each writer is a switch that maps a member back to the same key
 * its parser checks, so a value written and read again comes back unchanged. Every writer shown
 * uses key 53194 for any member it does not list, None included. The methods hold no state and can
 * be called in any order.
 */
using Independentsoft.Office.Drawing;

internal partial class hb
{
	/// <summary>
	/// Writer for the camera presets: each named preset has its own jv.vtr key, and any other
	/// value, None or an undefined cast included, falls through to the shared key 53194.
	/// </summary>
	internal static string lkj(PresetCameraType value)
	{
		switch (value)
		{
			case PresetCameraType.IsometricBottomDown:
				return jv.vtr(145443);
			case PresetCameraType.IsometricBottomUp:
				return jv.vtr(145463);
			case PresetCameraType.IsometricLeftDown:
				return jv.vtr(145413);
			case PresetCameraType.IsometricLeftUp:
				return jv.vtr(145899);
			case PresetCameraType.IsometricOffAxis1Left:
				return jv.vtr(145915);
			case PresetCameraType.IsometricOffAxis1Right:
				return jv.vtr(145869);
			case PresetCameraType.IsometricOffAxis1Top:
				return jv.vtr(145878);
			case PresetCameraType.IsometricOffAxis2Left:
				return jv.vtr(145849);
			case PresetCameraType.IsometricOffAxis2Right:
				return jv.vtr(145795);
			case PresetCameraType.IsometricOffAxis2Top:
				return jv.vtr(145812);
			case PresetCameraType.IsometricOffAxis3Bottom:
				return jv.vtr(145791);
			case PresetCameraType.IsometricOffAxis3Left:
				return jv.vtr(145735);
			case PresetCameraType.IsometricOffAxis3Right:
				return jv.vtr(145705);
			case PresetCameraType.IsometricOffAxis4Bottom:
				return jv.vtr(145714);
			case PresetCameraType.IsometricOffAxis4Left:
				return jv.vtr(145690);
			case PresetCameraType.IsometricOffAxis4Right:
				return jv.vtr(145132);
			case PresetCameraType.IsometricRightDown:
				return jv.vtr(145141);
			case PresetCameraType.IsometricRightUp:
				return jv.vtr(145114);
			case PresetCameraType.IsometricTopDown:
				return jv.vtr(145065);
			case PresetCameraType.IsometricTopUp:
				return jv.vtr(145080);
			case PresetCameraType.LegacyObliqueBottom:
				return jv.vtr(145033);
			case PresetCameraType.LegacyObliqueBottomLeft:
				return jv.vtr(145053);
			case PresetCameraType.LegacyObliqueBottomRight:
				return jv.vtr(144997);
			case PresetCameraType.LegacyObliqueFront:
				return jv.vtr(144972);
			case PresetCameraType.LegacyObliqueLeft:
				return jv.vtr(144977);
			case PresetCameraType.LegacyObliqueRight:
				return jv.vtr(144935);
			case PresetCameraType.LegacyObliqueTop:
				return jv.vtr(144948);
			case PresetCameraType.LegacyObliqueTopLeft:
				return jv.vtr(144923);
			case PresetCameraType.LegacyObliqueTopRight:
				return jv.vtr(145390);
			case PresetCameraType.LegacyPerspectiveBottom:
				return jv.vtr(145392);
			case PresetCameraType.LegacyPerspectiveBottomLeft:
				return jv.vtr(145368);
			case PresetCameraType.LegacyPerspectiveBottomRight:
				return jv.vtr(145316);
			case PresetCameraType.LegacyPerspectiveFront:
				return jv.vtr(145287);
			case PresetCameraType.LegacyPerspectiveLeft:
				return jv.vtr(145256);
			case PresetCameraType.LegacyPerspectiveRight:
				return jv.vtr(145266);
			case PresetCameraType.LegacyPerspectiveTop:
				return jv.vtr(145243);
			case PresetCameraType.LegacyPerspectiveTopLeft:
				return jv.vtr(145198);
			case PresetCameraType.LegacyPerspectiveTopRight:
				return jv.vtr(145205);
			case PresetCameraType.ObliqueBottom:
				return jv.vtr(145171);
			case PresetCameraType.ObliqueBottomLeft:
				return jv.vtr(144621);
			case PresetCameraType.ObliqueBottomRight:
				return jv.vtr(144627);
			case PresetCameraType.ObliqueLeft:
				return jv.vtr(144576);
			case PresetCameraType.ObliqueRight:
				return jv.vtr(144604);
			case PresetCameraType.ObliqueTop:
				return jv.vtr(144559);
			case PresetCameraType.ObliqueTopLeft:
				return jv.vtr(144548);
			case PresetCameraType.ObliqueTopRight:
				return jv.vtr(144565);
			case PresetCameraType.OrthographicFront:
				return jv.vtr(144517);
			case PresetCameraType.PerspectiveAbove:
				return jv.vtr(144491);
			case PresetCameraType.PerspectiveAboveLeftFacing:
				return jv.vtr(144506);
			case PresetCameraType.PerspectiveAboveRightFacing:
				return jv.vtr(144455);
			case PresetCameraType.PerspectiveBelow:
				return jv.vtr(144419);
			case PresetCameraType.PerspectiveContrastingLeftFacing:
				return jv.vtr(144434);
			case PresetCameraType.PerspectiveContrastingRightFacing:
				return jv.vtr(144401);
			case PresetCameraType.PerspectiveFront:
				return jv.vtr(144887);
			case PresetCameraType.PerspectiveHeroicExtremeLeftFacing:
				return jv.vtr(144838);
			case PresetCameraType.PerspectiveHeroicExtremeRightFacing:
				return jv.vtr(144827);
			case PresetCameraType.PerspectiveHeroicLeftFacing:
				return jv.vtr(144799);
			case PresetCameraType.PerspectiveHeroicRightFacing:
				return jv.vtr(144763);
			case PresetCameraType.PerspectiveLeft:
				return jv.vtr(144710);
			case PresetCameraType.PerspectiveRelaxed:
				return jv.vtr(144726);
			case PresetCameraType.PerspectiveRelaxedModerately:
				return jv.vtr(144699);
			case PresetCameraType.PerspectiveRight:
				return jv.vtr(144646);
			// The same fallback key ends every writer in this class, so changing what it yields
			// changes the output of every writer here for unlisted values.
			default:
				return jv.vtr(53194);
		}
	}

	/// <summary>
	/// Parser paired with lkl; it checks the same five keys in the same order. Example:
	/// lkl(TextFontAlignmentType.Bottom) yields jv.vtr(20729); passed back here, it fails the test
	/// for 32491, matches 20729 and returns Bottom.
	/// </summary>
	internal static TextFontAlignmentType lkk(string value)
	{
		// The == operator on strings is an ordinal, case-sensitive comparison, so input differing
		// only in letter case falls through to None.
		if (value == jv.vtr(32491))
		{
			return TextFontAlignmentType.Auto;
		}
		if (value == jv.vtr(20729))
		{
			return TextFontAlignmentType.Bottom;
		}
		if (value == jv.vtr(63819))
		{
			return TextFontAlignmentType.Baseline;
		}
		if (value == jv.vtr(146247))
		{
			return TextFontAlignmentType.Center;
		}
		if (value == jv.vtr(21487))
		{
			return TextFontAlignmentType.Top;
		}
		// Unrecognised input gives None rather than an exception, so callers cannot tell a missing
		// value from an unknown one.
		return TextFontAlignmentType.None;
	}

	/// <summary>
	/// Inverse of lkk; a key added to one of the pair must be added to the other, or the value will
	/// not round-trip.
	/// </summary>
	internal static string lkl(TextFontAlignmentType value)
	{
		switch (value)
		{
			case TextFontAlignmentType.Auto:
				return jv.vtr(32491);
			case TextFontAlignmentType.Bottom:
				return jv.vtr(20729);
			case TextFontAlignmentType.Baseline:
				return jv.vtr(63819);
			case TextFontAlignmentType.Center:
				return jv.vtr(146247);
			case TextFontAlignmentType.Top:
				return jv.vtr(21487);
			default:
				return jv.vtr(53194);
		}
	}

	/// <summary>
	/// Parser for the nine indent levels, Level0 through Level8, each tied to its own key; anything
	/// else gives None.
	/// </summary>
	internal static TextIndentLevelType lkm(string value)
	{
		if (value == jv.vtr(25189))
		{
			return TextIndentLevelType.Level0;
		}
		if (value == jv.vtr(27694))
		{
			return TextIndentLevelType.Level1;
		}
		if (value == jv.vtr(52158))
		{
			return TextIndentLevelType.Level2;
		}
		if (value == jv.vtr(52156))
		{
			return TextIndentLevelType.Level3;
		}
		if (value == jv.vtr(52146))
		{
			return TextIndentLevelType.Level4;
		}
		if (value == jv.vtr(67655))
		{
			return TextIndentLevelType.Level5;
		}
		if (value == jv.vtr(68023))
		{
			return TextIndentLevelType.Level6;
		}
		if (value == jv.vtr(68056))
		{
			return TextIndentLevelType.Level7;
		}
		if (value == jv.vtr(67624))
		{
			return TextIndentLevelType.Level8;
		}
		// A level outside the nine keys above, or any unmatched string, maps to None.
		return TextIndentLevelType.None;
	}

	/// <summary>
	/// Writer paired with lkm; it uses the same nine keys in the same order, ending with 53194 for
	/// None and any unlisted value.
	/// </summary>
	internal static string lkn(TextIndentLevelType value)
	{
		switch (value)
		{
			case TextIndentLevelType.Level0:
				return jv.vtr(25189);
			case TextIndentLevelType.Level1:
				return jv.vtr(27694);
			case TextIndentLevelType.Level2:
				return jv.vtr(52158);
			case TextIndentLevelType.Level3:
				return jv.vtr(52156);
			case TextIndentLevelType.Level4:
				return jv.vtr(52146);
			case TextIndentLevelType.Level5:
				return jv.vtr(67655);
			case TextIndentLevelType.Level6:
				return jv.vtr(68023);
			case TextIndentLevelType.Level7:
				return jv.vtr(68056);
			case TextIndentLevelType.Level8:
				return jv.vtr(67624);
			default:
				return jv.vtr(53194);
		}
	}

	/// <summary>
	/// Parser for paragraph alignment, with seven named members; its first test reuses key 146247,
	/// which the parsers for font alignment and pen alignment also read as Center.
	/// </summary>
	internal static TextAlignmentType lko(string value)
	{
		// Key 146247 appears in three parser and writer pairs in this class, so whatever string it
		// yields stands for Center in all of them.
		if (value == jv.vtr(146247))
		{
			return TextAlignmentType.Center;
		}
		if (value == jv.vtr(144661))
		{
			return TextAlignmentType.Distributed;
		}
		if (value == jv.vtr(144104))
		{
			return TextAlignmentType.Justified;
		}
		if (value == jv.vtr(144099))
		{
			return TextAlignmentType.JustifiedLow;
		}
		if (value == jv.vtr(82450))
		{
			return TextAlignmentType.Left;
		}
		if (value == jv.vtr(32593))
		{
			return TextAlignmentType.Right;
		}
		if (value == jv.vtr(144123))
		{
			return TextAlignmentType.ThaiDistributed;
		}
		// Any string outside the seven keys, including one that another parser here accepts, gives
		// None.
		return TextAlignmentType.None;
	}

	/// <summary>
	/// Inverse of lko; each listed member maps to the key that lko checks for it.
	/// </summary>
	internal static string lkp(TextAlignmentType value)
	{
		switch (value)
		{
			case TextAlignmentType.Center:
				return jv.vtr(146247);
			case TextAlignmentType.Distributed:
				return jv.vtr(144661);
			case TextAlignmentType.Justified:
				return jv.vtr(144104);
			case TextAlignmentType.JustifiedLow:
				return jv.vtr(144099);
			case TextAlignmentType.Left:
				return jv.vtr(82450);
			case TextAlignmentType.Right:
				return jv.vtr(32593);
			case TextAlignmentType.ThaiDistributed:
				return jv.vtr(144123);
			default:
				return jv.vtr(53194);
		}
	}

	/// <summary>
	/// Strike parser: NoStrike is a member in its own right with its own key, 144072, and is
	/// separate from the None returned for unmatched input.
	/// </summary>
	internal static TextStrikeType lkq(string value)
	{
		if (value == jv.vtr(144114))
		{
			return TextStrikeType.DoubleStrike;
		}
		if (value == jv.vtr(144072))
		{
			return TextStrikeType.NoStrike;
		}
		if (value == jv.vtr(144071))
		{
			return TextStrikeType.SingleStrike;
		}
		// None here means the input matched no key, not that the text has no strike; that case is
		// NoStrike above.
		return TextStrikeType.None;
	}

	/// <summary>
	/// Writer for strike types; NoStrike writes key 144072, while None writes the shared fallback
	/// 53194.
	/// </summary>
	internal static string lkr(TextStrikeType value)
	{
		switch (value)
		{
			case TextStrikeType.DoubleStrike:
				return jv.vtr(144114);
			case TextStrikeType.NoStrike:
				return jv.vtr(144072);
			case TextStrikeType.SingleStrike:
				return jv.vtr(144071);
			default:
				return jv.vtr(53194);
		}
	}

	/// <summary>
	/// Caps parser with two keys, 17174 for All and 144093 for Small; any other input gives None.
	/// </summary>
	internal static TextCapsType lks(string value)
	{
		if (value == jv.vtr(17174))
		{
			return TextCapsType.All;
		}
		if (value == jv.vtr(144093))
		{
			return TextCapsType.Small;
		}
		return TextCapsType.None;
	}

	/// <summary>
	/// Inverse of lks; None and any unlisted member write the fallback key.
	/// </summary>
	internal static string lkt(TextCapsType value)
	{
		switch (value)
		{
			case TextCapsType.All:
				return jv.vtr(17174);
			case TextCapsType.Small:
				return jv.vtr(144093);
			default:
				return jv.vtr(53194);
		}
	}

	/// <summary>
	/// Parser for the effect container kind: key 144087 gives Sibling, 144043 gives Tree, and
	/// anything else gives None.
	/// </summary>
	internal static EffectContainerType lku(string value)
	{
		if (value == jv.vtr(144087))
		{
			return EffectContainerType.Sibling;
		}
		if (value == jv.vtr(144043))
		{
			return EffectContainerType.Tree;
		}
		return EffectContainerType.None;
	}

	/// <summary>
	/// Writer matching lku, key for key.
	/// </summary>
	internal static string lkv(EffectContainerType value)
	{
		switch (value)
		{
			case EffectContainerType.Sibling:
				return jv.vtr(144087);
			case EffectContainerType.Tree:
				return jv.vtr(144043);
			default:
				return jv.vtr(53194);
		}
	}

	/// <summary>
	/// Pen alignment parser; it shares key 146247 for Center with the text alignment parsers above,
	/// and uses 25201 for Inset.
	/// </summary>
	internal static PenAlignmentType lkw(string value)
	{
		if (value == jv.vtr(146247))
		{
			return PenAlignmentType.Center;
		}
		if (value == jv.vtr(25201))
		{
			return PenAlignmentType.Inset;
		}
		return PenAlignmentType.None;
	}

	/// <summary>
	/// Inverse of lkw, with the same two keys.
	/// </summary>
	internal static string lkx(PenAlignmentType value)
	{
		switch (value)
		{
			case PenAlignmentType.Center:
				return jv.vtr(146247);
			case PenAlignmentType.Inset:
				return jv.vtr(25201);
			default:
				return jv.vtr(53194);
		}
	}

	/// <summary>
	/// Parser for line caps, checked in the order Flat, Round, Square; input matching none of them
	/// gives None.
	/// </summary>
	internal static LineCap lky(string value)
	{
		if (value == jv.vtr(145644))
		{
			return LineCap.Flat;
		}
		if (value == jv.vtr(144046))
		{
			return LineCap.Round;
		}
		if (value == jv.vtr(144034))
		{
			return LineCap.Square;
		}
		return LineCap.None;
	}

	/// <summary>
	/// Writer matching lky; None and any unlisted value write the fallback key.
	/// </summary>
	internal static string lkz(LineCap value)
	{
		switch (value)
		{
			case LineCap.Flat:
				return jv.vtr(145644);
			case LineCap.Round:
				return jv.vtr(144046);
			case LineCap.Square:
				return jv.vtr(144034);
			default:
				return jv.vtr(53194);
		}
	}

	/// <summary>
	/// Parser for compound line styles, with five keys checked in turn; the first key that matches
	/// decides the result.
	/// </summary>
	internal static CompoundLineType lla(string value)
	{
		if (value == jv.vtr(145533))
		{
			return CompoundLineType.Double;
		}
		if (value == jv.vtr(145500))
		{
			return CompoundLineType.Single;
		}
		if (value == jv.vtr(144039))
		{
			return CompoundLineType.ThickThinDouble;
		}
		if (value == jv.vtr(144061))
		{
			return CompoundLineType.ThinThickDouble;
		}
		if (value == jv.vtr(144011))
		{
			return CompoundLineType.ThinThickThinTriple;
		}
		// Input matching none of the five keys, Double through ThinThickThinTriple, gives None.
		return CompoundLineType.None;
	}
}
