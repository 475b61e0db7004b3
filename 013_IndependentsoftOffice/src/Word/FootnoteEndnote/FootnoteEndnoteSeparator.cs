using System.Collections.Generic;
using Independentsoft.Office.Word;

namespace Independentsoft.Office.Word.FootnoteEndnote
{
    /// <summary>
    /// Represents footnote separator element.
    /// </summary>
    public class FootnoteEndnoteSeparator : IRunContent
    {

        /// <summary>
        /// Initializes a new instance of the FootnoteEndnoteSeparator class.
        /// </summary>
        public FootnoteEndnoteSeparator()
        {

        }

        /// <summary>
        /// Returns collection of content elements. This collection is always empty.
        /// </summary>
        /// <returns>Collection of content elements</returns>
        public IList<IContentElement> GetContentElements()
        {
            // A fresh list is returned on each call, so a caller that adds to it never changes
            // this element.
            return new List<IContentElement>();
        }

        /// <summary>
        /// Creates a new deep copy of an object.
        /// </summary>
        /// <returns>Cloned object</returns>
        public FootnoteEndnoteSeparator Clone()
        {
            // The separator has no state, so a new instance is already a full copy.
            return new FootnoteEndnoteSeparator();
        }

        /// <summary>
        /// The explicit interface member lets IRunContent callers clone without a cast while the
        /// public Clone keeps its exact return type.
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
            // The element is written empty because the separator has nothing to serialize.
            return ("<w:separator/>");
        }
    }
}
