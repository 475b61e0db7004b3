using Independentsoft.Office.Word.Math;
using Independentsoft.Office.Word.Tables;

namespace Independentsoft.Office.Word
{
	/// <summary>
	/// Element that may stand at run level as well as at block, row, cell and math level (range marks, proofing marks, permissions).
	/// </summary>
	public interface IRunLevelElement : IParagraphContent, IRunTrackChangeContent, IMathElement, IRowContent, ICellContent, IBlockElement
	{
	}
}
