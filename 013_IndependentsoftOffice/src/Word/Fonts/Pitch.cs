namespace Independentsoft.Office.Word.Fonts
{
	public enum Pitch
    {
        /// <summary>
        /// Font pitch determined by previous settings.
        /// </summary>
        Default,
        /// <summary>
        /// Each glyph in this font occupies the same amount of horizontal space.
        /// </summary>
        Fixed,
        /// <summary>
        /// Glyphs in this font occupy differing amount of horizontal space.
        /// </summary>
        Variable,
        /// <summary>
        /// No pitch specified; this is distinct from Default, which inherits the pitch from
        /// previous settings.
        /// </summary>
        None
    }
}
