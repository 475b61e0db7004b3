namespace Independentsoft.Graph.Files
{
    /// <summary>
    /// Indicates that the item is a root of a drive structure.
    /// </summary>
    public class RootProperties
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RootProperties" /> class.
        /// </summary>
        public RootProperties()
        {
        }
    }
}
