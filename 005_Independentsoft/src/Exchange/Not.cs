using System;
using System.Globalization;
using Independentsoft.Exchange;

namespace Independentsoft.Exchange
{
	/// <summary>
	/// Defines a list of restriction to be performed on a FindItem or FindFolder operation.
	/// </summary>

	public class Not : Restriction
	{
		private string propertyPath1;
		private string propertyPath2;
        private Restriction restriction;

		/// <summary>
		/// Initializes a new instance of the Not class with specified arguments.
		/// </summary>
		/// <param name="propertyPath">The list of extended properties associated with the item.</param>
		/// <param name="value">The value pair to specifies if an item property matches the specified value in a query operation.</param>

		public Not(PropertyPath propertyPath, Int64 value) : this(propertyPath, value.ToString())
		{
		}

		/// <summary>
		/// Initializes a new instance of the Not class with specified arguments.
		/// </summary>
		/// <param name="propertyPath">The list of extended properties associated with the item.</param>
		/// <param name="value">The value pair to specifies if an item property matches the specified value in a query operation.</param>

		public Not(PropertyPath propertyPath, Double value) : this(propertyPath, value.ToString(CultureInfo.InvariantCulture))
		{
		}

		/// <summary>
		/// Initializes a new instance of the Not class with specified arguments.
		/// </summary>
		/// <param name="propertyPath">The list of extended properties associated with the item.</param>
		/// <param name="value">The value pair to specifies if an item property matches the specified value in a query operation.</param>

		public Not(PropertyPath propertyPath, Boolean value) : this(propertyPath, value.ToString().ToLower())
		{
		}

		/// <summary>
		/// Initializes a new instance of the Not class with specified arguments.
		/// </summary>
		/// <param name="propertyPath">The list of extended properties associated with the item.</param>
		/// <param name="value">The value pair to specifies if an item property matches the specified value in a query operation.</param>
		
		public Not(PropertyPath propertyPath, DateTime value) : this(propertyPath, value.ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ssZ", CultureInfo.InvariantCulture))
		{
		}

		/// <summary>
		/// Initializes a new instance of the Not class with specified arguments.
		/// </summary>
		/// <param name="propertyPath">The list of extended properties associated with the item.</param>
		/// <param name="value">The value pair to specifies if an item property matches the specified value in a query operation.</param>
		
		public Not(PropertyPath propertyPath, String value)
		{
			// With a null path or a null value, both fields stay null and ToString returns an
			// empty string.
			if(propertyPath != null && value != null)
			{
				propertyPath1 = propertyPath.ToString();
				// The constant is escaped before it goes inside the quoted attribute, so quotes or
				// angle brackets in the value cannot break the XML.
				propertyPath2 = "<t:FieldURIOrConstant><t:Constant Value=\"" + Utility.ReplaceXmlSpecialCharacters(value) + "\"/></t:FieldURIOrConstant>";
			}
		}

		/// <summary>
		/// Initializes a new instance of the Not class with specified arguments.
		/// </summary>
		/// <param name="propertyPath1">The list of extended properties associated with the item.</param>
		/// <param name="propertyPath2">The list of extended properties associated with the item.</param>

		public Not(PropertyPath propertyPath1, PropertyPath propertyPath2)
		{
			// If either path is null, nothing is stored and the restriction renders as an empty
			// string.
			if(propertyPath1 != null && propertyPath2 != null)
			{
				this.propertyPath1 = propertyPath1.ToString();
				this.propertyPath2 = propertyPath2.ToString();
			}
		}

		/// <summary>
		/// Initializes a new instance of the Not class with specified arguments.
		/// </summary>
		/// <param name="restriction">The restriction.</param>

		public Not(Restriction restriction)
		{
			// A wrapped restriction takes precedence over the path comparison in ToString. A null
			// restriction falls back to the path fields, which are unset here, so the result is an
			// empty string.
			this.restriction = restriction;
		}
	
		/// <summary>
		/// Returns the restriction as XML fragment.
		/// </summary>
		/// <returns>XML as string.</returns>
		public override string ToString()
		{
			String tmp = "";

			tmp += "<m:Restriction>";
			tmp += "<t:Not>";

			// The inner restriction's own XML is embedded inside <t:Not> exactly as that
			// restriction renders it.
			if(restriction != null)
			{
				tmp += restriction.ToString();
			}
			else
			{
   				if(propertyPath1 == null || propertyPath2 == null)
                {
                    // Returning here discards the opening tags already appended, so the caller
                    // gets an empty string rather than an unclosed fragment.
                    return "";
                }

                tmp += "<t:IsEqualTo>";
                tmp += propertyPath1;
                tmp += propertyPath2;
                tmp += "</t:IsEqualTo>";
            }

            tmp += "</t:Not>";
            tmp += "</m:Restriction>";

            return tmp;
		}
	}
}
