/*
 * Reads one Exchange Web Services change notification from an XmlTextReader and keeps its
 * subscription id, previous watermark, more-events flag and the events it lists. The internal
 * constructor parses straight away by walking the reader node by node, and each known event
 * element is handed to its own event class, which reads from the same reader. A notification built
 * with the public constructor keeps the field defaults: null strings, false and an empty event
 * list. All four properties are read-only, but Events returns the stored list itself.
 */
using System.Xml;
using Independentsoft.Exchange;
using System.Collections.Generic;

namespace Independentsoft.Exchange
{
	/// <summary>
	/// Represents an object that a Web service returns when a client receives a change notification.
	/// </summary>
	public class Notification
	{
        private string subscriptionId;
        private string previousWatermark;
        private bool hasMoreEvents;
        /// <summary>
        /// Events are added in the order their elements appear in the XML, and this same list is
        /// what the Events property returns.
        /// </summary>
        private IList<Event> events = new List<Event>();

		/// <summary>
		/// Constructs a new instance of Notification.
		/// </summary>
		public Notification()
        {

        }

        internal Notification(XmlTextReader reader)
        {
            // The reader must already be on or inside the Notification element; parsing moves it
            // forward, so the caller sees it at the Notification end tag afterwards, or still on
            // the element if it was empty.
            LoadFromXml(reader);
        }

        private void LoadFromXml(XmlTextReader reader)
        {
            // Each pass tests the current node against the known child elements in the types
            // namespace, then checks for the end of Notification, and only then moves to the next
            // node.
            while (true)
            {
                if (reader.IsStartElement() && reader.LocalName == "SubscriptionId" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    subscriptionId = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == "PreviousWatermark" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    previousWatermark = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == "MoreEvents" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    string value = reader.ReadString();

                    // An empty MoreEvents element leaves hasMoreEvents false; bool.Parse accepts
                    // "true" or "false" in any letter case and throws FormatException for other
                    // text such as "1".
                    if (value != null && value.Length > 0)
                    {
                        hasMoreEvents = bool.Parse(value);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "CopiedEvent" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    // The event constructor reads from the shared reader, so the loop carries on
                    // from wherever that constructor leaves it.
                    CopiedEvent copiedEvent = new CopiedEvent(reader);
                    events.Add(copiedEvent);
                }
                else if (reader.IsStartElement() && reader.LocalName == "CreatedEvent" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    CreatedEvent createdEvent = new CreatedEvent(reader);
                    events.Add(createdEvent);
                }
                else if (reader.IsStartElement() && reader.LocalName == "DeletedEvent" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    DeletedEvent deletedEvent = new DeletedEvent(reader);
                    events.Add(deletedEvent);
                }
                else if (reader.IsStartElement() && reader.LocalName == "ModifiedEvent" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    ModifiedEvent modifiedEvent = new ModifiedEvent(reader);
                    events.Add(modifiedEvent);
                }
                else if (reader.IsStartElement() && reader.LocalName == "MovedEvent" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    MovedEvent movedEvent = new MovedEvent(reader);
                    events.Add(movedEvent);
                }
                else if (reader.IsStartElement() && reader.LocalName == "NewMailEvent" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    NewMailEvent newMailEvent = new NewMailEvent(reader);
                    events.Add(newMailEvent);
                }
                else if (reader.IsStartElement() && reader.LocalName == "StatusEvent" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    StatusEvent statusEvent = new StatusEvent(reader);
                    events.Add(statusEvent);
                }
                else if (reader.IsStartElement() && reader.LocalName == "FreeBusyChangedEvent" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    FreeBusyChangedEvent freeBusyChangedEvent = new FreeBusyChangedEvent(reader);
                    events.Add(freeBusyChangedEvent);
                }

                // The Notification element is matched in the messages namespace, not the types
                // namespace used for its children, so a types-namespace element with the same name
                // never stops the loop.
                if (reader.LocalName == "Notification" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
                {
                    // Reaching the Notification end tag finishes parsing, and the reader stays on
                    // that end tag.
                    if (reader.NodeType == XmlNodeType.EndElement)
                    {
                        break;
                    }

                    // A self-closing Notification has no end tag, so the loop could never reach
                    // the break above; returning here leaves all fields at their defaults.
                    if (reader.IsEmptyElement)
                    {
                        return;
                    }
                }

                // Moving forward one node at a time also steps past the end tags of the elements
                // that were already read.
                reader.Read();
            }
        }

        /// <summary>
        /// The unique identifier of the subscription that this notification message relates to.
        /// </summary>
        public string SubscriptionId
        {
            get
            {
                return subscriptionId;
            }
        }

        /// <summary>
        /// The watermark for the last event in this notification.
        /// </summary>
        public string PreviousWatermark
        {
            get
            {
                return previousWatermark;
            }
        }

        /// <summary>
        /// One or more events representing actions performed on items or folders.
        /// </summary>
        public IList<Event> Events
        {
            get
            {
                // The stored list itself is returned, so changes made by a caller show up in this
                // notification.
                return events;
            }
        }

        /// <summary>
        /// true if there more events; false otherwise.
        /// </summary>
        public bool HasMoreEvents
        {
            get
            {
                return hasMoreEvents;
            }
        }
	}
}
