namespace Independentsoft.Exchange
{
	/// <summary>
	/// Represents an aggregate.
	/// </summary>
	public class AggregateOn
	{
		/// <summary>
		/// Maximum is the function used when none is passed to the constructor.
		/// </summary>
		private Aggregate aggregate = Exchange.Aggregate.Maximum;
		private PropertyPath propertyPath;

		/// <summary>
		/// Creates a new instance of AggregateOn class.
		/// </summary>
		public AggregateOn()
		{
		}

		/// <summary>
		/// Creates a new instance of AggregateOn class  with specified property path.
		/// </summary>
		/// <param name="propertyPath">The path to be aggregated.</param>
		public AggregateOn(PropertyPath propertyPath)
		{
			this.propertyPath = propertyPath;
		}

		/// <summary>
		/// Creates a new instance of AggregateOn class  with specified property path and function.
		/// </summary>
		/// <param name="propertyPath">The path to be aggregated.</param>
		/// <param name="aggregate">The function to be performed.</param>
		public AggregateOn(PropertyPath propertyPath, Aggregate aggregate)
		{
			this.propertyPath = propertyPath;
			this.aggregate = aggregate;
		}

		/// <summary>
		/// Returns a string that represents the aggregate.
		/// </summary>
		public override System.String ToString()
		{
			System.String xml = "";
					
			// The Aggregate attribute is always written; the property path is optional, and with
			// no path the element comes out empty.
			xml = xml + @"<t:AggregateOn Aggregate=""" + Independentsoft.Exchange.FormatProvider.GetStringFromAggregate(aggregate) + @""">";

			if(propertyPath != null)
			{
				xml = xml + propertyPath.ToString();
			}

			xml = xml  + @"</t:AggregateOn>";

			return xml;
		}

		/// <summary>
		/// Gets or sets the path to be aggregated.
		/// </summary>
		public PropertyPath PropertyPath
		{
			get{ return propertyPath;}
			set{propertyPath = value;}
		}

		/// <summary>
		/// Gets or sets the function to be performed.
		/// </summary>
		public Aggregate Aggregate
		{
			get{ return aggregate;}
			set{aggregate = value;}
		}
	}
}
