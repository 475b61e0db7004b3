using System;
using System.Globalization;

namespace Independentsoft.Exchange
{
  /// <summary>
  /// SuggestionsViewOptions specifies various options to customize the returned suggestions.
  /// </summary>
  public class SuggestionsViewOptions
  {
    /// <summary>
    /// A value of -1 for an int field, or None for the quality, means "not set". ToXml leaves unset
    /// values out.
    /// </summary>
    private TimeDuration detailedSuggestionsWindow;
    private int goodThreshold = -1;
    private int maximumResultsByDay = -1;
    private int maximumNonWorkHourResultsByDay = -1;
    private int meetingDuration = -1;
    private SuggestionQuality minimumSuggestionQuality = SuggestionQuality.None;
    

    private DateTime currentMeetingTime;
    private String globalObjectId;

    public SuggestionsViewOptions()
    {
    }

    public SuggestionsViewOptions(TimeDuration detailedSuggestionsWindow)
    {
      this.detailedSuggestionsWindow = detailedSuggestionsWindow;
    }

    public SuggestionsViewOptions(TimeDuration detailedSuggestionsWindow, int meetingDuration)
    {
      this.detailedSuggestionsWindow = detailedSuggestionsWindow;
      this.meetingDuration = meetingDuration;
    }

    public SuggestionsViewOptions(DateTime startTime, DateTime endTime)
    {   
      this.detailedSuggestionsWindow = new TimeDuration(startTime, endTime);
    }

    public SuggestionsViewOptions(DateTime startTime, DateTime endTime, int meetingDuration)
    {   
      this.detailedSuggestionsWindow = new TimeDuration(startTime, endTime);
      this.meetingDuration = meetingDuration;
    }

    /// <summary>
    /// Builds the options element by string concatenation. Only values inside the accepted ranges
    /// are written, and anything outside a range is dropped silently rather than rejected. The
    /// child elements are written in a fixed order.
    /// </summary>
    internal string ToXml()
    {
      string xml = "<SuggestionsViewOptions xmlns=\"" + Constant.GetSchema(Namespace.TypeType) + "\">";
      
      // GoodThreshold is written only for values 1 to 49. For example, 50 is left out.
      if (GoodThreshold > 0 && GoodThreshold < 50)
      {
        xml += "<GoodThreshold>" + GoodThreshold + "</GoodThreshold>";
      }

      // MaximumResultsByDay is written only for values 1 to 48.
      if (MaximumResultsByDay > 0 && MaximumResultsByDay < 49)
      {
        xml += "<MaximumResultsByDay>" + MaximumResultsByDay + "</MaximumResultsByDay>";
      }

      // Zero is allowed here, unlike the other limits. Values 0 to 48 are written, so 0 asks for
      // no non-work-hour results.
      if (MaximumNonWorkHourResultsByDay > -1 && MaximumNonWorkHourResultsByDay < 49)
      {
        xml += "<MaximumNonWorkHourResultsByDay>" + MaximumNonWorkHourResultsByDay + "</MaximumNonWorkHourResultsByDay>";
      }

      // The duration is written for 1 to 1440 minutes, which is up to one full day (24 × 60).
      if (MeetingDuration > 0 && MeetingDuration < 1441)
      {
        xml += "<MeetingDurationInMinutes>" + MeetingDuration + "</MeetingDurationInMinutes>";
      }

      if (this.MinimumSuggestionQuality != SuggestionQuality.None)
      {
        xml += "<MinimumSuggestionQuality>" + EnumUtil.ParseSuggestionQuality(MinimumSuggestionQuality) + "</MinimumSuggestionQuality>";
      }

      if (detailedSuggestionsWindow != null)
      {
        xml += detailedSuggestionsWindow.ToXml("DetailedSuggestionsWindow", false);
      }

      // The default DateTime.MinValue means "not set", so it is never written. Any set value is
      // converted to UTC before formatting.
      if(currentMeetingTime.CompareTo(DateTime.MinValue) > 0)
      {
        xml += "<CurrentMeetingTime>" + currentMeetingTime.ToUniversalTime().ToString(Constant.DateFormat, CultureInfo.InvariantCulture) + "</CurrentMeetingTime>";
      }

      if(globalObjectId != null)
      {
        // The identifier goes through Util.ConvertToXmlString before it is placed in the element
        // text. The numeric values and the date need no such step.
        xml += "<GlobalObjectId>" + Util.EscapeXml(globalObjectId) + "</GlobalObjectId>";
      }

      xml += "</SuggestionsViewOptions>";
            
      return xml;
    }

    /// <summary>
    /// Property that specifies a TimeDuration object.  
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
    /// Property that specifies the minimum quality value.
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
    /// Property that specifies the maximum number of results that will be returned in the SuggestionDay element for each day in the DateWindow that is provided in the MeetingSuggestionsWindow.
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
    /// Property that specifies the maximum number of non-work hour results that will be returned in the SuggestionDay element for each day in the DateWindow that is provided in the MeetingSuggestionsWindow.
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
    /// Property that specifies The duration, in minutes, of the meeting that is being suggested.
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
    /// Property that specifies quality filtering for suggestions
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
    /// Property that specifies the currently selected meeting time for a meeting.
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
    /// Property that specifies the global object identifier for the meeting.
    /// </summary>
    public String GlobalObjectId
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
  }
}
