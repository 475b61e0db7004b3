namespace Independentsoft.Webdav.Exchange.Sql
{
	/// <summary>Specify a cast operator to cast each value, allowing for strict typing based on Multipurpose Internet Mail Extensions (MIME) types.For cast by property name.</summary>
	public class Cast : ISql
	{
		private string value = "";

		/// <summary>Initializes a new instance of the Cast class.</summary>
		public Cast(PropertyName propertyName, string dataType)
		{
            // The namespace and name are joined with no separator, so the namespace string has to
            // carry its own trailing delimiter.
            value = "CAST(" + propertyName.Namespace + propertyName.Name + " AS " + dataType + ")";
		}

		/// <summary>Initializes a new instance of the Cast class.</summary>
		public Cast(string fromValue, string dataType)
		{
			// The value is inserted as given, without quoting or escaping.
			value = "CAST(" + fromValue + " AS " + dataType + ")";
		}

		/// <summary>Returns SQL statement of this instance.</summary>
		public string ToSql()
		{
			return value;
		}
	}
}
