/*
 * Converts spreadsheet enum values to and from their text tokens. Each method is a chain of exact
 * string or enum comparisons, so it does no trimming or case folding. C# string equality is
 * ordinal and case-sensitive, so "Between" or a null input matches no branch. Every Parse method
 * returns its enum's None for any unmatched token. Every ToString method returns string.Empty for
 * None or an unlisted value, except DataValidationTypeToString. Paired methods are exact inverses
 * for every member they list, so a token that is parsed and then written back comes out unchanged.
 * The class holds no state, so calls can come in any order.
 */
using System;

namespace Independentsoft.Office.Spreadsheet
{
	internal partial class EnumConverter
	{
		/// <summary>
		/// Compares the whole "WIDTHxHEIGHT" token against eleven fixed strings and never splits
		/// out or parses the numbers. For example, "800x600" fails the first ten tests and matches
		/// only the last one, while "800X600" or "800x600 " falls through to None.
		/// </summary>
		internal static ScreenSize ParseScreenSize(string value)
		{
			if (value == "1024x768")
			{
				return ScreenSize.Size1024x768;
			}
			if (value == "1152x882")
			{
				return ScreenSize.Size1152x882;
			}
			if (value == "1152x900")
			{
				return ScreenSize.Size1152x900;
			}
			if (value == "1280x1024")
			{
				return ScreenSize.Size1280x1024;
			}
			if (value == "1600x1200")
			{
				return ScreenSize.Size1600x1200;
			}
			if (value == "1800x1440")
			{
				return ScreenSize.Size1800x1440;
			}
			if (value == "1920x1200")
			{
				return ScreenSize.Size1920x1200;
			}
			if (value == "544x376")
			{
				return ScreenSize.Size544x376;
			}
			if (value == "640x480")
			{
				return ScreenSize.Size640x480;
			}
			if (value == "720x512")
			{
				return ScreenSize.Size720x512;
			}
			if (value == "800x600")
			{
				return ScreenSize.Size800x600;
			}
			// Any resolution not in the list, such as "1366x768", returns None instead of
			// throwing. A caller therefore gets the same result for an absent token and an
			// unsupported one.
			return ScreenSize.None;
		}

		/// <summary>
		/// Maps each validation type to the token it is written as.
		/// </summary>
		internal static string DataValidationTypeToString(DataValidationType value)
		{
			if (value == DataValidationType.None)
			{
				// Unlike the other ToString methods here, None is written as the non-empty token
				// "any" rather than as an empty string.
				return "any";
			}
			if (value == DataValidationType.Custom)
			{
				return "custom";
			}
			if (value == DataValidationType.Date)
			{
				return "date";
			}
			if (value == DataValidationType.List)
			{
				return "list";
			}
			if (value == DataValidationType.TextLength)
			{
				return "textLength";
			}
			if (value == DataValidationType.Time)
			{
				return "time";
			}
			if (value == DataValidationType.WholeNumber)
			{
				// WholeNumber is written as the shortened token "whole", not as its member name.
				return "whole";
			}
			// Reached only by a value outside the seven listed members, for example an integer
			// cast to DataValidationType.
			return string.Empty;
		}

		/// <summary>
		/// Reads a comparison operator token. The tokens are camelCase, so "greaterthan" matches
		/// nothing.
		/// </summary>
		internal static DataValidationOperator ParseDataValidationOperator(string value)
		{
			if (value == "between")
			{
				return DataValidationOperator.Between;
			}
			if (value == "equal")
			{
				return DataValidationOperator.Equal;
			}
			if (value == "greaterThan")
			{
				return DataValidationOperator.GreaterThan;
			}
			if (value == "greaterThanOrEqual")
			{
				return DataValidationOperator.GreaterThanOrEqual;
			}
			if (value == "lessThan")
			{
				return DataValidationOperator.LessThan;
			}
			if (value == "lessThanOrEqual")
			{
				return DataValidationOperator.LessThanOrEqual;
			}
			if (value == "notBetween")
			{
				return DataValidationOperator.NotBetween;
			}
			if (value == "notEqual")
			{
				return DataValidationOperator.NotEqual;
			}
			// An absent, null or misspelled operator gives None.
			return DataValidationOperator.None;
		}

