/*
 * Converts between spreadsheet enumeration values and their text forms held in StringTable. It
 * covers qualifiers, formula expression types, file types, command types, text field data types,
 * database source types, cell types, field sort types and pivot table format types. Each Parse
 * method compares the input against table strings in a fixed order, returns the first matching
 * member, and falls back to None. Each ToString method looks up the same table keys in the other
 * direction. A member written out and read back by the same pair returns itself, as long as that
 * enumeration's keys give distinct strings. No state is kept, and every lookup calls
 * StringTable.Get afresh.
 */
using Independentsoft.Office.Spreadsheet;
using Independentsoft.Office.Spreadsheet.Connections;
using Independentsoft.Office.Spreadsheet.PivotTables;
using Independentsoft.Office.Spreadsheet.Revisions;

internal partial class EnumUtil
{
	/// <summary>
	/// Uses string ==, which is ordinal and case-sensitive, so text that differs only in case, a
	/// null, or any other unmatched input falls through to None without throwing.
	/// </summary>
	internal static Qualifier ParseQualifier(string value)
	{
		if (value == StringTable.Get(67925))
		{
			return Qualifier.DoubleQuote;
		}
		else if (value == StringTable.Get(67873))
		{
			return Qualifier.SingleQuote;
		}
		else
		{
			// None is the last member of Qualifier, so default(Qualifier) is DoubleQuote; the
			// explicit None return keeps unmatched text apart from a real double-quote setting.
			return Qualifier.None;
		}
	}

	internal static string QualifierToString(Qualifier value)
	{
		if (value == Qualifier.DoubleQuote)
		{
			return StringTable.Get(67925);
		}
		else if (value == Qualifier.SingleQuote)
		{
			return StringTable.Get(67873);
		}
		else
		{
			// None, and any integer cast to Qualifier outside its declared members, map to key
			// 53194. Most ToString methods here use that same key for their None case.
			return StringTable.Get(53194);
		}
	}

	/// <summary>
	/// Checks five keys for revision formula expression types, and the first match wins. For
	/// example, text equal to StringTable.Get(67846) yields ReferenceIsError, and anything
	/// unmatched yields None.
	/// </summary>
	internal static FormulaExpressionType ParseFormulaExpressionType(string value)
	{
		if (value == StringTable.Get(63856))
		{
			return FormulaExpressionType.Area;
		}
		else if (value == StringTable.Get(67901))
		{
			return FormulaExpressionType.AreaError;
		}
		else if (value == StringTable.Get(67851))
		{
			return FormulaExpressionType.ComputedArea;
		}
		else if (value == StringTable.Get(88495))
		{
			return FormulaExpressionType.Reference;
		}
		else if (value == StringTable.Get(67846))
		{
			return FormulaExpressionType.ReferenceIsError;
		}
		else
		{
			return FormulaExpressionType.None;
		}
	}

	/// <summary>
	/// Inverse of ParseFormulaExpressionType and uses the same key for each member, so
	/// ReferenceIsError writes key 67846, which parses back to ReferenceIsError.
	/// </summary>
	internal static string FormulaExpressionTypeToString(FormulaExpressionType value)
	{
		if (value == FormulaExpressionType.Area)
		{
			return StringTable.Get(63856);
		}
		else if (value == FormulaExpressionType.AreaError)
		{
			return StringTable.Get(67901);
		}
		else if (value == FormulaExpressionType.ComputedArea)
		{
			return StringTable.Get(67851);
		}
		else if (value == FormulaExpressionType.Reference)
		{
			return StringTable.Get(88495);
		}
		else if (value == FormulaExpressionType.ReferenceIsError)
		{
			return StringTable.Get(67846);
		}
		else
		{
			return StringTable.Get(53194);
		}
	}

