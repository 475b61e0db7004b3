namespace Independentsoft.Office.Presentation
{       
    /// <summary>
    /// Represents honeycomb transition between slides.
    /// </summary>
    public class HoneycombTransition : Transition
    {
        /// <summary>
        /// Initializes a new instance of the HoneycombTransition class.
        /// </summary>
        public HoneycombTransition()
        {

        }

        /// <summary>
        /// Creates a new deep copy of the honeycomb transition.
        /// </summary>
        public HoneycombTransition Clone()
        {
            // This transition has no state, so a new instance is a complete copy.
            return new HoneycombTransition();
        }

        /// <summary>
        /// Lets code that holds only the base Transition copy this one without knowing its type.
        /// </summary>
        internal override Transition CloneTransition()
        {
            return Clone();
        }

        /// <summary>
        /// Returns the XML representation of the honeycomb transition.
        /// </summary>
        public override string ToString()
        {
            return "<p14:honeycomb/>";
        }
    }
}
