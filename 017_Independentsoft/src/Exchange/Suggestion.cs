using System;
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Exchange
{
  /// <summary>
  /// Suggestion denotes a meeting time suggestion returned by the suggestions service. It consists of a date and several parameters, including a list of AttendeeConflicts, which provide further information for the availability of attendees.
  /// </summary>
  public class Suggestion
  {
    private DateTime meetingTime;
    private bool isWorkTime = false;
    private SuggestionQuality quality = SuggestionQuality.None;
    private IList<AttendeeConflict> attendeeConflicts = new List<AttendeeConflict>();
      
    public Suggestion()
    {
    }

    /// <summary>
    /// Initializes a new instance of the suggestion class from an XML reader.
    /// </summary>
    /// <param name="reader">XmlTextReader in position from where the xml shoud be read</param>
    public Suggestion(XmlTextReader reader)
    {
      Parse(reader);
    }
 
    /// <summary>
    /// Walks forward from the reader's current node until the Suggestion end tag, or a self-closing
    /// Suggestion element, is reached. On return the reader sits on that node, so the caller's next
    /// Read moves past it. Elements in other namespaces or with unknown names are skipped without
    /// error.
    /// </summary>
    private void Parse(XmlTextReader reader)
    {
      string date = null;

      while (true)
      {
        // Each branch consumes its element's text with ReadString, leaving the reader on the end
        // tag. The end-of-element test below then sees that end tag, not the Suggestion one, so
        // the outer loop keeps going.
        if(reader.IsStartElement() && reader.NamespaceURI == Constant.GetSchema(Namespace.TypeType) && reader.LocalName == MessageName.MeetingTime)
        {
          date = reader.ReadString();
          meetingTime = Util.ParseDateTime(date);
        }
        else if(reader.IsStartElement() && reader.NamespaceURI == Constant.GetSchema(Namespace.TypeType) && reader.LocalName == MessageName.IsWorkTime)
        {
          string value = reader.ReadString();

          // An empty or absent IsWorkTime value keeps the false default. Any other text must be
          // "true" or "false", or Boolean.Parse throws and the whole parse fails.
          if((value != null) && (value.Length > 0))
          {
            isWorkTime = Boolean.Parse(value);
          }
        }
        else if(reader.IsStartElement() && reader.NamespaceURI == Constant.GetSchema(Namespace.TypeType) && reader.LocalName == MessageName.SuggestionQuality)
        {
          string qualityString = reader.ReadString();

          // An empty quality string keeps SuggestionQuality.None.
          if((qualityString != null) && (qualityString.Length > 0))
          {
            quality = EnumUtil.ParseSuggestionQuality(qualityString);
          }
        }
        else if(reader.IsStartElement() && reader.NamespaceURI == Constant.GetSchema(Namespace.TypeType) && reader.LocalName == MessageName.AttendeeConflicts)
        {
          // Inner loop over the conflict list. Each conflict type is checked by name, and the loop
          // stops at the AttendeeConflicts end tag or a self-closing AttendeeConflicts. An empty
          // list therefore adds nothing and returns at once.
          while(true)
          {
            if(reader.IsStartElement() && reader.NamespaceURI == Constant.GetSchema(Namespace.TypeType) && reader.LocalName == MessageName.IndividualAttendeeConflict)
            {
              // The individual and group conflict constructors read from the reader themselves, so
              // the reader position after them depends on their own parsing.
              IndividualAttendeeConflict individualAttendeeConflict = new IndividualAttendeeConflict(reader);
              attendeeConflicts.Add(individualAttendeeConflict);
            }
            else if(reader.IsStartElement() && reader.NamespaceURI == Constant.GetSchema(Namespace.TypeType) && reader.LocalName == MessageName.GroupAttendeeConflict)
            {
              GroupAttendeeConflict groupAttendeeConflict = new GroupAttendeeConflict(reader);
              attendeeConflicts.Add(groupAttendeeConflict);
            }
            else if(reader.IsStartElement() && reader.NamespaceURI == Constant.GetSchema(Namespace.TypeType) && reader.LocalName == MessageName.TooBigGroupAttendeeConflict)
            {
              // These two conflict types are created without the reader. Any child content they
              // have is passed over by the Read calls below.
              TooBigGroupAttendeeConflict tooBigGroupAttendeeConflict = new TooBigGroupAttendeeConflict();
              attendeeConflicts.Add(tooBigGroupAttendeeConflict);
            }
            else if(reader.IsStartElement() && reader.NamespaceURI == Constant.GetSchema(Namespace.TypeType) && reader.LocalName == MessageName.UnknownAttendeeConflict)
            {
              UnknownAttendeeConflict unknownAttendeeConflict = new UnknownAttendeeConflict();
              attendeeConflicts.Add(unknownAttendeeConflict);
            }

            // This test runs after any branch, so a self-closing AttendeeConflicts ends the loop
            // on its first pass.
            if (reader.NamespaceURI == Constant.GetSchema(Namespace.TypeType) && reader.LocalName == MessageName.AttendeeConflicts && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
            {
              break;
            }

            reader.Read();
          }
        }

        // The test also matches a self-closing Suggestion, which ends parsing with every field
        // left at its default.
        if (reader.NamespaceURI == Constant.GetSchema(Namespace.TypeType) && reader.LocalName == MessageName.Suggestion && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
        {
          break;
        }

        reader.Read();
      }
    }

    /// <summary>
    /// Specifies a time that is a meeting suggestion.
    /// </summary>
    public DateTime MeetingTime
    {
      get
      {
        return meetingTime;
      }
    }

    /// <summary>
    /// Specifies whether the suggested time is a work time.
    /// </summary>
    public bool IsWorkTime
    {
      get
      {
        return isWorkTime;
      }
    }

    /// <summary>
    /// Specifies the quality of a suggestion.
    /// </summary>
    public SuggestionQuality Quality
    {
      get
      {
        return quality;
      }
    }

    /// <summary>
    /// List of attendee conflicts in a meeting suggestion.
    /// </summary>
    public IList<AttendeeConflict> AttendeeConflicts
    {
      get
      {
        return attendeeConflicts;
      }
    }
  }
}
