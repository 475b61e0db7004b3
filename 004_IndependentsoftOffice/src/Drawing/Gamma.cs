namespace Independentsoft.Office.Drawing
{
    /// <summary>
    /// A colour transform with no attributes or children, so every instance is interchangeable.
    /// </summary>
    public class Gamma : ColorTransform
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public Gamma() : base()
        {
        }

        /// <summary>
        /// Deep copies Gamma structure.
        /// </summary>
        /// <returns>Returns copy of Gamma</returns>
        public Gamma Clone()
        {
            return new Gamma();
        }

        /// <summary>
        /// This lets a clone through a ColorTransform reference produce a Gamma.
        /// </summary>
        internal override ColorTransform CloneColorTransform()
        {
            return this.Clone();
        }

        /// <summary>
        /// Returns the XML representation of Gamma.
        /// </summary>
        /// <returns>Returns the XML representation of Gamma</returns>
        public override string ToString()
        {
            return "<a:gamma/>";
        }
    }
}
