/*
 * Builds a meeting-cancellation object by reading its XML item element node by node with an
 * XmlTextReader. Each recognised child is copied into fields and collections, either inherited
 * from MeetingMessage or declared here. The internal constructor hands the reader to Parse, which
 * loops over nodes and picks a branch by local name plus the Types namespace. It then advances
 * with Read until it reaches the closing or empty element whose name StringTable.Get(4150)
 * supplies. Scalar children are read as text and converted, container children run their own
 * nested loops, and ExtendedProperty children are both mapped onto known fields and kept in
 * ExtendedProperties. The reader is left on the item's end node when parsing returns.
 */
using System;
using System.Xml;
using System.Text;

namespace Independentsoft.Exchange
{
    /// <summary>
    /// Neither constructor is public, so instances are only created inside this assembly, from XML
    /// through the reader-based constructor.
    /// </summary>
    public class MeetingCancellation : MeetingMessage
    {
        /// <summary>
        /// Set only from the element whose name StringTable.Get(44474) returns; it stays at
        /// default(DateTime) when that element is absent.
        /// </summary>
        internal System.DateTime reminderNextTime;
        /// <summary>
        /// Raw text of the element named by StringTable.Get(44417). It is null until that element
        /// is met, and an empty string if the element is present but empty, since ReadString
        /// returns "" for an empty element.
        /// </summary>
        internal string displayBcc;
        /// <summary>
        /// Filled only from an ExtendedProperty with id 34068 in the Common property set and of
        /// Boolean type. It stays false when that property is missing or its value is empty.
        /// </summary>
        internal bool isOnlineMeeting;
        private MeetingCancellation()
        { 
        }

        /// <summary>
        /// Parsing runs inside the constructor, so the object is populated when construction
        /// returns. A FormatException or OverflowException from bool.Parse, int.Parse, uint.Parse
        /// or Convert.FromBase64String propagates out of the constructor, and no object is
        /// produced.
        /// </summary>
        internal MeetingCancellation(XmlTextReader reader)
        {
            // The reader is shared with every child constructor called during Parse, so its
            // position after this call depends on all of them.
            Parse(reader);
        }

