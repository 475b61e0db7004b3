namespace Independentsoft.Office.Vml
{
    /// <summary>
    /// Represents the list of stroke join styles.    
    /// </summary>
    public enum StrokeJoinStyle
    {
        /// <summary>
        /// Bevel is zero and the default value.
        /// </summary>
        Bevel,
        Miter,
        Round,
        None,
    }
}
