namespace Independentsoft.Exchange
{
    /// <summary>
    /// Represents the base class of extended property paths.
    /// </summary>
    public abstract class ExtendedPropertyPath : PropertyPath
    {
        /// <summary>
        /// Initializes a new instance of the ExtendedPropertyPath class.
        /// </summary>
        protected ExtendedPropertyPath()
        {
        }

        /// <summary>
        /// Determines whether the specified property path identifies the same property.
        /// </summary>
        /// <param name="propertyPath">The property path to compare with.</param>
        /// <returns>true if both paths identify the same property; otherwise, false.</returns>
        public abstract bool IsEqual(ExtendedPropertyPath propertyPath);
    }
}
