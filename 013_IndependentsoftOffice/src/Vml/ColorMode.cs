namespace Independentsoft.Office.Vml
{
    /// <summary>
    /// Represents the list of color modes.
    /// </summary>
    public enum ColorMode
    {
        /// <summary>
        /// Auto is zero and the default value.
        /// </summary>
        Auto,
        Custom,
        
        None,
    }
}
