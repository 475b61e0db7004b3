namespace Independentsoft.Office.Word.Fields
{
    /// <summary>
    /// Represents private field.
    /// </summary>
    public class Private : Field
    {
        /// <summary>
        /// Field code keyword; ToString writes the same literal rather than reading this constant.
        /// </summary>
        private const string name = "PRIVATE";

        /// <summary>
        /// Default constructor.
        /// </summary>
        public Private()
            : base()
        {
        }

        /// <summary>
        /// Creates new instance of same object.
        /// </summary>
        /// <returns></returns>
        public Private Clone()
        {
            // PRIVATE keeps no data in this class, so a new empty instance serves as its copy.
            return new Private();
        }

        internal override Field CloneField()
        {
            return Clone();
        }

        public override string ToString()
        {
            return "PRIVATE";
        }
    }
}
