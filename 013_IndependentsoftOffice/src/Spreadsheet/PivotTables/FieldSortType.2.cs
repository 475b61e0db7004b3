namespace Independentsoft.Office.Spreadsheet.PivotTables
{
    /// <summary>
    /// Represents the list of field sort types.   
    /// </summary>
    public enum FieldSortType
    {
        /// <summary>
        /// Ascending is zero and the default value.
        /// </summary>
        Ascending,
        Descending,
        Manual,
        None,
    }
}
