namespace Independentsoft.Office.Spreadsheet.PivotTables
{
    /// <summary>
    /// Represents the list of axis definitions for pivot table.     
    /// </summary>
    public enum PivotTableAxis
    {
        /// <summary>
        /// Column is zero and the default value.
        /// </summary>
        Column,
        Page,
        Row,
        Values,

        None,
    }
}
