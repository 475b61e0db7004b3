namespace Independentsoft.Office.Word.Tables
{
	/// <summary>
    /// Overlapping of two floating tables.
	/// </summary>
    public enum TableOverlap
    {
		/// <summary>
        /// Do not allow overlapping of tables
		/// </summary>
		Never,
		/// <summary>
        /// Tables can overlap each other
		/// </summary>
		Overlap,
		/// <summary>
        /// Unspecified
		/// </summary>
        None
    }
}
