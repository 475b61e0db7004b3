namespace Independentsoft.Office.Spreadsheet
{
    /// <summary>
    /// Represents the list of filter operators.     
    /// </summary>
    public enum FilterOperator
    {
        /// <summary>
        /// Values are positional from zero, so the default value is Equal, not None.
        /// </summary>
        Equal,
        GreaterThan,
        GreaterThanOrEqual,
        LessThan,
        LessThanOrEqual,
        NotEqual,
        None,
    }
}
