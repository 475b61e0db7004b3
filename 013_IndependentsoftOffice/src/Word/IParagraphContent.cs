/*
 * Paragraph content contract whose Clone returns an IParagraphContent.
 */
namespace Independentsoft.Office.Word
{
	public interface IParagraphContent : IContentElement
	{
		IParagraphContent Clone();
	}
}
