namespace Independentsoft.Office.Spreadsheet.PivotTables
{
    /// <summary>
    /// Represents the list of pivot table formats.  
    /// </summary>
    public enum PivotTableFormatType
    {
        /// <summary>
        /// Blank is zero and the default value.
        /// </summary>
        Blank,
        Drill,
        Formatting,
        Formula,

        None,
    }
}
