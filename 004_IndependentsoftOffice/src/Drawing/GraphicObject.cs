/*
 * Abstract base for objects a graphic frame can hold; each subclass supplies a deep clone and a
 * list of content elements.
 */
using System.Collections.Generic;

namespace Independentsoft.Office.Drawing
{
    public abstract class GraphicObject : IContentElement
    {        
        internal abstract GraphicObject CloneGraphicObject();

        public abstract IList<IContentElement> GetContentElements();
    }
}
