/*
 * Holds the reference text of one merged-cell range and writes it as a mergeCell element; Clone
 * copies that one string.
 */
namespace Independentsoft.Office.Spreadsheet
{
    public class MergedCell
    {
        private string reference;

        public MergedCell()
        {
        }

        public MergedCell(string reference)
        {
            this.reference = reference;
        }

        public MergedCell Clone()
        {
            return new MergedCell
            {
                reference = reference
            };
        }

        public override string ToString()
        {
            string attributesValue = "";

            if (reference != null)
            {
                // The reference is written as stored. A null reference gives <mergeCell/>.
                attributesValue = attributesValue + " ref=\"" + reference + "\"";
            }

            return "<mergeCell" + attributesValue + "/>";
        }

        public string Reference
        {
            get => reference;
            set => reference = value;
        }
    }
}
