/*
 * Turns a reply-to-item XML element into an object and back again. The internal reader constructor
 * passes a positioned XmlTextReader to Parse, which steps forward node by node and fills the
 * inherited MessageResponse fields from each child element it recognises. ToXml later writes a
 * fixed subset of those same fields into a new t:ReplyToItem string, leaving out any that are
 * unset. Extended properties whose tag and type match known MAPI tags are also copied into
 * dedicated fields such as the display name or HTML body. The public constructors build an object
 * for sending, where the reference item ID names the item being replied to.
 */
using System;
using System.Xml;

namespace Independentsoft.Exchange
{
    /// <summary>
    /// Represents a reply to an item.
    /// </summary>
    public class ReplyItem : MessageResponse
    {
        /// <summary>
        /// Initializes a new instance of the ReplyItem class.
        /// </summary>
        public ReplyItem()
        {
        }

        /// <summary>
        /// Initializes a new instance of the ReplyItem class.
        /// </summary>
        /// <param name="referenceItemId">The ID of the item to reply to.</param>
        public ReplyItem(ItemId referenceItemId)
        {
            // Only the reference ID is set here; ToXml writes it as a t:ReferenceItemId element,
            // and every other field keeps its default until assigned.
            this.referenceItemId = referenceItemId;
        }

