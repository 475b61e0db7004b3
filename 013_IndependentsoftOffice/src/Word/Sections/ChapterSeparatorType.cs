namespace Independentsoft.Office.Word.Sections
{
	/// <summary>
    /// Character used to separate chapter-based number and page number.
	/// </summary>
    public enum ChapterSeparatorType
    {
        /// <summary>
        ///  Colon
        /// </summary>
        Colon,
        /// <summary>
        /// Em dash character
        /// </summary>
        EmDash,
        /// <summary>
        ///  En dash character.
        /// </summary>
        EnDash,
        /// <summary>
        ///  Hyphen character.
        /// </summary>
        Hyphen,
        /// <summary>
        ///  Period character.
        /// </summary>
        Period,
        /// <summary>
        /// Unspecified character.
        /// </summary>
        None
    }
}
