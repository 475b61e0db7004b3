namespace Independentsoft.Office.Word.Drawing
{
	/// <summary>
    /// Horizontal alignment location.
	/// </summary>
    public enum RelativeHorizontalAlignment
    {
        /// <summary>
        /// Alignment used instead of an offset relative to the anchor.
        /// </summary>
        Center,
        Inside,
        Left,
        Outside,
        Right,
        None
    }
}
