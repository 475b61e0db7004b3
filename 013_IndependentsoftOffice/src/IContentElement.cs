/*
 * Elements expose their children as a list of the same interface.
 */
using System.Collections.Generic;

namespace Independentsoft.Office
{
    public interface IContentElement
    {
        IList<IContentElement> GetContentElements();
    }
}
