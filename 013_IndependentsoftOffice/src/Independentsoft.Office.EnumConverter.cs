/*
 * Converts spreadsheet enum values to and from the strings used to store them, for pivot item
 * types, pivot axes, vertical alignment, phonetic type and alignment, function group categories
 * and conditional format operators. Each string comes from ResourceStrings.Get with a numeric id,
 * and each Parse/Get pair uses the same id for the same member. As a result, ParseX(GetXString(m))
 * returns m for every named member m. Parsing never throws on unknown text; it returns the enum's
 * None member. Writing None or any value outside the named members emits the string for id 53194.
 */
using System;
using Independentsoft.Office.Spreadsheet;
using Independentsoft.Office.Spreadsheet.PivotTables;
using Independentsoft.Office.Spreadsheet.Styles;

namespace Independentsoft.Office
{
	internal partial class EnumConverter
	{
		/// <summary>
		/// Compares the input against one resource string per member, in declaration order, and
		/// returns the first match. Comparison is C# string equality, which is ordinal and
		/// case-sensitive, so text differing only in case or surrounding whitespace matches
		/// nothing. Each test does its own lookup, so an unmatched value costs fifteen Get calls
		/// before falling through.
		/// </summary>
		internal static PivotItemType ParsePivotItemType(string value)
		{
			if (value == ResourceStrings.Get(67259))
			{
				return PivotItemType.Average;
			}
			if (value == ResourceStrings.Get(81841))
			{
				return PivotItemType.Blank;
			}
			if (value == ResourceStrings.Get(46911))
			{
				return PivotItemType.Count;
			}
			if (value == ResourceStrings.Get(67263))
			{
				return PivotItemType.CountA;
			}
			if (value == ResourceStrings.Get(58058))
			{
				return PivotItemType.Data;
			}
			if (value == ResourceStrings.Get(52101))
			{
				return PivotItemType.Default;
			}
			if (value == ResourceStrings.Get(67248))
			{
				return PivotItemType.GrandTotal;
			}
			if (value == ResourceStrings.Get(88422))
			{
				return PivotItemType.Maximum;
			}
			if (value == ResourceStrings.Get(88418))
			{
				return PivotItemType.Minimum;
			}
			if (value == ResourceStrings.Get(67210))
			{
				return PivotItemType.Product;
			}
			if (value == ResourceStrings.Get(77400))
			{
				return PivotItemType.StandardDeviation;
			}
			if (value == ResourceStrings.Get(67202))
			{
				return PivotItemType.StandardDeviationPopulation;
			}
			if (value == ResourceStrings.Get(67985))
			{
				return PivotItemType.Sum;
			}
			if (value == ResourceStrings.Get(67989))
			{
				return PivotItemType.Variance;
			}
			if (value == ResourceStrings.Get(67226))
			{
				return PivotItemType.VariancePopulation;
			}
			// Reached for any text that matches none of the fifteen ids, so unrecognised input is
			// not an error. The caller has to check for None to tell it apart from a real item
			// type.
			return PivotItemType.None;
		}

		/// <summary>
		/// Inverse of ParsePivotItemType, using the same fifteen ids case by case. For example, Sum
		/// maps to id 67985, and ParsePivotItemType maps the string for 67985 back to Sum.
		/// </summary>
		internal static string GetPivotItemTypeString(PivotItemType value)
		{
			switch (value)
			{
				case PivotItemType.Average:
					return ResourceStrings.Get(67259);
				case PivotItemType.Blank:
					return ResourceStrings.Get(81841);
				case PivotItemType.Count:
					return ResourceStrings.Get(46911);
				case PivotItemType.CountA:
					return ResourceStrings.Get(67263);
				case PivotItemType.Data:
					return ResourceStrings.Get(58058);
				case PivotItemType.Default:
					return ResourceStrings.Get(52101);
				case PivotItemType.GrandTotal:
					return ResourceStrings.Get(67248);
				case PivotItemType.Maximum:
					return ResourceStrings.Get(88422);
				case PivotItemType.Minimum:
					return ResourceStrings.Get(88418);
				case PivotItemType.Product:
					return ResourceStrings.Get(67210);
				case PivotItemType.StandardDeviation:
					return ResourceStrings.Get(77400);
				case PivotItemType.StandardDeviationPopulation:
					return ResourceStrings.Get(67202);
				case PivotItemType.Sum:
					return ResourceStrings.Get(67985);
				case PivotItemType.Variance:
					return ResourceStrings.Get(67989);
				case PivotItemType.VariancePopulation:
					return ResourceStrings.Get(67226);
				// Covers None and any integer cast to PivotItemType that names no member. Id 53194
				// is the shared fallback for every Get*String method in this class.
				default:
					return ResourceStrings.Get(53194);
			}
		}