		/// <summary>
		/// Each of the eight operators maps back to the exact token ParseDataValidationOperator
		/// accepts for it.
		/// </summary>
		internal static string DataValidationOperatorToString(DataValidationOperator value)
		{
			if (value == DataValidationOperator.Between)
			{
				return "between";
			}
			if (value == DataValidationOperator.Equal)
			{
				return "equal";
			}
			if (value == DataValidationOperator.GreaterThan)
			{
				return "greaterThan";
			}
			if (value == DataValidationOperator.GreaterThanOrEqual)
			{
				return "greaterThanOrEqual";
			}
			if (value == DataValidationOperator.LessThan)
			{
				return "lessThan";
			}
			if (value == DataValidationOperator.LessThanOrEqual)
			{
				return "lessThanOrEqual";
			}
			if (value == DataValidationOperator.NotBetween)
			{
				return "notBetween";
			}
			if (value == DataValidationOperator.NotEqual)
			{
				return "notEqual";
			}
			// None has no token, so it comes out as an empty string.
			return string.Empty;
		}

		/// <summary>
		/// Accepts exactly three lowercase tokens. Every other input, including "Stop", gives None.
		/// </summary>
		internal static DataValidationErrorStyle ParseDataValidationErrorStyle(string value)
		{
			if (value == "information")
			{
				return DataValidationErrorStyle.Information;
			}
			if (value == "stop")
			{
				return DataValidationErrorStyle.Stop;
			}
			if (value == "warning")
			{
				return DataValidationErrorStyle.Warning;
			}
			return DataValidationErrorStyle.None;
		}

		/// <summary>
		/// Inverse of ParseDataValidationErrorStyle, member for member.
		/// </summary>
		internal static string DataValidationErrorStyleToString(DataValidationErrorStyle value)
		{
			if (value == DataValidationErrorStyle.Information)
			{
				return "information";
			}
			if (value == DataValidationErrorStyle.Stop)
			{
				return "stop";
			}
			if (value == DataValidationErrorStyle.Warning)
			{
				return "warning";
			}
			// None and any unlisted value produce an empty string rather than a default style.
			return string.Empty;
		}

		/// <summary>
		/// Several tokens are abbreviations that differ from the member names: "countNums" gives
		/// CountNumbers, "max" gives Maximum and "var" gives Variance.
		/// </summary>
		internal static DataConsolidateFunction ParseDataConsolidateFunction(string value)
		{
			if (value == "average")
			{
				return DataConsolidateFunction.Average;
			}
			if (value == "count")
			{
				return DataConsolidateFunction.Count;
			}
			if (value == "countNums")
			{
				return DataConsolidateFunction.CountNumbers;
			}
			if (value == "max")
			{
				return DataConsolidateFunction.Maximum;
			}
			if (value == "min")
			{
				return DataConsolidateFunction.Minimum;
			}
			if (value == "product")
			{
				return DataConsolidateFunction.Product;
			}
			if (value == "stdDev")
			{
				return DataConsolidateFunction.StandardDeviation;
			}
			// The population form ends in a lowercase "p". "stdDevP" therefore fails both this
			// test and the "stdDev" test and returns None.
			if (value == "stdDevp")
			{
				return DataConsolidateFunction.StandardDeviationPopulation;
			}
			if (value == "sum")
			{
				return DataConsolidateFunction.Sum;
			}
			if (value == "var")
			{
				return DataConsolidateFunction.Variance;
			}
			if (value == "varp")
			{
				return DataConsolidateFunction.VariancePopulation;
			}
			return DataConsolidateFunction.None;
		}

