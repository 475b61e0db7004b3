/*
 * Reads one entry of a message tracking search from XML: subject, sender, purported sender,
 * recipient list, submission time, report identifier and previous hop server. Parse walks forward
 * one node per pass, fills a field when it meets the matching start element in the Types
 * namespace, collects RecipientAddress elements through an inner loop, and stops at the closing or
 * self-closing MessageTrackingSearchResult element, also in Types.
 */
using System;
using System.Xml;
using System.Collections.Generic;

namespace Independentsoft.Exchange
{
    public class MessageTrackingSearchResult
    {
        private string subject;
        private Mailbox sender;
        private Mailbox purportedSender;
        /// <summary>
        /// Starts empty so Recipients is never null; the getter returns this same list, not a copy.
        /// </summary>
        private IList<Mailbox> recipients = new List<Mailbox>();
        private DateTime submittedTime;
        /// <summary>
        /// Kept as the raw string read from XML, with no parsing or checking.
        /// </summary>
        private string messageTrackingReportId;
        private string previousHopServer;

        /// <summary>
        /// Instances can be made only inside the assembly; this one leaves strings and mailboxes
        /// null and the time at DateTime.MinValue.
        /// </summary>
        internal MessageTrackingSearchResult()
        {
        }

        internal MessageTrackingSearchResult(XmlTextReader reader)
        {
            Parse(reader);
        }

        private void Parse(XmlTextReader reader)
        {
            string dateTimeString = null;

            while (true)
            {
                if (reader.IsStartElement() && reader.LocalName == "Subject" && reader.NamespaceURI == Namespace.Types)
                {
                    subject = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == "Sender" && reader.NamespaceURI == Namespace.Types)
                {
                    sender = new Mailbox(reader, "Sender");
                }
                else if (reader.IsStartElement() && reader.LocalName == "PurportedSender" && reader.NamespaceURI == Namespace.Types)
                {
                    purportedSender = new Mailbox(reader, "PurportedSender");
                }
                else if (reader.IsStartElement() && reader.LocalName == "Recipients" && reader.NamespaceURI == Namespace.Types)
                {
                    // Gathers RecipientAddress elements into Mailbox objects in document order
                    // until the Recipients end tag; a self-closing Recipients element ends the
                    // loop at once with the list empty.
                    while (true)
                    {
                        if (reader.IsStartElement() && reader.LocalName == "RecipientAddress" && reader.NamespaceURI == Namespace.Types)
                        {
                            Mailbox mailbox = new Mailbox(reader, "RecipientAddress");
                            recipients.Add(mailbox);
                        }
                        else if (reader.LocalName == "Recipients" && reader.NamespaceURI == Namespace.Types)
                        {
                            if (reader.NodeType == XmlNodeType.EndElement || (reader.IsEmptyElement == true))
                            {
                                break;
                            }
                        }

                        reader.Read();
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "SubmittedTime" && reader.NamespaceURI == Namespace.Types)
                {
                    dateTimeString = reader.ReadString();
                    // The text goes straight to Util.ParseDateTime; an absent SubmittedTime leaves
                    // DateTime.MinValue.
                    submittedTime = Util.ParseDateTime(dateTimeString);
                }
                else if (reader.IsStartElement() && reader.LocalName == "MessageTrackingReportId" && reader.NamespaceURI == Namespace.Types)
                {
                    messageTrackingReportId = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == "PreviousHopServer" && reader.NamespaceURI == Namespace.Types)
                {
                    previousHopServer = reader.ReadString();
                }

                // Tested after every branch, so an empty MessageTrackingSearchResult element ends
                // parsing on its first pass; a later duplicate of any single-valued element
                // overwrites the earlier value.
                if (reader.LocalName == "MessageTrackingSearchResult" && reader.NamespaceURI == Namespace.Types)
                {
                    if (reader.NodeType == XmlNodeType.EndElement || (reader.IsEmptyElement == true))
                    {
                        break;
                    }
                }

                // Moving one node per pass also skips any element that no branch matches.
                reader.Read();
            }
        }

        public string Subject
        {
            get { return subject; }
        }

        public Mailbox Sender
        {
            get { return sender; }
        }

        public Mailbox PurportedSender
        {
            get { return purportedSender; }
        }

        public IList<Mailbox> Recipients
        {
            get { return recipients; }
        }

        public DateTime SubmittedTime
        {
            get { return submittedTime; }
        }

        public string MessageTrackingReportId
        {
            get { return messageTrackingReportId; }
        }

        public string PreviousHopServer
        {
            get { return previousHopServer; }
        }
    }
}
