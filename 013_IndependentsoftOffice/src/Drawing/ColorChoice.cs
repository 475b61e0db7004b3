using System.Collections.Generic;

namespace Independentsoft.Office.Drawing
{
    /// <summary>
    /// Color choice.
    /// </summary>
    public abstract class ColorChoice
    {
        /// <summary>
        /// Never null after construction unless the setter assigns null. Transforms apply in list
        /// order, first to last.
        /// </summary>
        internal IList<ColorTransform> colorTransforms = new List<ColorTransform>();

        /// <summary>
        /// DrawingML colors support various color transform ing. Any number of color transform elements 
        /// can be placed in a single color reference element. A color value shall have all of the specified 
        /// color transform ations, in the specified order, applied from top to bottom.
        /// </summary>
        public IList<ColorTransform> ColorTransforms
        {
            get
            {
                return colorTransforms;
            }
            set
            {
                colorTransforms = value;
            }
        }

        /// <summary>
        /// Each subclass returns a copy of its own concrete type, so callers can deep-copy without
        /// knowing it.
        /// </summary>
        internal abstract ColorChoice CloneColorChoice();
    }
}
