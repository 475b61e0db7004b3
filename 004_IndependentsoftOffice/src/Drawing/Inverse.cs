namespace Independentsoft.Office.Drawing
{
    /// <summary>
    /// Specifies an inverse color transform.
    /// </summary>
    public class Inverse : ColorTransform
    {
        /// <summary>
        /// Initializes a new instance of the Inverse class.
        /// </summary>
        public Inverse()
        {

        }

        /// <summary>
        /// Creates a new deep copy of this Inverse object.
        /// </summary>
        /// <returns>Returns a copy of this object.</returns>
        public Inverse Clone()
        {
            // There is no state to copy, so a new instance is a full copy.
            return new Inverse();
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
            return "<a:inv/>";
        }
    }
}
