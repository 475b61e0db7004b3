namespace Independentsoft.Office.Spreadsheet.Comments
{
    /// <summary>
    /// Represents a Spreadsheet Author instance.
    /// </summary>
    public class Author
    {
        private string name;

        /// <summary>
        /// Creates a new spreadsheet author.
        /// </summary>
        public Author()
        {
        }

        /// <summary>
        /// Creates a new spreadsheet author.
        /// </summary>
        /// <param name="name">Name</param>
        public Author(string name)
        {
            this.name = name;
        }

        /// <summary>
        /// Creates a new spreadsheet author that is a copy of the current instance.
        /// </summary>
        /// <returns>A new spreadsheet author that is a copy of this instance.</returns>
        public Author Clone()
        {
            Author author = new Author();

            author.name = name;

            return author;
        }

        /// <summary>
        /// Gets a string that represents the current object.
        /// </summary>
        /// <returns>A string that represents the current object.</returns>
        public override string ToString()
        {
            // The name goes into element text, so it is escaped; markup characters in a name
            // cannot break the document.
            return "<author>" + Util.EncodeEscapeCharacters(name) + "</author>";
        }

        /// <summary>
        /// Gets or sets the author name.
        /// </summary>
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
    }
}
