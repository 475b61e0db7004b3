namespace Independentsoft.Office.Vml
{
    /// <summary>
    /// Represents the list of verticak positions.    
    /// </summary>
    public enum VerticalPosition
    {
        /// <summary>
        /// Absolute is zero and the default value.
        /// </summary>
        Absolute,
        Top,
        Center,
        Bottom,
        Inside,
        Outside,

        None,
    }
}
