namespace Independentsoft.Office.Spreadsheet
{
    /// <summary>
    /// Represents the list of sort method.     
    /// </summary>
    public enum SortMethod
    {
        /// <summary>
        /// PinYin is zero and the default value.
        /// </summary>
        PinYin,
        Stroke,
        None,
    }
}
