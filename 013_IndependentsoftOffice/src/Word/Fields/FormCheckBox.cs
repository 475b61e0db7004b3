/*
 * A check-box form field has no settings of its own, so Clone just makes a new instance and the
 * field code is the bare keyword.
 */
namespace Independentsoft.Office.Word.Fields
{
    public class FormCheckBox : Field
    {
        private const string name = "FORMCHECKBOX";

        public FormCheckBox()
        {
        }

        public FormCheckBox Clone()
        {
            return new FormCheckBox();
        }

        internal override Field CloneField()
        {
            return Clone();
        }

        public override string ToString()
        {
            return "FORMCHECKBOX";
        }
    }
}
