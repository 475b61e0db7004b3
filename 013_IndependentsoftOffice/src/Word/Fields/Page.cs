namespace Independentsoft.Office.Word.Fields
{
    /// <summary>
    /// Represents page number field. This field inserts the page number of the page on which this field is displayed.
    /// </summary>
    public class Page : Field
    {
        /// <summary>
        /// Field code keyword; ToString writes the same literal rather than reading this constant.
        /// </summary>
        private const string name = "PAGE";

        /// <summary>
        /// Default constructor.
        /// </summary>
        public Page()
            : base()
        {
        }

        /// <summary>
        /// Creates new instance of same object.
        /// </summary>
        /// <returns></returns>
        public Page Clone()
        {
            // Page holds no switches or state of its own, so a fresh instance is a complete copy.
            return new Page();
        }

        internal override Field CloneField()
        {
            return Clone();
        }

        public override string ToString()
        {
            return "PAGE";
        }
    }
}
