/*
 * Builds a read-only record of one recipient tracking event from an XML reader positioned inside
 * it. Parse walks forward node by node, matches each start element by local name and namespace,
 * and copies its text into one field. It stops on the closing or empty tag of the enclosing
 * element. Nodes that match nothing are stepped over, and a field whose element never appears
 * keeps its default. The public properties only return what Parse stored.
 */
namespace Independentsoft.Exchange
{
    public class RecipientTrackingEvent
    {
        private System.DateTime date;
        private Mailbox recipient;
        private MessageTrackingDeliveryStatus deliveryStatus;
        private string server;
        private string internalId;
        private bool bccRecipient;
        private bool hiddenRecipient;
        private string uniquePathId;
        /// <summary>
        /// Stays Delivered when the description element is missing or its text is empty.
        /// </summary>
        private MessageTrackingEventDescription eventDescription = MessageTrackingEventDescription.Delivered;
        /// <summary>
        /// Filled in document order with one entry per data child; the EventData property returns
        /// this same list.
        /// </summary>
        private System.Collections.Generic.IList<string> eventData = new System.Collections.Generic.List<string>();

        internal RecipientTrackingEvent()
        {
        }

        /// <summary>
        /// The reader must already sit at or inside the event element; on return it rests on that
        /// element's end tag or on the empty element itself, so the caller resumes from there.
        /// </summary>
        internal RecipientTrackingEvent(System.Xml.XmlTextReader e)
        {
            Parse(e);
        }

        private void Parse(System.Xml.XmlTextReader e)
        {
            string dateText = default;

            while (true)
            {
                // Each branch tests IsStartElement first so that end tags with the same name are
                // not taken for values. ReadString consumes the element's text and leaves the
                // reader on its end tag, which the terminator check below sees before Read moves
                // on.
                if (e.IsStartElement() && e.LocalName == ch.hgy(19733) && e.NamespaceURI == ch.hgy(27390))
                {
                    dateText = e.ReadString();
                    // If this element never appears, Date stays default(DateTime), which is
                    // DateTime.MinValue.
                    date = Util.ParseDateTime(dateText);
                }
                else if (e.IsStartElement() && e.LocalName == ch.hgy(85202) && e.NamespaceURI == ch.hgy(27390))
                {
                    // The Mailbox constructor is given the reader and this element's name and
                    // reads the nested recipient from there.
                    recipient = new Mailbox(e, ch.hgy(85202));
                }
                else if (e.IsStartElement() && e.LocalName == ch.hgy(85188) && e.NamespaceURI == ch.hgy(27390))
                {
                    string statusText = e.ReadString();

                    // Empty text is skipped, so the field keeps the enum's default value instead
                    // of being converted.
                    if (statusText != null && statusText.Length > 0)
                    {
                        deliveryStatus = EnumUtil.ConvertMessageTrackingDeliveryStatus(statusText);
                    }
                }
                else if (e.IsStartElement() && e.LocalName == ch.hgy(85195) && e.NamespaceURI == ch.hgy(27390))
                {
                    string descriptionText = e.ReadString();

                    if (descriptionText != null && descriptionText.Length > 0)
                    {
                        eventDescription = EnumUtil.ConvertMessageTrackingEventDescription(descriptionText);
                    }
                }
                else if (e.IsStartElement() && e.LocalName == ch.hgy(85156) && e.NamespaceURI == ch.hgy(27390))
                {
                    // The inner loop collects every data child of the container. It stops on the
                    // container's end tag, or at once when the container is an empty element,
                    // which leaves eventData empty.
                    while (true)
                    {
                        if (e.IsStartElement() && e.LocalName == ch.hgy(27696) && e.NamespaceURI == ch.hgy(27390))
                        {
                            string dataText = e.ReadString();
                            eventData.Add(dataText);
                        }

                        // This check runs after a possible ReadString, so a last child followed
                        // directly by the container's end tag is caught on the next pass after
                        // Read.
                        if (e.LocalName == ch.hgy(85156) && e.NamespaceURI == ch.hgy(27390) && (e.NodeType == System.Xml.XmlNodeType.EndElement || e.IsEmptyElement))
                        {
                            break;
                        }

                        e.Read();
                    }
                }
                else if (e.IsStartElement() && e.LocalName == ch.hgy(18117) && e.NamespaceURI == ch.hgy(27390))
                {
                    server = e.ReadString();
                }
                else if (e.IsStartElement() && e.LocalName == ch.hgy(85166) && e.NamespaceURI == ch.hgy(27390))
                {
                    internalId = e.ReadString();
                }
                else if (e.IsStartElement() && e.LocalName == ch.hgy(85137) && e.NamespaceURI == ch.hgy(27390))
                {
                    string bccText = e.ReadString();

                    // bool.Parse accepts true or false in any letter case, with surrounding
                    // whitespace; empty text leaves the flag false.
                    if (bccText != null && bccText.Length > 0)
                    {
                        bccRecipient = bool.Parse(bccText);
                    }
                }
                else if (e.IsStartElement() && e.LocalName == ch.hgy(85126) && e.NamespaceURI == ch.hgy(27390))
                {
                    string hiddenText = e.ReadString();

                    if (hiddenText != null && hiddenText.Length > 0)
                    {
                        hiddenRecipient = bool.Parse(hiddenText);
                    }
                }
                else if (e.IsStartElement() && e.LocalName == ch.hgy(85110) && e.NamespaceURI == ch.hgy(27390))
                {
                    uniquePathId = e.ReadString();
                }

                // Exit only on the event's own end tag or on an empty event element; every other
                // node falls through to Read.
                if (e.LocalName == ch.hgy(41218) && e.NamespaceURI == ch.hgy(27390))
                {
                    if (e.NodeType == System.Xml.XmlNodeType.EndElement || (e.IsEmptyElement))
                    {
                        return;
                    }
                }

                e.Read();
            }
        }

        public System.DateTime Date
        {
            get
            {
                return date;
            }
        }

        public Mailbox Recipient
        {
            get
            {
                return recipient;
            }
        }

        public MessageTrackingDeliveryStatus DeliveryStatus
        {
            get
            {
                return deliveryStatus;
            }
        }

        public MessageTrackingEventDescription EventDescription
        {
            get
            {
                return eventDescription;
            }
        }

        /// <summary>
        /// Returns the live list, not a copy, so changes made by callers show up here.
        /// </summary>
        public System.Collections.Generic.IList<string> EventData
        {
            get
            {
                return eventData;
            }
        }
        public string Server
        {
            get
            {
                return server;
            }
        }

        public string InternalId
        {
            get
            {
                return internalId;
            }
        }

        public bool BccRecipient
        {
            get
            {
                return bccRecipient;
            }
        }

        public bool HiddenRecipient
        {
            get
            {
                return hiddenRecipient;
            }
        }

        public string UniquePathId
        {
            get
            {
                return uniquePathId;
            }
        }
    }
}
