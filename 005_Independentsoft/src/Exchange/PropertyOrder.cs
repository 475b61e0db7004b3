using System;

namespace Independentsoft.Exchange
{
    /// <summary>
    /// States the property on which to sort and provides values that specify how to sort a column.
    /// </summary>
    public class PropertyOrder
    {
        /// <summary>
        /// When this is null, ToString writes an empty FieldOrder element with no path inside it.
        /// </summary>
        private PropertyPath propertyPath;
        /// <summary>
        /// Left unset, this holds the enum's zero value, which is what the one-argument constructor
        /// writes as the sort direction.
        /// </summary>
        private SortDirection order;

        /// <summary>
        /// Initializes a new PropertyOrder.
        /// </summary>
        public PropertyOrder()
        {

        }

        /// <summary>
        /// Initializes a new PropertyOrder with specified property path.
        /// </summary>
        /// <param name="propertyPath">FieldURI element that defines the property to sort on. Under default ascending sort order, items will sort as A, B, C, D. Under default descending sort order, items will sort as D, C, B, A.</param>
        public PropertyOrder(PropertyPath propertyPath)
        {
            this.propertyPath = propertyPath;
        }

        /// <summary>
        /// Initializes a new PropertyOrder with specified property path and sort direction.
        /// </summary>
        /// <param name="propertyPath">FieldURI element that defines the property to sort on. Under default ascending sort order, items will sort as A, B, C, D. Under default descending sort order, items will sort as D, C, B, A.</param>
        /// <param name="order">Ascending or descending sort order.</param>
        public PropertyOrder(PropertyPath propertyPath, SortDirection order)
        {
            this.propertyPath = propertyPath;
            this.order = order;
        }

        /// <summary>
        /// Returns a String that represents the PropertyOrder.
        /// </summary>
        /// <returns>A String that represents the PropertyOrder.</returns>
        public override string ToString()
        {
            // Order is always written, even when no path is set, so the element never lacks its
            // direction attribute.
            String tmp = "<t:FieldOrder Order=\"" + EnumConverter.SortDirectionToString(order) + "\">";

            if (propertyPath != null)
            {
                // The path writes its own XML, so any PropertyPath subclass can be nested inside
                // FieldOrder.
                tmp += propertyPath.ToString();
            }
            
            tmp += "</t:FieldOrder>";

            return tmp;
        }

        /// <summary>
        /// Identifies a property on which to sort. It is an abstract base type defining the set of elements that can be used as the ComplexPath for an indexed property path or can specify simple properties, such as PhoneNumber.
        /// </summary>
        public PropertyPath PropertyPath
        {
            get { return propertyPath; }
            set { propertyPath = value; }
        }

        /// <summary>
        /// Ascending or descending sort order.
        /// </summary>
        public SortDirection Order
        {
            get { return order; }
            set { order = value; }
        }
    }
}
