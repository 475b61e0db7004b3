/*
 * Converts spreadsheet enumeration values to and from their text form, in pairs. Each Parse method
 * compares an input string against string fields of class145.gclass145_0 and returns the member
 * for the first field that matches. Each matching ...ToString method returns that same field for
 * the member, so a listed member written out and read back gives itself. Parsing falls back to the
 * enum's None member when no field matches, and writing falls back to string.Empty for None or any
 * member without a case. The methods share no state beyond those fields and can be called in any
 * order, but both directions of a pair must be edited together.
 */
using System;

internal partial class EnumConverter
{
	/// <summary>
	/// Tries 45 type strings one at a time with C# string ==, which is an ordinal, case-sensitive
	/// comparison, and returns on the first match. Text that differs only in letter case or
	/// surrounding whitespace matches nothing. A null value is unequal to every non-null field, so
	/// it reaches the None fallback. Text that matches nothing costs all 45 comparisons before None
	/// is returned.
	/// </summary>
	internal static Independentsoft.Office.Spreadsheet.Tables.XmlDataType ParseXmlDataType(string value)
	{
		// The checks list members in the same order as the switch in XmlDataTypeToString, which
		// makes the two lists easy to compare. Order changes the result only if two fields held
		// equal text: the earlier check would then win, and the later member could never be
		// parsed.
		if (value == class145.gclass145_0.string_876)
		{
			return Independentsoft.Office.Spreadsheet.Tables.XmlDataType.AnyType;
		}
		if (value == class145.gclass145_0.string_868)
		{
			return Independentsoft.Office.Spreadsheet.Tables.XmlDataType.AnyUri;
		}
		if (value == class145.gclass145_0.string_829)
		{
			return Independentsoft.Office.Spreadsheet.Tables.XmlDataType.Base64EncodedBinary;
		}
		if (value == class145.gclass145_0.string_840)
		{
			return Independentsoft.Office.Spreadsheet.Tables.XmlDataType.Boolean;
		}
		if (value == class145.gclass145_0.string_832)
		{
			return Independentsoft.Office.Spreadsheet.Tables.XmlDataType.Byte;
		}
		if (value == class145.gclass145_0.string_45)
		{
			return Independentsoft.Office.Spreadsheet.Tables.XmlDataType.Date;
		}
		if (value == class145.gclass145_0.string_181)
		{
			return Independentsoft.Office.Spreadsheet.Tables.XmlDataType.DateTime;
		}
		if (value == class145.gclass145_0.string_412)
		{
			return Independentsoft.Office.Spreadsheet.Tables.XmlDataType.Decimal;
		}
		if (value == class145.gclass145_0.string_250)
		{
			return Independentsoft.Office.Spreadsheet.Tables.XmlDataType.Double;
		}
		if (value == class145.gclass145_0.string_835)
		{
			return Independentsoft.Office.Spreadsheet.Tables.XmlDataType.Duration;
		}
		if (value == class145.gclass145_0.string_786)
		{
			return Independentsoft.Office.Spreadsheet.Tables.XmlDataType.Entities;
		}
		if (value == class145.gclass145_0.string_809)
		{
			return Independentsoft.Office.Spreadsheet.Tables.XmlDataType.Entity;
		}
		if (value == class145.gclass145_0.string_802)
		{
			return Independentsoft.Office.Spreadsheet.Tables.XmlDataType.Float;
		}
		if (value == class145.gclass145_0.string_804)
		{
			return Independentsoft.Office.Spreadsheet.Tables.XmlDataType.GregorianDay;
		}
		if (value == class145.gclass145_0.string_759)
		{
			return Independentsoft.Office.Spreadsheet.Tables.XmlDataType.GregorianMonth;
		}
		if (value == class145.gclass145_0.string_752)
		{
			return Independentsoft.Office.Spreadsheet.Tables.XmlDataType.GregorianMonthDay;
		}
		if (value == class145.gclass145_0.string_782)
		{
			return Independentsoft.Office.Spreadsheet.Tables.XmlDataType.GregorianYear;
		}
		if (value == class145.gclass145_0.string_768)
		{
			return Independentsoft.Office.Spreadsheet.Tables.XmlDataType.GregorianYearMonth;
		}
		if (value == class145.gclass145_0.string_1245)
		{
			return Independentsoft.Office.Spreadsheet.Tables.XmlDataType.HexBinary;
		}
		if (value == class145.gclass145_0.string_65)
		{
			return Independentsoft.Office.Spreadsheet.Tables.XmlDataType.ID;
		}
		if (value == class145.gclass145_0.string_1235)
		{
			return Independentsoft.Office.Spreadsheet.Tables.XmlDataType.IDRef;
		}
		if (value == class145.gclass145_0.string_1261)
		{
			return Independentsoft.Office.Spreadsheet.Tables.XmlDataType.IDRefs;
		}
		if (value == class145.gclass145_0.string_1254)
		{
			return Independentsoft.Office.Spreadsheet.Tables.XmlDataType.Int;
		}
		if (value == class145.gclass145_0.string_1210)
		{
			return Independentsoft.Office.Spreadsheet.Tables.XmlDataType.Integer;
		}
		if (value == class145.gclass145_0.string_1202)
		{
			return Independentsoft.Office.Spreadsheet.Tables.XmlDataType.Language;
		}
		if (value == class145.gclass145_0.string_1225)
		{
			return Independentsoft.Office.Spreadsheet.Tables.XmlDataType.Long;
		}
		if (value == class145.gclass145_0.string_4)
		{
			return Independentsoft.Office.Spreadsheet.Tables.XmlDataType.Name;
		}
		if (value == class145.gclass145_0.string_1228)
		{
			// NonColonizedName sits between Name and NegativeInteger here and in the switch. Each
			// check tests its own field, so moving this check does not change which string maps to
			// which member.
			return Independentsoft.Office.Spreadsheet.Tables.XmlDataType.NonColonizedName;
		}
		if (value == class145.gclass145_0.string_1221)
		{
			return Independentsoft.Office.Spreadsheet.Tables.XmlDataType.NegativeInteger;
		}
		if (value == class145.gclass145_0.string_1173)
		{
			return Independentsoft.Office.Spreadsheet.Tables.XmlDataType.NMToken;
		}
		if (value == class145.gclass145_0.string_1197)
		{
			return Independentsoft.Office.Spreadsheet.Tables.XmlDataType.NMTokens;
		}
		if (value == class145.gclass145_0.string_1188)
		{
			return Independentsoft.Office.Spreadsheet.Tables.XmlDataType.NonNegativeInteger;
		}
		if (value == class145.gclass145_0.string_1161)
		{
			return Independentsoft.Office.Spreadsheet.Tables.XmlDataType.NonPositiveInteger;
		}
		if (value == class145.gclass145_0.string_1118)
		{
			return Independentsoft.Office.Spreadsheet.Tables.XmlDataType.NormalizedString;
		}
		if (value == class145.gclass145_0.string_1133)
		{
			return Independentsoft.Office.Spreadsheet.Tables.XmlDataType.Notation;
		}
		if (value == class145.gclass145_0.string_1124)
		{
			return Independentsoft.Office.Spreadsheet.Tables.XmlDataType.PositiveInteger;
		}
		if (value == class145.gclass145_0.string_1076)
		{
			return Independentsoft.Office.Spreadsheet.Tables.XmlDataType.QualifiedName;
		}
		if (value == class145.gclass145_0.string_1102)
		{
			return Independentsoft.Office.Spreadsheet.Tables.XmlDataType.Short;
		}
		if (value == class145.gclass145_0.string_1088)
		{
			return Independentsoft.Office.Spreadsheet.Tables.XmlDataType.String;
		}
		if (value == class145.gclass145_0.string_6)
		{
			return Independentsoft.Office.Spreadsheet.Tables.XmlDataType.Time;
		}
		if (value == class145.gclass145_0.string_35)
		{
			return Independentsoft.Office.Spreadsheet.Tables.XmlDataType.Token;
		}
		if (value == class145.gclass145_0.string_30)
		{
			return Independentsoft.Office.Spreadsheet.Tables.XmlDataType.UnsignedByte;
		}
		if (value == class145.gclass145_0.string_42)
		{
			return Independentsoft.Office.Spreadsheet.Tables.XmlDataType.UnsignedInteger;
		}
		if (value == class145.gclass145_0.string_49)
		{
			return Independentsoft.Office.Spreadsheet.Tables.XmlDataType.UnsignedLong;
		}
		if (value == class145.gclass145_0.string_37)
		{
			return Independentsoft.Office.Spreadsheet.Tables.XmlDataType.UnsignedShort;
		}
		// Unrecognized text is not treated as an error. It becomes None, so a caller cannot tell
		// an unknown type string from an absent one by the result alone.
		return Independentsoft.Office.Spreadsheet.Tables.XmlDataType.None;
	}

