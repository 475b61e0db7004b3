namespace Independentsoft.Office.Vml
{
    /// <summary>
    /// Represents the alignment type.    
    /// </summary>
    public enum AlignmentType
    {
        /// <summary>
        /// Bottom is zero and the default value.
        /// </summary>
        Bottom,
        Center,
        Left,
        Middle,
        Right,
        Top,

        None,
    }
}
