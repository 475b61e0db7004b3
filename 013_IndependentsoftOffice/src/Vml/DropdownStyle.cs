namespace Independentsoft.Office.Vml
{
    /// <summary>
    /// Represents the list styles of drop-downs.       
    /// </summary>
    public enum DropdownStyle
    {
        /// <summary>
        /// Combo is zero and the default value.
        /// </summary>
        Combo,
        ComboEdit,
        Simple,

        None,
    }
}
