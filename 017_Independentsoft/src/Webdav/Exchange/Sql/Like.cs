/*
 * Builds a LIKE predicate for a property once in the constructor; ToSql returns it unchanged.
 */
#region Using Directives


#endregion

namespace Independentsoft.Webdav.Exchange.Sql
{
	public class Like : IPredicate
	{
		public Like(PropertyName propertyName, string propertyValue)
		{
			// Doubling single quotes keeps the value inside its quoted literal.
			propertyValue = propertyValue.Replace("'", "''");
			int index = propertyValue.IndexOf("%");

			// With no % given, the value is wrapped as a contains match, e.g. abc becomes '%abc%'.
			if (index == -1)
			{
				propertyValue = "'%" + propertyValue + "%'";
			}
			else
			{
				propertyValue = "'" + propertyValue + "'";
			}

			propertyValue = propertyValue.Trim();

			sql = sql + "\"" + propertyName.Namespace + "" + propertyName.Name + "\"" + " LIKE " + propertyValue + " ESCAPE '" + (char)39;
		}

		public string ToSql()
		{
			return sql;
		}

		private string sql = "";
	}
}
