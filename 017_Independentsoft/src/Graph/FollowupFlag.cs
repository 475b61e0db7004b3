/*
 * Holds a follow-up flag's completion, due and start times and its status, read from parsed JSON
 * and written back as create or update JSON. DateTime.MinValue marks a time as unset and
 * NotFlagged is the default status. Both count as absent when choosing which fields to write
 * without an explicit list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph
{
    public class FollowupFlag : ICreatable, IUpdatable
    {       
        public  DateTime CompletedTime = DateTime.MinValue;
        public  DateTime DueTime = DateTime.MinValue;
        public  DateTime StartTime = DateTime.MinValue;        
		public FlagStatus Status = FlagStatus.NotFlagged;

		public FollowupFlag()
		{
		}

		/// <summary>
		/// Status stays NotFlagged when "flagStatus" is missing or empty; any other text is mapped
		/// by GraphConverter.ToFlagStatus.
		/// </summary>
		internal FollowupFlag(Json.Parser.JsonObject jsonObject)
		{
			this.CompletedTime = jsonObject.GetDateTimeValue("completedDateTime");
			this.DueTime = jsonObject.GetDateTimeValue("dueDateTime");
			this.StartTime = jsonObject.GetDateTimeValue("startDateTime");
			string statusText = jsonObject.GetStringValue("flagStatus");

            if(!String.IsNullOrEmpty(statusText))
            {
				this.Status = GraphConverter.ToFlagStatus(statusText);
            }
		}

		/// <summary>
		/// Writes only times later than MinValue and a status other than NotFlagged, so a
		/// default-constructed flag gives "{}".
		/// </summary>
		public string ToCreateJson()
		{
			string json = "{";

			if(CompletedTime.CompareTo(DateTime.MinValue) > 0)
			{
				json += @"""completedDateTime"": """ + GraphConverter.ToDate(CompletedTime) + @""",";
			}

			if(DueTime.CompareTo(DateTime.MinValue) > 0)
			{
				json += @"""dueDateTime"": """ + GraphConverter.ToDate(DueTime) + @""",";
			}

			if(StartTime.CompareTo(DateTime.MinValue) > 0)
			{
				json += @"""startDateTime"": """ + GraphConverter.ToDate(StartTime) + @""",";
			}

			if(Status != FlagStatus.NotFlagged)
			{
				json += @"""flagStatus"": """ + GraphConverter.ToString(this.Status) + @""",";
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
		/// A non-empty list writes the named keys whatever their values, so listing "flagStatus"
		/// writes NotFlagged and listing "dueDateTime" passes MinValue to GraphConverter.ToDate.
		/// Names other than the four keys are ignored.
		/// </summary>
		public string ToUpdateJson(IList<string> propertyNames)
		{
			if(propertyNames == null)
			{
				propertyNames = new List<string>();
			}

			string json = "{";

            if(propertyNames.Contains("completedDateTime") || (propertyNames.Count == 0 && CompletedTime.CompareTo(DateTime.MinValue) > 0))
            {
				json += @"""completedDateTime"": """ + GraphConverter.ToDate(CompletedTime) + @""",";
            }

            if(propertyNames.Contains("dueDateTime") || (propertyNames.Count == 0 && DueTime.CompareTo(DateTime.MinValue) > 0))
			{
				json += @"""dueDateTime"": """ + GraphConverter.ToDate(DueTime) + @""",";
			}

			if(propertyNames.Contains("startDateTime") || (propertyNames.Count == 0 && StartTime.CompareTo(DateTime.MinValue) > 0))
			{
				json += @"""startDateTime"": """ + GraphConverter.ToDate(StartTime) + @""",";
			}

            if(propertyNames.Contains("flagStatus") || (propertyNames.Count == 0 && Status != FlagStatus.NotFlagged))
			{
				json += @"""flagStatus"": """ + GraphConverter.ToString(this.Status) + @""",";
			}

			json = json.TrimEnd(new char[]{',' });
			json += "}";

			return json;
		}
	}
}
