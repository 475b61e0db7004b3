using System.Collections.Generic;
using Independentsoft.Office.Word;

namespace Independentsoft.Office.Word.FootnoteEndnote
{
    /// <summary>
    /// Run content that marks the continuation separator of footnotes or endnotes (w:continuationSeparator).
    /// </summary>
    public class ContinuationSeparator : IRunContent, IContentElement
    {
        public ContinuationSeparator()
        {
        }

        public IList<IContentElement> GetContentElements()
        {
            return new List<IContentElement>();
        }

        public ContinuationSeparator Clone()
        {
            return new ContinuationSeparator();
        }

        IRunContent IRunContent.Clone()
        {
            return Clone();
        }

        public override string ToString()
        {
            return "<w:continuationSeparator/>";
        }
    }
}
