/*
 * Holds a named true/false custom property and writes it out as a self-closing Custom XML element,
 * with the value held in an attribute.
 */
namespace Independentsoft.Office
{
	public class CustomBooleanProperty : CustomProperty
	{
		private bool value;

		public CustomBooleanProperty()
		{
		}

		public CustomBooleanProperty(string name, bool value)
		{
			this.name = name;
			this.value = value;
		}

		public override string ToString()
		{
			string booleanValue;

			// The flag is written as the digit 1 or 0, not as the words true or false.
			if (value)
			{
				booleanValue = "1";
			}
			else
			{
				booleanValue = "0";
			}

			return @"<Custom version=""" + version.ToString() + @""" name=""" + Utils.EncodeXml(name) + @""" boolValue=""" + booleanValue + @"""/>";
		}

		public bool Value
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

		public CustomBooleanProperty Clone()
		{
			return new CustomBooleanProperty()
			{
				name = this.name,
				value = this.value
			};
		}
	}
}
