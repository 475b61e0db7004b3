namespace Independentsoft.Exchange
{
    /// <summary>
    /// Represents an order for groups and group membership. 
    /// </summary>
    public class GroupBy : IGroupBy
    {
        private PropertyPath propertyPath;
        private SortDirection order;
        private AggregateOn aggregateOn;

        public GroupBy()
        {

        }

        /// <summary>
        /// Create a new instance.
        /// </summary>
        /// <param name="propertyPath">The property path.</param>
        public GroupBy(PropertyPath propertyPath)
        {
            this.propertyPath = propertyPath;
        }

        /// <summary>
        /// Create a new instance.
        /// </summary>
        /// <param name="propertyPath">The property path.</param>
        /// <param name="order">The sort order.</param>
        public GroupBy(PropertyPath propertyPath, SortDirection order)
        {
            this.propertyPath = propertyPath;
            this.order = order;
        }

        /// <summary>
        /// Create a new instance.
        /// </summary>
        /// <param name="propertyPath">The property path.</param>
        /// <param name="aggregateOn">The aggregateOn value.</param>
        public GroupBy(PropertyPath propertyPath, AggregateOn aggregateOn)
        {
            this.propertyPath = propertyPath;
            this.aggregateOn = aggregateOn;
        }

        /// <summary>
        /// Create a new instance.
        /// </summary>
        /// <param name="propertyPath">The property path.</param>
        /// <param name="order">The sort order.</param>
        /// <param name="aggregateOn">The aggregateOn value.</param>
        public GroupBy(PropertyPath propertyPath, SortDirection order, AggregateOn aggregateOn)
        {
            this.propertyPath = propertyPath;
            this.order = order;
            this.aggregateOn = aggregateOn;
        }

        /// <summary>
        /// Returns a string representation of the GroupBy object.
        /// </summary>
        /// <returns>A string representation of the GroupBy object.</returns>
        public override string ToString()
        {
            // The Order value is written with no quotes around it, so the attribute text depends
            // entirely on what Util.SortDirectionToString returns; with the default constructor,
            // order is the default enum value, not an unset state.
            string s = "<t:GroupBy Order=" + Util.SortDirectionToString(order) + ">";

            // A null property path is left out, so the element can be written with no child path
            // at all.
            if (propertyPath != null)
            {
                s = s + propertyPath.ToString();
            }

            // The aggregateOn child is written only when it is set and always follows the property
            // path, matching the order in which the elements are appended.
            if (aggregateOn != null)
            {
                s = s + aggregateOn.ToString();
            }

            s = s + "</t:GroupBy>";

            return s;
        }

        /// <summary>
        /// Gets or sets the group by property path.
        /// </summary>
        public PropertyPath PropertyPath
        {
            get { return propertyPath; }
            set { propertyPath = value; }
        }

        /// <summary>
        /// Gets or sets the sort order.
        /// </summary>
        public SortDirection Order
        {
            get { return order; }
            set { order = value; }
        }

        /// <summary>
        /// Gets or sets aggregateOn function.
        /// </summary>
        public AggregateOn AggregateOn
        {
            get { return aggregateOn; }
            set { aggregateOn = value; }
        }
    }
}
