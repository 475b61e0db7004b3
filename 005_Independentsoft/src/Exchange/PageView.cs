/*
 * Abstract base shared by the paged view types.
 */
namespace Independentsoft.Exchange
{
	public abstract class PageView : View
	{
		protected PageView()
		{
		}
	}
}
