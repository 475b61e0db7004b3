namespace Independentsoft.Office.Word
{
    /// <summary>
    /// Represents the list of anchor locations.
    /// </summary>
    public enum AnchorLocation
    {
        /// <summary>
        /// Margin is zero and the default value.
        /// </summary>
        Margin,
        Page,
        Text,
        None,
    }
}
