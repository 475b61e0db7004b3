/*
 * Converts spreadsheet enumeration values to and from their text forms, where each text comes from
 * jv.vtr called with a numeric id. Most enums get a Parse and a ToString method that use the same
 * id for each member, so a value written and read back comes out unchanged. Parsers compare with
 * C# string equality, which is ordinal and case-sensitive, and map unmatched text to a default
 * member. Writers map unmatched members to a fallback id. The methods are static, share no state
 * and can be called in any order.
 */
using Independentsoft.Office.Spreadsheet;
using Independentsoft.Office.Spreadsheet.ExternalLinks;
using Independentsoft.Office.Spreadsheet.PivotTables;
using Independentsoft.Office.Spreadsheet.Styles;

internal partial class SpreadsheetEnumConverter
{
	/// <summary>
	/// Has no matching parser here; any member not listed, including None, falls through to the
	/// fallback id 53194.
	/// </summary>
	internal static string WebSourceTypeToString(WebSourceType value)
	{
		if (value == WebSourceType.AutoFilter)
		{
			return jv.vtr(88530);
		}
		if (value == WebSourceType.Chart)
		{
			return jv.vtr(58589);
		}
		if (value == WebSourceType.Label)
		{
			return jv.vtr(66870);
		}
		if (value == WebSourceType.PivotTable)
		{
			return jv.vtr(66824);
		}
		if (value == WebSourceType.PrintArea)
		{
			return jv.vtr(76847);
		}
		if (value == WebSourceType.QueryTable)
		{
			return jv.vtr(37313);
		}
		if (value == WebSourceType.Range)
		{
			return jv.vtr(66821);
		}
		if (value == WebSourceType.Sheet)
		{
			return jv.vtr(75690);
		}
		// Most writers in this class share id 53194 as their fallback text.
		return jv.vtr(53194);
	}

	/// <summary>
	/// Inverse of SourceTypeToString, using the same four ids. For example, passing jv.vtr(66281)
	/// returns External, and SourceTypeToString(External) gives that same string back.
	/// </summary>
	internal static SourceType ParseSourceType(string value)
	{
		// Each id is distinct within the method, so at most one branch can match and the order of
		// checks does not change the result.
		if (value == jv.vtr(66847))
		{
			return SourceType.ConsolidationRanges;
		}
		if (value == jv.vtr(66281))
		{
			return SourceType.External;
		}
		if (value == jv.vtr(78029))
		{
			return SourceType.ScenarioSummaryReport;
		}
		if (value == jv.vtr(67023))
		{
			return SourceType.Worksheet;
		}
		// Any unmatched text, including an empty string or different casing, yields
		// SourceType.None rather than an exception.
		return SourceType.None;
	}

	/// <summary>
	/// Writes None or any unlisted member as id 53194, which ParseSourceType does not recognise, so
	/// it parses back to None.
	/// </summary>
	internal static string SourceTypeToString(SourceType value)
	{
		if (value == SourceType.ConsolidationRanges)
		{
			return jv.vtr(66847);
		}
		if (value == SourceType.External)
		{
			return jv.vtr(66281);
		}
		if (value == SourceType.ScenarioSummaryReport)
		{
			return jv.vtr(78029);
		}
		if (value == SourceType.Worksheet)
		{
			return jv.vtr(67023);
		}
		return jv.vtr(53194);
	}

	/// <summary>
	/// Pairs with DdeValueTypeToString; the five ids match member for member.
	/// </summary>
	internal static DdeValueType ParseDdeValueType(string value)
	{
		if (value == jv.vtr(20729))
		{
			return DdeValueType.Boolean;
		}
		if (value == jv.vtr(33668))
		{
			return DdeValueType.Error;
		}
		if (value == jv.vtr(41804))
		{
			return DdeValueType.RealNumber;
		}
		if (value == jv.vtr(52720))
		{
			return DdeValueType.Nil;
		}
		if (value == jv.vtr(67264))
		{
			return DdeValueType.String;
		}
		// DdeValueType.None and DdeValueType.Nil are separate results; only the text of id 52720
		// gives Nil.
		return DdeValueType.None;
	}

