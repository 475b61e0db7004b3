using System;
using System.Globalization;
using Independentsoft.Exchange;

namespace Independentsoft.Exchange
{
	/// <summary>
	/// This class represents not restriction in a search query.
	/// </summary>
	public class Not : Restriction
	{
		private string propertyPath1;
		private string propertyPath2;
		private Restriction restriction;

		/// <summary>
		/// Initializes a new instance of the Not class with the specified property path and value.
		/// </summary>
		/// <param name="propertyPath">A property path. The property path can point to an any property defined as searchable. The name of a property can be specified using MAPIProp or URI notation.</param>
		/// <param name="value">A value.</param>
		public Not(PropertyPath propertyPath, long value)	: this(propertyPath, value.ToString())
		{
		}

		/// <summary>
		/// Initializes a new instance of the Not class with the specified property path and value.
		/// </summary>
		/// <param name="propertyPath">A property path. The property path can point to an any property defined as searchable. The name of a property can be specified using MAPIProp or URI notation.</param>
		/// <param name="value">A value.</param>
		public Not(PropertyPath propertyPath, double value)	: this(propertyPath, value.ToString(CultureInfo.InvariantCulture))
		{
		}

		/// <summary>
		/// Initializes a new instance of the Not class with the specified property path and value.
		/// </summary>
		/// <param name="propertyPath">A property path. The property path can point to an any property defined as searchable. The name of a property can be specified using MAPIProp or URI notation.</param>
		/// <param name="value">A value.</param>
		public Not(PropertyPath propertyPath, bool value) : this(propertyPath, value.ToString().ToLower())
		{
		}

		/// <summary>
		/// Initializes a new instance of the Not class with the specified property path and value.
		/// </summary>
		/// <param name="propertyPath">A property path. The property path can point to an any property defined as searchable. The name of a property can be specified using MAPIProp or URI notation.</param>
		/// <param name="value">A value.</param>
		public Not(PropertyPath propertyPath, DateTime value) : this(propertyPath, value.ToUniversalTime().ToString(Constants.DateTimeFormat, CultureInfo.InvariantCulture))
		{
		}

		/// <summary>
		/// Initializes a new instance of the Not class with the specified property path and value.
		/// </summary>
		/// <param name="propertyPath">A property path. The property path can point to an any property defined as searchable. The name of a property can be specified using MAPIProp or URI notation.</param>
		/// <param name="value">A value.</param>
		public Not(PropertyPath propertyPath, string value)
		{
			// If either argument is null both paths stay null and ToString returns an empty
			// string.
			if (propertyPath != null)
			{
				if (value != null)
				{
					this.propertyPath1 = propertyPath.ToString();
					// The value is escaped before it goes into the attribute, so quotes or angle
					// brackets in it cannot break the markup; for example a&b becomes a&amp;b.
					this.propertyPath2 = "<t:Constant Value=\"" + Util.EscapeXml(value) + "\"/>";
				}
			}
		}

		/// <summary>
		/// Initializes a new instance of the Not class with the specified property paths.
		/// </summary>
		/// <param name="propertyPath1">A property path. The property path can point to an any property defined as searchable. The name of a property can be specified using MAPIProp or URI notation.</param>
		/// <param name="propertyPath2">A property path.</param>
		public Not(PropertyPath propertyPath1, PropertyPath propertyPath2)
		{
			// Both paths must be given; otherwise nothing is stored and ToString yields an empty
			// string.
			if (propertyPath1 != null)
			{
				if (propertyPath2 != null)
				{
					this.propertyPath1 = propertyPath1.ToString();
					this.propertyPath2 = propertyPath2.ToString();
				}
			}
		}

		/// <summary>
		/// Initializes a new instance of the Not class with the specified restriction.
		/// </summary>
		/// <param name="restriction">Restriction to be negated.</param>
		public Not(Restriction restriction)
		{
			// A null restriction here also gives an empty string from ToString.
			this.restriction = restriction;
		}

		/// <summary>
		/// Returns restrictions as a string.
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			string value = "";

			// A nested restriction takes precedence over the property-path form when both are set.
			if (restriction != null)
			{
			    value += "<t:Not>" + restriction + "</t:Not>";		
			}
            else if (propertyPath1 != null && propertyPath2 != null)
            {
				// Not holds one search expression: the negated comparison of propertyPath1 with
				// propertyPath2 (a constant or another field) inside a FieldURIOrConstant element.
				value += "<t:Not><t:IsEqualTo>" + propertyPath1 + "<t:FieldURIOrConstant>" + propertyPath2 + "</t:FieldURIOrConstant></t:IsEqualTo></t:Not>";				
            }
			
			return value;
		}
	}
}
