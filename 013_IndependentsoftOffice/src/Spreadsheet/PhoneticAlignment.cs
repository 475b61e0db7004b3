namespace Independentsoft.Office.Spreadsheet
{
    /// <summary>
    /// Represents the list of phonetic alignment types.  
    /// </summary>
    public enum PhoneticAlignment
    {
        /// <summary>
        /// Center is zero and is the default value.
        /// </summary>
        Center,
        Distributed,
        Left,
        NoControl,
        None,
    }
}
