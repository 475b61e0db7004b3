namespace Independentsoft.Office.Spreadsheet.PivotTables
{
    /// <summary>
    /// Represents the list of pivot area types.
    /// </summary>
    public enum PivotAreaType
    {
        /// <summary>
        /// All is zero and the default value.
        /// </summary>
        All,
        Button,
        Data,
        Normal,
        Origin,
        TopRight,

        None,
    }
}
