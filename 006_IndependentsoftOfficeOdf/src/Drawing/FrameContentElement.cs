/*
 * Base for items a frame holds. It stores the parent link, which is set only through the
 * IContentElement interface, and leaves cloning and child listing to subclasses.
 */
using System.Collections.Generic;

namespace Independentsoft.Office.Odf.Drawing
{
    public abstract class FrameContentElement : IContentElement
    {
        internal IContentElement parent;

        internal abstract FrameContentElement CloneFrameContentElement();
        public abstract IList<IContentElement> GetContentElements();

        public IContentElement GetParent()
        {
            return parent;
        }

        void IContentElement.SetParent(IContentElement parent)
        {
            this.parent = parent;
        }
    }
}
