/*
 * Reads a modified-event notification from a streaming XML reader into read-only properties. Parse
 * walks forward through child elements and keeps the values of the watermark, time stamp, item or
 * folder id, parent folder id and unread count that it recognises. It stops when it reaches the
 * closing ModifiedEvent tag or a self-closing ModifiedEvent element. Unknown children are skipped
 * by the plain Read at the bottom of the loop.
 */
using System;
using System.Xml;

namespace Independentsoft.Exchange
{
	public class ModifiedEvent : Event
	{
        private DateTime timeStamp;
        private Id id;
        private FolderId parentFolderId;
        /// <summary>
        /// Stays 0 when the UnreadCount element is absent or empty.
        /// </summary>
        private int unreadCount;

        public ModifiedEvent()
        {
        }

        internal ModifiedEvent(XmlTextReader reader)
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
                        // The watermark field is inherited from Event and is filled here because
                        // the derived parser consumes the whole element.
                        watermark = reader.ReadString();
                    }
                    else if (reader.LocalName == "TimeStamp" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                    {
                        string time = reader.ReadString();
                        // The parsed value comes from Util.ParseDateTime. If TimeStamp is absent,
                        // the field keeps default(DateTime).
                        timeStamp = Util.ParseDateTime(time);
                    }                    
                    else if (reader.IsStartElement() && reader.LocalName == "ItemId" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                    {
                        // ItemId and FolderId both write the same id field, so if both appear, the
                        // one read later wins.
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
                    else if (reader.IsStartElement() && reader.LocalName == "UnreadCount" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                    {
                        string count = reader.ReadString();
                        // An empty element leaves the count at 0. Non-numeric text makes int.Parse
                        // throw FormatException, and values beyond the int range make it throw
                        // OverflowException.
                        if (count != null && count.Length > 0)
                        {
                            unreadCount = int.Parse(count);
                        }
                    }                    
                }

                // The end test runs after any child is handled, on whatever node the reader now
                // sits. The first iteration breaks at once for a self-closing ModifiedEvent.
                if (reader.LocalName == "ModifiedEvent" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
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

        /// <summary>
        /// Holds either an ItemId or a FolderId, so callers must check the runtime type to tell
        /// which was sent.
        /// </summary>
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

        public int UnreadCount
        {
            get
            {
                return unreadCount;
            }
        }
    }
}
