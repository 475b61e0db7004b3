/*
 * Reads a moved-event notification, which records where an item or folder is now and where it was
 * before. Parse advances through the child elements of MovedEvent, filling the inherited
 * watermark, the time stamp, the current id and parent folder, and the old id and old parent
 * folder. It ends at the MovedEvent end tag or a self-closing MovedEvent element. The parsed
 * values are exposed through read-only properties, and the public constructor leaves them all at
 * their defaults.
 */
using System;
using System.Xml;

namespace Independentsoft.Exchange
{
	public class MovedEvent : Event
	{
        private DateTime timeStamp;
        /// <summary>
        /// Holds either an ItemId or a FolderId, depending on which element was present.
        /// </summary>
        private Id id;
        private FolderId parentFolderId;
        /// <summary>
        /// Like id, this is typed as the base Id because OldItemId and OldFolderId both land here.
        /// </summary>
        private Id oldId;
        private FolderId oldParentFolderId;

        public MovedEvent()
        {
        }

        internal MovedEvent(XmlTextReader reader)
        {
            Parse(reader);
        }

        private void Parse(XmlTextReader reader)
        {
            while (true)
            {
                if (reader.IsStartElement())
                {
                    if (reader.LocalName == "Watermark" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                    {
                        // Fills the field inherited from Event, since this parser consumes the
                        // whole MovedEvent element.
                        watermark = reader.ReadString();
                    }
                    else if (reader.LocalName == "TimeStamp" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                    {
                        string time = reader.ReadString();
                        // If TimeStamp is missing, the field remains default(DateTime).
                        timeStamp = Util.ParseDateTime(time);
                    }                    
                    else if (reader.IsStartElement() && reader.LocalName == "ItemId" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                    {
                        // ItemId and FolderId share the id field, so when both are present the
                        // later one in document order is kept.
                        id = new ItemId(reader, "ItemId");
                    }
                    else if (reader.IsStartElement() && reader.LocalName == "FolderId" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                    {
                        id = new FolderId(reader, "FolderId");
                    }
                    else if (reader.IsStartElement() && reader.LocalName == "ParentFolderId" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                    {
                        parentFolderId = new FolderId(reader, "ParentFolderId");
                    }
                    else if (reader.IsStartElement() && reader.LocalName == "OldItemId" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                    {
                        // OldItemId and OldFolderId share oldId in the same way: the last one read
                        // replaces any earlier value.
                        oldId = new ItemId(reader, "OldItemId");
                    }
                    else if (reader.IsStartElement() && reader.LocalName == "OldFolderId" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                    {
                        oldId = new FolderId(reader, "OldFolderId");
                    }
					else if (reader.IsStartElement() && reader.LocalName == "OldParentFolderId" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                    {
                        oldParentFolderId = new FolderId(reader, "OldParentFolderId");
                    }
                }

                // The end check runs on whatever node the reader reached after handling a child. A
                // self-closing MovedEvent stops the loop on the first pass.
                if (reader.LocalName == "MovedEvent" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    if (reader.NodeType == System.Xml.XmlNodeType.EndElement)
                    {
                        break;
                    }

                    if (reader.IsEmptyElement)
                    {
                        break;
                    }
                }

                // Advances past nodes that matched no branch, and past the position left after
                // reading a child.
                reader.Read();
            }
        }

        public DateTime TimeStamp
        {
            get
            {
                return timeStamp;
            }
        }

        public Id Id
        {
            get
            {
                return id;
            }
        }

        public FolderId ParentFolderId
        {
            get
            {
                return parentFolderId;
            }
        }

        /// <summary>
        /// Callers inspect the runtime type to tell whether the old identifier refers to an item or
        /// a folder.
        /// </summary>
        public Id OldId
        {
            get
            {
                return oldId;
            }
        }

        /// <summary>
        /// Null when the notification contained no OldParentFolderId element.
        /// </summary>
        public FolderId OldParentFolderId
        {
            get
            {
                return oldParentFolderId;
            }
        }
    }
}
