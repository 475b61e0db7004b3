/*
 * Holds a JSON object as an ordered list of name/value members and offers typed lookups on it.
 * Every typed getter goes through GetValue, which scans the members in order and returns the first
 * one whose name matches, so when names repeat the earliest wins. When the name is missing or
 * holds another kind of value, each getter returns a fallback instead of throwing: MinValue for
 * numbers and dates, null for strings and objects, false for booleans, and an empty list for
 * arrays.
 */
using System;
using System.Globalization;
using System.Collections.Generic;

namespace Independentsoft.Json.Parser
{
	public class JsonObject : JsonValue
	{
		/// <summary>
		/// Callers add and remove members through Members, and ToString writes them out in this
		/// list's order.
		/// </summary>
		private IList<Member> members = new List<Member>();

		public JsonObject()
		{

		}

		public IList<Member> Members
		{
			get
			{
				return members;
			}
		}

		public double GetDoubleValue(string name)
		{
			JsonValue value = GetValue(name);

			if (value is JsonNumber)
			{
				JsonNumber jsonNumber = (JsonNumber)value;
				return jsonNumber.ToDouble();
			}

			// A missing member and a stored number equal to Double.MinValue give the same result
			// here, and so do the other numeric getters with their own MinValue.
			return Double.MinValue;

		}


		public float GetFloatValue(string name)
		{
			JsonValue value = GetValue(name);

			if (value is JsonNumber)
			{
				JsonNumber jsonNumber = (JsonNumber)value;
				return jsonNumber.ToFloat();
			}

			return float.MinValue;
		}

		public long GetLongValue(string name)
		{
			JsonValue value = GetValue(name);

			if (value is JsonNumber)
			{
				JsonNumber jsonNumber = (JsonNumber)value;
				return jsonNumber.ToLong();
			}

			return long.MinValue;
		}

		public int GetIntValue(string name)
		{
			JsonValue value = GetValue(name);

			if (value is JsonNumber)
			{
				JsonNumber jsonNumber = (JsonNumber)value;
				return jsonNumber.ToInteger();
			}

			return int.MinValue;
		}

		public string GetStringValue(string name)
		{
			JsonValue value = GetValue(name);

			if (value is JsonString)
			{
				JsonString jsonString = (JsonString)value;
				return jsonString.Value;
			}

			return null;
		}

		public bool GetBooleanValue(string name)
		{
			JsonValue value = GetValue(name);

			if (value is JsonBoolean)
			{
				JsonBoolean jsonBoolean = (JsonBoolean)value;
				return jsonBoolean.Value;
			}

			return false;
		}

		public DateTime GetDateTimeValue(string name)
		{
			// Stays MinValue when the member is missing, is not a string, holds null, or fails to
			// parse.
			DateTime dateTime = DateTime.MinValue;
			JsonValue value = GetValue(name);

			if (value is JsonString)
			{
				JsonString jsonString = (JsonString)value;

				if (jsonString.Value != null)
				{
					try
					{
						// The invariant culture keeps the result the same on every machine locale,
						// and a FormatException is swallowed so the method returns MinValue.
						dateTime = DateTime.Parse(jsonString.Value, CultureInfo.InvariantCulture);
					}
					catch (FormatException)
					{
					}
				}
			}

			return dateTime;
		}

		public JsonObject GetObjectValue(string name)
		{
			JsonValue value = GetValue(name);

			if (value is JsonObject)
			{
				return (JsonObject)value;
			}

			return null;
		}

		public JsonValue GetValue(string name)
		{
			// Names are compared with ordinal, case-sensitive string equality, so "Id" does not
			// match "id".
			for (int i = 0; i < members.Count; i++)
			{
				if (members[i].Name == name)
				{
					return members[i].Value;
				}
			}
			return null;
		}

		public IList<string> GetStringArrayValues(string name)
		{
			// Non-string elements are skipped, so an array of ["a", 1, "b"] yields two entries.
			IList<string> values = new List<string>();
			IList<JsonValue> jsonValues = GetArrayValues(name);

			for (int i = 0; i < jsonValues.Count; i++)
			{
				if (jsonValues[i] is JsonString)
				{
					JsonString jsonString = (JsonString)jsonValues[i];
					values.Add(jsonString.Value);
				}
			}

			return values;
		}

		public IList<JsonValue> GetArrayValues(string name)
		{
			JsonValue value = GetValue(name);

			if (value is JsonArray)
			{
				JsonArray jsonArray = (JsonArray)value;
				return jsonArray.Values;
			}

			// A new empty list lets callers loop over the result without checking for null.
			return new List<JsonValue>();

		}


		public override string ToString()
		{
			string output = ch.hgy(18817);

			// A separator goes only between members, so three members produce two separators.
			for (int i = 0; i < members.Count; i++)
			{
				output = output + members[i].ToString();

				if (i < members.Count - 1)
				{
					output += ch.hgy(18565);
				}
			}

			output += ch.hgy(18819);

			return output;
		}

		public override int GetHashCode()
		{
			return members.GetHashCode();
		}

		public override bool Equals(object obj)
		{
			if (ReferenceEquals(this, obj))
			{
				return true;
			}

			if (obj == null)
			{
				return false;
			}

			if (GetType() != obj.GetType())
			{
				return false;
			}

			JsonObject compare = (JsonObject)obj;

			return members.Equals(compare.members);
		}
	}
}
