namespace Independentsoft.Office.Word
{
    /// <summary>
    /// Represents the list of caption positions. 
    /// </summary>
    public enum CaptionPosition
    {
        /// <summary>
        /// Above is zero and the default value.
        /// </summary>
        Above,
        Below,
        Left,
        Right,
        None
    }
}
