/*
 * Converts an Exchange Web Services reply in both directions. The internal reader constructor
 * walks a ReplyToItem element in the Exchange types namespace and fills this class's fields and
 * those it gets from its base class. ToXml writes a subset of those fields back out as a
 * t:ReplyToItem fragment. Parse is one forward loop over a shared XmlTextReader: each child
 * element is matched by local name and namespace, and is then either read as text or handed to a
 * nested type such as Mailbox, Body, ItemId or ExtendedProperty, which reads its own element.
 * ToString gives the subject for display.
 */
using System;
using System.Xml;
using System.Text;
using System.Xml.Schema;

namespace Independentsoft.Exchange
{
	/// <summary>
	/// Used to reply to an item.
	/// </summary>
    public class ReplyItem : MessageResponse
    {
        /// <summary>
        /// Set only by Parse, from IsResend and IsRead. They stay false when the element is missing
        /// or empty, and ToXml never writes them.
        /// </summary>
        internal bool isResend;
        internal bool isRead;
        /// <summary>
        /// Filled from DateTimeSent only when its text is non-empty; otherwise it keeps the default
        /// DateTime value. ToXml does not write it.
        /// </summary>
        internal System.DateTime sentDate;
        /// <summary>
        /// This and the three string fields below are copied verbatim by ReadString, so each stays
        /// null when its element never appears.
        /// </summary>
        internal string inferenceClassification;
        internal string conversationIndex;
        internal string conversationTopic;
        internal string internetMessageId;
        /// <summary>
        /// Both are parsed Mailbox objects and are null when their elements are absent. ToXml emits
        /// From but neither of these.
        /// </summary>
        internal Mailbox sender;
        internal Mailbox replyTo;
        /// <summary>
        /// Holds the raw InReplyTo text. Like the fields around it, it is only read in, never
        /// written by ToXml.
        /// </summary>
        internal string inReplyTo;
        /// <summary>
        /// Parsed with Boolean.Parse from IsSubmitted, and only when its text is non-empty.
        /// </summary>
        internal bool isSubmitted;
        /// <summary>
        /// Filled from DateTimeReceived, whose text goes to Util.ParseDateTime with no empty-text
        /// check.
        /// </summary>
        internal System.DateTime receivedDate;

        /// <summary>
        /// Creates a new ReplyItem object.
        /// </summary>
        public ReplyItem()
        {
           
        }

        /// <summary>
        /// Creates a new ReplyItem object using the specified item ID.
        /// </summary>
        /// <param name="referenceItemId">The reference item ID that is being responded to.</param>
        public ReplyItem(ItemId referenceItemId)
        {
            // ToXml emits this id as t:ReferenceItemId when it is not null. The id names the item
            // being replied to.
            this.referenceItemId = referenceItemId;
        }

        /// <summary>
        /// The reader should sit on the ReplyToItem start tag, or before it. Parse returns with the
        /// reader on the ReplyToItem end tag, or on the element itself if it is empty, so the
        /// caller continues reading from there.
        /// </summary>
        internal ReplyItem(XmlTextReader reader) 
		{
			Parse(reader);
		}

