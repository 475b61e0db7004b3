namespace Independentsoft.Office.Word
{
	/// <summary>
	/// Vertical alignment for text on each line.
	/// </summary>
    public enum VerticalTextAlignment
    {
        /// <summary>
        /// Vertical alignment of text within a line; Auto lets the application decide.
        /// </summary>
        Auto,
        Baseline,
        Bottom,
        Center,
        Top,
        None
    }
}
