/*
 * Holds one notification read from XML: a subscription id, a previous watermark, a more-events
 * flag and an ordered list of events. The internal constructor passes the reader to ReadFromXml,
 * which copies header text into fields. For each recognised event element, it builds the matching
 * event type from the same reader and appends it in document order. Parsing stops on the closing
 * or empty Notification element, so the reader is left on that node. A Notification built with the
 * public constructor stays empty, with null strings, false and an empty list.
 */
namespace Independentsoft.Exchange
{
    using System.Collections.Generic;
    using System.Xml;

    public class Notification
    {
        private string subscriptionId = null;
        private string previousWatermark = null;
        private bool hasMoreEvents = false;
        private IList<Event> events = new List<Event>();

        public Notification()
        {
        }

        internal Notification(XmlTextReader reader)
        {
            ReadFromXml(reader);
        }

        /// <summary>
        /// Walks forward node by node, starting at the reader's current position, and stops only at
        /// the end of the Notification element in the messages namespace or at an empty one.
        /// Unrecognised elements are passed over.
        /// </summary>
        private void ReadFromXml(XmlTextReader reader)
        {
            while (true)
            {
                // Event and header elements are matched in the types namespace, while the
                // closing Notification element is matched in the messages namespace.
                if (reader.IsStartElement() && reader.LocalName == "SubscriptionId" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    // ReadString consumes the element's text, so the Read at the loop's end
                    // continues from past that text.
                    this.subscriptionId = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == "PreviousWatermark" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    this.previousWatermark = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == "HasMoreEvents" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    // Empty or missing text leaves hasMoreEvents at false; bool.Parse accepts
                    // "true" or "false" in any case and throws FormatException for other text such
                    // as "1".
                    string tmp = reader.ReadString();

                    if (tmp != null && tmp.Length > 0)
                    {
                        this.hasMoreEvents = bool.Parse(tmp);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "CopiedEvent" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    // Each event constructor reads from this same reader, so where it stops
                    // decides where the loop resumes after the Read below.
                    CopiedEvent copiedEvent = new CopiedEvent(reader);
                    this.events.Add(copiedEvent);
                }
                else if (reader.IsStartElement() && reader.LocalName == "CreatedEvent" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    CreatedEvent createdEvent = new CreatedEvent(reader);
                    this.events.Add(createdEvent);
                }
                else if (reader.IsStartElement() && reader.LocalName == "DeletedEvent" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    DeletedEvent deletedEvent = new DeletedEvent(reader);
                    this.events.Add(deletedEvent);
                }
                else if (reader.IsStartElement() && reader.LocalName == "ModifiedEvent" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    ModifiedEvent modifiedEvent = new ModifiedEvent(reader);
                    this.events.Add(modifiedEvent);
                }
                else if (reader.IsStartElement() && reader.LocalName == "MovedEvent" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    MovedEvent movedEvent = new MovedEvent(reader);
                    this.events.Add(movedEvent);
                }
                else if (reader.IsStartElement() && reader.LocalName == "NewMailEvent" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    NewMailEvent newMailEvent = new NewMailEvent(reader);
                    this.events.Add(newMailEvent);
                }
                else if (reader.IsStartElement() && reader.LocalName == "StatusEvent" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    StatusEvent statusEvent = new StatusEvent(reader);
                    this.events.Add(statusEvent);
                }
                else if (reader.IsStartElement() && reader.LocalName == "FreeBusyChangedEvent" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    FreeBusyChangedEvent freeBusyChangedEvent = new FreeBusyChangedEvent(reader);
                    this.events.Add(freeBusyChangedEvent);
                }

                // Checked on every node without IsStartElement, so both the opening and closing
                // Notification tags reach it; a non-empty opening tag is not a stop, and the loop
                // reads on into its children.
                if (reader.LocalName == "Notification" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
                {
                    // For <Notification>…</Notification> the loop ends on the end tag; for
                    // <Notification/> it ends at once through the IsEmptyElement branch, with no
                    // fields set.
                    if (reader.NodeType == XmlNodeType.EndElement)
                    {
                        break;
                    }
                    else if (reader.IsEmptyElement)
                    {
                        break;
                    }
                }

                // Moves one node per pass, beyond wherever a branch above left the reader.
                reader.Read();
            }
        }

        /// <summary>
        /// Null when no SubscriptionId element was read.
        /// </summary>
        public string SubscriptionId
        {
            get
            {
                return this.subscriptionId;
            }
        }

        public string PreviousWatermark
        {
            get
            {
                return this.previousWatermark;
            }
        }

        public bool HasMoreEvents
        {
            get
            {
                return this.hasMoreEvents;
            }
        }

        /// <summary>
        /// Returns the internal list itself, so a caller's changes show up in this notification.
        /// </summary>
        public IList<Event> Events
        {
            get
            {
                return this.events;
            }
        }
    } 
}
