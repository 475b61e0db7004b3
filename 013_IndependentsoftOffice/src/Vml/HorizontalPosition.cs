namespace Independentsoft.Office.Vml
{
    /// <summary>
    /// Represents the list of horizontal positions.    
    /// </summary>
    public enum HorizontalPosition
    {
        /// <summary>
        /// Absolute is zero and the default value.
        /// </summary>
        Absolute,
        Left,
        Center,
        Right,
        Inside,
        Outside,

        None,
    }
}
