namespace Independentsoft.Office.Word
{
	/// <summary>
	/// Emphasis mark for east asian text.
	/// </summary>
    public enum EmphasisMarkType
    {
        /// <summary>
        /// None comes first here, so default(EmphasisMarkType) is None.
        /// </summary>
        None,
        Dot,
        Comma,
        Circle,
        UnderDot
    }
}
