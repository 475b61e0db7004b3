/*
 * Models a message-shaped remove item response. Parse walks an XmlTextReader through a Message
 * element in the types namespace and fills the fields below plus the inherited subject,
 * sensitivity, body, attachments and reference item id. ToString writes a subset of the same
 * fields back as a t-prefixed Message fragment. A parsed object can therefore be reserialized, but
 * headers, conversation data, the message id, attachments and the received-by mailboxes are only
 * read and never written by ToString. The public constructors build an empty instance or one that
 * points at the item being removed.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Independentsoft.Exchange
{
    /// <summary>
    /// Represents a remove item response.
    /// </summary>

    public class RemoveItem : ResponseItem
    {
        /// <summary>
        /// Filled by Parse from a Sender element or through the Sender property, and written by
        /// ToString only when not null.
        /// </summary>
        private Mailbox sender;
        /// <summary>
        /// Within this class receivedBy and receivedRepresenting are assigned only by Parse and
        /// exposed through getters alone; ToString never writes them.
        /// </summary>
        internal Mailbox receivedBy;
        internal Mailbox receivedRepresenting;
        /// <summary>
        /// Both strings keep the element text as read. References is XML-encoded on output, while
        /// the message id is not output at all.
        /// </summary>
        internal string internetMessageId;
        internal string references;
        /// <summary>
        /// Flags default to false. On output isRead and the two receipt flags appear only when
        /// true, so a false value looks the same as an absent one, while isResponseRequested is
        /// always written.
        /// </summary>
        internal bool isRead;
        internal bool isResponseRequested;
        private bool isReadReceiptRequested;
        private bool isDeliveryReceiptRequested;
        /// <summary>
        /// Conversation index and topic are parse-only: they are kept as raw text behind getters
        /// and never written.
        /// </summary>
        internal string conversationIndex;
        internal string conversationTopic;
        /// <summary>
        /// from is kept apart from sender; each maps to its own element in both directions.
        /// </summary>
        internal Mailbox from;

        /// <summary>
        /// Created eagerly so the getter never returns null. Parse appends one entry per
        /// InternetMessageHeader child, and ToString does not write the list.
        /// </summary>
        private IList<InternetMessageHeader> internetMessageHeaders = new List<InternetMessageHeader>();

        /// <summary>
        /// Recipient lists are created at construction and exposed only through getters, so callers
        /// fill them in place. ToString skips a container whose list is empty.
        /// </summary>
        private IList<Mailbox> toRecipients = new List<Mailbox>();
        private IList<Mailbox> ccRecipients = new List<Mailbox>();
        private IList<Mailbox> bccRecipients = new List<Mailbox>();
        /// <summary>
        /// Being internal, this list can also be reached directly by other code in the assembly,
        /// not only through the ReplyTo getter.
        /// </summary>
        internal IList<Mailbox> replyTo = new List<Mailbox>();

        /// <summary>
        /// RemoveItem constructor.
        /// </summary>

        public RemoveItem()
        {

        }

        /// <summary>
        /// RemoveItem constructor.
        /// </summary>
        /// <param name="referenceItemId">Represents the item identifier and change key of the replaced item.</param>

        public RemoveItem(ItemId referenceItemId) 
        {
            // Sets the inherited reference id. A null value is accepted and makes ToString omit
            // ReferenceItemId.
            this.referenceItemId = referenceItemId;
        }

        /// <summary>
        /// Precondition: the reader is at or inside a Message element. On return it rests on that
        /// Message's end tag, or on the start tag itself when the Message is empty.
        /// </summary>
        internal RemoveItem(System.Xml.XmlTextReader reader) 
        {
            Parse(reader);
        }

        /// <summary>
        /// Single forward pass. Each iteration tests the current node against the known element
        /// names in the types namespace and runs the matching branch, then checks for the closing
        /// Message tag before advancing. Unrecognized elements are not skipped as a whole; the
        /// reader steps through their contents node by node.
        /// </summary>
        private void Parse(System.Xml.XmlTextReader reader)
        {
            while (true) 
            {
                if (reader.IsStartElement() && reader.LocalName == "Subject" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    subject = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == "Sensitivity" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    // An empty Sensitivity element leaves the inherited value unchanged instead of
                    // parsing an empty string; <t:Sensitivity/> changes nothing.
                    string sensitivityValue = reader.ReadString();

                    if (sensitivityValue != null)
                    {
                        if (sensitivityValue.Length > 0)
                        {
                            sensitivity = Utility.ParseSensitivity(sensitivityValue);
                        }
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "Body" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    // Body is built from the reader at the current position.
                    body = new Body(reader);
                }
                else if (reader.IsStartElement() && reader.LocalName == "Attachments" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    // The inner loop collects FileAttachment and ItemAttachment children in
                    // document order into the inherited attachments list. Any other child is
                    // stepped over.
                    while (true)
                    {
                        if (reader.IsStartElement() && reader.LocalName == "FileAttachment" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                        {
                            FileAttachmentInfo attachment = new FileAttachmentInfo(reader);
                            attachments.Add(attachment);
                        }
                        else if (reader.IsStartElement() && reader.LocalName == "ItemAttachment" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                        {
                            ItemAttachmentInfo attachment = new ItemAttachmentInfo(reader);
                            attachments.Add(attachment);
                        }

                        // This end check runs after the child tests, so an empty <t:Attachments/>
                        // is caught on its first pass and the loop never reads past it.
                        if (reader.LocalName == "Attachments" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                        {
                            if (reader.NodeType == System.Xml.XmlNodeType.EndElement || (reader.IsEmptyElement))
                            {
                                break;
                            }
                        }

                        reader.Read();
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "InternetMessageHeaders" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    // Same container pattern as Attachments. It ends on the InternetMessageHeaders
                    // end tag or on an empty element.
                    while (true)
                    {
                        if (reader.IsStartElement())
                        {
                            if (reader.LocalName == "InternetMessageHeader" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                            {
                                InternetMessageHeader header = new InternetMessageHeader();

                                // HeaderName is read before ReadString because ReadString moves
                                // the reader off the start tag that carries the attribute.
                                header.Name = reader.GetAttribute("HeaderName");
                                header.Value = reader.ReadString();

                                // Headers are appended without merging, so a repeated header name
                                // yields two entries in arrival order.
                                internetMessageHeaders.Add(header);
                            }
                        }

                        if (reader.LocalName == "InternetMessageHeaders" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                        {
                            if (reader.NodeType == System.Xml.XmlNodeType.EndElement || (reader.IsEmptyElement))
                            {
                                break;
                            }
                        }

                        reader.Read();
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "Sender" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    sender = new Mailbox(reader);
                }
                else if (reader.IsStartElement() && reader.LocalName == "ToRecipients" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    // Each Mailbox child start adds one entry, so a ToRecipients element with two
                    // Mailbox children yields a list of two. Other children are ignored, and the
                    // loop ends on the container's end tag or on an empty element.
                    while (true)
                    {
                        if (reader.IsStartElement())
                        {
                            if (reader.LocalName == "Mailbox" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                            {
                                Mailbox mailbox = new Mailbox(reader);
                                toRecipients.Add(mailbox);
                            }
                        }

                        if (reader.LocalName == "ToRecipients" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                        {
                            if (reader.NodeType == System.Xml.XmlNodeType.EndElement || (reader.IsEmptyElement))
                            {
                                break;
                            }
                        }

                        reader.Read();
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "CcRecipients" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    // Same pattern as ToRecipients, feeding ccRecipients.
                    while (true)
                    {
                        if (reader.IsStartElement())
                        {
                            if (reader.LocalName == "Mailbox" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                            {
                                Mailbox mailbox = new Mailbox(reader);
                                ccRecipients.Add(mailbox);
                            }
                        }

                        if (reader.LocalName == "CcRecipients" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                        {
                            if (reader.NodeType == System.Xml.XmlNodeType.EndElement || (reader.IsEmptyElement))
                            {
                                break;
                            }
                        }

                        reader.Read();
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "BccRecipients" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    // Same pattern as ToRecipients, feeding bccRecipients.
                    while (true)
                    {
                        if (reader.IsStartElement())
                        {
                            if (reader.LocalName == "Mailbox" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                            {
                                Mailbox mailbox = new Mailbox(reader);
                                bccRecipients.Add(mailbox);
                            }
                        }

                        if (reader.LocalName == "BccRecipients" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                        {
                            if (reader.NodeType == System.Xml.XmlNodeType.EndElement || (reader.IsEmptyElement))
                            {
                                break;
                            }
                        }

                        reader.Read();
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "IsReadReceiptRequested" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    // Boolean.Parse accepts true or false in any letter case with surrounding
                    // whitespace, and throws FormatException for anything else, such as 1. An
                    // empty element keeps the current value.
                    string booleanValue = reader.ReadString();

                    if (booleanValue != null)
                    {
                        if (booleanValue.Length > 0)
                        {
                            isReadReceiptRequested = Boolean.Parse(booleanValue);
                        }
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "IsDeliveryReceiptRequested" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    // Same rule as the read receipt flag.
                    string booleanValue = reader.ReadString();

                    if (booleanValue != null)
                    {
                        if (booleanValue.Length > 0)
                        {
                            isDeliveryReceiptRequested = Boolean.Parse(booleanValue);
                        }
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "ConversationIndex" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    // Conversation values are stored as raw text with no parsing.
                    conversationIndex = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == "ConversationTopic" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    conversationTopic = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == "From" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    // From and Sender are separate elements; each branch fills only its own field.
                    from = new Mailbox(reader);
                }
                else if (reader.IsStartElement() && reader.LocalName == "InternetMessageId" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    internetMessageId = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == "IsRead" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    // Same boolean rule as above; "True" sets isRead to true and an empty element
                    // leaves it false.
                    string booleanValue = reader.ReadString();

                    if (booleanValue != null)
                    {
                        if (booleanValue.Length > 0)
                        {
                            isRead = Boolean.Parse(booleanValue);
                        }
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "IsResponseRequested" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    // Same boolean rule as above.
                    string booleanValue = reader.ReadString();

                    if (booleanValue != null)
                    {
                        if (booleanValue.Length > 0)
                        {
                            isResponseRequested = Boolean.Parse(booleanValue);
                        }
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "References" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    references = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == "ReplyTo" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    // Same pattern as the recipient containers, appending to replyTo.
                    while (true)
                    {
                        if (reader.IsStartElement())
                        {
                            if (reader.LocalName == "Mailbox" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                            {
                                Mailbox mailbox = new Mailbox(reader);
                                replyTo.Add(mailbox);
                            }
                        }

                        if (reader.LocalName == "ReplyTo" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                        {
                            if (reader.NodeType == System.Xml.XmlNodeType.EndElement || (reader.IsEmptyElement))
                            {
                                break;
                            }
                        }

                        reader.Read();
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "ReceivedBy" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    // receivedBy and receivedRepresenting are each replaced wholesale if their
                    // element appears.
                    receivedBy = new Mailbox(reader);
                }
                else if (reader.IsStartElement() && reader.LocalName == "ReceivedRepresenting" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    receivedRepresenting = new Mailbox(reader);
                }
                else if (reader.IsStartElement() && reader.LocalName == "ReferenceItemId" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    referenceItemId = new ItemId(reader, "ReferenceItemId");
                }

                // Checked after every branch, including when no branch matched, so an empty
                // <t:Message/> ends the loop on its first pass. Breaking before Read leaves the
                // reader on the Message end node for the caller.
                if (reader.LocalName == "Message" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    if (reader.NodeType == System.Xml.XmlNodeType.EndElement || (reader.IsEmptyElement))
                    {
                        break;
                    }
                }

                reader.Read();
            }
        }

        internal override string ToString()
        {
            // Builds the fragment by string concatenation in a fixed element order; reordering
            // these blocks changes the emitted XML. Each optional element is written only when
            // set.
            string xml = "";

            xml += "<t:Message>";

            if (subject != null)
            {
                // Subject is XML-encoded so markup characters in the text cannot break the
                // fragment.
                xml += "<t:Subject>" + Utility.XmlEncode(subject) + "</t:Subject>";
            }

            // Sensitivity.None counts as unset and produces no element.
            if (sensitivity != Sensitivity.None)
            {
                xml += "<t:Sensitivity>" + Utility.ToString(sensitivity) + "</t:Sensitivity>";
            }

            if (body != null)
            {
                // The body's output is appended as is, with no wrapping element added here.
                xml += body.ToString();
            }

            if (sender != null)
            {
                // The surrounding Sender tags are written here around the mailbox's own output for
                // the t prefix.
                xml += "<t:Sender>" + sender.ToString("t") + "</t:Sender>";
            }

            // An empty recipient list produces no container element at all, not an empty one.
            if (toRecipients.Count > 0)
            {
                xml += "<t:ToRecipients>";

                for (int i = 0; i < toRecipients.Count; i++)
                {
                    xml += toRecipients[i].ToString("t");
                }

                xml += "</t:ToRecipients>";
            }

            if (ccRecipients.Count > 0)
            {
                xml += "<t:CcRecipients>";

                for (int i = 0; i < ccRecipients.Count; i++)
                {
                    xml += ccRecipients[i].ToString("t");
                }

                xml += "</t:CcRecipients>";
            }

            if (bccRecipients.Count > 0)
            {
                xml += "<t:BccRecipients>";

                for (int i = 0; i < bccRecipients.Count; i++)
                {
                    xml += bccRecipients[i].ToString("t");
                }

                xml += "</t:BccRecipients>";
            }

            // The receipt flags, like IsRead, are written only when true.
            if (isReadReceiptRequested)
            {
                xml += "<t:IsReadReceiptRequested>true</t:IsReadReceiptRequested>";
            }

            if (isDeliveryReceiptRequested)
            {
                xml += "<t:IsDeliveryReceiptRequested>true</t:IsDeliveryReceiptRequested>";
            }

            if (from != null)
            {
                xml += "<t:From>" + from.ToString("t") + "</t:From>";
            }

            if (isRead)
            {
                xml += "<t:IsRead>true</t:IsRead>";
            }

            // Unlike the other flags, IsResponseRequested is always emitted, so even a default
            // instance states false explicitly.
            if (isResponseRequested)
            {
                xml += "<t:IsResponseRequested>true</t:IsResponseRequested>";
            }
            else
            {
                xml += "<t:IsResponseRequested>false</t:IsResponseRequested>";
            }

            // A null references value means no element.
            if (references != null)
            {
                xml += "<t:References>" + Utility.XmlEncode(references) + "</t:References>";
            }

            if (replyTo.Count > 0)
            {
                xml += "<t:ReplyTo>";

                for (int i = 0; i < replyTo.Count; i++)
                {
                    xml += replyTo[i].ToString("t");
                }

                xml += "</t:ReplyTo>";
            }

            // Example: new RemoveItem(id), with the inherited fields null, None and empty, yields
            // only the IsResponseRequested false element and the ReferenceItemId output inside the
            // Message tags.
            if (referenceItemId != null)
            {
                xml += referenceItemId.ToString("t:ReferenceItemId");
            }

            // Inherited extended properties come last, each writing its own markup.
            for (int i = 0; i < extendedProperties.Count; i++)
            {
                xml += extendedProperties[i].ToString();
            }

            xml += "</t:Message>";

            return xml;
        }

        /// <summary>
        /// Gets the Internet message headers of the item.
        /// </summary>

        public IList<InternetMessageHeader> InternetMessageHeaders
        {
            // Returns the live list filled by Parse; entries added by callers are not written by
            // ToString.
            get
            {
                return internetMessageHeaders;
            }
        }

        /// <summary>
        /// The sender.
        /// </summary>

        public Mailbox Sender
        {
            get { return sender; }
            // Setting null removes the Sender element from the output.
            set { sender = value; }
        }

        /// <summary>
        /// The primary recipients.
        /// </summary>

        public IList<Mailbox> ToRecipients
        {
            // There is no setter; callers add to or clear the returned list, and ToString reads it
            // at call time.
            get { return toRecipients; }
        }


        /// <summary>
        /// The addresses copied on the item.
        /// </summary>

        public IList<Mailbox> CcRecipients
        {
            get { return ccRecipients; }
        }

        /// <summary>
        /// The addresses blind copied on the item.
        /// </summary>

        public IList<Mailbox> BccRecipients
        {
            get { return bccRecipients; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the mail item has a request for a read receipt.
        /// </summary>

        public bool IsReadReceiptRequested
        {
            get { return isReadReceiptRequested; }
            // Setting false omits the element from output rather than writing false.
            set { isReadReceiptRequested = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the mail item has a request for a delivery receipt.
        /// </summary>

        public bool IsDeliveryReceiptRequested
        {
            get { return isDeliveryReceiptRequested; }
            // Same rule as the read receipt: only true is written.
            set { isDeliveryReceiptRequested = value; }
        }

        /// <summary>
        /// Gets an identifiers for the conversation the item belongs to. 
        /// </summary>

        public string ConversationIndex
        {
            get
            {
                // Holds the element text exactly as Parse read it; there is no public way to set
                // it.
                return conversationIndex;
            }
        }

        /// <summary>
        /// Gets the conversation topic of the item. 
        /// </summary>

        public string ConversationTopic
        {
            get 
            {
                return conversationTopic;
            }
        }

        /// <summary>
        /// Gets or sets a mail sender.
        /// </summary>

        public Mailbox From
        {
            get { return from; }
            // A null value removes the From element from the output.
            set { from = value; }
        }

        /// <summary>
        /// Gets the Simple Mail Transfer Protocol (SMTP) Internet Message Format (IMF) message identifier of an email message.
        /// </summary>

        public string InternetMessageId
        {
            get 
            {
                // Parse-only value; ToString does not write it.
                return internetMessageId;
            }
        }

        /// <summary>
        /// Gets a value that indicates whether the item has been marked as read.
        /// </summary>

        public bool IsRead
        {
            get 
            {
                return isRead;
            }
            set 
            {
                // Only true reaches the output; false leaves the IsRead element out.
                isRead = value;
            }
        }

        /// <summary>
        /// Gets or sets a value that indicates whether a response for the item is being requested.
        /// </summary>

        public bool IsResponseRequested
        {
            get 
            {
                return isResponseRequested;
            }
            set 
            {
                // Any value set here is written, since ToString emits this flag as either true or
                // false.
                isResponseRequested = value;
            }
        }

        /// <summary>
        /// Gets or sets the message identifier of the email message that this message is a response to.
        /// </summary>

        public string References
        {
            get 
            {
                return references;
            }
            set 
            {
                // A null value drops the References element from the output.
                references = value;
            }
        }

        /// <summary>
        /// Gets a list containing the email addresses to which an email message should be sent in reply to the current email message.
        /// </summary>

        public IList<Mailbox> ReplyTo
        {
            get 
            {
                // Returns the live list, so additions made here are written by ToString inside a
                // ReplyTo element.
                return replyTo;
            }
        }

        /// <summary>
        /// Gets the entity that received the email message.
        /// </summary>

        public Mailbox ReceivedBy
        { 
            get 
            { 
                // Filled only by Parse here; there is no setter.
                return receivedBy;
            }
        }

        /// <summary>
        /// Gets the entity that received the email message on the authority of another entity.
        /// </summary>

        public Mailbox ReceivedRepresenting
        { 
            get 
            {
                // Filled only by Parse here; there is no setter.
                return receivedRepresenting;
            }
        }

    }
}
