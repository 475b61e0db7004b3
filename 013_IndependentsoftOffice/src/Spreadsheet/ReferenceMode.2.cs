namespace Independentsoft.Office.Spreadsheet
{
    /// <summary>
    /// Represents the list of reference styles. 
    /// </summary>
    public enum ReferenceMode
    {
        /// <summary>
        /// A1 is zero and is the default value.
        /// </summary>
        A1,
        R1C1,

        None,
    }
}
