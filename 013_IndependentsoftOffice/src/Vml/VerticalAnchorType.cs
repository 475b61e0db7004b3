namespace Independentsoft.Office.Vml
{
    /// <summary>
    /// Represents the list of vertucal anchor types.    
    /// </summary>
    public enum VerticalAnchorType
    {
        /// <summary>
        /// Line is zero and the default value.
        /// </summary>
        Line,
        Margin,
        Page,
        Text,
        None,
    }
}
