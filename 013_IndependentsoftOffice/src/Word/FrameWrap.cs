namespace Independentsoft.Office.Word
{
	/// <summary>
    /// Paragraph framing properties.
	/// </summary>
	public enum FrameWrap
    {
		/// <summary>
        /// Insert text for a paragraph frame.
		/// </summary>
		Around,
		/// <summary>
        /// Drawings should determine how text is wrapped around a graphic or drawing object paragraph frame.
		/// </summary>
		Auto,
		/// <summary>
        ///  Do not insert text next to a paragraph frame.
		/// </summary>
		NotBeside,
		/// <summary>
        ///  Text can be wrapped anywhere within a paragraph frame.
		/// </summary>
		Through,
		/// <summary>
        /// Text should be wrapped around the actual boundaries of the text in a paragraph frame.
		/// </summary>
		Tight,
		/// <summary>
        /// No text flow around a paragraph frame.
		/// </summary>
        None
    }
}