	/// <summary>
	/// Inverse of ParseXmlDataType: each case returns the very field that ParseXmlDataType tests
	/// for that member. For example, XmlDataType.Date is written as string_45, and string_45 parses
	/// back to Date.
	/// </summary>
	internal static string XmlDataTypeToString(Independentsoft.Office.Spreadsheet.Tables.XmlDataType xmlDataType)
	{
		// None has no case here. It drops through to the string.Empty return below, as does any
		// integer cast to the enum that matches none of the named cases.
		switch (xmlDataType)
		{
		case Independentsoft.Office.Spreadsheet.Tables.XmlDataType.AnyType:
			return class145.gclass145_0.string_876;
		case Independentsoft.Office.Spreadsheet.Tables.XmlDataType.AnyUri:
			return class145.gclass145_0.string_868;
		case Independentsoft.Office.Spreadsheet.Tables.XmlDataType.Base64EncodedBinary:
			return class145.gclass145_0.string_829;
		case Independentsoft.Office.Spreadsheet.Tables.XmlDataType.Boolean:
			return class145.gclass145_0.string_840;
		case Independentsoft.Office.Spreadsheet.Tables.XmlDataType.Byte:
			return class145.gclass145_0.string_832;
		case Independentsoft.Office.Spreadsheet.Tables.XmlDataType.Date:
			return class145.gclass145_0.string_45;
		case Independentsoft.Office.Spreadsheet.Tables.XmlDataType.DateTime:
			return class145.gclass145_0.string_181;
		case Independentsoft.Office.Spreadsheet.Tables.XmlDataType.Decimal:
			return class145.gclass145_0.string_412;
		case Independentsoft.Office.Spreadsheet.Tables.XmlDataType.Double:
			return class145.gclass145_0.string_250;
		case Independentsoft.Office.Spreadsheet.Tables.XmlDataType.Duration:
			return class145.gclass145_0.string_835;
		case Independentsoft.Office.Spreadsheet.Tables.XmlDataType.Entities:
			return class145.gclass145_0.string_786;
		case Independentsoft.Office.Spreadsheet.Tables.XmlDataType.Entity:
			return class145.gclass145_0.string_809;
		case Independentsoft.Office.Spreadsheet.Tables.XmlDataType.Float:
			return class145.gclass145_0.string_802;
		case Independentsoft.Office.Spreadsheet.Tables.XmlDataType.GregorianDay:
			return class145.gclass145_0.string_804;
		case Independentsoft.Office.Spreadsheet.Tables.XmlDataType.GregorianMonth:
			return class145.gclass145_0.string_759;
		case Independentsoft.Office.Spreadsheet.Tables.XmlDataType.GregorianMonthDay:
			return class145.gclass145_0.string_752;
		case Independentsoft.Office.Spreadsheet.Tables.XmlDataType.GregorianYear:
			return class145.gclass145_0.string_782;
		case Independentsoft.Office.Spreadsheet.Tables.XmlDataType.GregorianYearMonth:
			return class145.gclass145_0.string_768;
		case Independentsoft.Office.Spreadsheet.Tables.XmlDataType.HexBinary:
			return class145.gclass145_0.string_1245;
		case Independentsoft.Office.Spreadsheet.Tables.XmlDataType.ID:
			return class145.gclass145_0.string_65;
		case Independentsoft.Office.Spreadsheet.Tables.XmlDataType.IDRef:
			return class145.gclass145_0.string_1235;
		case Independentsoft.Office.Spreadsheet.Tables.XmlDataType.IDRefs:
			return class145.gclass145_0.string_1261;
		case Independentsoft.Office.Spreadsheet.Tables.XmlDataType.Int:
			return class145.gclass145_0.string_1254;
		case Independentsoft.Office.Spreadsheet.Tables.XmlDataType.Integer:
			return class145.gclass145_0.string_1210;
		case Independentsoft.Office.Spreadsheet.Tables.XmlDataType.Language:
			return class145.gclass145_0.string_1202;
		case Independentsoft.Office.Spreadsheet.Tables.XmlDataType.Long:
			return class145.gclass145_0.string_1225;
		case Independentsoft.Office.Spreadsheet.Tables.XmlDataType.Name:
			return class145.gclass145_0.string_4;
		case Independentsoft.Office.Spreadsheet.Tables.XmlDataType.NonColonizedName:
			return class145.gclass145_0.string_1228;
		case Independentsoft.Office.Spreadsheet.Tables.XmlDataType.NegativeInteger:
			return class145.gclass145_0.string_1221;
		case Independentsoft.Office.Spreadsheet.Tables.XmlDataType.NMToken:
			return class145.gclass145_0.string_1173;
		case Independentsoft.Office.Spreadsheet.Tables.XmlDataType.NMTokens:
			return class145.gclass145_0.string_1197;
		case Independentsoft.Office.Spreadsheet.Tables.XmlDataType.NonNegativeInteger:
			return class145.gclass145_0.string_1188;
		case Independentsoft.Office.Spreadsheet.Tables.XmlDataType.NonPositiveInteger:
			return class145.gclass145_0.string_1161;
		case Independentsoft.Office.Spreadsheet.Tables.XmlDataType.NormalizedString:
			return class145.gclass145_0.string_1118;
		case Independentsoft.Office.Spreadsheet.Tables.XmlDataType.Notation:
			return class145.gclass145_0.string_1133;
		case Independentsoft.Office.Spreadsheet.Tables.XmlDataType.PositiveInteger:
			return class145.gclass145_0.string_1124;
		case Independentsoft.Office.Spreadsheet.Tables.XmlDataType.QualifiedName:
			return class145.gclass145_0.string_1076;
		case Independentsoft.Office.Spreadsheet.Tables.XmlDataType.Short:
			return class145.gclass145_0.string_1102;
		case Independentsoft.Office.Spreadsheet.Tables.XmlDataType.String:
			return class145.gclass145_0.string_1088;
		case Independentsoft.Office.Spreadsheet.Tables.XmlDataType.Time:
			return class145.gclass145_0.string_6;
		case Independentsoft.Office.Spreadsheet.Tables.XmlDataType.Token:
			return class145.gclass145_0.string_35;
		case Independentsoft.Office.Spreadsheet.Tables.XmlDataType.UnsignedByte:
			return class145.gclass145_0.string_30;
		case Independentsoft.Office.Spreadsheet.Tables.XmlDataType.UnsignedInteger:
			return class145.gclass145_0.string_42;
		case Independentsoft.Office.Spreadsheet.Tables.XmlDataType.UnsignedLong:
			return class145.gclass145_0.string_49;
		case Independentsoft.Office.Spreadsheet.Tables.XmlDataType.UnsignedShort:
			return class145.gclass145_0.string_37;
		}
		// Returning string.Empty instead of throwing lets callers pass None without a special
		// case. Whether an empty value is then written or skipped is left to the caller.
		return string.Empty;
	}

