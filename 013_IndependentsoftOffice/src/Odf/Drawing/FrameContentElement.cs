/*
 * Acts as the common base for elements a frame can hold, keeping the back-link to the containing
 * element and requiring each subclass to clone itself and list its descendants.
 */
using System.Collections.Generic;

namespace Independentsoft.Office.Odf.Drawing
{
    public abstract class FrameContentElement : IContentElement
    {
        internal IContentElement parent;

        protected FrameContentElement()
        {

        }

        public IContentElement GetParent()
        {
            return parent;
        }

        /// <summary>
        /// Because this is an explicit interface implementation, the parent can be set only through
        /// an IContentElement reference, as Frame.GetContentElements does.
        /// </summary>
        void IContentElement.SetParent(IContentElement parent)
        {
            this.parent = parent;
        }

        internal abstract FrameContentElement CloneInternal();

        public abstract IList<IContentElement> GetContentElements();
    }
}
