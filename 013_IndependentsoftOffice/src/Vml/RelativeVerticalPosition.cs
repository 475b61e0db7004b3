namespace Independentsoft.Office.Vml
{
    /// <summary>
    /// Represents the list of relaitve vertical positions.    
    /// </summary>
    public enum RelativeVerticalPosition
    {
        /// <summary>
        /// Margin is zero and the default value.
        /// </summary>
        Margin,
        Page,
        Text,
        Line,
        None,
    }
}
