namespace Independentsoft.Office.Spreadsheet.Comments
{
    /// <summary>
    /// Represents the author of a particular comment.
    /// </summary>
    public class Author
    {
        private string name;

        public Author()
        {
        }

        public Author(string name)
        {
            this.name = name;
        }

        /// <summary>
        /// The name is a string, so copying the reference is enough for an independent clone.
        /// </summary>
        public Author Clone()
        {
            return new Author() { name = name };
        }

        public override string ToString()
        {
            // A null name is passed to Util.Encode as it stands; element content is encoded, so
            // markup characters in a name do not break the XML.
            return "<author>" + Util.Encode(name) + "</author>";
        }

        /// <summary>
        /// Specifies the name of the author of a given comment.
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
