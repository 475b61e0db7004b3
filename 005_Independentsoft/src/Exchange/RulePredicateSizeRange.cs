/*
 * Holds optional minimum and maximum message sizes, in bytes, for a rule predicate; Parse reads
 * them from XML and ToXml writes them. int.MinValue marks a bound as unset, so either side can be
 * present alone. Parse leaves a missing or empty element at that value, and ToXml writes only
 * bounds above it.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.Globalization;

namespace Independentsoft.Exchange
{
	/// <summary>
	/// Represents the size range of a rule predicate.
	/// </summary>
	public class RulePredicateSizeRange
	{
    /// <summary>
    /// int.MinValue is the unset marker for both bounds; assigning int.MinValue through the
    /// property clears a bound again.
    /// </summary>
    int minimumSize = int.MinValue;
    int maximumSize = int.MinValue;

    /// <summary>
    /// Initializes an empty instance of the RulePredicateSizeRange class.
    /// </summary>
    public RulePredicateSizeRange()
    {
    }

    internal RulePredicateSizeRange(XmlTextReader xmlTextReader)
    {
      Parse(xmlTextReader);
    }

    private void Parse(XmlTextReader xmlTextReader)
    {		
      // The reader starts on the t:PredicateSizeRange start tag and the loop ends on its end tag
      // or at once if the element is self-closed.
      while (true)
      {		
        if (xmlTextReader.IsStartElement() && xmlTextReader.LocalName == Enum.GetName(typeof(XmlElementNames), XmlElementNames.MinimumSize) && xmlTextReader.NamespaceURI == Enum.GetName(typeof(Namespace), Namespace.t))
        {
          string predicateSizeRangeValueAsString = xmlTextReader.ReadString();

          // Empty text keeps the unset marker instead of making int.Parse throw.
          if (predicateSizeRangeValueAsString != null && predicateSizeRangeValueAsString.Length > 0)
          {
            // Invariant-culture parse; text outside the int range throws OverflowException.
            minimumSize = int.Parse(predicateSizeRangeValueAsString, CultureInfo.InvariantCulture);
          }
        }
        else if (xmlTextReader.IsStartElement() && xmlTextReader.LocalName == Enum.GetName(typeof(XmlElementNames), XmlElementNames.MaximumSize) && xmlTextReader.NamespaceURI == Enum.GetName(typeof(Namespace), Namespace.t))
        {
          string predicateSizeRangeValueAsString = xmlTextReader.ReadString();

          if (predicateSizeRangeValueAsString != null && predicateSizeRangeValueAsString.Length > 0)
          {
            maximumSize = int.Parse(predicateSizeRangeValueAsString, CultureInfo.InvariantCulture);
          }
        }

        if (xmlTextReader.LocalName == Enum.GetName(typeof(XmlElementNames), XmlElementNames.PredicateSizeRange) && xmlTextReader.NamespaceURI == Enum.GetName(typeof(Namespace), Namespace.t))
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
      string xml = "<t:PredicateSizeRange>";

      // For example, MinimumSize 1024 with MaximumSize unset produces the wrapper containing only
      // <t:MinimumSize>1024</t:MinimumSize>.
      if (minimumSize > int.MinValue)
      {
        xml = xml + "<t:MinimumSize>" + minimumSize + "</t:MinimumSize>";
      }
      
      if (maximumSize > int.MinValue)
      {
        xml = xml + "<t:MaximumSize>" + maximumSize + "</t:MaximumSize>";
      }

      xml = xml + "</t:PredicateSizeRange>";

      return xml;
    }

    /// <summary>
    /// Gets or sets the smallest size in bytes of a message that matches the predicate.
    /// </summary>
    public int MinimumSize
    {
      // Returns int.MinValue when the bound was never set or parsed, so callers must test for that
      // value rather than 0.
      get { return minimumSize; }
      set { minimumSize = value; }
    }

    /// <summary>
    /// Gets or sets the largest size in bytes of a message that matches the predicate.
    /// </summary>
    public int MaximumSize
    {
      get { return maximumSize; }
      set { maximumSize = value; }
    }
	}
}
