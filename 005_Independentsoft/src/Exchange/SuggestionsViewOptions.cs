using System;
using System.Globalization;
using System.IO.Compression;

namespace Independentsoft.Exchange
{
    /// <summary>
    ///  Options that specify how to view the meeting time suggestions.
    /// </summary>  
    public class SuggestionsViewOptions
    {
        /// <summary>
        /// The value -1 marks an option as unset. Unset options are left out of the XML that
        /// ToString builds.
        /// </summary>
        int goodThreshold = -1;
        int maximumResultsByDay = -1;
        int maximumNonWorkHourResultsByDay = -1;
        int meetingDuration = -1;
        TimeDuration detailedSuggestionsWindow;
        SuggestionQuality minimumSuggestionQuality = SuggestionQuality.None;
        DateTime currentMeetingTime;
        string globalObjectId;

        /// <summary>
        /// Options that specify how to view the meeting time suggestions.
        /// </summary>
        public SuggestionsViewOptions()
        {
        }

        /// <summary>
        /// Options that specify how to view the meeting time suggestions.
        /// </summary>
        /// <param name="detailedSuggestionsWindow">Time window in which to suggest meeting times.</param>
        public SuggestionsViewOptions(TimeDuration detailedSuggestionsWindow)
        {
            this.detailedSuggestionsWindow = detailedSuggestionsWindow;
        }

        /// <summary>
        /// Options that specify how to view the meeting time suggestions.
        /// </summary>
        /// <param name="detailedSuggestionsWindow">Time window in which to suggest meeting times.</param>
        /// <param name="meetingDuration">The duration, in minutes, for the suggested meetings.</param>
        public SuggestionsViewOptions(TimeDuration detailedSuggestionsWindow, int meetingDuration)
        {
            this.detailedSuggestionsWindow = detailedSuggestionsWindow;
            this.meetingDuration = meetingDuration;
        }

        /// <summary>
        /// Options that specify how to view the meeting time suggestions.
        /// </summary>
        /// <param name="startTime">Start date time for window in which to suggest meeting times.</param>
        /// <param name="endTime">End date time for window in which to suggest meeting times.</param>
        public SuggestionsViewOptions(DateTime startTime, DateTime endTime)
        {
            // The window is built from the two times as given. They are not checked or reordered
            // here.
            detailedSuggestionsWindow = new TimeDuration(startTime, endTime);
        }

        /// <summary>
        /// Options that specify how to view the meeting time suggestions.
        /// </summary>
        /// <param name="startTime">Start date time for window in which to suggest meeting times.</param>
        /// <param name="endTime">End date time for window in which to suggest meeting times.</param>
        /// <param name="meetingDuration">The duration, in minutes, for the suggested meetings.</param>
        public SuggestionsViewOptions(DateTime startTime, DateTime endTime, int meetingDuration)
        {
            detailedSuggestionsWindow = new TimeDuration(startTime, endTime);
            this.meetingDuration = meetingDuration;
        }

        /// <summary>
        /// Time window in which to suggest meeting times.
        /// </summary>     
        public TimeDuration DetailedSuggestionsWindow
        {
            get
            {
                return detailedSuggestionsWindow;
            }
            set
            {
                detailedSuggestionsWindow = value;
            }
        }

        /// <summary>
        /// The maximum confidence level for the suggested meeting time, or None, to indicate that confidence level is not a factor.
        /// </summary>      
        public int GoodThreshold
        {
            get
            {
                return goodThreshold;
            }
            set
            {
                goodThreshold = value;
            }
        }

        /// <summary>
        /// The suggested meeting time maximum result count.
        /// </summary>      
        public int MaximumResultsByDay
        {
            get
            {
                return maximumResultsByDay;
            }
            set
            {
                maximumResultsByDay = value;
            }
        }

        /// <summary>
        /// The suggested meeting time maximum count for non-work hours.
        /// </summary>     
        public int MaximumNonWorkHourResultsByDay
        {
            get
            {
                return maximumNonWorkHourResultsByDay;
            }
            set
            {
                maximumNonWorkHourResultsByDay = value;
            }
        }

        /// <summary>
        /// The duration, in minutes, for the suggested meetings.
        /// </summary>   
        public int MeetingDuration
        {
            get
            {
                return meetingDuration;
            }
            set
            {
                meetingDuration = value;
            }
        }

