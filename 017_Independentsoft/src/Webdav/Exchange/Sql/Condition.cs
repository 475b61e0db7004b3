using System;
using System.Globalization;
using de;

namespace Independentsoft.Webdav.Exchange.Sql
{
	/// <summary>
	/// Condition class represents a "WHERE" clause condition (a bool SQL expression)
	/// </summary>
	public class Condition : ISql
	{
		/// <summary>
		/// This stays empty when a constructor gets a null property name or null raw SQL, and ToSql
		/// then returns "".
		/// </summary>
		private string sql = "";
		
		/// <summary>
		/// Initializes a new instance of the Condition class with is null or is not null parameter
		/// </summary>
		/// <param name="propertyName">propertyName name</param>
		/// <param name="op">Operator, only IsNull amd IsNotNull supported</param>
		public Condition(PropertyName propertyName, Operator op)
		{
			if (propertyName != null)
			{
				// The operator is checked only when propertyName is not null. A null name with any
				// operator gives an empty condition instead of throwing.
				if (op == Operator.IsNull || op == Operator.IsNotNull)
				{
					string o = EnumParser.ToOperator(op);
					// No value follows IsNull or IsNotNull. Like the other property forms, the
					// text starts with a space so it can follow a preceding keyword directly.
					sql = " x:" +propertyName.Namespace + propertyName.Name +" " + o;
				}
				else
				{
					throw new ArgumentException("The operator must be IsNull or IsNotNull.");
				}
			}
		}

		/// <summary>
		/// Initializes a new instance of the Condition class with string parameter
		/// </summary>
		/// <param name="propertyName">propertyName name</param>
		/// <param name="op">Operator</param>
		/// <param name="propertyValue">propertyValue value</param>
		public Condition(PropertyName propertyName, Operator op, string propertyValue)
		{
			if (propertyName != null)
			{
                // Double quotes are doubled before encoding because the value is then wrapped in
                // double quotes, so a"b is sent as "a""b". A null value throws
                // NullReferenceException here.
                propertyValue = propertyValue.Replace("\"", "\"\"");
                propertyValue = WebdavUtil.EscapeXml(propertyValue);
				
                string o = EnumParser.ToOperator(op);
                sql = " x:" + propertyName.Namespace + propertyName.Name + " " + o + " \"" + propertyValue + "\"";
			}
		}
		
		/// <summary>
		/// Initializes a new instance of the Condition class with boolean parameter
		/// </summary>
		/// <param name="propertyName">property name</param>
		/// <param name="op">Operator</param>
		/// <param name="propertyValue">property value</param>
		public Condition(PropertyName propertyName, Operator op, bool propertyValue)
		{
			if (propertyName != null)
			{
				string o = EnumParser.ToOperator(op);
				// The bool is concatenated as True or False.
				sql = " x:" +propertyName.Namespace + propertyName.Name +" " + o +" "+propertyValue;
			}
		}
		
		/// <summary>
		/// Initializes a new instance of the Condition class with long parameter
		/// </summary>
		/// <param name="propertyName">property name</param>
		/// <param name="op">Operator</param>
		/// <param name="propertyValue">property value</param>
		public Condition(PropertyName propertyName, Operator op, long propertyValue)
		{
			if (propertyName != null)
			{
				string o = EnumParser.ToOperator(op);
				sql = " x:" +propertyName.Namespace + propertyName.Name +" " + o +" "+propertyValue;
			}
		}
		
		/// <summary>
		/// Initializes a new instance of the Condition class with int parameter
		/// </summary>
		/// <param name="propertyName">property name</param>
		/// <param name="op">Operator</param>
		/// <param name="propertyValue">property value</param>
		public Condition(PropertyName propertyName, Operator op, int propertyValue)
		{
			if (propertyName != null)
			{
				string o = EnumParser.ToOperator(op);
				sql = " x:" +propertyName.Namespace + propertyName.Name +" " + o +" "+propertyValue;
			}
		}

		/// <summary>
		/// Initializes a new instance of the Condition class with double parameter
		/// </summary>
		/// <param name="propertyName">property name</param>
		/// <param name="op">Operator</param>
		/// <param name="propertyValue">property value</param>
		public Condition(PropertyName propertyName, Operator op, double propertyValue)
		{
			if (propertyName != null)
			{
				string o = EnumParser.ToOperator(op);
				sql = " x:" + propertyName.Namespace + propertyName.Name + " " + o + " " + propertyValue;
			}
		}
		
