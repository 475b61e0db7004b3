namespace Independentsoft.Office.Presentation
{
    /// <summary>
    /// Represents the settings for a presentation slide transition.
    /// </summary>
    public abstract class Transition
    {
        /// <summary>
        /// Each subclass returns a copy of its own type, so a slide can copy a transition without
        /// knowing its kind.
        /// </summary>
        internal abstract Transition CloneTransition();

        protected Transition()
        {
        }
    }
}
