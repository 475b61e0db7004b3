namespace Independentsoft.Exchange
{
    /// <summary>
    /// Represents the base class of all property paths.
    /// </summary>
    public abstract class PropertyPath
    {
        /// <summary>
        /// Initializes a new instance of the PropertyPath class.
        /// </summary>
        protected PropertyPath()
        {
        }
    }
}
