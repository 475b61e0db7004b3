namespace Independentsoft.Office.Word
{
	/// <summary>
	/// Vertical alignment justification for a table cell in this table row.
	/// </summary>
    public enum VerticalAlignmentType
    {
        /// <summary>
        /// Vertical alignment in a cell; Both justifies the content vertically.
        /// </summary>
        Both,
        Bottom,
        Center,
        Top,
        None
    }
}
