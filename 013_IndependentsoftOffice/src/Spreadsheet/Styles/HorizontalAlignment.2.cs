namespace Independentsoft.Office.Spreadsheet.Styles
{
    /// <summary>
    /// Represents the list of horizontal alignment types.       
    /// </summary>
    public enum HorizontalAlignment
    {
        /// <summary>
        /// General is zero and the default value. None stays last.
        /// </summary>
        General,
        Left,
        Center,
        Right,
        Fill,
        Justify,
        CenterContinuous,
        Distributed,
        None,
    }
}
