using Independentsoft.Office.Word.Math;
using Independentsoft.Office.Word.Tables;

namespace Independentsoft.Office.Word
{
    /// <summary>
    /// Specifies an abstract class: MarkupRange.
    /// </summary>
    public abstract class MarkupRange : Markup, IRangeMarkupElement, IRunLevelElement, IBlockContent, IBlockElement, IContentElement, IContentRunContent, IParagraphContent, IRunTrackChangeContent, IMathElement, IRowContent, ICellContent
    {
        /// <summary>
        /// Gets or sets the displaced by custom XML state.
        /// </summary>
        /// <value>The displaced by custom XML state.</value>
        public DisplacedByCustomXml DisplacedByCustomXml
        {
            set { displacedByCustomXml = value; }
            get { return displacedByCustomXml; }
        }
        
        /// <summary>
        /// None means the attribute was not present, and it is not written.
        /// </summary>
        private DisplacedByCustomXml displacedByCustomXml = DisplacedByCustomXml.None;

        /// <summary>
        /// Returns a list of content elements. A content element is a deep component of a document.
        /// </summary>
        /// <returns>a list of <see cref="IContentElement"/> objects</returns>
        public abstract System.Collections.Generic.IList<IContentElement> GetContentElements();

        /// <summary>
        /// Each concrete range returns its own copy. The explicit interface Clone methods below all
        /// forward to it, so one override covers every container type.
        /// </summary>
        internal abstract MarkupRange CreateClone();

        IBlockElement IBlockElement.Clone()
        {
            return CreateClone();
        }

        IRunTrackChangeContent IRunTrackChangeContent.Clone()
        {
            return CreateClone();
        }

        IParagraphContent IParagraphContent.Clone()
        {
            return CreateClone();
        }

        IRowContent IRowContent.Clone()
        {
            return CreateClone();
        }

        ICellContent ICellContent.Clone()
        {
            return CreateClone();
        }

        IMathElement IMathElement.Clone()
        {
            return CreateClone();
        }
    }
}
