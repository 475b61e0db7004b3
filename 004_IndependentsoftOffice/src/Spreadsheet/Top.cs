/*
 * Models a top-10 auto-filter setting and writes it as a top10 element. double.NaN marks
 * FilterValue and Value as unset, and ToString writes only attributes that differ from the
 * defaults.
 */
namespace Independentsoft.Office.Spreadsheet
{
    public class Top
    {
        private bool filterByPercent = false;
        /// <summary>
        /// NaN means unset; NaN never equals itself, so the code tests it with double.IsNaN.
        /// </summary>
        private double filterValue = double.NaN;
        private bool isTopOrder = true;
        private double val = double.NaN;

        public Top()
        {
        }

        public double FilterValue
        {
            get { return filterValue; }
            set { this.filterValue = value; }
        }

        public double Value
        {
            get { return val; }
            set { this.val = value; }
        }

        public bool FilterByPercent
        {
            get { return filterByPercent; }
            set { this.filterByPercent = value; }
        }

        public bool IsTopOrder
        {
            get { return isTopOrder; }
            set { this.isTopOrder = value; }
        }

        public Top Clone()
        {
            return new Top()
            {
                filterValue = this.filterValue,
                filterByPercent = this.filterByPercent,
                isTopOrder = this.isTopOrder,
                val = this.val
            };
        }

        public override string ToString()
        {
            string tmpStr = "";

            if (!double.IsNaN(filterValue))
            {
                // Invariant culture keeps the decimal separator a period whatever the current
                // culture, so 12.5 is written as 12.5 and not 12,5.
                tmpStr += " filterVal=\"" + filterValue.ToString(System.Globalization.CultureInfo.InvariantCulture) + "\"";
            }

            if (!double.IsNaN(val))
            {
                tmpStr += " val=\"" + val.ToString(System.Globalization.CultureInfo.InvariantCulture) + "\"";
            }

            // Example: FilterValue 10 with FilterByPercent set writes <top10 filterVal="10"
            // percent="1"/>, while a new Top writes <top10/>.
            if (filterByPercent)
            {
                tmpStr += " percent=\"1\"";
            }

            // Top order is the default, so top="0" is written only for bottom order.
            if (!isTopOrder)
            {
                tmpStr += " top=\"0\"";
            }

            return "<top10" + tmpStr + "/>";
        }
    }
}
