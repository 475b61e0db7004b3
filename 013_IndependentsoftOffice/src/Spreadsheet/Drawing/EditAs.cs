namespace Independentsoft.Office.Spreadsheet.Drawing
{
    /// <summary>
    /// Represents an enumeration of anchor element types.  
    /// </summary>
    public enum EditAs
    {
        /// <summary>
        /// Absolute is zero and the default value.
        /// </summary>
        Absolute,
        OneCell,
        TwoCells,
        None,
    }
}
