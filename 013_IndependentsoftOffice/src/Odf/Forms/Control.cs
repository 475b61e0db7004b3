/*
 * Abstract base for form controls that owns the property list, the event listener list and the
 * parent link. Subclasses fill these during parsing and supply CloneControl and
 * GetContentElements.
 */
using System.Collections.Generic;

namespace Independentsoft.Office.Odf.Forms
{
    public abstract class Control : IFormContent, IContentElement
    {
        protected Control()
        {
        }

        public IList<FormProperty> Properties
        {
            get => properties;
        }

        public IList<IEventListener> EventListeners
        {
            get => eventListeners;
        }

        internal IContentElement parent;
        internal IList<FormProperty> properties = new List<FormProperty>();
        internal IList<IEventListener> eventListeners = new List<IEventListener>();

        internal abstract Control CloneControl();

        public abstract IList<IContentElement> GetContentElements();

        public IContentElement GetParent()
        {
            return parent;
        }

        /// <summary>
        /// Explicit implementation, callable only through IContentElement.
        /// </summary>
        void IContentElement.SetParent(IContentElement parent)
        {
            this.parent = parent;
        }

        /// <summary>
        /// Delegates to the subclass so that cloning through the interface keeps the concrete type.
        /// </summary>
        IFormContent IFormContent.Clone()
        {
            return CloneControl();
        }
    }
}
