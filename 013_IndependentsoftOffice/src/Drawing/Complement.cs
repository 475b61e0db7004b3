using System;

namespace Independentsoft.Office.Drawing
{
    /// <summary>
    /// DrawingML colors support various color transform ing. Any number of color transform elements 
    /// can be placed in a single color reference element. A color value shall have all of the specified 
    /// color transform ations, in the specified order, applied from top to bottom.
    /// </summary>
    public class Complement : ColorTransform
    {
        /// <summary>
        /// Specifies a transformation source color to its complement.
        /// </summary>
        public Complement()
        {
        }

       /// <summary>
       /// Creates new copy of object.
       /// </summary>
       /// <returns>Complement</returns>
        public Complement Clone()
        {
            // Complement carries no state, so a fresh instance is a full copy.
            return new Complement();
        }

        internal override ColorTransform CloneColorTransform()
        {
            return Clone();
        }

        /// <summary>
        /// Returns string that represents the current object.
        /// </summary>
        /// <returns>String that represents the current object.</returns>
        public override string ToString()
        {
            // With no attributes or children, the element is always the same self-closing tag.
            return "<a:comp/>";
        }
    }
}
