/*
 * Represents the flash slide transition, which has no settings. Clone makes a new instance, and
 * ToString always writes an empty p14:flash element.
 */
namespace Independentsoft.Office.Presentation
{
	public class FlashTransition : Transition
	{
        public FlashTransition()
		{

		}

        public FlashTransition Clone()
        {	
			return new FlashTransition();
		}

        internal override Transition CloneTransition()
        {
            return Clone();
        }

        public override string ToString()
        {
            return "<p14:flash/>";
        }
    }
}
