/*
 * Assembles a full query from its clause objects, or returns unchanged a raw query string given to
 * the first constructor. Clauses can be passed to the chained constructors or set later through
 * the properties, and ToSql reads them only when it is called.
 */
#region Using Directives

using System.Text;

#endregion

namespace Independentsoft.Webdav.Exchange.Sql
{
	public class SqlQuery : ISql
	{
		public SqlQuery(string query)
		{
			this.query = query;
		}

		public SqlQuery(Select select, From from)
		{
			this.select = select;
			this.from = from;
		}

		public SqlQuery(Select select, From from, Where where) : this(select, from)
		{
			this.where = where;
		}

		public SqlQuery(Select select, From from, Where where, OrderBy orderBy) : this(select, from, where)
		{
			this.orderBy = orderBy;
		}

		public SqlQuery(Select select, From from, Where where, OrderBy orderBy, GroupBy groupBy) : this(select, from, where, orderBy)
		{
			this.groupBy = groupBy;
		}

		public string ToSql()
		{
			// A raw query takes precedence over any clauses set later through the properties.
			if (query != null)
			{
				return query;
			}

			StringBuilder sql = new StringBuilder();

			// Both SELECT and FROM are required, and if either is missing the whole result is
			// empty even when other clauses are set.
			if (select == null || from == null)
			{
				return "";
			}

			sql.Append(select.ToSql());
			sql.Append(" ");
			sql.Append(from.ToSql());

			// The optional clauses follow in a fixed order: WHERE, then ORDER BY, then GROUP BY,
			// each after one space.
			if (where != null)
			{
				sql.Append(" ");
				sql.Append(where.ToSql());
			}

			if (orderBy != null)
			{
				sql.Append(" ");
				sql.Append(orderBy.ToSql());
			}

			if (groupBy != null)
			{
				sql.Append(" ");
				sql.Append(groupBy.ToSql());
			}

			return sql.ToString();
		}

		public Select Select
		{
			get
			{
				return select;
			}

			set
			{
				select = value;
			}
		}

		public From From
		{
			get
			{
				return from;
			}

			set
			{
				from = value;
			}
		}

		public Where Where
		{
			get
			{
				return where;
			}

			set
			{
				where = value;
			}
		}

		public OrderBy OrderBy
		{
			get
			{
				return orderBy;
			}

			set
			{
				orderBy = value;
			}
		}

		public GroupBy GroupBy
		{
			get
			{
				return groupBy;
			}

			set
			{
				groupBy = value;
			}
		}

		private Select select;
		private From from;
		private Where where;
		private OrderBy orderBy;
		private GroupBy groupBy;
		private string query;
	}
}
