namespace Independentsoft.Exchange
{
    /// <summary>
    /// Base class of all property paths.
    /// </summary>
    public abstract class PropertyPath
    {
        /// <summary>
        /// Empty base that marks a type as usable as a property path.
        /// </summary>
        protected PropertyPath()
        {
        }
    }
}
