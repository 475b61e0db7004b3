namespace Independentsoft.Office.Spreadsheet.PivotTables
{
    /// <summary>
    /// Represents the list of source types.  
    /// </summary>
    public enum SourceType
    {
        /// <summary>
        /// ConsolidationRanges is zero and the default, not Worksheet.
        /// </summary>
        ConsolidationRanges,
        External,
        ScenarioSummaryReport,
        Worksheet,

        None,
    }
}
