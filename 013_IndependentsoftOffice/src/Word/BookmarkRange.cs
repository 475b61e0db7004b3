using Independentsoft;

namespace Independentsoft.Office.Word
{
    /// <summary>
    /// Represents an element that encapsulates a range of document contents that can be part of a bookmark.
    /// </summary>
    /// <seealso cref="Independentsoft.Office.Word.Bookmark"/>
    public abstract class BookmarkRange : MarkupRange
    {
        /// <summary>
        /// Minus one marks an unspecified column; the writers omit any column value that is not
        /// above minus one.
        /// </summary>
        private int firstColumn = -1;
        private int lastColumn = -1;

        /// <summary>
        /// Gets or sets the column from which the ranges parent row begins.
        /// The value –1 represents an unspecified column
        /// </summary>
        public int FirstColumn
        {
            get
            {
                return firstColumn;
            }
            set
            {
                firstColumn = value;
            }
        }

        /// <summary>
        /// Gets or sets the column in which the ranges parent row ends.
        /// The value –1 represents an unspecified column.
        /// </summary>
        public int LastColumn
        {
            get
            {
                return lastColumn;
            }
            set
            {
                lastColumn = value;
            }
        }


        protected BookmarkRange()
        {

        }
    }
}
