namespace Independentsoft.Office.Word
{
	/// <summary>
	/// Percentage to scale the view of the document by.
	/// </summary>
    public enum ZoomType
    {
        /// <summary>
        /// Scale the screen to fit the entire width of the document.
        /// </summary>
        BestFit,
        /// <summary>
        /// Scale the screen to fit one page of the document at a time.
        /// </summary>
        FullPage,
        /// <summary>
        /// Scale the screen to fit two pages of the document at a time.
        /// </summary>
        TextFit,
        /// <summary>
        ///  No zoom type specified. 
        /// </summary>
        None
    }
}
