internal partial class SpreadsheetEnumConverter {
    /// <summary>
    /// Maps a comment display setting read as text onto CommentDisplayType by comparing the input
    /// against three jv.vtr keys in turn and returning at the first equal one. Each member uses the
    /// same key here and in FormatCommentDisplayType, so formatting a member and parsing the result
    /// gives that member back, as long as the call yields the same text for a key every time.
    /// </summary>
    internal static Independentsoft.Office.Spreadsheet.Comments.CommentDisplayType ParseCommentDisplayType(string value) {
        // C# string == compares by ordinal and is case-sensitive, so input that differs from the
        // key text only in letter case or surrounding whitespace does not match and falls through
        // to None.
        if (value == jv.vtr(66569)) {
            return Independentsoft.Office.Spreadsheet.Comments.CommentDisplayType.IndicatorAndComment;
        }
        if (value == jv.vtr(66591)) {
            return Independentsoft.Office.Spreadsheet.Comments.CommentDisplayType.Indicator;
        }
        if (value == jv.vtr(67049)) {
            return Independentsoft.Office.Spreadsheet.Comments.CommentDisplayType.NoComments;
        }
        // Empty, null and unrecognised input all end here without an exception. Callers cannot
        // tell a missing attribute from an unknown spelling, since both become None.
        return Independentsoft.Office.Spreadsheet.Comments.CommentDisplayType.None;
    }
    /// <summary>
    /// Inverse of ParseCommentDisplayType. It compares enum values numerically, so a value cast
    /// from an integer that is not a declared member matches no branch and takes the default text
    /// below.
    /// </summary>
    internal static string FormatCommentDisplayType(Independentsoft.Office.Spreadsheet.Comments.CommentDisplayType value) {
        if (value == Independentsoft.Office.Spreadsheet.Comments.CommentDisplayType.IndicatorAndComment) {
            return jv.vtr(66569);
        }
        if (value == Independentsoft.Office.Spreadsheet.Comments.CommentDisplayType.Indicator) {
            return jv.vtr(66591);
        }
        if (value == Independentsoft.Office.Spreadsheet.Comments.CommentDisplayType.NoComments) {
            return jv.vtr(67049);
        }
        // None and any undeclared value format as jv.vtr(53194), which is also the default text of
        // the other formatters for comment display, pivot area, table, grow-shrink and row-column
        // types. That key is not among those this parser tests, so the text reaches the None
        // fallback unless it equals one of the three matched strings.
        return jv.vtr(53194);
    }
    /// <summary>
    /// Parses a pivot area type by testing six keys from All through TopRight in order. The first
    /// equal key wins, so the order matters only if two keys ever yield the same text.
    /// </summary>
    internal static Independentsoft.Office.Spreadsheet.PivotTables.PivotAreaType ParsePivotAreaType(string value) {
        if (value == jv.vtr(17174)) {
            return Independentsoft.Office.Spreadsheet.PivotTables.PivotAreaType.All;
        }
        if (value == jv.vtr(67040)) {
            return Independentsoft.Office.Spreadsheet.PivotTables.PivotAreaType.Button;
        }
        if (value == jv.vtr(58058)) {
            return Independentsoft.Office.Spreadsheet.PivotTables.PivotAreaType.Data;
        }
        if (value == jv.vtr(51957)) {
            return Independentsoft.Office.Spreadsheet.PivotTables.PivotAreaType.Normal;
        }
        if (value == jv.vtr(67065)) {
            return Independentsoft.Office.Spreadsheet.PivotTables.PivotAreaType.Origin;
        }
        if (value == jv.vtr(67446)) {
            return Independentsoft.Office.Spreadsheet.PivotTables.PivotAreaType.TopRight;
        }
        // Unmatched, empty or null input yields None rather than throwing, matching the tolerant
        // style of the other parsers in this class.
        return Independentsoft.Office.Spreadsheet.PivotTables.PivotAreaType.None;
    }
    /// <summary>
    /// Emits the key text for each of the six named pivot area members, using the same key per
    /// member as ParsePivotAreaType so the two methods stay symmetric.
    /// </summary>
    internal static string FormatPivotAreaType(Independentsoft.Office.Spreadsheet.PivotTables.PivotAreaType value) {
        if (value == Independentsoft.Office.Spreadsheet.PivotTables.PivotAreaType.All) {
            return jv.vtr(17174);
        }
        if (value == Independentsoft.Office.Spreadsheet.PivotTables.PivotAreaType.Button) {
            return jv.vtr(67040);
        }
        if (value == Independentsoft.Office.Spreadsheet.PivotTables.PivotAreaType.Data) {
            return jv.vtr(58058);
        }
        if (value == Independentsoft.Office.Spreadsheet.PivotTables.PivotAreaType.Normal) {
            return jv.vtr(51957);
        }
        if (value == Independentsoft.Office.Spreadsheet.PivotTables.PivotAreaType.Origin) {
            return jv.vtr(67065);
        }
        if (value == Independentsoft.Office.Spreadsheet.PivotTables.PivotAreaType.TopRight) {
            return jv.vtr(67446);
        }
        // None and undeclared numeric values share the common default key 53194. A maintainer
        // adding a PivotAreaType member must add a branch here and in the parser with one shared
        // key, or the new member formats as this default and parses back as None.
        return jv.vtr(53194);
    }
    /// <summary>
    /// Parses a table type from one of three keys. The QueryTable key here is 67058, which differs
    /// from the 37313 key that ParseWebSourceType uses for its own QueryTable member, so each enum
    /// matches its own text.
    /// </summary>
    internal static Independentsoft.Office.Spreadsheet.Tables.TableType ParseTableType(string value) {
        if (value == jv.vtr(67058)) {
            return Independentsoft.Office.Spreadsheet.Tables.TableType.QueryTable;
        }
        if (value == jv.vtr(67023)) {
            return Independentsoft.Office.Spreadsheet.Tables.TableType.Worksheet;
        }
        if (value == jv.vtr(61356)) {
            return Independentsoft.Office.Spreadsheet.Tables.TableType.Xml;
        }
        // Any other text, including an empty string, gives None.
        return Independentsoft.Office.Spreadsheet.Tables.TableType.None;
    }
    /// <summary>
    /// Writes the key text for QueryTable, Worksheet or Xml, reusing the keys ParseTableType tests
    /// so a table type survives a format-then-parse round trip.
    /// </summary>
    internal static string FormatTableType(Independentsoft.Office.Spreadsheet.Tables.TableType value) {
        if (value == Independentsoft.Office.Spreadsheet.Tables.TableType.QueryTable) {
            return jv.vtr(67058);
        }
        if (value == Independentsoft.Office.Spreadsheet.Tables.TableType.Worksheet) {
            return jv.vtr(67023);
        }
        if (value == Independentsoft.Office.Spreadsheet.Tables.TableType.Xml) {
            return jv.vtr(61356);
        }
        // Falls back to the shared key 53194 for None and undeclared values, like the other
        // non-SQL formatters.
        return jv.vtr(53194);
    }
    /// <summary>
    /// Parses an SQL data type by a linear chain of 36 key comparisons, from Unknown through the
    /// character, numeric, binary, date and interval types to Guid and the two offset types. Each
    /// check costs one call and one string compare, so a late member such as UnsignedOffset is
    /// reached only after all earlier keys have been tried.
    /// </summary>
    internal static Independentsoft.Office.Spreadsheet.SqlDataType ParseSqlDataType(string value) {
        // Unknown is tested first, and its key 25189 is also the default that FormatSqlDataType
        // returns. Text equal to jv.vtr(25189) therefore always parses as Unknown, and that is
        // where a formatted None or undeclared value comes back to.
        if (value == jv.vtr(25189)) {
            return Independentsoft.Office.Spreadsheet.SqlDataType.Unknown;
        }
        if (value == jv.vtr(27694)) {
            return Independentsoft.Office.Spreadsheet.SqlDataType.Char;
        }
        if (value == jv.vtr(67587)) {
            return Independentsoft.Office.Spreadsheet.SqlDataType.Varchar;
        }
        if (value == jv.vtr(67013)) {
            return Independentsoft.Office.Spreadsheet.SqlDataType.LongVarchar;
        }
        if (value == jv.vtr(67034)) {
            return Independentsoft.Office.Spreadsheet.SqlDataType.UnicodeChar;
        }
        if (value == jv.vtr(67039)) {
            return Independentsoft.Office.Spreadsheet.SqlDataType.UnicodeVarchar;
        }
        if (value == jv.vtr(67036)) {
            return Independentsoft.Office.Spreadsheet.SqlDataType.UnicodeLongVarchar;
        }
        if (value == jv.vtr(52156)) {
            return Independentsoft.Office.Spreadsheet.SqlDataType.Decimal;
        }
        if (value == jv.vtr(52158)) {
            return Independentsoft.Office.Spreadsheet.SqlDataType.Numeric;
        }
        if (value == jv.vtr(67655)) {
            return Independentsoft.Office.Spreadsheet.SqlDataType.SmallInt;
        }
        if (value == jv.vtr(52146)) {
            return Independentsoft.Office.Spreadsheet.SqlDataType.Integer;
        }
        if (value == jv.vtr(68056)) {
            return Independentsoft.Office.Spreadsheet.SqlDataType.Real;
        }
        if (value == jv.vtr(68023)) {
            return Independentsoft.Office.Spreadsheet.SqlDataType.Float;
        }
        if (value == jv.vtr(67624)) {
            return Independentsoft.Office.Spreadsheet.SqlDataType.Double;
        }
        if (value == jv.vtr(67024)) {
            return Independentsoft.Office.Spreadsheet.SqlDataType.Bit;
        }
        if (value == jv.vtr(67029)) {
            return Independentsoft.Office.Spreadsheet.SqlDataType.TinyInt;
        }
        if (value == jv.vtr(66986)) {
            return Independentsoft.Office.Spreadsheet.SqlDataType.BigInt;
        }
        if (value == jv.vtr(66991)) {
            return Independentsoft.Office.Spreadsheet.SqlDataType.Binary;
        }
        if (value == jv.vtr(66988)) {
            return Independentsoft.Office.Spreadsheet.SqlDataType.VarBinary;
        }
        if (value == jv.vtr(66977)) {
            return Independentsoft.Office.Spreadsheet.SqlDataType.LongVarBinary;
        }
        if (value == jv.vtr(67621)) {
            return Independentsoft.Office.Spreadsheet.SqlDataType.Date;
        }
        if (value == jv.vtr(67634)) {
            return Independentsoft.Office.Spreadsheet.SqlDataType.Time;
        }
        if (value == jv.vtr(67639)) {
            return Independentsoft.Office.Spreadsheet.SqlDataType.Timestamp;
        }
        // The interval members follow here in the order month, year, year-to-month, then day,
        // hour, minute, second and the compound day, hour and minute ranges. Each uses its own
        // key, and the formatter repeats these same keys, so the branch order carries no meaning
        // beyond the first-match rule.
        if (value == jv.vtr(66982)) {
            return Independentsoft.Office.Spreadsheet.SqlDataType.IntervalMonth;
        }
        if (value == jv.vtr(67002)) {
            return Independentsoft.Office.Spreadsheet.SqlDataType.IntervalYear;
        }
        if (value == jv.vtr(67006)) {
            return Independentsoft.Office.Spreadsheet.SqlDataType.IntervalYearToMonth;
        }
        if (value == jv.vtr(66994)) {
            return Independentsoft.Office.Spreadsheet.SqlDataType.IntervalDay;
        }
        if (value == jv.vtr(66998)) {
            return Independentsoft.Office.Spreadsheet.SqlDataType.IntervalHour;
        }
        if (value == jv.vtr(66954)) {
            return Independentsoft.Office.Spreadsheet.SqlDataType.IntervalMinute;
        }
        if (value == jv.vtr(66958)) {
            return Independentsoft.Office.Spreadsheet.SqlDataType.IntervalSecond;
        }
        if (value == jv.vtr(66946)) {
            return Independentsoft.Office.Spreadsheet.SqlDataType.IntervalDayToHour;
        }
        if (value == jv.vtr(66950)) {
            return Independentsoft.Office.Spreadsheet.SqlDataType.IntervalDayToMinute;
        }
        if (value == jv.vtr(66970)) {
            return Independentsoft.Office.Spreadsheet.SqlDataType.IntervalDayToSecond;
        }
        if (value == jv.vtr(66974)) {
            return Independentsoft.Office.Spreadsheet.SqlDataType.IntervalHourToMinute;
        }
        if (value == jv.vtr(66962)) {
            return Independentsoft.Office.Spreadsheet.SqlDataType.IntervalHourToSecond;
        }
        if (value == jv.vtr(66966)) {
            return Independentsoft.Office.Spreadsheet.SqlDataType.IntervalMinuteToSecond;
        }
        if (value == jv.vtr(66922)) {
            return Independentsoft.Office.Spreadsheet.SqlDataType.Guid;
        }
        if (value == jv.vtr(66926)) {
            return Independentsoft.Office.Spreadsheet.SqlDataType.SignedOffset;
        }
        if (value == jv.vtr(66914)) {
            return Independentsoft.Office.Spreadsheet.SqlDataType.UnsignedOffset;
        }
        // None comes only from text matching none of the 36 keys. It never comes from
        // round-tripping a formatted value, because FormatSqlDataType writes None as the Unknown
        // text, which parses as Unknown.
        return Independentsoft.Office.Spreadsheet.SqlDataType.None;
    }
    /// <summary>
    /// Inverse of ParseSqlDataType, with one branch per member in the same order and the same key
    /// for each. For example, Integer formats as jv.vtr(52146), and parsing that text stops at the
    /// Integer check after passing the ten earlier keys.
    /// </summary>
    internal static string FormatSqlDataType(Independentsoft.Office.Spreadsheet.SqlDataType value) {
        if (value == Independentsoft.Office.Spreadsheet.SqlDataType.Unknown) {
            return jv.vtr(25189);
        }
        if (value == Independentsoft.Office.Spreadsheet.SqlDataType.Char) {
            return jv.vtr(27694);
        }
        if (value == Independentsoft.Office.Spreadsheet.SqlDataType.Varchar) {
            return jv.vtr(67587);
        }
        if (value == Independentsoft.Office.Spreadsheet.SqlDataType.LongVarchar) {
            return jv.vtr(67013);
        }
        if (value == Independentsoft.Office.Spreadsheet.SqlDataType.UnicodeChar) {
            return jv.vtr(67034);
        }
        if (value == Independentsoft.Office.Spreadsheet.SqlDataType.UnicodeVarchar) {
            return jv.vtr(67039);
        }
        if (value == Independentsoft.Office.Spreadsheet.SqlDataType.UnicodeLongVarchar) {
            return jv.vtr(67036);
        }
        if (value == Independentsoft.Office.Spreadsheet.SqlDataType.Decimal) {
            return jv.vtr(52156);
        }
        if (value == Independentsoft.Office.Spreadsheet.SqlDataType.Numeric) {
            return jv.vtr(52158);
        }
        if (value == Independentsoft.Office.Spreadsheet.SqlDataType.SmallInt) {
            return jv.vtr(67655);
        }
        if (value == Independentsoft.Office.Spreadsheet.SqlDataType.Integer) {
            return jv.vtr(52146);
        }
        if (value == Independentsoft.Office.Spreadsheet.SqlDataType.Real) {
            return jv.vtr(68056);
        }
        if (value == Independentsoft.Office.Spreadsheet.SqlDataType.Float) {
            return jv.vtr(68023);
        }
        if (value == Independentsoft.Office.Spreadsheet.SqlDataType.Double) {
            return jv.vtr(67624);
        }
        if (value == Independentsoft.Office.Spreadsheet.SqlDataType.Bit) {
            return jv.vtr(67024);
        }
        if (value == Independentsoft.Office.Spreadsheet.SqlDataType.TinyInt) {
            return jv.vtr(67029);
        }
        if (value == Independentsoft.Office.Spreadsheet.SqlDataType.BigInt) {
            return jv.vtr(66986);
        }
        if (value == Independentsoft.Office.Spreadsheet.SqlDataType.Binary) {
            return jv.vtr(66991);
        }
        if (value == Independentsoft.Office.Spreadsheet.SqlDataType.VarBinary) {
            return jv.vtr(66988);
        }
        if (value == Independentsoft.Office.Spreadsheet.SqlDataType.LongVarBinary) {
            return jv.vtr(66977);
        }
        if (value == Independentsoft.Office.Spreadsheet.SqlDataType.Date) {
            return jv.vtr(67621);
        }
        if (value == Independentsoft.Office.Spreadsheet.SqlDataType.Time) {
            return jv.vtr(67634);
        }
        if (value == Independentsoft.Office.Spreadsheet.SqlDataType.Timestamp) {
            return jv.vtr(67639);
        }
        if (value == Independentsoft.Office.Spreadsheet.SqlDataType.IntervalMonth) {
            return jv.vtr(66982);
        }
        if (value == Independentsoft.Office.Spreadsheet.SqlDataType.IntervalYear) {
            return jv.vtr(67002);
        }
        if (value == Independentsoft.Office.Spreadsheet.SqlDataType.IntervalYearToMonth) {
            return jv.vtr(67006);
        }
        if (value == Independentsoft.Office.Spreadsheet.SqlDataType.IntervalDay) {
            return jv.vtr(66994);
        }
        if (value == Independentsoft.Office.Spreadsheet.SqlDataType.IntervalHour) {
            return jv.vtr(66998);
        }
        if (value == Independentsoft.Office.Spreadsheet.SqlDataType.IntervalMinute) {
            return jv.vtr(66954);
        }
        if (value == Independentsoft.Office.Spreadsheet.SqlDataType.IntervalSecond) {
            return jv.vtr(66958);
        }
        if (value == Independentsoft.Office.Spreadsheet.SqlDataType.IntervalDayToHour) {
            return jv.vtr(66946);
        }
        if (value == Independentsoft.Office.Spreadsheet.SqlDataType.IntervalDayToMinute) {
            return jv.vtr(66950);
        }
        if (value == Independentsoft.Office.Spreadsheet.SqlDataType.IntervalDayToSecond) {
            return jv.vtr(66970);
        }
        if (value == Independentsoft.Office.Spreadsheet.SqlDataType.IntervalHourToMinute) {
            return jv.vtr(66974);
        }
        if (value == Independentsoft.Office.Spreadsheet.SqlDataType.IntervalHourToSecond) {
            return jv.vtr(66962);
        }
        if (value == Independentsoft.Office.Spreadsheet.SqlDataType.IntervalMinuteToSecond) {
            return jv.vtr(66966);
        }
        if (value == Independentsoft.Office.Spreadsheet.SqlDataType.Guid) {
            return jv.vtr(66922);
        }
        if (value == Independentsoft.Office.Spreadsheet.SqlDataType.SignedOffset) {
            return jv.vtr(66926);
        }
        if (value == Independentsoft.Office.Spreadsheet.SqlDataType.UnsignedOffset) {
            return jv.vtr(66914);
        }
        // Unlike the other formatters, the default here is key 25189, the Unknown text, not the
        // shared key 53194. So None, or a value such as (SqlDataType)999, is written as Unknown,
        // and a later parse yields Unknown rather than None. A change to the default would
        // therefore change what gets reloaded for these values.
        return jv.vtr(25189);
    }
    /// <summary>
    /// Parses a query table grow-shrink setting from three keys. There is no separate check for
    /// empty or null text: both simply fail all comparisons.
    /// </summary>
    internal static Independentsoft.Office.Spreadsheet.QueryTables.GrowShrinkType ParseGrowShrinkType(string value) {
        if (value == jv.vtr(66918)) {
            return Independentsoft.Office.Spreadsheet.QueryTables.GrowShrinkType.InsertClear;
        }
        if (value == jv.vtr(66930)) {
            return Independentsoft.Office.Spreadsheet.QueryTables.GrowShrinkType.InsertDelete;
        }
        if (value == jv.vtr(66893)) {
            return Independentsoft.Office.Spreadsheet.QueryTables.GrowShrinkType.OverwriteClear;
        }
        // Unrecognised text yields None, which the matching formatter writes with the shared
        // default key 53194 instead of a key of its own.
        return Independentsoft.Office.Spreadsheet.QueryTables.GrowShrinkType.None;
    }
    /// <summary>
    /// Writes InsertClear, InsertDelete or OverwriteClear as the same keys the parser tests, so
    /// each named member round-trips unchanged.
    /// </summary>
    internal static string FormatGrowShrinkType(Independentsoft.Office.Spreadsheet.QueryTables.GrowShrinkType value) {
        if (value == Independentsoft.Office.Spreadsheet.QueryTables.GrowShrinkType.InsertClear) {
            return jv.vtr(66918);
        }
        if (value == Independentsoft.Office.Spreadsheet.QueryTables.GrowShrinkType.InsertDelete) {
            return jv.vtr(66930);
        }
        if (value == Independentsoft.Office.Spreadsheet.QueryTables.GrowShrinkType.OverwriteClear) {
            return jv.vtr(66893);
        }
        // None and undeclared numeric values produce the shared default text.
        return jv.vtr(53194);
    }
    /// <summary>
    /// Parses a revision row or column action from four keys, the delete and insert forms for
    /// columns and rows. The first equal key is returned and no further keys are tested.
    /// </summary>
    internal static Independentsoft.Office.Spreadsheet.Revisions.RowColumnActionType ParseRowColumnActionType(string value) {
        if (value == jv.vtr(66910)) {
            return Independentsoft.Office.Spreadsheet.Revisions.RowColumnActionType.DeleteColumn;
        }
        if (value == jv.vtr(66900)) {
            return Independentsoft.Office.Spreadsheet.Revisions.RowColumnActionType.DeleteRow;
        }
        if (value == jv.vtr(66850)) {
            return Independentsoft.Office.Spreadsheet.Revisions.RowColumnActionType.InsertColumn;
        }
        if (value == jv.vtr(66872)) {
            return Independentsoft.Office.Spreadsheet.Revisions.RowColumnActionType.InsertRow;
        }
        // Any text outside the four keys, including an empty string, maps to None without an
        // error.
        return Independentsoft.Office.Spreadsheet.Revisions.RowColumnActionType.None;
    }
    /// <summary>
    /// Mirror of ParseRowColumnActionType, keeping the same key for each member. For example,
    /// DeleteRow writes jv.vtr(66900), and parsing that text passes the DeleteColumn check and
    /// returns DeleteRow at the second test.
    /// </summary>
    internal static string FormatRowColumnActionType(Independentsoft.Office.Spreadsheet.Revisions.RowColumnActionType value) {
        if (value == Independentsoft.Office.Spreadsheet.Revisions.RowColumnActionType.DeleteColumn) {
            return jv.vtr(66910);
        }
        if (value == Independentsoft.Office.Spreadsheet.Revisions.RowColumnActionType.DeleteRow) {
            return jv.vtr(66900);
        }
        if (value == Independentsoft.Office.Spreadsheet.Revisions.RowColumnActionType.InsertColumn) {
            return jv.vtr(66850);
        }
        if (value == Independentsoft.Office.Spreadsheet.Revisions.RowColumnActionType.InsertRow) {
            return jv.vtr(66872);
        }
        // None and undeclared values fall back to the shared key 53194, like the other non-SQL
        // formatters.
        return jv.vtr(53194);
    }
    /// <summary>
    /// Parses a web publishing source type from eight keys in order: AutoFilter, Chart, Label,
    /// PivotTable, PrintArea, QueryTable, Range and Sheet. Comparisons are ordinal and
    /// case-sensitive like the other parsers.
    /// </summary>
    internal static Independentsoft.Office.Spreadsheet.WebSourceType ParseWebSourceType(string value) {
        if (value == jv.vtr(88530)) {
            return Independentsoft.Office.Spreadsheet.WebSourceType.AutoFilter;
        }
        if (value == jv.vtr(58589)) {
            return Independentsoft.Office.Spreadsheet.WebSourceType.Chart;
        }
        if (value == jv.vtr(66870)) {
            return Independentsoft.Office.Spreadsheet.WebSourceType.Label;
        }
        if (value == jv.vtr(66824)) {
            return Independentsoft.Office.Spreadsheet.WebSourceType.PivotTable;
        }
        if (value == jv.vtr(76847)) {
            return Independentsoft.Office.Spreadsheet.WebSourceType.PrintArea;
        }
        // This QueryTable check uses key 37313, not the 67058 key of TableType.QueryTable, so text
        // accepted here need not be accepted by ParseTableType.
        if (value == jv.vtr(37313)) {
            return Independentsoft.Office.Spreadsheet.WebSourceType.QueryTable;
        }
        if (value == jv.vtr(66821)) {
            return Independentsoft.Office.Spreadsheet.WebSourceType.Range;
        }
        if (value == jv.vtr(75690)) {
            return Independentsoft.Office.Spreadsheet.WebSourceType.Sheet;
        }
        // Input matching none of the eight keys, including empty or null text, returns None.
        return Independentsoft.Office.Spreadsheet.WebSourceType.None;
    }
}
