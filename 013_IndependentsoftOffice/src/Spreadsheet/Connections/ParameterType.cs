namespace Independentsoft.Office.Spreadsheet.Connections
{
    /// <summary>
    /// Represents the list of parameter types.  
    /// </summary>
    public enum ParameterType
    {
        /// <summary>
        /// Cell is zero and the default value.
        /// </summary>
        Cell,
        Prompt,
        Value,
        None,
    }
}
