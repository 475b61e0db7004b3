using System;

namespace Independentsoft.Office.Word
{
    /// <summary>
    /// Specifies an abstract class: MoveBookmark.
    /// </summary>
    public abstract class MoveBookmark : Bookmark
    {
        /// <summary>
        /// Date defaults to DateTime.MinValue, which serializers treat as unset.
        /// </summary>
        private string author;
        private DateTime date;

        /// <summary>
        /// Gets or sets the author that marked this region.
        /// </summary>
        /// <value>The author.</value>
        public string Author
        {
            set { author = value; }
            get { return author; }
        }

        /// <summary>
        /// Gets or sets the date.
        /// </summary>
        /// <value>The date.</value>
        public DateTime Date
        {
            set { date = value; }
            get { return date; }
        }
    }
}
