using System.Collections.Generic;

namespace Independentsoft.Office.Word.FootnoteEndnote
{
    /// <summary>Specifies the placement of endnote reference marks that are associated with a particular run.</summary>
    public class EndnoteReferenceMark : IRunContent, IContentElement
    {
        /// <summary>
        /// Carries no state: every instance writes the same &lt;w:endnoteRef/&gt; element.
        /// </summary>
        public EndnoteReferenceMark()
        {
        }

        /// <summary>Returns a collection of IContentElement objects.</summary>
        public IList<IContentElement> GetContentElements()
        {
            // Has no child elements, so this always returns a new empty list.
            return new List<IContentElement>();
        }

        /// <summary>Creates a new EndnoteReferenceMark that is a copy of the current instance.</summary>
        /// <returns>A new EndnoteReferenceMark that is a copy of this instance.</returns>
        public EndnoteReferenceMark Clone()
        {
            // With no fields to copy, a fresh instance is a complete copy.
            return new EndnoteReferenceMark();
        }

        IRunContent IRunContent.Clone()
        {
            return Clone();
        }

        /// <summary>Returns a string that represents the current object.</summary>
        /// <returns>A string that represents the current object.</returns>
        public override string ToString()
        {
            return "<w:endnoteRef/>";
        }
    }
}