	/// <summary>
	/// Recognizes two values, using the same ordinal, case-sensitive matching as every other Parse
	/// method here. Any other text, null included, becomes None.
	/// </summary>
	internal static Independentsoft.Office.Spreadsheet.SmartTagDisplayType ParseSmartTagDisplayType(string value)
	{
		if (value == class145.gclass145_0.string_445)
		{
			return Independentsoft.Office.Spreadsheet.SmartTagDisplayType.All;
		}
		if (value == class145.gclass145_0.string_414)
		{
			return Independentsoft.Office.Spreadsheet.SmartTagDisplayType.NoIndicator;
		}
		// None here means only that neither field matched, not that the input was empty.
		return Independentsoft.Office.Spreadsheet.SmartTagDisplayType.None;
	}

	/// <summary>
	/// Mirrors ParseSmartTagDisplayType: All and NoIndicator return the fields that parse back to
	/// them.
	/// </summary>
	internal static string SmartTagDisplayTypeToString(Independentsoft.Office.Spreadsheet.SmartTagDisplayType smartTagDisplayType)
	{
		switch (smartTagDisplayType)
		{
		case Independentsoft.Office.Spreadsheet.SmartTagDisplayType.All:
			return class145.gclass145_0.string_445;
		case Independentsoft.Office.Spreadsheet.SmartTagDisplayType.NoIndicator:
			return class145.gclass145_0.string_414;
		}
		// None and any unnamed value reach this return.
		return string.Empty;
	}

