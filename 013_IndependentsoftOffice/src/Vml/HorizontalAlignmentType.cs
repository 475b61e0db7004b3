namespace Independentsoft.Office.Vml
{
    /// <summary>
    /// Represents the horizontal alignment type.    
    /// </summary>
    public enum HorizontalAlignmentType
    {
        /// <summary>
        /// Center is zero and the default value.
        /// </summary>
        Center,
        Left,
        Right,
        None,
    }
}
