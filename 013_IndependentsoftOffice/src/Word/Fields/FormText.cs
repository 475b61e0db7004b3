/*
 * Represents the FORMTEXT field, which carries no arguments or switches, so cloning yields a fresh
 * instance and ToString returns the bare keyword.
 */
namespace Independentsoft.Office.Word.Fields
{
    public class FormText : Field
    {
        const string name = "FORMTEXT";

        public FormText()
        {
        }

        /// <summary>
        /// Creates a new cloned copy of the object.
        /// </summary>
        public FormText Clone()
        {
            return new FormText();
        }

        internal override Field CloneField()
        {
            return Clone();
        }

        public override string ToString()
        {
            return "FORMTEXT";
        }
    }
}