		/// <summary>
		/// Initializes a new instance of the Condition class with float parameter
		/// </summary>
		/// <param name="propertyName">property name</param>
		/// <param name="op">Operator</param>
		/// <param name="propertyValue">property value</param>
		public Condition(PropertyName propertyName, Operator op, float propertyValue)
		{
			if (propertyName != null)
			{
				string o = EnumParser.ToOperator(op);
				sql = " x:" +propertyName.Namespace + propertyName.Name +" " + o +" "+propertyValue;
			}
		}

        /// <summary>
        /// Initializes a new instance of the Condition class with DateTime parameter
        /// </summary>
        /// <param name="propertyName">property name</param>
        /// <param name="op">Operator</param>
        /// <param name="propertyValue">DateTime property value</param>
        public Condition(PropertyName propertyName, Operator op, DateTime propertyValue)
        {
            if (propertyName != null)
            {
                // The value is converted to UTC first because the format appends a literal Z.
                // Parts are not zero-padded, so 9:05:07 is written 9:5:7.
                propertyValue = propertyValue.ToUniversalTime();
                // InvariantCulture keeps "/" and ":" as the separators whatever the current
                // culture is.
                string v = propertyValue.ToString("yyyy/M/d H:m:s\\Z", CultureInfo.InvariantCulture);
                string o = EnumParser.ToOperator(op);
                // Dates are wrapped in single quotes, while strings use double quotes.
                v = "'" + v + "'";
                sql = " x:" + propertyName.Namespace + propertyName.Name + " " + o + " " + v;
            }
        }

		/// <summary>
		/// Initializes a new instance of the Condition class with bool SQL expression
		/// </summary>
		/// <param name="left">bool SQL expression</param>
		/// <param name="op">Operator</param>
		/// <param name="right">bool SQL expression</param>
		public Condition(string left, Operator op, string right)
		{
			// Both sides are encoded, but only the right side is wrapped in double quotes.
			left = WebdavUtil.EscapeXml(left);

			String o = EnumParser.ToOperator(op);

			right = WebdavUtil.EscapeXml(right);
			sql = " x:" + left + " " + o + " \"" + right + "\"";
			
		}

        /// <summary>
        /// Initializes a new instance of the Condition class with Cast parameter
        /// </summary>
        /// <param name="leftCast">left Cast</param>
        /// <param name="op">Operator</param>
        /// <param name="rightCast">right Cast</param>
        public Condition(Cast leftCast, Operator op, string rightCast)
        {
            string o = EnumParser.ToOperator(op);
            // Both casts and the operator are joined with no added spaces, and rightCast is
            // inserted without encoding or quoting.
            sql = leftCast.ToSql() + o + rightCast;
        }

        /// <summary>
        /// Initializes a new instance of the Condition class with Cast parameter
        /// </summary>
        /// <param name="propertyName">property name</param>
        /// <param name="op">Operator</param>
        /// <param name="cast">Cast</param>
        public Condition(PropertyName propertyName, Operator op, Cast cast)
        {
            if (propertyName != null)
            {
                string o = EnumParser.ToOperator(op);
                sql = " x:" + propertyName.Namespace + propertyName.Name + " " + o + " " + cast.ToSql() + "";
            }
        }

		/// <summary>
		/// Initializes a new instance of the Condition class with raw sql
		/// </summary>
		/// <param name="rawSql">raw sql</param>
		public Condition(string rawSql) : this(rawSql, true)
		{
		}
		
		/// <summary>
		/// Initializes a new instance of the Condition class with raw sql
		/// </summary>
        /// <param name="rawSql">raw sql</param>
		/// <param name="encode">encode string</param>
		public Condition(string rawSql, bool encode)
		{
			if (rawSql != null)
			{
				// With encode false, rawSql is used exactly as given.
				if (encode)
				{
                    rawSql = WebdavUtil.EscapeXml(rawSql);
				}
				
				sql = rawSql;
			}
		}

		/// <summary>
		/// Returns the current condition as sql
		/// </summary>
		/// <returns> the current condition as sql</returns>		
		public string ToSql()
		{
			return sql;
		}
	}
}
