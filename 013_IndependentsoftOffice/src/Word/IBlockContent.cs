namespace Independentsoft.Office.Word
{
	/// <summary>
	/// Block-level content of a body, cell or custom XML block.
	/// </summary>
	public interface IBlockContent : IBlockElement
	{
	}
}
