namespace Independentsoft.Office.Word.Fonts
{
	/// <summary>
	/// Font family of a font.
	/// </summary>
    public enum FontFamily
    {
        /// <summary>
        /// Font family is determined by application.
        /// </summary>
        Auto,
        /// <summary>
        /// A font using this family displays decorative fonts.
        /// </summary>
        Decorative,
        /// <summary>
        /// A font using this family should display a sans-serif font, where the stroke weight is largely uniform
        /// </summary>
        Modern,
        /// <summary>
        /// A font using this family should display a serif font, where the stroke weight thickens slightly at the middle of each letter.
        /// </summary>
        Roman,
        /// <summary>
        /// A font using this family should display a script or cursive font, where each letter is connected to the next.
        /// </summary>
        Script,
        /// <summary>
        /// A font using this family should display a sans-serif font, where the height of each letter is uniform.
        /// </summary>
        Swiss,
        /// <summary>
        /// No font family type specified.
        /// </summary>
        None
    }
}
