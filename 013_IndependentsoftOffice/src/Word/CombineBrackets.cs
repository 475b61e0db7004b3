namespace Independentsoft.Office.Word
{
	/// <summary>
    /// Specifies how run may be combined in a single character width by character combining. 
	/// </summary>
    public enum CombineBrackets
    {
		/// <summary>
        ///  Display run in angle brackets.
		/// </summary>
		Angle,
		/// <summary>
        /// Display run in curly brackets.
		/// </summary>
		Curly,
		/// <summary>
        ///  Do not display brackets.
		/// </summary>
		None,
		/// <summary>
        ///  Display run in parentheses.
		/// </summary>
		Round,
		/// <summary>
        /// Display run in square brackets.
		/// </summary>
		Square
    }
}