		/// <summary>
		/// Writes the same abbreviated tokens ParseDataConsolidateFunction reads, so CountNumbers
		/// becomes "countNums".
		/// </summary>
		internal static string DataConsolidateFunctionToString(DataConsolidateFunction value)
		{
			if (value == DataConsolidateFunction.Average)
			{
				return "average";
			}
			if (value == DataConsolidateFunction.Count)
			{
				return "count";
			}
			if (value == DataConsolidateFunction.CountNumbers)
			{
				return "countNums";
			}
			if (value == DataConsolidateFunction.Maximum)
			{
				return "max";
			}
			if (value == DataConsolidateFunction.Minimum)
			{
				return "min";
			}
			if (value == DataConsolidateFunction.Product)
			{
				return "product";
			}
			if (value == DataConsolidateFunction.StandardDeviation)
			{
				return "stdDev";
			}
			if (value == DataConsolidateFunction.StandardDeviationPopulation)
			{
				return "stdDevp";
			}
			if (value == DataConsolidateFunction.Sum)
			{
				return "sum";
			}
			if (value == DataConsolidateFunction.Variance)
			{
				return "var";
			}
			if (value == DataConsolidateFunction.VariancePopulation)
			{
				return "varp";
			}
			return string.Empty;
		}

		/// <summary>
		/// The tokens "max" and "min" also appear in ParseDataConsolidateFunction. Which enum they
		/// become depends only on which method the caller picks.
		/// </summary>
		internal static ConditionalFormatValueObjectType ParseConditionalFormatValueObjectType(string value)
		{
			if (value == "formula")
			{
				return ConditionalFormatValueObjectType.Formula;
			}
			if (value == "max")
			{
				return ConditionalFormatValueObjectType.Maximum;
			}
			if (value == "min")
			{
				return ConditionalFormatValueObjectType.Minimum;
			}
			if (value == "num")
			{
				return ConditionalFormatValueObjectType.Number;
			}
			if (value == "percent")
			{
				return ConditionalFormatValueObjectType.Percent;
			}
			if (value == "percentile")
			{
				return ConditionalFormatValueObjectType.Percentile;
			}
			return ConditionalFormatValueObjectType.None;
		}

		/// <summary>
		/// Inverse of ParseConditionalFormatValueObjectType. For example, Number is written as
		/// "num".
		/// </summary>
		internal static string ConditionalFormatValueObjectTypeToString(ConditionalFormatValueObjectType value)
		{
			if (value == ConditionalFormatValueObjectType.Formula)
			{
				return "formula";
			}
			if (value == ConditionalFormatValueObjectType.Maximum)
			{
				return "max";
			}
			if (value == ConditionalFormatValueObjectType.Minimum)
			{
				return "min";
			}
			if (value == ConditionalFormatValueObjectType.Number)
			{
				return "num";
			}
			if (value == ConditionalFormatValueObjectType.Percent)
			{
				return "percent";
			}
			if (value == ConditionalFormatValueObjectType.Percentile)
			{
				return "percentile";
			}
			return string.Empty;
		}

		/// <summary>
		/// Calendar tokens are PascalCase, unlike the camelCase tokens of the other methods, and
		/// several are shortened. "GregorianMeFrench" gives GregorianMiddleEastFrench,
		/// "GregorianXlitEnglish" gives GregorianTransliteratedEnglish and "Japan" gives
		/// JapaneseEmperorEra.
		/// </summary>
		internal static CalendarType ParseCalendarType(string value)
		{
			if (value == "Gregorian")
			{
				return CalendarType.Gregorian;
			}
			if (value == "GregorianArabic")
			{
				return CalendarType.GregorianArabic;
			}
			if (value == "GregorianMeFrench")
			{
				return CalendarType.GregorianMiddleEastFrench;
			}
			if (value == "GregorianUs")
			{
				// The token is "GregorianUs" with a lowercase "s", even though the member is
				// GregorianUS. "GregorianUS" returns None.
				return CalendarType.GregorianUS;
			}
			if (value == "GregorianXlitEnglish")
			{
				return CalendarType.GregorianTransliteratedEnglish;
			}
			if (value == "GregorianXlitFrench")
			{
				return CalendarType.GregorianTransliteratedFrench;
			}
			if (value == "Hebrew")
			{
				return CalendarType.Hebrew;
			}
			if (value == "Hijri")
			{
				return CalendarType.Hijri;
			}
			if (value == "Japan")
			{
				return CalendarType.JapaneseEmperorEra;
			}
			if (value == "Korea")
			{
				return CalendarType.KoreanTangunEra;
			}
			if (value == "Taiwan")
			{
				return CalendarType.TaiwanEra;
			}
			if (value == "Thai")
			{
				return CalendarType.Thai;
			}
			return CalendarType.None;
		}

