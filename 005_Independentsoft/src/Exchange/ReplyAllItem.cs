/*
 * Turns one reply-all message between an XML reader and an XML string, in both directions. The
 * reader constructor walks forward one node at a time and matches each start tag by local name and
 * the types namespace. Scalar values are read straight from text, while nested objects and lists
 * are handed to their own parsers or to inner loops. Extended properties are all kept, and a few
 * known MAPI tags are also copied into named fields. ToXml writes back only the fields that are
 * set, in a fixed order, inside a w:ReplyAllItem wrapper. It writes t: elements without declaring
 * that prefix, so the surrounding request has to bind it.
 */
using System;
using System.Xml;
using System.Text;

namespace Independentsoft.Exchange
{
    /// <summary>
    /// A message response whose state lives in fields of the base class; this class adds parsing,
    /// serialization and a subject-based ToString.
    /// </summary>
    public class ReplyAllItem : MessageResponse
    {
        /// <summary>
        /// Leaves every field at its base-class default, so ToXml writes an empty wrapper until
        /// properties are set.
        /// </summary>
        public ReplyAllItem() 
        {  
        }

        /// <summary>
        /// Sets only the reference id, which ToXml writes as t:ReferenceItemId; all other fields
        /// keep their defaults.
        /// </summary>
        public ReplyAllItem(ItemId referenceItemId) 
        {
            this.referenceItemId = referenceItemId;
        }
 
