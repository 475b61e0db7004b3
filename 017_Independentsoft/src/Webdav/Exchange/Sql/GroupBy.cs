/*
 * Builds a GROUP BY clause that lists properties, each written as its namespace followed by its
 * name inside double quotes.
 */
#region Using Directives

using System.Collections;

#endregion

namespace Independentsoft.Webdav.Exchange.Sql
{
	public class GroupBy : ISql
	{
		public GroupBy()
		{
		}

		public GroupBy(PropertyName propertyName)
		{
			propertyNameList.Add(propertyName);
		}

		public GroupBy(PropertyName[] propertyName)
		{
			for (int i = 0; i < propertyName.Length; i++)
			{
				propertyNameList.Add(propertyName[i]);
			}
		}

		public string ToSql()
		{
			string sql = "";

			// With no properties the result is an empty string, not a bare GROUP BY keyword.
			if (propertyNameList.Count == 0)
			{
				return "";
			}

			for (int i = 0; i < propertyNameList.Count; i++)
			{
				PropertyName propertyName = (PropertyName)propertyNameList[i];
				sql = sql + "\"" + propertyName.Namespace + "" + propertyName.Name + "\"";

				// The separator goes only between items, so two properties give "ns1name1",
				// "ns2name2".
				if (i < propertyNameList.Count - 1)
				{
					sql = sql + ", ";
				}
			}

			return "GROUP BY " + sql;
		}

		private ArrayList propertyNameList = new ArrayList();
	}
}
