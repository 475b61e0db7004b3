/*
 * Converts a reply-to-all response item between its XML form in the types namespace and in-memory
 * fields. The XmlTextReader constructor hands the reader to ParseXml, which walks forward and
 * fills a field for each element it recognises. ToXml rebuilds element text from a subset of those
 * same fields. The two are not symmetric: ParseXml fills many values, such as the sent and
 * received times, that ToXml never writes. PR_HTML is resolved against a body parsed earlier in
 * the same pass, so the order of elements in the input affects the result.
 */
using System;
using System.Xml;

namespace Independentsoft.Exchange
{
    /// <summary>
    /// Extends MessageResponse. ParseXml accepts a ReplyAllToItem element, while ToXml emits the
    /// text between Headers.ReplyAllStart and Headers.ReplyAllEnd.
    /// </summary>
    public class ReplyAllItem : MessageResponse
    {
        /// <summary>
        /// ParseXml is the only code here that sets the fields from this one onward, and ToXml
        /// writes none of them. Each keeps its type's default (null, false, 0, the enum's zero
        /// value or DateTime.MinValue) until its element is met with usable text.
        /// </summary>
        internal string inferenceClassification;
        internal Body normalizedBody;
        internal bool isUploadSupported;
        internal bool isClutter;
        internal IconIndex secondaryIconIndex;
        internal string alias;
        internal string conversationTopic;
        internal string internetMessageId;
        internal string references;
        internal Mailbox receivedByMailbox;
        internal Mailbox senderMailbox;
        internal string inReplyTo;
        /// <summary>
        /// Stays 0 when UnreadCount is absent or empty, so 0 alone does not show whether the server
        /// sent a count.
        /// </summary>
        internal int unreadCount;
        internal bool isDraft;
        internal System.DateTime dateTimeSent;
        internal bool isSubmitted;
        internal System.DateTime dateTimeReceived;
        /// <summary>
        /// Filled from the MessageId element, not from ItemId. ItemId goes to referenceItemId
        /// instead.
        /// </summary>
        internal ItemId messageId;

        /// <summary>
        /// Default constructor.
        /// </summary>
        public ReplyAllItem()
        { 
        }

        /// <summary>
        /// Creates a new response object.
        /// </summary>
        /// <param name="referenceItemId">The reference item ID of the item that is being replied.</param>
        public ReplyAllItem(ItemId referenceItemId)
        {
            // Only the reference ID is set here. ToXml writes it as ReferenceItemId and leaves
            // that element out when the ID is null.
            this.referenceItemId = referenceItemId;
        }

        /// <summary>
        /// Reads the ReplyAllToItem element from the reader's current position. The reader is left
        /// on its end tag, so the caller goes on reading sibling content from there.
        /// </summary>
        internal ReplyAllItem(XmlTextReader reader)
        {
            // The reader may sit on the ReplyAllToItem start tag or before it, but the element's
            // closing must lie ahead. The parse loop exits only there or through an exception
            // thrown by a parser.
            ParseXml(reader);
        }

