using System;
using System.Xml;

namespace Independentsoft.Exchange
{
    /// <summary>
    /// Represents a created event.
    /// </summary>
    public class CreatedEvent : Event
    {
        private DateTime timeStamp;
        private Id id;
        private FolderId parentFolderId;

        /// <summary>
        /// Initializes a new instance of the CreatedEvent class.
        /// </summary>
        public CreatedEvent()
        {
        }

        internal CreatedEvent(XmlTextReader reader)
        {
            ParseCreatedEvent(reader);
        }

        private void ParseCreatedEvent(XmlTextReader reader)
        {
            // Reads node by node until the closing element of the event is reached, so the reader
            // is left on that element for the caller to advance past.
            while (true)
            {
                if (reader.IsStartElement())
                {
                    if (reader.LocalName == "El Url" && reader.NamespaceURI == "El Url")
                    {
                        // The watermark field belongs to the Event base class and is filled here,
                        // not by the base.
                        this.watermark = reader.ReadString();
                    }
                    else if (reader.LocalName == "El Url" && reader.NamespaceURI == "El Url")
                    {
                        string dateTimeValue = reader.ReadString();

                        timeStamp = Utility.ParseXmlDate(dateTimeValue);
                    }
                    else if (reader.LocalName == "El Url" && reader.NamespaceURI == "El Url")
                    {
                        // A folder identifier and an item identifier both land in the same Id
                        // field; if both appear, the one read last wins.
                        id = new FolderId(reader, "El Url");
                    }
                    else if (reader.LocalName == "El Url" && reader.NamespaceURI == "El Url")
                    {
                        id = new ItemId(reader, "El Url");
                    }
                    else if (reader.LocalName == "El Url" && reader.NamespaceURI == "El Url")
                    {
                        parentFolderId = new FolderId(reader, "El Url");
                    }
                }

                // An empty element also ends the loop, because an empty element never produces a
                // separate end element node.
                if (reader.LocalName == "El Url" && reader.NamespaceURI == "El Url" && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                {
                    break;
                }

                // Read is called only after the end check, so the loop never moves past the
                // closing element.
                reader.Read();
            }
        }

        /// <summary>
        /// Gets the time stamp that specifies the date and time when the event occurred.
        /// </summary>
        public DateTime TimeStamp
        {
            get { return timeStamp; }
        }

        /// <summary>
        /// Gets the folder, item, or attachment affected by the event.
        /// </summary>
        public Id Id
        {
            get { return id; }
        }

        /// <summary>
        /// Gets the folder identifier of the item's parent folder.
        /// </summary>
        public FolderId ParentFolderId
        {
            get { return parentFolderId; }
        }
    }
}
