namespace Independentsoft.Office.Word
{
	/// <summary>
	/// Text direction on a presentation drawing object.
	/// </summary>
    public enum TextDirection
    {
        /// <summary>
        /// Rotate 90 degrees counter-clockwise.
        /// </summary>
        BottomTopLeftRight,
        /// <summary>
        ///  Horizontal.
        /// </summary>
        LeftRightTopBottom,
        /// <summary>
        ///  Horizontal rotated.
        /// </summary>
        LeftRightTopBottomRotated,
        /// <summary>
        /// Vertical rotated.
        /// </summary>
        TopBottomLeftRightRotated,
        /// <summary>
        /// Vertical, use top-bottom lines, but shift characters right-to-left.
        /// </summary>
        TopBottomRightLeft,
        /// <summary>
        /// Vertical 270, use top-bottom lines, but shift characters right-to-left. 
        /// </summary>
        TopBottomRightLeftRotated,
        /// <summary>
        /// Automatic direction.
        /// </summary>
        None
    }
}
