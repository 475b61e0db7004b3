namespace Independentsoft.Office.Word
{
    /// <summary>
    /// Specifies anabstract class: Markup .
    /// </summary>
    public abstract class Markup
    {
        /// <summary>
        /// -1 means no id. Derived types write w:id only when the value is 0 or more.
        /// </summary>
        internal long id = -1;

        /// <summary>
        /// Gets or sets the id.
        /// </summary>
        /// <value>The id.</value>
        public long ID
        {
            set { id = value; }
            get { return id; }
        }
    }
}
