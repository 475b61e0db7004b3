/*
 * Builds a read-only record from an XML stream. The internal constructor hands the reader to
 * parse, which fills the private fields, and the public properties only return them. The nested
 * identifiers are parsed by the ItemId and FolderId reader constructors, which advance the same
 * reader.
 */
namespace Independentsoft.Exchange
{
 public class PersonaAttribution
 {
  private string id;
  private ItemId sourceId;
  private string displayName;
  private bool isWritable;
  private bool isQuickContact;
  private bool isHidden;
  private FolderId folderId;

  public PersonaAttribution()
  {
  }

  internal PersonaAttribution(System.Xml.XmlTextReader reader)
  {
   parse(reader);
  }

  /// <summary>
  /// Walks forward node by node from the reader's current position. Each recognized start element
  /// in namespace ch.hgy(27390) fills one field, and Read passes over any other node. The stop
  /// element name is fixed here rather than passed in by the caller.
  /// </summary>
  private void parse(System.Xml.XmlTextReader reader)
  {
   while (true)
   {
    if (reader.IsStartElement() && reader.LocalName == ch.hgy(20574) && reader.NamespaceURI == ch.hgy(27390))
    {
     id = reader.ReadString();
    }
    else if (reader.IsStartElement() && reader.LocalName == ch.hgy(48969) && reader.NamespaceURI == ch.hgy(27390))
    {
     sourceId = new ItemId(reader, ch.hgy(48969));
    }
    else if (reader.IsStartElement() && reader.LocalName == ch.hgy(20874) && reader.NamespaceURI == ch.hgy(27390))
    {
     displayName = reader.ReadString();
    }
    else if (reader.IsStartElement() && reader.LocalName == ch.hgy(48946) && reader.NamespaceURI == ch.hgy(27390))
    {
     string value = reader.ReadString();

     // Empty text leaves the flag at its default of false. Any text other than true or false
     // (ignoring case and surrounding whitespace) makes bool.Parse throw FormatException.
     if (value != null && value.Length > 0)
     {
      isWritable = bool.Parse(value);
     }
    }
    else if (reader.IsStartElement() && reader.LocalName == ch.hgy(48933) && reader.NamespaceURI == ch.hgy(27390))
    {
     string value = reader.ReadString();

     if (value != null && value.Length > 0)
     {
      isQuickContact = bool.Parse(value);
     }
    }
    else if (reader.IsStartElement() && reader.LocalName == ch.hgy(48916) && reader.NamespaceURI == ch.hgy(27390))
    {
     string value = reader.ReadString();

     if (value != null && value.Length > 0)
     {
      isHidden = bool.Parse(value);
     }
    }
    else if (reader.IsStartElement() && reader.LocalName == ch.hgy(25178) && reader.NamespaceURI == ch.hgy(27390))
    {
     folderId = new FolderId(reader, ch.hgy(25178));
    }

    // This check runs after every branch, so a closing or self-closed element with this name ends
    // the loop, leaving the reader on it.
    if (reader.LocalName == ch.hgy(36763) && reader.NamespaceURI == ch.hgy(27390) && (reader.NodeType == System.Xml.XmlNodeType.EndElement || reader.IsEmptyElement))
    {
     break;
    }

    reader.Read();
   }
  }

  public string Id
  {
      get
      {
        return id;
      }
  }

  public ItemId SourceId
  {
      get
      {
        return sourceId;
      }
  }

  public string DisplayName
  {
      get
      {
        return displayName;
      }
  }

  public bool IsWritable
  {
      get
      {
        return isWritable;
      }
  }

  public bool IsQuickContact
  {
      get
      {
        return isQuickContact;
      }
  }

  public bool IsHidden
  {
      get
      {
        return isHidden;
      }
  }

  public FolderId FolderId
  {
      get
      {
        return folderId;
      }
  }
 }
}
