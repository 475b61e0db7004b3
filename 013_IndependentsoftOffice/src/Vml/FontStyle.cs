namespace Independentsoft.Office.Vml
{
    /// <summary>
    /// Represents the list of font styles.     
    /// </summary>
    public enum FontStyle
    {
        /// <summary>
        /// Normal is zero and the default value.
        /// </summary>
        Normal,
        Italic,
        Oblique,
        None,
    }
}
