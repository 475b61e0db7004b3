/*
 * Text wrap sides with no None member; the zero default is BothSides.
 */
namespace Independentsoft.Office.Word.Drawing
{
	public enum WrapText
	{
		BothSides,
		LargestSideOnly,
		LeftSideOnly,
		RightSideOnly
	}
}
