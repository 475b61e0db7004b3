namespace Independentsoft.Exchange
{
	/// <summary>
	/// Search-filter part that tests for bits that are unset in the value of a property, using a
	/// bitmask given as a string.
	/// </summary>
	public class Excludes : Restriction
	{
		private PropertyPath propertyPath;
		private string bitmask;
		
		/// <summary>
		/// Creates a new Excludes instance.
		/// </summary>
		public Excludes()
		{

		}

		/// <summary>
		/// Creates a new Excludes instance according to the specified property path.
		/// </summary>
		/// <param name="propertyPath">The property path</param>
		public Excludes(PropertyPath propertyPath)
		{
			this.propertyPath = propertyPath;
		}

		/// <summary>
		/// Creates a new Excludes instance according to the specified property path and bitmask value.
		/// </summary>
		/// <param name="propertyPath">The property path</param>
		/// <param name="bitmask">The bitmask value</param>
		public Excludes(PropertyPath propertyPath, string bitmask)
		{
			this.propertyPath = propertyPath;
			this.bitmask = bitmask;
		}

		/// <summary>
		/// Returns an empty string unless both the property path and the bitmask are set, so a
		/// partly filled instance adds nothing to the filter.
		/// </summary>
		public override string ToString()
		{
			string entry = "";

			if (propertyPath != null && bitmask != null) 
			{
                entry += ExchangeConstants.ExcludesStartTag;
                entry += propertyPath.ToString();
                // The bitmask is passed through Utility.ToXmlAttribute before being placed inside
                // the quoted attribute value.
                entry += "<t:Bitmask Value=\"" + Util.EscapeXml(bitmask) + "\"/>";
                entry += ExchangeConstants.ExcludesEndTag;                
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

		/// <summary>
		/// The bitmask value.
		/// </summary>
		public string Bitmask
		{
			get{return bitmask;}
			set
			{	
				bitmask = value;
			}
		}
	}
}
