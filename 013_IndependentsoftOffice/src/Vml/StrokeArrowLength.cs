namespace Independentsoft.Office.Vml
{
    /// <summary>
    /// Represents the list of line endings arrow lenghts.     
    /// </summary>
    public enum StrokeArrowLength
    {
        /// <summary>
        /// Long is zero and the default, not Medium.
        /// </summary>
        Long,
        Medium,
        Short,
        None,
    }
}
