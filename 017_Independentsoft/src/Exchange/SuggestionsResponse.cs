/*
 * Builds a suggestions response from an XML reader positioned on the response element. The
 * ResponseClass attribute is read first; then the loop walks forward node by node, filling the
 * status fields that this class does not declare and collecting SuggestionDay results. Each
 * SuggestionDay element is handed to the SuggestionDay constructor, which reads it up to its own
 * end tag, so the shared reader moves through nested elements in document order. Reading stops at
 * the closing or self-closing SuggestionsResponseType element.
 */
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Exchange
{
  /// <summary>
  /// SuggestionsResponse represents a collection of suggestions returned by a suggestions service.
  /// </summary>
  public class SuggestionsResponse : Response
  {
    private IList<SuggestionDay> suggestionDays = new List<SuggestionDay>();

    /// <summary>
    /// Private, so instances are only created by parsing through the internal reader constructor.
    /// </summary>
    private SuggestionsResponse()
    {
    }

    internal SuggestionsResponse(XmlTextReader reader)
    {
      Parse(reader);
    }

    private void Parse(XmlTextReader reader)
    {
      string value = null;
      // Must run before the loop's first Read, while the reader still sits on the start element
      // that carries the attribute. An absent or empty attribute leaves responseClass unchanged.
      string responseClassValue = reader.GetAttribute(Constant.ResponseClass);

      if ((responseClassValue != null) && (responseClassValue.Length > 0))
      {
        responseClass = Enums.GetResponseClass(responseClassValue);
      }

      while (true)
      {
        if (reader.IsStartElement() && reader.NamespaceURI == Constant.GetSchema(Namespace.MessageType) && reader.LocalName == MessageName.MessageText)
        {
          message = reader.ReadString();
        }
        else if (reader.IsStartElement() && reader.NamespaceURI == Constant.GetSchema(Namespace.MessageType) && reader.LocalName == MessageName.ResponseCode)
        {
          value = reader.ReadString();
          responseCode = EnumUtil.ParseResponseCode(value);
        }
        else if(reader.IsStartElement() && reader.NamespaceURI == Constant.GetSchema(Namespace.MessageType) && reader.LocalName == MessageName.DescriptiveLinkKey)
        {
          descriptiveLinkKey = reader.ReadString();
        }
        else if(reader.IsStartElement() && reader.NamespaceURI == Constant.GetSchema(Namespace.MessageType) && reader.LocalName == MessageName.MessageXml)
        {
          // ReadInnerXml keeps the child markup as a string, not just its text.
          xmlMessage = reader.ReadInnerXml();
        }
        else if(reader.IsStartElement() && reader.NamespaceURI == Constant.GetSchema(Namespace.MessageType) && reader.LocalName == MessageName.SuggestionDayResult)
        {
          while(true)
          {
            // The days are in the types namespace, while their wrapper is in the messages
            // namespace.
            if((reader.IsStartElement() && reader.NamespaceURI == Constant.GetSchema(Namespace.TypeType) && reader.LocalName == MessageName.SuggestionDay))
            {
              SuggestionDay suggestionDay = new SuggestionDay(reader);
              suggestionDays.Add(suggestionDay);
            }

            // IsEmptyElement ends the loop on a self-closing wrapper that holds no days.
            if(reader.NamespaceURI == Constant.GetSchema(Namespace.MessageType) && reader.LocalName == MessageName.SuggestionDayResult && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
            {
              break;
            }

            reader.Read();
          }
        }

        if(reader.NamespaceURI == Constant.GetSchema(Namespace.MessageType) && reader.LocalName == MessageName.SuggestionsResponseType && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
        {
          break;
        }

        reader.Read();
      }
    }

    /// <summary>
    /// Contain an array of SuggestionDay structures that represent the requested number of suggested meeting times and days.
    /// </summary>
    public IList<SuggestionDay> SuggestionDays
    {
      get
      {
        return suggestionDays;
      }
    }
  }
}
