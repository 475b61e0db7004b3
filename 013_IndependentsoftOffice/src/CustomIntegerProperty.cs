/*
 * Holds a named integer custom property and writes it out as a self-closing Custom XML element.
 */
namespace Independentsoft.Office
{
	public class CustomIntegerProperty : CustomProperty
	{
		private int value;

		public CustomIntegerProperty()
		{
		}

		public CustomIntegerProperty(string name, int value)
		{
			this.name = name;
			this.value = value;
		}

		public override string ToString()
		{
			// The name goes through Utils.EncodeXml because it sits inside a double-quoted
			// attribute, while the number is written with plain ToString.
			return @"<Custom version=""" + version.ToString() + @""" name=""" + Utils.EncodeXml(name) + @""" intValue=""" + value.ToString() + @"""/>";
		}

		public int Value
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

		public CustomIntegerProperty Clone()
		{
			return new CustomIntegerProperty()
			{
				name = this.name,
				value = this.value
			};
		}
	}
}
