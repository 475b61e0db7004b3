using System;
using System.Globalization;
using System.Collections.Generic;

namespace Independentsoft.Exchange
{
	/// <summary>
	/// Represents a restriction that aggregates two or more filters or restrictions using the logical AND operator (&amp;).
	/// </summary>
	public class And : Restriction
	{
		/// <summary>
		/// An instance works in one of two modes: a list of child restrictions, or an axis and a
		/// value pair. ToString prefers the list when it is not empty.
		/// </summary>
		private System.String axis;
		private System.String value;
		private IList<Restriction> restrictions = new List<Restriction>();

		/// <summary>
		/// Creates a new instance of And class with specified property path and value.
		/// </summary>
		/// <param name="propertyPath">Property path.</param>
		/// <param name="value">Value.</param>
		public And(PropertyPath propertyPath, long value)
			: this(propertyPath, value.ToString())
		{
			
		}

		/// <summary>
		/// Creates a new instance of And class with specified property path and value.
		/// </summary>
		/// <param name="propertyPath">Property path.</param>
		/// <param name="value">Value.</param>
		public And(PropertyPath propertyPath, double value)
			: this(propertyPath, value.ToString(CultureInfo.InvariantCulture))
		{
			
		}

		/// <summary>
		/// Creates a new instance of And class with specified property path and value.
		/// </summary>
		/// <param name="propertyPath">Property path.</param>
		/// <param name="value">Value.</param>
		public And(PropertyPath propertyPath, bool value)
			: this(propertyPath, value.ToString().ToLower())
		{
			
		}

		/// <summary>
		/// Creates a new instance of And class with specified property path and value.
		/// </summary>
		/// <param name="propertyPath">Property path.</param>
		/// <param name="value">Value.</param>
		public And(PropertyPath propertyPath, DateTime value)
			: this(propertyPath, value.ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ssZ", CultureInfo.InvariantCulture))
		{
			
		}

		/// <summary>
		/// Creates a new instance of And class with specified property path and value.
		/// </summary>
		/// <param name="propertyPath">Property path.</param>
		/// <param name="value">Value.</param>
		public And(PropertyPath propertyPath, System.String value)
		{
			// If either argument is null, nothing is set, and ToString returns an empty string.
			if (propertyPath != null && value != null)
			{
				axis = propertyPath.ToString();
				// The constant is wrapped in FieldURIOrConstant markup here, so ToString only
				// needs to append it.
				this.value = @"<t:FieldURIOrConstant><t:Constant Value=""" + Independentsoft.Exchange.FormatProvider.EncodeURL(value) + @""" /></t:FieldURIOrConstant>";
			}
		}

		/// <summary>
		/// Creates a new instance of And class with specified property path and value.
		/// </summary>
		/// <param name="propertyPath1">Property path.</param>
		/// <param name="propertyPath2">Property path.</param>
		public And(PropertyPath propertyPath1, PropertyPath propertyPath2)
		{
			// The second path's XML is used as the compared value in place of a constant.
			if (propertyPath1 != null && propertyPath2 != null)
			{
				this.axis = propertyPath1.ToString();
				this.value = propertyPath2.ToString();
			}
		}

		/// <summary>
		/// Creates a new instance of And class with specified restrictions.
		/// </summary>
		/// <param name="restriction1">First restriction.</param>
		/// <param name="restriction2">Second restriction.</param>
		public And(Restriction restriction1, Restriction restriction2)
		{
			// Null arguments are skipped. If every argument is null, the list stays empty and
			// ToString gives an empty string unless an axis and value are set.
			if (restriction1 != null)
			{
				restrictions.Add(restriction1);
			}

			if (restriction2 != null)
			{
				restrictions.Add(restriction2);
			}
		}

		/// <summary>
		/// Creates a new instance of And class with specified restrictions.
		/// </summary>
		/// <param name="restriction1">First restriction.</param>
		/// <param name="restriction2">Second restriction.</param>
		/// <param name="restriction3">Third restriction.</param>
		public And(Restriction restriction1, Restriction restriction2, Restriction restriction3)
		{
			if (restriction1 != null)
			{
				restrictions.Add(restriction1);
			}

			if (restriction2 != null)
			{
				restrictions.Add(restriction2);
			}

			if (restriction3 != null)
			{
				restrictions.Add(restriction3);
			}
		}

		/// <summary>
		/// Creates a new instance of And class with specified restrictions.
		/// </summary>
		/// <param name="restriction1">First restriction.</param>
		/// <param name="restriction2">Second restriction.</param>
		/// <param name="restriction3">Third restriction.</param>
		/// <param name="restriction4">Fourth restriction.</param>
		public And(Restriction restriction1, Restriction restriction2, Restriction restriction3, Restriction restriction4)
		{
			if (restriction1 != null)
			{
				restrictions.Add(restriction1);
			}

			if (restriction2 != null)
			{
				restrictions.Add(restriction2);
			}

			if (restriction3 != null)
			{
				restrictions.Add(restriction3);
			}

			if (restriction4 != null)
			{
				restrictions.Add(restriction4);
			}
		}

        /// <summary>
        /// Creates a new instance of And class with specified restrictions.
        /// </summary>
        /// <param name="restrictions">List of restrictions.</param>		
        public And(IList<Restriction> restrictions)
		{
			// Keeps the caller's list rather than a copy, so later changes to that list show up in
			// ToString. A null list makes ToString throw.
			this.restrictions = restrictions;
		}

		/// <summary>
		/// Returns a string that represents the And class.
		/// </summary>
		public override System.String ToString()
		{
			System.String xml = "";

			// A non-empty list always wins, even if an axis and value were also set.
			if (restrictions.Count > 0)
			{
				xml = xml + @"<t:And>";	

				for (int i = 0; i < restrictions.Count; i++)
				{
					// Null entries are skipped here, since a list passed in by the caller may
					// contain them.
					if(restrictions[i] != null)
					{
						xml = xml + restrictions[i].ToString();
					}
				}

				xml = xml + @"</t:And>";
			}
			else if(axis != null && value != null)
			{
				// The text is written exactly as built, with no opening IsEqualTo tag and a quote
				// before the closing slash. The output depends on this order: axis, then value,
				// then the closing IsEqualTo.
				xml = xml + @"<t:And>" + axis + @""" />" + value + @"</t:IsEqualTo>" + @"</t:And>";
			}

			return xml;
		}
	}
}
