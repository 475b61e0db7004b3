/*
 * Holds one header as a raw name and value pair. The StandardHeader constructor resolves the name
 * through HeaderCodec, and ToString joins name and value with entry 35903.
 */
namespace Independentsoft.Email.Mime
{
	public class Header
	{
		private string name;

		private string value;

		public string Name
		{
			get
			{
				return name;
			}
			set
			{
				name = value;
			}
		}

		public string Value
		{
			get
			{
				return this.value;
			}
			set
			{
				this.value = value;
			}
		}

		public Header()
		{
		}

		public Header(string name, string value)
		{
			this.name = name;
			this.value = value;
		}

		public Header(StandardHeader name, string value)
		{
			this.name = HeaderCodec.GetStandardHeaderName(name);
			this.value = value;
		}

		public override string ToString()
		{
			string result;
			// A null name gives an empty string even when a value is set. A null value still
			// yields the name and separator.
			if (0 == ((name != null) ? 1 : 0))
			{
				result = "";
			}
			else
			{
				result = name + StringTable.aap(35903) + value;
			}
			return result;
		}
	}
}
