namespace Independentsoft.Office.Word.HeaderFooter
{
	/// <summary>
	/// The type of headers and footers in the document.
	/// </summary>
    public enum HeaderFooterType
    {
        /// <summary>
        ///  Headers and footers for first page of section.
        /// </summary>
        First,
        /// <summary>
        /// Headers and footers for even pages of section.
        /// </summary>
        Even,
        /// <summary>
        /// Headers and footers for all odd pages of section or headers and footers for all pages in the section.
        /// </summary>
        Default
    }
}
