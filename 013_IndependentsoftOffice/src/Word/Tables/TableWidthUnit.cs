namespace Independentsoft.Office.Word.Tables
{
	/// <summary>
	/// Preferred width for the table.
	/// </summary>
    public enum TableWidthUnit
    {
        /// <summary>
        /// Width is determined automatically
        /// </summary>
        Auto,
        /// <summary>
        /// Specified width is in twips (1 twip = 1/1440 of an inch).
        /// </summary>
        Point,
        /// <summary>
        /// Specifies a width for the table based upon a percentage of the table's parent container.
        /// </summary>
        Percent,
        /// <summary>
        /// Unspecified.
        /// </summary>
        None
    }
}
