namespace Independentsoft.Office.Word.Fonts
{
	/// <summary>
	///  Global hint for character ranges whose font cannot be unambiguously determined. 
	/// </summary>
    public enum FontTypeHint
    {
        /// <summary>
        /// Default font is a high ansi font for values (0, U+0000 - U+007F, U+00A0 - U+00FF)
        /// </summary>
        HighAnsi,
        /// <summary>
        /// Default font is a complex script font for codepoints not listed above.
        /// </summary>
        ComplexScript,
        /// <summary>
        /// Default font is a east asian font for codepoints not listed above.
        /// </summary>
        EastAsia,
        /// <summary>
        /// The font for this character range shall be specified explicitly by the all font element before this element.
        /// </summary>
        None
    }
}
