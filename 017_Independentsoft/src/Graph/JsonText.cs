// JSON writing and enum text helpers that 017's Graph model classes call under many names (JsonHelper, JsonUtil,
// Util, JsonPair, Strings, ...) and that are missing from the repo. One implementation (JsonText, EnumText); each name
// the files call is a thin class over it. A fragment is "name":value followed by a comma; the callers trim the last one.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph
{
	internal static class JsonText
	{
		internal static string Value(object value, bool update)
		{
			if (value == null)
			{
				return "null";
			}
			if (value is string)
			{
				return JsonString.Quote((string)value);
			}
			if (value is bool)
			{
				return (bool)value ? "true" : "false";
			}
			if (value is Enum)
			{
				return JsonString.Quote(EnumText.Format((Enum)value));
			}
			if (value is DateTime)
			{
				return JsonString.Quote(Date((DateTime)value));
			}
			if (value is IConvertible)
			{
				return Convert.ToString(value, CultureInfo.InvariantCulture);
			}
			if (update && value is IUpdatable)
			{
				return ((IUpdatable)value).ToUpdateJson();
			}
			if (value is ICreatable)
			{
				return ((ICreatable)value).ToCreateJson();
			}
			if (value is IEnumerable)
			{
				List<string> items = new List<string>();
				foreach (object item in (IEnumerable)value)
				{
					items.Add(Value(item, update));
				}
				return "[" + string.Join(",", items) + "]";
			}
			MethodInfo method = value.GetType().GetMethod(update ? "ToUpdateJson" : "ToCreateJson", Type.EmptyTypes) ?? value.GetType().GetMethod("ToJson", Type.EmptyTypes);
			if (method != null)
			{
				return (string)method.Invoke(value, null);
			}
			return JsonString.Quote(value.ToString());
		}

		internal static string Date(DateTime value)
		{
			return value.ToString("yyyy-MM-dd'T'HH:mm:ss", CultureInfo.InvariantCulture) + (value.Kind == DateTimeKind.Utc ? "Z" : "");
		}

		// A create fragment leaves out a null value; an update fragment sends it as null.
		internal static string Pair(string name, object value, bool update)
		{
			if (value == null && !update)
			{
				return "";
			}
			return JsonString.Quote(name) + ":" + Value(value, update) + ",";
		}

		// Each item is wrapped in an object under itemName, as recipients are ({"emailAddress":{...}}).
		internal static string WrappedArray(string name, string itemName, object values, bool includeNull)
		{
			if (values == null)
			{
				return includeNull ? JsonString.Quote(name) + ":null," : "";
			}
			if (!(values is IEnumerable))
			{
				return JsonString.Quote(name) + ":{" + JsonString.Quote(itemName) + ":" + Value(values, false) + "},";
			}
			List<string> items = new List<string>();
			foreach (object item in (IEnumerable)values)
			{
				items.Add("{" + JsonString.Quote(itemName) + ":" + Value(item, false) + "}");
			}
			return JsonString.Quote(name) + ":[" + string.Join(",", items) + "],";
		}
	}

	internal static class EnumText
	{
		// Graph writes enum values in camel case ("sentItems", "oneOnOne"); an unknown or empty text gives the
		// first member.
		internal static T Parse<T>(string text) where T : struct
		{
			T result;
			if (text != null && Enum.TryParse(text.Replace("_", ""), true, out result) && Enum.IsDefined(typeof(T), result))
			{
				return result;
			}
			return default(T);
		}

		internal static string Format(Enum value)
		{
			string name = value.ToString();
			return name.Length == 0 ? name : char.ToLowerInvariant(name[0]) + name.Substring(1);
		}
	}

	internal static class JsonHelper
	{
		internal static string ToCreateJson(string name, object value) { return JsonText.Pair(name, value, false); }
		internal static string ToUpdateJson(string name, object value) { return JsonText.Pair(name, value, true); }
		internal static string ToCreateJsonArray(string name, IEnumerable values) { return JsonText.Pair(name, values, false); }
		internal static string ToUpdateJsonArray(string name, IEnumerable values) { return JsonText.Pair(name, values, true); }
		internal static string CreateStringProperty(string name, object value) { return JsonText.Pair(name, value, false); }
		internal static string UpdateStringProperty(string name, object value) { return JsonText.Pair(name, value, true); }
		internal static string CreateDateTimeProperty(string name, object value) { return JsonText.Pair(name, value, false); }
		internal static string UpdateDateTimeProperty(string name, object value) { return JsonText.Pair(name, value, true); }
		internal static string CreateStringArrayProperty(string name, IEnumerable value) { return JsonText.Pair(name, value, false); }
		internal static string UpdateStringArrayProperty(string name, IEnumerable value) { return JsonText.Pair(name, value, true); }
		internal static string CreateObjectArrayProperty(string name, IEnumerable value) { return JsonText.Pair(name, value, false); }
		internal static string UpdateObjectArrayProperty(string name, IEnumerable value) { return JsonText.Pair(name, value, true); }
		internal static string CreateObjectProperty(string name, object value) { return JsonText.Pair(name, value, false); }
		internal static string UpdateObjectProperty(string name, object value) { return JsonText.Pair(name, value, true); }
		internal static string GetJsonStringValue(string name, object value) { return JsonText.Pair(name, value, false); }
		internal static string GetJsonObjectValue(string name, object value) { return JsonText.Pair(name, value, false); }
		internal static string GetJsonArrayValue(string name, IEnumerable value) { return JsonText.Pair(name, value, false); }
		internal static string GetJsonNumberValue(string name, object value) { return JsonText.Pair(name, value is Enum ? Convert.ToInt64(value) : value, false); }
		internal static string ToJsonString(string name, object value) { return JsonText.Pair(name, value, false); }
		internal static string ToNullableJsonString(string name, object value) { return JsonText.Pair(name, value, true); }
		internal static string ToJsonPair(string name, object value) { return JsonText.Pair(name, value, false); }
		internal static string ToJsonPairIncludeNull(string name, object value) { return JsonText.Pair(name, value, true); }
		internal static string ToJsonPair(string name, string itemName, object values) { return JsonText.WrappedArray(name, itemName, values, false); }
		internal static string ToJsonPairIncludeNull(string name, string itemName, object values) { return JsonText.WrappedArray(name, itemName, values, true); }
		internal static string ToJsonObjectString(string name, object value) { return JsonText.Pair(name, value, false); }
		internal static string ToJsonObjectString(string name, string itemName, object values) { return JsonText.WrappedArray(name, itemName, values, false); }
		internal static string ToNullableJsonObjectString(string name, string itemName, object values) { return JsonText.WrappedArray(name, itemName, values, true); }
		internal static string ToArray(IEnumerable values) { return JsonText.Value(values, false); }
		// GraphClient.RefreshToken.cs wraps this one pair in braces itself, so it has no trailing comma.
		internal static string CreateProperty(string name, object value) { return JsonString.Quote(name) + ":" + JsonText.Value(value, false); }
		internal static string FormatProperty(string name, object value) { return JsonText.Pair(name, value, false); }
		internal static string PropertyToJson(string name, object value) { return JsonText.Pair(name, value, false); }
		// The caller gives the opening text (name and bracket) and the closing bracket.
		internal static string EmailAddressArrayToJson(string start, string end, IEnumerable addresses)
		{
			List<string> items = new List<string>();
			foreach (object address in addresses)
			{
				items.Add("{\"emailAddress\":" + JsonText.Value(address, false) + "}");
			}
			return start + string.Join(",", items) + end + ",";
		}
	}

	internal class JsonUtil
	{
		protected JsonUtil()
		{
		}

		internal static string ToCreateString(string name, object value) { return JsonText.Pair(name, value, false); }
		internal static string ToMessageProperty(string name, object value) { return JsonText.Pair(name, value, false); }
		internal static string ToStringProperty(string name, object value) { return JsonText.Pair(name, value, false); }
		internal static string ToUpdateString(string name, object value) { return JsonText.Pair(name, value, true); }
		internal static string ToCreateBoolean(string name, object value) { return JsonText.Pair(name, value, false); }
		internal static string ToUpdateBoolean(string name, object value) { return JsonText.Pair(name, value, true); }
		internal static string ToCreateArray(string name, IEnumerable value) { return JsonText.Pair(name, value, false); }
		internal static string ToUpdateArray(string name, IEnumerable value) { return JsonText.Pair(name, value, true); }
		internal static string ToCreateStringArray(string name, IEnumerable value) { return JsonText.Pair(name, value, false); }
		internal static string ToUpdateStringArray(string name, IEnumerable value) { return JsonText.Pair(name, value, true); }
		internal static string CreateProperty(string name, object value) { return JsonText.Pair(name, value, false); }
		internal static string UpdateProperty(string name, object value) { return JsonText.Pair(name, value, true); }
		internal static string CreateStringProperty(string name, object value) { return JsonText.Pair(name, value, false); }
		internal static string UpdateStringProperty(string name, object value) { return JsonText.Pair(name, value, true); }
		internal static string CreateObjectProperty(string name, object value) { return JsonText.Pair(name, value, false); }
		internal static string UpdateObjectProperty(string name, object value) { return JsonText.Pair(name, value, true); }
		internal static string CreateBooleanProperty(string name, object value) { return JsonText.Pair(name, value, false); }
		internal static string UpdateBooleanProperty(string name, object value) { return JsonText.Pair(name, value, true); }
		internal static string CreateDoubleProperty(string name, object value) { return JsonText.Pair(name, value, false); }
		internal static string UpdateDoubleProperty(string name, object value) { return JsonText.Pair(name, value, true); }
		internal static string CreateIntProperty(string name, object value) { return JsonText.Pair(name, value, false); }
		internal static string CreateArrayProperty(string name, IEnumerable value) { return JsonText.Pair(name, value, false); }
		internal static string UpdateArrayProperty(string name, IEnumerable value) { return JsonText.Pair(name, value, true); }
		internal static string CreateStringArrayProperty(string name, IEnumerable value) { return JsonText.Pair(name, value, false); }
		internal static string UpdateStringArrayProperty(string name, IEnumerable value) { return JsonText.Pair(name, value, true); }
		internal static string ToJsonNameValue(string name, object value) { return JsonText.Pair(name, value, false); }
		internal static string StringProperty(string name, object value) { return JsonText.Pair(name, value, false); }
		internal static string BooleanProperty(string name, object value) { return JsonText.Pair(name, value, false); }
		internal static string ObjectProperty(string name, object value) { return JsonText.Pair(name, value, false); }
		// GraphClient.SnoozeReminder.cs wraps this one pair in braces itself, so it has no trailing comma.
		internal static string Serialize(string name, object value) { return JsonString.Quote(name) + ":" + JsonText.Value(value, false); }
	}

	internal static class Util
	{
		internal static string ToJson(string name, object value) { return JsonText.Pair(name, value, false); }
		internal static string UrlEncode(IList<string> scope) { return Uri.EscapeDataString(Utility.GetScopeString(scope)); }
		internal static string ToUpdateJson(string name, object value) { return JsonText.Pair(name, value, true); }
		internal static string UrlEncode(string value) { return Uri.EscapeDataString(value); }
		internal static string GetStandardMailboxFolderName(StandardMailboxFolder folder) { return EnumText.Format(folder); }
	}

	internal static class ResourceHelper
	{
		internal static string CreateJson(string name, object value) { return JsonText.Pair(name, value, false); }
		internal static string CreateArrayJson(string name, IEnumerable value) { return JsonText.Pair(name, value, false); }
	}

	internal static class JavaScriptObjectNotation
	{
		internal static string ToNameValue(string name, object value) { return JsonText.Pair(name, value, false); }
		internal static string ToNameValue(string name, DateTime value, bool utc) { return JsonString.Quote(name) + ":" + IndependentsoftJson.SerializeDateTime(value, utc) + ","; }
		internal static string ToNameObjectValue(string name, object value) { return JsonText.Pair(name, value, false); }
		internal static string ToNameValues(string name, object value) { return JsonText.Pair(name, value, false); }
	}

	internal static class JsonFormatter
	{
		internal static string ConvertToString(object value) { return JsonText.Value(value, false); }
		internal static string CreateProperty(string name, object value) { return JsonText.Pair(name, value, false); }
		internal static string UpdateProperty(string name, object value) { return JsonText.Pair(name, value, true); }
		// The value is already JSON text (an object's ToJson()) or a plain string.
		internal static string FormatProperty(string name, string json) { return JsonString.Quote(name) + ":" + (json != null && json.StartsWith("{") ? json : JsonText.Value(json, false)) + ","; }
	}

	internal static class IndependentsoftJson
	{
		internal static string SerializeString(string value) { return JsonText.Value(value, false); }
		internal static string SerializeArray(IEnumerable values) { return JsonText.Value(values, false); }
		internal static string SerializeDateTime(DateTime value, bool utc) { return JsonString.Quote(JsonText.Date(utc ? value.ToUniversalTime() : value)); }
	}

	internal static class Strings
	{
		internal const string UserIdNotSet = "user.Id";
		internal const string MicrosoftGraphItemAttachmentType = "#microsoft.graph.itemAttachment";
		internal static string AddODataType(string type) { return JsonText.Pair("@odata.type", type, false); }
		internal static string AddStringProperty(string name, object value) { return JsonText.Pair(name, value, false); }
		internal static string AddStringUpdateProperty(string name, object value) { return JsonText.Pair(name, value, true); }
	}

	// The same JSON helper, as Message.cs calls it: one pair per value type, to create or to update.
	internal static class JsonPair
	{
		internal static string CreateString(string name, object value) { return JsonText.Pair(name, value, false); }
		internal static string CreateObject(string name, object value) { return JsonText.Pair(name, value, false); }
		internal static string CreateBoolean(string name, object value) { return JsonText.Pair(name, value, false); }
		internal static string CreateStringArray(string name, IEnumerable value) { return JsonText.Pair(name, value, false); }
		internal static string CreateArray(string name, IEnumerable value) { return JsonText.Pair(name, value, false); }
		internal static string CreateObjectArray(string name, string itemName, object values) { return JsonText.WrappedArray(name, itemName, values, false); }
		internal static string UpdateObject(string name, object value) { return JsonText.Pair(name, value, true); }
		internal static string UpdateString(string name, object value) { return JsonText.Pair(name, value, true); }
		internal static string UpdateBoolean(string name, object value) { return JsonText.Pair(name, value, true); }
		internal static string UpdateStringArray(string name, IEnumerable value) { return JsonText.Pair(name, value, true); }
		internal static string UpdateArray(string name, IEnumerable value) { return JsonText.Pair(name, value, true); }
		internal static string UpdateObjectArray(string name, string itemName, object values) { return JsonText.WrappedArray(name, itemName, values, true); }
	}

	// The path escaper that GraphClient.Urls.cs calls for drive item paths.
	internal static class DriveItemPath
	{
		internal static string Escape(string path) { return Uri.EscapeDataString(path).Replace("%2F", "/"); }
	}

	internal static class GraphResource
	{
		internal const string ValueName = "value";
	}

	internal static class TimeZoneNameValues
	{
		internal const string UTC = "UTC";
	}

	internal static class Parameter
	{
		// A single quote inside an OData string literal is doubled.
		internal static string BuildStringValue(string value) { return value.Replace("'", "''"); }
	}

	internal static class Utility
	{
		// Scopes are sent space-separated, as one form value.
		internal static string GetScopeString(IList<string> scope) { return scope == null ? "" : string.Join(" ", scope); }
	}

	internal static class MapiUtil
	{
		// The low 16 bits of a property tag are its MAPI value type; 0x1000 marks a multi-valued one.
		internal static ExtendedPropertyType GetExtendedPropertyType(long tag)
		{
			int type = (int)(tag & 0xFFFF);
			bool array = (type & 0x1000) != 0;
			switch (type & 0x0FFF)
			{
				case 0x0001: return ExtendedPropertyType.Null;
				case 0x0002: return array ? ExtendedPropertyType.ShortArray : ExtendedPropertyType.Short;
				case 0x0003: return array ? ExtendedPropertyType.IntegerArray : ExtendedPropertyType.Integer;
				case 0x0004: return array ? ExtendedPropertyType.FloatArray : ExtendedPropertyType.Float;
				case 0x0005: return array ? ExtendedPropertyType.DoubleArray : ExtendedPropertyType.Double;
				case 0x0006: return array ? ExtendedPropertyType.CurrencyArray : ExtendedPropertyType.Currency;
				case 0x0007: return array ? ExtendedPropertyType.ApplicationTimeArray : ExtendedPropertyType.ApplicationTime;
				case 0x000A: return ExtendedPropertyType.Error;
				case 0x000B: return ExtendedPropertyType.Boolean;
				case 0x000D: return array ? ExtendedPropertyType.ObjectArray : ExtendedPropertyType.Object;
				case 0x0014: return array ? ExtendedPropertyType.LongArray : ExtendedPropertyType.Long;
				case 0x0040: return array ? ExtendedPropertyType.SystemTimeArray : ExtendedPropertyType.SystemTime;
				case 0x0048: return array ? ExtendedPropertyType.ClsidArray : ExtendedPropertyType.Clsid;
				case 0x0102: return array ? ExtendedPropertyType.BinaryArray : ExtendedPropertyType.Binary;
				default: return array ? ExtendedPropertyType.StringArray : ExtendedPropertyType.String;
			}
		}
	}
}

namespace Independentsoft.Graph.Internal
{
	internal static class JsonHelper
	{
		internal static string ToArray(IEnumerable values) { return JsonText.Value(values, false); }
	}
}

namespace Independentsoft.Json
{
	// ColumnDefinition.cs and the other column classes call the same helper as Json.JsonUtil.
	internal class JsonUtil : Independentsoft.Graph.JsonUtil
	{
	}
}
