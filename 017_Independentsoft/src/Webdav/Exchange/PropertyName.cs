namespace Independentsoft.Webdav.Exchange
{
	/// <summary>
	/// Key pairing a property's local name with its namespace URI.
	/// </summary>
	public class PropertyName
	{
		private string namespacename;
		private string name;

		// Added for the WebDAV client: the element whose children the property parsers read as properties.
		internal const string PropStatName = "prop";


		public PropertyName()
		{
		}

		/// <summary>
		/// With only a name, the namespace defaults to "DAV:".
		/// </summary>
		public PropertyName(string name):this(name, "DAV:")
		{
		}

		public PropertyName(string name, string ns)
		{
			this.name = name;
			this.namespacename = ns;
		}

		public string Namespace
		{
			get
			{
				return namespacename;
			}
			set
			{
				namespacename = value;
			}
		}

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
	}
}
