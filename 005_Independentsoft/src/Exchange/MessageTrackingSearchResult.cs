using System;
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Exchange
{
    /// <summary>Provides data about a message that was found using a message tracking search.</summary> 
    public class MessageTrackingSearchResult
    {
        string subject = null;
        Mailbox sender = null;
        Mailbox purportedSender = null;
        IList<Mailbox> recipients = new List<Mailbox>();
        DateTime submittedTime;
        string messageTrackingReportId = null;
        string previousHopServer = null;      

        internal MessageTrackingSearchResult()
        {

        }

        /// <summary>
        /// The reader must be positioned at or inside the MessageTrackingSearchResult element;
        /// parsing consumes up to its closing tag.
        /// </summary>
        internal MessageTrackingSearchResult(XmlTextReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Reads child elements until the MessageTrackingSearchResult closing tag or a self-closing
        /// one. Unmatched elements are skipped, and fields whose elements are absent keep their
        /// defaults: null, an empty list or DateTime.MinValue.
        /// </summary>
        private void Parse(XmlTextReader reader)
        {
            while (true)
            {
                if (reader.IsStartElement() && reader.LocalName == "Subject" && reader.NamespaceURI == Message.TYPES_NAMESPACE)
                {
                    subject = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == "Sender" && reader.NamespaceURI == Message.TYPES_NAMESPACE)
                {
                    // The element name tells the Mailbox reader which closing tag ends its
                    // content, so a nested Sender element is read in full.
                    sender = new Mailbox(reader, "Sender");
                }
                else if (reader.IsStartElement() && reader.LocalName == "PurportedSender" && reader.NamespaceURI == Message.TYPES_NAMESPACE)
                {
                    purportedSender = new Mailbox(reader, "PurportedSender");
                }
                else if (reader.IsStartElement() && reader.LocalName == "Recipients" && reader.NamespaceURI == Message.TYPES_NAMESPACE)
                {
                    // Adds each Recipient child until the closing Recipients tag; a self-closing
                    // Recipients element leaves the list empty.
                    while (true)
                    {
                        if (reader.IsStartElement())
                        {
                            if (reader.LocalName == "Recipient" && reader.NamespaceURI == Message.TYPES_NAMESPACE)
                            {
                                Mailbox mailbox = new Mailbox(reader, "Recipient");
                                recipients.Add(mailbox);
                            }
                        }

                        if (reader.LocalName == "Recipients" && reader.NamespaceURI == Message.TYPES_NAMESPACE)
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
                    string time = reader.ReadString();
                    // An empty SubmittedTime element is still handed to DateTimeParser.Parse; no
                    // empty-string check is made here.
                    submittedTime = DateTimeParser.Parse(time);                   
                }
                else if (reader.IsStartElement() && reader.LocalName == "MessageTrackingReportId" && reader.NamespaceURI == Message.TYPES_NAMESPACE)
                {
                    messageTrackingReportId = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == "PreviousHopServer" && reader.NamespaceURI == Message.TYPES_NAMESPACE)
                {
                    previousHopServer = reader.ReadString();
                }

                // Unlike MessageTrackingReport, this outer element is matched in the types
                // namespace. The end check sits outside the else chain so it runs on every pass.
                if (reader.LocalName == "MessageTrackingSearchResult" && reader.NamespaceURI == Message.TYPES_NAMESPACE)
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

                // The single advance per pass also steps past the closing tags where the inner
                // loops and readers stop.
                reader.Read();
            }
        }
        
        /// <summary> Gets a value specifying the subject of the message.</summary>
        public string Subject
        {
            get { return subject; }
        }

        /// <summary> Gets a value specifying the e-mail address of the sender of the original message.</summary>
        public Mailbox Sender
        {
            get { return sender; }
        }

        /// <summary> Gets a value specifying the e-mail address of the person the Microsoft Exchange server perceived as the owner of the account that the message was sent from.</summary>
        public Mailbox PurportedSender
        {
            get { return purportedSender; }
        }

        /// <summary> Gets a value specifying the list of e-mail addresses of recipients.</summary>
        public IList<Mailbox> Recipients
        {
            get { return recipients; }
        }

        /// <summary> Gets a value representing the time and date that the message was submitted to the Microsoft Exchange server.</summary>
        public DateTime SubmittedTime
        {
            get { return submittedTime; }
        }

        /// <summary> Gets a value specifying the tracking report ID associated with the message.</summary>
        public string MessageTrackingReportId
        {
            get { return messageTrackingReportId; }
        }

        /// <summary>Gets a value specifying the FQDN of the Microsoft Exchange server that this reporting Microsoft Exchange server received the e-mail message from.</summary>
        public string PreviousHopServer
        {
            get { return previousHopServer; }
        }
    }
}
