/*
 * Builds an ORDER BY clause one entry at a time. Each Add appends a property and the name of its
 * Order member to a StringBuilder, and ToSql puts the keyword in front.
 */
#region Using Directives

using System;
using System.Collections;
using System.Text;

#endregion

namespace Independentsoft.Webdav.Exchange.Sql
{
	public class OrderBy : ISql
	{
		public OrderBy()
		{
		}

		public OrderBy(PropertyName propertyName, Order order)
		{
			Add(propertyName, order);
		}

		public void Add(PropertyName propertyName, Order order)
		{
			if (propertyName == null)
			{
				throw new System.ArgumentNullException("propertyName", "cannot contains null value");
			}

			// The list is only counted here, so that ", " goes before every entry after the first.
			if (propertyNameList.Count > 0)
			{
				sql.Append(", ");
			}

			propertyNameList.Add(propertyName);
			sql.Append("\"" + propertyName.Namespace + "" + propertyName.Name + "\"" + " " + Enum.GetName(typeof(Order), order));
		}

		public string ToSql()
		{
			// If nothing was added the result is "", not a bare keyword.
			if (sql.Length == 0)
			{
				return "";
			}

			return "ORDER BY " + sql.ToString();
		}

		private ArrayList propertyNameList = new ArrayList();
		private StringBuilder sql = new StringBuilder();
	}
}
