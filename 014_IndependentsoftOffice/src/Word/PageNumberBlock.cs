namespace Independentsoft.Office.Word
{
    /// <summary>
    /// Represents page number block.
    /// </summary>
    public class PageNumberBlock : IRunContent, IContentElement
    {
        /// <summary>
        /// Constructs new PageNumberBlock instance.
        /// </summary>
        public PageNumberBlock()
        {
        }

        /// <summary>
        /// Gets content elements.
        /// </summary>
        public System.Collections.Generic.IList<IContentElement> GetContentElements()
        {
            // Always returns a new empty list, since this marker carries no child content.
            return new System.Collections.Generic.List<IContentElement>();
        }

        /// <summary>
        /// Creates a new copy of this PageNumberBlock element.
        /// </summary>
        public PageNumberBlock Clone()
        {
            // With no fields to copy, a new instance is an independent and complete copy.
            return new PageNumberBlock();
        }

        IRunContent IRunContent.Clone()
        {
            return Clone();
        }

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        public override string ToString()
        {
            // The display text is looked up in the string table, so every instance reports the
            // same text.
            return StringTable.GetString(45324);
        }
    }
}
