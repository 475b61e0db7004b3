namespace Independentsoft.Office.Spreadsheet
{
    /// <summary>
    /// Represents the print error options when printing cells containing errors.  
    /// </summary>
    public enum PrintError
    {
        /// <summary>
        /// Blank is zero, so an unset value reads as Blank.
        /// </summary>
        Blank,
        Dash,
        Displayed,
        NA,
        None,
    }
}
