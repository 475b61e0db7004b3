namespace Independentsoft.Office.Vml
{
    /// <summary>
    /// Represents the list of wrap sides.     
    /// </summary>
    public enum WrapSide
    {
        /// <summary>
        /// Both is zero and the default value.
        /// </summary>
        Both,
        Largest,
        Left,
        Right,
        None,
    }
}
