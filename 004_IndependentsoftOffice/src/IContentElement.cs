using System.Collections.Generic;

namespace Independentsoft.Office
{
    /// <summary>
    /// Represents a content element instance.
    /// </summary>
    public interface IContentElement
    {
        /// <summary>
        /// Gets the child content elements.
        /// </summary>
        /// <returns>A list of content elements.</returns>
        IList<IContentElement> GetContentElements();
    }
}
