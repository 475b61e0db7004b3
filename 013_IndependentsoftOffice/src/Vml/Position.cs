namespace Independentsoft.Office.Vml
{
    /// <summary>
    /// Represents the list of positions.
    /// </summary>
    public enum Position
    {
        /// <summary>
        /// Static is zero and the default value.
        /// </summary>
        Static,
        Absolute,
        Relative,

        None,
    }
}
