/*
 * Identifies an attachment by id, optionally with the id and change key of the item that holds it.
 * The values come either from the constructors and setters or from the attributes of an
 * AttachmentId element read through an XmlTextReader. Parsing takes no child content: it reads the
 * three attributes, then only advances the reader to the element's end.
 */
using System.Xml;

namespace Independentsoft.Exchange
{   
    public class AttachmentId
    {
        private string id;
        private string rootItemId;
        private string rootItemChangeKey;        

        public AttachmentId()
        {
        }

        public AttachmentId(string id)
        {
            this.id = id;
        }

        public AttachmentId(string id, string rootItemId)
        {
            this.id = id;
            this.rootItemId = rootItemId;
        }

        public AttachmentId(string id, string rootItemId, string rootItemChangeKey)
        {
            this.id                 = id;            
            this.rootItemId         = rootItemId;
            this.rootItemChangeKey  = rootItemChangeKey;
        }

        internal AttachmentId(XmlTextReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Precondition: the reader sits on the AttachmentId start element, because the attributes
        /// are read from the current node. GetAttribute gives null for any attribute that is
        /// absent.
        /// </summary>
        private void Parse(XmlTextReader reader)
        {
            this.id    = reader.GetAttribute("Id"); 
            this.rootItemId = reader.GetAttribute("RootItemId");
            this.rootItemChangeKey = reader.GetAttribute("RootItemChangeKey");

            // Skips forward until the reader is on the matching end tag, or stays put for a
            // self-closing element. For example, <t:AttachmentId Id="a"/> breaks on the first pass
            // without any Read.
            while (true)
            {
                if ((reader.LocalName == "AttachmentId") && (reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types"))
                {
                    if (reader.NodeType == XmlNodeType.EndElement)
                    {
                        break;
                    }

                    if (reader.IsEmptyElement)
                    {
                        break;
                    }
                }

                reader.Read();
            }
        }

        /// <summary>
        /// Falls back to the type name when no id is set.
        /// </summary>
        public override string ToString()
        {
            if (id != null)
            {
                return id;
            }
            else
            {
                return base.ToString();
            }            
        }

        public string Id
        {
            get { return id; }
            set { id = value; }
        }

        public string RootItemId
        {
            get { return rootItemId; }
            set { rootItemId = value; }
        }

        public string RootItemChangeKey
        {
            get { return rootItemChangeKey; }
            set { rootItemChangeKey = value; }
        }
    }
}
