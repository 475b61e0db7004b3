namespace Independentsoft.Exchange
{
	/// <summary>
	/// Search-filter part that tests whether a property is present on an item.
	/// </summary>
	public class Exists : Restriction
	{
		private PropertyPath propertyPath;
		
		/// <summary>
		/// Creates a new Exists instance.
		/// </summary>
		public Exists()
		{

		}

        /// <summary>
        /// Creates a new Exists instance according to the specified property path.
        /// </summary>
        /// <param name="propertyPath">The property path</param>
        public Exists(PropertyPath propertyPath)
		{
			this.propertyPath = propertyPath;
		}

		/// <summary>
		/// Returns an empty string when no property path is set, so an unset instance adds nothing
		/// to the filter.
		/// </summary>
		public override string ToString()
		{
			string entry = "";

			if (propertyPath != null) 
			{
                entry += ExchangeConstants.ExistsStartTag;
                entry += propertyPath.ToString();
                entry += ExchangeConstants.ExistsEndTag;                
			}

			return entry;
		}

		/// <summary>
		/// The property path.
		/// </summary>
		public PropertyPath PropertyPath
		{
			get{return propertyPath;}
			set
			{	
				propertyPath = value;
			}
		}
	}
}
