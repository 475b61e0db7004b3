namespace Independentsoft.Office.Word.Sections
{
	/// <summary>
    /// Document grid type.
	/// </summary>
    public enum DocumentGridType
    {
        /// <summary>
        /// Document grid type; Default means no grid is applied.
        /// </summary>
        Default,
        Line,
        LineAndCharacter,
        Character,
        None
    }
}
