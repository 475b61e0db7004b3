/*
 * Abstract base whose subclasses must supply their own internal Clone.
 */
namespace Independentsoft.Office.Odf.Styles
{
	public abstract class Number
	{
		internal abstract Number Clone();

		protected Number()
		{
		}
	}
}