		/// <summary>
		/// Maps the four named axes to ids 67229, 67221, 67180 and 67172. ParsePivotTableAxis tests
		/// these same ids in the same order.
		/// </summary>
		internal static string GetPivotTableAxisString(PivotTableAxis value)
		{
			switch (value)
			{
				case PivotTableAxis.Column:
					return ResourceStrings.Get(67229);
				case PivotTableAxis.Page:
					return ResourceStrings.Get(67221);
				case PivotTableAxis.Row:
					return ResourceStrings.Get(67180);
				case PivotTableAxis.Values:
					return ResourceStrings.Get(67172);
				default:
					return ResourceStrings.Get(53194);
			}
		}

		/// <summary>
		/// Returns None when the text is not one of the four axis strings. Callers therefore
		/// receive a value rather than an exception for unexpected attribute text.
		/// </summary>
		internal static PivotTableAxis ParsePivotTableAxis(string value)
		{
			if (value == ResourceStrings.Get(67229))
			{
				return PivotTableAxis.Column;
			}
			if (value == ResourceStrings.Get(67221))
			{
				return PivotTableAxis.Page;
			}
			if (value == ResourceStrings.Get(67180))
			{
				return PivotTableAxis.Row;
			}
			if (value == ResourceStrings.Get(67172))
			{
				return PivotTableAxis.Values;
			}
			return PivotTableAxis.None;
		}

		/// <summary>
		/// Id 4364 (Center) and id 67185 (Distributed) are also used by the phonetic alignment
		/// methods. Changing either id here changes what both enums read and write.
		/// </summary>
		internal static string GetVerticalAlignmentString(VerticalAlignment value)
		{
			switch (value)
			{
				case VerticalAlignment.Top:
					return ResourceStrings.Get(32016);
				case VerticalAlignment.Center:
					return ResourceStrings.Get(4364);
				case VerticalAlignment.Bottom:
					return ResourceStrings.Get(32135);
				case VerticalAlignment.Justify:
					return ResourceStrings.Get(4357);
				case VerticalAlignment.Distributed:
					return ResourceStrings.Get(67185);
				default:
					return ResourceStrings.Get(53194);
			}
		}

		/// <summary>
		/// First match wins, checked Top, Center, Bottom, Justify, then Distributed. Unmatched text
		/// gives None, which GetVerticalAlignmentString would write back as the fallback string
		/// rather than the original text.
		/// </summary>
		internal static VerticalAlignment ParseVerticalAlignment(string value)
		{
			if (value == ResourceStrings.Get(32016))
			{
				return VerticalAlignment.Top;
			}
			if (value == ResourceStrings.Get(4364))
			{
				return VerticalAlignment.Center;
			}
			if (value == ResourceStrings.Get(32135))
			{
				return VerticalAlignment.Bottom;
			}
			if (value == ResourceStrings.Get(4357))
			{
				return VerticalAlignment.Justify;
			}
			if (value == ResourceStrings.Get(67185))
			{
				return VerticalAlignment.Distributed;
			}
			return VerticalAlignment.None;
		}

		/// <summary>
		/// Maps four strings to the phonetic conversion kinds by exact equality. Any other input
		/// becomes None.
		/// </summary>
		internal static PhoneticType ParsePhoneticType(string value)
		{
			if (value == ResourceStrings.Get(67149))
			{
				return PhoneticType.FullWidthKatakana;
			}
			if (value == ResourceStrings.Get(67155))
			{
				return PhoneticType.HalfWidthKatakana;
			}
			if (value == ResourceStrings.Get(67105))
			{
				return PhoneticType.Hiragana;
			}
			if (value == ResourceStrings.Get(67128))
			{
				return PhoneticType.NoConversion;
			}
			return PhoneticType.None;
		}

