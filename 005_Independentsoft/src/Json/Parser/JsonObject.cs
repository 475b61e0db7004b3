/*
 * Represents a parsed JSON object as an ordered list of name/value members and offers typed
 * lookups over it. Every typed getter goes through GetValue, which takes the first member whose
 * name matches and then checks the value's runtime type. A missing name or a value of another type
 * yields a fallback rather than an exception: MinValue for numbers and dates, false for booleans,
 * null for strings and objects, and an empty list for arrays. ToString writes the members back out
 * between braces.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Independentsoft.Json.Parser
{
	public class JsonObject : JsonValue
	{
		/// <summary>
		/// Keeps insertion order and does not stop duplicate names, though lookups only see the
		/// first one; Members hands out this same list, so callers change the object through it.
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

		/// <summary>
		/// A number stored as double.MinValue cannot be told apart from a missing or non-numeric
		/// member, since both return that value.
		/// </summary>
		public double GetDoubleValue(string name)
		{
			JsonValue value = GetValue(name);

			if (value != null)
			{
				if (value is JsonNumber)
				{
					JsonNumber jsonValue = (JsonNumber)value;
					return jsonValue.ToDouble();
				}	
			}

			return double.MinValue;
		}

		public float GetFloatValue(string name)
		{
			JsonValue value = GetValue(name);

			if (value != null)
			{
				if (value is JsonNumber)
				{
					JsonNumber jsonValue = (JsonNumber)value;
					return jsonValue.ToFloat();
				}
			}

			return float.MinValue;
		}

		public long GetLongValue(string name)
		{
			JsonValue value = GetValue(name);

			if (value != null)
			{
				if (value is JsonNumber)
				{
					JsonNumber jsonValue = (JsonNumber)value;
					return jsonValue.ToLong();
				}
			}

			return long.MinValue;
		}

		public int GetIntValue(string name)
		{
			JsonValue value = GetValue(name);

			if (value != null)
			{
				if (value is JsonNumber)
				{
					JsonNumber jsonValue = (JsonNumber)value;
					return jsonValue.ToInteger();
				}
			}

			return int.MinValue;
		}

		public string GetStringValue(string name)
		{
			JsonValue value = GetValue(name);

			if (value != null)
			{
				if (value is JsonString)
				{
					JsonString jsonValue = (JsonString)value;
					return jsonValue.Value;
				}
			}

			return null;
		}

		public bool GetBooleanValue(string name)
		{
			JsonValue value = GetValue(name);

			if (value != null)
			{
				if (value is JsonBoolean)
				{
					JsonBoolean jsonValue = (JsonBoolean)value;
					return jsonValue.Value;
				}
			}

			return false;
		}	

		/// <summary>
		/// Only string values are parsed, with the invariant culture; a FormatException is
		/// swallowed, so "not a date" returns DateTime.MinValue instead of throwing.
		/// </summary>
		public DateTime GetDateTimeValue(string name)
		{
			JsonString jsonValue = null;
			DateTime value = DateTime.MinValue;


			JsonValue jvalue = GetValue(name);

			if (jvalue != null)
			{
				if (jvalue is JsonString)
				{
					jsonValue = (JsonString)jvalue;
					
				}
			}
			if (jsonValue != null)
			{
				if (jsonValue.Value != null)
				{
					try
					{
						value = DateTime.Parse(jsonValue.Value, CultureInfo.InvariantCulture);
					}
					catch (FormatException)
					{
						
					}
				}
			}

			return value;
		}

		public JsonObject GetObjectValue(string name)
		{
			JsonValue value = GetValue(name);

			if (value != null)
			{
				if (value is JsonObject)
				{
					JsonObject jsonValue = (JsonObject)value;
					return jsonValue;
				}
			}

			return null;
		}		

		public JsonValue GetValue(string name)
		{
			// Linear scan with ordinal string equality, so names are case-sensitive.
			for (int i = 0; i < members.Count; i++)
			{
				if (members[i].Name == name)
				{
					return members[i].Value;
				}
			}

			return null;
		}

		/// <summary>
		/// Null and non-string elements are skipped, so ["a", 1, "b"] gives ["a", "b"].
		/// </summary>
		public IList<string> GetStringArrayValues(string name)
		{
			IList<string> values = new List<string>();
			IList<JsonValue> jsonValues = GetArrayValues(name);

			if (jsonValues != null) 
			{
			    for (int i = 0; i < jsonValues.Count; i++)
			    {
			        if ((jsonValues[i] != null) && (jsonValues[i] is JsonString))
			        {
			            JsonString jsonValue = (JsonString)jsonValues[i];
			            values.Add(jsonValue.Value);
			        }
			    }
			}

			return values;
		}

		public IList<JsonValue> GetArrayValues(string name)
		{
			JsonValue value = GetValue(name);

			if (value != null)
			{
				if (value is JsonArray)
				{
					JsonArray jsonValue = (JsonArray)value;
					return jsonValue.Values;
				}
			}

			// An empty list on a miss lets callers iterate without a null check.
			return new List<JsonValue>(); 
		}

		public override string ToString()
		{
			string jsonString = "";

			jsonString += "{";

			for(int i = 0;i < members.Count;i++)
			{
				// A comma follows every member but the last, so two members give {m0,m1} and no
				// members give {}.
				if(i != members.Count -1)
				{
					jsonString += members[i].ToString() + ",";
				}
				else
				{
					jsonString += members[i].ToString();
				}
			}

			jsonString += "}";

			return jsonString;
		}

		public override int GetHashCode()
		{
			return members.GetHashCode();
		}

		public override bool Equals(object obj)
		{
			if (this == obj) return true;
			if (obj == null) return false;
			if (GetType() != obj.GetType())
				return false;
			JsonObject other = (JsonObject)obj;   

			return members.Equals(other.members);

		}
	}
}
