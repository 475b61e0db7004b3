namespace Independentsoft.Office.Spreadsheet
{
    /// <summary>
    /// Represents the list of object display types.   
    /// </summary>
    public enum ObjectDisplayType
    {
        /// <summary>
        /// Positional values start at zero, so the default value is All, not None.
        /// </summary>
        All,
        Placeholders,
        None,
    }
}
