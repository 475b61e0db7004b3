/*
 * Holds an email address and display name, read from the parsed "address" and "name" keys and
 * written back as JSON text for create and update requests. Both writers append each key/value
 * pair followed by a comma, then trim the final comma, so an object with no fields written becomes
 * "{}".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;
using System.Text;

namespace Independentsoft.Graph
{
	public class EmailAddress : ICreatable, IUpdatable
	{
		public string Address; 
		public string Name;     

		public EmailAddress()
		{
		}

		public EmailAddress(string address)
		{
			this.Address = address;
		}

        public EmailAddress(string address, string name)
        {
			this.Address = address;
			this.Name = name;
        }

		internal EmailAddress(Json.Parser.JsonObject jsonObject)
		{
			this.Address = jsonObject.GetStringValue("address"); 
			this.Name = jsonObject.GetStringValue("name"); 
		}

		public string ToCreateJson()
		{
			string json = "{";

			if(!String.IsNullOrEmpty(this.Address))
			{
				json += @"""address"": """ + EscapeJson(this.Address) + @""",";
			}

			if(!String.IsNullOrEmpty(this.Name))
			{
				json += @"""name"": """ + EscapeJson(this.Name) + @""",";
			}

			json = json.TrimEnd(new char[]{',' });
			json += "}";

			return json;
		}

		public string ToUpdateJson()
		{
			return ToUpdateJson(null);
		}

		/// <summary>
		/// With a null or empty list, every non-null field is written, empty strings included. A
		/// listed key is written even when its field is null, so listing "name" with Name null
		/// gives "name": "".
		/// </summary>
		public string ToUpdateJson(IList<string> propertyNames)
		{
			if(propertyNames == null)
			{
				propertyNames = new List<string>();
			}

			string json = "{";

			if(propertyNames.Contains("address") || (propertyNames.Count == 0 && this.Address != null))
			{
				json += @"""address"": """ + EscapeJson(this.Address) + @""",";
			}

			if(propertyNames.Contains("name") || (propertyNames.Count == 0 && this.Name != null))
			{
				json += @"""name"": """ + EscapeJson(this.Name) + @""",";
			}

			json = json.TrimEnd(new char[]{',' });
			json += "}";

			return json;
		}

        public override string ToString()
		{
			return Address;
		}

		private static string EscapeJson(string value)
		{
			if(value == null)
			{
				return String.Empty;
			}

			StringBuilder sb = new StringBuilder(value.Length);

			foreach(char c in value)
			{
				switch(c)
				{
					case '"': sb.Append("\\\""); break;
					case '\\': sb.Append("\\\\"); break;
					default:
						if(c < ' ' || c == '\u2028' || c == '\u2029')
						{
							sb.Append("\\u").Append(((int)c).ToString("x4", CultureInfo.InvariantCulture));
						}
						else
						{
							sb.Append(c);
						}
						break;
				}
			}

			return sb.ToString();
		}
	}
}
