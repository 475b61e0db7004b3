internal partial class SpreadsheetEnumConverter
{
	/// <summary>
	/// Maps a BorderStyle to its string by testing each named member in turn and returning the
	/// string that jv.vtr gives for that member's key, so the first matching test decides the
	/// result. There is no matching parser among these methods. Any value not tested here falls
	/// through to the final return, including an integer cast to BorderStyle that names no member.
	/// </summary>
	internal static string BorderStyleToString(Independentsoft.Office.Spreadsheet.Styles.BorderStyle value)
	{
		// Enum equality compares the underlying numbers, so an enum member declared as an alias
		// with the same number as DashDot would also take this branch.
		if (value == Independentsoft.Office.Spreadsheet.Styles.BorderStyle.DashDot)
		{
			return jv.vtr(65901);
		}
		if (value == Independentsoft.Office.Spreadsheet.Styles.BorderStyle.DashDotDot)
		{
			return jv.vtr(65893);
		}
		if (value == Independentsoft.Office.Spreadsheet.Styles.BorderStyle.Dashed)
		{
			return jv.vtr(340);
		}
		if (value == Independentsoft.Office.Spreadsheet.Styles.BorderStyle.Dotted)
		{
			return jv.vtr(301);
		}
		if (value == Independentsoft.Office.Spreadsheet.Styles.BorderStyle.Double)
		{
			return jv.vtr(294);
		}
		if (value == Independentsoft.Office.Spreadsheet.Styles.BorderStyle.Hair)
		{
			return jv.vtr(65906);
		}
		if (value == Independentsoft.Office.Spreadsheet.Styles.BorderStyle.Medium)
		{
			return jv.vtr(65909);
		}
		if (value == Independentsoft.Office.Spreadsheet.Styles.BorderStyle.MediumDashDot)
		{
			return jv.vtr(65870);
		}
		if (value == Independentsoft.Office.Spreadsheet.Styles.BorderStyle.MediumDashDotDot)
		{
			return jv.vtr(65880);
		}
		if (value == Independentsoft.Office.Spreadsheet.Styles.BorderStyle.MediumDashed)
		{
			return jv.vtr(65839);
		}
		if (value == Independentsoft.Office.Spreadsheet.Styles.BorderStyle.SlantDashDot)
		{
			return jv.vtr(65850);
		}
		if (value == Independentsoft.Office.Spreadsheet.Styles.BorderStyle.Thick)
		{
			return jv.vtr(49229);
		}
		if (value == Independentsoft.Office.Spreadsheet.Styles.BorderStyle.Thin)
		{
			return jv.vtr(65845);
		}
		// The fallback key 53194 is shared with the None results of PatternTypeToString,
		// TableStyleTypeToString and IconSetTypeToString. Any border value left untested is
		// therefore written the same way as those None values.
		return jv.vtr(53194);
	}

	/// <summary>
	/// Converts a PatternType to a string through a chain of equality tests and jv.vtr lookups.
	/// ParsePatternType holds the reverse mapping and uses the same keys in the same order. A key
	/// changed for a member here must be changed there as well, or a written pattern will read back
	/// as NotDefined.
	/// </summary>
	internal static string PatternTypeToString(Independentsoft.Office.Spreadsheet.Styles.PatternType value)
	{
		if (value == Independentsoft.Office.Spreadsheet.Styles.PatternType.DarkDown)
		{
			return jv.vtr(65800);
		}
		if (value == Independentsoft.Office.Spreadsheet.Styles.PatternType.DarkGray)
		{
			return jv.vtr(51817);
		}
		if (value == Independentsoft.Office.Spreadsheet.Styles.PatternType.DarkGrid)
		{
			return jv.vtr(65799);
		}
		if (value == Independentsoft.Office.Spreadsheet.Styles.PatternType.DarkHorizontal)
		{
			return jv.vtr(65822);
		}
		if (value == Independentsoft.Office.Spreadsheet.Styles.PatternType.DarkTrellis)
		{
			return jv.vtr(73455);
		}
		if (value == Independentsoft.Office.Spreadsheet.Styles.PatternType.DarkUp)
		{
			return jv.vtr(73467);
		}
		if (value == Independentsoft.Office.Spreadsheet.Styles.PatternType.DarkVertical)
		{
			return jv.vtr(73468);
		}
		if (value == Independentsoft.Office.Spreadsheet.Styles.PatternType.Gray0625)
		{
			return jv.vtr(73423);
		}
		if (value == Independentsoft.Office.Spreadsheet.Styles.PatternType.Gray125)
		{
			return jv.vtr(73414);
		}
		if (value == Independentsoft.Office.Spreadsheet.Styles.PatternType.LightDown)
		{
			return jv.vtr(73438);
		}
		if (value == Independentsoft.Office.Spreadsheet.Styles.PatternType.LightGray)
		{
			return jv.vtr(51807);
		}
		if (value == Independentsoft.Office.Spreadsheet.Styles.PatternType.LightGrid)
		{
			return jv.vtr(73428);
		}
		if (value == Independentsoft.Office.Spreadsheet.Styles.PatternType.LightHorizontal)
		{
			return jv.vtr(73378);
		}
		if (value == Independentsoft.Office.Spreadsheet.Styles.PatternType.LightTrellis)
		{
			return jv.vtr(73394);
		}
		if (value == Independentsoft.Office.Spreadsheet.Styles.PatternType.LightUp)
		{
			return jv.vtr(73357);
		}
		if (value == Independentsoft.Office.Spreadsheet.Styles.PatternType.LightVertical)
		{
			return jv.vtr(73349);
		}
		if (value == Independentsoft.Office.Spreadsheet.Styles.PatternType.MediumGray)
		{
			return jv.vtr(73367);
		}
		// Solid uses key 338. ParsePatternType tests the same key just before None.
		if (value == Independentsoft.Office.Spreadsheet.Styles.PatternType.Solid)
		{
			return jv.vtr(338);
		}
		// None gets its own key, 53194, rather than the fallback below. This keeps None apart from
		// an unset value when the pattern is written.
		if (value == Independentsoft.Office.Spreadsheet.Styles.PatternType.None)
		{
			return jv.vtr(53194);
		}
		// This fallback covers NotDefined and any other value not tested above. For example,
		// NotDefined gives the string for key 52536. ParsePatternType has no branch for that key,
		// so if that string differs from every tested string it falls through to NotDefined again
		// and the value round-trips.
		return jv.vtr(52536);
	}

	/// <summary>
	/// Reads a pattern string back into a PatternType by comparing it with the same keyed strings
	/// that PatternTypeToString produces, checked in the same order. Comparison uses string ==,
	/// which is ordinal and case-sensitive, so a string that differs only in letter case matches
	/// nothing. A null value is unequal to every non-null key string. Any unmatched input, whether
	/// null, empty or unknown, returns NotDefined and never throws.
	/// </summary>
	internal static Independentsoft.Office.Spreadsheet.Styles.PatternType ParsePatternType(string value)
	{
		// When two keys give equal strings, the branch tested first wins. Reordering these tests
		// can therefore change the result for such input.
		if (value == jv.vtr(65800))
		{
			return Independentsoft.Office.Spreadsheet.Styles.PatternType.DarkDown;
		}
		if (value == jv.vtr(51817))
		{
			return Independentsoft.Office.Spreadsheet.Styles.PatternType.DarkGray;
		}
		if (value == jv.vtr(65799))
		{
			return Independentsoft.Office.Spreadsheet.Styles.PatternType.DarkGrid;
		}
		if (value == jv.vtr(65822))
		{
			return Independentsoft.Office.Spreadsheet.Styles.PatternType.DarkHorizontal;
		}
		if (value == jv.vtr(73455))
		{
			return Independentsoft.Office.Spreadsheet.Styles.PatternType.DarkTrellis;
		}
		if (value == jv.vtr(73467))
		{
			return Independentsoft.Office.Spreadsheet.Styles.PatternType.DarkUp;
		}
		if (value == jv.vtr(73468))
		{
			return Independentsoft.Office.Spreadsheet.Styles.PatternType.DarkVertical;
		}
		if (value == jv.vtr(73423))
		{
			return Independentsoft.Office.Spreadsheet.Styles.PatternType.Gray0625;
		}
		if (value == jv.vtr(73414))
		{
			return Independentsoft.Office.Spreadsheet.Styles.PatternType.Gray125;
		}
		if (value == jv.vtr(73438))
		{
			return Independentsoft.Office.Spreadsheet.Styles.PatternType.LightDown;
		}
		if (value == jv.vtr(51807))
		{
			return Independentsoft.Office.Spreadsheet.Styles.PatternType.LightGray;
		}
		if (value == jv.vtr(73428))
		{
			return Independentsoft.Office.Spreadsheet.Styles.PatternType.LightGrid;
		}
		if (value == jv.vtr(73378))
		{
			return Independentsoft.Office.Spreadsheet.Styles.PatternType.LightHorizontal;
		}
		if (value == jv.vtr(73394))
		{
			return Independentsoft.Office.Spreadsheet.Styles.PatternType.LightTrellis;
		}
		if (value == jv.vtr(73357))
		{
			return Independentsoft.Office.Spreadsheet.Styles.PatternType.LightUp;
		}
		if (value == jv.vtr(73349))
		{
			return Independentsoft.Office.Spreadsheet.Styles.PatternType.LightVertical;
		}
		if (value == jv.vtr(73367))
		{
			return Independentsoft.Office.Spreadsheet.Styles.PatternType.MediumGray;
		}
		if (value == jv.vtr(338))
		{
			return Independentsoft.Office.Spreadsheet.Styles.PatternType.Solid;
		}
		// This is the inverse of the explicit None branch in PatternTypeToString, so the string
		// for key 53194 reads back as None and not as NotDefined.
		if (value == jv.vtr(53194))
		{
			return Independentsoft.Office.Spreadsheet.Styles.PatternType.None;
		}
		// NotDefined signals that no branch matched, leaving callers able to tell an unrecognised
		// string apart from an explicit None.
		return Independentsoft.Office.Spreadsheet.Styles.PatternType.NotDefined;
	}

	/// <summary>
	/// Maps a table style element string to TableStyleType by checking 28 keyed strings in order.
	/// Each has a matching branch in TableStyleTypeToString with the same key. Unknown, null or
	/// differently cased input yields None. Unlike ParsePatternType, there is no separate "not
	/// defined" result, so an unrecognised string and the None marker cannot be told apart after
	/// parsing.
	/// </summary>
	internal static Independentsoft.Office.Spreadsheet.Styles.TableStyleType ParseTableStyleType(string value)
	{
		// Key order here follows TableStyleTypeToString exactly. A member added to TableStyleType
		// needs a branch in both methods under one key, or it will be written as the None string
		// and read back as None.
		if (value == jv.vtr(73324))
		{
			return Independentsoft.Office.Spreadsheet.Styles.TableStyleType.BlankRow;
		}
		// FirstColumn and LastColumn use keys 47916 and 47928, outside the 72xxx–73xxx range of
		// the other entries. They are still paired with the same keys in TableStyleTypeToString.
		if (value == jv.vtr(47916))
		{
			return Independentsoft.Office.Spreadsheet.Styles.TableStyleType.FirstColumn;
		}
		if (value == jv.vtr(73339))
		{
			return Independentsoft.Office.Spreadsheet.Styles.TableStyleType.FirstColumnStripe;
		}
		if (value == jv.vtr(73289))
		{
			return Independentsoft.Office.Spreadsheet.Styles.TableStyleType.FirstColumnSubheading;
		}
		if (value == jv.vtr(73299))
		{
			return Independentsoft.Office.Spreadsheet.Styles.TableStyleType.FirstHeaderRow;
		}
		if (value == jv.vtr(73251))
		{
			return Independentsoft.Office.Spreadsheet.Styles.TableStyleType.FirstRowStripe;
		}
		if (value == jv.vtr(73276))
		{
			return Independentsoft.Office.Spreadsheet.Styles.TableStyleType.FirstRowSubheading;
		}
		if (value == jv.vtr(73217))
		{
			return Independentsoft.Office.Spreadsheet.Styles.TableStyleType.FirstSubtotalColumn;
		}
		if (value == jv.vtr(73237))
		{
			return Independentsoft.Office.Spreadsheet.Styles.TableStyleType.FirstSubtotalRow;
		}
		if (value == jv.vtr(73700))
		{
			return Independentsoft.Office.Spreadsheet.Styles.TableStyleType.FirstTotalRow;
		}
		if (value == jv.vtr(73717))
		{
			return Independentsoft.Office.Spreadsheet.Styles.TableStyleType.HeaderRow;
		}
		if (value == jv.vtr(47928))
		{
			return Independentsoft.Office.Spreadsheet.Styles.TableStyleType.LastColumn;
		}
		if (value == jv.vtr(73667))
		{
			return Independentsoft.Office.Spreadsheet.Styles.TableStyleType.LastHeader;
		}
		if (value == jv.vtr(73692))
		{
			return Independentsoft.Office.Spreadsheet.Styles.TableStyleType.LastTotalRow;
		}
		if (value == jv.vtr(73646))
		{
			return Independentsoft.Office.Spreadsheet.Styles.TableStyleType.PageFieldLabels;
		}
		if (value == jv.vtr(73662))
		{
			return Independentsoft.Office.Spreadsheet.Styles.TableStyleType.PageFieldValues;
		}
		if (value == jv.vtr(73614))
		{
			return Independentsoft.Office.Spreadsheet.Styles.TableStyleType.SecondColumnStripe;
		}
		if (value == jv.vtr(73619))
		{
			return Independentsoft.Office.Spreadsheet.Styles.TableStyleType.SecondColumnSubheading;
		}
		if (value == jv.vtr(73572))
		{
			return Independentsoft.Office.Spreadsheet.Styles.TableStyleType.SecondRowStripe;
		}
		if (value == jv.vtr(73588))
		{
			return Independentsoft.Office.Spreadsheet.Styles.TableStyleType.SecondRowSubheading;
		}
		if (value == jv.vtr(73560))
		{
			return Independentsoft.Office.Spreadsheet.Styles.TableStyleType.SecondSubtotalColumn;
		}
		if (value == jv.vtr(73507))
		{
			return Independentsoft.Office.Spreadsheet.Styles.TableStyleType.SecondSubtotalRow;
		}
		if (value == jv.vtr(73521))
		{
			return Independentsoft.Office.Spreadsheet.Styles.TableStyleType.ThirdColumnSubheading;
		}
		if (value == jv.vtr(73499))
		{
			return Independentsoft.Office.Spreadsheet.Styles.TableStyleType.ThirdRowSubheading;
		}
		if (value == jv.vtr(72936))
		{
			return Independentsoft.Office.Spreadsheet.Styles.TableStyleType.ThirdSubtotalColumn;
		}
		if (value == jv.vtr(72956))
		{
			return Independentsoft.Office.Spreadsheet.Styles.TableStyleType.ThirdSubtotalRow;
		}
		if (value == jv.vtr(72899))
		{
			return Independentsoft.Office.Spreadsheet.Styles.TableStyleType.TotalRow;
		}
		// WholeTable uses key 55893 in both directions.
		if (value == jv.vtr(55893))
		{
			return Independentsoft.Office.Spreadsheet.Styles.TableStyleType.WholeTable;
		}
		// For example, the string TableStyleTypeToString writes for None (key 53194) has no branch
		// here. Unless it equals one of the tested strings, it falls through to this line and
		// parses back to None.
		return Independentsoft.Office.Spreadsheet.Styles.TableStyleType.None;
	}

	/// <summary>
	/// Converts a TableStyleType to its string through equality tests in the same order and with
	/// the same keys as ParseTableStyleType. Each of the 28 tested members therefore maps
	/// one-to-one with a parser branch.
	/// </summary>
	internal static string TableStyleTypeToString(Independentsoft.Office.Spreadsheet.Styles.TableStyleType value)
	{
		if (value == Independentsoft.Office.Spreadsheet.Styles.TableStyleType.BlankRow)
		{
			return jv.vtr(73324);
		}
		if (value == Independentsoft.Office.Spreadsheet.Styles.TableStyleType.FirstColumn)
		{
			return jv.vtr(47916);
		}
		if (value == Independentsoft.Office.Spreadsheet.Styles.TableStyleType.FirstColumnStripe)
		{
			return jv.vtr(73339);
		}
		if (value == Independentsoft.Office.Spreadsheet.Styles.TableStyleType.FirstColumnSubheading)
		{
			return jv.vtr(73289);
		}
		if (value == Independentsoft.Office.Spreadsheet.Styles.TableStyleType.FirstHeaderRow)
		{
			return jv.vtr(73299);
		}
		if (value == Independentsoft.Office.Spreadsheet.Styles.TableStyleType.FirstRowStripe)
		{
			return jv.vtr(73251);
		}
		if (value == Independentsoft.Office.Spreadsheet.Styles.TableStyleType.FirstRowSubheading)
		{
			return jv.vtr(73276);
		}
		if (value == Independentsoft.Office.Spreadsheet.Styles.TableStyleType.FirstSubtotalColumn)
		{
			return jv.vtr(73217);
		}
		if (value == Independentsoft.Office.Spreadsheet.Styles.TableStyleType.FirstSubtotalRow)
		{
			return jv.vtr(73237);
		}
		if (value == Independentsoft.Office.Spreadsheet.Styles.TableStyleType.FirstTotalRow)
		{
			return jv.vtr(73700);
		}
		if (value == Independentsoft.Office.Spreadsheet.Styles.TableStyleType.HeaderRow)
		{
			return jv.vtr(73717);
		}
		if (value == Independentsoft.Office.Spreadsheet.Styles.TableStyleType.LastColumn)
		{
			return jv.vtr(47928);
		}
		if (value == Independentsoft.Office.Spreadsheet.Styles.TableStyleType.LastHeader)
		{
			return jv.vtr(73667);
		}
		if (value == Independentsoft.Office.Spreadsheet.Styles.TableStyleType.LastTotalRow)
		{
			return jv.vtr(73692);
		}
		if (value == Independentsoft.Office.Spreadsheet.Styles.TableStyleType.PageFieldLabels)
		{
			return jv.vtr(73646);
		}
		if (value == Independentsoft.Office.Spreadsheet.Styles.TableStyleType.PageFieldValues)
		{
			return jv.vtr(73662);
		}
		if (value == Independentsoft.Office.Spreadsheet.Styles.TableStyleType.SecondColumnStripe)
		{
			return jv.vtr(73614);
		}
		if (value == Independentsoft.Office.Spreadsheet.Styles.TableStyleType.SecondColumnSubheading)
		{
			return jv.vtr(73619);
		}
		if (value == Independentsoft.Office.Spreadsheet.Styles.TableStyleType.SecondRowStripe)
		{
			return jv.vtr(73572);
		}
		if (value == Independentsoft.Office.Spreadsheet.Styles.TableStyleType.SecondRowSubheading)
		{
			return jv.vtr(73588);
		}
		if (value == Independentsoft.Office.Spreadsheet.Styles.TableStyleType.SecondSubtotalColumn)
		{
			return jv.vtr(73560);
		}
		if (value == Independentsoft.Office.Spreadsheet.Styles.TableStyleType.SecondSubtotalRow)
		{
			return jv.vtr(73507);
		}
		if (value == Independentsoft.Office.Spreadsheet.Styles.TableStyleType.ThirdColumnSubheading)
		{
			return jv.vtr(73521);
		}
		if (value == Independentsoft.Office.Spreadsheet.Styles.TableStyleType.ThirdRowSubheading)
		{
			return jv.vtr(73499);
		}
		if (value == Independentsoft.Office.Spreadsheet.Styles.TableStyleType.ThirdSubtotalColumn)
		{
			return jv.vtr(72936);
		}
		if (value == Independentsoft.Office.Spreadsheet.Styles.TableStyleType.ThirdSubtotalRow)
		{
			return jv.vtr(72956);
		}
		if (value == Independentsoft.Office.Spreadsheet.Styles.TableStyleType.TotalRow)
		{
			return jv.vtr(72899);
		}
		if (value == Independentsoft.Office.Spreadsheet.Styles.TableStyleType.WholeTable)
		{
			return jv.vtr(55893);
		}
		// None, and any value not tested above, returns the key-53194 string. This is the same
		// fallback string used by the border style, pattern None and icon set converters.
		return jv.vtr(53194);
	}

	/// <summary>
	/// Parses an icon set string into IconSetType by ordered equality tests against 17 keyed
	/// strings, which are the same keys IconSetTypeToString writes. Unmatched input, including
	/// null, empty or differently cased strings, returns None.
	/// </summary>
	internal static Independentsoft.Office.Spreadsheet.IconSetType ParseIconSetType(string value)
	{
		if (value == jv.vtr(72922))
		{
			return Independentsoft.Office.Spreadsheet.IconSetType.ThreeArrows;
		}
		if (value == jv.vtr(72914))
		{
			return Independentsoft.Office.Spreadsheet.IconSetType.ThreeArrowsGray;
		}
		if (value == jv.vtr(72878))
		{
			return Independentsoft.Office.Spreadsheet.IconSetType.ThreeFlags;
		}
		if (value == jv.vtr(72871))
		{
			return Independentsoft.Office.Spreadsheet.IconSetType.ThreeTrafficLights;
		}
		if (value == jv.vtr(72887))
		{
			return Independentsoft.Office.Spreadsheet.IconSetType.ThreeTrafficLightsBlack;
		}
		if (value == jv.vtr(72839))
		{
			return Independentsoft.Office.Spreadsheet.IconSetType.ThreeSigns;
		}
		if (value == jv.vtr(72856))
		{
			// ThreeSymbols (72856) and ThreeSymbols2 (72855) have adjacent keys but separate
			// branches. Each must keep its own key in both directions so the two sets are not
			// merged when read back.
			return Independentsoft.Office.Spreadsheet.IconSetType.ThreeSymbols;
		}
		if (value == jv.vtr(72855))
		{
			return Independentsoft.Office.Spreadsheet.IconSetType.ThreeSymbols2;
		}
		if (value == jv.vtr(72813))
		{
			return Independentsoft.Office.Spreadsheet.IconSetType.FourArrows;
		}
		if (value == jv.vtr(72805))
		{
			return Independentsoft.Office.Spreadsheet.IconSetType.FourArrowsGray;
		}
		if (value == jv.vtr(72817))
		{
			return Independentsoft.Office.Spreadsheet.IconSetType.FourRedToBlack;
		}
		if (value == jv.vtr(72781))
		{
			return Independentsoft.Office.Spreadsheet.IconSetType.FourRatings;
		}
		if (value == jv.vtr(72773))
		{
			return Independentsoft.Office.Spreadsheet.IconSetType.FourTrafficLights;
		}
		if (value == jv.vtr(72790))
		{
			return Independentsoft.Office.Spreadsheet.IconSetType.FiveArrows;
		}
		if (value == jv.vtr(72750))
		{
			return Independentsoft.Office.Spreadsheet.IconSetType.FiveArrowsGray;
		}
		if (value == jv.vtr(72762))
		{
			return Independentsoft.Office.Spreadsheet.IconSetType.FiveRatings;
		}
		if (value == jv.vtr(72754))
		{
			return Independentsoft.Office.Spreadsheet.IconSetType.FiveQuarters;
		}
		// Reaching this line means no keyed string matched. None is the same result that
		// IconSetTypeToString's fallback string parses to, provided that string matches no tested
		// key.
		return Independentsoft.Office.Spreadsheet.IconSetType.None;
	}

	/// <summary>
	/// Writes an IconSetType as a string using the keys ParseIconSetType tests, in the same order.
	/// Writing a tested member and parsing the result returns that member, as long as the keyed
	/// strings are distinct.
	/// </summary>
	internal static string IconSetTypeToString(Independentsoft.Office.Spreadsheet.IconSetType value)
	{
		// Tests run from the three-icon sets through the four-icon and then the five-icon sets.
		// Only the first match is used, and later tests are skipped once a branch returns.
		if (value == Independentsoft.Office.Spreadsheet.IconSetType.ThreeArrows)
		{
			return jv.vtr(72922);
		}
		if (value == Independentsoft.Office.Spreadsheet.IconSetType.ThreeArrowsGray)
		{
			return jv.vtr(72914);
		}
		if (value == Independentsoft.Office.Spreadsheet.IconSetType.ThreeFlags)
		{
			return jv.vtr(72878);
		}
		if (value == Independentsoft.Office.Spreadsheet.IconSetType.ThreeTrafficLights)
		{
			return jv.vtr(72871);
		}
		if (value == Independentsoft.Office.Spreadsheet.IconSetType.ThreeTrafficLightsBlack)
		{
			return jv.vtr(72887);
		}
		if (value == Independentsoft.Office.Spreadsheet.IconSetType.ThreeSigns)
		{
			return jv.vtr(72839);
		}
		if (value == Independentsoft.Office.Spreadsheet.IconSetType.ThreeSymbols)
		{
			return jv.vtr(72856);
		}
		if (value == Independentsoft.Office.Spreadsheet.IconSetType.ThreeSymbols2)
		{
			return jv.vtr(72855);
		}
		if (value == Independentsoft.Office.Spreadsheet.IconSetType.FourArrows)
		{
			return jv.vtr(72813);
		}
		if (value == Independentsoft.Office.Spreadsheet.IconSetType.FourArrowsGray)
		{
			return jv.vtr(72805);
		}
		if (value == Independentsoft.Office.Spreadsheet.IconSetType.FourRedToBlack)
		{
			return jv.vtr(72817);
		}
		if (value == Independentsoft.Office.Spreadsheet.IconSetType.FourRatings)
		{
			return jv.vtr(72781);
		}
		if (value == Independentsoft.Office.Spreadsheet.IconSetType.FourTrafficLights)
		{
			return jv.vtr(72773);
		}
		if (value == Independentsoft.Office.Spreadsheet.IconSetType.FiveArrows)
		{
			return jv.vtr(72790);
		}
		if (value == Independentsoft.Office.Spreadsheet.IconSetType.FiveArrowsGray)
		{
			return jv.vtr(72750);
		}
		if (value == Independentsoft.Office.Spreadsheet.IconSetType.FiveRatings)
		{
			return jv.vtr(72762);
		}
		if (value == Independentsoft.Office.Spreadsheet.IconSetType.FiveQuarters)
		{
			return jv.vtr(72754);
		}
		// None and any untested IconSetType value, such as an integer cast to the enum, produce
		// the key-53194 string. Parsing that string yields None.
		return jv.vtr(53194);
	}
}
