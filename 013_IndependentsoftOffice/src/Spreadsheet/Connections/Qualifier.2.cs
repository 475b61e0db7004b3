namespace Independentsoft.Office.Spreadsheet.Connections
{
    /// <summary>
    /// Represents the list of qualifiers.   
    /// </summary>
    public enum Qualifier
    {
        /// <summary>
        /// DoubleQuote is zero and thus the default value.
        /// </summary>
        DoubleQuote,
        SingleQuote,
        None,
    }
}
