// Stand-in for SQL Server (not to be had here): an ADO.NET provider that takes the SQL Server dialect
// that LINQ to SQL sends (and plain T-SQL scripts split by GO) and runs it on a SQLite file.
// Written for part 001's data context: statements separated by a blank line, schema-qualified names, SCOPE_IDENTITY(), TOP (n), N'' literals,
// IDENTITY keys, (max) lengths, scalar functions of the form RETURN (expression), and procedures whose
// body is a list of statements and SET @variable = expression, called as LINQ to SQL calls them
// (EXEC @RETURN_VALUE = name @Param = @p0 [OUTPUT], ...). Routines are kept in the table __routines.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace SqlServerOnSqlite
{
	public sealed class SqlServerOnSqliteFactory : DbProviderFactory
	{
		public static readonly SqlServerOnSqliteFactory Instance = new SqlServerOnSqliteFactory();

		public override DbConnection CreateConnection() { return new SqlServerOnSqliteConnection(); }
		public override DbCommand CreateCommand() { return new SqlServerOnSqliteCommand(); }
		public override DbParameter CreateParameter() { return new SqlServerOnSqliteParameter(); }
	}

	public class SqlServerOnSqliteConnection : DbConnection
	{
		internal readonly SqliteConnection Inner = new SqliteConnection();

		public SqlServerOnSqliteConnection() { }
		public SqlServerOnSqliteConnection(string connectionString) { ConnectionString = connectionString; }

		public override string ConnectionString { get { return Inner.ConnectionString; } set { Inner.ConnectionString = value; } }
		public override string Database { get { return "main"; } }
		public override string DataSource { get { return Inner.DataSource; } }
		// LINQ to SQL picks its dialect from this: 10.x is SQL Server 2008.
		public override string ServerVersion { get { return "10.00.1600"; } }
		public override ConnectionState State { get { return Inner.State; } }
		public override void ChangeDatabase(string databaseName) { }
		public override void Close() { Inner.Close(); }

		public override void Open()
		{
			Inner.Open();
			using (var cmd = Inner.CreateCommand())
			{
				cmd.CommandText = "PRAGMA busy_timeout = 10000; CREATE TABLE IF NOT EXISTS __routines (name TEXT PRIMARY KEY, kind TEXT, params TEXT, body TEXT)";
				cmd.ExecuteNonQuery();
			}
		}

		protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
		{
			return new SqlServerOnSqliteTransaction(this, Inner.BeginTransaction());
		}

		protected override DbCommand CreateDbCommand() { return new SqlServerOnSqliteCommand { Connection = this }; }

		protected override void Dispose(bool disposing)
		{
			if (disposing) Inner.Dispose();
			base.Dispose(disposing);
		}
	}

	public class SqlServerOnSqliteTransaction : DbTransaction
	{
		private readonly SqlServerOnSqliteConnection connection;
		internal readonly SqliteTransaction Inner;

		internal SqlServerOnSqliteTransaction(SqlServerOnSqliteConnection connection, SqliteTransaction inner)
		{
			this.connection = connection;
			Inner = inner;
		}

		protected override DbConnection DbConnection { get { return connection; } }
		public override IsolationLevel IsolationLevel { get { return IsolationLevel.Serializable; } }
		public override void Commit() { Inner.Commit(); }
		public override void Rollback() { Inner.Rollback(); }
	}

	public class SqlServerOnSqliteCommand : DbCommand
	{
		private readonly SqlServerOnSqliteParameterCollection parameters = new SqlServerOnSqliteParameterCollection();
		private SqlServerOnSqliteConnection connection;
		private SqlServerOnSqliteTransaction transaction;

		public override string CommandText { get; set; }
		public override int CommandTimeout { get; set; }
		public override CommandType CommandType { get; set; }
		public override bool DesignTimeVisible { get; set; }
		public override UpdateRowSource UpdatedRowSource { get; set; }
		protected override DbParameterCollection DbParameterCollection { get { return parameters; } }
		protected override DbConnection DbConnection { get { return connection; } set { connection = (SqlServerOnSqliteConnection)value; } }
		protected override DbTransaction DbTransaction { get { return transaction; } set { transaction = (SqlServerOnSqliteTransaction)value; } }
		protected override DbParameter CreateDbParameter() { return new SqlServerOnSqliteParameter(); }
		public override void Cancel() { }
		public override void Prepare() { }

		public override int ExecuteNonQuery()
		{
			int count = 0;
			foreach (string batch in Batches(CommandText))
			{
				if (Regex.IsMatch(batch, @"^\s*CREATE\s+(FUNCTION|PROC|PROCEDURE)\b", RegexOptions.IgnoreCase))
					count += CreateRoutine(batch);
				else if (Regex.IsMatch(batch, @"^\s*EXEC", RegexOptions.IgnoreCase))
					count += Exec(batch);
				else
					using (var cmd = Prepared(batch, parameters.List))
						count += cmd.ExecuteNonQuery();
			}
			return count;
		}

		public override object ExecuteScalar()
		{
			using (var reader = ExecuteDbDataReader(CommandBehavior.Default))
				return reader.Read() ? reader.GetValue(0) : null;
		}

		protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
		{
			if (Regex.IsMatch(CommandText, @"^\s*EXEC", RegexOptions.IgnoreCase))
			{
				Exec(CommandText);
				var empty = Prepared("SELECT 0 WHERE 0", new DbParameter[0]);
				return new SqlServerOnSqliteReader(empty.ExecuteReader(), empty);
			}
			var cmd = Prepared(CommandText, parameters.List);
			return new SqlServerOnSqliteReader(cmd.ExecuteReader(behavior & ~CommandBehavior.CloseConnection), cmd);
		}

		private static IEnumerable<string> Batches(string text)
		{
			return Regex.Split(text, @"^\s*GO\s*$", RegexOptions.Multiline | RegexOptions.IgnoreCase).Where(x => x.Trim().Length > 0);
		}

		private SqliteCommand Prepared(string sql, IEnumerable<DbParameter> parameters)
		{
			var cmd = connection.Inner.CreateCommand();
			if (transaction != null) cmd.Transaction = transaction.Inner;
			cmd.CommandText = Translate(sql);
			foreach (var p in parameters)
			{
				if (p.Direction == ParameterDirection.ReturnValue || !Regex.IsMatch(cmd.CommandText, Regex.Escape(p.ParameterName) + @"\b", RegexOptions.IgnoreCase)) continue;
				cmd.Parameters.Add(new SqliteParameter(p.ParameterName, ToSqlite(p.Value)));
			}
			return cmd;
		}

		internal static object ToSqlite(object value)
		{
			if (value is DateTime) return ((DateTime)value).ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture);
			if (value is bool) return (bool)value ? 1 : 0;
			if (value is decimal) return (double)(decimal)value;
			return value ?? DBNull.Value;
		}

		/// <summary>Rewrites the SQL Server forms listed at the top of the file into SQLite's.</summary>
		private string Translate(string sql)
		{
			sql = Regex.Replace(sql, @"\[dbo\]\.|\bdbo\.", "", RegexOptions.IgnoreCase);
			sql = Regex.Replace(sql, @"CONVERT\s*\(\s*Int\s*,\s*SCOPE_IDENTITY\s*\(\s*\)\s*\)|SCOPE_IDENTITY\s*\(\s*\)|@@IDENTITY", "last_insert_rowid()", RegexOptions.IgnoreCase);
			sql = Regex.Replace(sql, @"\bN'", "'");
			sql = Regex.Replace(sql, @"\r?\n\s*\r?\n(?=\s*(SELECT|INSERT|UPDATE|DELETE)\b)", ";\n", RegexOptions.IgnoreCase);
			sql = Regex.Replace(sql, @"\(\s*max\s*\)", "", RegexOptions.IgnoreCase);
			sql = Regex.Replace(sql, @"\bint\s+IDENTITY\s*\(\s*\d+\s*,\s*\d+\s*\)\s+NOT\s+NULL\s+PRIMARY\s+KEY", "INTEGER PRIMARY KEY AUTOINCREMENT", RegexOptions.IgnoreCase);
			sql = Regex.Replace(sql, @"^(\s*SELECT\s+)TOP\s*\(\s*(\d+)\s*\)(.*)$", "$1$3 LIMIT $2", RegexOptions.IgnoreCase | RegexOptions.Singleline);
			foreach (var f in Routines("FUNCTION"))
				sql = InlineFunction(sql, f.Item1, f.Item2, f.Item3);
			return sql;
		}

		private List<Tuple<string, string[], string>> Routines(string kind)
		{
			var list = new List<Tuple<string, string[], string>>();
			using (var cmd = connection.Inner.CreateCommand())
			{
				cmd.CommandText = "SELECT name, params, body FROM __routines WHERE kind = @kind";
				cmd.Parameters.Add(new SqliteParameter("@kind", kind));
				using (var r = cmd.ExecuteReader())
					while (r.Read())
						list.Add(Tuple.Create(r.GetString(0), r.GetString(1).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries), r.GetString(2)));
			}
			return list;
		}

		/// <summary>Replaces each call name(arg, ...) by (expression) with the routine's parameters put in place.</summary>
		private static string InlineFunction(string sql, string name, string[] parameters, string expression)
		{
			var call = new Regex(@"\[?\b" + Regex.Escape(name) + @"\]?\s*\(", RegexOptions.IgnoreCase);
			Match m;
			while ((m = call.Match(sql)).Success)
			{
				int end;
				var args = SplitTopLevel(sql, m.Index + m.Length, ')', out end);
				string body = expression;
				for (int i = 0; i < parameters.Length; i++)
					body = Regex.Replace(body, Regex.Escape(parameters[i]) + @"\b", "(" + (i < args.Count ? args[i].Trim() : "NULL") + ")", RegexOptions.IgnoreCase);
				sql = sql.Substring(0, m.Index) + "(" + body + ")" + sql.Substring(end + 1);
			}
			return sql;
		}

		/// <summary>Splits text from start at separators outside brackets and quotes, up to the closing character.</summary>
		private static List<string> SplitTopLevel(string text, int start, char close, out int end, char separator = ',')
		{
			var parts = new List<string>();
			int depth = 0, from = start;
			bool quoted = false;
			for (end = start; end < text.Length; end++)
			{
				char c = text[end];
				if (c == '\'') quoted = !quoted;
				if (quoted) continue;
				if (c == '(') depth++;
				else if (c == ')' && depth > 0) depth--;
				else if (c == close && depth == 0) break;
				else if (c == separator && depth == 0) { parts.Add(text.Substring(from, end - from)); from = end + 1; }
			}
			var last = text.Substring(from, Math.Min(end, text.Length) - from);
			if (last.Trim().Length > 0 || parts.Count > 0) parts.Add(last);
			return parts;
		}

		private static readonly Regex RoutineDefinition = new Regex(
			@"^\s*CREATE\s+(?<kind>FUNCTION|PROCEDURE|PROC)\s+(?<name>[\[\]\w\.]+)\s*(?<params>.*?)\s*(RETURNS\s+[\w\(\)]+\s*)?\bAS\s+BEGIN\b(?<body>.*)\bEND\s*;?\s*$",
			RegexOptions.IgnoreCase | RegexOptions.Singleline);

		private int CreateRoutine(string batch)
		{
			var m = RoutineDefinition.Match(batch);
			if (!m.Success) throw new SqliteException("Routine not understood: " + batch.Trim().Split('\n')[0]);
			string kind = m.Groups["kind"].Value.ToUpperInvariant().StartsWith("FUNC") ? "FUNCTION" : "PROCEDURE";
			string name = Regex.Replace(m.Groups["name"].Value, @"\[dbo\]\.|\bdbo\.|[\[\]]", "", RegexOptions.IgnoreCase);
			string parameters = string.Join(",", Regex.Matches(m.Groups["params"].Value, @"@\w+").Cast<Match>().Select(x => x.Value));
			string body = m.Groups["body"].Value.Trim();
			if (kind == "FUNCTION")
			{
				var ret = Regex.Match(body, @"^RETURN\s*(.*?);?$", RegexOptions.Singleline | RegexOptions.IgnoreCase);
				if (!ret.Success) throw new SqliteException("Only functions of the form RETURN (expression) are supported: " + name);
				body = Translate(ret.Groups[1].Value);
			}
			using (var cmd = connection.Inner.CreateCommand())
			{
				cmd.CommandText = "INSERT OR REPLACE INTO __routines (name, kind, params, body) VALUES (@name, @kind, @params, @body)";
				cmd.Parameters.Add(new SqliteParameter("@name", name));
				cmd.Parameters.Add(new SqliteParameter("@kind", kind));
				cmd.Parameters.Add(new SqliteParameter("@params", parameters));
				cmd.Parameters.Add(new SqliteParameter("@body", body));
				return cmd.ExecuteNonQuery();
			}
		}

		/// <summary>Runs EXEC [@RETURN_VALUE =] name @Param = value [OUTPUT], ... on the stored procedure's body.</summary>
		private int Exec(string text)
		{
			var m = Regex.Match(text.Trim(), @"^EXEC(UTE)?\s+(@\w+\s*=\s*)?(?<name>[\[\]\w\.]+)\s*(?<args>.*)$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
			string name = Regex.Replace(m.Groups["name"].Value, @"\[dbo\]\.|\bdbo\.|[\[\]]", "", RegexOptions.IgnoreCase);
			var routine = Routines("PROCEDURE").FirstOrDefault(r => string.Equals(r.Item1, name, StringComparison.OrdinalIgnoreCase));
			if (routine == null) throw new SqliteException("Could not find stored procedure '" + name + "'.");

			var values = routine.Item2.ToDictionary(p => p, p => (object)DBNull.Value, StringComparer.OrdinalIgnoreCase);
			var outputs = new List<KeyValuePair<string, string>>();
			int end;
			string argText = m.Groups["args"].Value;
			foreach (var arg in SplitTopLevel(argText + ")", 0, ')', out end))
			{
				var a = Regex.Match(arg.Trim(), @"^(?<param>@\w+)\s*=\s*(?<value>.*?)(?<out>\s+OUTPUT)?$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
				string value = a.Groups["value"].Value.Trim();
				values[a.Groups["param"].Value] = value.StartsWith("@") ? ToSqlite(Parameters[value].Value) : Scalar("SELECT " + value, values);
				if (a.Groups["out"].Success) outputs.Add(new KeyValuePair<string, string>(a.Groups["param"].Value, value));
			}

			int count = 0;
			foreach (var statement in SplitTopLevel(routine.Item3 + ")", 0, ')', out end, ';'))
			{
				string s = statement.Trim();
				var set = Regex.Match(s, @"^SET\s+(@\w+)\s*=\s*(.*)$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
				if (s.Length == 0 || Regex.IsMatch(s, @"^SET\s+NOCOUNT\b", RegexOptions.IgnoreCase)) continue;
				if (set.Success)
					values[set.Groups[1].Value] = Scalar("SELECT " + set.Groups[2].Value, values);
				else
					using (var cmd = Prepared(s, values.Select(v => (DbParameter)new SqliteParameter(v.Key, v.Value))))
						count += cmd.ExecuteNonQuery();
			}
			foreach (var o in outputs)
				if (o.Value.StartsWith("@")) Parameters[o.Value].Value = values[o.Key];
			foreach (DbParameter p in Parameters)
				if (p.Direction == ParameterDirection.ReturnValue || p.ParameterName == "@RETURN_VALUE") p.Value = 0;
			return count;
		}

		private object Scalar(string sql, Dictionary<string, object> values)
		{
			using (var cmd = Prepared(sql, values.Select(v => (DbParameter)new SqliteParameter(v.Key, v.Value))))
			{
				var result = cmd.ExecuteScalar();
				return result ?? DBNull.Value;
			}
		}
	}

	/// <summary>A parameter as LINQ to SQL sets it (it also sets output and return-value directions).</summary>
	public class SqlServerOnSqliteParameter : DbParameter
	{
		public override DbType DbType { get; set; }
		public override ParameterDirection Direction { get; set; } = ParameterDirection.Input;
		public override bool IsNullable { get; set; }
		public override string ParameterName { get; set; }
		public override int Size { get; set; }
		public override string SourceColumn { get; set; }
		public override bool SourceColumnNullMapping { get; set; }
		public override object Value { get; set; }
		public override void ResetDbType() { DbType = DbType.String; }
	}

	public class SqlServerOnSqliteParameterCollection : DbParameterCollection
	{
		internal readonly List<DbParameter> List = new List<DbParameter>();

		public override int Count { get { return List.Count; } }
		public override object SyncRoot { get { return List; } }
		public override int Add(object value) { List.Add((DbParameter)value); return List.Count - 1; }
		public override void AddRange(Array values) { foreach (var v in values) Add(v); }
		public override void Clear() { List.Clear(); }
		public override bool Contains(object value) { return List.Contains((DbParameter)value); }
		public override bool Contains(string value) { return IndexOf(value) >= 0; }
		public override void CopyTo(Array array, int index) { ((System.Collections.ICollection)List).CopyTo(array, index); }
		public override System.Collections.IEnumerator GetEnumerator() { return List.GetEnumerator(); }
		public override int IndexOf(object value) { return List.IndexOf((DbParameter)value); }
		public override int IndexOf(string parameterName) { return List.FindIndex(p => string.Equals(p.ParameterName, parameterName, StringComparison.OrdinalIgnoreCase)); }
		public override void Insert(int index, object value) { List.Insert(index, (DbParameter)value); }
		public override void Remove(object value) { List.Remove((DbParameter)value); }
		public override void RemoveAt(int index) { List.RemoveAt(index); }
		public override void RemoveAt(string parameterName) { List.RemoveAt(IndexOf(parameterName)); }
		protected override DbParameter GetParameter(int index) { return List[index]; }
		protected override DbParameter GetParameter(string parameterName) { return List[IndexOf(parameterName)]; }
		protected override void SetParameter(int index, DbParameter value) { List[index] = value; }
		protected override void SetParameter(string parameterName, DbParameter value) { List[IndexOf(parameterName)] = value; }
	}

	/// <summary>Hands on SQLite's rows, converting the stored text and numbers to the types asked for.</summary>
	public class SqlServerOnSqliteReader : DbDataReader
	{
		private readonly SqliteDataReader inner;
		private readonly SqliteCommand command;

		internal SqlServerOnSqliteReader(SqliteDataReader inner, SqliteCommand command)
		{
			this.inner = inner;
			this.command = command;
		}

		public override object this[int ordinal] { get { return GetValue(ordinal); } }
		public override object this[string name] { get { return GetValue(GetOrdinal(name)); } }
		public override int Depth { get { return 0; } }
		public override int FieldCount { get { return inner.FieldCount; } }
		public override bool HasRows { get { return inner.HasRows; } }
		public override bool IsClosed { get { return inner.IsClosed; } }
		public override int RecordsAffected { get { return inner.RecordsAffected; } }
		public override bool NextResult() { return inner.NextResult(); }
		public override bool Read() { return inner.Read(); }
		public override int GetOrdinal(string name) { return inner.GetOrdinal(name); }
		public override string GetName(int ordinal) { return inner.GetName(ordinal); }
		public override string GetDataTypeName(int ordinal) { return inner.GetDataTypeName(ordinal); }
		public override Type GetFieldType(int ordinal) { return inner.GetFieldType(ordinal); }
		public override bool IsDBNull(int ordinal) { return inner.IsDBNull(ordinal); }
		public override object GetValue(int ordinal) { return inner.GetValue(ordinal); }
		public override int GetValues(object[] values) { return inner.GetValues(values); }
		public override System.Collections.IEnumerator GetEnumerator() { return new DbEnumerator(this); }

		private T Get<T>(int ordinal) { return (T)Convert.ChangeType(inner.GetValue(ordinal), typeof(T), CultureInfo.InvariantCulture); }
		public override bool GetBoolean(int ordinal) { return Convert.ToInt64(inner.GetValue(ordinal), CultureInfo.InvariantCulture) != 0; }
		public override byte GetByte(int ordinal) { return Get<byte>(ordinal); }
		public override char GetChar(int ordinal) { return Get<char>(ordinal); }
		public override short GetInt16(int ordinal) { return Get<short>(ordinal); }
		public override int GetInt32(int ordinal) { return Get<int>(ordinal); }
		public override long GetInt64(int ordinal) { return Get<long>(ordinal); }
		public override float GetFloat(int ordinal) { return Get<float>(ordinal); }
		public override double GetDouble(int ordinal) { return Get<double>(ordinal); }
		public override decimal GetDecimal(int ordinal) { return Get<decimal>(ordinal); }
		public override string GetString(int ordinal) { return Convert.ToString(inner.GetValue(ordinal), CultureInfo.InvariantCulture); }
		public override Guid GetGuid(int ordinal) { return new Guid(GetString(ordinal)); }

		public override DateTime GetDateTime(int ordinal)
		{
			var value = inner.GetValue(ordinal);
			return value is DateTime ? (DateTime)value : DateTime.Parse(Convert.ToString(value, CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
		}

		public override long GetBytes(int ordinal, long dataOffset, byte[] buffer, int bufferOffset, int length) { return inner.GetBytes(ordinal, dataOffset, buffer, bufferOffset, length); }
		public override long GetChars(int ordinal, long dataOffset, char[] buffer, int bufferOffset, int length) { return inner.GetChars(ordinal, dataOffset, buffer, bufferOffset, length); }

		public override void Close()
		{
			inner.Close();
			command.Dispose();
		}
	}
}
