namespace Independentsoft.Office.Spreadsheet
{
    /// <summary>
    /// Represents the list of logical operators.  
    /// </summary>
    public enum LogicalOperator
    {
        /// <summary>
        /// With only two members, the default value is And.
        /// </summary>
        And,
        Or,
    }
}
