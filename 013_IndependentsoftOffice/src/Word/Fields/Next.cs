namespace Independentsoft.Office.Word.Fields
{
    /// <summary>
    /// NEXT field code, which takes no arguments.
    /// </summary>
    public class Next : Field
    {
        const string name = "NEXT";

        public Next()
        {
        }

        /// <summary>
        /// Creates a new cloned copy of the object.
        /// </summary>
        public Next Clone()
        {
            // There is no state to copy, so a new instance is an exact clone.
            return new Next();
        }

        internal override Field CloneField()
        {
            return Clone();
        }

        public override string ToString()
        {
            return "NEXT";
        }
    }
}
