namespace Independentsoft.Office.Spreadsheet.QueryTables
{
    /// <summary>
    /// Represents the list of grow shrink types.   
    /// </summary>
    public enum GrowShrinkType
    {
        /// <summary>
        /// InsertClear is zero and the default value.
        /// </summary>
        InsertClear,
        InsertDelete,
        OverwriteClear,

        None,
    }
}
