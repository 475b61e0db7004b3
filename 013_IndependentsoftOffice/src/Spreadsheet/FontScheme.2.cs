namespace Independentsoft.Office.Spreadsheet
{
    /// <summary>
    /// Represents the list of font scheme types.    
    /// </summary>
    public enum FontScheme
    {
        /// <summary>
        /// The default value is Major, because None comes last.
        /// </summary>
        Major,
        Minor,
        None,
    }
}
