/*
 * Represents the dissolve slide transition, which carries no settings, so cloning just makes a new
 * instance and ToString always writes an empty p:dissolve element.
 */
namespace Independentsoft.Office.Presentation
{
	public class DissolveSlideTransition : Transition
	{
        public DissolveSlideTransition()
		{

		}

        public DissolveSlideTransition Clone()
        {	
			return new DissolveSlideTransition();
		}

        internal override Transition CloneTransition()
        {
            return Clone();
        }

        public override string ToString()
        {
            return "<p:dissolve/>";
        }
    }
}