	internal static string DdeValueTypeToString(DdeValueType value)
	{
		if (value == DdeValueType.Boolean)
		{
			return jv.vtr(20729);
		}
		if (value == DdeValueType.Error)
		{
			return jv.vtr(33668);
		}
		if (value == DdeValueType.RealNumber)
		{
			return jv.vtr(41804);
		}
		if (value == DdeValueType.Nil)
		{
			return jv.vtr(52720);
		}
		if (value == DdeValueType.String)
		{
			return jv.vtr(67264);
		}
		return jv.vtr(53194);
	}

	/// <summary>
	/// Pairs with DataBindingLoadModeToString over four ids.
	/// </summary>
	internal static DataBindingLoadMode ParseDataBindingLoadMode(string value)
	{
		if (value == jv.vtr(27694))
		{
			return DataBindingLoadMode.Normal;
		}
		if (value == jv.vtr(52158))
		{
			return DataBindingLoadMode.DelayLoad;
		}
		if (value == jv.vtr(52156))
		{
			return DataBindingLoadMode.Asynchronous;
		}
		if (value == jv.vtr(52146))
		{
			return DataBindingLoadMode.ObjectModel;
		}
		return DataBindingLoadMode.None;
	}

	internal static string DataBindingLoadModeToString(DataBindingLoadMode value)
	{
		if (value == DataBindingLoadMode.Normal)
		{
			return jv.vtr(27694);
		}
		if (value == DataBindingLoadMode.DelayLoad)
		{
			return jv.vtr(52158);
		}
		if (value == DataBindingLoadMode.Asynchronous)
		{
			return jv.vtr(52156);
		}
		if (value == DataBindingLoadMode.ObjectModel)
		{
			return jv.vtr(52146);
		}
		// This writer's fallback is id 25189, not the 53194 used by the other writers here.
		return jv.vtr(25189);
	}

	/// <summary>
	/// Recognises three visibility texts; everything else becomes None.
	/// </summary>
	internal static SheetVisibilityType ParseSheetVisibilityType(string value)
	{
		if (value == jv.vtr(48441))
		{
			return SheetVisibilityType.Hidden;
		}
		if (value == jv.vtr(66272))
		{
			return SheetVisibilityType.VeryHidden;
		}
		if (value == jv.vtr(66301))
		{
			return SheetVisibilityType.Visible;
		}
		return SheetVisibilityType.None;
	}

	internal static string SheetVisibilityTypeToString(SheetVisibilityType value)
	{
		if (value == SheetVisibilityType.Hidden)
		{
			return jv.vtr(48441);
		}
		if (value == SheetVisibilityType.VeryHidden)
		{
			return jv.vtr(66272);
		}
		if (value == SheetVisibilityType.Visible)
		{
			return jv.vtr(66301);
		}
		return jv.vtr(53194);
	}

	/// <summary>
	/// Nine distinct ids, each paired with the same member in DisplayFormatToString.
	/// </summary>
	internal static DisplayFormat ParseDisplayFormat(string value)
	{
		if (value == jv.vtr(66293))
		{
			return DisplayFormat.Difference;
		}
		if (value == jv.vtr(66242))
		{
			return DisplayFormat.Index;
		}
		if (value == jv.vtr(51957))
		{
			return DisplayFormat.Normal;
		}
		if (value == jv.vtr(55097))
		{
			return DisplayFormat.Percentage;
		}
		if (value == jv.vtr(66244))
		{
			return DisplayFormat.PercentageDifference;
		}
		if (value == jv.vtr(66256))
		{
			return DisplayFormat.PercentageOfColumn;
		}
		if (value == jv.vtr(66211))
		{
			return DisplayFormat.PercentageOfRow;
		}
		if (value == jv.vtr(66238))
		{
			return DisplayFormat.PercentageOfTotal;
		}
		if (value == jv.vtr(66191))
		{
			return DisplayFormat.RunningTotal;
		}
		// Unknown display text gives DisplayFormat.None, which DisplayFormatToString then writes
		// as id 53194.
		return DisplayFormat.None;
	}

