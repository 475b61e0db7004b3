namespace Independentsoft.Exchange
{
	/// <summary>
	/// Represents a property order.
	/// </summary>
	public class PropertyOrder
	{
		private PropertyPath propertyPath;
		/// <summary>
		/// Left unset, order takes the first SortDirection member, the enum's zero value.
		/// </summary>
		private SortDirection order;

		/// <summary>
		/// Initializes a new instance of the PropertyOrder class.
		/// </summary>
		public PropertyOrder()
		{		
		}

		/// <summary>
		/// Initializes a new instance of the PropertyOrder class using the specified property.
		/// </summary>
		/// <param name="propertyPath">The mandatory property.</param>
		public PropertyOrder(PropertyPath propertyPath)
		{
			this.propertyPath = propertyPath;
		}

		/// <summary>
		/// Initializes a new instance of the PropertyOrder class using the specified property and sorting order.
		/// </summary>
		/// <param name="propertyPath">The mandatory property.</param>
		/// <param name="order">The mandatory order of sorting.</param>
		public PropertyOrder(PropertyPath propertyPath, SortDirection order)
		{
			this.propertyPath = propertyPath;
			this.order = order;
		}

		/// <summary>
		/// Returns a string representation of property order.
		/// </summary>
		/// <returns>A string representation of property order.</returns>
		public override string ToString()
		{
			// A null property path produces an empty FieldOrder element instead of throwing.
			string property = "";

			if (propertyPath != null)
			{
				property += propertyPath.ToString();
			}

			// The direction is written by its enum member name as the Order attribute.
			return " <t:FieldOrder Order=\"" + order.ToString() + "\">" + property + "</t:FieldOrder>";
		}

		/// <summary>
		/// Gets and sets the property.
		/// </summary>
		public PropertyPath PropertyPath
		{
			get
			{
				return propertyPath;
			}

			set
			{
				this.propertyPath = value;
			}
		}

		/// <summary>
		/// Gets and sets the order of sorting.
		/// </summary>
		public SortDirection Order
		{
			get
			{
				return order;
			}

			set
			{
				this.order = value;
			}
		}
	}
}
