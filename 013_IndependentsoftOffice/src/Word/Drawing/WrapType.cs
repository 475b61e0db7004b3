/*
 * Empty abstract base that lets the wrap classes be held as one type.
 */
namespace Independentsoft.Office.Word.Drawing
{
	public abstract class WrapType
	{	
		protected WrapType()
		{
		}
	}
}