	internal static string DisplayFormatToString(DisplayFormat value)
	{
		if (value == DisplayFormat.Difference)
		{
			return jv.vtr(66293);
		}
		if (value == DisplayFormat.Index)
		{
			return jv.vtr(66242);
		}
		if (value == DisplayFormat.Normal)
		{
			return jv.vtr(51957);
		}
		if (value == DisplayFormat.Percentage)
		{
			return jv.vtr(55097);
		}
		if (value == DisplayFormat.PercentageDifference)
		{
			return jv.vtr(66244);
		}
		if (value == DisplayFormat.PercentageOfColumn)
		{
			return jv.vtr(66256);
		}
		if (value == DisplayFormat.PercentageOfRow)
		{
			return jv.vtr(66211);
		}
		if (value == DisplayFormat.PercentageOfTotal)
		{
			return jv.vtr(66238);
		}
		if (value == DisplayFormat.RunningTotal)
		{
			return jv.vtr(66191);
		}
		return jv.vtr(53194);
	}

	/// <summary>
	/// Unlike the other parsers, an explicit text maps to None here, so unmatched input returns a
	/// separate NotDefined member.
	/// </summary>
	internal static UnderlineType ParseUnderlineType(string value)
	{
		if (value == jv.vtr(50926))
		{
			return UnderlineType.Single;
		}
		if (value == jv.vtr(66182))
		{
			return UnderlineType.SingleAccounting;
		}
		if (value == jv.vtr(294))
		{
			return UnderlineType.Double;
		}
		if (value == jv.vtr(66197))
		{
			return UnderlineType.DoubleAccounting;
		}
		// Id 53194, the common writer fallback, is an explicit match that parses to
		// UnderlineType.None.
		if (value == jv.vtr(53194))
		{
			return UnderlineType.None;
		}
		// NotDefined marks text that matched none of the five known ids.
		return UnderlineType.NotDefined;
	}

	/// <summary>
	/// Round trips: None writes id 53194 and parses back to None, while NotDefined writes id 52536,
	/// which the parser does not list, so it parses back to NotDefined.
	/// </summary>
	internal static string UnderlineTypeToString(UnderlineType value)
	{
		if (value == UnderlineType.Single)
		{
			return jv.vtr(50926);
		}
		if (value == UnderlineType.SingleAccounting)
		{
			return jv.vtr(66182);
		}
		if (value == UnderlineType.Double)
		{
			return jv.vtr(294);
		}
		if (value == UnderlineType.DoubleAccounting)
		{
			return jv.vtr(66197);
		}
		if (value == UnderlineType.None)
		{
			return jv.vtr(53194);
		}
		return jv.vtr(52536);
	}

	/// <summary>
	/// Members other than Linear and Path, including None, write id 53194, which ParseGradientType
	/// maps back to None.
	/// </summary>
	internal static string GradientTypeToString(GradientType value)
	{
		if (value == GradientType.Linear)
		{
			return jv.vtr(66148);
		}
		if (value == GradientType.Path)
		{
			return jv.vtr(32237);
		}
		return jv.vtr(53194);
	}

	/// <summary>
	/// Reads the two ids written by GradientTypeToString and returns None for anything else.
	/// </summary>
	internal static GradientType ParseGradientType(string value)
	{
		if (value == jv.vtr(66148))
		{
			return GradientType.Linear;
		}
		if (value == jv.vtr(32237))
		{
			return GradientType.Path;
		}
		return GradientType.None;
	}
}
