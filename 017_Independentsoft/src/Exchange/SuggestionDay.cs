using System;
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Exchange
{
  /// <summary>
  /// SuggestionDay denotes an element in the output of the suggestions service. It represents a day on the calendar, which contains 0 or more suggestions.
  /// </summary>
  public class SuggestionDay
  {
    private DateTime date;
    private SuggestionQuality quality = SuggestionQuality.None;
    private IList<Suggestion> suggestions = new List<Suggestion>();
        
    public SuggestionDay()
    {
    }

    /// <summary>
    /// Initializes a new instance of the suggestion day class from an XML reader.
    /// </summary>
    /// <param name="reader">XmlTextReader in position from where the xml shoud be read</param>
    public SuggestionDay(XmlTextReader reader)
    {
      Parse(reader);
    }
 
    /// <summary>
    /// Same pattern as Suggestion.Parse. It reads until the SuggestionDay end tag, leaving the
    /// reader on it. Nested Suggestion elements are handed to Suggestion, which stops on its own
    /// end tag. The Suggestion name check here does not match that end tag, so it is not read
    /// twice.
    /// </summary>
    private void Parse(XmlTextReader reader)
    {
      string date = null;

      while(true)
      {
        if(reader.IsStartElement() && reader.NamespaceURI == Constant.GetSchema(Namespace.TypeType) && reader.LocalName == MessageName.Date)
        {
          date = reader.ReadString();
          this.date = Util.ParseDateTime(date);
        }
        else if(reader.IsStartElement() && reader.NamespaceURI == Constant.GetSchema(Namespace.TypeType) && reader.LocalName == MessageName.DayQuality)
        {
          string qualityString = reader.ReadString();

          // An empty DayQuality keeps SuggestionQuality.None.
          if((qualityString != null) && (qualityString.Length > 0))
          {
            quality = EnumUtil.ParseSuggestionQuality(qualityString);
          }
        }
        else if(reader.IsStartElement() && reader.NamespaceURI == Constant.GetSchema(Namespace.TypeType) && reader.LocalName == MessageName.Suggestions)
        {
          while(true)
          {
            if(reader.IsStartElement() && reader.NamespaceURI == Constant.GetSchema(Namespace.TypeType) && reader.LocalName == MessageName.Suggestion)
            {
              Suggestion suggestion = new Suggestion(reader);
              suggestions.Add(suggestion);
            }

            // Stops at the end of the Suggestions list. A self-closing Suggestions yields an empty
            // list.
            if(reader.NamespaceURI == Constant.GetSchema(Namespace.TypeType) && reader.LocalName == MessageName.Suggestions && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
            {
              break;
            }

            reader.Read();
          }
        }

        if(reader.NamespaceURI == Constant.GetSchema(Namespace.TypeType) && reader.LocalName == MessageName.SuggestionDay && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
        {
          break;
        }

        reader.Read();
      }
    }

    /// <summary>
    /// Specifies the date or time that is associated with a day.
    /// </summary>
    public DateTime Date
    {
      get
      {
        return date;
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
    /// List of suggestions.
    /// </summary>
    public IList<Suggestion> Suggestions
    {
      get
      {
        return suggestions;
      }
    }
  }
}
