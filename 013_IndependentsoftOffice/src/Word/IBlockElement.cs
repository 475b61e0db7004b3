/*
 * Block content contract that requires Clone to return another IBlockElement.
 */
namespace Independentsoft.Office.Word
{
	public interface IBlockElement : IContentElement
	{
		IBlockElement Clone();
	}
}
