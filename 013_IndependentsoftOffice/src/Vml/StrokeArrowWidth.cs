namespace Independentsoft.Office.Vml
{
    /// <summary>
    /// Represents the list of arrow width.    
    /// </summary>
    public enum StrokeArrowWidth
    {
        /// <summary>
        /// Medium is zero and the default value.
        /// </summary>
        Medium,
        Narrow,
        Wide,

        None,
    }
}
