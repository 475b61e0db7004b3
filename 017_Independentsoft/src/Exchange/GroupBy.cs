namespace Independentsoft.Exchange
{
	/// <summary>
	/// Represents group by
	/// </summary>
	public class GroupBy : IGroupBy
	{	
		private PropertyPath propertyPath;
		private SortDirection order;
		private AggregateOn aggregateOn;

		/// <summary>
		/// Creates new instance of the GroupBy class
		/// </summary>
		public GroupBy() 
		{			
		}

		/// <summary>
		/// Creates new instance of the GroupBy class
		/// </summary>
		/// <param name="propertyPath">Property name</param>
		public GroupBy(PropertyPath propertyPath)
		{
			this.propertyPath = propertyPath;
		}
        
		/// <summary>
		/// Creates new instance of the GroupBy class
		/// </summary>
		/// <param name="propertyPath">Property name</param>
		/// <param name="order">Sort order</param>
		public GroupBy(PropertyPath propertyPath, SortDirection order)
		{
			this.propertyPath = propertyPath;
			this.order = order;
		}

		/// <summary>
		/// Creates new instance of the GroupBy class
		/// </summary>
		/// <param name="propertyPath">Property name</param>
		/// <param name="aggregateOn">Aggregate on</param>
		public GroupBy(PropertyPath propertyPath, AggregateOn aggregateOn)
		{
			this.propertyPath = propertyPath;
			this.aggregateOn = aggregateOn;
		}

		/// <summary>
		/// Creates new instance of the GroupBy class
		/// </summary>
		/// <param name="propertyPath">Property name</param>
		/// <param name="order">Sort order</param>
		/// <param name="aggregateOn">Aggregate on</param>
		public GroupBy(PropertyPath propertyPath, SortDirection order, AggregateOn aggregateOn)
		{
			this.propertyPath = propertyPath;
			this.order = order;
			this.aggregateOn = aggregateOn;
		}

		/// <summary>
		/// Returns the string representation of the current object
		/// </summary>
		/// <returns>Returns a string</returns>
		public override string ToString()
		{
			// The direction is written before the property, as in "GROUP BY " + direction + " " +
			// path. When neither PropertyPath nor AggregateOn is set, the result is just the
			// keyword, the direction, a space, and CRLF.
			string str = "GROUP BY " + Enumeration.CreateSortDirectionType(order) + " ";

            if (propertyPath != null)
			{
				// No separator is added between the path and the aggregate text, so any spacing
				// must come from their ToString output.
				str += propertyPath.ToString();
			}

			// Any value here is appended as-is, so the caller must not pass one that does not fit
			// the clause.
			if(aggregateOn != null)
			{
				str += aggregateOn.ToString();
			}

			// The clause ends with CRLF so it can be concatenated directly with the next clause of
			// the query.
			str += "\r\n";

			return str;
		}

		/// <summary>
		/// Name
		/// </summary>
		public PropertyPath PropertyPath
		{
			get
			{
				return propertyPath;
			}
			set
			{
				propertyPath = value;
			}
		}

		/// <summary>
		/// Sort order
		/// </summary>
		public SortDirection Order
		{
			get
			{
				return order;
			}
			set
			{
				order = value;
			}
		}

		/// <summary>
		/// Aggregate on
		/// </summary>
		public AggregateOn AggregateOn
		{
			get
			{
				return aggregateOn;
			}
			set
			{
				aggregateOn = value;
			}
		}
	}
}
