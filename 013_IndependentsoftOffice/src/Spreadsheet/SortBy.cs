namespace Independentsoft.Office.Spreadsheet
{
    /// <summary>
    /// Represents the list of sort types.   
    /// </summary>
    public enum SortBy
    {
        /// <summary>
        /// CellColor is zero, so it is the default value, not Value.
        /// </summary>
        CellColor,
        FontColor,
        Icon,
        Value,
        None,
    }
}
