using System;

namespace Independentsoft.Office.Spreadsheet
{
    /// <summary>
    /// Represents a color filter
    /// </summary>
	public class ColorFilter
    {
        /// <summary>
        /// formatID is written as dxfId. A value of -1 or less leaves the attribute out, so index 0
        /// is still written.
        /// </summary>
        private bool cellColor;
        private int formatID = -1;

        /// <summary>
        /// Creates a new color filter class
        /// </summary>
        public ColorFilter()
        {

        }

        /// <summary>
        /// Clones a color filter
        /// </summary>
        /// <returns>A copy of the current color filter</returns>
        public ColorFilter Clone()
        {
            return new ColorFilter
            {
                cellColor = this.cellColor,
                formatID = this.formatID
            };
        }

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>A string that represents the current object.</returns>
        public override String ToString()
        {
            string xml = "";

            if (cellColor)
            {
                xml += " cellColor=\"1\"";
            }

            if (formatID > -1)
            {
                xml += " dxfId=\"" + formatID.ToString() + "\"";
            }

            return "<colorFilter" + xml + "/>";
        }

        public bool CellColor
        {
            get { return cellColor; }
            set { cellColor = value; }
        }

        public int FormatID
        {
            get { return formatID; }
            set { formatID = value; }
        }
    }
}
