namespace Independentsoft.Graph.Sites
{
    /// <summary>
    /// Represents a field value of a list item
    /// </summary>
    public class ListItemField
    {
        /// <summary>
        /// The name of the field.
        /// </summary>
        public string Name;

        /// <summary>
        /// The value of the field.
        /// </summary>
        public string Value;

        /// <summary>
        /// Initializes a new instance of the ListItemField class.
        /// </summary>
        public ListItemField()
        {
        }

        /// <summary>
        /// Returns String that represents the current object.
        /// </summary>
        /// <returns>A string that represents the current object.</returns>
        public override string ToString()
        {
            // A null Name or Value appears as an empty string, for example ": 5".
            return Name + ": " + Value;
        }
    }
}