	/// <summary>
	/// Maps text to Dos, Macintosh or Windows by three table keys, with None for anything else,
	/// including null.
	/// </summary>
	internal static FileType ParseFileType(string value)
	{
		if (value == StringTable.Get(67869))
		{
			return FileType.Dos;
		}
		else if (value == StringTable.Get(67857))
		{
			return FileType.Macintosh;
		}
		else if (value == StringTable.Get(67861))
		{
			return FileType.Windows;
		}
		else
		{
			return FileType.None;
		}
	}

	/// <summary>
	/// Uses the same three keys as ParseFileType; None and undeclared values give key 53194.
	/// </summary>
	internal static string FileTypeToString(FileType value)
	{
		if (value == FileType.Dos)
		{
			return StringTable.Get(67869);
		}
		else if (value == FileType.Macintosh)
		{
			return StringTable.Get(67857);
		}
		else if (value == FileType.Windows)
		{
			return StringTable.Get(67861);
		}
		else
		{
			return StringTable.Get(53194);
		}
	}

	/// <summary>
	/// These five keys are the same as the first five checked by ParseDatabaseSourceType, so
	/// identical text means CubeName here but Odbc there. The caller must pick the parser by where
	/// the text came from.
	/// </summary>
	internal static CommandType ParseCommandType(string value)
	{
		if (value == StringTable.Get(27694))
		{
			return CommandType.CubeName;
		}
		else if (value == StringTable.Get(52158))
		{
			return CommandType.SqlStatement;
		}
		else if (value == StringTable.Get(52156))
		{
			return CommandType.TableName;
		}
		else if (value == StringTable.Get(52146))
		{
			return CommandType.Default;
		}
		else if (value == StringTable.Get(67655))
		{
			return CommandType.ListDataProvider;
		}
		else
		{
			return CommandType.None;
		}
	}

	/// <summary>
	/// Writes the same key that ParseCommandType checks for each named member. For example,
	/// SqlStatement gives key 52158, which ParseCommandType turns back into SqlStatement.
	/// </summary>
	internal static string CommandTypeToString(CommandType value)
	{
		if (value == CommandType.CubeName)
		{
			return StringTable.Get(27694);
		}
		else if (value == CommandType.SqlStatement)
		{
			return StringTable.Get(52158);
		}
		else if (value == CommandType.TableName)
		{
			return StringTable.Get(52156);
		}
		else if (value == CommandType.Default)
		{
			return StringTable.Get(52146);
		}
		else if (value == CommandType.ListDataProvider)
		{
			return StringTable.Get(67655);
		}
		else
		{
			return StringTable.Get(52156);
		}
	}

	/// <summary>
	/// Walks ten keys in order, one per date-order or content option. For example, text equal to
	/// StringTable.Get(65188) returns Text, and text matching none of them returns None.
	/// </summary>
	internal static TextFieldDataType ParseTextFieldDataType(string value)
	{
		if (value == StringTable.Get(67305))
		{
			return TextFieldDataType.DayMonthYear;
		}
		else if (value == StringTable.Get(67309))
		{
			return TextFieldDataType.DayYearMonth;
		}
		else if (value == StringTable.Get(67297))
		{
			return TextFieldDataType.EastAsianYearMonthDay;
		}
		else if (value == StringTable.Get(67301))
		{
			return TextFieldDataType.General;
		}
		else if (value == StringTable.Get(67325))
		{
			return TextFieldDataType.MonthDayYear;
		}
		else if (value == StringTable.Get(67313))
		{
			return TextFieldDataType.MonthYearDay;
		}
		else if (value == StringTable.Get(67317))
		{
			return TextFieldDataType.Skip;
		}
		else if (value == StringTable.Get(65188))
		{
			return TextFieldDataType.Text;
		}
		else if (value == StringTable.Get(67272))
		{
			return TextFieldDataType.YearDayMonth;
		}
		else if (value == StringTable.Get(67276))
		{
			return TextFieldDataType.YearMonthDay;
		}
		else
		{
			return TextFieldDataType.None;
		}
	}

