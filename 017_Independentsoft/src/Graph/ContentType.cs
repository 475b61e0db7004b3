namespace Independentsoft.Graph
{
    /// <summary>
    /// Indicates whether the content is plaintext or HTML.
    /// </summary>
    public enum ContentType
    {
        /// <summary>
        /// HTML.
        /// </summary>
        Html,

        /// <summary>
        /// Text.
        /// </summary>
        Text
    }
}
