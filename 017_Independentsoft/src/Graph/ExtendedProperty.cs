/*
 * Abstract base whose only shared member is the property identifier.
 */
namespace Independentsoft.Graph
{
	public abstract class ExtendedProperty
	{
		public  ExtendedPropertyId Id;

		protected ExtendedProperty()
		{
		}
	}
}
