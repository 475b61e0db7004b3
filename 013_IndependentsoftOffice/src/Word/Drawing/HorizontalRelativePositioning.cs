namespace Independentsoft.Office.Word.Drawing
{
	/// <summary>
	///  Defines if an object's horizontal positioning should be relative to the page margins. Absolute positioning allows users to specify exact place on the page.
	/// </summary>
	public enum HorizontalRelativePositioning
    {
        /// <summary>
        /// Anchor that a horizontal offset is measured from. Inside and Outside margins alternate
        /// between odd and even pages.
        /// </summary>
        Character,
        Column,
        InsideMargin,
        LeftMargin,
        PageMargin,
        OutsideMargin,
        PageEdge,
        RightMargin,
        None
    }
}