        /// <summary>
        /// Used when reading a response; the reader must already sit on or inside the reply
        /// element, because Parse stops only when it meets the matching end (or empty) ReplyToItem
        /// node.
        /// </summary>
        internal ReplyItem(XmlTextReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Dispatches on the current node's local name and namespace, then advances one node per
        /// pass. Each branch consumes its element through ReadString or a nested constructor, so
        /// the following Read moves past it. Child elements it does not recognise are read over
        /// without effect. The collections receive Add calls with no null check, so they must
        /// already exist when this runs.
        /// </summary>
        private void Parse(XmlTextReader reader)
        {
            // Loop exit is decided by the ReplyToItem test at the bottom, not by the loop
            // condition, so that test must keep matching the element the reader was positioned on.
            while (true)
            {
                // Matching needs both the local name and the namespace, so an element with the
                // right name in another namespace is skipped.
                if (reader.IsStartElement() && reader.LocalName == Element.t + Property.ItemId && reader.NamespaceURI == Namespace.t)
                {
                    itemId = new ItemId(reader, Element.t + Property.ItemId);
                }
                else if (reader.IsStartElement() && reader.LocalName == Element.t + Property.ParentFolderId && reader.NamespaceURI == Namespace.t)
                {
                    parentFolderId = new FolderId(reader, Element.t + Property.ParentFolderId);
                }
                else if (reader.IsStartElement() && reader.LocalName == Element.t + Property.ItemClass && reader.NamespaceURI == Namespace.t)
                {
                    // ReadString returns the element's text content; plain string fields keep an
                    // empty string when the element is empty.
                    itemClass = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == Element.t + Property.Subject && reader.NamespaceURI == Namespace.t)
                {
                    subject = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == Element.t + Property.MimeContent && reader.NamespaceURI == Namespace.t)
                {
                    // The MIME content arrives as a single text value and is wrapped as-is, with
                    // no decoding at this point.
                    mimeContent = new MimeContent(reader.ReadString());

                }
                else if (reader.IsStartElement() && reader.LocalName == Element.t + Property.Sensitivity && reader.NamespaceURI == Namespace.t)
                {
                    string value = reader.ReadString();

                    // An empty element leaves the enum at its default rather than calling the
                    // parser on an empty string.
                    if (value != null && value.Length > 0)
                    {
                        sensitivity = EnumUtil.ParseSensitivity(value);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == Element.t + Property.Body && reader.NamespaceURI == Namespace.t)
                {
                    body = new Body(reader);
                }
                else if (reader.IsStartElement() && reader.LocalName == Element.t + Property.Attachments && reader.NamespaceURI == Namespace.t)
                {
                    // Reads child nodes until the closing Attachments tag is reached. For an empty
                    // <t:Attachments/> the condition is already true on entry, so nothing is
                    // added. Children that are neither file nor item attachments are read over.
                    while (!(reader.LocalName == Element.t + Property.Attachments && reader.NamespaceURI == Namespace.t && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement)))
                    {
                        if (reader.IsStartElement() && reader.LocalName == Element.t + Property.FileAttachment && reader.NamespaceURI == Namespace.t)
                        {
                            // The attachment constructor reads its own element from the reader,
                            // and the Read at the bottom of this inner loop then moves to the next
                            // sibling.
                            FileAttachmentInfo fileAttachment = new FileAttachmentInfo(reader);
                            attachments.Add(fileAttachment);
                        }
                        else if (reader.IsStartElement() && reader.LocalName == Element.t + Property.ItemAttachment && reader.NamespaceURI == Namespace.t)
                        {
                            ItemAttachmentInfo itemAttachment = new ItemAttachmentInfo(reader);
                            attachments.Add(itemAttachment);
                        }

                        reader.Read();
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == Element.t + Property.Size && reader.NamespaceURI == Namespace.t)
                {
                    string value = reader.ReadString();

                    if (value != null && value.Length > 0)
                    {
                        // Int32.Parse throws a FormatException on a non-numeric value and an
                        // OverflowException above Int32.MaxValue; only an empty value is skipped.
                        size = Int32.Parse(value);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == Element.t + Property.Categories && reader.NamespaceURI == Namespace.t)
                {
                    // The same end-tag loop as for attachments; each t:String child becomes one
                    // category, kept in document order and including duplicates.
                    while (!(reader.LocalName == Element.t + Property.Categories && reader.NamespaceURI == Namespace.t && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement)))
                    {
                        if (reader.IsStartElement() && reader.LocalName == Element.t + Property.String && reader.NamespaceURI == Namespace.t)
                        {
                            // An empty <t:String/> gives an empty string, which is still added to
                            // the list.
                            string value = reader.ReadString();

                            categories.Add(value);
                        }

                        reader.Read();
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == Element.t + Property.Importance && reader.NamespaceURI == Namespace.t)
                {
                    string value = reader.ReadString();

                    if (value != null && value.Length > 0)
                    {
                        importance = EnumUtil.ParseImportance(value);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == Element.t + Property.DateTimeSent && reader.NamespaceURI == Namespace.t)
                {
                    string value = reader.ReadString();
                    // Unlike the numeric and boolean branches, there is no empty check here, so an
                    // empty element is handed to Encoder.ParseDateTime unchanged.
                    dateTimeSent = Encoder.ParseDateTime(value);
                }
                else if (reader.IsStartElement() && reader.LocalName == Element.t + Property.IsSubmitted && reader.NamespaceURI == Namespace.t)
                {
                    string value = reader.ReadString();

                    if (value != null && value.Length > 0)
                    {
                        // Boolean.Parse accepts "true" or "false" in any letter case and throws a
                        // FormatException for other text such as "1".
                        isSubmitted = Boolean.Parse(value);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == Element.t + Property.InReplyTo && reader.NamespaceURI == Namespace.t)
                {
                    inReplyTo = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == Element.t + Property.ReminderDueBy && reader.NamespaceURI == Namespace.t)
                {
                    string value = reader.ReadString();
                    reminderDueBy = Encoder.ParseDateTime(value);
                }
                else if (reader.IsStartElement() && reader.LocalName == Element.t + Property.ReminderIsSet && reader.NamespaceURI == Namespace.t)
                {
                    string value = reader.ReadString();

                    if (value != null && value.Length > 0)
                    {
                        reminderIsSet = Boolean.Parse(value);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == Element.t + Property.ReminderMinutesBeforeStart && reader.NamespaceURI == Namespace.t)
                {
                    string value = reader.ReadString();

                    if (value != null && value.Length > 0)
                    {
                        reminderMinutesBeforeStart = Int32.Parse(value);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == Element.t + Property.ToRecipients && reader.NamespaceURI == Namespace.t)
                {
                    // To, Cc and Bcc are read by identical loops, and each t:Mailbox child is
                    // appended to its own list in document order.
                    while (!(reader.LocalName == Element.t + Property.ToRecipients && reader.NamespaceURI == Namespace.t && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement)))
                    {
                        if (reader.IsStartElement() && reader.LocalName == Element.t + Property.Mailbox && reader.NamespaceURI == Namespace.t)
                        {
                            // Mailbox reads its element from the same reader, which must be left
                            // where the following Read can move on to the next child.
                            Mailbox mailbox = new Mailbox(reader);
                            toRecipients.Add(mailbox);
                        }

                        reader.Read();
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == Element.t + Property.CcRecipients && reader.NamespaceURI == Namespace.t)
                {
                    while (!(reader.LocalName == Element.t + Property.CcRecipients && reader.NamespaceURI == Namespace.t && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement)))
                    {
                        if (reader.IsStartElement() && reader.LocalName == Element.t + Property.Mailbox && reader.NamespaceURI == Namespace.t)
                        {
                            Mailbox mailbox = new Mailbox(reader);
                            ccRecipients.Add(mailbox);
                        }

                        reader.Read();
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == Element.t + Property.BccRecipients && reader.NamespaceURI == Namespace.t)
                {
                    while (!(reader.LocalName == Element.t + Property.BccRecipients && reader.NamespaceURI == Namespace.t && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement)))
                    {
                        if (reader.IsStartElement() && reader.LocalName == Element.t + Property.Mailbox && reader.NamespaceURI == Namespace.t)
                        {
                            Mailbox mailbox = new Mailbox(reader);
                            bccRecipients.Add(mailbox);
                        }

                        reader.Read();
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == Element.t + Property.IsReadReceiptRequested && reader.NamespaceURI == Namespace.t)
                {
                    string value = reader.ReadString();

                    if (value != null && value.Length > 0)
                    {
                        isReadReceiptRequested = Boolean.Parse(value);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == Element.t + Property.IsDeliveryReceiptRequested && reader.NamespaceURI == Namespace.t)
                {
                    string value = reader.ReadString();

                    if (value != null && value.Length > 0)
                    {
                        isDeliveryReceiptRequested = Boolean.Parse(value);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == Element.t + Property.NewBodyContent && reader.NamespaceURI == Namespace.t)
                {
                    // NewBodyContent is parsed like Body but stored separately; ToXml writes it
                    // with ToNewBodyContentXml instead of the regular body serialiser.
                    newBodyContent = new Body(reader);
                }
                else if (reader.IsStartElement() && reader.LocalName == Element.t + Property.From && reader.NamespaceURI == Namespace.t)
                {
                    // From, ReceivedBy and ReceivedRepresenting each hold a single mailbox, so a
                    // repeated element replaces the earlier value.
                    from = new Mailbox(reader);
                }
                else if (reader.IsStartElement() && reader.LocalName == Element.t + Property.ReceivedBy && reader.NamespaceURI == Namespace.t)
                {
                    receivedBy = new Mailbox(reader);
                }
                else if (reader.IsStartElement() && reader.LocalName == Element.t + Property.ReceivedRepresenting && reader.NamespaceURI == Namespace.t)
                {
                    receivedRepresenting = new Mailbox(reader);
                }
                else if (reader.IsStartElement() && reader.LocalName == Element.t + Property.ReferenceItemId && reader.NamespaceURI == Namespace.t)
                {
                    // The second argument tells ItemId which element name it is reading, which
                    // lets one class serve ItemId, ReferenceItemId and ConversationId.
                    referenceItemId = new ItemId(reader, Element.t + Property.ReferenceItemId);
                }
                else if (reader.IsStartElement() && reader.LocalName == Element.t + Property.IsAssociated && reader.NamespaceURI == Namespace.t)
                {
                    string value = reader.ReadString();

                    if (value != null && value.Length > 0)
                    {
                        isAssociated = Boolean.Parse(value);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == Element.t + Property.WebClientReadFormQueryString && reader.NamespaceURI == Namespace.t)
                {
                    webClientReadFormQueryString = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == Element.t + Property.WebClientEditFormQueryString && reader.NamespaceURI == Namespace.t)
                {
                    webClientEditFormQueryString = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == Element.t + Property.ConversationId && reader.NamespaceURI == Namespace.t)
                {
                    // The conversation ID is held in an ItemId object read from the ConversationId
                    // element.
                    conversationId = new ItemId(reader, Element.t + Property.ConversationId);
                }
                else if (reader.IsStartElement() && reader.LocalName == Element.t + Property.Culture && reader.NamespaceURI == Namespace.t)
                {
                    culture = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == Element.t + Property.UniqueBody && reader.NamespaceURI == Namespace.t)
                {
                    // UniqueBody and TextBody use the Body constructor that takes the element
                    // name, whereas Body and NewBodyContent use the one-argument form.
                    uniqueBody = new Body(reader, Element.t + Property.UniqueBody);
                }
                else if (reader.IsStartElement() && reader.LocalName == Element.t + Property.EffectiveRights && reader.NamespaceURI == Namespace.t)
                {
                    effectiveRights = new EffectiveRights(reader);
                }
                else if (reader.IsStartElement() && reader.LocalName == Element.t + Property.LastModifiedName && reader.NamespaceURI == Namespace.t)
                {
                    lastModifiedName = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == Element.t + Property.LastModifiedTime && reader.NamespaceURI == Namespace.t)
                {
                    string value = reader.ReadString();
                    lastModifiedTime = Encoder.ParseDateTime(value);
                }
                else if (reader.IsStartElement() && reader.LocalName == Element.t + Property.Flag && reader.NamespaceURI == Namespace.t)
                {
                    flag = new Flag(reader);
                }
                else if (reader.IsStartElement() && reader.LocalName == Element.t + Property.StoreEntryId && reader.NamespaceURI == Namespace.t)
                {
                    storeEntryId = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == Element.t + Property.PolicyTag && reader.NamespaceURI == Namespace.t)
                {
                    policyTag = new RetentionTag(reader);
                }
                else if (reader.IsStartElement() && reader.LocalName == Element.t + Property.ArchiveTag && reader.NamespaceURI == Namespace.t)
                {
                    archiveTag = new RetentionTag(reader);
                }
                else if (reader.IsStartElement() && reader.LocalName == Element.t + Property.ExpirationTime && reader.NamespaceURI == Namespace.t)
                {
                    string value = reader.ReadString();
                    // The ExpirationTime element is stored in expirationDate, which ToXml reads
                    // back when writing the same element name.
                    expirationDate = Encoder.ParseDateTime(value);
                }
                else if (reader.IsStartElement() && reader.LocalName == Element.t + Property.Preview && reader.NamespaceURI == Namespace.t)
                {
                    preview = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == Element.t + Property.FlagStatus && reader.NamespaceURI == Namespace.t)
                {
                    string value = reader.ReadString();

                    if (value != null && value.Length > 0)
                    {
                        flagStatus = EnumUtil.ParseFlagStatus(value);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == Element.t + Property.ConversationFlagStatus && reader.NamespaceURI == Namespace.t)
                {
                    string value = reader.ReadString();

                    if (value != null && value.Length > 0)
                    {
                        conversationFlagStatus = EnumUtil.ParseFlagStatus(value);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == Element.t + Property.IsFromMe && reader.NamespaceURI == Namespace.t)
                {
                    string value = reader.ReadString();

                    if (value != null && value.Length > 0)
                    {
                        isFromMe = Boolean.Parse(value);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == Element.t + Property.IsResend && reader.NamespaceURI == Namespace.t)
                {
                    string value = reader.ReadString();

                    if (value != null && value.Length > 0)
                    {
                        isResend = Boolean.Parse(value);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == Element.t + Property.TextBody && reader.NamespaceURI == Namespace.t)
                {
                    textBody = new Body(reader, Element.t + Property.TextBody);
                }
                else if (reader.IsStartElement() && reader.LocalName == Element.t + Property.IconIndex && reader.NamespaceURI == Namespace.t)
                {
                    string value = reader.ReadString();

                    if (value != null && value.Length > 0)
                    {
                        iconIndex = EnumUtil.ParseIconIndex(value);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == Element.t + Property.ExtendedProperty && reader.NamespaceURI == Namespace.t)
                {
                    // Every extended property is kept in the extendedProperties list whatever its
                    // tag, and some are also copied into dedicated fields below.
                    ExtendedProperty extendedProperty = new ExtendedProperty(reader);

                    // Only properties addressed by a property tag are mapped; any other
                    // PropertyPath kind goes only into the list.
                    if (extendedProperty.PropertyPath is PropertyTag)
                    {
                        PropertyTag propertyTag = (PropertyTag)extendedProperty.PropertyPath;

                        // A match requires both the tag and the type, so a property with the right
                        // tag but a different type is not mapped.
                        if (propertyTag.Tag == MapiPropertyTag.PR_DISPLAY_NAME.Tag && propertyTag.Type == MapiPropertyTag.PR_DISPLAY_NAME.Type)
                        {
                            displayName = extendedProperty.Value;
                        }
                        else if (propertyTag.Tag == MapiPropertyTag.PR_ENTRYID.Tag && propertyTag.Type == MapiPropertyTag.PR_ENTRYID.Type)
                        {
                            entryId = extendedProperty.Value;
                        }
                        else if (propertyTag.Tag == MapiPropertyTag.PR_SEARCH_KEY.Tag && propertyTag.Type == MapiPropertyTag.PR_SEARCH_KEY.Type)
                        {
                            searchKey = extendedProperty.Value;
                        }
                        else if (propertyTag.Tag == MapiPropertyTag.PR_HTML.Tag && propertyTag.Type == MapiPropertyTag.PR_HTML.Type)
                        {
                            // If a Body element already parsed as HTML, its text is used and the
                            // property value is ignored. This depends on document order: when the
                            // Body element comes after this property, the Base64 branch runs
                            // instead.
                            if (body != null && body.Type == BodyType.Html)
                            {
                                htmlBody = body.Text;
                            }
                            else
                            {
                                string value = extendedProperty.Value;

                                if (value != null && value.Length > 0)
                                {
                                    // The value is treated as Base64 and decoded as UTF-8. An
                                    // empty value leaves htmlBody unchanged, while text that is
                                    // not valid Base64 makes FromBase64String throw a
                                    // FormatException.
                                    byte[] decoded = System.Convert.FromBase64String(value);

                                    htmlBody = System.Text.Encoding.UTF8.GetString(decoded, 0, decoded.Length);
                                }
                            }
                        }
                        else if (propertyTag.Tag == MapiPropertyTag.PR_BODY.Tag && propertyTag.Type == MapiPropertyTag.PR_BODY.Type)
                        {
                            plainTextBody = extendedProperty.Value;
                        }
                        else if (propertyTag.Tag == MapiPropertyTag.PR_COMMENT.Tag && propertyTag.Type == MapiPropertyTag.PR_COMMENT.Type)
                        {
                            comment = extendedProperty.Value;
                        }
                    }

                    // Added after the mapping above, so properties copied into dedicated fields
                    // still appear in the list as well.
                    extendedProperties.Add(extendedProperty);
                }

                // This check follows each dispatch, so it also sees an empty <t:ReplyToItem/> at
                // once and stops without reading past it.
                if (reader.LocalName == Element.t + Property.ReplyToItem && reader.NamespaceURI == Namespace.t && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                {
                    break;
                }

                // Moves one node forward; elements consumed by a branch above have already left
                // the reader on their end tag or on the next node.
                reader.Read();
            }
        }

        /// <summary>
        /// Builds the element by string concatenation in a fixed order: item class, subject,
        /// sensitivity, body, categories, importance, MAPI-backed fields, recipients, receipt
        /// flags, sender, reference ID, new body, extended properties, flag, retention tags,
        /// expiration. Null references, empty lists, None enums, false booleans and an unset date
        /// are left out entirely.
        /// </summary>
        internal override string ToXml()
        {
            // The prefixes are written into each tag name and no namespace declaration is added,
            // so the result only works inside a document that binds the t prefix.
            string xml = "<t:ReplyToItem>";

            if (itemClass != null)
            {
                // Text values pass through Encoder.EncodeXml before insertion, unlike the enum
                // values, which come from EnumUtil.GetValue.
                xml = xml + "<t:ItemClass>" + Encoder.EncodeXml(itemClass) + "</t:ItemClass>";
            }

            if (subject != null)
            {
                xml = xml + "<t:Subject>" + Encoder.EncodeXml(subject) + "</t:Subject>";
            }

            // Sensitivity.None means "not set" here and produces no element.
            if (sensitivity != Sensitivity.None)
            {
                xml = xml + "<t:Sensitivity>" + EnumUtil.GetValue(sensitivity) + "</t:Sensitivity>";
            }

            if (body != null)
            {
                xml += body.ToXml();
            }

            // An empty category list writes no Categories element at all, rather than an empty
            // one.
            if (categories.Count > 0)
            {
                xml += "<t:Categories>";
                int counter = 0;

                while (counter < categories.Count)
                {

                    // Null entries are skipped. For example, categories ["A", null, "B"] give one
                    // Categories element holding two String children, "A" and "B".
                    if (categories[counter] != null)
                    {
                        xml = xml + "<t:String>" + Encoder.EncodeXml(categories[counter]) + "</t:String>";
                    }
                    counter++;
                }
                xml += "</t:Categories>";
            }

            if (importance != Importance.None)
            {
                xml = xml + "<t:Importance>" + EnumUtil.GetValue(importance) + "</t:Importance>";
            }

            // The display name and comment have no element of their own here, so each is wrapped
            // in a new ExtendedProperty built from its MAPI tag and written in that form.
            if (displayName != null)
            {
                ExtendedProperty displayNameExtendedProperty = new ExtendedProperty(MapiPropertyTag.PR_DISPLAY_NAME, displayName);
                xml += displayNameExtendedProperty.ToString();
            }

            if (comment != null)
            {
                ExtendedProperty commentExtendedProperty = new ExtendedProperty(MapiPropertyTag.PR_COMMENT, comment);
                xml += commentExtendedProperty.ToString();
            }

            // Each recipient list is written only when non-empty, and each mailbox is written
            // under the element name t:Mailbox, matching what Parse reads.
            if (toRecipients.Count > 0)
            {
                xml += "<t:ToRecipients>";

                for (int i = 0; i < toRecipients.Count; i++)
                {
                    xml += toRecipients[i].ToXml("t:Mailbox");
                }

                xml += "</t:ToRecipients>";
            }

            if (ccRecipients.Count > 0)
            {
                xml += "<t:CcRecipients>";

                for (int i = 0; i < ccRecipients.Count; i++)
                {
                    xml += ccRecipients[i].ToXml("t:Mailbox");
                }

                xml += "</t:CcRecipients>";
            }

            if (bccRecipients.Count > 0)
            {
                xml += "<t:BccRecipients>";

                for (int i = 0; i < bccRecipients.Count; i++)
                {
                    xml += bccRecipients[i].ToXml("t:Mailbox");
                }

                xml += "</t:BccRecipients>";
            }

            // Receipt flags are written only when true, so false and "not set" produce the same
            // output.
            if (isReadReceiptRequested != false)
            {
                xml += "<t:IsReadReceiptRequested>true</t:IsReadReceiptRequested>";
            }

            if (isDeliveryReceiptRequested != false)
            {
                xml += "<t:IsDeliveryReceiptRequested>true</t:IsDeliveryReceiptRequested>";
            }

            if (from != null)
            {
                // From wraps a single mailbox in its own element, unlike the recipient lists,
                // which wrap several.
                xml = xml + "<t:From>" + from.ToXml("t:Mailbox") + "</t:From>";
            }

            // ItemId writes itself under the element name passed in, here t:ReferenceItemId.
            if (referenceItemId != null)
            {
                xml += referenceItemId.ToXml("t:ReferenceItemId");
            }

            if (newBodyContent != null)
            {
                // Uses the new-body-content serialiser, so its output can differ from body.ToXml
                // above.
                xml += newBodyContent.ToNewBodyContentXml();
            }

            // Writes every stored extended property in list order through its ToString, including
            // any that Parse also mapped into fields.
            for (int i = 0; i < extendedProperties.Count; i++)
            {
                xml += extendedProperties[i].ToString();
            }

            if (flag != null)
            {
                xml += flag.ToXml();
            }

            if (policyTag != null)
            {
                // The same RetentionTag type serves both tags, and the name passed in selects
                // which element it writes.
                xml += policyTag.ToXml("PolicyTag");
            }

            if (archiveTag != null)
            {
                xml += archiveTag.ToXml("ArchiveTag");
            }

            // DateTime.MinValue is the default, so only a later value counts as set and is
            // written.
            if (expirationDate.CompareTo(DateTime.MinValue) > 0)
            {
                // The value is converted to UTC and formatted with the invariant culture, so the
                // result ends in Z whatever the local zone. The format has no fractional seconds,
                // so any milliseconds are dropped.
                xml = xml + "<t:ExpirationTime>" + expirationDate.ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ssZ", System.Globalization.CultureInfo.InvariantCulture) + "</t:ExpirationTime>";
            }

            xml += "</t:ReplyToItem>";

            return xml;
        }

        /// <summary>
        /// Gives the subject when one is set; otherwise falls back to the base class's string.
        /// </summary>
        public override string ToString()
        {
            if (subject != null)
            {
                return subject;
            }

            return base.ToString();
        }
    }
}
