/*
 * Holds a named cell range as four plain strings (name, range address, base cell address and
 * usable-as value) and writes it as a self-closing table:named-range element. CloneNamedElement
 * exposes Clone through the NamedElement base so collections of mixed named items can be copied.
 */
namespace Independentsoft.Office.Odf
{
    public class NamedRange : NamedElement
    {
        private string name;
        private string cellRangeAddress;
        private string baseCellAddress;
        private string rangeUsableAs;

        public NamedRange()
        {
        }

        public NamedRange(string name)
        {
            this.name = name;
        }

        /// <summary>
        /// Copies the four strings, which make up the whole state.
        /// </summary>
        public NamedRange Clone()
        {
            NamedRange namedRange = new NamedRange();
            namedRange.name = name;
            namedRange.cellRangeAddress = cellRangeAddress;
            namedRange.baseCellAddress = baseCellAddress;
            namedRange.rangeUsableAs = rangeUsableAs;

            return namedRange;
        }

        public override NamedElement CloneNamedElement()
        {
            return Clone();
        }

        /// <summary>
        /// Writes nothing unless both the range address and the name are non-empty. With only those
        /// two set, the output is one element carrying table:name and table:cell-range-address. The
        /// base address and usable-as attributes are added only when non-null.
        /// </summary>
        public override string ToString()
        {
            if (cellRangeAddress == null || cellRangeAddress.Length == 0)
            {
                return "";
            }

            if (name == null || name.Length == 0)
            {
                return "";
            }

            string attributesString = "";

            if (name != null)
            {
                attributesString += " table:name=\"" + Util.EncodeEscapeCharacters(name) + "\"";
            }

            if (cellRangeAddress != null)
            {
                attributesString += " table:cell-range-address=\"" + Util.EncodeEscapeCharacters(cellRangeAddress) + "\"";
            }

            if (baseCellAddress != null)
            {
                attributesString += " table:base-cell-address=\"" + Util.EncodeEscapeCharacters(baseCellAddress) + "\"";
            }

            if (rangeUsableAs != null)
            {
                attributesString += " table:range-usable-as=\"" + Util.EncodeEscapeCharacters(rangeUsableAs) + "\"";
            }

            return "<table:named-range" + attributesString + "/>";
        }

        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }

        /// <summary>
        /// Written out as-is apart from escaping; the address format is not checked here.
        /// </summary>
        public string CellRangeAddress
        {
            get
            {
                return cellRangeAddress;
            }
            set
            {
                cellRangeAddress = value;
            }
        }

        public string BaseCellAddress
        {
            get
            {
                return baseCellAddress;
            }
            set
            {
                baseCellAddress = value;
            }
        }

        public string RangeUsableAs
        {
            get
            {
                return rangeUsableAs;
            }
            set
            {
                rangeUsableAs = value;
            }
        }
    }
}