        /// <summary>
        /// Walks forward node by node and fills in any field whose element it recognises. Elements
        /// it does not know are skipped without error. The loop stops at the ReplyAllToItem end or
        /// empty element in the types namespace.
        /// </summary>
        private void ParseXml(XmlTextReader reader)
        {
            // Each pass tests the current node against the known elements and lets at most one
            // branch consume it. It then checks for the closing ReplyAllToItem and otherwise calls
            // Read. For an empty <ReplyAllToItem/>, no branch matches, IsEmptyElement is true, and
            // the loop breaks on the first pass with every field untouched.
            while (true)
            {
                // IsStartElement calls MoveToContent first, so it can skip whitespace and comments
                // before testing. Every branch repeats the namespace check, so an element with a
                // matching local name in another namespace is ignored.
                if (reader.IsStartElement() && reader.LocalName == Headers.MessageId && reader.NamespaceURI == Constants.typesNamespace)
                {
                    // ItemId parses the element named by the second argument, so one class serves
                    // MessageId, ItemId and ConversationId.
                    messageId = new ItemId(reader, Headers.MessageId);
                }
                else if (reader.IsStartElement() && reader.LocalName == Headers.ReceivedBy && reader.NamespaceURI == Constants.typesNamespace)
                {
                    receivedBy = new Mailbox(reader, Headers.ReceivedBy);
                }
                else if (reader.IsStartElement() && reader.LocalName == Headers.ReceivedRepresenting && reader.NamespaceURI == Constants.typesNamespace)
                {
                    receivedRepresenting = new Mailbox(reader, Headers.ReceivedRepresenting);
                }
                else if (reader.IsStartElement() && reader.LocalName == Headers.Subject && reader.NamespaceURI == Constants.typesNamespace)
                {
                    // An empty Subject element reads as an empty string rather than null. ToXml
                    // then writes an empty Subject instead of leaving the element out.
                    subject = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == Headers.MimeContent && reader.NamespaceURI == Constants.typesNamespace)
                {
                    MimeContent = new MimeContent(reader.ReadString());
                }
                else if (reader.IsStartElement() && reader.LocalName == Headers.Sensitivity && reader.NamespaceURI == Constants.typesNamespace)
                {
                    string sensitivityValue = reader.ReadString();

                    // An empty element leaves sensitivity at its earlier value instead of passing
                    // an empty string to the converter. The same guard protects the other enum,
                    // bool and int fields below.
                    if (sensitivityValue != null && sensitivityValue.Length > 0)
                    {
                        sensitivity = EnumConverter.ParseSensitivity(sensitivityValue);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == Headers.Body && reader.NamespaceURI == Constants.typesNamespace)
                {
                    // A Body element's type decides later how PR_HTML is filled.
                    body = new Body(reader);
                }
                else if (reader.IsStartElement() && reader.LocalName == Headers.Attachments && reader.NamespaceURI == Constants.typesNamespace)
                {
                    // The inner loop walks the children of Attachments until it reaches that
                    // element's own end tag. If Attachments is empty, IsEmptyElement ends the loop
                    // on the first pass, before any Read.
                    while (true)
                    {
                        if (reader.IsStartElement() && reader.LocalName == Headers.FileAttachment && reader.NamespaceURI == Constants.typesNamespace)
                        {
                            // Each attachment parser is handed the reader at its start tag. The
                            // loop carries on from wherever that parser leaves the reader.
                            FileAttachmentInfo fileAttachment = new FileAttachmentInfo(reader);
                            // File and item attachments share one list in document order. The list
                            // is never cleared, so a second Attachments element appends to the
                            // first.
                            attachments.Add(fileAttachment);
                        }
                        else if (reader.IsStartElement() && reader.LocalName == Headers.ItemAttachment && reader.NamespaceURI == Constants.typesNamespace)
                        {
                            ItemAttachmentInfo itemAttachment = new ItemAttachmentInfo(reader);
                            attachments.Add(itemAttachment);
                        }

                        // Breaking here leaves the reader on the container's end tag. The outer
                        // loop's own Read then moves past it.
                        if (reader.LocalName == Headers.Attachments && reader.NamespaceURI == Constants.typesNamespace && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                        {
                            break;
                        }

                        // This advances one node at a time, so text and whitespace between child
                        // elements fall through both tests harmlessly.
                        reader.Read();
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == Headers.MessageSize && reader.NamespaceURI == Constants.typesNamespace)
                {
                    string size = reader.ReadString();

                    if (size != null && size.Length > 0)
                    {
                        // int.Parse throws FormatException for non-numeric text and
                        // OverflowException above Int32.MaxValue. Either exception aborts the
                        // whole parse.
                        this.size = int.Parse(size);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == Headers.UserCategories && reader.NamespaceURI == Constants.typesNamespace)
                {
                    // This follows the same container walk as Attachments. Only String children in
                    // the types namespace are collected.
                    while (true)
                    {
                        if (reader.IsStartElement() && reader.LocalName == Headers.String && reader.NamespaceURI == Constants.typesNamespace)
                        {
                            string category = reader.ReadString();
                            // An empty String element adds an empty category. ToXml later writes
                            // it back, because it skips only null entries.
                            categories.Add(category);
                        }

                        if (reader.LocalName == Headers.UserCategories && reader.NamespaceURI == Constants.typesNamespace && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                        {
                            break;
                        }

                        reader.Read();
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == Headers.Importance && reader.NamespaceURI == Constants.typesNamespace)
                {
                    string importanceValue = reader.ReadString();

                    if (importanceValue != null && importanceValue.Length > 0)
                    {
                        importance = EnumConverter.ParseImportance(importanceValue);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == Headers.DateTimeReceived && reader.NamespaceURI == Constants.typesNamespace)
                {
                    string date = reader.ReadString();
                    // This date has no empty-text guard. Whatever ReadString returned, including
                    // an empty string, goes straight to Util.ParseDateTime.
                    dateTimeReceived = Util.ParseDateTime(date);
                }
                else if (reader.IsStartElement() && reader.LocalName == Headers.IsSubmitted && reader.NamespaceURI == Constants.typesNamespace)
                {
                    string submit = reader.ReadString();

                    if (submit != null && submit.Length > 0)
                    {
                        // bool.Parse ignores case and surrounding whitespace, so "True" and "
                        // false " both parse. Text such as "1" throws FormatException.
                        isSubmitted = bool.Parse(submit);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == Headers.DateTimeSent && reader.NamespaceURI == Constants.typesNamespace)
                {
                    string date = reader.ReadString();
                    dateTimeSent = Util.ParseDateTime(date);
                }
                else if (reader.IsStartElement() && reader.LocalName == Headers.IsDraft && reader.NamespaceURI == Constants.typesNamespace)
                {
                    string draft = reader.ReadString();

                    if (draft != null && draft.Length > 0)
                    {
                        isDraft = bool.Parse(draft);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == Headers.UnreadCount && reader.NamespaceURI == Constants.typesNamespace)
                {
                    string count = reader.ReadString();

                    if (count != null && count.Length > 0)
                    {
                        unreadCount = int.Parse(count);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == Headers.InReplyTo && reader.NamespaceURI == Constants.typesNamespace)
                {
                    inReplyTo = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == Headers.ToRecipients && reader.NamespaceURI == Constants.typesNamespace)
                {
                    // Each Mailbox child becomes one recipient, appended in document order. Cc and
                    // Bcc below follow the same pattern, with their own lists and end tags.
                    while (true)
                    {
                        if (reader.IsStartElement() && reader.LocalName == Headers.Mailbox && reader.NamespaceURI == Constants.typesNamespace)
                        {
                            Mailbox toRecipient = new Mailbox(reader);
                            toRecipients.Add(toRecipient);
                        }

                        if (reader.LocalName == Headers.ToRecipients && reader.NamespaceURI == Constants.typesNamespace && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                        {
                            break;
                        }

                        reader.Read();
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == Headers.CcRecipients && reader.NamespaceURI == Constants.typesNamespace)
                {
                    while (true)
                    {
                        if (reader.IsStartElement() && reader.LocalName == Headers.Mailbox && reader.NamespaceURI == Constants.typesNamespace)
                        {
                            Mailbox ccRecipient = new Mailbox(reader);
                            ccRecipients.Add(ccRecipient);
                        }

                        if (reader.LocalName == Headers.CcRecipients && reader.NamespaceURI == Constants.typesNamespace && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                        {
                            break;
                        }

                        reader.Read();
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == Headers.BccRecipients && reader.NamespaceURI == Constants.typesNamespace)
                {
                    while (true)
                    {
                        if (reader.IsStartElement() && reader.LocalName == Headers.Mailbox && reader.NamespaceURI == Constants.typesNamespace)
                        {
                            Mailbox bccRecipient = new Mailbox(reader);
                            bccRecipients.Add(bccRecipient);
                        }

                        if (reader.LocalName == Headers.BccRecipients && reader.NamespaceURI == Constants.typesNamespace && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                        {
                            break;
                        }

                        reader.Read();
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == Headers.IsReadReceiptRequested && reader.NamespaceURI == Constants.typesNamespace)
                {
                    string receiptRequest = reader.ReadString();

                    if (receiptRequest != null && receiptRequest.Length > 0)
                    {
                        isReadReceiptRequested = bool.Parse(receiptRequest);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == Headers.IsDeliveryReceiptRequested && reader.NamespaceURI == Constants.typesNamespace)
                {
                    string receiptRequested = reader.ReadString();

                    if (receiptRequested != null && receiptRequested.Length > 0)
                    {
                        isDeliveryReceiptRequested = bool.Parse(receiptRequested);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == Headers.NewBodyContent && reader.NamespaceURI == Constants.typesNamespace)
                {
                    // NewBodyContent is kept apart from body, so a reply can carry both the
                    // original body and the new text.
                    newBody = new Body(reader, Headers.NewBodyContent);
                }
                else if (reader.IsStartElement() && reader.LocalName == Headers.From && reader.NamespaceURI == Constants.typesNamespace)
                {
                    from = new Mailbox(reader);
                }
                else if (reader.IsStartElement() && reader.LocalName == Headers.Sender && reader.NamespaceURI == Constants.typesNamespace)
                {
                    // The Sender element lands in senderMailbox, which ToXml never writes. Only
                    // from is sent back.
                    senderMailbox = new Mailbox(reader);
                }
                else if (reader.IsStartElement() && reader.LocalName == Headers.ReceivedByMailbox && reader.NamespaceURI == Constants.typesNamespace)
                {
                    receivedByMailbox = new Mailbox(reader);
                }
                else if (reader.IsStartElement() && reader.LocalName == Headers.ItemId && reader.NamespaceURI == Constants.typesNamespace)
                {
                    // Storing ItemId as referenceItemId means a parsed item will name the same
                    // item as ReferenceItemId when it is written back by ToXml.
                    referenceItemId = new ItemId(reader, Headers.ItemId);
                }
                else if (reader.IsStartElement() && reader.LocalName == Headers.IsResponseRequested && reader.NamespaceURI == Constants.typesNamespace)
                {
                    string requested = reader.ReadString();

                    if (requested != null && requested.Length > 0)
                    {
                        isResponseRequested = bool.Parse(requested);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == Headers.References && reader.NamespaceURI == Constants.typesNamespace)
                {
                    references = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == Headers.InternetMessageId && reader.NamespaceURI == Constants.typesNamespace)
                {
                    internetMessageId = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == Headers.ConversationId && reader.NamespaceURI == Constants.typesNamespace)
                {
                    conversationId = new ItemId(reader, Headers.ConversationId);
                }
                else if (reader.IsStartElement() && reader.LocalName == Headers.ConversationTopic && reader.NamespaceURI == Constants.typesNamespace)
                {
                    conversationTopic = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == Headers.UniqueBody && reader.NamespaceURI == Constants.typesNamespace)
                {
                    uniqueBody = new Body(reader, Headers.UniqueBody);
                }
                else if (reader.IsStartElement() && reader.LocalName == Headers.EffectiveRights && reader.NamespaceURI == Constants.typesNamespace)
                {
                    effectiveRights = new EffectiveRights(reader);
                }
                else if (reader.IsStartElement() && reader.LocalName == Headers.LastModifiedName && reader.NamespaceURI == Constants.typesNamespace)
                {
                    // The element named by Headers.LastModifiedName fills lastModifierName.
                    lastModifierName = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == Headers.LastModifiedTime && reader.NamespaceURI == Constants.typesNamespace)
                {
                    string date = reader.ReadString();
                    lastModifiedTime = Util.ParseDateTime(date);
                }
                else if (reader.IsStartElement() && reader.LocalName == Headers.Flag && reader.NamespaceURI == Constants.typesNamespace)
                {
                    flag = new Flag(reader);
                }
                else if (reader.IsStartElement() && reader.LocalName == Headers.Alias && reader.NamespaceURI == Constants.typesNamespace)
                {
                    alias = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == Headers.RetentionTag && reader.NamespaceURI == Constants.typesNamespace)
                {
                    retentionTag = new RetentionTag(reader);
                }
                else if (reader.IsStartElement() && reader.LocalName == Headers.ArchiveTag && reader.NamespaceURI == Constants.typesNamespace)
                {
                    // ArchiveTag reuses the RetentionTag parser. ToXml keeps the two apart by
                    // passing each its own element name.
                    archiveTag = new RetentionTag(reader);
                }
                else if (reader.IsStartElement() && reader.LocalName == Headers.RetentionDate && reader.NamespaceURI == Constants.typesNamespace)
                {
                    string date = reader.ReadString();
                    // As with the other dates, empty text is not guarded and is passed to
                    // Util.ParseDateTime unchanged.
                    retentionDate = Util.ParseDateTime(date);
                }
                else if (reader.IsStartElement() && reader.LocalName == Headers.Preview && reader.NamespaceURI == Constants.typesNamespace)
                {
                    preview = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == Headers.IconIndex && reader.NamespaceURI == Constants.typesNamespace)
                {
                    string icon = reader.ReadString();

                    if (icon != null && icon.Length > 0)
                    {
                        iconIndex = ExchangeEnumStrings.ParseIconIndex(icon);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == Headers.SecondaryIconIndex && reader.NamespaceURI == Constants.typesNamespace)
                {
                    string icon = reader.ReadString();

                    if (icon != null && icon.Length > 0)
                    {
                        secondaryIconIndex = ExchangeEnumStrings.ParseIconIndex(icon);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == Headers.IsClutter && reader.NamespaceURI == Constants.typesNamespace)
                {
                    string clutter = reader.ReadString();

                    if (clutter != null && clutter.Length > 0)
                    {
                        isClutter = bool.Parse(clutter);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == Headers.IsUploadSupported && reader.NamespaceURI == Constants.typesNamespace)
                {
                    string uploaded = reader.ReadString();

                    if (uploaded != null && uploaded.Length > 0)
                    {
                        isUploadSupported = bool.Parse(uploaded);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == Headers.NormalizedBody && reader.NamespaceURI == Constants.typesNamespace)
                {
                    normalizedBody = new Body(reader, Headers.NormalizedBody);
                }
                else if (reader.IsStartElement() && reader.LocalName == Headers.InferenceClassification && reader.NamespaceURI == Constants.typesNamespace)
                {
                    string classification = reader.ReadString();

                    if (classification != null && classification.Length > 0)
                    {
                        // Empty text leaves the classification null instead of an empty string.
                        inferenceClassification = classification;
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == Headers.ExtendedProperty && reader.NamespaceURI == Constants.typesNamespace)
                {
                    // Only properties addressed by a PropertyTag are mapped to fields. Other path
                    // kinds are just stored at the end of this branch.
                    ExtendedProperty property = new ExtendedProperty(reader);
                    if (property.PropertyPath is PropertyTag)
                    {
                        PropertyTag tag = (PropertyTag)property.PropertyPath;

                        // A match needs both the tag and the type, so a property with the same tag
                        // but a different type is not mapped. It still ends up in
                        // extendedProperties.
                        if (tag.Tag == MapiPropertyTag.PR_DISPLAY_NAME.Tag && tag.Type == MapiPropertyTag.PR_DISPLAY_NAME.Type)
                        {
                            displayName = property.Value;
                        }
                        else if (tag.Tag == MapiPropertyTag.PR_ENTRYID.Tag && tag.Type == MapiPropertyTag.PR_ENTRYID.Type)
                        {
                            entryId = property.Value;
                        }
                        else if (tag.Tag == MapiPropertyTag.PR_SEARCH_KEY.Tag && tag.Type == MapiPropertyTag.PR_SEARCH_KEY.Type)
                        {
                            searchKey = property.Value;
                        }
                        else if (tag.Tag == MapiPropertyTag.PR_HTML.Tag && tag.Type == MapiPropertyTag.PR_HTML.Type)
                        {
                            // This check sees body only if the Body element came before this
                            // ExtendedProperty in the input. When an HTML body is already present,
                            // its text wins and the property's value is ignored.
                            if (body != null && body.Type == BodyType.Html)
                            {
                                bodyHtmlText = body.Text;
                            }
                            else
                            {
                                string value = property.Value;

                                // An empty value leaves bodyHtmlText unchanged. A non-empty value
                                // must be valid base64, or Convert.FromBase64String throws
                                // FormatException.
                                if (value != null && value.Length > 0)
                                {
                                    // For example, "PGI+" decodes to the three bytes 0x3C 0x62
                                    // 0x3E. The next line turns them into the UTF-8 text "<b>".
                                    byte[] data = Convert.FromBase64String(value);
                                    bodyHtmlText = System.Text.Encoding.UTF8.GetString(data, 0, data.Length);
                                }
                            }
                        }
                        else if (tag.Tag == MapiPropertyTag.PR_BODY.Tag && tag.Type == MapiPropertyTag.PR_BODY.Type)
                        {
                            bodyPlainText = property.Value;
                        }
                        else if (tag.Tag == MapiPropertyTag.PR_COMMENT.Tag && tag.Type == MapiPropertyTag.PR_COMMENT.Type)
                        {
                            comment = property.Value;
                        }
                    }

                    // Every extended property is kept, mapped or not. This lets ToXml send unknown
                    // properties back unchanged.
                    extendedProperties.Add(property);
                }

                // The loop ends at the ReplyAllToItem's own end or empty element.
                if (reader.LocalName == "ReplyAllToItem" && reader.NamespaceURI == Constants.typesNamespace && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                {
                    // The break comes before Read, so the reader stays on the closing
                    // ReplyAllToItem node, as the constructor's summary states.
                    break;
                }

                reader.Read();
            }
        }

        /// <summary>
        /// Builds the element by string concatenation in a fixed order: representing, subject,
        /// sensitivity, body, categories, importance, display name, comment, recipients, receipt
        /// flags, from, reference ID, new body, extended properties, flag, tags and retention date.
        /// Each part is written only when its field holds a set value.
        /// </summary>
        internal override string ToXml()
        {
            string xml = Headers.ReplyAllStart;

            if (receivedRepresenting != null)
            {
                // This mailbox is written under the literal element name "t:Mailbox", while the
                // recipients and from below use Headers.MailboxElement.
                xml = xml + Headers.ReceivedRepresentingStart + receivedRepresenting.ToXml("t:Mailbox") + Headers.ReceivedRepresentingEnd;
            }

            if (subject != null)
            {
                // The subject is passed through Util.EscapeXml before being placed between the
                // tags. The category strings get the same treatment.
                xml = xml + Headers.SubjectStart + Util.EscapeXml(subject) + Headers.SubjectEnd;
            }

            // Sensitivity.None stands for unset, so that value is never written. Importance below
            // works the same way.
            if (sensitivity != Sensitivity.None)
            {
                xml = xml + Headers.SensitivityStart + EnumConverter.FormatSensitivity(sensitivity) + Headers.SensitivityEnd;
            }

            if (body != null)
            {
                xml += body.ToXml();
            }

            // If the list holds entries but all of them are null, the wrapper is still written
            // with nothing inside. For example, ["A", null] produces a wrapper with one String
            // element.
            if (categories.Count > 0)
            {
                xml += Headers.CategoriesStart;

                for (int i = 0; i < categories.Count; i++)
                {
                    if (categories[i] != null)
                    {
                        xml = xml + Headers.StringStart + Util.EscapeXml(categories[i]) + Headers.StringEnd;
                    }
                }

                xml += Headers.CategoriesEnd;
            }

            if (importance != Importance.None)
            {
                xml = xml + Headers.ImportanceStart + EnumConverter.FormatImportance(importance) + Headers.ImportanceEnd;
            }

            // The display name and the comment are written as PR_DISPLAY_NAME and PR_COMMENT
            // extended properties. After a parse, those same properties also remain in
            // extendedProperties; the loop below skips them while the field is set.
            if (displayName != null)
            {
                ExtendedProperty displayNameProperty = new ExtendedProperty(MapiPropertyTag.PR_DISPLAY_NAME, displayName);
                xml += displayNameProperty.ToString();
            }

            if (comment != null)
            {
                ExtendedProperty commentProperty = new ExtendedProperty(MapiPropertyTag.PR_COMMENT, comment);
                xml += commentProperty.ToString();
            }

            if (toRecipients.Count > 0)
            {
                xml += Headers.ToRecipientsStart;

                for (int i = 0; i < toRecipients.Count; i++)
                {
                    // Each recipient writes itself under the mailbox element name passed in. The
                    // Cc and Bcc lists below do the same.
                    xml += toRecipients[i].ToXml(Headers.MailboxElement);
                }

                xml += Headers.ToRecipientsEnd;
            }

            if (ccRecipients.Count > 0)
            {
                xml += Headers.CcRecipientsStart;

                for (int i = 0; i < ccRecipients.Count; i++)
                {
                    xml += ccRecipients[i].ToXml(Headers.MailboxElement);
                }

                xml += Headers.CcRecipientsEnd;
            }

            if (bccRecipients.Count > 0)
            {
                xml += Headers.BccRecipientsStart;

                for (int i = 0; i < bccRecipients.Count; i++)
                {
                    xml += bccRecipients[i].ToXml(Headers.MailboxElement);
                }

                xml += Headers.BccRecipientsEnd;
            }

            // Only true is written. A false value is left out, which looks the same as never
            // having set it.
            if (isReadReceiptRequested)
            {
                xml += Headers.IsReadReceiptRequestedTrue;
            }

            if (isDeliveryReceiptRequested)
            {
                xml += Headers.IsDeliveryReceiptRequestedTrue;
            }

            if (from != null)
            {
                xml = xml + Headers.FromStart + from.ToXml(Headers.MailboxElement) + Headers.FromEnd;
            }

            if (referenceItemId != null)
            {
                // The reference ID is written under the ReferenceItemId name, whichever element it
                // was parsed from.
                xml += referenceItemId.GetItemString(Headers.ReferenceItemId);
            }

            if (newBody != null)
            {
                // The new body is written in its NewBodyContent form, separate from the
                // body written earlier.
                xml += newBody.ToXml();
            }

            for (int i = 0; i < extendedProperties.Count; i++)
            {
                // Entries reported as already written, together with the display name or comment
                // above, are skipped. This keeps the same MAPI property from appearing twice after
                // a parse.
                if (WrittenAbove(extendedProperties[i], displayName, comment))
                {
                    continue;
                }

                // The remaining properties, including PR_HTML and PR_BODY entries kept from a
                // parse, are written in the order they were read.
                xml += extendedProperties[i].ToString();
            }

            if (flag != null)
            {
                xml += flag.ToXml();
            }

            if (retentionTag != null)
            {
                xml += retentionTag.ToXml(Headers.RetentionTag);
            }

            if (archiveTag != null)
            {
                xml += archiveTag.ToXml(Headers.ArchiveTag);
            }

            // DateTime.MinValue, the default, means no retention date. Only later values are
            // written, converted to UTC and formatted with the invariant culture so the text does
            // not depend on the machine's culture.
            if (retentionDate.CompareTo(DateTime.MinValue) > 0)
            {
                xml = xml + Headers.RetentionDateStart + retentionDate.ToUniversalTime().ToString(Constants.DateTimeFormat, System.Globalization.CultureInfo.InvariantCulture) + Headers.RetentionDateEnd;
            }

            xml += Headers.ReplyAllEnd;

            return xml;
        }

        public override string ToString()
        {
            // The subject is returned as is. Only a null subject falls back to the base class
            // text, so an empty subject returns an empty string.
            if (subject != null)
            {
                return subject;
            }

            return base.ToString();
        }
    }
}
