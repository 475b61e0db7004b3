/*
 * Declares an abstract slide list base that requires an internal Copy.
 */
namespace Independentsoft.Office.Presentation
{
	public abstract class SlideList
	{   
		internal abstract SlideList Copy();
	}
}
