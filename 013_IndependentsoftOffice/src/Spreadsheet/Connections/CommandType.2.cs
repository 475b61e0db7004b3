namespace Independentsoft.Office.Spreadsheet.Connections
{
    /// <summary>
    /// Represents the list of command types.
    /// </summary>
    public enum CommandType
    {
        /// <summary>
        /// CubeName is zero. Default is a named member, distinct from the zero value.
        /// </summary>
        CubeName,
        SqlStatement,
        TableName,
        Default,
        ListDataProvider,

        None,
    }
}
