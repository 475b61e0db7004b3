namespace Independentsoft.Office.Spreadsheet
{
    /// <summary>
    /// Represents the list of sheet view options. 
    /// </summary>
    public enum SheetViewType
    {
        /// <summary>
        /// Normal is zero and the default value.
        /// </summary>
        Normal,
        PageBreakPreview,
        PageLayout,
        None,
    }
}
