/*
 * Holds a named date-time custom property and writes it out as a self-closing Custom XML element.
 */
using System;
using System.Globalization;

namespace Independentsoft.Office
{
	public class CustomDateProperty : CustomProperty
	{
		private DateTime value;

		public CustomDateProperty()
		{
		}

		public CustomDateProperty(string name, DateTime value)
		{
			this.name = name;
			this.value = value;
		}

		public override string ToString()
		{
			// The sortable "s" format with invariant culture gives a year-month-day T
			// hour:minute:second text with no time zone, whatever the machine's culture is.
			return @"<Custom version=""" + version.ToString() + @""" name=""" + Utils.EncodeXml(name) + @""" dateValue=""" + value.ToString("s", CultureInfo.InvariantCulture) + @"""/>";
		}

		public DateTime Value
		{
			get
			{
				return value;
			}
			set
			{
				this.value = value;
			}
		}

		public CustomDateProperty Clone()
		{
			return new CustomDateProperty()
			{
				name = this.name,
				value = this.value
			};
		}
	}
}
