/*
 * Holds the text of an r attribute for a cellWatch element and writes it as a self-closing tag,
 * escaped through Util.EncodeEscapeCharacters, or with no attribute when it is null.
 */
namespace Independentsoft.Office.Spreadsheet
{
    public class CellWatch
    {
        private string reference;
       
        public CellWatch()
        {

        }

        public CellWatch Clone()
        {
            return new CellWatch() { reference = reference};
        }

        public override string ToString()
        {
            string insert = "";

            if (reference != null)
            {
                insert = insert + " r=\"" + Util.EncodeEscapeCharacters(reference) + "\"";
            }

            return "<cellWatch" + insert + "/>";
        }

        public string Reference
        {
            get { return reference; }
            set { reference = value; }
        }
    }
}
