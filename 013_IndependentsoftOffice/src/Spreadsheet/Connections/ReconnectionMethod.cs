namespace Independentsoft.Office.Spreadsheet.Connections
{
    /// <summary>
    /// Represents the list of reconnection methods.   
    /// </summary>
    public enum ReconnectionMethod
    {
        /// <summary>
        /// AsRequired is zero and the default value.
        /// </summary>
        AsRequired,
        Always,    
        Never,
        None,
    }
}
