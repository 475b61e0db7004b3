/*
 * Holds one message tracking report read from XML. Parse walks the reader node by node, building
 * Mailbox objects for Sender, PurportedSender and each Recipient under OriginalRecipients, and a
 * RecipientTrackingEvent for each entry under RecipientTrackingEvents; it also stores Subject and
 * SubmittedTime. Child elements are matched in the types namespace, but the enclosing
 * MessageTrackingReport element that ends the walk is matched in the messages namespace. The
 * parameterless constructor reads nothing, so it leaves null mailboxes and subject, empty lists
 * and a default time.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Exchange
{
    /// <summary>Provides data about a message that was sent from Microsoft Exchange Server 2010 to one or more recipients.</summary> 
    public class MessageTrackingReport
    {
        /// <summary>
        /// Stays null when no Sender element is met; the same holds for purportedSender and
        /// subject.
        /// </summary>
        Mailbox sender = null;
        Mailbox purportedSender = null;
        string subject = null;
        /// <summary>
        /// Stays DateTime.MinValue unless a SubmittedTime element is parsed.
        /// </summary>
        DateTime submittedTime;
        /// <summary>
        /// Both lists start empty, so their getters never return null. The getters return these
        /// lists themselves, so callers share them with this object.
        /// </summary>
        IList<Mailbox> originalRecipients = new List<Mailbox>();
        IList<RecipientTrackingEvent> recipientTrackingEvents = new List<RecipientTrackingEvent>();

        internal MessageTrackingReport()
        {

        }

        /// <summary>
        /// Expects the reader on or inside the MessageTrackingReport element. On return the reader
        /// rests on that element's end tag, or on its start tag when the element is empty.
        /// </summary>
        internal MessageTrackingReport(XmlTextReader reader)
        {
            Parse(reader);
        }

        private void Parse(XmlTextReader reader)
        {
            while (true)
            {
                // Each branch handles one known child, and only one can fire per pass. Anything
                // else, including unknown elements and text, is skipped by the Read at the bottom.
                if (reader.IsStartElement() && reader.LocalName == "Sender" && reader.NamespaceURI == Message.TYPES_NAMESPACE)
                {
                    // The element name goes to the Mailbox constructor together with the reader;
                    // the same call shape serves PurportedSender and Recipient.
                    sender = new Mailbox(reader, "Sender");
                }
                else if (reader.IsStartElement() && reader.LocalName == "PurportedSender" && reader.NamespaceURI == Message.TYPES_NAMESPACE)
                {
                    purportedSender = new Mailbox(reader, "PurportedSender");
                }
                else if (reader.IsStartElement() && reader.LocalName == "Subject" && reader.NamespaceURI == Message.TYPES_NAMESPACE)
                {
                    subject = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == "OriginalRecipients" && reader.NamespaceURI == Message.TYPES_NAMESPACE)
                {
                    // Collects recipients until the OriginalRecipients end tag, or stops at once
                    // if the element is empty. An empty list element therefore adds nothing and
                    // does not swallow the siblings that follow it.
                    while (true)
                    {
                        if (reader.IsStartElement())
                        {
                            if (reader.LocalName == "Recipient" && reader.NamespaceURI == Message.TYPES_NAMESPACE)
                            {
                                Mailbox recipient = new Mailbox(reader, "Recipient");
                                originalRecipients.Add(recipient);
                            }
                        }

                        if (reader.LocalName == "OriginalRecipients" && reader.NamespaceURI == Message.TYPES_NAMESPACE)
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
                else if (reader.IsStartElement() && reader.LocalName == "RecipientTrackingEvents" && reader.NamespaceURI == Message.TYPES_NAMESPACE)
                {
                    // Same walk as for recipients: one RecipientTrackingEvent per
                    // RecipientTrackingEvent start element, ending on the RecipientTrackingEvents
                    // end tag or on an empty RecipientTrackingEvents element.
                    while (true)
                    {
                        if (reader.IsStartElement())
                        {
                            if (reader.LocalName == "RecipientTrackingEvent" && reader.NamespaceURI == Message.TYPES_NAMESPACE)
                            {
                                RecipientTrackingEvent recipientTrackingEvent = new RecipientTrackingEvent(reader);
                                recipientTrackingEvents.Add(recipientTrackingEvent);
                            }
                        }

                        if (reader.LocalName == "RecipientTrackingEvents" && reader.NamespaceURI == Message.TYPES_NAMESPACE)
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
                else if (reader.IsStartElement() && reader.LocalName == "SubmittedTime" && reader.NamespaceURI == Message.TYPES_NAMESPACE)
                {
                    // The text goes straight to DateTimeParser.Parse, so how an empty or malformed
                    // value is handled depends on that parser.
                    string time = reader.ReadString();
                    submittedTime = DateTimeParser.Parse(time);
                }

                // This check uses the messages namespace, unlike the children; a
                // MessageTrackingReport element in the types namespace would not end the loop.
                if (reader.LocalName == "MessageTrackingReport" && reader.NamespaceURI == Message.MESSAGES_NAMESPACE)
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

                // Advancing here, after the end check, leaves the reader on the closing node when
                // the loop exits rather than past it.
                reader.Read();
            }
        }       

        /// <summary> Gets a value specifying the sender of the message being traced.</summary>
        public Mailbox Sender
        {
            get { return sender; }
        }       

        /// <summary> Gets a value specifying the purported sender of the message being traced.</summary>
        public Mailbox PurportedSender
        {
            get { return purportedSender; }
        }

        /// <summary> Gets a value specifying the subject of the message being traced.</summary>
        public string Subject
        {
            get { return subject; }
        }

        /// <summary>Gets a value specifying the list of recipients in the original message at time the of submission to the Microsoft Exchange Server computer.</summary>
        public IList<Mailbox> OriginalRecipients
        {
            get { return originalRecipients; }
        }

        /// <summary>Gets a value specifying the list of tracking events representing the actions that occurred with the message.</summary>
        public IList<RecipientTrackingEvent> RecipientTrackingEvents
        {
            get { return recipientTrackingEvents; }
        }

        /// <summary> Gets a value representing the time and date that the message was submitted to Microsoft Exchange Server.</summary>
        public DateTime SubmittedTime
        {
            get { return submittedTime; }
        }
    }
}
