/*
 * Abstract base for tracked changes that hold run-level content. It implements many content
 * interfaces, so an instance can stand in paragraphs, blocks, table rows and cells, and math.
 * Every interface-specific Clone routes to the one abstract CloneRunTrackChange, so a subclass
 * writes its copy logic only once. The Content property returns the live list, so changes made
 * through it alter this instance.
 */
using System.Collections.Generic;

namespace Independentsoft.Office.Word
{
    public abstract class RunTrackChange : TrackChange, IRunLevelElement, IBlockContent, IBlockElement, IContentElement, IContentRunContent, IParagraphContent, IRunTrackChangeContent, Independentsoft.Office.Word.Math.IMathElement, Independentsoft.Office.Word.Tables.IRowContent, Independentsoft.Office.Word.Tables.ICellContent
    {
        public IList<IRunTrackChangeContent> Content
        {
            get
            {
                return content;
            }
        }

        /// <summary>
        /// Starts empty. It is internal so code in this assembly can fill it directly.
        /// </summary>
        internal IList<IRunTrackChangeContent> content = new List<IRunTrackChangeContent>();

        protected RunTrackChange()
        {
        }

        /// <summary>
        /// Subclasses implement this once. Each explicit Clone below returns its result, typed as
        /// the interface the caller asked for.
        /// </summary>
        internal abstract RunTrackChange CloneRunTrackChange();

        /// <summary>
        /// Returns a list of content elements.
        /// </summary>
        public abstract IList<IContentElement> GetContentElements();

        IBlockElement IBlockElement.Clone()
        {
            return CloneRunTrackChange();
        }

        IRunTrackChangeContent IRunTrackChangeContent.Clone()
        {
            return CloneRunTrackChange();
        }

        Independentsoft.Office.Word.Tables.IRowContent Independentsoft.Office.Word.Tables.IRowContent.Clone()
        {
            return CloneRunTrackChange();
        }

        Independentsoft.Office.Word.Math.IMathElement Independentsoft.Office.Word.Math.IMathElement.Clone()
        {
            return CloneRunTrackChange();
        }

        Independentsoft.Office.Word.Tables.ICellContent Independentsoft.Office.Word.Tables.ICellContent.Clone()
        {
            return CloneRunTrackChange();
        }

        IParagraphContent IParagraphContent.Clone()
        {
            return CloneRunTrackChange();
        }
    }
}
