/*
 * Holds a named floating-point custom property and writes it out as a self-closing Custom XML
 * element.
 */
using System.Globalization;

namespace Independentsoft.Office
{
	public class CustomDoubleProperty : CustomProperty
	{
		private double value;

		public CustomDoubleProperty()
		{
		}

		public CustomDoubleProperty(string name, double value)
		{
			this.name = name;
			this.value = value;
		}

		public override string ToString()
		{
			// Invariant culture keeps a period as the decimal separator, so 1.5 is never written
			// as 1,5 on a comma-decimal machine.
			return @"<Custom version=""" + version.ToString() + @""" name=""" + Utils.EncodeXml(name) + @""" dblValue=""" + value.ToString(CultureInfo.InvariantCulture) + @"""/>";
		}

		public double Value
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

		public CustomDoubleProperty Clone()
		{
			return new CustomDoubleProperty()
			{
				name = this.name,
				value = this.value
			};
		}
	}
}
