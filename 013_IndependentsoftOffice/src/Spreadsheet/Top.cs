using System;
using System.Globalization;
using Independentsoft.Office;

namespace Independentsoft.Office.Spreadsheet
{
    /// <summary>
    /// Represents running the sort with the top values.
    /// </summary>
    public class Top
    {
        private bool percent;
        private bool descending = true;
        /// <summary>
        /// -1 is the unset marker for both numbers; ToString writes an attribute only when the
        /// value is greater than -1.
        /// </summary>
        private double filterValue = -1;
        private double cellValue = -1;

        /// <summary>
        /// Creates new top options.
        /// </summary>
        public Top()
        {

        }

        /// <summary>
        /// Creates a copy of Top.
        /// </summary>
        /// <returns></returns>
        public Top Clone()
        {
            Top clone = new Top();

            clone.filterValue = filterValue;
            clone.percent = percent;
            clone.descending = descending;
            clone.cellValue = cellValue;

            return clone;
        }

        /// <summary>
        /// Returns a System.String that represents the Top.
        /// </summary>
        /// <returns>A System.String that represents the Top.</returns>
        public override string ToString()
        {
            string value = "";

            // Numbers are written with the invariant culture, so 12.5 always becomes "12.5" and
            // never "12,5". For example, FilterValue 10 gives filterVal="10".
            if (filterValue > -1)
            {
                value += " filterVal=\"" + filterValue.ToString(System.Globalization.CultureInfo.InvariantCulture) + "\"";
            }

            // Value is written as the val attribute, and FilterValue as filterVal.
            if (cellValue > -1)
            {
                value = value + " val=\"" + cellValue.ToString(System.Globalization.CultureInfo.InvariantCulture) + "\"";
            }

            if (percent)
            {
                value += " percent=\"1\"";
            }

            // The top attribute appears only when this flag is off, and then only as "0"; with the
            // flag set the attribute is omitted.
            if (!descending)
            {
                value += " top=\"0\"";
            }

            // With every field left at its default, the output is a bare top10 element with no
            // attributes.
            return "<top10" + value + "/>";
        }

        /// <summary>
        /// Gets or sets value.
        /// </summary>
        public double FilterValue
        {
            get { return filterValue; }
            set { filterValue = value; }
        }

        ///<summary>
        /// Gets or sets the filter value.
        /// </summary>
        public double Value
        {
            get { return cellValue; }
            set { cellValue = value; }
        }

        /// <summary>
        /// Gets or sets whether the filter is by percent.
        /// </summary>
        public bool FilterByPercent
        {
            get { return percent; }
            set { percent = value; }
        }

        /// <summary>
        /// Gets or sets whether it is the top or bottom values. If true then top values otherwise bottom values.
        /// </summary>
        public bool IsTopOrder
        {
            get { return descending; }
            set { descending = value; }
        }
    }
}
