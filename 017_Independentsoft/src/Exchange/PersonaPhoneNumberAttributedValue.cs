/*
 * Pairs one PersonaPhoneNumber with a list of attribution strings, both read from a single XML
 * element. PersonaPhoneNumber's reader constructor parses the number, and a nested loop builds the
 * list.
 */
using System.Collections.Generic;

namespace Independentsoft.Exchange
{
 public class PersonaPhoneNumberAttributedValue
 {
  private PersonaPhoneNumber value;
  /// <summary>
  /// The list is created empty and never reassigned, so Attributions is never null. The getter
  /// returns this same list, so changes made through it show here.
  /// </summary>
  private IList<string> attributions = new List<string>();

  public PersonaPhoneNumberAttributedValue()
  {
  }

  internal PersonaPhoneNumberAttributedValue(System.Xml.XmlTextReader reader)
  {
   parse(reader);
  }

  private void parse(System.Xml.XmlTextReader reader)
  {
   while (true)
   {
    if (reader.IsStartElement() && reader.LocalName == ch.hgy(20642) && reader.NamespaceURI == ch.hgy(27390))
    {
     value = new PersonaPhoneNumber(reader, ch.hgy(20642));
    }
    else if (reader.IsStartElement() && reader.LocalName == ch.hgy(36758) && reader.NamespaceURI == ch.hgy(27390))
    {
     // Collects each matching child's text in document order, keeping duplicates, until the
     // container closes. A self-closed container ends this loop at once and adds nothing.
     while(true)
     {
      if(reader.IsStartElement() && reader.LocalName == ch.hgy(36763) && reader.NamespaceURI == ch.hgy(27390))
      {
       string attribution = reader.ReadString();
       attributions.Add(attribution);
      }

      if (reader.LocalName == ch.hgy(36758) && reader.NamespaceURI == ch.hgy(27390) && (reader.NodeType == System.Xml.XmlNodeType.EndElement || reader.IsEmptyElement))
      {
       break;
      }
      
      reader.Read();
     }
    }

    // Runs after the inner loop too, so the container's own end tag does not stop the outer parse.
    if (reader.LocalName == ch.hgy(48547) && reader.NamespaceURI == ch.hgy(27390) && (reader.NodeType == System.Xml.XmlNodeType.EndElement || reader.IsEmptyElement))
    {
     break;
    }

    reader.Read();
   }
  }

  public PersonaPhoneNumber Value
  {
      get
      {
        return value;
      }
  }
  public IList<string> Attributions
  {
      get
      {
        return attributions;
      }
  }
 }
}
