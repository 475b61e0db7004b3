namespace Independentsoft.Office.Vml
{
    /// <summary>
    /// Represents the list of wrap styles.   
    /// </summary>
    public enum WrapStyle
    {
        /// <summary>
        /// Square is zero and the default value.
        /// </summary>
        Square,
        None,
    }
}
