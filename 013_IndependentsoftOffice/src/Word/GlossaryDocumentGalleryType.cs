/*
 * Gallery choices for glossary building blocks, with 39 members ending in None at ordinal 38; a
 * zero-initialized value is All.
 */
namespace Independentsoft.Office.Word
{
	public enum GlossaryDocumentGalleryType
    {
        All,
        AutoText,
        Bibliography,
        CoverPage,
        CustomAutoText,
        CustomBibliography,
        CustomCoverPage,
        CustomEquation,
        CustomFooter,
        CustomHeader,
        /// <summary>
        /// Custom1 to Custom5 sit at ordinals 10 to 14, so inserting a member above them shifts
        /// every later numeric value.
        /// </summary>
        Custom1,
        Custom2,
        Custom3,
        Custom4,
        Custom5,
        CustomPageNumber,
        CustomPageNumberAtBottom,
        CustomPageNumberAtMargins,
        CustomPageNumberAtTop,
        CustomQuickParts,
        CustomTableOfContents,
        CustomTable,
        CustomTextBox,
        CustomWatermark,
        /// <summary>
        /// NoGallery is a separate member from None and has ordinal 24.
        /// </summary>
        NoGallery,
        DocumentParts,
        Equations,
        Footers,
        Headers,
        PageNumbers,
        PageNumbersAtBottom,
        PageNumbersAtMargins,
        PageNumbersAtTop,
        StructuredDocumentTagPlaceholderText,
        TableOfContents,
        Table,
        TextBox,
        Watermark,
        None
    }
}
