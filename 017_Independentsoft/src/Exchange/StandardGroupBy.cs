namespace Independentsoft.Exchange
{
	/// <summary>
	/// Represents the grouping behavior of the view.
	/// </summary>
	public class StandardGroupBy : IGroupBy
	{
		private StandardGroupByPropertyPath propertyPath;
		private SortDirection order;

		/// <summary>
		/// Initializes a new instance of the StandardGroupBy class.
		/// </summary>
		public StandardGroupBy()
		{
		}

		/// <summary>
		/// Initializes a new instance of the StandardGroupBy class with the specified parameters.
		/// </summary>
		/// <param name="propertyPath">The property to order the query results.</param>
		public StandardGroupBy(StandardGroupByPropertyPath propertyPath)
		{
			this.propertyPath = propertyPath;
		}

		/// <summary>
		/// Initializes a new instance of the StandardGroupBy class with the specified parameters.
		/// </summary>
		/// <param name="propertyPath">The property to order the query results.</param>
		/// <param name="order">The direction of the grouping sort order.</param>
		public StandardGroupBy(StandardGroupByPropertyPath propertyPath, SortDirection order)
		{
			this.propertyPath = propertyPath;
			this.order = order;
		}

		/// <summary>
		/// Returns a string representation of a StandardGroupBy object.
		/// </summary>
		/// <returns>A string that represents the current object.</returns>
		public override string ToString()
		{
			// Builds the GroupBy request fragment rather than readable text. Order is always
			// written, so a default-constructed instance sends the default SortDirection value.
			string xml = "<m:GroupBy Order=\"" + Enumeration.CreateSortDirectionType(order) + "\">";

			// The property path string is placed straight inside the FieldURI tag, so it must
			// already carry its attribute, for example FieldURI="...". A null path would leave the
			// tag without one.
			xml +=        "<t:FieldURI " +  EnumUtil.ParseStandardGroupByPropertyPath(propertyPath) + @"/>";

			xml +=        "</m:GroupBy>";

			return xml;
		}

		/// <summary>
		/// Gets or sets the property to order the query results.
		/// </summary>
		public StandardGroupByPropertyPath PropertyPath
		{
			get{ return propertyPath;}
			set{ propertyPath = value;}
		}

		/// <summary>
		/// Gets or sets the direction of the grouping sort order. Possible values are Ascending and Descending.
		/// </summary>
		public SortDirection Order
		{
			get{ return order;}
			set{ order = value;}
		}
	}
}