		/// <summary>
		/// Every branch consumes one child element, either through ReadString or through a
		/// constructor given the same reader. The loop then checks for the closing ReplyToItem tag
		/// and advances one node. Unknown elements match no branch and are stepped over node by
		/// node, so their inner text and children are skipped without error.
		/// </summary>
		private void Parse(XmlTextReader reader)
		{
            // The loop exits only through the ReplyToItem end check below. If the input ends
            // before that tag, it has no other exit.
            while (true)
            {
                // Every branch tests the namespace as well as the local name, so an element with
                // the same name in another namespace is ignored.
                if (reader.IsStartElement() && reader.LocalName == "ItemId" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    // The element name is passed so ItemId can match this element's own name; the
                    // same pattern is used for ParentFolderId, ReferenceItemId and ConversationId.
                    itemId = new ItemId(reader, "ItemId");
                }
                else if (reader.IsStartElement() && reader.LocalName == "ParentFolderId" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    parentId = new FolderId(reader, "ParentFolderId");
                }
                else if (reader.IsStartElement() && reader.LocalName == "ItemClass" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    // ReadString returns the element's text content and leaves the reader on its
                    // end tag, so the Read at the bottom of the loop moves past this element.
                    itemClass = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == "Subject" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    subject = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == "MimeContent" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    // The MIME text is wrapped as read; it is not decoded here.
                    mimeContent = new MimeContent(reader.ReadString());
                }
                else if (reader.IsStartElement() && reader.LocalName == "Sensitivity" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    string text = reader.ReadString();

                    // An empty Sensitivity element leaves the field at its prior value instead of
                    // passing empty text to EnumConverter. The same guard protects every Boolean,
                    // Int32 and enum parse below.
                    if (text != null && text.Length > 0)
                    {
                        sensitivity = EnumConverter.ParseSensitivity(text);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "Body" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    // The one-argument Body form is used only for Body. NewBodyContent, UniqueBody
                    // and TextBody pass their element name.
                    body = new Body(reader);
                }
                else if (reader.IsStartElement() && reader.LocalName == "Attachments" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    // Walks the Attachments children until their closing tag. For example, one
                    // FileAttachment followed by one ItemAttachment adds two entries to
                    // attachments in document order.
                    while (true)
                    {
                        if (reader.IsStartElement() && reader.LocalName == "FileAttachment" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                        {
                            // FileAttachmentInfo and ItemAttachmentInfo each read their own
                            // element from the shared reader before the end check runs.
                            FileAttachmentInfo attachmentInfo = new FileAttachmentInfo(reader);
                            attachments.Add(attachmentInfo);
                        }
                        else if (reader.IsStartElement() && reader.LocalName == "ItemAttachment" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                        {
                            ItemAttachmentInfo attachmentInfo = new ItemAttachmentInfo(reader);
                            attachments.Add(attachmentInfo);
                        }
 
                        // IsEmptyElement covers a self-closing Attachments element. The reader is
                        // still on its start tag here, so the loop breaks at once and adds
                        // nothing.
                        if (reader.LocalName == "Attachments" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types" && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                        {
                            break;
                        }

                        // Only children named FileAttachment or ItemAttachment are kept; any other
                        // node inside Attachments is passed over by this Read.
                        reader.Read();
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "Size" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    string text = reader.ReadString();

                    if (text != null && text.Length > 0)
                    {
                        // Int32.Parse throws for text that is not an integer or that overflows
                        // Int32. For example, "3000000000" raises OverflowException.
                        size = Int32.Parse(text);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "Categories" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    // Given Categories with String children "a" and "b", this adds "a" then "b". A
                    // self-closing Categories element breaks on the first pass and adds nothing.
                    while (true)
                    {
                        if (reader.IsStartElement() && reader.LocalName == "String" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                        {
                            categories.Add(reader.ReadString());
                        }

                        if (reader.LocalName == "Categories" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types" && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                        {
                            break;
                        }

                        reader.Read();
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "Importance" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    string text = reader.ReadString();

                    if (text != null && text.Length > 0)
                    {
                        importance = EnumConverter.ParseImportance(text);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "DateTimeReceived" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    // Unlike DateTimeSent and DateTimeCreated, this value goes to
                    // Util.ParseDateTime without the non-empty check. ReminderDueBy,
                    // LastModifiedTime and RetentionDate do the same.
                    receivedDate = Util.ParseDateTime(reader.ReadString());
                }
                else if (reader.IsStartElement() && reader.LocalName == "IsSubmitted" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    string text = reader.ReadString();

                    if (text != null && text.Length > 0)
                    {
                        // Boolean.Parse accepts "true" or "false" in any letter case, with
                        // surrounding white space. Other text such as "1" throws FormatException.
                        isSubmitted = Boolean.Parse(text);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "InReplyTo" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    inReplyTo = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == "ReminderDueBy" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    reminderDueBy = Util.ParseDateTime(reader.ReadString());
                }
                else if (reader.IsStartElement() && reader.LocalName == "ReminderIsSet" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    string text = reader.ReadString();

                    if (text != null && text.Length > 0)
                    {
                        reminderIsSet = Boolean.Parse(text);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "ReminderMinutesBeforeStart" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    string text = reader.ReadString();

                    if (text != null && text.Length > 0)
                    {
                        // The text is parsed as a whole number of minutes, so "15" becomes 15.
                        reminderMinutesBeforeStart = Int32.Parse(text);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "ToRecipients" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    // Each Mailbox child becomes one entry in toRecipients, in document order. The
                    // Cc and Bcc branches below repeat this loop for their own lists and closing
                    // tags.
                    while (true)
                    {
                        if (reader.IsStartElement() && reader.LocalName == "Mailbox" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                        {
                            Mailbox item = new Mailbox(reader);
                            toRecipients.Add(item);
                        }

                        // Without the IsEmptyElement test, a self-closing ToRecipients would never
                        // see a matching end tag and would keep reading into later siblings.
                        if (reader.LocalName == "ToRecipients" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types" && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                        {
                            break;
                        }

                        reader.Read();
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "CcRecipients" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    // The same structure as ToRecipients, filling ccRecipients.
                    while (true)
                    {
                        if (reader.IsStartElement() && reader.LocalName == "Mailbox" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                        {
                            Mailbox item = new Mailbox(reader);
                            ccRecipients.Add(item);
                        }

                        if (reader.LocalName == "CcRecipients" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types" && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                        {
                            break;
                        }

                        reader.Read();
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "BccRecipients" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    // The same structure again, filling bccRecipients.
                    while (true)
                    {
                        if (reader.IsStartElement() && reader.LocalName == "Mailbox" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                        {
                            Mailbox item = new Mailbox(reader);
                            bccRecipients.Add(item);
                        }

                        if (reader.LocalName == "BccRecipients" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types" && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                        {
                           break;
                        }

                        reader.Read();
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "IsReadReceiptRequested" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    string text = reader.ReadString();

                    if (text != null && text.Length > 0)
                    {
                        isReadReceiptRequested = Boolean.Parse(text);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "IsDeliveryReceiptRequested" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    string text = reader.ReadString();

                    if (text != null && text.Length > 0)
                    {
                        isDeliveryReceiptRequested = Boolean.Parse(text);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "NewBodyContent" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    // NewBodyContent is kept apart from body; ToXml writes both when they are set.
                    newBody = new Body(reader, "NewBodyContent");
                }
                else if (reader.IsStartElement() && reader.LocalName == "From" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                	// Here Mailbox is built while the reader sits on the From start tag itself,
                	// not on an inner Mailbox element as in the recipient lists. ReplyTo and
                	// Sender follow the same pattern.
                	from = new Mailbox(reader);
                }
                else if (reader.IsStartElement() && reader.LocalName == "ReplyTo" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    replyTo = new Mailbox(reader);
                }
                else if (reader.IsStartElement() && reader.LocalName == "Sender" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    sender = new Mailbox(reader);
                }
                else if (reader.IsStartElement() && reader.LocalName == "ReferenceItemId" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    // This also fills the field that the ItemId constructor sets, so a parsed
                    // reply can be written back with its ReferenceItemId.
                    referenceItemId = new ItemId(reader, "ReferenceItemId");
                }
                else if (reader.IsStartElement() && reader.LocalName == "HasAttachments" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    string text = reader.ReadString();

                    if (text != null && text.Length > 0)
                    {
                        hasAttachments = Boolean.Parse(text);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "WebClientReadFormQueryString" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    webClientReadFormQueryString = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == "InternetMessageId" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    internetMessageId = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == "ConversationId" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    // The conversation id is stored as an ItemId built from the ConversationId
                    // element.
                    conversationId = new ItemId(reader, "ConversationId");
                }
                else if (reader.IsStartElement() && reader.LocalName == "ConversationTopic" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    conversationTopic = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == "UniqueBody" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    uniqueBody = new Body(reader, "UniqueBody");
                }
                else if (reader.IsStartElement() && reader.LocalName == "EffectiveRights" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    effectiveRights = new EffectiveRights(reader);
                }
                else if (reader.IsStartElement() && reader.LocalName == "LastModifiedName" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    // The element is named LastModifiedName, and its text lands in
                    // lastModifierName.
                    lastModifierName = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == "LastModifiedTime" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    lastModifiedTime = Util.ParseDateTime(reader.ReadString());
                }
                else if (reader.IsStartElement() && reader.LocalName == "Flag" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    flag = new Flag(reader);
                }
                else if (reader.IsStartElement() && reader.LocalName == "ConversationIndex" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    conversationIndex = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == "PolicyTag" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    // PolicyTag and ArchiveTag are both read as RetentionTag. ToXml writes each
                    // back under its own element name.
                    retentionTag = new RetentionTag(reader);
                }
                else if (reader.IsStartElement() && reader.LocalName == "ArchiveTag" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    archiveTag = new RetentionTag(reader);
                }
                else if (reader.IsStartElement() && reader.LocalName == "RetentionDate" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    string text = reader.ReadString();

                    // The text is passed on even when empty, unlike the guarded date branches.
                    retentionDate = Util.ParseDateTime(text);
                }
                else if (reader.IsStartElement() && reader.LocalName == "InferenceClassification" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    inferenceClassification = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == "DateTimeSent" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    string text = reader.ReadString();

                    if (text != null && text.Length > 0)
                    {
                        sentDate = Util.ParseDateTime(text);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "DateTimeCreated" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    string text = reader.ReadString();

                    if (text != null && text.Length > 0)
                    {
                        createdTime = Util.ParseDateTime(text);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "IsRead" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    string text = reader.ReadString();

                    if (text != null && text.Length > 0)
                    {
                        isRead = Boolean.Parse(text);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "IsResend" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    string text = reader.ReadString();

                    if (text != null && text.Length > 0)
                    {
                        isResend = Boolean.Parse(text);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "TextBody" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    textBody = new Body(reader, "TextBody");
                }
                else if (reader.IsStartElement() && reader.LocalName == "IconIndex" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    string text = reader.ReadString();

                    if (text != null && text.Length > 0)
                    {
                        // IconIndex is parsed through ExchangeEnumStrings, not EnumConverter.
                        iconIndex = ExchangeEnumStrings.ParseIconIndex(text);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "ExtendedProperty" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    // Each ExtendedProperty is parsed first. Known MAPI tags are then copied into
                    // typed fields, and the property is always kept in the list as well.
                    ExtendedProperty property = new ExtendedProperty(reader);

                    // Only PropertyTag paths are inspected. Properties with any other path type
                    // skip the mapping and go straight to the list.
                    if (property.PropertyPath is PropertyTag)
                    {
                        PropertyTag propertyTag = (PropertyTag)property.PropertyPath;

                        // Both the tag and the type must match a known MapiPropertyTag; the same
                        // tag with another type falls through every branch.
                        if (propertyTag.Tag == MapiPropertyTag.PR_DISPLAY_NAME.Tag && propertyTag.Type == MapiPropertyTag.PR_DISPLAY_NAME.Type)
                        {
                            displayName = property.Value;
                        }
                        else if (propertyTag.Tag == MapiPropertyTag.PR_ENTRYID.Tag && propertyTag.Type == MapiPropertyTag.PR_ENTRYID.Type)
                        {
                            entryId = property.Value;
                        }
                        else if (propertyTag.Tag == MapiPropertyTag.PR_SEARCH_KEY.Tag && propertyTag.Type == MapiPropertyTag.PR_SEARCH_KEY.Type)
                        {
                            searchKey = property.Value;
                        }
                        else if (propertyTag.Tag == MapiPropertyTag.PR_HTML.Tag && propertyTag.Type == MapiPropertyTag.PR_HTML.Type)
                        {
                            // The result depends on element order. If Body was already read as
                            // HTML, its text wins. If Body comes later or is not HTML, the
                            // property value is decoded instead.
                            if (body != null && body.Type == BodyType.Html)
                            {
                                bodyHtmlText = body.Text;
                            }
                            else
                            {
                                string text = property.Value;

                                if (text != null && text.Length > 0)
                                {
                                    // Convert.FromBase64String throws FormatException for text
                                    // that is not valid base64. The decoded bytes are then read as
                                    // UTF-8 to give the HTML string.
                                    byte[] buffer = Convert.FromBase64String(text);
                                    bodyHtmlText = Encoding.UTF8.GetString(buffer, 0, buffer.Length);
                                }
                            }
                        }
                        else if (propertyTag.Tag == MapiPropertyTag.PR_BODY.Tag && propertyTag.Type == MapiPropertyTag.PR_BODY.Type)
                        {
                            bodyPlainText = property.Value;
                        }
                        else if (propertyTag.Tag == MapiPropertyTag.PR_COMMENT.Tag && propertyTag.Type == MapiPropertyTag.PR_COMMENT.Type)
                        {
                            comment = property.Value;
                        }
                    }

                    // Mapped and unmapped properties alike are added, so extendedProperties holds
                    // every ExtendedProperty element in document order.
                    extendedProperties.Add(property);
                }

                // This is the only exit. It fires on the ReplyToItem end tag, or on a self-closing
                // ReplyToItem the first time through.
                if ((reader.LocalName == "ReplyToItem" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types") && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                {
                    break;
                }

                // One Read per pass. Because each branch leaves the reader on the end of what it
                // consumed, this moves on to the next sibling or closing tag.
                reader.Read();
            }
		}

        /// <summary>
        /// Builds the request XML by string concatenation in a fixed element order, writing only
        /// fields that are set. Parsed-only fields such as sender, replyTo, isRead and sentDate are
        /// not written.
        /// </summary>
        internal override String ToXml()
        {
            // The result is a fragment with the t: prefix. The prefix declaration is expected to
            // come from the enclosing document.
            String result = "";

            result += "<t:ReplyToItem>";

            // Free-text values go through Util.EscapeXml before they are placed between tags; enum
            // values and booleans are written as produced.
            if(itemClass != null)
            {
                result += "<t:ItemClass>" + Util.EscapeXml(itemClass) + "</t:ItemClass>";
            }
            if(subject != null)
            {
                result += "<t:Subject>" + Util.EscapeXml(subject) + "</t:Subject>";
            }
            // Sensitivity.None means unset, so no element is written. Importance.None is treated
            // the same way below.
            if(sensitivity != Sensitivity.None)
            {
                result += "<t:Sensitivity>" + EnumConverter.FormatSensitivity(sensitivity) + "</t:Sensitivity>";
            }

            if (body != null)
            {
                result += body.ToXml();
            }

            // An empty list omits the element entirely. Null entries are skipped, so categories
            // "a", null, "b" produce two String elements.
            if (categories.Count > 0)
            {
                result += "<t:Categories>";

                for (int i = 0; i < categories.Count; i++)
                {
                    if (categories[i] != null)
                    {
                        result += "<t:String>" + Util.EscapeXml(categories[i]) + "</t:String>";
                    }
                }

                result += "</t:Categories>";
            }

            if (importance != Importance.None)
            {
                result += "<t:Importance>" + EnumConverter.FormatImportance(importance) + "</t:Importance>";
            }

            // displayName and comment have no element of their own here, so each is written as an
            // extended property with its MAPI tag.
            if (displayName != null)
            {
                ExtendedProperty property = new ExtendedProperty(MapiPropertyTag.PR_DISPLAY_NAME, displayName);
                result += property.ToString();
            }

            if (comment != null)
            {
                ExtendedProperty property = new ExtendedProperty(MapiPropertyTag.PR_COMMENT, comment);
                result += property.ToString();
            }

            // Each recipient is written through Mailbox.ToXml("Mailbox") inside the list wrapper,
            // and an empty list writes nothing. Cc and Bcc follow the same rule.
            if (toRecipients.Count > 0)
            {
                result += "<t:ToRecipients>";

                for (int i = 0; i < toRecipients.Count; i++)
                {
                    result += toRecipients[i].ToXml("Mailbox");
                }

                result += "</t:ToRecipients>";
            }

            if (ccRecipients.Count > 0)
            {
                result += "<t:CcRecipients>";

                for (int i = 0; i < ccRecipients.Count; i++)
                {
                    result += ccRecipients[i].ToXml("Mailbox");
                }
                
                result += "</t:CcRecipients>";
            }

            if (bccRecipients.Count > 0)
            {
                result += "<t:BccRecipients>";

                for (int i = 0; i < bccRecipients.Count; i++)
                {
                    result += bccRecipients[i].ToXml("Mailbox");
                }
                
                result += "</t:BccRecipients>";
            }

            // Only true is written; false is left out, the same as an absent element.
            if (isReadReceiptRequested == true)
            {
                result += "<t:IsReadReceiptRequested>true</t:IsReadReceiptRequested>";
            }
            if (isDeliveryReceiptRequested == true)
            {
                result += "<t:IsDeliveryReceiptRequested>true</t:IsDeliveryReceiptRequested>";
            }

            if (from != null)
            {
                // From wraps the Mailbox element, which matches how Parse reads From.
                result += "<t:From>" + from.ToXml("Mailbox") + "</t:From>";
            }
            if (referenceItemId != null)
            {
                // GetItemString is given the element name, so the id is written as
                // ReferenceItemId.
                result += referenceItemId.GetItemString("ReferenceItemId");
            }
            if (newBody != null)
            {
                // newBody writes its own element through Body.ToXml and follows the reference id.
                result += newBody.ToXml();
            }

            // Every stored extended property is written, including any filled by Parse.
            for (int i = 0; i < extendedProperties.Count; i++)
            {
                result += extendedProperties[i].ToString();
            }

            // The flag and both retention tags are written only when set. Each tag type is given
            // its element name.
            if (flag != null)
            {
                result += flag.ToXml();
            }
            if (retentionTag != null)
            {
                result += retentionTag.ToXml("PolicyTag");
            }
            if (archiveTag != null)
            {
                result += archiveTag.ToXml("ArchiveTag");
            }

            // DateTime.MinValue marks an unset date. A set value is converted to UTC and written
            // to whole seconds with a literal Z, so fractions of a second are dropped.
            if (retentionDate > DateTime.MinValue)
            {
                result += "<t:RetentionDate>" + retentionDate.ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ssZ", System.Globalization.CultureInfo.InvariantCulture) + "</t:RetentionDate>";
            }

            // The closing tag is always written, so an empty reply still yields a valid pair of
            // ReplyToItem tags.
            result += "</t:ReplyToItem>";
            return result;
        }

        public override String ToString()
        {
            // Any non-null subject is returned as is; only a null subject falls back to the base
            // ToString.
            if (subject != null)
            {
                return subject;
            }
            return base.ToString();
        }
    }
}
