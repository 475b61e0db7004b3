/*
 * Reads one message tracking report from XML. Parse loops node by node, storing sender, purported
 * sender, subject and submission time, and gathers two nested lists, RecipientAddress elements
 * into mailboxes and RecipientTrackingEvent elements into event objects, each by an inner loop
 * that stops at its list's closing tag. The outer loop ends at the MessageTrackingReport element
 * in the Messages namespace, while every child it matches must be in the Types namespace.
 * Instances come only from internal constructors, and all properties are read-only.
 */
using System;
using System.Xml;
using System.Collections.Generic;

namespace Independentsoft.Exchange
{
    public class MessageTrackingReport
    {
        private Mailbox sender;
        private Mailbox purportedSender;
        private string subject;
        private DateTime submittedTime;
        /// <summary>
        /// Both lists start empty so their getters never return null; the getters hand out these
        /// live lists rather than copies.
        /// </summary>
        private IList<Mailbox> originalRecipients = new List<Mailbox>();
        private IList<RecipientTrackingEvent> recipientTrackingEvents = new List<RecipientTrackingEvent>();

        /// <summary>
        /// Leaves every field at its default: null references, empty lists and DateTime.MinValue
        /// for the submission time.
        /// </summary>
        internal MessageTrackingReport()
        {
        }

        internal MessageTrackingReport(XmlTextReader reader)
        {
            Parse(reader);
        }

        private void Parse(XmlTextReader reader)
        {
            // Holds the raw SubmittedTime text only long enough to parse it.
            string dateTimeString = null;

            while (true)
            {
                if (reader.IsStartElement() && reader.LocalName == "Sender" && reader.NamespaceURI == Namespace.Types)
                {
                    // The Mailbox constructor is given the reader on the Sender element together
                    // with that element's name; a second Sender element would replace the first.
                    sender = new Mailbox(reader, "Sender");
                }
                else if (reader.IsStartElement() && reader.LocalName == "PurportedSender" && reader.NamespaceURI == Namespace.Types)
                {
                    purportedSender = new Mailbox(reader, "PurportedSender");
                }
                else if (reader.IsStartElement() && reader.LocalName == "Subject" && reader.NamespaceURI == Namespace.Types)
                {
                    subject = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == "SubmittedTime" && reader.NamespaceURI == Namespace.Types)
                {
                    dateTimeString = reader.ReadString();
                    submittedTime = Util.ParseDateTime(dateTimeString);
                }
                else if (reader.IsStartElement() && reader.LocalName == "OriginalRecipients" && reader.NamespaceURI == Namespace.Types)
                {
                    // Each RecipientAddress becomes a Mailbox kept in document order; a
                    // self-closing OriginalRecipients element exits on the first pass without
                    // adding anything.
                    while (true)
                    {
                        if (reader.IsStartElement() && reader.LocalName == "RecipientAddress" && reader.NamespaceURI == Namespace.Types)
                        {
                            Mailbox mailbox = new Mailbox(reader, "RecipientAddress");
                            originalRecipients.Add(mailbox);
                        }
                        else if (reader.LocalName == "OriginalRecipients" && reader.NamespaceURI == Namespace.Types)
                        {
                            if (reader.NodeType == XmlNodeType.EndElement || (reader.IsEmptyElement == true))
                            {
                                break;
                            }
                        }

                        reader.Read();
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "RecipientTrackingEvents" && reader.NamespaceURI == Namespace.Types)
                {
                    // Same pattern for tracking events: each RecipientTrackingEvent is parsed by
                    // its own constructor and appended in order.
                    while (true)
                    {
                        if (reader.IsStartElement() && reader.LocalName == "RecipientTrackingEvent" && reader.NamespaceURI == Namespace.Types)
                        {
                            RecipientTrackingEvent recipientTrackingEvent = new RecipientTrackingEvent(reader);
                            recipientTrackingEvents.Add(recipientTrackingEvent);
                        }
                        else if (reader.LocalName == "RecipientTrackingEvents" && reader.NamespaceURI == Namespace.Types)
                        {
                            if (reader.NodeType == XmlNodeType.EndElement || (reader.IsEmptyElement == true))
                            {
                                break;
                            }
                        }

                        reader.Read();
                    }
                }

                // The end test uses the Messages namespace, unlike the child elements; a
                // self-closing report element ends parsing at once.
                if (reader.LocalName == "MessageTrackingReport" && reader.NamespaceURI == Namespace.Messages)
                {
                    if (reader.NodeType == XmlNodeType.EndElement || (reader.IsEmptyElement == true))
                    {
                        break;
                    }
                }

                // Advancing one node per pass also steps past elements that match no branch.
                reader.Read();
            }
        }

        public Mailbox Sender
        {
            get { return sender; }
        }

        public Mailbox PurportedSender
        {
            get { return purportedSender; }
        }

        public string Subject
        {
            get { return subject; }
        }

        public DateTime SubmittedTime
        {
            get { return submittedTime; }
        }

        public IList<Mailbox> OriginalRecipients
        {
            get { return originalRecipients; }
        }

        public IList<RecipientTrackingEvent> RecipientTrackingEvents
        {
            get { return recipientTrackingEvents; }
        }
    }
}
