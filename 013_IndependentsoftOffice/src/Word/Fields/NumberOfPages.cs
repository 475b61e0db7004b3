namespace Independentsoft.Office.Word.Fields
{
    /// <summary>
    /// NUMPAGES field code, written without arguments or format switches.
    /// </summary>
    public class NumberOfPages : Field
    {
        const string name = "NUMPAGES";

        // Constructors
        public NumberOfPages()
        {
        }

        /// <summary>
        /// Creates a new cloned copy of the object.
        /// </summary>
        public NumberOfPages Clone()
        {
            // There is no state to copy, so a new instance is an exact clone.
            return new NumberOfPages();
        }

        internal override Field CloneField()
        {
            return Clone();
        }

        public override string ToString()
        {
            return "NUMPAGES";
        }
    }
}
