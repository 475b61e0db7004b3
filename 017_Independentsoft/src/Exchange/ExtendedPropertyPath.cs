namespace Independentsoft.Exchange
{
    /// <summary>
    /// Base class of extended property paths.
    /// </summary>
    public abstract class ExtendedPropertyPath : PropertyPath
    {
        /// <summary>
        /// Compares two extended property paths by value; each subclass decides which fields count.
        /// </summary>
        public abstract bool IsEqual(ExtendedPropertyPath propertyPath);

        protected ExtendedPropertyPath()
        {
        }
    }
}
