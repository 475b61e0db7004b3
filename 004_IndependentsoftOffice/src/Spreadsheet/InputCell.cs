/*
 * Holds one input-cell record (deleted and undone flags, a number format ID, a cell reference and
 * a value) and writes it as a self-closing inputCells element. Clone copies all five fields into a
 * new instance. ToString emits only the attributes that are set, always in the order deleted,
 * numFmtId, r, undone, val.
 */
namespace Independentsoft.Office.Spreadsheet
{
    public class InputCell
    {
        private bool deleted;
        /// <summary>
        /// -1 means no number format. ToString writes numFmtId only for values of 0 or more, so 0
        /// itself is written.
        /// </summary>
        private int numberFormatID                      = -1;
        private string reference;
        private bool undone;

        private string val;

        public InputCell()
        {
        }

        public InputCell Clone()
        {
            return new InputCell
            {
                deleted        = deleted,
                numberFormatID = numberFormatID,
                reference      = reference,
                undone         = undone,
                val            = val
            };
        }

        public override string ToString()
        {
            // Booleans appear as "1" only when true. Strings are escaped and skipped when null, so
            // a fresh instance serializes as <inputCells/>.
            string attributesValue = "";

            if (deleted)
            {
                attributesValue += " deleted=\"1\"";
            }

            if (numberFormatID > -1)
            {
                attributesValue = attributesValue + " numFmtId=\"" + numberFormatID + "\"";
            }

            if (reference != null)
            {
                attributesValue = attributesValue + " r=\"" + Util.EncodeEscapeCharacters(reference) + "\"";
            }

            if (undone)
            {
                attributesValue += " undone=\"1\"";
            }

            if (val != null)
            {
                attributesValue = attributesValue + " val=\"" + Util.EncodeEscapeCharacters(val) + "\"";
            }

            return "<inputCells" + attributesValue + "/>";
        }

        public bool Deleted
        {
            get => deleted;
            set => deleted = value;
        }

        public int NumberFormatID
        {
            get => numberFormatID;
            set => numberFormatID = value;
        }

        public string Reference
        {
            get => reference;
            set => reference = value;
        }

        public bool Undone
        {
            get => undone;
            set => undone = value;
        }

        public string Value
        {
            get => val;
            set => val = value;
        }
    }
}
