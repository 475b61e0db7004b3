namespace Independentsoft.Office.Spreadsheet.Connections
{
    /// <summary>
    /// Represents the list of HTML formatting handling options.    
    /// </summary>
    public enum HtmlFormattingHandling
    {
        /// <summary>
        /// All is zero, so the default value is All.
        /// </summary>
        All,
        RichText,
        None,
    }
}
