namespace Independentsoft.Office.Word
{
	/// <summary>
	/// Rule to use when determining row height.
	/// </summary>
    public enum HeightRule
    {
		/// <summary>
        ///  Minimum row height is equal to specified value
		/// </summary>
		Minimum,
		/// <summary>
        ///  Row height is determined by it's content
		/// </summary>
		Auto,
		/// <summary>
        /// Row has set height.
		/// </summary>
		Exact,
		/// <summary>
        /// Unspecified
		/// </summary>
        None
    }
}
