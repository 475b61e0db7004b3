namespace Independentsoft.Office.Word
{
	/// <summary>
	///  Defines if two lines of vertical East Asian text may be combined into a single horizontal text line resulting in rotated text, or not.
	/// </summary>
	public enum TextCombinationType
    {
        /// <summary>
        /// Lines enables two-lines-in-one combining; None leaves the text uncombined.
        /// </summary>
        Lines,
        None
    }
}
