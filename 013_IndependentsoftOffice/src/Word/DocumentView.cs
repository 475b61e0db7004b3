namespace Independentsoft.Office.Word
{
	/// <summary>
    /// Display mode for document when first opened in the Word application. This setting does not affect what other viewers view when displaying this document.
	/// </summary>
    public enum DocumentView
    {
        /// <summary>
        /// Document displayed using print preview.
        /// </summary>
        Print,
        /// <summary>
        /// Document displayed using outline view.
        /// </summary>
        Outline,
        /// <summary>
        ///  Document displayed using master pages and master documents view.
        /// </summary>
        MasterPages,
        /// <summary>
        ///  Document displayed using normal view.
        /// </summary>
        Draft,
        /// <summary>
        ///  Document displayed using web preview.
        /// </summary>
        Web,
        /// <summary>
        ///  No display mode specified
        /// </summary>
        None
    }
}
