namespace Independentsoft.Office.Vml
{
    /// <summary>
    /// Represents the list of inset modes.
    /// </summary>
    public enum InsetMode
    {
        /// <summary>
        /// Auto is zero and the default value.
        /// </summary>
        Auto,
        Custom,

        None,
    }
}
