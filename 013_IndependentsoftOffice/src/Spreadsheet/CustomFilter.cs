/*
 * Holds one filter criterion, an operator and a text value, and writes it as a self-closing
 * customFilter element. Either attribute is left out when its field is unset. Clone copies both
 * fields into a new instance.
 */
namespace Independentsoft.Office.Spreadsheet
{
    /// <summary>
	/// Represents a custom filter.
	/// </summary>
    public class CustomFilter
    {
        /// <summary>
        /// None means no operator attribute is written by ToString.
        /// </summary>
        private FilterOperator filterOperator = FilterOperator.None;
        private string value;

        /// <summary>
        /// Default constructor.
        /// </summary>
        public CustomFilter()
        {
        }

        /// <summary>
        /// FilterOperator enum that represents filter operator.
        /// </summary>
        public FilterOperator FilterOperator
        {
            get
            {
                return filterOperator;
            }
            set
            {
                filterOperator = value;
            }
        }

        /// <summary>
        /// Value of custom filter.
        /// </summary>
        public string Value
        {
            get
            {
                return value;
            }
            set
            {
                this.value = value;
            }
        }

        public CustomFilter Clone()
        {
            CustomFilter customFilter = new CustomFilter();
            customFilter.filterOperator = this.filterOperator;
            customFilter.value = this.value;

            return customFilter;
        }

        public override string ToString()
        {
            string attributes = "";

            if (filterOperator != FilterOperator.None)
            {
                attributes = attributes + " operator=\"" + Utils.FilterOperatorToString(filterOperator) + "\"";
            }

            // A null value leaves out the val attribute. Any other value is escaped through
            // Utils.Escape before it goes into the quoted attribute.
            if (value != null)
            {
                attributes = attributes + " val=\"" + Utils.Escape(value) + "\"";
            }

            return "<customFilter" + attributes + "/>";
        }
    }
}
