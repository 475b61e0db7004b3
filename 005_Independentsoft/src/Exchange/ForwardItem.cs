/*
 * Represents a forward response for a mail item: it points at an existing item by id and carries
 * new recipients, body content and message properties. An instance is either built in code,
 * usually from the id of the item to forward, or filled from XML by the internal reader
 * constructor. That constructor's parser walks the reader forward and stores each recognized child
 * element in a field. ToXml later writes a selected subset of those same fields back out as an
 * m:ForwardItem element, in a fixed order. ToString shows the subject when one is set.
 */
using System;
using System.Text;
using System.Xml;
using System.Globalization;

namespace Independentsoft.Exchange
{
	/// <summary>
    /// Represents a response object used to forward an item.
    /// </summary>	
	public class ForwardItem : MessageResponse
	{
        /// <summary>
        /// Initializes a new instance of the ForwardItem class.
        /// </summary>
        public ForwardItem()
        {
        }

        /// <summary>
		/// Initializes a new instance of the ForwardItem class.
		/// </summary>
        /// <param name="referenceItemId">The item Id.</param>
        public ForwardItem(ItemId referenceItemId)
        {
            // Only the reference id is set here. Every other field keeps its default, so ToXml
            // writes the ReferenceItemId plus whatever the caller sets afterwards, while empty
            // lists, null values and None enums are skipped.
            this.referenceItemId = referenceItemId;
        }

        /// <summary>
        /// Parsing consumes nodes from the caller's reader until it reaches the closing or empty
        /// Message element in the types namespace. The reader is left positioned on that node,
        /// which the caller sees after construction.
        /// </summary>
        internal ForwardItem(XmlTextReader reader)
        {
            ParseElement(reader);
        }

