namespace Independentsoft.Exchange
{
    /// <summary>
    /// Identifies a property in an item or folder.
    /// </summary> 
    public class UnindexedPropertyPath : PropertyPath
    {
        private string uri;

        /// <summary>
        /// Initializes a new instance of the UnindexedPropertyPath class.
        /// </summary>
        public UnindexedPropertyPath()
        {

        }

        /// <summary>
        /// Initializes a new instance of the UnindexedPropertyPath class.
        /// </summary>
        /// <param name="uri">The URI of the property.</param>
        public UnindexedPropertyPath(string uri)
        {
            this.uri = uri;
        }

        /// <summary>
        /// Converts this object to its XML representation.
        /// </summary>
        /// <returns>The XML representation of this object.</returns>
        public override string ToString()
        {
            return "<t:UnindexedFieldURI FieldURI=\"" + uri + "\" />";
        }

        /// <summary>
        /// Gets or sets the URI of the property.
        /// </summary>
        public string Uri
        {
            get
            {
                return uri;
            }
            set
            {
                uri = value;
            }
        }
    }
}