	/// <summary>
	/// Mirrors ParseTextFieldDataType member for member, so each of the ten named members
	/// round-trips through its own key; None falls to key 53194.
	/// </summary>
	internal static string TextFieldDataTypeToString(TextFieldDataType value)
	{
		if (value == TextFieldDataType.DayMonthYear)
		{
			return StringTable.Get(67305);
		}
		else if (value == TextFieldDataType.DayYearMonth)
		{
			return StringTable.Get(67309);
		}
		else if (value == TextFieldDataType.EastAsianYearMonthDay)
		{
			return StringTable.Get(67297);
		}
		else if (value == TextFieldDataType.General)
		{
			return StringTable.Get(67301);
		}
		else if (value == TextFieldDataType.MonthDayYear)
		{
			return StringTable.Get(67325);
		}
		else if (value == TextFieldDataType.MonthYearDay)
		{
			return StringTable.Get(67313);
		}
		else if (value == TextFieldDataType.Skip)
		{
			return StringTable.Get(67317);
		}
		else if (value == TextFieldDataType.Text)
		{
			return StringTable.Get(65188);
		}
		else if (value == TextFieldDataType.YearDayMonth)
		{
			return StringTable.Get(67272);
		}
		else if (value == TextFieldDataType.YearMonthDay)
		{
			return StringTable.Get(67276);
		}
		else
		{
			return StringTable.Get(53194);
		}
	}

	/// <summary>
	/// Shares its first five keys with ParseCommandType. Text from key 52158, for instance, becomes
	/// Dao here and SqlStatement there. Text, Ado and Dsp use keys that the command-type methods do
	/// not check.
	/// </summary>
	internal static DatabaseSourceType ParseDatabaseSourceType(string value)
	{
		if (value == StringTable.Get(27694))
		{
			return DatabaseSourceType.Odbc;
		}
		else if (value == StringTable.Get(52158))
		{
			return DatabaseSourceType.Dao;
		}
		else if (value == StringTable.Get(52156))
		{
			return DatabaseSourceType.File;
		}
		else if (value == StringTable.Get(52146))
		{
			return DatabaseSourceType.WebQuery;
		}
		else if (value == StringTable.Get(67655))
		{
			return DatabaseSourceType.OleDB;
		}
		else if (value == StringTable.Get(68023))
		{
			return DatabaseSourceType.Text;
		}
		else if (value == StringTable.Get(68056))
		{
			return DatabaseSourceType.Ado;
		}
		else if (value == StringTable.Get(67624))
		{
			return DatabaseSourceType.Dsp;
		}
		else
		{
			return DatabaseSourceType.None;
		}
	}

	/// <summary>
	/// Inverse of ParseDatabaseSourceType. Odbc through OleDB write the same strings as the
	/// matching command types, so the result alone does not tell which enumeration produced it.
	/// </summary>
	internal static string DatabaseSourceTypeToString(DatabaseSourceType value)
	{
		if (value == DatabaseSourceType.Odbc)
		{
			return StringTable.Get(27694);
		}
		else if (value == DatabaseSourceType.Dao)
		{
			return StringTable.Get(52158);
		}
		else if (value == DatabaseSourceType.File)
		{
			return StringTable.Get(52156);
		}
		else if (value == DatabaseSourceType.WebQuery)
		{
			return StringTable.Get(52146);
		}
		else if (value == DatabaseSourceType.OleDB)
		{
			return StringTable.Get(67655);
		}
		else if (value == DatabaseSourceType.Text)
		{
			return StringTable.Get(68023);
		}
		else if (value == DatabaseSourceType.Ado)
		{
			return StringTable.Get(68056);
		}
		else if (value == DatabaseSourceType.Dsp)
		{
			return StringTable.Get(67624);
		}
		else
		{
			return StringTable.Get(53194);
		}
	}

