namespace Independentsoft.Office.Vml
{
    /// <summary>
    /// Represents the list of text decorations.     
    /// </summary>
    public enum TextDecoration
    {
        /// <summary>
        /// Underline is zero, so the default is Underline rather than None.
        /// </summary>
        Underline,
        Overline,
        LineThrough,
        Blink,

        None,
    }
}
