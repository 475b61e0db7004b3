using System;
using System.Globalization;

namespace Independentsoft.Exchange
{
	/// <summary>
	/// Provides a restriction that specifies that the property represented by PropertyPath is not equal to the value specified by the Value element.
	/// </summary>
	public class IsNotEqualTo : Restriction
	{
        /// <summary>
        /// Holds the already rendered left-hand path XML; stays null when a constructor got a null
        /// argument, which makes ToString emit nothing.
        /// </summary>
        private string fieldUri;
        /// <summary>
        /// Holds either a rendered Constant element or a second rendered path, so both constructor
        /// forms share one output shape.
        /// </summary>
        private string constant;

		/// <summary>
		/// Initializes a new instance of the IsNotEqualTo class with the specified property path and value.
		/// </summary>
		/// <param name="propertyPath">PropertyPath object to search for the specified value.</param>
		/// <param name="value">The value of a property being compared against the property value specified in the PropertyPath element.</param>
		public IsNotEqualTo(PropertyPath propertyPath,long value):this(propertyPath,value.ToString())
		{
		}
		
		/// <summary>
		/// Initializes a new instance of the IsNotEqualTo class with the specified property path and value.
		/// </summary>
		/// <param name="propertyPath">PropertyPath object to search for the specified value.</param>
		/// <param name="value">The value of a property being compared against the property value specified in the PropertyPath element.</param>
		public IsNotEqualTo(PropertyPath propertyPath,double value):this(propertyPath,value.ToString(CultureInfo.InvariantCulture))
		{
		}
		
		/// <summary>
		/// Initializes a new instance of the IsNotEqualTo class with the specified property path and value.
		/// </summary>
		/// <param name="propertyPath">PropertyPath object to search for the specified value.</param>
		/// <param name="value">The value of a property being compared against the property value specified in the PropertyPath element.</param>
		public IsNotEqualTo(PropertyPath propertyPath,bool value):this(propertyPath,value.ToString().ToLower())
		{
		}

		/// <summary>
		/// Initializes a new instance of the IsNotEqualTo class with the specified property path and value.
		/// </summary>
		/// <param name="propertyPath">PropertyPath object to search for the specified value.</param>
		/// <param name="value">The value of a property being compared against the property value specified in the PropertyPath element.</param>
		public IsNotEqualTo(PropertyPath propertyPath,DateTime value):this(propertyPath,value.ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ssZ",CultureInfo.InvariantCulture))
		{
		}
		
		/// <summary>
		/// Initializes a new instance of the IsNotEqualTo class with the specified property path and value.
		/// </summary>
		/// <param name="propertyPath">PropertyPath object to search for the specified value.</param>
		/// <param name="value">The value of a property being compared against the property value specified in the PropertyPath element.</param>
		public IsNotEqualTo(PropertyPath propertyPath,string value)
		{
			// A null path or value leaves both fields null rather than throwing, so the
			// restriction silently renders as an empty string.
			if(propertyPath!=null && value!=null)
			{
				this.fieldUri = propertyPath.ToString();
				// The value is escaped so quotes, ampersands and angle brackets cannot break the
				// attribute; for example a&b becomes a&amp;b.
				this.constant = "<t:Constant Value=\"" + System.Security.SecurityElement.Escape(value) + "\"/>";
			}
		}
		
		/// <summary>
		/// Initializes a new instance of the IsNotEqualTo class with the specified property paths.
		/// </summary>
		/// <param name="propertyPath1">First PropertyPath object to search for the specified value.</param>
		/// <param name="propertyPath2">Second PropertyPath object to search for the specified value.</param>
		public IsNotEqualTo(PropertyPath propertyPath1,PropertyPath propertyPath2)
		{
			if(propertyPath1!=null && propertyPath2!=null)
			{
                this.fieldUri = propertyPath1.ToString();
                // The second path goes in unwrapped, since a path is itself one of the allowed
                // children of FieldURIOrConstant.
                this.constant = propertyPath2.ToString();
			}
		}

        /// <summary>
        /// Returns a string that represents the current IsNotEqualTo.
        /// </summary>
        /// <returns>A string that represents the current IsNotEqualTo.</returns>
        public override string ToString()
        {
            string xml = "";

            // Both parts must be present; a half-built restriction yields an empty string instead
            // of malformed XML.
            if(fieldUri != null && constant != null)
            {
                xml += "<t:IsNotEqualTo>";
                xml += fieldUri;
                xml += "<t:FieldURIOrConstant>";
                xml += constant;
                xml += "</t:FieldURIOrConstant>";
                xml += "</t:IsNotEqualTo>";
            }

            return xml;
        }
    }
}
