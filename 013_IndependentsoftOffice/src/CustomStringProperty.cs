/*
 * Holds a named text custom property and writes it out as a self-closing Custom XML element.
 */
namespace Independentsoft.Office
{
	public class CustomStringProperty : CustomProperty
	{
		private string value;

		public CustomStringProperty()
		{
		}

		public CustomStringProperty(string name, string value)
		{
			this.name = name;
			this.value = value;
		}

		public override string ToString()
		{
			// Both the name and the value are XML-encoded here, and the text goes into a
			// linkTarget attribute rather than a value attribute.
			return @"<Custom version=""" + version.ToString() + @""" name=""" + Utils.EncodeXml(name) + @""" linkTarget=""" + Utils.EncodeXml(value) + @"""/>";
		}

		public string Value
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

		public CustomStringProperty Clone()
		{
			return new CustomStringProperty()
			{
				name = this.name,
				value = this.value
			};
		}
	}
}
