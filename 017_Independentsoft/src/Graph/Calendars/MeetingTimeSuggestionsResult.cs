/*
 * Wraps the result of a meeting-time search: a list of suggestions and an enum giving why the list
 * may be empty. The internal constructor parses the reason first, then each suggestion object in
 * array order. The public constructor leaves the list empty and the reason Unknown.
 */
using Independentsoft.Json.Parser;
using System;
using System.Collections.Generic;

namespace Independentsoft.Graph.Calendars
{
    public class MeetingTimeSuggestionsResult
    {
        private readonly IList<MeetingTimeSuggestion> meetingTimeSuggestions = new List<MeetingTimeSuggestion>();

        public IList<MeetingTimeSuggestion> MeetingTimeSuggestions
        {
            get
            {
                return meetingTimeSuggestions;
            }
        }

        /// <summary>
        /// Unknown stays when there is no "emptySuggestionsReason" string; otherwise
        /// ToEmptySuggestionsReason converts it.
        /// </summary>
        private readonly EmptySuggestionsReason emptySuggestionsReason = EmptySuggestionsReason.Unknown;

        public EmptySuggestionsReason EmptySuggestionsReason
        {
            get
            {
                return emptySuggestionsReason;
            }
        }

        public MeetingTimeSuggestionsResult()
        {
            
        }

        internal MeetingTimeSuggestionsResult(JsonObject jsonObject)
        {
            String emptySuggestionsReasonString = jsonObject.GetStringValue("emptySuggestionsReason");

            if (emptySuggestionsReasonString != null)
            {
                emptySuggestionsReason = emptySuggestionsReasonString.ToEmptySuggestionsReason();
            }
            
            // Each element is cast to JsonObject and passed to MeetingTimeSuggestion's JSON
            // constructor, which parses its own nested arrays.
            foreach (JsonValue value in jsonObject.GetArrayValues("meetingTimeSuggestions"))
            {
                MeetingTimeSuggestion meetingTimeSuggestion = new MeetingTimeSuggestion((JsonObject)value);
                MeetingTimeSuggestions.Add(meetingTimeSuggestion);
            }
        }
    }
}
