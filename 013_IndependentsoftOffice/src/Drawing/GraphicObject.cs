using System.Collections.Generic;

namespace Independentsoft.Office.Drawing
{

    /// <summary>
    /// Represents graphic object.
    /// </summary>
    public abstract class GraphicObject : IContentElement
    {
        /// <summary>
        /// Used by GraphicFrame.Clone to deep copy the object a frame holds.
        /// </summary>
        internal abstract GraphicObject Clone();

        /// <summary>
        /// Returns list of IContentElement items supporting recursive downward traversal of the content tree.
        /// </summary>
        /// <returns>List of IContentElement items </returns>
        public abstract IList<IContentElement> GetContentElements();

        /// <summary>
        /// Initializes a new instance of the GraphicObject class.
        /// </summary>
        protected GraphicObject()
        {
        }
    }
}
