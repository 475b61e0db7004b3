using System.Collections.Generic;

namespace Independentsoft.Office.Word
{
    /// <summary>
    /// Run content that marks the reference of a comment inside the comment itself (w:annotationRef).
    /// </summary>
    public class AnnotationReference : IRunContent, IContentElement
    {
        public AnnotationReference()
        {
        }

        public IList<IContentElement> GetContentElements()
        {
            return new List<IContentElement>();
        }

        public AnnotationReference Clone()
        {
            return new AnnotationReference();
        }

        IRunContent IRunContent.Clone()
        {
            return Clone();
        }

        public override string ToString()
        {
            return "<w:annotationRef/>";
        }
    }
}
