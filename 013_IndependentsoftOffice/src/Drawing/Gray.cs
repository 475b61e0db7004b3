namespace Independentsoft.Office.Drawing
{
    /// <summary>
    /// Represents gray color transformation. 
    /// </summary>
    public class Gray : ColorTransform
    {
        /// <summary>
        /// Initializes a new instance of the Gray class.
        /// </summary>
        public Gray()
        {
        }

        /// <summary>
        /// Creates a new Gray that is a copy of the current instance.
        /// </summary>
        /// <returns>A new Gray that is a copy of this instance.</returns>
        public Gray Clone()
        {
            // Gray carries no state, so a fresh instance is a full copy.
            return new Gray();
        }

        internal override ColorTransform CloneColorTransform()
        {
            return Clone();
        }

        /// <summary>
        /// Converts the value of this instance to its equivalent string representation.
        /// </summary>
        /// <returns>string representation of the value of this instance.</returns>
        public override string ToString()
        {
            // Always self-closing, as the element has no attributes or children.
            return "<a:gray/>";
        }
    }
}