		/// <summary>
		/// Mirror of ParsePhoneticType using ids 67149, 67155, 67105 and 67128. Anything else,
		/// including None, gets the fallback id 53194.
		/// </summary>
		internal static string GetPhoneticTypeString(PhoneticType value)
		{
			switch (value)
			{
				case PhoneticType.FullWidthKatakana:
					return ResourceStrings.Get(67149);
				case PhoneticType.HalfWidthKatakana:
					return ResourceStrings.Get(67155);
				case PhoneticType.Hiragana:
					return ResourceStrings.Get(67105);
				case PhoneticType.NoConversion:
					return ResourceStrings.Get(67128);
				default:
					return ResourceStrings.Get(53194);
			}
		}

		/// <summary>
		/// Shares ids 4364 and 67185 with the vertical alignment methods. The same stored string
		/// can therefore mean VerticalAlignment.Center or PhoneticAlignment.Center, depending on
		/// which parser reads it.
		/// </summary>
		internal static PhoneticAlignment ParsePhoneticAlignment(string value)
		{
			if (value == ResourceStrings.Get(4364))
			{
				return PhoneticAlignment.Center;
			}
			if (value == ResourceStrings.Get(67185))
			{
				return PhoneticAlignment.Distributed;
			}
			if (value == ResourceStrings.Get(32000))
			{
				return PhoneticAlignment.Left;
			}
			if (value == ResourceStrings.Get(67083))
			{
				return PhoneticAlignment.NoControl;
			}
			return PhoneticAlignment.None;
		}

		/// <summary>
		/// Inverse of ParsePhoneticAlignment with the same four ids. For example, Left maps to
		/// 32000, and ParsePhoneticAlignment maps the string for 32000 back to Left.
		/// </summary>
		internal static string GetPhoneticAlignmentString(PhoneticAlignment value)
		{
			switch (value)
			{
				case PhoneticAlignment.Center:
					return ResourceStrings.Get(4364);
				case PhoneticAlignment.Distributed:
					return ResourceStrings.Get(67185);
				case PhoneticAlignment.Left:
					return ResourceStrings.Get(32000);
				case PhoneticAlignment.NoControl:
					return ResourceStrings.Get(67083);
				default:
					return ResourceStrings.Get(53194);
			}
		}

		/// <summary>
		/// Checks sixteen category strings in declaration order, so an unknown value performs
		/// sixteen lookups before returning None. The ids are not in numeric order, so they must be
		/// kept paired with GetFunctionGroupCategoryString by member, not by position.
		/// </summary>
		internal static FunctionGroupCategory ParseFunctionGroupCategory(string value)
		{
			if (value == ResourceStrings.Get(27694))
			{
				return FunctionGroupCategory.Financial;
			}
			if (value == ResourceStrings.Get(52158))
			{
				return FunctionGroupCategory.DateTime;
			}
			if (value == ResourceStrings.Get(52156))
			{
				return FunctionGroupCategory.Math;
			}
			if (value == ResourceStrings.Get(52146))
			{
				return FunctionGroupCategory.Statistical;
			}
			if (value == ResourceStrings.Get(67655))
			{
				return FunctionGroupCategory.LookupReference;
			}
			if (value == ResourceStrings.Get(68023))
			{
				return FunctionGroupCategory.Database;
			}
			if (value == ResourceStrings.Get(68056))
			{
				return FunctionGroupCategory.Text;
			}
			if (value == ResourceStrings.Get(67624))
			{
				return FunctionGroupCategory.Logical;
			}
			if (value == ResourceStrings.Get(67621))
			{
				return FunctionGroupCategory.Information;
			}
			if (value == ResourceStrings.Get(67634))
			{
				return FunctionGroupCategory.Commands;
			}
			if (value == ResourceStrings.Get(67639))
			{
				return FunctionGroupCategory.Customizing;
			}
			if (value == ResourceStrings.Get(67587))
			{
				return FunctionGroupCategory.MacroControl;
			}
			if (value == ResourceStrings.Get(67584))
			{
				return FunctionGroupCategory.External;
			}
			if (value == ResourceStrings.Get(68053))
			{
				return FunctionGroupCategory.UserDefined;
			}
			if (value == ResourceStrings.Get(68018))
			{
				return FunctionGroupCategory.Engineering;
			}
			if (value == ResourceStrings.Get(67674))
			{
				return FunctionGroupCategory.Cube;
			}
			// Unknown category text is absorbed here rather than reported.
			return FunctionGroupCategory.None;
		}

