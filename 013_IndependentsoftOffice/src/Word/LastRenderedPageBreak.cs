using System.Collections.Generic;

namespace Independentsoft.Office.Word
{
    /// <summary>
    /// Specifies the last page break rendered by the application when displaying this document's contents.
    /// </summary>
    public class LastRenderedPageBreak : IRunContent
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public LastRenderedPageBreak()
        {
        }

        /// <summary>
        /// Returns a list of content elements. A content element is a deep component of a document.
        /// </summary>
        /// <returns>a list of <see cref="IContentElement"/> objects</returns>
        public IList<IContentElement> GetContentElements()
        {
            // This element has no content, so the list is always new and empty.
            return new List<IContentElement>();
        }

        /// <summary>
        /// Creates a deep copy of this object.
        /// </summary>
        /// <returns>deep copy of this object</returns>
        public LastRenderedPageBreak Clone()
        {
            // There is no state to copy, so a fresh instance is a full copy.
            return new LastRenderedPageBreak();
        }

        /// <summary>
        /// The interface copy returns the same kind of object as the public Clone.
        /// </summary>
        IRunContent IRunContent.Clone()
        {
            return Clone();
        }

        /// <summary>
        /// Returns XML string that represents this object.
        /// </summary>
        /// <returns>XML string that represents this object</returns>
        public override string ToString()
        {
            // This is always a self-closing element with no attributes.
            return "<w:lastRenderedPageBreak />";
        }
    }
}
