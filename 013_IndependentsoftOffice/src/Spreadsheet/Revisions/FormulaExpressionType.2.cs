namespace Independentsoft.Office.Spreadsheet.Revisions
{
    /// <summary>
    /// Represents the list of formula expression types.  
    /// </summary>
    public enum FormulaExpressionType
    {
        /// <summary>
        /// Area is zero and the default value. None stays last.
        /// </summary>
        Area,
        AreaError,
        ComputedArea,
        Reference,
        ReferenceIsError,

        None,
    }
}