	/// <summary>
	/// Recognises six cell type keys and returns None otherwise. Because None is declared last,
	/// default(CellType) is Boolean, so an unset CellType field reads as Boolean rather than None.
	/// </summary>
	internal static CellType ParseCellType(string value)
	{
		if (value == StringTable.Get(273))
		{
			return CellType.SharedString;
		}
		else if (value == StringTable.Get(67264))
		{
			return CellType.String;
		}
		else if (value == StringTable.Get(41804))
		{
			return CellType.Number;
		}
		else if (value == StringTable.Get(20729))
		{
			return CellType.Boolean;
		}
		else if (value == StringTable.Get(33668))
		{
			return CellType.Error;
		}
		else if (value == StringTable.Get(67268))
		{
			return CellType.InlineString;
		}
		else
		{
			return CellType.None;
		}
	}

	/// <summary>
	/// Uses the same six keys as ParseCellType. For example, InlineString writes key 67268, which
	/// ParseCellType reads back as InlineString.
	/// </summary>
	internal static string CellTypeToString(CellType value)
	{
		if (value == CellType.SharedString)
		{
			return StringTable.Get(273);
		}
		else if (value == CellType.String)
		{
			return StringTable.Get(67264);
		}
		else if (value == CellType.Number)
		{
			return StringTable.Get(41804);
		}
		else if (value == CellType.Boolean)
		{
			return StringTable.Get(20729);
		}
		else if (value == CellType.Error)
		{
			return StringTable.Get(33668);
		}
		else if (value == CellType.InlineString)
		{
			return StringTable.Get(67268);
		}
		else
		{
			return StringTable.Get(53194);
		}
	}

	/// <summary>
	/// Declared before its parser; the order of methods in the class has no effect. Ascending,
	/// Descending and Manual each have a key, and everything else gives 53194.
	/// </summary>
	internal static string FieldSortTypeToString(FieldSortType value)
	{
		if (value == FieldSortType.Ascending)
		{
			return StringTable.Get(67282);
		}
		else if (value == FieldSortType.Descending)
		{
			return StringTable.Get(67770);
		}
		else if (value == FieldSortType.Manual)
		{
			return StringTable.Get(67240);
		}
		else
		{
			return StringTable.Get(53194);
		}
	}

	/// <summary>
	/// Uses the same three keys as FieldSortTypeToString, so those three members round-trip, and
	/// unmatched or null text becomes None.
	/// </summary>
	internal static FieldSortType ParseFieldSortType(string value)
	{
		if (value == StringTable.Get(67282))
		{
			return FieldSortType.Ascending;
		}
		else if (value == StringTable.Get(67770))
		{
			return FieldSortType.Descending;
		}
		else if (value == StringTable.Get(67240))
		{
			return FieldSortType.Manual;
		}
		else
		{
			return FieldSortType.None;
		}
	}

	/// <summary>
	/// Matches four pivot table format keys in order, first match winning, and returns None for any
	/// other text.
	/// </summary>
	internal static PivotTableFormatType ParsePivotTableFormatType(string value)
	{
		if (value == StringTable.Get(81841))
		{
			return PivotTableFormatType.Blank;
		}
		else if (value == StringTable.Get(67233))
		{
			return PivotTableFormatType.Drill;
		}
		else if (value == StringTable.Get(19742))
		{
			return PivotTableFormatType.Formatting;
		}
		else if (value == StringTable.Get(77363))
		{
			return PivotTableFormatType.Formula;
		}
		else
		{
			return PivotTableFormatType.None;
		}
	}

	/// <summary>
	/// Inverse of ParsePivotTableFormatType. Formula, for example, writes key 77363, which parses
	/// back to Formula; None and undeclared values give key 53194.
	/// </summary>
	internal static string PivotTableFormatTypeToString(PivotTableFormatType value)
	{
		if (value == PivotTableFormatType.Blank)
		{
			return StringTable.Get(81841);
		}
		else if (value == PivotTableFormatType.Drill)
		{
			return StringTable.Get(67233);
		}
		else if (value == PivotTableFormatType.Formatting)
		{
			return StringTable.Get(19742);
		}
		else if (value == PivotTableFormatType.Formula)
		{
			return StringTable.Get(77363);
		}
		else
		{
			return StringTable.Get(53194);
		}
	}
}
