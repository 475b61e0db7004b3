using System;

namespace Independentsoft.Office.Presentation
{
    /// <summary>
    /// Diamond transition with no settings of its own, always written as "&lt;p:diamond/&gt;".
    /// </summary>
    public class DiamondSlideTransition : Transition
    {
        public DiamondSlideTransition()
            : base()
        {
        }

        /// <summary>
        /// Returns a new empty instance; settings held by the Transition base are not carried over.
        /// </summary>
        public new DiamondSlideTransition Clone()
        {
            return new DiamondSlideTransition();
        }

        internal override Transition CloneTransition()
        {
            return Clone();
        }

        public override String ToString()
        {
            return "<p:diamond/>";
        }
    }
}