		/// <summary>
		/// Writes back the same short PascalCase tokens ParseCalendarType accepts. For example,
		/// KoreanTangunEra becomes "Korea".
		/// </summary>
		internal static string CalendarTypeToString(CalendarType value)
		{
			if (value == CalendarType.Gregorian)
			{
				return "Gregorian";
			}
			if (value == CalendarType.GregorianArabic)
			{
				return "GregorianArabic";
			}
			if (value == CalendarType.GregorianMiddleEastFrench)
			{
				return "GregorianMeFrench";
			}
			if (value == CalendarType.GregorianUS)
			{
				return "GregorianUs";
			}
			if (value == CalendarType.GregorianTransliteratedEnglish)
			{
				return "GregorianXlitEnglish";
			}
			if (value == CalendarType.GregorianTransliteratedFrench)
			{
				return "GregorianXlitFrench";
			}
			if (value == CalendarType.Hebrew)
			{
				return "Hebrew";
			}
			if (value == CalendarType.Hijri)
			{
				return "Hijri";
			}
			if (value == CalendarType.JapaneseEmperorEra)
			{
				return "Japan";
			}
			if (value == CalendarType.KoreanTangunEra)
			{
				return "Korea";
			}
			if (value == CalendarType.TaiwanEra)
			{
				return "Taiwan";
			}
			if (value == CalendarType.Thai)
			{
				return "Thai";
			}
			return string.Empty;
		}

		/// <summary>
		/// Reads the sort criterion token. "cellColor" and "fontColor" must keep their inner
		/// capital letter to match.
		/// </summary>
		internal static SortBy ParseSortBy(string value)
		{
			if (value == "cellColor")
			{
				return SortBy.CellColor;
			}
			if (value == "fontColor")
			{
				return SortBy.FontColor;
			}
			if (value == "icon")
			{
				return SortBy.Icon;
			}
			if (value == "value")
			{
				return SortBy.Value;
			}
			return SortBy.None;
		}

		/// <summary>
		/// Inverse of ParseSortBy. None produces an empty string.
		/// </summary>
		internal static string SortByToString(SortBy value)
		{
			if (value == SortBy.CellColor)
			{
				return "cellColor";
			}
			if (value == SortBy.FontColor)
			{
				return "fontColor";
			}
			if (value == SortBy.Icon)
			{
				return "icon";
			}
			if (value == SortBy.Value)
			{
				return "value";
			}
			return string.Empty;
		}

		/// <summary>
		/// The placeholder option uses the abbreviated token "phldr". The full word "placeholders"
		/// returns None.
		/// </summary>
		internal static ObjectDisplayType ParseObjectDisplayType(string value)
		{
			if (value == "all")
			{
				return ObjectDisplayType.All;
			}
			if (value == "phldr")
			{
				return ObjectDisplayType.Placeholders;
			}
			return ObjectDisplayType.None;
		}

		/// <summary>
		/// Writes "phldr" for Placeholders, which round-trips through ParseObjectDisplayType.
		/// </summary>
		internal static string ObjectDisplayTypeToString(ObjectDisplayType value)
		{
			if (value == ObjectDisplayType.All)
			{
				return "all";
			}
			if (value == ObjectDisplayType.Placeholders)
			{
				return "phldr";
			}
			return string.Empty;
		}
	}
}
