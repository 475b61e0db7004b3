namespace Independentsoft.Office.Spreadsheet
{
    /// <summary>
    /// Represents the list of sheet visibility types.   
    /// </summary>
    public enum SheetVisibilityType
    {
        /// <summary>
        /// Hidden is zero, so an unset field means Hidden, not Visible.
        /// </summary>
        Hidden,
        VeryHidden,
        Visible,
        None,
    }
}