        /// <summary>
        /// Single forward pass over the reader. Each iteration inspects the current node, runs at
        /// most one matching branch, then checks for the end mark and otherwise calls Read.
        /// Branches consume what they need: ReadString stops on the element's end tag and nested
        /// loops stop on their container's end, so the following Read moves on. Nodes matching no
        /// branch, including unrecognised elements and their contents, are stepped over one node at
        /// a time.
        /// </summary>
        private void Parse(XmlTextReader reader)
        {
            // No Read happens before the first test, so the node the reader is on when Parse
            // starts is examined first. If that node is already the empty end-mark element, the
            // loop exits without reading anything.
            while (true)
            {
                // IsStartElement calls MoveToContent, so whitespace, comments and processing
                // instructions before the current node are skipped before the name is compared.
                if (reader.IsStartElement() && reader.LocalName == "Id" && reader.NamespaceURI == Namespace.Types)
                {
                    // The element name is passed to ItemId, the same constructor used below for
                    // AssociatedCalendarItemId and ConversationId.
                    itemId = new ItemId(reader, "Id");
                }
                else if (reader.IsStartElement() && reader.LocalName == "ParentFolderId" && reader.NamespaceURI == Namespace.Types)
                {
                    parentId = new FolderId(reader, "ParentFolderId");
                }
                else if (reader.IsStartElement() && reader.LocalName == "ItemClass" && reader.NamespaceURI == Namespace.Types)
                {
                    // ReadString returns the element's text and leaves the reader on its end tag.
                    // An empty <ItemClass/> yields an empty string rather than null.
                    ItemClass = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == "Subject" && reader.NamespaceURI == Namespace.Types)
                {
                    Subject = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == "MimeContent" && reader.NamespaceURI == Namespace.Types)
                {
                    // A repeated MimeContent element replaces the earlier one, as with every
                    // single-valued branch here.
                    MimeContent = new MimeContent(reader);
                }
                else if (reader.IsStartElement() && reader.LocalName == "DateTimeReceived" && reader.NamespaceURI == Namespace.Types)
                {
                    // The non-empty check means an empty element leaves receivedTime at its
                    // previous value instead of being passed to Util.ParseDateTime.
                    string value = reader.ReadString();

                    if (value != null && value.Length > 0)
                    {
                        receivedTime = Util.ParseDateTime(value);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "Body" && reader.NamespaceURI == Namespace.Types)
                {
                    // Only this Body branch sets Body, and the HTML handling in the
                    // ExtendedProperty branch reads it later.
                    Body = new Body(reader);
                }
                else if (reader.IsStartElement() && reader.LocalName == "Attachments" && reader.NamespaceURI == Namespace.Types)
                {
                    // Attachment loop. Starting on the <Attachments> start tag, it builds a
                    // FileAttachmentInfo or ItemAttachmentInfo for each matching child and stops
                    // on </Attachments>. For an empty <Attachments/>, the end-mark test fires on
                    // the first pass because IsEmptyElement is true, and nothing is added.
                    while (true)
                    {
                        if (reader.IsStartElement() && reader.LocalName == "FileAttachment" && reader.NamespaceURI == Namespace.Types)
                        {
                            AttachmentInfo attachment = new FileAttachmentInfo(reader);
                            // Attachments are appended in document order. Children with other
                            // names inside the container are stepped over without being recorded.
                            Attachments.Add(attachment);
                        }
                        else if (reader.IsStartElement() && reader.LocalName == "ItemAttachment" && reader.NamespaceURI == Namespace.Types)
                        {
                            AttachmentInfo attachment = new ItemAttachmentInfo(reader);
                            Attachments.Add(attachment);
                        }

                        //end mark
                        if (reader.LocalName == "Attachments" && reader.NamespaceURI == Namespace.Types)
                        {
                            // Both shapes of container end count: the end tag of a non-empty
                            // container, or the single tag of an empty one. An empty element
                            // produces no separate EndElement node, so without the IsEmptyElement
                            // test the loop would run on into the following siblings.
                            if (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement)
                            {
                                break;
                            }
                        }
                        // Read moves one node forward, past whatever node the last child
                        // constructor or ReadString left the reader on.
                        reader.Read();
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "Size" && reader.NamespaceURI == Namespace.Types)
                {
                    // int.Parse uses the current culture and throws on non-numeric or out-of-range
                    // text, for example "2147483648". Empty text leaves size unchanged.
                    string value = reader.ReadString();

                    if (value != null && value.Length > 0)
                    {
                        size = int.Parse(value);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == StringTable.Get(27725) && reader.NamespaceURI == Namespace.Types)
                {
                    // Collects the text of each matching child into Categories. Both the child
                    // name and the container name come from StringTable.Get. Repeated containers
                    // append rather than replace, so two such containers with one entry each give
                    // a two-entry list.
                    while (true)
                    {
                        if (reader.IsStartElement() && reader.LocalName == StringTable.Get(27696) && reader.NamespaceURI == Namespace.Types)
                        {
                            string category = reader.ReadString();
                            // An empty child element adds an empty string to Categories rather
                            // than being skipped.
                            Categories.Add(category);
                        }

                        //end mark
                        if (reader.LocalName == StringTable.Get(27725) && reader.NamespaceURI == Namespace.Types)
                        {
                            if (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement)
                            {
                                break;
                            }
                        }
                        reader.Read();
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == StringTable.Get(27711) && reader.NamespaceURI == Namespace.Types)
                {
                    // Text is converted by EnumConverter.ParseImportance only when non-empty, so a
                    // missing or empty element leaves Importance as it was.
                    string value = reader.ReadString();

                    if (value != null && value.Length > 0)
                    {
                        Importance = EnumConverter.ParseImportance(value);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == StringTable.Get(27682) && reader.NamespaceURI == Namespace.Types)
                {
                    string value = reader.ReadString();
                    sentTime = Util.ParseDateTime(value);
                }
                else if (reader.IsStartElement() && reader.LocalName == StringTable.Get(27666) && reader.NamespaceURI == Namespace.Types)
                {
                    string value = reader.ReadString();

                    if (value != null && value.Length > 0)
                    {
                        // bool.Parse accepts "true" or "false" in any letter case and ignores
                        // surrounding whitespace. Anything else, such as "1", throws a
                        // FormatException out of the constructor. The same rule applies to every
                        // bool.Parse branch below.
                        hasAttachments = bool.Parse(value);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == StringTable.Get(20889) && reader.NamespaceURI == Namespace.Types)
                {
                    // The text is kept as-is; no culture object is created from it.
                    culture = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == StringTable.Get(27649) && reader.NamespaceURI == Namespace.Types)
                {
                    string value = reader.ReadString();
                    createdTime = Util.ParseDateTime(value);
                }
                else if (reader.IsStartElement() && reader.LocalName == StringTable.Get(28151) && reader.NamespaceURI == Namespace.Types)
                {
                    string value = reader.ReadString();

                    if (value != null && value.Length > 0)
                    {
                        // An empty element leaves reminderIsSet at its prior value, because the
                        // guard skips bool.Parse.
                        reminderIsSet = bool.Parse(value);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == StringTable.Get(28133) && reader.NamespaceURI == Namespace.Types)
                {
                    string value = reader.ReadString();

                    if (value != null && value.Length > 0)
                    {
                        // A value such as "15" becomes 15. Negative text like "-5" is also
                        // accepted by int.Parse, and no range check is applied here.
                        ReminderMinutesBeforeStart = int.Parse(value);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == StringTable.Get(44532) && reader.NamespaceURI == Namespace.Types)
                {
                    string value = reader.ReadString();
                    ReminderDueBy = Util.ParseDateTime(value);
                }
                else if (reader.IsStartElement() && reader.LocalName == StringTable.Get(44517) && reader.NamespaceURI == Namespace.Types)
                {
                    // displayCc, displayTo and displayBcc keep the element text unsplit, as one
                    // string.
                    displayCc = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == "IsSubmitted" && reader.NamespaceURI == Namespace.Types)
                {
                    string value = reader.ReadString();

                    if (value != null && value.Length > 0)
                    {
                        // isSubmitted, isDraft, isFromMe, isResend and isUnmodified follow the
                        // same pattern: converted only when the text is non-empty, otherwise left
                        // untouched.
                        isSubmitted = bool.Parse(value);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "IsDraft" && reader.NamespaceURI == Namespace.Types)
                {
                    string value = reader.ReadString();

                    if (value != null && value.Length > 0)
                    {
                        isDraft = bool.Parse(value);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "IsFromMe" && reader.NamespaceURI == Namespace.Types)
                {
                    string value = reader.ReadString();

                    if (value != null && value.Length > 0)
                    {
                        isFromMe = bool.Parse(value);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "IsResend" && reader.NamespaceURI == Namespace.Types)
                {
                    string value = reader.ReadString();

                    if (value != null && value.Length > 0)
                    {
                        isResend = bool.Parse(value);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "IsUnmodified" && reader.NamespaceURI == Namespace.Types)
                {
                    string value = reader.ReadString();

                    if (value != null && value.Length > 0)
                    {
                        isUnmodified = bool.Parse(value);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "InternetMessageHeaders" && reader.NamespaceURI == Namespace.Types)
                {
                    // Header loop. Each InternetMessageHeader child becomes one entry, and the
                    // loop ends on the container's end tag or on an empty container.
                    while (true)
                    {
                        if (reader.IsStartElement() && reader.LocalName == "InternetMessageHeader" && reader.NamespaceURI == Namespace.Types)
                        {
                            InternetMessageHeader internetMessageHeader = new InternetMessageHeader();
                            // GetAttribute must run before ReadString. Afterwards the reader sits
                            // on the end tag, where the attribute is no longer available. A header
                            // without a HeaderName attribute gets a null Name.
                            internetMessageHeader.Name = reader.GetAttribute("HeaderName");
                            internetMessageHeader.Value = reader.ReadString();
                            // Headers are kept in document order and duplicates are kept, so two
                            // headers with the same name give two entries.
                            InternetMessageHeaders.Add(internetMessageHeader);
                        }

                        //end mark
                        if (reader.LocalName == "InternetMessageHeaders" && reader.NamespaceURI == Namespace.Types)
                        {
                            if (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement)
                            {
                                break;
                            }
                        }
                        reader.Read();
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == StringTable.Get(44474) && reader.NamespaceURI == Namespace.Types)
                {
                    string value = reader.ReadString();
                    reminderNextTime = Util.ParseDateTime(value);
                }
                else if (reader.IsStartElement() && reader.LocalName == StringTable.Get(44463) && reader.NamespaceURI == Namespace.Types)
                {
                    // Response-object loop. Each recognised child is built by its own type and
                    // appended to responseItems in document order. The first child name is literal
                    // and the rest come from StringTable.Get. Unmatched children are stepped over,
                    // and the loop ends on the container's end tag or on an empty container.
                    while (true)
                    {
                        if (reader.IsStartElement() && reader.LocalName == "AcceptItem" && reader.NamespaceURI == Namespace.Types)
                        {
                            AcceptItem acceptItem = new AcceptItem(reader);
                            // All branches add to the same responseItems list, so entries are told
                            // apart only by their runtime type.
                            responseItems.Add(acceptItem);
                        }
                        else if (reader.IsStartElement() && reader.LocalName == StringTable.Get(4607) && reader.NamespaceURI == Namespace.Types)
                        {
                            TentativelyAcceptItem tentativelyAcceptItem = new TentativelyAcceptItem(reader);
                            responseItems.Add(tentativelyAcceptItem);
                        }
                        else if (reader.IsStartElement() && reader.LocalName == StringTable.Get(4565) && reader.NamespaceURI == Namespace.Types)
                        {
                            DeclineItem declineItem = new DeclineItem(reader);
                            responseItems.Add(declineItem);
                        }
                        else if (reader.IsStartElement() && reader.LocalName == StringTable.Get(4112) && reader.NamespaceURI == Namespace.Types)
                        {
                            ReplyItem replyItem = new ReplyItem(reader);
                            responseItems.Add(replyItem);
                        }
                        else if (reader.IsStartElement() && reader.LocalName == StringTable.Get(4100) && reader.NamespaceURI == Namespace.Types)
                        {
                            ForwardItem forwardItem = new ForwardItem(reader);
                            responseItems.Add(forwardItem);
                        }
                        else if (reader.IsStartElement() && reader.LocalName == StringTable.Get(4104) && reader.NamespaceURI == Namespace.Types)
                        {
                            ReplyAllItem replyAllItem = new ReplyAllItem(reader);
                            responseItems.Add(replyAllItem);
                        }
                        else if (reader.IsStartElement() && reader.LocalName == StringTable.Get(2420) && reader.NamespaceURI == Namespace.Types)
                        {
                            CancelItem cancelItem = new CancelItem(reader);
                            responseItems.Add(cancelItem);
                        }
                        else if (reader.IsStartElement() && reader.LocalName == StringTable.Get(4569) && reader.NamespaceURI == Namespace.Types)
                        {
                            RemoveItem removeItem = new RemoveItem(reader);
                            responseItems.Add(removeItem);
                        }
                        else if (reader.IsStartElement() && reader.LocalName == StringTable.Get(4556) && reader.NamespaceURI == Namespace.Types)
                        {
                            SuppressReadReceipt suppressReadReceipt = new SuppressReadReceipt(reader);
                            responseItems.Add(suppressReadReceipt);
                        }
                        else if (reader.IsStartElement() && reader.LocalName == StringTable.Get(4536) && reader.NamespaceURI == Namespace.Types)
                        {
                            PostReplyItem postReplyItem = new PostReplyItem(reader);
                            responseItems.Add(postReplyItem);
                        }
                        else if (reader.IsStartElement() && reader.LocalName == StringTable.Get(24867) && reader.NamespaceURI == Namespace.Types)
                        {
                            // This is the last recognised response type. Any other child falls
                            // through to the end-mark test and Read.
                            AcceptSharingInvitation acceptSharingInvitation = new AcceptSharingInvitation(reader);
                            responseItems.Add(acceptSharingInvitation);
                        }

                        //end mark
                        if (reader.LocalName == StringTable.Get(44463) && reader.NamespaceURI == Namespace.Types)
                        {
                            if (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement)
                            {
                                break;
                            }
                        }
                        reader.Read();
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == StringTable.Get(44447) && reader.NamespaceURI == Namespace.Types)
                {
                    // displayTo is overwritten if the element appears again; only the last
                    // occurrence is kept.
                    displayTo = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == StringTable.Get(44417) && reader.NamespaceURI == Namespace.Types)
                {
                    displayBcc = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == "Sender" && reader.NamespaceURI == Namespace.Types)
                {
                    // Sender, From, receivedBy and receivedRepresenting each hold one Mailbox, and
                    // a repeated element replaces the earlier one.
                    Sender = new Mailbox(reader);
                }
                else if (reader.IsStartElement() && reader.LocalName == "ToRecipients" && reader.NamespaceURI == Namespace.Types)
                {
                    // Recipient lists share one pattern: every Mailbox child under the container
                    // is parsed and appended, and the loop ends at the container's own end. A
                    // Mailbox directly under the item matches no branch, because only the
                    // container name starts this loop.
                    while (true)
                    {
                        if (reader.IsStartElement() && reader.LocalName == "Mailbox" && reader.NamespaceURI == Namespace.Types)
                        {
                            Mailbox mailbox = new Mailbox(reader);
                            ToRecipients.Add(mailbox);
                        }

                        if (reader.LocalName == "ToRecipients" && reader.NamespaceURI == Namespace.Types)
                        {
                            if (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement)
                            {
                                break;
                            }
                        }
                        reader.Read();
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "CcRecipients" && reader.NamespaceURI == Namespace.Types)
                {
                    // Same pattern as ToRecipients, filling CcRecipients.
                    while (true)
                    {
                        if (reader.IsStartElement() && reader.LocalName == "Mailbox" && reader.NamespaceURI == Namespace.Types)
                        {
                            Mailbox mailbox = new Mailbox(reader);
                            CcRecipients.Add(mailbox);
                        }

                        if (reader.LocalName == "CcRecipients" && reader.NamespaceURI == Namespace.Types)
                        {
                            if (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement)
                            {
                                break;
                            }
                        }
                        reader.Read();
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "BccRecipients" && reader.NamespaceURI == Namespace.Types)
                {
                    // Same pattern again, filling BccRecipients.
                    while (true)
                    {
                        if (reader.IsStartElement() && reader.LocalName == "Mailbox" && reader.NamespaceURI == Namespace.Types)
                        {
                            Mailbox mailbox = new Mailbox(reader);
                            BccRecipients.Add(mailbox);
                        }

                        if (reader.LocalName == "BccRecipients" && reader.NamespaceURI == Namespace.Types)
                        {
                            if (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement)
                            {
                                break;
                            }
                        }
                        reader.Read();
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "IsReadReceiptRequested" && reader.NamespaceURI == Namespace.Types)
                {
                    // The non-empty guard keeps IsReadReceiptRequested unchanged for an empty
                    // element instead of letting bool.Parse throw on "".
                    string value = reader.ReadString();

                    if (value != null && value.Length > 0)
                    {
                        IsReadReceiptRequested = bool.Parse(value);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "IsDeliveryReceiptRequested" && reader.NamespaceURI == Namespace.Types)
                {
                    string value = reader.ReadString();

                    if (value != null && value.Length > 0)
                    {
                        IsDeliveryReceiptRequested = bool.Parse(value);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == StringTable.Get(44427) && reader.NamespaceURI == Namespace.Types)
                {
                    // conversationIndex keeps the raw element text; no decoding is done here.
                    conversationIndex = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == StringTable.Get(7373) && reader.NamespaceURI == Namespace.Types)
                {
                    conversationTopic = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == "From" && reader.NamespaceURI == Namespace.Types)
                {
                    From = new Mailbox(reader);
                }
                else if (reader.IsStartElement() && reader.LocalName == "InternetMessageId" && reader.NamespaceURI == Namespace.Types)
                {
                    // The message id is stored as plain text, with no parsing or validation.
                    internetMessageId = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == "IsRead" && reader.NamespaceURI == Namespace.Types)
                {
                    string value = reader.ReadString();

                    if (value != null && value.Length > 0)
                    {
                        IsRead = bool.Parse(value);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "IsResponseRequested" && reader.NamespaceURI == Namespace.Types)
                {
                    string value = reader.ReadString();

                    if (value != null && value.Length > 0)
                    {
                        IsResponseRequested = bool.Parse(value);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == StringTable.Get(19784) && reader.NamespaceURI == Namespace.Types)
                {
                    // References is stored as one string, not split into separate identifiers.
                    References = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == StringTable.Get(44396) && reader.NamespaceURI == Namespace.Types)
                {
                    // ReplyTo uses the recipient-list pattern, with a container name taken from
                    // StringTable.Get(44396).
                    while (true)
                    {
                        if (reader.IsStartElement() && reader.LocalName == "Mailbox" && reader.NamespaceURI == Namespace.Types)
                        {
                            Mailbox mailbox = new Mailbox(reader);
                            ReplyTo.Add(mailbox);
                        }

                        //end mark
                        if (reader.LocalName == StringTable.Get(44396) && reader.NamespaceURI == Namespace.Types)
                        {
                            if (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement)
                            {
                                break;
                            }
                        }
                        reader.Read();
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == StringTable.Get(24740) && reader.NamespaceURI == Namespace.Types)
                {
                    // receivedBy and receivedRepresenting are parsed with the same Mailbox
                    // constructor as Sender and From.
                    receivedBy = new Mailbox(reader);
                }
                else if (reader.IsStartElement() && reader.LocalName == StringTable.Get(24751) && reader.NamespaceURI == Namespace.Types)
                {
                    receivedRepresenting = new Mailbox(reader);
                }
                else if (reader.IsStartElement() && reader.LocalName == "AssociatedCalendarItemId" && reader.NamespaceURI == Namespace.Types)
                {
                    // The calendar item link is parsed with ItemId and given the element name, as
                    // with Id and ConversationId.
                    appointmentId = new ItemId(reader, "AssociatedCalendarItemId");
                }
                else if (reader.IsStartElement() && reader.LocalName == "IsDelegated" && reader.NamespaceURI == Namespace.Types)
                {
                    string value = reader.ReadString();

                    if (value != null && value.Length > 0)
                    {
                        isDelegated = bool.Parse(value);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "IsOutOfDate" && reader.NamespaceURI == Namespace.Types)
                {
                    string value = reader.ReadString();

                    if (value != null && value.Length > 0)
                    {
                        isOutOfDate = bool.Parse(value);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "HasBeenProcessed" && reader.NamespaceURI == Namespace.Types)
                {
                    string value = reader.ReadString();

                    if (value != null && value.Length > 0)
                    {
                        hasBeenProcessed = bool.Parse(value);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "ResponseType" && reader.NamespaceURI == Namespace.Types)
                {
                    string value = reader.ReadString();

                    if (value != null && value.Length > 0)
                    {
                        // The global:: qualifier reaches the EnumStrings type declared outside any
                        // namespace.
                        responseType = global::EnumStrings.ParseResponseType(value);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == StringTable.Get(28120) && reader.NamespaceURI == Namespace.Types)
                {
                    string value = reader.ReadString();

                    if (value != null && value.Length > 0)
                    {
                        isAssociated = bool.Parse(value);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == StringTable.Get(28109) && reader.NamespaceURI == Namespace.Types)
                {
                    // The two web-client query strings are stored verbatim.
                    webClientReadFormQueryString = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == StringTable.Get(28066) && reader.NamespaceURI == Namespace.Types)
                {
                    webClientEditFormQueryString = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == "ConversationId" && reader.NamespaceURI == Namespace.Types)
                {
                    // ConversationId is read into an ItemId, with the element name passed as the
                    // boundary name.
                    conversationId = new ItemId(reader, "ConversationId");
                }
                else if (reader.IsStartElement() && reader.LocalName == StringTable.Get(28022) && reader.NamespaceURI == Namespace.Types)
                {
                    instanceKey = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == "UniqueBody" && reader.NamespaceURI == Namespace.Types)
                {
                    // uniqueBody and textBody use the Body constructor overload that takes an
                    // element name, while the plain Body element uses the one-argument overload.
                    uniqueBody = new Body(reader, "UniqueBody");
                }
                else if (reader.IsStartElement() && reader.LocalName == "EffectiveRights" && reader.NamespaceURI == Namespace.Types)
                {
                    // EffectiveRights is built from the reader by its own constructor, and a
                    // repeated element replaces the earlier object.
                    EffectiveRights = new EffectiveRights(reader);
                }
                else if (reader.IsStartElement() && reader.LocalName == "LastModifiedName" && reader.NamespaceURI == Namespace.Types)
                {
                    lastModifierName = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == "LastModifiedTime" && reader.NamespaceURI == Namespace.Types)
                {
                    string value = reader.ReadString();
                    lastModifiedTime = Util.ParseDateTime(value);
                }
                else if (reader.IsStartElement() && reader.LocalName == "Flag" && reader.NamespaceURI == Namespace.Types)
                {
                    Flag = new Flag(reader);
                }
                else if (reader.IsStartElement() && reader.LocalName == StringTable.Get(27941) && reader.NamespaceURI == Namespace.Types)
                {
                    storeEntryId = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == StringTable.Get(27945) && reader.NamespaceURI == Namespace.Types)
                {
                    // Both retentionTag and ArchiveTag are read with RetentionTag; which field is
                    // filled depends on which element name matched.
                    retentionTag = new RetentionTag(reader);
                }
                else if (reader.IsStartElement() && reader.LocalName == StringTable.Get(27923) && reader.NamespaceURI == Namespace.Types)
                {
                    ArchiveTag = new RetentionTag(reader);
                }
                else if (reader.IsStartElement() && reader.LocalName == StringTable.Get(27910) && reader.NamespaceURI == Namespace.Types)
                {
                    string value = reader.ReadString();
                    RetentionDate = Util.ParseDateTime(value);
                }
                else if (reader.IsStartElement() && reader.LocalName == "Preview" && reader.NamespaceURI == Namespace.Types)
                {
                    preview = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == StringTable.Get(28412) && reader.NamespaceURI == Namespace.Types)
                {
                    string value = reader.ReadString();

                    if (value != null && value.Length > 0)
                    {
                        // nextPredictedAction and groupingAction are parsed by the same helper,
                        // ParsePredictedMessageAction.
                        nextPredictedAction = global::EnumUtil.ParsePredictedMessageAction(value);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == StringTable.Get(28392) && reader.NamespaceURI == Namespace.Types)
                {
                    string value = reader.ReadString();

                    if (value != null && value.Length > 0)
                    {
                        groupingAction = global::EnumUtil.ParsePredictedMessageAction(value);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == StringTable.Get(28383) && reader.NamespaceURI == Namespace.Types)
                {
                    string value = reader.ReadString();

                    if (value != null && value.Length > 0)
                    {
                        // blockStatus and hasBlockedImages are converted only when the text is
                        // non-empty, like the other flags.
                        blockStatus = bool.Parse(value);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == StringTable.Get(28355) && reader.NamespaceURI == Namespace.Types)
                {
                    string value = reader.ReadString();

                    if (value != null && value.Length > 0)
                    {
                        hasBlockedImages = bool.Parse(value);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "TextBody" && reader.NamespaceURI == Namespace.Types)
                {
                    textBody = new Body(reader, "TextBody");
                }
                else if (reader.IsStartElement() && reader.LocalName == "IconIndex" && reader.NamespaceURI == Namespace.Types)
                {
                    string value = reader.ReadString();

                    if (value != null && value.Length > 0)
                    {
                        // IconIndex text is converted by ExchangeEnumStrings.ParseIconIndex only
                        // when non-empty.
                        iconIndex = ExchangeEnumStrings.ParseIconIndex(value);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "ExtendedProperty" && reader.NamespaceURI == Namespace.Types)
                {
                    // The extended property is parsed first, then matched on the runtime type of
                    // its path. A PropertyTag is compared against known MAPI tags, and a
                    // PropertyId against an id, property set and type. Whether or not a match is
                    // found, the property is appended to ExtendedProperties at the end of this
                    // branch.
                    ExtendedProperty extendedProperty = new ExtendedProperty(reader);

                    if (extendedProperty.PropertyPath is PropertyTag)
                    {
                        PropertyTag propertyTag = (PropertyTag)extendedProperty.PropertyPath;

                        // A match needs both Tag and Type to equal the known tag's values. A
                        // property with the right tag but a different type falls through every
                        // test and is only stored in ExtendedProperties.
                        if (propertyTag.Tag == MapiPropertyTag.PR_DISPLAY_NAME.Tag && propertyTag.Type == MapiPropertyTag.PR_DISPLAY_NAME.Type)
                        {
                            DisplayName = extendedProperty.Value;
                        }
                        else if (propertyTag.Tag == MapiPropertyTag.PR_ENTRYID.Tag && propertyTag.Type == MapiPropertyTag.PR_ENTRYID.Type)
                        {
                            // entryId and searchKey keep the property value as the text it arrived
                            // in; no conversion is applied.
                            entryId = extendedProperty.Value;
                        }
                        else if (propertyTag.Tag == MapiPropertyTag.PR_SEARCH_KEY.Tag && propertyTag.Type == MapiPropertyTag.PR_SEARCH_KEY.Type)
                        {
                            searchKey = extendedProperty.Value;
                        }
                        else if (propertyTag.Tag == MapiPropertyTag.PR_HTML.Tag && propertyTag.Type == MapiPropertyTag.PR_HTML.Type)
                        {
                            // If a Body element with Html type was read earlier in the stream, its
                            // text is used and this property's value is ignored. Otherwise the
                            // value is treated as Base64 of UTF-8 bytes. An HTML Body appearing
                            // after this property does not change bodyHtmlText, because the Body
                            // branch never sets it.
                            if (Body != null && Body.Type == BodyType.Html)
                            {
                                bodyHtmlText = Body.Text;
                            }
                            else
                            {
                                string value2 = extendedProperty.Value;
                                if (value2 != null && value2.Length > 0)
                                {
                                    // Convert.FromBase64String throws a FormatException on text
                                    // that is not valid Base64, which aborts parsing. For example,
                                    // "PGI+" decodes to the three bytes of "<b>".
                                    byte[] bytes = Convert.FromBase64String(value2);
                                    // Encoding.UTF8 replaces invalid byte sequences with the
                                    // replacement character rather than throwing.
                                    bodyHtmlText = Encoding.UTF8.GetString(bytes, 0, bytes.Length);
                                }
                            }
                        }
                        else if (propertyTag.Tag == MapiPropertyTag.PR_BODY.Tag && propertyTag.Type == MapiPropertyTag.PR_BODY.Type)
                        {
                            // bodyPlainText is taken directly from the property value, with no
                            // Base64 step, unlike the HTML case above.
                            bodyPlainText = extendedProperty.Value;
                        }
                        else if (propertyTag.Tag == MapiPropertyTag.PR_COMMENT.Tag && propertyTag.Type == MapiPropertyTag.PR_COMMENT.Type)
                        {
                            Comment = extendedProperty.Value;
                        }
                        else if (propertyTag.Tag == MapiPropertyTag.PR_LAST_VERB_EXECUTED.Tag && propertyTag.Type == MapiPropertyTag.PR_LAST_VERB_EXECUTED.Type)
                        {
                            string value3 = extendedProperty.Value;
                            if (value3 != null && value3.Length > 0)
                            {
                                // An empty value leaves lastVerbExecuted unchanged; non-empty text
                                // goes to EnumUtil.ParseLastVerbExecuted.
                                lastVerbExecuted = EnumUtil.ParseLastVerbExecuted(value3);
                            }
                        }
                        else if (propertyTag.Tag == MapiPropertyTag.PR_MESSAGE_FLAGS.Tag && propertyTag.Type == MapiPropertyTag.PR_MESSAGE_FLAGS.Type)
                        {
                            string value4 = extendedProperty.Value;
                            if (value4 != null && value4.Length > 0)
                            {
                                // The flags arrive as decimal text; for example, "1" becomes 1u
                                // before Enumeration.ParseMessageFlags maps it. Negative or
                                // non-numeric text makes uint.Parse throw.
                                uint num = uint.Parse(value4);
                                messageFlags = Enumeration.ParseMessageFlags(num);
                            }
                        }
                        else if (propertyTag.Tag == MapiPropertyTag.PR_IN_REPLY_TO_ID.Tag && propertyTag.Type == MapiPropertyTag.PR_IN_REPLY_TO_ID.Type)
                        {
                            InReplyTo = extendedProperty.Value;
                        }
                        else if (propertyTag.Tag == MapiPropertyTag.PR_FLAG_STATUS.Tag && propertyTag.Type == MapiPropertyTag.PR_FLAG_STATUS.Type)
                        {
                            string value5 = extendedProperty.Value;
                            if (value5 != null && value5.Length > 0)
                            {
                                // FlagStatus and FlagIcon are converted only when the value is
                                // non-empty.
                                FlagStatus = EnumUtil.ParseFlagStatus(value5);
                            }
                        }
                        else if (propertyTag.Tag == MapiPropertyTag.PR_FLAG_ICON.Tag && propertyTag.Type == MapiPropertyTag.PR_FLAG_ICON.Type)
                        {
                            string value6 = extendedProperty.Value;
                            if (value6 != null && value6.Length > 0)
                            {
                                FlagIcon = EnumUtil.ParseFlagIcon(value6);
                            }
                        }
                        else if (propertyTag.Tag == MapiPropertyTag.PR_FLAG_COMPLETE.Tag && propertyTag.Type == MapiPropertyTag.PR_FLAG_COMPLETE.Type)
                        {
                            string value7 = extendedProperty.Value;
                            FlagCompleteTime = Util.ParseDateTime(value7);
                        }
                        else if (propertyTag.Tag == MapiPropertyTag.PR_DEFERRED_DELIVERY_TIME.Tag && propertyTag.Type == MapiPropertyTag.PR_DEFERRED_DELIVERY_TIME.Type)
                        {
                            string value8 = extendedProperty.Value;
                            // DeferredDeliveryTime and DeferredSendTime use the same
                            // Util.ParseDateTime helper as the element-based times.
                            DeferredDeliveryTime = Util.ParseDateTime(value8);
                        }
                        else if (propertyTag.Tag == MapiPropertyTag.PR_DEFERRED_SEND_TIME.Tag && propertyTag.Type == MapiPropertyTag.PR_DEFERRED_SEND_TIME.Type)
                        {
                            string value9 = extendedProperty.Value;
                            DeferredSendTime = Util.ParseDateTime(value9);
                        }
                    }
                    else if (extendedProperty.PropertyPath is PropertyId)
                    {
                        PropertyId propertyId = (PropertyId)extendedProperty.PropertyPath;
                        // Named properties are matched on all three of Id, Set and Type. Id 34096
                        // with String type fills flagRequest with the raw value.
                        if (propertyId.Id == 34096 && propertyId.Set == StandardPropertySet.Common && propertyId.Type == MapiPropertyType.String)
                        {
                            flagRequest = extendedProperty.Value;
                        }
                        else if (propertyId.Id == 34068 && propertyId.Set == StandardPropertySet.Common && propertyId.Type == MapiPropertyType.Boolean)
                        {
                            // An empty value leaves isOnlineMeeting false. A non-empty value goes
                            // through bool.Parse and must read true or false.
                            if (extendedProperty.Value != null && extendedProperty.Value.Length > 0)
                            {
                                isOnlineMeeting = bool.Parse(extendedProperty.Value);
                            }
                        }
                    }

                    // This runs after the mapping above, so recognised properties appear both in
                    // their field and in this list, in document order.
                    ExtendedProperties.Add(extendedProperty);
                }

                //end mark
                if (reader.LocalName == StringTable.Get(4150) && reader.NamespaceURI == Namespace.Types)
                {
                    // An empty item element ends parsing at once, leaving every field as
                    // initialised.
                    if (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement)
                    {
                        break;
                    }
                }
                // Advances to the next node in document order, stepping into children rather than
                // skipping a whole subtree.
                reader.Read();
            }
        }
    }
}
