/*
 * Abstract base from which named and numeric property identifiers derive.
 */
namespace Independentsoft.Graph
{
	public abstract class ExtendedPropertyId
	{
		protected ExtendedPropertyId()
		{
		}
	}
}
