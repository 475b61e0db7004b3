using System;

namespace Independentsoft.Exchange
{
	/// <summary>
	/// Indicates less than when used with a <see cref="FindCalendarItemQuery"/> or <see cref="FindItemQuery"/>.
	/// </summary>
	public class IsLessThan : Restriction
	{
		/// <summary>
		/// Both fields stay null when a constructor gets a null argument, and ToString then returns
		/// an empty string.
		/// </summary>
		string propertyPathLeft;
		string propertyPathRight;

		/// <summary>
		/// Initializes a new instance of the <see cref="IsLessThan"/> class.
		/// </summary>
		/// <param name="propertyPath">The property path.</param>
		/// <param name="value">The value of the property.</param>
		public IsLessThan(PropertyPath propertyPath, long value)
			: this(propertyPath, value.ToString())
		{
		}


		/// <summary>
		/// Initializes a new instance of the <see cref="IsLessThan"/> class.
		/// </summary>
		/// <param name="propertyPath">The property path.</param>
		/// <param name="value">The value of the property.</param>
		public IsLessThan(PropertyPath propertyPath, double value)
			: this(propertyPath, value.ToString(System.Globalization.CultureInfo.InvariantCulture))
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="IsLessThan"/> class.
		/// </summary>
		/// <param name="propertyPath">The property path.</param>
		/// <param name="value">The value of the property.</param>
		public IsLessThan(PropertyPath propertyPath, bool value)
			: this(propertyPath, value.ToString().ToLower())
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="IsLessThan"/> class.
		/// </summary>
		/// <param name="propertyPath">The property path.</param>
		/// <param name="value">The value of the property.</param>
		public IsLessThan(PropertyPath propertyPath, DateTime value)
			: this(propertyPath, value.ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ss", System.Globalization.CultureInfo.InvariantCulture))
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="IsLessThan"/> class.
		/// </summary>
		/// <param name="propertyPath">The property path.</param>
		/// <param name="value">The value of the property.</param>
		public IsLessThan(PropertyPath propertyPath, string value)
		{
			// A null path or value leaves the restriction empty instead of throwing.
			if (propertyPath != null && value != null)
			{
				propertyPathLeft = propertyPath.ToString();
				// The value is escaped before it goes inside the quoted Value attribute.
				propertyPathRight = "<Constant Value=\"" + Util.EscapeXml(value) + "\"/>";
			}
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="IsLessThan"/> class.
		/// </summary>
		/// <param name="propertyPath1">The property path on the left side of the equality comparison.</param>
		/// <param name="propertyPath2">The property path on the right side of the equality comparison.</param>
		public IsLessThan(PropertyPath propertyPath1, PropertyPath propertyPath2)
		{
			// Compares two properties; the right side is written as a field path, not a Constant.
			if (propertyPath1 != null && propertyPath2 != null)
			{
				this.propertyPathLeft = propertyPath1.ToString();
				this.propertyPathRight = propertyPath2.ToString();
			}
		}

		/// <summary>
		/// Returns a string that represents the current object.
		/// </summary>
		/// <returns>A string that represents the current object.</returns>
		public override string ToString()
		{
			string rtn = "";

			// An empty string is returned when construction got null input, so the restriction
			// adds nothing to the query.
			if (propertyPathLeft != null && propertyPathRight != null)
			{
				rtn += "<IsLessThan>";
				rtn += propertyPathLeft;
				rtn += "<FieldURIOrConstant>";
				rtn += propertyPathRight;
				rtn += "</FieldURIOrConstant>";
				rtn += "</IsLessThan>";
			}

			return rtn;
		}
	}
}
