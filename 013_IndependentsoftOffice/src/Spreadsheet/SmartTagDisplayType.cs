namespace Independentsoft.Office.Spreadsheet
{
    /// <summary>
    /// Represents the list of smart tag display types.
    /// </summary>
    public enum SmartTagDisplayType
    {
        /// <summary>
        /// All is zero and the default value.
        /// </summary>
        All,
        NoIndicator,
        None,
    }
}
