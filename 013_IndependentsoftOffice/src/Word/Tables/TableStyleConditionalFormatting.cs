using System;

namespace Independentsoft.Office.Word.Tables
{
    /// <summary>
    /// Specifies table cond formatting properties.
    /// </summary>
    public class TableStyleConditionalFormatting
    {
        private bool firstRow;
        private bool lastRow;
        private bool firstColumn;
        private bool lastColumn;
        private bool noRowBanding;
        private bool noColumnBanding;

        /// <summary>
        /// Initializes a new instance of the TableStyleConditionalFormatting class.
        /// </summary>
        public TableStyleConditionalFormatting()
        {
        }

        /// <summary>
        /// Initializes a new instance of the TableStyleConditionalFormatting class with the specified value.
        /// </summary>
        /// <param name="value">A cond formatting value.</param>
        public TableStyleConditionalFormatting(string value)
        {
            // The value is read as hexadecimal, so "04A0" gives 1184. Null gives zero and sets
            // nothing, while text that is not hexadecimal throws FormatException.
            int val = Convert.ToInt32(value, 16);

            // Bits are tested from the highest down, and each one found is subtracted so the lower
            // tests see only the rest. For 1184: 1024 sets no column banding, the remaining 160 is
            // below 512 and 256, 128 sets first column, and the last 32 sets first row.
            if (val >= 1024)
            {
                noColumnBanding = true;
                val = val - 1024;
            }

            if (val >= 512)
            {
                noRowBanding = true;
                val = val - 512;
            }

            if (val >= 256)
            {
                lastColumn = true;
                val = val - 256;
            }

            if (val >= 128)
            {
                firstColumn = true;
                val = val - 128;
            }

            // Bits below 32 are ignored. Bits above 1024 are not subtracted first and make every
            // flag test true, so the order of these tests must be kept.
            if (val >= 64)
            {
                lastRow = true;
                val = val - 64;
            }

            // No subtraction is needed here, because no lower bit is read after this test.
            if (val >= 32)
            {
                firstRow = true;
            }
        }

        /// <summary>
        /// Gets a deep copy of the current object.
        /// </summary>
        /// <returns>A deep copy of the current object.</returns>
        public TableStyleConditionalFormatting Clone()
        {
            TableStyleConditionalFormatting copy = new TableStyleConditionalFormatting();
            copy.firstColumn = firstColumn;
            copy.firstRow = firstRow;
            copy.lastColumn = lastColumn;
            copy.lastRow = lastRow;
            copy.noColumnBanding = noColumnBanding;
            copy.noRowBanding = noRowBanding;

            return copy;

        }

        /// <summary>
        /// Gets a string that represents the current object.
        /// </summary>
        /// <returns>A string that represents the current object.</returns>
        public override string ToString()
        {
            // This rebuilds the same bit weights the constructor reads, so a value written here
            // and parsed back gives the same six flags.
            int returnValue = 0;

            if (firstRow == true)
            {
                returnValue = returnValue + 32;
            }

            if (lastRow == true)
            {
                returnValue = returnValue + 64;
            }

            if (firstColumn == true)
            {
                returnValue = returnValue + 128;
            }

            if (lastColumn == true)
            {
                returnValue = returnValue + 256;
            }

            if (noRowBanding == true)
            {
                returnValue = returnValue + 512;
            }

            if (noColumnBanding == true)
            {
                returnValue = returnValue + 1024;
            }

            // The value is written as four upper-case hex digits. First row plus first column
            // gives 160, written as "00A0".
            string hexValue = Convert.ToString(returnValue, 16).PadLeft(4, '0').ToUpper();

            // The packed value and the six separate attributes are written together, and both come
            // from the same fields.
            string returnString = " w:val=\"" + hexValue + "\"";
            returnString += " w:firstRow=\"" + (firstRow == true ? "1" : "0") + "\"";
            returnString += " w:lastRow=\"" + (lastRow == true ? "1" : "0") + "\"";
            returnString += " w:firstColumn=\"" + (firstColumn == true ? "1" : "0") + "\"";
            returnString += " w:lastColumn=\"" + (lastColumn == true ? "1" : "0") + "\"";
            returnString += " w:noHBand=\"" + (noRowBanding == true ? "1" : "0") + "\"";
            returnString += " w:noVBand=\"" + (noColumnBanding == true ? "1" : "0") + "\"";

            return "<w:tblLook" + returnString + "/>";
        }

        /// <summary>
        /// Gets or sets the value indicating whether or not to apply the first row formatting.
        /// </summary>
        public bool ApplyFirstRow
        {
            get
            {
                return firstRow;
            }
            set
            {
                firstRow = value;
            }
        }

        /// <summary>
        /// Gets or sets the value indicating whether or not to apply the last row formatting.
        /// </summary>
        public bool ApplyLastRow
        {
            get
            {
                return lastRow;
            }
            set
            {
                lastRow = value;
            }
        }

        /// <summary>
        /// Gets or sets the value indicating whether or not to apply the first column formatting.
        /// </summary>
        public bool ApplyFirstColumn
        {
            get
            {
                return firstColumn;
            }
            set
            {
                firstColumn = value;
            }
        }

        /// <summary>
        /// Gets or sets the value indicating whether or not to apply the last column formatting.
        /// </summary>
        public bool ApplyLastColumn
        {
            get
            {
                return lastColumn;
            }
            set
            {
                lastColumn = value;
            }
        }

        /// <summary>
        /// Gets or sets the value indicating whether or not to skip the row banding formatting.
        /// </summary>
        public bool DoNotApplyRowBanding
        {
            get
            {
                return noRowBanding;
            }
            set
            {
                noRowBanding = value;
            }
        }

        /// <summary>
        /// Gets or sets the value indicating whether or not to skip the column banding formatting.
        /// </summary>
        public bool DoNotApplyColumnBanding
        {
            get
            {
                return noColumnBanding;
            }
            set
            {
                noColumnBanding = value;
            }
        }
    }
}
