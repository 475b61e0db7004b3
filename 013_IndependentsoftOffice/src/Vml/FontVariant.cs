namespace Independentsoft.Office.Vml
{
    /// <summary>
    /// Represents the list of font variations.      
    /// </summary>
    public enum FontVariant
    {
        /// <summary>
        /// Normal is zero and the default value.
        /// </summary>
        Normal,
        SmallCaps,
        None,
    }
}
