namespace Independentsoft.Office.Spreadsheet
{
    /// <summary>
    /// Represents the list of vertical alignments of text run.     
    /// </summary>
    public enum RunVerticalAlignment
    {
        /// <summary>
        /// Baseline is the zero value and thus the default.
        /// </summary>
        Baseline,
        Subscript,
        Superscript,
        None,
    }
}
