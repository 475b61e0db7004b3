/*
 * Builds the FROM clause of an Exchange SQL query from one or more folder URLs, with an optional
 * scope. The constructors that take a Scope set the array flag, and that flag chooses how ToSql
 * formats the URLs.
 */
#region Using Directives

using System;

#endregion

namespace Independentsoft.Webdav.Exchange.Sql
{
	public class From : ISql
	{
		public From(string url)
		{
			this.url = new string[1];
			this.url[0] = url;
		}

		public From(string[] url)
		{
			this.url = url;
		}

		public From(string url, Scope scope)
		{
			this.url = new string[1];
			this.url[0] = url;
			this.array = true;
			this.scope = scope;
		}

		public From(string[] url, Scope scope)
		{
			this.url = url;
			this.array = true;
			this.scope = scope;
		}

		public string ToSql()
		{
			string stringUrl = "";

			// With a scope, each URL is single-quoted and preceded by the name of the scope's enum
			// member. Without one, the URLs are double-quoted, so {"a","b"} gives FROM "a", "b".
			if (array)
			{
				stringUrl = stringUrl + "";
				string scopeName = Enum.GetName(typeof(Scope), scope);

				for (int i = 0; i < url.Length; i++)
				{
					stringUrl = stringUrl + "" + scopeName + "'" + url[i] + "'";

					if (i < url.Length - 1)
					{
						stringUrl = stringUrl + ", ";
					}
				}

				stringUrl = stringUrl + "";
				stringUrl = stringUrl.Trim();
			}
			else
			{
				for (int i = 0; i < url.Length; i++)
				{
					stringUrl = stringUrl + "\"" + url[i] + "\"";

					if (i < url.Length - 1)
					{
						stringUrl = stringUrl + ", ";
					}
				}

				stringUrl = stringUrl.Trim();
			}

			return "FROM " + stringUrl;
		}

		private string[] url;
		private bool array = false;
		private Scope scope = Scope.Deep;
	}
}
