namespace Independentsoft.Office.Word.Drawing
{
	/// <summary>
	///  Defines if an object's vertical positioning should be relative to the page margins. Absolute positioning allows users to specify exact place on the page.
	/// </summary>
	public enum VerticalRelativePositioning
    {
        /// <summary>
        /// Anchor that a vertical offset is measured from. Line and Paragraph follow the text as it
        /// moves.
        /// </summary>
        BottomMargin,
        InsideMargin,
        Line,
        PageMargin,
        OutsideMargin,
        PageEdge,
        Paragraph,
        TopMargin,
        None
    }
}
