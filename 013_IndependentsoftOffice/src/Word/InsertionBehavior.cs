namespace Independentsoft.Office.Word
{
	/// <summary>
    /// Position where Word inserts new text when a new document building block is inserted into a document at the current location.
	/// </summary>
    public enum InsertionBehavior
    {
        /// <summary>
        /// Insert document building block content into same paragraph.
        /// </summary>
        Content,
        /// <summary>
        ///  Insert document building block into its own paragraph.
        /// </summary>
        Paragraph,
        /// <summary>
        ///  Insert document building block into its own page. 
        /// </summary>
        Page,
        /// <summary>
        /// No insertion behavior specified for the document building block.
        /// </summary>
        None
    }
}
