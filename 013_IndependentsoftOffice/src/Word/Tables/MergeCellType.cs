namespace Independentsoft.Office.Word.Tables
{
	/// <summary>
	///  Vertical cell merging type.
	/// </summary>
	public enum MergeCellType
    {
        /// <summary>
        /// Continue a vertical cell range.
        /// </summary>
        Continue,
        /// <summary>
        /// Start new vertical cell range.
        /// </summary>
        Restart,
        /// <summary>
        /// Unspecified.
        /// </summary>
        None
    }
}
