using Independentsoft.Json.Parser;

namespace Independentsoft.Graph
{
	/// <summary>
	/// TimeSlot
	/// </summary>
	public class TimeSlot : ICreatable
	{
		public DateTimeTimeZone? Start;

		public DateTimeTimeZone? End;

		/// <summary>
		/// Initializes a new instance of the TimeSlot class.
		/// </summary>
		public TimeSlot()
		{
		}

		/// <summary>
		/// Initializes a new instance of the TimeSlot class.
		/// </summary>
		/// <param name="start">DateTimeTimeZone</param>
		/// <param name="end">DateTimeTimeZone</param>
		public TimeSlot(DateTimeTimeZone? start, DateTimeTimeZone? end)
		{
			Start = start;
			End = end;
		}

		/// <summary>
		/// Either end may be missing in the reply; it then stays null and is left out when written
		/// back.
		/// </summary>
		internal TimeSlot(JsonObject jsonObject)
		{
			JsonObject? endObject = jsonObject.GetObjectValue("end");

			if (endObject != null)
			{
				End = new DateTimeTimeZone(endObject);
			}

			JsonObject? startObject = jsonObject.GetObjectValue("start");

			if (startObject != null)
			{
				Start = new DateTimeTimeZone(startObject);
			}
		}

		/// <summary>
		/// Only non-null ends are written. A slot with neither set serializes as "{}".
		/// </summary>
		public string ToCreateJson()
		{
			string json = "{";

			if (Start != null)
			{
				json += JsonHelper.GetJsonObjectValue("start", Start);
			}

			if (End != null)
			{
				json += JsonHelper.GetJsonObjectValue("end", End);
			}

			json = json.TrimEnd(',');

			json += "}";

			return json;
		}
	}
}
