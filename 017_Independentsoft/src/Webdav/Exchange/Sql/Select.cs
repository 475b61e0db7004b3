/*
 * Builds the SELECT clause from a list of properties. Each one is rendered as its namespace plus
 * its name in double quotes, and they are joined by commas. The constructors reject null entries
 * with ArgumentException.
 */
#region Using Directives

using System;
using System.Collections;

#endregion

namespace Independentsoft.Webdav.Exchange.Sql
{
	public class Select : ISql
	{
		public Select()
		{
		}

		public Select(PropertyName propertyName)
		{
			if (propertyName == null)
			{
				throw new System.ArgumentException("value cannot be a null value", "propertyName");
			}

			propertyNameList.Add(propertyName);
		}

		public Select(PropertyName[] propertyName) : this()
		{
			// Checks each entry in order and throws at the first null one.
			for (int i = 0; i < propertyName.Length; i++)
			{
				if (propertyName[i] == null)
				{
					throw new System.ArgumentException("value cannot be a null value (index " + propertyName[i] + " )", "propertyName");
				}

				propertyNameList.Add(propertyName[i]);
			}
		}

		public string ToSql()
		{
			string sql = "";

			// An empty list, as left by the parameterless constructor, means all properties, so
			// the result is SELECT *.
			if (propertyNameList.Count == 0)
			{
				return "SELECT *";
			}

			for (int i = 0; i < propertyNameList.Count; i++)
			{
				PropertyName propertyName = (PropertyName)propertyNameList[i];
				sql = sql + "\"" + propertyName.Namespace + "" + propertyName.Name + "\"" + "";

				if (i < propertyNameList.Count - 1)
				{
					sql = sql + ", ";
				}
			}

			return "SELECT " + sql;
		}

		private ArrayList propertyNameList = new ArrayList();
	}
}
