/*
 * Represents the p:random transition, which has no settings, so it serialises as "<p:random />"
 * and clones to a fresh instance.
 */
namespace Independentsoft.Office.Presentation
{
	public class RandomSlideTransition : Transition
	{
		public RandomSlideTransition()
		{

		}

		public RandomSlideTransition Clone()
		{
			return new RandomSlideTransition();
		}

		internal override Transition CloneTransition()
		{
			return this.Clone();
		}

		public override string ToString()
		{
			return "<p:random />";
		}
	}
}
