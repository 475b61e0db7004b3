/*
 * A drop-down form field holds no fields here, so Clone builds a fresh instance and ToString
 * returns only the FORMDROPDOWN keyword as its code.
 */
namespace Independentsoft.Office.Word.Fields
{
    public class FormDropDownList : Field
    {
        private const string name = "FORMDROPDOWN";

        public FormDropDownList()
        {
        }

        public FormDropDownList Clone()
        {
            return new FormDropDownList();
        }

        internal override Field CloneField()
        {
            return Clone();
        }

        public override string ToString()
        {
            return "FORMDROPDOWN";
        }
    }
}