	/// <summary>
	/// Maps the two page print orders. Text that matches neither field, such as a spelling with
	/// different letter case, gives None.
	/// </summary>
	internal static Independentsoft.Office.Spreadsheet.PageOrder ParsePageOrder(string value)
	{
		if (value == class145.gclass145_0.string_1288)
		{
			return Independentsoft.Office.Spreadsheet.PageOrder.DownThenOver;
		}
		if (value == class145.gclass145_0.string_1291)
		{
			return Independentsoft.Office.Spreadsheet.PageOrder.OverThenDown;
		}
		return Independentsoft.Office.Spreadsheet.PageOrder.None;
	}

	/// <summary>
	/// Round-trips with ParsePageOrder: DownThenOver is written as string_1288, and string_1288
	/// parses back to DownThenOver. None gives string.Empty.
	/// </summary>
	internal static string PageOrderToString(Independentsoft.Office.Spreadsheet.PageOrder pageOrder)
	{
		switch (pageOrder)
		{
		case Independentsoft.Office.Spreadsheet.PageOrder.DownThenOver:
			return class145.gclass145_0.string_1288;
		case Independentsoft.Office.Spreadsheet.PageOrder.OverThenDown:
			return class145.gclass145_0.string_1291;
		}
		return string.Empty;
	}

