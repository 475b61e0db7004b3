using System;
using System.Globalization;

namespace Independentsoft.Office.Spreadsheet
{
    /// <summary>
    /// Represents a dynamic filter criteria.
    /// </summary>
    public class DynamicFilter
    {
        /// <summary>
        /// NaN marks a value as unset, so it is omitted from the markup; 0 is a real value and is
        /// written.
        /// </summary>
        private double maxValue = Double.NaN;
        /// <summary>
        /// None means no type attribute is written.
        /// </summary>
        private DynamicFilterType type = DynamicFilterType.None;
        private double val = Double.NaN;

        /// <summary>
        /// Default constructor.
        /// </summary>
		public DynamicFilter()
        {
        }

        /// <summary>
        /// Creates a new copy of the existing DynamicFilter.
        /// </summary>
        /// <returns>DynamicFilter</returns>
        public DynamicFilter Clone()
        {
            // All fields are value types, so a memberwise copy is a full copy.
            return new DynamicFilter { maxValue = this.maxValue, val = this.val, type = this.type };
        }

        /// <summary>
        /// Returns a string that represents the current DynamicFilter.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Attributes are added only for values that are set; with nothing set the result is a
            // bare dynamicFilter element.
            string attributes = "";

            if (type != DynamicFilterType.None)
            {
                attributes += " type=\"" + SpreadsheetEnumUtil.ParseDynamicFilterType(type) + "\"";
            }

            if (!Double.IsNaN(val))
            {
                // Invariant culture keeps the decimal point regardless of the current culture; for
                // example 2.5 is written as "2.5", never "2,5".
                attributes += " val=\"" + val.ToString(CultureInfo.InvariantCulture) + "\"";
            }

            if (!Double.IsNaN(maxValue))
            {
                attributes += " maxVal=\"" + maxValue.ToString(CultureInfo.InvariantCulture) + "\"";
            }

            return "<dynamicFilter" + attributes + "/>";
        }

        /// <summary>
        /// Gets or sets a Double containing the maximum value that the dynamic filter has determined for the dataset.
        /// </summary>
        public Double MaxValue
        {
            get { return maxValue; }

            set { maxValue = value; }
        }

        /// <summary>
        /// Gets or sets a Double containing the criteria that this dynamic filter represents.
        /// </summary>
        public Double Value
        {
            get { return val; }

            set { val = value; }
        }

        /// <summary>
        /// Gets or sets the type of dynamic filter that is applied to the dataset.
        /// </summary>
        public DynamicFilterType Type
        {
            get { return type; }

            set { type = value; }
        }
    }
}
