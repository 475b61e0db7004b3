/*
 * Holds a phone number and its type as plain strings read from XML. Either one stays null when its
 * child element is absent.
 */
namespace Independentsoft.Exchange
{
 public class PersonaPhoneNumber
 {
  private string number;
  private string type;

  public PersonaPhoneNumber()
  {
  }

  internal PersonaPhoneNumber(System.Xml.XmlTextReader reader, string name)
  {
   parse(reader, name);
  }

  private void parse(System.Xml.XmlTextReader reader, string name)
  {
   while (true)
   {
    if (reader.IsStartElement() && reader.LocalName == ch.hgy(48925) && reader.NamespaceURI == ch.hgy(27390))
    {
     number = reader.ReadString();
    }
    else if (reader.IsStartElement() && reader.LocalName == ch.hgy(18132) && reader.NamespaceURI == ch.hgy(27390))
    {
     type = reader.ReadString();
    }

    // The end element name comes from the caller, so the same parser serves whatever element wraps
    // the number. Read skips other child nodes.
    if (reader.LocalName == name && reader.NamespaceURI == ch.hgy(27390) && (reader.NodeType == System.Xml.XmlNodeType.EndElement || reader.IsEmptyElement))
    {
     break;
    }

    reader.Read();
   }
  }

  public string Number
  {
      get
      {
        return number;
      }
  }

  public string Type
  {
      get
      {
        return type;
      }
  }
 }
}
