namespace Independentsoft.Office.Odf
{
    /// <summary>
    /// Represents a soft page break.
    /// </summary>
    public class SoftPageBreak : ITextContent, IIndexContent, IContentElement, ICellContent, IParagraphContent
    {
        /// <summary>
        /// Creates a new empty soft page break.
        /// </summary>
        public SoftPageBreak()
        {
        }
        
        /// <summary>
        /// Returns a new empty list on every call; changes to it have no effect on this element.
        /// </summary>
        public System.Collections.Generic.IList<IContentElement> GetContentElements()
        {
            return new System.Collections.Generic.List<IContentElement>();
        }

        private IContentElement parent;
        public IContentElement GetParent()
        {
            return parent;
        }

        void IContentElement.SetParent(IContentElement parent)
        {
            this.parent = parent;
        }

        /// <summary>
        /// Creates a copy of the soft page break.
        /// </summary>
        /// <returns>Copy of the soft page break.</returns>
        public SoftPageBreak Clone()
        {
            // The clone is a new, unparented instance, because there is no state to copy.
            return new SoftPageBreak();
        }

        ITextContent ITextContent.Clone()
        {
            return Clone();
        }

        ICellContent ICellContent.Clone()
        {
            return Clone();
        }

        IParagraphContent IParagraphContent.Clone()
        {
            return Clone();
        }
        
        IIndexContent IIndexContent.Clone()
        {
            return Clone();
        }

        /// <summary>
        /// Returns a String representation of the soft page breaks's xml representation.
        /// </summary>
        /// <returns>A String representation of the soft page break's xml representation.</returns>
        public override string ToString()
        {
            return "<text:soft-page-break/>"; 
        }
    }
}
