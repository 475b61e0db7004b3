namespace Independentsoft.Office.Spreadsheet
{
    /// <summary>
    /// Represents the list of orientations.  
    /// </summary>
    public enum Orientation
    {
        /// <summary>
        /// Default, not None, is the zero value. The two are distinct members.
        /// </summary>
        Default,
        Landscape,
        Portrait,
        None,
    }
}
