namespace Independentsoft.Office.Vml
{
    /// <summary>
    /// Represents the list of text layout flows.    
    /// </summary>
    public enum TextLayoutFlow
    {
        /// <summary>
        /// Horizontal is zero and the default value.
        /// </summary>
        Horizontal,
        Vertical,
        VerticalIdeographic,
        HorizontalIdeographic,

        None,
    }
}
