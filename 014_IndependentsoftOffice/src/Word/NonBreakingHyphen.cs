namespace Independentsoft.Office.Word
{
    /// <summary>
    /// Represents non breaking hyphen.
    /// </summary>
    public class NonBreakingHyphen : IRunContent, IContentElement
    {
        /// <summary>
        /// Constructs new NonBreakingHyphen instance.
        /// </summary>
        public NonBreakingHyphen()
        {
        }

        /// <summary>
        /// Gets content elements.
        /// </summary>
        public System.Collections.Generic.IList<IContentElement> GetContentElements()
        {
            // A new empty list is returned on each call, so callers may add to it without
            // affecting this element or other callers.
            return new System.Collections.Generic.List<IContentElement>();
        }

        /// <summary>
        /// Creates a new copy of this NonBreakingHyphen element.
        /// </summary>
        public NonBreakingHyphen Clone()
        {
            // The element holds no state, so a fresh instance is a complete copy and shares
            // nothing with the original.
            return new NonBreakingHyphen();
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
            // The display text comes from the shared string table rather than from any field of
            // this element.
            return StringTable.GetString(45371);
        }
    }
}
