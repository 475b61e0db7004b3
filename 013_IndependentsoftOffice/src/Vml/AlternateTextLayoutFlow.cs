namespace Independentsoft.Office.Vml
{
    /// <summary>
    /// Represents the list of alternate text layout flows.    
    /// </summary>
    public enum AlternateTextLayoutFlow
    {
        /// <summary>
        /// BottomToTop is zero and the default value.
        /// </summary>
        BottomToTop,
        None,
    }
}
