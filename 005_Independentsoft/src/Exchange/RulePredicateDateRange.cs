/*
 * Holds an optional start and end date for a rule predicate; Parse fills them from XML and ToXml
 * writes them back out. DateTime.MinValue, the field default, marks a bound as unset. Parse leaves
 * a missing element at that value, and ToXml omits any bound still equal to it. An untouched range
 * therefore serializes as just the empty wrapper element.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.Globalization;

namespace Independentsoft.Exchange
{
	/// <summary>
	/// Represents the date range of a rule predicate.
	/// </summary>
	public class RulePredicateDateRange
	{
    private DateTime startDate;
    private DateTime endDate;    

    /// <summary>
    /// Initializes an empty instance of the RulePredicateDateRange class.
    /// </summary>
    public RulePredicateDateRange()
    {
    }

    internal RulePredicateDateRange(XmlTextReader xmlTextReader)
    {
      Parse(xmlTextReader);
    }

    private void Parse(XmlTextReader xmlTextReader)
    {
      // The reader starts on the t:PredicateDateRange start tag; the loop ends on its end tag or
      // immediately if the element is self-closed.
      while (true)
      {
        if (xmlTextReader.IsStartElement() && xmlTextReader.LocalName == Enum.GetName(typeof(XmlElementNames), XmlElementNames.StartDate) && xmlTextReader.NamespaceURI == Enum.GetName(typeof(Namespace), Namespace.t))
        {
          string text = xmlTextReader.ReadString();
          // DateTimeParser.ParseXsDateTime converts the xs:dateTime text; an element that is
          // absent leaves the bound at DateTime.MinValue.
          startDate = DateTimeParser.ParseXsDateTime(text);
        }
        else if (xmlTextReader.IsStartElement() && xmlTextReader.LocalName == Enum.GetName(typeof(XmlElementNames), XmlElementNames.EndDate) && xmlTextReader.NamespaceURI == Enum.GetName(typeof(Namespace), Namespace.t))
        {
          string text = xmlTextReader.ReadString();
          endDate = DateTimeParser.ParseXsDateTime(text);
        }

        if (xmlTextReader.LocalName == Enum.GetName(typeof(XmlElementNames), XmlElementNames.PredicateDateRange) && xmlTextReader.NamespaceURI == Enum.GetName(typeof(Namespace), Namespace.t))
        {
          if (xmlTextReader.NodeType == XmlNodeType.EndElement || (xmlTextReader.IsEmptyElement == true))
          {					
            break;
          }
        }
        
        xmlTextReader.Read();		
      }
    }

    internal string ToXml()
    {
      string xml = "<t:PredicateDateRange>";

      // CompareTo greater than 0 means only values later than MinValue are written, so an
      // explicitly assigned DateTime.MinValue also counts as unset.
      if (startDate.CompareTo(DateTime.MinValue) > 0)
      {
        // ToUniversalTime treats Unspecified-kind values as local, and the format keeps whole
        // seconds plus a literal Z. For example, local 14:30:15.750 at UTC+2 becomes 12:30:15Z and
        // the milliseconds are dropped.
        xml = xml + "<t:StartDate>" + startDate.ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ssZ", CultureInfo.InvariantCulture) + "</t:StartDate>";
      }

      if (endDate.CompareTo(DateTime.MinValue) > 0)
      {
        xml = xml + "<t:EndDate>" + endDate.ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ssZ", CultureInfo.InvariantCulture) + "</t:EndDate>";
      }

      xml = xml + "</t:PredicateDateRange>";

      return xml;
    }

    /// <summary>
    /// Gets or sets the earliest date that is covered by the range.
    /// </summary>
    public DateTime StartDate
    {
      get { return startDate; }
      set { startDate = value; }
    }

    /// <summary>
    /// Gets or sets the latest date that is covered by the range.
    /// </summary>
    public DateTime EndDate
    {
      get { return endDate; }
      set { endDate = value; }
    }	
	}
}
