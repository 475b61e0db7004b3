namespace Independentsoft.Office.Drawing
{
    /// <summary>
    /// Creates an inverse gamma color transformation. This results in a color that when rendered to the screen after gamma has been applied by renderer, will have the correct display gamma.
    /// </summary>
    public class InverseGamma : ColorTransform
    {
        /// <summary>
        /// Initializes a new instance of the InverseGamma class.
        /// </summary>
        public InverseGamma()
        {

        }

        /// <summary>
        /// Creates a new deep copy of this InverseGamma object.
        /// </summary>
        /// <returns>Returns a copy of this object.</returns>

        public InverseGamma Clone()
        {
            // There is no state to copy, so a new instance is a full copy.
            return new InverseGamma();
        }

        internal override Drawing.ColorTransform CloneColorTransform()
        {
            return Clone();
        }


        /// <summary>
        /// Gets xml as string.
        /// </summary>
        /// <returns>A string.</returns>

        public override string ToString()
        {
            // The element has no attributes or children, so its text never varies.
            return "<a:invGamma/>";
        }
    }
}
