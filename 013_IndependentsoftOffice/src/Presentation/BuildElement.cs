namespace Independentsoft.Office.Presentation
{
    /// <summary>
    /// Common base for the build kinds, so lists of them can be deep-copied without knowing each
    /// concrete type.
    /// </summary>
    public abstract class BuildElement
    {
        /// <summary>
        /// Clones the build element.
        /// </summary>
        /// <returns>A copy of the current build element.</returns>
        public abstract BuildElement CloneBuildElement();
    }
}
