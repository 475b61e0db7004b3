namespace Independentsoft.Office.Spreadsheet.Connections
{
    /// <summary>
    /// Represents the list of file types.
    /// </summary>
    public enum FileType
    {
        /// <summary>
        /// Dos is zero and the default value.
        /// </summary>
        Dos,
        Macintosh,
        Windows,

        None,
    }
}
