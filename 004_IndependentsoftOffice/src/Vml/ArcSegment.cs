/*
 * Declares a stateless arc segment type, so cloning simply returns a new instance.
 */
namespace Independentsoft.Office.Vml
{
	public class ArcSegment
	{
		public ArcSegment Clone()
		{
			return new ArcSegment();
		}
	}
}
