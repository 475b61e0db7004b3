namespace Independentsoft.Office.Spreadsheet.Connections
{
    /// <summary>
    /// Represents the list of source types.  
    /// </summary>
    public enum DatabaseSourceType
    {
        /// <summary>
        /// Odbc is zero and the default value. None is the last member.
        /// </summary>
        Odbc,
        Dao,
        File,
        WebQuery,
        OleDB,
        Text,
        Ado,
        Dsp,
        None,
    }
}
