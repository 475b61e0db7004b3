namespace Independentsoft.Office.Spreadsheet.Styles
{
    /// <summary>
    /// Represents the list of vertical alignment types.      
    /// </summary>
    public enum VerticalAlignment
    {
        /// <summary>
        /// Top is zero and the default value.
        /// </summary>
        Top,
        Center,
        Bottom,
        Justify,
        Distributed,
        None,
    }
}
