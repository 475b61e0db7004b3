/*
 * Builds a read-only attribution record from a SOAP XML reader. The internal constructor hands the
 * reader to Parse, which steps forward node by node, fills whichever known child elements it
 * meets, and stops on the closing or self-closing Attribution element in the SOAP namespace.
 * Nested identifiers go to the ItemId and FolderId constructors along with their own element
 * names. An instance made with the public constructor keeps every field at its default.
 */
using System.Xml;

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
         
        /// <summary>
        /// The reader must already be on or inside an Attribution element. Parse leaves it on that
        /// element's end tag, or on the element itself when it is self-closing.
        /// </summary>
        internal PersonaAttribution(XmlTextReader reader)
        {
            Parse(reader);
        }

        private void Parse(XmlTextReader reader)
        {
            while (true)
            {
                // Children are matched by local name and the SOAP namespace, so the Read at the
                // bottom of the loop skips any other element. A repeated child overwrites the
                // earlier value.
                if (reader.IsStartElement() && reader.LocalName == "Id" && reader.NamespaceURI == Soap.NamespaceUri)
                {
                    id = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == "SourceId" && reader.NamespaceURI == Soap.NamespaceUri)
                {
                    sourceId = new ItemId(reader, "SourceId");
                }
                else if (reader.IsStartElement() && reader.LocalName == "DisplayName" && reader.NamespaceURI == Soap.NamespaceUri)
                {
                    displayName = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == "IsWritable" && reader.NamespaceURI == Soap.NamespaceUri)
                {
                    string value = reader.ReadString();
                    // ReadString returns an empty string for an empty IsWritable element, and this
                    // check then leaves the flag false. Text other than true or false, in any
                    // letter case, makes bool.Parse throw FormatException.
                    if (value != null && value.Length > 0)
                    {
                        isWritable = bool.Parse(value);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "IsQuickContact" && reader.NamespaceURI == Soap.NamespaceUri)
                {
                    string value = reader.ReadString();
                    if (value != null && value.Length > 0)
                    {
                        isQuickContact = bool.Parse(value);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "IsHidden" && reader.NamespaceURI == Soap.NamespaceUri)
                {
                    string value = reader.ReadString();
                    if (value != null && value.Length > 0)
                    {
                        isHidden = bool.Parse(value);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "FolderId" && reader.NamespaceURI == Soap.NamespaceUri)
                {
                    folderId = new FolderId(reader, "FolderId");
                }

                // The end test runs after the child checks. An empty self-closing Attribution
                // element met first matches no child and ends the loop at once. After a ReadString
                // the reader sits on that child's end tag, whose name does not match here, so Read
                // moves on.
                if (reader.LocalName == "Attribution" && reader.NamespaceURI == Soap.NamespaceUri && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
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
