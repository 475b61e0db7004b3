namespace Independentsoft.Office.Vml
{
    /// <summary>
    /// Represents the list of wrap styles.   
    /// </summary>
    public enum WrapType
    {
        /// <summary>
        /// Square is zero and the default value.
        /// </summary>
        Square,
        Through,
        Tight,
        TopAndBottom,
        None,
    }
}
