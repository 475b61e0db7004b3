namespace Independentsoft.Office.Spreadsheet.Styles
{
    /// <summary>
    /// Represents the list of gradient types.  
    /// </summary>
    public enum GradientType
    {
        /// <summary>
        /// Linear is zero and the default value.
        /// </summary>
        Linear,
        Path,
        None,
    }
}
