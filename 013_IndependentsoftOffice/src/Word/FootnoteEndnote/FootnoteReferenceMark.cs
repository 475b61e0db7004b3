using System.Collections.Generic;

namespace Independentsoft.Office.Word.FootnoteEndnote
{
    /// <summary>
    /// Represents footnote reference mark.
    /// </summary>
    public class FootnoteReferenceMark : IRunContent
    {
        /// <summary>
        /// Initializes a new instance of the FootnoteReferenceMark class.
        /// </summary>
        public FootnoteReferenceMark()
        {

        }

        /// <summary>
        /// Returns collection of content elements. This collection is always empty.
        /// </summary>
        /// <returns>Collection of content elements</returns>
        public IList<IContentElement> GetContentElements()
        {
            // A new list is returned on every call, so changes by a caller never reach this
            // element.
            return new List<IContentElement>();
        }

        /// <summary>
        /// Creates a new deep copy of an object.
        /// </summary>
        /// <returns>Cloned object</returns>
        public FootnoteReferenceMark Clone()
        {
            // The mark holds no state, so a new instance is a complete copy.
            return new FootnoteReferenceMark();
        }

        /// <summary>
        /// The explicit interface member lets IRunContent callers clone without a cast.
        /// </summary>
        IRunContent IRunContent.Clone()
        {
            return Clone();
        }

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>A string that represents the current object</returns>
        public override string ToString()
        {
            // The mark has no content and is always written as this empty element.
            return ("<w:footnoteRef/>");
        }
    }
}
