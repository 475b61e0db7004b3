/*
 * Holds one created event read from an XML stream. The internal constructor hands an XmlTextReader
 * to Parse, which walks the nodes and fills the time stamp, the identifier, the parent folder id
 * and the watermark member that comes from Event. The values are then exposed through read-only
 * getters. The public constructor parses nothing, so its getters return defaults.
 */
namespace Independentsoft.Exchange
{
    /// <summary>
    /// Represents a created event.
    /// </summary>
    public class CreatedEvent : Event
    {
        /// <summary>
        /// Stays default(DateTime), which is DateTime.MinValue, when no time stamp element is read.
        /// </summary>
        private System.DateTime timeStamp;
        /// <summary>
        /// Typed as Id because Parse may store either a FolderId or an ItemId here; if both child
        /// elements appear, the one read last wins.
        /// </summary>
        private Id itemId;
        private FolderId parentFolderId;

        public CreatedEvent()
        {
        }

        internal CreatedEvent(System.Xml.XmlTextReader reader)
        {
            // Parsing begins at whatever node the reader is on now.
            Parse(reader);
        }

        private void Parse(System.Xml.XmlTextReader reader)
        {
            string timeStampText = null;

            // Each pass checks the current node for a known child start element, then checks
            // whether it is the closing ch.hgy(4757) element or that element written empty, and
            // only then advances. This order lets an empty event element end the loop before any
            // Read.
            while (true)
            {
                // Local name and namespace must both match; an element with the same name in
                // another namespace falls through and is passed over by the Read at the bottom.
                if (reader.IsStartElement() && reader.LocalName == ch.hgy(4365) && reader.NamespaceURI == ch.hgy(27390))
                {
                    watermark = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == ch.hgy(4855) && reader.NamespaceURI == ch.hgy(27390))
                {
                    timeStampText = reader.ReadString();
                    // The raw text is kept only in this local; TimeStamp exposes the value parsed
                    // by Util.ParseDateTime.
                    timeStamp = Util.ParseDateTime(timeStampText);
                }
                else if (reader.IsStartElement() && reader.LocalName == ch.hgy(25178) && reader.NamespaceURI == ch.hgy(27390))
                {
                    // A folder identifier element also fills itemId, so Id can return a FolderId
                    // rather than an ItemId.
                    itemId = new FolderId(reader, ch.hgy(25178));
                }
                else if (reader.IsStartElement() && reader.LocalName == ch.hgy(27833) && reader.NamespaceURI == ch.hgy(27390))
                {
                    itemId = new ItemId(reader, ch.hgy(27833));
                }
                else if (reader.IsStartElement() && reader.LocalName == ch.hgy(27808) && reader.NamespaceURI == ch.hgy(27390))
                {
                    parentFolderId = new FolderId(reader, ch.hgy(27808));
                }

                if (reader.LocalName == ch.hgy(4757) && reader.NamespaceURI == ch.hgy(27390))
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

        /// <summary>
        /// Gets time stamp.
        /// </summary>
        public System.DateTime TimeStamp
        {
            get { return timeStamp; }
        }

        /// <summary>
        /// Gets identifier.
        /// </summary>
        public Id Id
        {
            get { return itemId; }
        }

        /// <summary>
        /// Gets parent folder identifier.
        /// </summary>
        public FolderId ParentFolderId
        {
            get { return parentFolderId; }
        }
    }
}