        /// <summary>
        /// A single forward-only pass over the reader. At each node, the first matching start
        /// element in the types namespace is dispatched by local name to a field or a nested
        /// parser. Nodes that match nothing are stepped over. When an element name repeats, a later
        /// occurrence overwrites the earlier value, except for the list-valued fields, which
        /// accumulate.
        /// </summary>
        private void ParseElement(XmlTextReader reader)
        {	
			// The loop has no other exit than the Message check at its end, so the reader must
			// eventually reach a Message end tag or an empty Message element.
			while (true)
			{
				// The element name is passed so that ItemId knows which element it is reading,
				// because the same type is also used for ReferenceItemId and ConversationId below.
				if (reader.IsStartElement() && reader.LocalName == Constants.ItemId && reader.NamespaceURI == Constants.TypesNamespace)
				{
					itemId = new ItemId(reader, Constants.ItemId);
				}
                else if (reader.IsStartElement() && reader.LocalName == Constants.ParentFolderId && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    parentFolderId = new FolderId(reader, Constants.ParentFolderId);
                }
				else if (reader.IsStartElement() && reader.LocalName == Constants.ItemClass && reader.NamespaceURI == Constants.TypesNamespace)
				{
					itemClass = reader.ReadString();
				}
                else if (reader.IsStartElement() && reader.LocalName == Constants.Subject && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    subject = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.MimeContent && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    // The element text is handed to MimeContent as read. No decoding happens at
                    // this point.
                    mimeContent = new MimeContent(reader.ReadString());                    
                }
				else if (reader.IsStartElement() && reader.LocalName == Constants.Sensitivity && reader.NamespaceURI == Constants.TypesNamespace)
				{
                    // Empty Sensitivity text leaves the field at its default instead of calling
                    // the parser. The same empty-text guard recurs below for the importance,
                    // number, boolean, icon and display-list fields.
                    string val = reader.ReadString();

                    if (val != null && val.Length > 0)
                    {
                        sensitivity = ParserUtil.ParseSensitivity(val);                        
                    }
				}
                else if (reader.IsStartElement() && reader.LocalName == Constants.Body && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    // Plain Body uses the reader-only constructor, whereas UniqueBody and TextBody
                    // below pass their element name to Body.
                    body = new Body(reader);
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.Attachments && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    // Reads children until the reader sits on the Attachments end tag or on an
                    // empty Attachments element. Each FileAttachment or ItemAttachment child
                    // becomes an info object appended to the shared attachments list in document
                    // order. Any other child is stepped over by Read.
                    while (true)
                    {
                        if (reader.IsStartElement() && reader.LocalName == Constants.FileAttachment && reader.NamespaceURI == Constants.TypesNamespace)
                        {
                            FileAttachmentInfo info = new FileAttachmentInfo(reader);
                            attachments.Add(info);
                        }
                        else if (reader.IsStartElement() && reader.LocalName == Constants.ItemAttachment && reader.NamespaceURI == Constants.TypesNamespace)
                        {
                            ItemAttachmentInfo info = new ItemAttachmentInfo(reader);
                            attachments.Add(info);
                        }

                        // This check runs after the child test, so an empty Attachments element
                        // ends the loop at once without reading past the container.
                        if (reader.LocalName == Constants.Attachments && reader.NamespaceURI == Constants.TypesNamespace && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                        {
                            break;
                        }

                        reader.Read();
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.Size && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    string val = reader.ReadString();

                    if (val != null && val.Length > 0)
                    {
                        // Int32.Parse uses the current culture and throws FormatException on
                        // non-numeric text and OverflowException on values beyond the Int32 range.
                        this.size = Int32.Parse(val);                        
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.Categories && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    // Same container pattern as Attachments. The text of each String child is
                    // appended to categories in document order, and duplicates are kept.
                    while (true)
                    {
                        if (reader.IsStartElement() && reader.LocalName == Constants.String && reader.NamespaceURI == Constants.TypesNamespace)
                        {
                            string category = reader.ReadString();
                            categories.Add(category);
                        }

                        if (reader.LocalName == Constants.Categories && reader.NamespaceURI == Constants.TypesNamespace && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                        {
                            break;
                        }

                        reader.Read();
                    }
                }
				else if (reader.IsStartElement() && reader.LocalName == Constants.Importance && reader.NamespaceURI == Constants.TypesNamespace)
				{                    
					string val = reader.ReadString();

                    if (val != null && val.Length > 0)
                    {
                        importance = ParserUtil.ParseImportance(val);                        
                    }
				}
                else if (reader.IsStartElement() && reader.LocalName == Constants.DateTimeReceived && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    string val = reader.ReadString();
                    // Date text is passed on without the empty-text guard, so Util.ParseDateTime
                    // alone decides what empty or missing text yields.
                    dateTimeReceived = Util.ParseDateTime(val);
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.HasAttachments && reader.NamespaceURI == Constants.TypesNamespace)
                {                    
                    string val = reader.ReadString();

                    if (val != null && val.Length > 0)
                    {
                        // Boolean.Parse accepts "true" or "false" in any letter case, surrounded
                        // by optional whitespace. Other text such as "1" throws FormatException,
                        // which stops the whole parse.
                        hasAttachments = Boolean.Parse(val);                        
                    }                    
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.Culture && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    culture = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.ReminderDueBy && reader.NamespaceURI == Constants.TypesNamespace)
                {                    
                    string val = reader.ReadString();
                    reminderDueBy = Util.ParseDateTime(val);
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.ReminderIsSet && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    string val = reader.ReadString();
                    if (val != null && val.Length > 0)
                    {
                        reminderIsSet = Boolean.Parse(val);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.ReminderMinutesBeforeStart && reader.NamespaceURI == Constants.TypesNamespace)
                {                    
                    string val = reader.ReadString();
                    if (val != null && val.Length > 0)
                    {
                        reminderMinutesBeforeStart = Int32.Parse(val);                        
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.ToRecipients && reader.NamespaceURI == Constants.TypesNamespace)
                {                    
                    // The To, Cc and Bcc blocks share one pattern: each Mailbox child is parsed
                    // and appended to its own list, and the loop stops at that container's end tag
                    // or at an empty container.
                    while (true)
                    {
                        if (reader.IsStartElement() && reader.LocalName == Constants.Mailbox && reader.NamespaceURI == Constants.TypesNamespace)
                        {
                            Mailbox mailbox = new Mailbox(reader);
                            toRecipients.Add(mailbox);
                        }

                        if (reader.LocalName == Constants.ToRecipients && reader.NamespaceURI == Constants.TypesNamespace && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                        {
                            break;
                        }

                        reader.Read();
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.CcRecipients && reader.NamespaceURI == Constants.TypesNamespace)
                {                    
                    while (true)
                    {
                        if (reader.IsStartElement() && reader.LocalName == Constants.Mailbox && reader.NamespaceURI == Constants.TypesNamespace)
                        {
                            Mailbox mailbox = new Mailbox(reader);
                            ccRecipients.Add(mailbox);
                        }

                        if (reader.LocalName == Constants.CcRecipients && reader.NamespaceURI == Constants.TypesNamespace && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                        {
                            break;
                        }

                        reader.Read();
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.BccRecipients && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    while (true)
                    {
                        if (reader.IsStartElement() && reader.LocalName == Constants.Mailbox && reader.NamespaceURI == Constants.TypesNamespace)
                        {
                            Mailbox mailbox = new Mailbox(reader);
                            bccRecipients.Add(mailbox);
                        }

                        if (reader.LocalName == Constants.BccRecipients && reader.NamespaceURI == Constants.TypesNamespace && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                        {
                            break;
                        }

                        reader.Read();
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.IsReadReceiptRequested && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    string val = reader.ReadString();
                    if (val != null && val.Length > 0)
                    {
                        isReadReceiptRequested = Boolean.Parse(val);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.IsDeliveryReceiptRequested && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    string val = reader.ReadString();
                    if (val != null && val.Length > 0)
                    {
                        isDeliveryReceiptRequested = Boolean.Parse(val);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.NewBodyContent && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    // NewBodyContent is kept in newBody, apart from the item's existing body.
                    // ToXml writes it through ToNewBodyContentXml rather than as a plain Body.
                    newBody = new Body(reader);
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.From && reader.NamespaceURI == Constants.TypesNamespace)
                {                    
                    // From, Sender and ReplyTo each hold one Mailbox. A repeated element replaces
                    // the earlier value instead of adding to it.
                    from = new Mailbox(reader);
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.Sender && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    sender = new Mailbox(reader);
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.ReplyTo && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    replyTo = new Mailbox(reader);
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.ReferenceItemId && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    // This is the same field the public constructor sets. It identifies the item
                    // being forwarded, and ToXml writes it back under the ReferenceItemId element
                    // name.
                    referenceItemId = new ItemId(reader, Constants.ReferenceItemId);
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.IsAssociated && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    string val = reader.ReadString();
                    if (val != null && val.Length > 0)
                    {
                        isAssociated = Boolean.Parse(val);                        
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.WebClientReadFormQueryString && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    webClientReadFormQueryString = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.WebClientEditFormQueryString && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    webClientEditFormQueryString = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.ConversationId && reader.NamespaceURI == Constants.TypesNamespace)
                {                    
                    // The conversation id is stored as an ItemId parsed under its own element
                    // name. It is read only and never written by ToXml.
                    conversationId = new ItemId(reader, Constants.ConversationId);
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.InReplyTo && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    inReplyTo = reader.ReadString();
                }
			    else if (reader.IsStartElement() && reader.LocalName == Constants.UniqueBody && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    uniqueBody = new Body(reader, Constants.UniqueBody);
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.EffectiveRights && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    effectiveRights = new EffectiveRights(reader);
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.LastModifiedName && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    lastModifiedName = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.LastModifiedTime && reader.NamespaceURI == Constants.TypesNamespace)
                {                    
                    string val = reader.ReadString();
                    lastModifiedTime = Util.ParseDateTime(val);                   
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.Flag && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    flag = new Flag(reader);
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.StoreEntryId && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    storeEntryId = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.ArchiveTag && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    archiveTag = new RetentionTag(reader);
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.PolicyTag && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    policyTag = new RetentionTag(reader);
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.RetentionDate && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    string val = reader.ReadString();
                    retentionDate = Util.ParseDateTime(val); 
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.Preview && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    preview = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.DisplayCc && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    string val = reader.ReadString();
                    if (val != null && val.Length > 0)
                    {
                        // DisplayCc arrives as a single string, which ParserUtil.GetStringArray
                        // turns into an array. Empty text leaves displayCc untouched.
                        displayCc = ParserUtil.GetStringArray(val);                        
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.DisplayTo && reader.NamespaceURI == Constants.TypesNamespace)
                {                    
                    string val = reader.ReadString();
                    if (val != null && val.Length > 0)
                    {
                        displayTo = ParserUtil.GetStringArray(val);                        
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.HasBeenSubmitted && reader.NamespaceURI == Constants.TypesNamespace)
                {                    
                    string val = reader.ReadString();
                    if (val != null && val.Length > 0)
                    {
                        hasBeenSubmitted = Boolean.Parse(val);                        
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.IsSubmitted && reader.NamespaceURI == Constants.TypesNamespace)
                {                    
                    string val = reader.ReadString();
                    if (val != null && val.Length > 0)
                    {                        
                        isSubmitted = Boolean.Parse(val);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.TextBody && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    textBody = new Body(reader, Constants.TextBody);
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.IconIndex && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    string val = reader.ReadString();
                    if (val != null && val.Length > 0)
                    {
                        iconIndex = ParserUtil.ParseIconIndex(val);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.ExtendedProperty && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    // The whole ExtendedProperty element is parsed first. Well-known MAPI tags are
                    // then mirrored into convenience fields before the property itself is stored.
                    ExtendedProperty property = new ExtendedProperty(reader);

                    // Only properties addressed by a MAPI property tag are mirrored. Both the tag
                    // and the type must match a known tag, so a matching tag number with a
                    // different type ends up only in extendedProperties.
                    if (property.PropertyPath is PropertyTag)
                    {
                        PropertyTag tag = (PropertyTag)property.PropertyPath;

                        if (tag.Type == MapiPropertyTag.PR_DISPLAY_NAME.Type && tag.Tag == MapiPropertyTag.PR_DISPLAY_NAME.Tag)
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
                            // A Body element of HTML type that has already been parsed takes
                            // priority, and the property value is then ignored. This branch
                            // depends on Body coming before the property in the XML; otherwise the
                            // base64 branch below runs.
                            if (body != null && body.Type == BodyType.Html)
                            {
                                html = body.Text;
                            }
                            else
                            {
                                string encoded = property.Value;

                                if (encoded != null && encoded.Length > 0)
                                {
                                    // The property value is base64 text. FromBase64String throws
                                    // FormatException on malformed input, and the decoded bytes
                                    // are read as UTF-8. Empty or null text leaves html unchanged.
                                    byte[] decodedBytes = Convert.FromBase64String(encoded);
                                    html = Encoding.UTF8.GetString(decodedBytes, 0, decodedBytes.Length);
                                }
                            }
                        }
                        else if (tag.Tag == MapiPropertyTag.PR_BODY.Tag && tag.Type == MapiPropertyTag.PR_BODY.Type)
                        {
                            text = property.Value;
                        }
                        else if (tag.Tag == MapiPropertyTag.PR_COMMENT.Tag && tag.Type == MapiPropertyTag.PR_COMMENT.Type)
                        {
                            comment = property.Value;
                        }
                    }

                    // Every parsed extended property is kept in document order, including the ones
                    // already copied into fields above.
                    extendedProperties.Add(property);
                }

				// Termination test, run after every dispatch. It matches the Message element in
				// the types namespace, either as an end tag or as an empty element.
				if (reader.LocalName == Constants.Message && reader.NamespaceURI == Constants.TypesNamespace && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                {
                    break;
                }

				// Advances by exactly one node. The branches above that call ReadString or a
				// nested parser have already moved the reader within or past their element before
				// this point.
				reader.Read();
			}
		}

        /// <summary>
        /// Builds the request element by string concatenation. Each field is written only when it
        /// holds a non-default value, and free text goes through Util.EncodeXml. The order of
        /// appends fixes the element order in the output, so a new element has to be inserted at
        /// its intended position. Parsed-only fields such as itemId, size, hasAttachments, sender
        /// and conversationId are never written.
        /// </summary>
        internal override string ToXml()
        {
            // The m: prefix on the root and the child tags taken from Constants all rely on
            // namespace declarations in the enclosing request document.
            string xml = "<m:ForwardItem>";

            if (itemClass != null)
            {
                xml += Constants.ItemClassStartTag + Util.EncodeXml(itemClass) + Constants.ItemClassEndTag;
            }

            if (subject != null)
            {
                xml += Constants.SubjectStartTag + Util.EncodeXml(subject) + Constants.SubjectEndTag;
            }

            // Sensitivity.None acts as the unset marker, so a None value omits the element
            // entirely. Importance follows the same rule below.
            if (sensitivity != Sensitivity.None)
            {
                xml += Constants.SensitivityStartTag + ParserUtil.SensitivityToString(sensitivity) + Constants.SensitivityEndTag;
            }

            // The body writes its own complete element, including its type, through Body.ToXml.
            if (body != null)
            {
                xml += body.ToXml();
            }

            if (categories.Count > 0)
            {
                xml += Constants.CategoriesStartTag;

                for (int i = 0; i < categories.Count; i++)
                {
                    // Null entries are skipped. A list holding only nulls still produces an empty
                    // Categories element, because the count test above counts the null entries
                    // too.
                    if (categories[i] != null)
                    {
                        xml += Constants.StringStartTag + Util.EncodeXml(categories[i]) + Constants.StringEndTag;
                    }
                }

                xml += Constants.CategoriesEndTag;
            }

            if (importance != Importance.None)
            {
                xml += Constants.ImportanceStartTag + ParserUtil.ImportanceToString(importance) + Constants.ImportanceEndTag;
            }

            // The display name and the comment are sent as MAPI extended properties built from the
            // stored strings. Neither has a dedicated element.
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

            // Each recipient list is written only when it is non-empty. Its mailboxes appear in
            // list order as Mailbox elements inside the container tag.
            if (toRecipients.Count > 0)
            {
                xml += Constants.ToRecipientsStartTag;

                for (int i = 0; i < toRecipients.Count; i++)
                {
                    xml += toRecipients[i].ToXml(Constants.MailboxElement);
                }

                xml += Constants.ToRecipientsEndTag;
            }

            if (ccRecipients.Count > 0)
            {
                xml += Constants.CcRecipientsStartTag;

                for (int i = 0; i < ccRecipients.Count; i++)
                {
                    xml += ccRecipients[i].ToXml(Constants.MailboxElement);
                }

                xml += Constants.CcRecipientsEndTag;
            }

            if (bccRecipients.Count > 0)
            {
                xml += Constants.BccRecipientsStartTag;

                for (int i = 0; i < bccRecipients.Count; i++)
                {
                    xml += bccRecipients[i].ToXml(Constants.MailboxElement);
                }

                xml += Constants.BccRecipientsEndTag;
            }

            // Only a true value produces an element, through a prebuilt constant. False writes
            // nothing, so the server never receives an explicit false.
            if (isReadReceiptRequested)
            {
                xml += Constants.IsReadReceiptRequestedTrue;
            }

            if (isDeliveryReceiptRequested)
            {
                xml += Constants.IsDeliveryReceiptRequestedTrue;
            }

            // From is wrapped in its own start and end tags, with the mailbox inside serialized as
            // a Mailbox element.
            if (from != null)
            {
                xml += Constants.FromStartTag + from.ToXml(Constants.MailboxElement) + Constants.FromEndTag;
            }

            // Without a reference id the output carries no link to the item being forwarded. The
            // public constructor is the usual way to set it.
            if (referenceItemId != null)
            {
                xml += referenceItemId.ToXml(Constants.ReferenceItemIdElement);
            }

            // The new body uses the NewBodyContent form, which is kept apart from the item's own
            // body written earlier.
            if (newBody != null)
            {
                xml += newBody.ToNewBodyContentXml();
            }

            // Stored extended properties follow in list order, after the display-name and comment
            // properties that were built above.
            for (int i = 0; i < extendedProperties.Count; i++)
            {
                xml += extendedProperties[i].ToString();
            }

            // The flag and the two retention tags are written only when set. Each retention tag is
            // given its element name, because the same RetentionTag type serves both ArchiveTag
            // and PolicyTag.
            if (flag != null)
            {
                xml += flag.ToXml();
            }

            if (archiveTag != null)
            {
                xml += archiveTag.ToXml(Constants.ArchiveTag);
            }

            if (policyTag != null)
            {
                xml += policyTag.ToXml(Constants.PolicyTag);
            }

            // DateTime.MinValue marks an unset date. Any later value is converted to UTC and
            // formatted with the invariant culture. For example, a Local value of 10:00 in a UTC+2
            // zone is written as 08:00. A value of Unspecified kind is treated as local by
            // ToUniversalTime.
            if (retentionDate.CompareTo(DateTime.MinValue) > 0)
            {
                xml += Constants.RetentionDateStartTag + retentionDate.ToUniversalTime().ToString(Constants.DateTimeFormat, CultureInfo.InvariantCulture) + Constants.RetentionDateEndTag;
            }

            xml += "</m:ForwardItem>";

            return xml;
        }

        /// <summary>
        /// Returns a System.String that represents the current ForwardItem.
        /// </summary>
        /// <returns>A System.String that represents the current ForwardItem.</returns>
        public override string ToString()
        {
            // The subject is used when it is set, even if it is empty. A null subject falls back
            // to the base class's ToString.
            if (subject != null)
            {
                return subject;
            }

            return base.ToString();
        }
    }
}
