namespace Independentsoft.Office.Spreadsheet.Tables
{
    /// <summary>
    /// Represents the list of table types.   
    /// </summary>
    public enum TableType
    {
        /// <summary>
        /// QueryTable is zero and the default, not Worksheet.
        /// </summary>
        QueryTable,
        Worksheet,
        Xml,
        None,
    }
}