        /// <summary>
        /// The minimum quality of meeting time suggestions that a client can accept.
        /// </summary>
        public SuggestionQuality MinimumSuggestionQuality
        {
            get
            {
                return minimumSuggestionQuality;
            }
            set
            {
                minimumSuggestionQuality = value;
            }
        }

        /// <summary>
        /// Sets the current meeting time that a client is contemplating. Acceptance of the current meeting time is considered to be likely for calculation of attendee confidence levels and suggestion quality values.
        /// </summary>
        public DateTime CurrentMeetingTime
        {
            get
            {
                return currentMeetingTime;
            }
            set
            {
                currentMeetingTime = value;
            }
        }

        /// <summary>
        /// The global object ID of an existing meeting that a client is considering to update.
        /// </summary>  
        public string GlobalObjectId
        {
            get
            {
                return globalObjectId;
            }
            set
            {
                globalObjectId = value;
            }
        }

        /// <summary>
        /// Builds the XML fragment from whichever options are set. Each element is written only
        /// when its value is in range, and the elements always appear in this fixed order. With
        /// every option at its default, only the empty wrapper element is produced.
        /// </summary>
        internal string ToString()
        {
            string xmlString = "<t:SuggestionsViewOptions>";

            // Only 1 to 49 is written. Zero, the default -1, and 50 or more all leave the element
            // out silently, with no error.
            if (goodThreshold > 0 && goodThreshold < 50)
            {
                xmlString = xmlString + "<t:GoodThreshold>" + goodThreshold + "</t:GoodThreshold>";
            }

            // Only 1 to 48 is written. Anything else, including the default -1, leaves the element
            // out.
            if (maximumResultsByDay > 0 && maximumResultsByDay < 49)
            {
                xmlString = xmlString + "<t:MaxResultsByDay>" + maximumResultsByDay + "</t:MaxResultsByDay>";
            }

            // Unlike the other limits, zero is accepted here, so the range sent is 0 to 48. Only
            // the default -1 or a value of 49 or more leaves the element out.
            if (maximumNonWorkHourResultsByDay > -1 && maximumNonWorkHourResultsByDay < 49)
            {
                xmlString = xmlString + "<t:MaxNonWorkHourResultsByDay>" + maximumNonWorkHourResultsByDay + "</t:MaxNonWorkHourResultsByDay>";
            }

            // Only 1 to 1440 minutes (one full day) is written. For example, 90 produces
            // <t:MeetingDuration>90</t:MeetingDuration>, while 0 or 1441 produces nothing.
            if (meetingDuration > 0 && meetingDuration < 1441)
            {
                xmlString = xmlString + "<t:MeetingDuration>" + meetingDuration + "</t:MeetingDuration>";
            }

            // None means no minimum, so the element is left out. Any other value is written by its
            // enum name.
            if (minimumSuggestionQuality != SuggestionQuality.None)
            {
                xmlString = xmlString + "<t:MinimumSuggestionQuality>" + minimumSuggestionQuality.ToString() + "</t:MinimumSuggestionQuality>";
            }

            // A null window is left out. The window writes its own element under the
            // DetailedSuggestionsWindow name.
            if (detailedSuggestionsWindow != null)
            {
                xmlString += detailedSuggestionsWindow.ToString("DetailedSuggestionsWindow", false);
            }

            // A default DateTime equals DateTime.MinValue, so an unset CurrentMeetingTime is left
            // out of the request. Any later value is sent.
            if (currentMeetingTime.CompareTo(DateTime.MinValue) > 0)
            {
                // ToUniversalTime treats a value of Unspecified kind as local time. The invariant
                // culture keeps the digits and separators fixed whatever the thread culture is.
                // For example, 14:30 local at UTC+2 on 3 May 2021 is written as
                // 2021-05-03T12:30:00Z.
                xmlString += "<t:CurrentMeetingTime>" + currentMeetingTime.ToUniversalTime().ToString(@"yyyy-MM-dd\THH:mm:ss\Z", CultureInfo.InvariantCulture) + "</t:CurrentMeetingTime>";
            }

            if (globalObjectId != null)
            {
                // The ID is escaped so that markup characters cannot break the fragment. A null ID
                // leaves the element out, but an empty string still writes an empty element.
                xmlString = xmlString + "<t:GlobalObjectId>" + XmlHelper.EscapeXml(globalObjectId) + "</t:GlobalObjectId>";
            }

            xmlString += "</t:SuggestionsViewOptions>";

            return xmlString;
        }
    }
}
