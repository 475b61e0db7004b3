namespace Independentsoft.Office.Word
{
	/// <summary>
	/// Drop cap settings for a paragraph.
	/// </summary>
    public enum DropCap
    {
        /// <summary>
        ///  Drop cap paragraph.
        /// </summary>
        Drop,
        /// <summary>
        /// Drop cap paragraph by placing it into the document margin.
        /// </summary>
        Margin,
        /// <summary>
        ///  No drop cap paragraph.
        /// </summary>
        None
    }
}