	/// <summary>
	/// Checks four print error modes in turn. Displayed and NA test string_614 and string_613; both
	/// members can be reached only while those fields hold different text.
	/// </summary>
	internal static Independentsoft.Office.Spreadsheet.PrintError ParsePrintError(string value)
	{
		if (value == class145.gclass145_0.string_1315)
		{
			return Independentsoft.Office.Spreadsheet.PrintError.Blank;
		}
		if (value == class145.gclass145_0.string_1297)
		{
			return Independentsoft.Office.Spreadsheet.PrintError.Dash;
		}
		if (value == class145.gclass145_0.string_614)
		{
			return Independentsoft.Office.Spreadsheet.PrintError.Displayed;
		}
		if (value == class145.gclass145_0.string_613)
		{
			return Independentsoft.Office.Spreadsheet.PrintError.NA;
		}
		// No match gives None, the same fallback every Parse method in this class uses.
		return Independentsoft.Office.Spreadsheet.PrintError.None;
	}

	/// <summary>
	/// Each case returns the field that ParsePrintError tests for that member, so the pair
	/// round-trips for Blank, Dash, Displayed and NA. None gives string.Empty.
	/// </summary>
	internal static string PrintErrorToString(Independentsoft.Office.Spreadsheet.PrintError printError)
	{
		switch (printError)
		{
		case Independentsoft.Office.Spreadsheet.PrintError.Blank:
			return class145.gclass145_0.string_1315;
		case Independentsoft.Office.Spreadsheet.PrintError.Dash:
			return class145.gclass145_0.string_1297;
		case Independentsoft.Office.Spreadsheet.PrintError.Displayed:
			return class145.gclass145_0.string_614;
		case Independentsoft.Office.Spreadsheet.PrintError.NA:
			return class145.gclass145_0.string_613;
		}
		return string.Empty;
	}

	/// <summary>
	/// Recognizes the two comment printing modes. Any other text, null included, gives None.
	/// </summary>
	internal static Independentsoft.Office.Spreadsheet.CellComment ParseCellComment(string value)
	{
		if (value == class145.gclass145_0.string_1299)
		{
			return Independentsoft.Office.Spreadsheet.CellComment.PrintCommentsAsDisplayed;
		}
		if (value == class145.gclass145_0.string_1302)
		{
			return Independentsoft.Office.Spreadsheet.CellComment.PrintAtEnd;
		}
		return Independentsoft.Office.Spreadsheet.CellComment.None;
	}

	/// <summary>
	/// Writes the field that ParseCellComment matches for each mode. None and unnamed values give
	/// string.Empty.
	/// </summary>
	internal static string CellCommentToString(Independentsoft.Office.Spreadsheet.CellComment cellComment)
	{
		switch (cellComment)
		{
		case Independentsoft.Office.Spreadsheet.CellComment.PrintCommentsAsDisplayed:
			return class145.gclass145_0.string_1299;
		case Independentsoft.Office.Spreadsheet.CellComment.PrintAtEnd:
			return class145.gclass145_0.string_1302;
		}
		return string.Empty;
	}

