namespace Independentsoft.Office.Word.Fields
{
    /// <summary>
    /// Represents revision number field. This field inserts the number of times that the document has been saved.
    /// </summary>
    public class RevisionNumber : Field
    {
        /// <summary>
        /// Field code keyword; ToString writes the same literal rather than reading this constant.
        /// </summary>
        private const string name = "REVNUM";

        /// <summary>
        /// Default constructor.
        /// </summary>
        public RevisionNumber()
            : base()
        {
        }

        /// <summary>
        /// Creates new instance of same object.
        /// </summary>
        /// <returns></returns>
        public RevisionNumber Clone()
        {
            // REVNUM has no switches or stored values, so a fresh instance is a full clone.
            return new RevisionNumber();
        }

        internal override Field CloneField()
        {
            return Clone();
        }

        public override string ToString()
        {
            // Always the bare keyword, since this class has nothing else to write.
            return "REVNUM";
        }
    }
}