        /// <summary>
        /// The reader must sit on or before the ReplyAllItem start tag, and the constructor returns
        /// once it sees that element's end tag. For an empty &lt;ReplyAllItem/&gt;, the first pass
        /// finds a start tag with no matching child name, the end check sees IsEmptyElement, and it
        /// returns without reading further.
        /// </summary>
        internal ReplyAllItem(XmlTextReader reader)
        {    
            // Each pass does three things in order: handle the current node if it is a known start
            // tag, test for the closing ReplyAllItem, then advance one node.
            while (true)
            {           
                if(reader.IsStartElement())
                {
                    // Both the local name and the namespace must match, so an element with the
                    // same name in another namespace falls through to Read and is passed over.
                    if(reader.LocalName == "ItemId" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                    {
                        // The ItemId parser gets the reader on the start tag along with the
                        // element name it was found under.
                        itemId = new ItemId(reader, "ItemId");
                    }
                    else if(reader.LocalName == "ParentFolderId" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                    {
                        parentFolderId = new FolderId(reader, "ParentFolderId");
                    }
                    else if(reader.LocalName == "ItemClass" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                    {
                        // ReadString returns the element's text, which is an empty string for an
                        // empty element, so itemClass becomes "" rather than null in that case.
                        itemClass = reader.ReadString();
                    }
                    else if(reader.LocalName == "Subject" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                    {
                        subject = reader.ReadString();
                    }
                    else if(reader.LocalName == "MimeContent" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                    {
                        // The raw element text is wrapped as MIME content without being decoded
                        // here.
                        mimeContent = new MimeContent(reader.ReadString());
                    }
                    else if(reader.LocalName == "Sensitivity" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                    {
                        String str = reader.ReadString();
                        // Empty or missing text leaves sensitivity unchanged rather than handing
                        // an empty string to the parser.
                        if (str != null && str.Length > 0)
                        {
                            sensitivity = Util.ParseSensitivity(str);
                        }
                    }
                    else if(reader.LocalName == "Body" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                    {
                        body = new Body(reader);
                    }
                    else if(reader.LocalName == "Attachments" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                    {
                        // Inner loop over the attachment list; on its first pass the reader is
                        // still on the Attachments start tag, so an empty <Attachments/> breaks at
                        // once.
                        while(true)
                        {
                            if(reader.IsStartElement())
                            {
                                if(reader.LocalName == "FileAttachment" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                                {
                                    FileAttachmentInfo attachment = new FileAttachmentInfo(reader);
                                    // File and item attachments share one list and are added in
                                    // document order.
                                    attachments.Add(attachment);
                                }
                                else if(reader.LocalName == "ItemAttachment" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                                {
                                    ItemAttachmentInfo itemAttachmentInfo = new ItemAttachmentInfo(reader);
                                    attachments.Add(itemAttachmentInfo);
                                }
                            }

                            // Breaking here leaves the reader on the Attachments end tag. The
                            // outer loop's end check does not match that name, and its Read moves
                            // past the tag.
                            if(reader.LocalName == "Attachments" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types" && (reader.NodeType == System.Xml.XmlNodeType.EndElement || reader.IsEmptyElement == true))
                            {
                                break;
                            }
                            reader.Read();
                        } 
                    }
                    else if(reader.LocalName == "Size" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                    {
                        string str = reader.ReadString();
                        if (str != null && str.Length > 0)
                        {
                            // Int32.Parse throws on non-numeric text or out-of-range values, for
                            // example "2147483648", one past Int32.MaxValue.
                            size = Int32.Parse(str);
                        }
                    }
                    else if(reader.LocalName == "Recipients" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                    {
                        // Same scan pattern as Attachments, except that each Address child is kept
                        // as plain text rather than parsed into an object.
                        while(true)
                        {
                            if(reader.IsStartElement())
                            {
                                if(reader.LocalName == "Address" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                                {
                                    string recipient = reader.ReadString();
                                    // Addresses are stored as strings, in document order.
                                    recipients.Add(recipient);
                                }
                            }

                            if(reader.LocalName == "Recipients" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types" && (reader.NodeType == System.Xml.XmlNodeType.EndElement || reader.IsEmptyElement == true))
                            {
                                break;
                            }
                            reader.Read();
                        } 
                    }
                    else if(reader.LocalName == "Importance" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                    {
                        // Empty text leaves importance at its previous value, the same as for
                        // Sensitivity.
                        String str = reader.ReadString();
                        if (str != null && str.Length > 0)
                        {
                            importance = Util.ParseImportance(str);
                        }
                    }
                    else if(reader.LocalName == "DateTimeReceived" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                    {
                        string str = reader.ReadString();
                        // The date text goes straight to DateTimeParser, which decides how the
                        // time zone and format are read.
                        dateTimeReceived = DateTimeParser.Parse(str);
                    }
                    else if(reader.LocalName == "HasAttachments" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                    {
                        String str = reader.ReadString();
                        if (str != null && str.Length > 0)
                        {
                            // bool.Parse accepts "true" or "false" in any letter case, but throws
                            // a FormatException for text such as "1".
                            hasAttachments = bool.Parse(str);
                        }
                    }
                    else if(reader.LocalName == "ReminderDueBy" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                    {
                        string str = reader.ReadString();
                        reminderDueBy = DateTimeParser.Parse(str);
                    }
                    else if(reader.LocalName == "IsReminderSet" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                    {
                        String str = reader.ReadString();
                        if (str != null && str.Length > 0)
                        {
                            isReminderSet = bool.Parse(str);
                        }
                    }
                    else if(reader.LocalName == "ReminderMinutesBeforeStart" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                    {
                        String str = reader.ReadString();
                        if (str != null && str.Length > 0)
                        {
                            // An empty element keeps the previous minute count; non-numeric text
                            // throws, as with Size.
                            reminderMinutesBeforeStart = Int32.Parse(str);
                        }
                    }
                    else if(reader.LocalName == "Culture" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                    {
                        culture = reader.ReadString();
                    }
                    else if(reader.LocalName == "ToRecipients" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                    {
                        // Each Mailbox child is parsed by the Mailbox reader constructor, and the
                        // scan stops at the ToRecipients end tag or at an empty ToRecipients
                        // element.
                        while(true)
                        {
                            if(reader.IsStartElement())
                            {
                                if(reader.LocalName == "Mailbox" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                                {
                                    Mailbox toRecipient = new Mailbox(reader);
                                    toRecipients.Add(toRecipient);
                                }
                            }

                            if(reader.LocalName == "ToRecipients" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types" && (reader.NodeType == System.Xml.XmlNodeType.EndElement || reader.IsEmptyElement == true))
                            {
                                break;
                            }
                            reader.Read();
                        } 
                    }
                    else if(reader.LocalName == "CcRecipients" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                    {
                        // Same scan as ToRecipients, but collecting into ccRecipients.
                        while(true)
                        {
                            if(reader.IsStartElement())
                            {
                                if(reader.LocalName == "Mailbox" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                                {
                                    Mailbox ccRecipient = new Mailbox(reader);
                                    ccRecipients.Add(ccRecipient);
                                }
                            }

                            if(reader.LocalName == "CcRecipients" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types" && (reader.NodeType == System.Xml.XmlNodeType.EndElement || reader.IsEmptyElement == true))
                            {
                                break;
                            }
                            reader.Read();
                        } 
                    }
                    else if(reader.LocalName == "BccRecipients" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                    {
                        // Same scan again, this time for blind-copy recipients.
                        while(true)
                        {
                            if(reader.IsStartElement())
                            {
                                if(reader.LocalName == "Mailbox" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                                {
                                    Mailbox bccRecipient = new Mailbox(reader);
                                    bccRecipients.Add(bccRecipient);
                                }
                            }

                            if(reader.LocalName == "BccRecipients" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types" && (reader.NodeType == System.Xml.XmlNodeType.EndElement || reader.IsEmptyElement == true))
                            {
                                break;
                            }
                            reader.Read();
                        } 
                    }
                    else if(reader.LocalName == "IsReadReceiptRequested" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                    {
                        String str = reader.ReadString();
                        if (str != null && str.Length > 0)
                        {
                            isReadReceiptRequested = bool.Parse(str);
                        }
                    }
                    else if(reader.LocalName == "IsDeliveryReceiptRequested" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                    {
                        String str = reader.ReadString();
                        if (str != null && str.Length > 0)
                        {
                            isDeliveryReceiptRequested = bool.Parse(str);
                        }
                    }
                    else if(reader.LocalName == "NewBodyContent" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                    {
                        // NewBodyContent uses the same Body reader as Body, but ToXml writes it
                        // back through ToNewBodyContentXml.
                        newBodyContent = new Body(reader);
                    }
                    else if(reader.LocalName == "From" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                    {
                        // From, Sender and ReceivedBy are each parsed as a single Mailbox; only
                        // From is written back by ToXml.
                        from = new Mailbox(reader);
                    }
                    else if(reader.LocalName == "Sender" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                    {
                        sender = new Mailbox(reader);
                    }
                    else if(reader.LocalName == "ReceivedBy" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                    {
                        receivedBy = new Mailbox(reader);
                    }
                    else if(reader.LocalName == "ReferenceItemId" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                    {
                        // Read from the stream, this id is what ToXml later writes as
                        // t:ReferenceItemId.
                        referenceItemId = new ItemId(reader, "ReferenceItemId");
                    }
                    else if(reader.LocalName == "IsAssociated" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                    {
                        String str = reader.ReadString();
                        if (str != null && str.Length > 0)
                        {
                            isAssociated = bool.Parse(str);
                        }
                    }
                    else if(reader.LocalName == "WebClientReadFormQueryString" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                    {
                        webClientReadFormQueryString = reader.ReadString();
                    }
                    else if(reader.LocalName == "WebClientEditFormQueryString" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                    {
                        webClientEditFormQueryString = reader.ReadString();
                    }
                    else if(reader.LocalName == "ConversationId" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                    {
                        conversationId = new ItemId(reader, "ConversationId");
                    }
                    else if(reader.LocalName == "ConversationIndex" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                    {
                        conversationIndex = reader.ReadString();
                    }
                    else if(reader.LocalName == "ReferenceBody" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                    {
                        // ReferenceBody and TextBody use the Body overload that also takes the
                        // element name.
                        referenceBody = new Body(reader, "ReferenceBody");
                    }
                    else if(reader.LocalName == "EffectiveRights" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                    {
                        effectiveRights = new EffectiveRights(reader);
                    }
                    else if(reader.LocalName == "LastModifiedName" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                    {
                        lastModifiedName = reader.ReadString();
                    }
                    else if(reader.LocalName == "LastModifiedTime" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                    {
                        string str = reader.ReadString();
                        lastModifiedTime = DateTimeParser.Parse(str);
                    }
                    else if(reader.LocalName == "Flag" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                    {
                        flag = new Flag(reader);
                    }
                    else if(reader.LocalName == "StoreEntryId" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                    {
                        storeEntryId = reader.ReadString();
                    }
                    else if(reader.LocalName == "PolicyTag" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                    {
                        policyTag = new RetentionTag(reader);
                    }
                    else if(reader.LocalName == "ArchiveTag" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                    {
                        archiveTag = new RetentionTag(reader);
                    }
                    else if(reader.LocalName == "RetentionDate" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                    {
                        string str = reader.ReadString();
                        retentionDate = DateTimeParser.Parse(str);
                    }
                    else if(reader.LocalName == "Preview" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                    {
                        preview = reader.ReadString();
                    }
                    else if(reader.LocalName == "InstanceKey" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                    {
                        String str = reader.ReadString();
                        if (str != null && str.Length > 0)
                        {
                            // The text is decoded from base64 into a byte array; empty text leaves
                            // the key unchanged.
                            instanceKey = Util.FromBase64String(str);
                        }
                    }
                    else if(reader.LocalName == "SearchKey" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                    {
                        String str = reader.ReadString();
                        if (str != null && str.Length > 0)
                        {
                            searchKey = Util.FromBase64String(str);
                        }
                    }
                    else if(reader.LocalName == "IsClutter" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                    {
                        String str = reader.ReadString();
                        if (str != null && str.Length > 0)
                        {
                            isClutter = bool.Parse(str);
                        }
                    }
                    else if(reader.LocalName == "HasBlockedImages" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                    {
                        String str = reader.ReadString();
                        if (str != null && str.Length > 0)
                        {
                            hasBlockedImages = bool.Parse(str);
                        }
                    }
                    else if(reader.LocalName == "TextBody" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                    {
                        textBody = new Body(reader, "TextBody");
                    }
                    else if(reader.LocalName == "IconIndex" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                    {
                        String str = reader.ReadString();
                        if (str != null && str.Length > 0)
                        {
                            // The icon index text is converted through Util, and empty text is
                            // skipped.
                            iconIndex = Util.ParseIconIndex(str);
                        }
                    }
                    else if(reader.LocalName == "ExtendedProperty" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                    {
                        // Every extended property is parsed. Ones addressed by a PropertyTag are
                        // also checked against a few known MAPI tags and copied into named fields.
                        ExtendedProperty userProp = new ExtendedProperty(reader);

                        if(userProp.PropertyPath is PropertyTag)
                        {
                            PropertyTag propertyTag = (PropertyTag)userProp.PropertyPath;

                            // Both the tag number and the property type must match, so the same
                            // tag carrying a different type is only kept in userProperties.
                            if(propertyTag.Tag == MapiPropertyTag.PR_DISPLAY_NAME.Tag && propertyTag.Type == MapiPropertyTag.PR_DISPLAY_NAME.Type)
                            {
                                unknownItemSender = userProp.Value;
                            }
                            else if(propertyTag.Tag == MapiPropertyTag.PR_ENTRYID.Tag && propertyTag.Type == MapiPropertyTag.PR_ENTRYID.Type)
                            {
                                unknownItemSenderEntryId = userProp.Value;
                            }
                            else if(propertyTag.Tag == MapiPropertyTag.PR_SEARCH_KEY.Tag && propertyTag.Type == MapiPropertyTag.PR_SEARCH_KEY.Type)
                            {
                                unknownItemSenderSearchKey = userProp.Value;
                            }
                            else if(propertyTag.Tag == MapiPropertyTag.PR_HTML.Tag && propertyTag.Type == MapiPropertyTag.PR_HTML.Type)
                            {
                                // If an HTML Body was read earlier in the document, its text is
                                // used as the reference HTML. This depends on element order: a
                                // Body that comes after this property is not considered.
                                if(body != null && body.Type == BodyType.Html)
                                {
                                    referenceItemHtmlBody = body.Text;
                                }
                                else
                                {
                                    string htmlBody = userProp.Value;
                               
                                    if(htmlBody != null && htmlBody.Length > 0)
                                    {
                                        // The property value is treated as base64, where every 4
                                        // characters give 3 bytes, and those bytes are then
                                        // decoded as UTF-8. Text that is not valid base64 makes
                                        // Convert.FromBase64String throw.
                                        byte[] htmlBodyData = Convert.FromBase64String(htmlBody);
                                        referenceItemHtmlBody = Encoding.UTF8.GetString(htmlBodyData, 0, htmlBodyData.Length);  
                                    }
                                }
                            }
                            else if(propertyTag.Tag == MapiPropertyTag.PR_BODY.Tag && propertyTag.Type == MapiPropertyTag.PR_BODY.Type)
                            {
                                referenceItemBody = userProp.Value;
                            }
                            else if(propertyTag.Tag == MapiPropertyTag.PR_COMMENT.Tag && propertyTag.Type == MapiPropertyTag.PR_COMMENT.Type)
                            {
                                unknownItemComment = userProp.Value;
                            }
                        }
                        // Every extended property goes into the list whatever its tag, and ToXml
                        // writes the list back in the same order.
                        userProperties.Add(userProp);
                    }
                }

                // This check runs after the node is handled, so it catches both an end tag and an
                // empty ReplyAllItem start tag.
                if(reader.LocalName == "ReplyAllItem" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types" && (reader.NodeType == System.Xml.XmlNodeType.EndElement || reader.IsEmptyElement == true))
                {
                    return;
                }
                // Inner loops exit while sitting on their own end tag, and this Read moves past
                // it.
                reader.Read();
            }
        }

        /// <summary>
        /// Builds the XML by string concatenation in a fixed element order. Only fields that differ
        /// from their unset value are written, and text values are escaped through
        /// Util.EncodeEscapeCharacters. Several fields the reader fills, such as itemId,
        /// parentFolderId, sender and the attachments, are not written.
        /// </summary>
        internal override string ToXml()
        {   
            // The wrapper binds its own w prefix to the messages namespace. The t: child elements
            // depend on a declaration from the enclosing document.
            string xml = "<w:ReplyAllItem xmlns:w=\"http://schemas.microsoft.com/exchange/services/2006/messages\">";

            if(itemClass != null)
            {
                xml = xml + "<t:ItemClass>" + Util.EncodeEscapeCharacters(itemClass) + "</t:ItemClass>";
            }

            if(subject != null)
            {
                xml = xml + "<t:Subject>" + Util.EncodeEscapeCharacters(subject) + "</t:Subject>";
            }

            // Sensitivity.None counts as unset, so nothing is written for it.
            if(sensitivity != Sensitivity.None)
            {
                xml = xml + "<t:Sensitivity>" + Util.DecodeSensitivity(sensitivity) + "</t:Sensitivity>";
            }

            if(body != null)
            {
                xml = xml + body.ToXml();
            }

            // An empty recipient list writes no Recipients wrapper at all.
            if(recipients.Count > 0)
            {
                xml = xml + "<t:Recipients>"; 

                for(int i = 0; i < recipients.Count; i++)
                {
                    // Null entries are skipped, so a list such as [null, "a"] writes a single
                    // Address element.
                    if(recipients[i] != null)
                    {
                        xml = xml + "<t:Address>" + Util.EncodeEscapeCharacters(recipients[i]) + "</t:Address>";
                    }
                }

                xml = xml + "</t:Recipients>";   
            }

            // Importance.None counts as unset, in the same way as Sensitivity.None.
            if(importance != Importance.None)
            {
                xml = xml + "<t:Importance>" + Util.DecodeImportance(importance) + "</t:Importance>";
            }

            if(unknownItemSender != null)
            {
                // The sender display name goes back out as a PR_DISPLAY_NAME extended property
                // built from the stored value.
                ExtendedProperty senderProperty = new ExtendedProperty(MapiPropertyTag.PR_DISPLAY_NAME, unknownItemSender);
                xml = xml + senderProperty.ToString();
            }

            if(unknownItemComment != null)
            {
                // The stored comment goes back out as a PR_COMMENT extended property.
                ExtendedProperty commentProperty = new ExtendedProperty(MapiPropertyTag.PR_COMMENT, unknownItemComment);
                xml = xml + commentProperty.ToString();
            }

            if(toRecipients.Count > 0)
            {
                xml = xml + "<t:ToRecipients>"; 

                for(int i = 0; i < toRecipients.Count; i++)
                {
                    // Each Mailbox writes itself under the element name t:Mailbox.
                    xml = xml + toRecipients[i].ToXml("t:Mailbox");
                }

                xml = xml + "</t:ToRecipients>";   
            }

            if(ccRecipients.Count > 0)
            {
                xml = xml + "<t:CcRecipients>"; 

                for(int i = 0; i < ccRecipients.Count; i++)
                {
                    xml = xml + ccRecipients[i].ToXml("t:Mailbox");
                }

                xml = xml + "</t:CcRecipients>";   
            }

            if(bccRecipients.Count > 0)
            {
                xml = xml + "<t:BccRecipients>"; 

                for(int i = 0; i < bccRecipients.Count; i++)
                {
                    xml = xml + bccRecipients[i].ToXml("t:Mailbox");
                }
                xml = xml + "</t:BccRecipients>";   
            }

            // These flags are written only when true, so false is expressed by leaving the element
            // out.
            if(isReadReceiptRequested)
            {
                xml = xml + "<t:IsReadReceiptRequested>true</t:IsReadReceiptRequested>";
            }

            if(isDeliveryReceiptRequested)
            {
                xml = xml + "<t:IsDeliveryReceiptRequested>true</t:IsDeliveryReceiptRequested>";
            }

            if(from != null)
            {
                // The sender mailbox is nested inside a t:From element.
                xml = xml + "<t:From>" + from.ToXml("t:Mailbox") + "</t:From>";
            }

            if(referenceItemId != null)
            {
                // The reference id is written under the element name t:ReferenceItemId.
                xml = xml + referenceItemId.ToXml("t:ReferenceItemId");
            }

            if(newBodyContent != null)
            {
                // New body content has its own serializer, separate from the one used for body.
                xml = xml + newBodyContent.ToNewBodyContentXml();
            }

            for (int i = 0; i < userProperties.Count; i++)
            {
                // Each extended property writes itself through ToString, in the order it was
                // added.
                xml = xml + userProperties[i].ToString();
            }

            if(flag != null)
            {
                xml = xml + flag.ToXml(); 
            }

            if(policyTag != null)
            {
                // Both retention tags use the same serializer, told which element name to write.
                xml = xml + policyTag.ToXml("PolicyTag");
            }

            if(archiveTag != null)
            {
                xml = xml + archiveTag.ToXml("ArchiveTag");                
            } 

            // DateTime.MinValue stands for unset, and any later value is written. The value is
            // converted to UTC with millisecond precision and invariant-culture digits. For
            // example, 10:00 local time at UTC+2 is written as 08:00:00.000Z on that date.
            if (retentionDate.CompareTo(DateTime.MinValue) > 0)
            {
                xml = xml + "<t:RetentionDate>" + retentionDate.ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ss.fffZ", System.Globalization.CultureInfo.InvariantCulture) + "</t:RetentionDate>";
            }     

            // The wrapper is closed last, after every optional child.
            xml = xml + "</w:ReplyAllItem>";
            
            return xml;
        }

        /// <summary>
        /// Returns the subject when one is set, even if it is an empty string, and otherwise falls
        /// back to the base class text.
        /// </summary>
        public override string ToString()
        {
            if(subject != null)
            {
                return subject;
            }

            return base.ToString();
        }
    }
}
