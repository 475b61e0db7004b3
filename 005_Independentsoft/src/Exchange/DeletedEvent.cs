/*
 * Builds a deleted-item-or-folder notification event from an XML reader positioned at a
 * DeletedEvent element. It reads the event's watermark, its time stamp, the affected object's
 * identifier and that object's parent folder. Parse consumes children until it reaches the
 * DeletedEvent end tag or a self-closing DeletedEvent.
 */
using System;
using System.Xml;

namespace Independentsoft.Exchange
{
    public class DeletedEvent : Event
    {
        /// <summary>
        /// Stays DateTime.MinValue when no TimeStamp element is present.
        /// </summary>
        private DateTime timeStamp;
        /// <summary>
        /// Holds either a FolderId or an ItemId, depending on which child element the event
        /// carries. If both appear, the one read last is kept.
        /// </summary>
        private Id id;
        private FolderId parentFolderId;

        public DeletedEvent()
        {	
        }
        
        internal DeletedEvent(XmlTextReader reader)
        {
            Parse(reader);
        }
        
        /// <summary>
        /// Gets operation time.
        /// </summary>
        public DateTime TimeStamp
        {
            get{return timeStamp;}
        }
                        
        /// <summary>
        /// Gets item or folder unique identifier.
        /// </summary>
        public Id Id
        {
            get{return id;}
        }

        /// <summary>
        /// Gets parent folder of item or folder in the event.
        /// </summary>
        public FolderId ParentFolderId
        {
            get{return parentFolderId;}
        }
        
        private void Parse(XmlTextReader reader)
        {
            string attribute = null;
            
            while (!(reader.LocalName == "DeletedEvent" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types" && reader.NodeType == XmlNodeType.EndElement))
            {
                if (reader.IsStartElement())
                { 
                    if (reader.LocalName == "Watermark" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                    {
                        // The watermark field is inherited from Event; ReadString leaves the
                        // reader on the Watermark end tag.
                        watermark = reader.ReadString();
                    }
                    else if (reader.LocalName == "TimeStamp" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                    {
                        attribute = reader.ReadString();
                        // TimeStamp is element text, not an attribute, and is converted through
                        // DateTimeUtil.Parse.
                        timeStamp = DateTimeUtil.Parse(attribute);
                    }
                    else if (reader.IsStartElement() && reader.LocalName == "FolderId" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                    {
                        id = new FolderId(reader, "FolderId");
                    }
                    else if (reader.IsStartElement() && reader.LocalName == "ItemId" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                    {
                        id = new ItemId(reader, "ItemId");
                    }
                    else if (reader.IsStartElement() && reader.LocalName == "ParentFolderId" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                    {
                        // ParentFolderId is parsed with the same FolderId type, but under its own
                        // element name, and it goes to a separate field from id.
                        parentFolderId = new FolderId(reader, "ParentFolderId");
                    }
                }
               
                // Both exits are needed: the end tag ends a normal element, and IsEmptyElement
                // ends a self-closing DeletedEvent, which has no end tag to wait for.
                if (reader.LocalName == "DeletedEvent" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types" && reader.NodeType == XmlNodeType.EndElement)
                {
                    break;
                }
                else if (reader.LocalName == "DeletedEvent" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types" && reader.IsEmptyElement)
                {
                    break;
                }

                reader.Read();
            }
        }
   }
}
