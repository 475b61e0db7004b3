namespace Independentsoft.Office.Word
{
	/// <summary>
	/// Horizontal alignment justification for paragraph.
	/// </summary>
    public enum HorizontalAlignmentType
    {
		/// <summary>
        /// Horizontally justify the contents of cells in this row, so that the text aligns at both the left and right edges of the paragraph, in this table cell.
		/// </summary>
		Both,
		/// <summary>
        /// Center-align the contents of cells in this row with respect to the left and right boundaries of a table.
		/// </summary>
		Center,
		/// <summary>
        /// Horizontally justifies the contents of cells in this row, so that the text is evenly distributed in this table cell.
		/// </summary>
		Distribute,
		/// <summary>
        /// This paragraph should be high kashida justified, which means paragraph should be stretched using extra large Arabic Kashida characters
		/// </summary>
		HighKashida,
		/// <summary>
        /// The paragraph is left justified
		/// </summary>
		Left,
		/// <summary>
        /// This paragraph should be low kashida justified, which means paragraph should be stretched using normal Arabic Kashida characters
		/// </summary>
		LowKashida,
		/// <summary>
        /// This paragraph should be medium kashida justified, which means paragraph should be stretched using medium size Arabic Kashida characters
		/// </summary>
		MediumKashida,
		/// <summary>
        /// Distribute inter-character spacing in  line with the list tab and text and number justification of the numbering level.
		/// </summary>
		ListTab,
		/// <summary>
        ///  The paragraph is right justified
		/// </summary>
		Right,
		/// <summary>
        /// If a paragraph is the last paragraph in the document then that paragraph shall be left aligned, put each line in the paragraph separately (using a line break, not a paragraph mark), and increase the spacing as described above, while maintaining the left alignment of the text. If the next paragraph shall be treated as the last paragraph or not is implied to always be left-aligned, regardless of the text's justification prior to this one.
		/// </summary>
		ThaiDistribute,
        /// <summary>
        /// Determine horizontal alignment using document text direction. 
        /// If the primary text direction is left to right, align to left. 
        /// If the primary text direction is right to left, align to right.
        /// </summary>
        Start,
        /// <summary>
        /// Determine horizontal alignment using document text direction. 
        /// If the primary text direction is left to right, align to right. 
        /// If the primary text direction is right to left, align to left.
        /// </summary>
        End,
	    /// <summary>
	    /// Unspecified alignment. It is declared after Start and End, so adding members before it
	    /// changes its numeric value. The justification types above apply only where the renderer
	    /// supports them: the three kashida variants are for Arabic text and ThaiDistribute is for
	    /// Thai. Start and End follow the text direction, so their result flips for right-to-left
	    /// text.
	    /// </summary>
	    None
    }
}
