namespace Independentsoft.Office.Vml
{
    /// <summary>
    /// Represents the horizontal anchor type.
    /// </summary>
    public enum HorizontalAnchorType
    {
        /// <summary>
        /// Character is zero and the default value.
        /// </summary>
        Character,
        Margin,
        Page,
        Text,
        None,
    }
}
