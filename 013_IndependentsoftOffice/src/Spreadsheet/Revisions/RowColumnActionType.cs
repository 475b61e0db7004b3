namespace Independentsoft.Office.Spreadsheet.Revisions
{
    /// <summary>
    ///  Represents the list of row/column action types.
    /// </summary>
    public enum RowColumnActionType
    {
        /// <summary>
        /// DeleteColumn is zero, so an unset action reads as DeleteColumn.
        /// </summary>
        DeleteColumn,
        DeleteRow,
        InsertColumn,
        InsertRow,

        None,
    }
}
