namespace Independentsoft.Office.Spreadsheet
{
    /// <summary>
    /// Represents the list of pane types.   
    /// </summary>
    public enum PaneType
    {
        /// <summary>
        /// BottomLeft is zero, so an unset field means BottomLeft, not None.
        /// </summary>
        BottomLeft,
        BottomRight,
        TopLeft,
        TopRight,
        None,
    }
}
