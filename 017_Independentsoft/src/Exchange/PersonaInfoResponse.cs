/*
 * Reads one response element for a persona lookup. The result class comes from an attribute, then
 * child elements fill the inherited response code and message fields, the description, the link
 * and the Persona. Parsing ends at the closing tag of the element whose name the caller passes.
 */
namespace Independentsoft.Exchange
{
 public class PersonaInfoResponse : Response
 {
  internal string documentationLink;
  internal string description;

  private Persona persona;

  private PersonaInfoResponse()
  {
  }

  internal PersonaInfoResponse(System.Xml.XmlTextReader reader, string name)
  {
   parse(reader, name);
  }

  private void parse(System.Xml.XmlTextReader reader, string name)
  {
   string type = reader.GetAttribute(ch.hgy(8037));
   string responseCode2 = null;

   // A missing or empty attribute leaves responseClass unchanged.
   if (type != null && type.Length > 0)
   {
    responseClass = Enums.GetResponseClass(type);
   }

   while (true)
   {
    if (reader.IsStartElement() && reader.LocalName == ch.hgy(8027) && reader.NamespaceURI == ch.hgy(21193))
    {
     description = reader.ReadString();
    }
    else if (reader.IsStartElement() && reader.LocalName == ch.hgy(8015) && reader.NamespaceURI == ch.hgy(21193))
    {
     responseCode2 = reader.ReadString();
     // The raw text is parsed into the inherited responseCode, and only the parsed value is kept.
     responseCode = EnumUtil.ParseResponseCode(responseCode2);
    }
    else if (reader.IsStartElement() && reader.LocalName == ch.hgy(7996) && reader.NamespaceURI == ch.hgy(21193))
    {
     documentationLink = reader.ReadString();
    }
    else if (reader.IsStartElement() && reader.LocalName == ch.hgy(7983) && reader.NamespaceURI == ch.hgy(21193))
    {
     // ReadInnerXml keeps the child markup as raw text and moves the reader past this element.
     xmlMessage = reader.ReadInnerXml();
    }
    else if (reader.IsStartElement() && reader.LocalName == ch.hgy(33381) && reader.NamespaceURI == ch.hgy(21193))
    {
     persona = new Persona(reader, ch.hgy(21193));
    }

    if (reader.LocalName == name && reader.NamespaceURI == ch.hgy(21193) && (reader.NodeType == System.Xml.XmlNodeType.EndElement || reader.IsEmptyElement))
    {
     break;
    }

    reader.Read();
   }
  }

  public Persona Persona
  {
      get
      {
        return persona;
      }
  }
 }
}