	/// <summary>
	/// Default is a member with its own string, separate from None. Text equal to string_1292
	/// parses to Default, while unmatched text parses to None, so the result tells a recognized
	/// default apart from unrecognized input.
	/// </summary>
	internal static Independentsoft.Office.Spreadsheet.Orientation ParseOrientation(string value)
	{
		if (value == class145.gclass145_0.string_1292)
		{
			return Independentsoft.Office.Spreadsheet.Orientation.Default;
		}
		if (value == class145.gclass145_0.string_1323)
		{
			return Independentsoft.Office.Spreadsheet.Orientation.Landscape;
		}
		if (value == class145.gclass145_0.string_1322)
		{
			return Independentsoft.Office.Spreadsheet.Orientation.Portrait;
		}
		return Independentsoft.Office.Spreadsheet.Orientation.None;
	}

	/// <summary>
	/// Default is written as string_1292 and None as string.Empty, so the two stay distinct when
	/// written and read back.
	/// </summary>
	internal static string OrientationToString(Independentsoft.Office.Spreadsheet.Orientation orientation)
	{
		switch (orientation)
		{
		case Independentsoft.Office.Spreadsheet.Orientation.Default:
			return class145.gclass145_0.string_1292;
		case Independentsoft.Office.Spreadsheet.Orientation.Landscape:
			return class145.gclass145_0.string_1323;
		case Independentsoft.Office.Spreadsheet.Orientation.Portrait:
			return class145.gclass145_0.string_1322;
		}
		return string.Empty;
	}

	/// <summary>
	/// Recognizes three pane states, Frozen, FrozenSplit and Split. The first matching field wins,
	/// and anything else gives None.
	/// </summary>
	internal static Independentsoft.Office.Spreadsheet.PaneState ParsePaneState(string value)
	{
		if (value == class145.gclass145_0.string_1296)
		{
			return Independentsoft.Office.Spreadsheet.PaneState.Frozen;
		}
		if (value == class145.gclass145_0.string_1293)
		{
			return Independentsoft.Office.Spreadsheet.PaneState.FrozenSplit;
		}
		if (value == class145.gclass145_0.string_1304)
		{
			return Independentsoft.Office.Spreadsheet.PaneState.Split;
		}
		return Independentsoft.Office.Spreadsheet.PaneState.None;
	}

	/// <summary>
	/// Inverse of ParsePaneState: each returned field is the one that parses back to the same
	/// member. None and unnamed values give string.Empty.
	/// </summary>
	internal static string PaneStateToString(Independentsoft.Office.Spreadsheet.PaneState paneState)
	{
		switch (paneState)
		{
		case Independentsoft.Office.Spreadsheet.PaneState.Frozen:
			return class145.gclass145_0.string_1296;
		case Independentsoft.Office.Spreadsheet.PaneState.FrozenSplit:
			return class145.gclass145_0.string_1293;
		case Independentsoft.Office.Spreadsheet.PaneState.Split:
			return class145.gclass145_0.string_1304;
		}
		return string.Empty;
	}

	/// <summary>
	/// Unlike the other pairs, the writer comes before its parser; the order of methods in the
	/// class has no effect. Normal uses string_1053, PageBreakPreview string_1295 and PageLayout
	/// string_1272, the same fields ParseSheetViewType tests.
	/// </summary>
	internal static string SheetViewTypeToString(Independentsoft.Office.Spreadsheet.SheetViewType sheetViewType)
	{
		switch (sheetViewType)
		{
		case Independentsoft.Office.Spreadsheet.SheetViewType.Normal:
			return class145.gclass145_0.string_1053;
		case Independentsoft.Office.Spreadsheet.SheetViewType.PageBreakPreview:
			return class145.gclass145_0.string_1295;
		case Independentsoft.Office.Spreadsheet.SheetViewType.PageLayout:
			return class145.gclass145_0.string_1272;
		}
		return string.Empty;
	}

	/// <summary>
	/// Reverses SheetViewTypeToString. For example, string_1295 gives PageBreakPreview, and text
	/// that matches none of the three fields gives None.
	/// </summary>
	internal static Independentsoft.Office.Spreadsheet.SheetViewType ParseSheetViewType(string value)
	{
		if (value == class145.gclass145_0.string_1053)
		{
			return Independentsoft.Office.Spreadsheet.SheetViewType.Normal;
		}
		if (value == class145.gclass145_0.string_1295)
		{
			return Independentsoft.Office.Spreadsheet.SheetViewType.PageBreakPreview;
		}
		if (value == class145.gclass145_0.string_1272)
		{
			return Independentsoft.Office.Spreadsheet.SheetViewType.PageLayout;
		}
		// As with the other enums, an unknown view type is returned as None instead of raising an
		// error.
		return Independentsoft.Office.Spreadsheet.SheetViewType.None;
	}
}
