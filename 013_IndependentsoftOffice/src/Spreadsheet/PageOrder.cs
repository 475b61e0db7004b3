namespace Independentsoft.Office.Spreadsheet
{
    /// <summary>
    /// Represents the list of page orders.
    /// </summary>
    public enum PageOrder
    {
        /// <summary>
        /// DownThenOver is zero and therefore the default value.
        /// </summary>
        DownThenOver,
        OverThenDown,
        None,
    }
}
