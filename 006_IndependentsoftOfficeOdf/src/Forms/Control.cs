using System.Collections.Generic;

namespace Independentsoft.Office.Odf.Forms
{
    /// <summary>
    /// Represent the control in form content.
    /// </summary>
    public abstract class Control : IFormContent, IContentElement
    {
        /// <summary>
        /// The parent is assigned only through the explicitly implemented
        /// IContentElement.SetParent, for example when a container lists its content elements.
        /// </summary>
        internal IContentElement parent;
        /// <summary>
        /// These lists are filled by the subclasses' Parse and written by their ToString. The
        /// public getters return these same live lists.
        /// </summary>
        internal IList<FormProperty> properties = new List<FormProperty>();
        internal IList<IEventListener> eventListeners = new List<IEventListener>();

        internal abstract Control CloneControl();
        
        /// <summary>
        /// Returns a list of all IContentElements in the current form content.
        /// </summary>
        public abstract IList<IContentElement> GetContentElements();

        /// <summary>
        /// Gets the parent of the IContentElement.
        /// </summary>        
        public IContentElement GetParent()
        {
            return parent;
        }

        void IContentElement.SetParent(IContentElement parent)
        {
            this.parent = parent;
        }

        /// <summary>
        /// This is implemented explicitly so that the interface clone returns the concrete subclass
        /// copy produced by CloneControl.
        /// </summary>
        IFormContent IFormContent.Clone()
        {
            return CloneControl();
        }

        /// <summary>
        /// Gets a list that contains the form properties.
        /// </summary>
        public IList<FormProperty> Properties
        {
            get
            {
                return properties;
            }            
        }

        /// <summary>
        /// Gets a list that contains the event listeners.
        /// </summary>
        public IList<IEventListener> EventListeners
        {
            get
            {
                return eventListeners;
            }            
        }
    }
}