		/// <summary>
		/// Each case uses the id its member has in ParseFunctionGroupCategory. For example, Cube
		/// maps to 67674 in both methods, so writing and re-reading a category returns the same
		/// member.
		/// </summary>
		internal static string GetFunctionGroupCategoryString(FunctionGroupCategory value)
		{
			switch (value)
			{
				case FunctionGroupCategory.Financial:
					return ResourceStrings.Get(27694);
				case FunctionGroupCategory.DateTime:
					return ResourceStrings.Get(52158);
				case FunctionGroupCategory.Math:
					return ResourceStrings.Get(52156);
				case FunctionGroupCategory.Statistical:
					return ResourceStrings.Get(52146);
				case FunctionGroupCategory.LookupReference:
					return ResourceStrings.Get(67655);
				case FunctionGroupCategory.Database:
					return ResourceStrings.Get(68023);
				case FunctionGroupCategory.Text:
					return ResourceStrings.Get(68056);
				case FunctionGroupCategory.Logical:
					return ResourceStrings.Get(67624);
				case FunctionGroupCategory.Information:
					return ResourceStrings.Get(67621);
				case FunctionGroupCategory.Commands:
					return ResourceStrings.Get(67634);
				case FunctionGroupCategory.Customizing:
					return ResourceStrings.Get(67639);
				case FunctionGroupCategory.MacroControl:
					return ResourceStrings.Get(67587);
				case FunctionGroupCategory.External:
					return ResourceStrings.Get(67584);
				case FunctionGroupCategory.UserDefined:
					return ResourceStrings.Get(68053);
				case FunctionGroupCategory.Engineering:
					return ResourceStrings.Get(68018);
				case FunctionGroupCategory.Cube:
					return ResourceStrings.Get(67674);
				default:
					return ResourceStrings.Get(53194);
			}
		}

		/// <summary>
		/// Tests twelve operator strings in declaration order. The mapping from operator to string
		/// is direction-specific, so a text value must match an id exactly to yield that operator.
		/// </summary>
		internal static ConditionalFormatOperator ParseConditionalFormatOperator(string value)
		{
			if (value == ResourceStrings.Get(67073))
			{
				return ConditionalFormatOperator.BeginsWith;
			}
			if (value == ResourceStrings.Get(31269))
			{
				return ConditionalFormatOperator.Between;
			}
			if (value == ResourceStrings.Get(67102))
			{
				return ConditionalFormatOperator.ContainsText;
			}
			if (value == ResourceStrings.Get(67561))
			{
				return ConditionalFormatOperator.EndsWith;
			}
			if (value == ResourceStrings.Get(42888))
			{
				return ConditionalFormatOperator.Equal;
			}
			if (value == ResourceStrings.Get(67552))
			{
				return ConditionalFormatOperator.GreaterThan;
			}
			if (value == ResourceStrings.Get(67580))
			{
				return ConditionalFormatOperator.GreaterThanOrEqual;
			}
			if (value == ResourceStrings.Get(67521))
			{
				return ConditionalFormatOperator.LessThan;
			}
			if (value == ResourceStrings.Get(67544))
			{
				return ConditionalFormatOperator.LessThanOrEqual;
			}
			if (value == ResourceStrings.Get(67496))
			{
				return ConditionalFormatOperator.NotBetween;
			}
			if (value == ResourceStrings.Get(67493))
			{
				return ConditionalFormatOperator.DoesNotContain;
			}
			if (value == ResourceStrings.Get(67505))
			{
				return ConditionalFormatOperator.NotEqual;
			}
			// Returned for any text not among the twelve operator strings, leaving the caller to
			// decide how to treat an operator it cannot evaluate.
			return ConditionalFormatOperator.None;
		}
	}
}
