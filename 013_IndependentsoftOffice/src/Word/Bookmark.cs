using Independentsoft;

namespace Independentsoft.Office.Word
{
    /// <summary>
    /// Delimits a range of document contents or identifies a point in the document (a bookmark)
    /// </summary>
    /// <remarks>
    /// <para xml:lang="en-us">
    /// To view more complete descriptions, examples, open the Word Programmer's Reference installed with Visual Studio, and search for "bookmark (WordprocessingML)".
    /// </para>
    /// </remarks>
    /// <seealso cref="Independentsoft.Office.Word.BookmarkRange"/>
    public abstract class Bookmark : BookmarkRange
    {
        /// <summary>
        /// Holds the bookmark's name as read from the w:name attribute; it stays null when the
        /// attribute is absent, and BookmarkStart then writes no name element.
        /// </summary>
        private string name;

        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }

        protected Bookmark()
        {

        }
    }
}
