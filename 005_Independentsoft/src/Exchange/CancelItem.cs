/*
 * Reads and writes a cancel response that points at an earlier item through a reference item ID.
 * Parse steps an XmlTextReader node by node. Each recognised element in the Messages namespace
 * fills one inherited MessageResponse field or adds to one of its lists, until the reader sits on
 * the closing or empty Message element. GetXml turns a chosen subset of those same fields back
 * into a CancelItem element string, in a fixed child order, skipping null values, empty lists,
 * false flags and None enum values. ToString gives the subject when one is set.
 */
using System;
using System.Xml;
using System.Text;
using System.Globalization;

namespace Independentsoft.Exchange
{
    /// <summary>
    /// Represents a cancel response item.
    /// </summary>
    public class CancelItem : MessageResponse
    {
        /// <summary>        
        /// Initializes a new instance of the CancelItem class. 
        /// </summary>
        public CancelItem()
        {

        }

        /// <summary>
        /// Sets only the reference item ID. GetXml writes it as a ReferenceItemId element, and a
        /// null argument simply means no such element is written.
        /// </summary>
        public CancelItem(ItemId referenceItemId)
        {
            base.referenceItemId = referenceItemId;
        }

        /// <summary>
        /// Fills the new instance straight from the reader. The reader is shared with the caller,
        /// which resumes from wherever Parse leaves it, on the closing or empty Message element.
        /// </summary>
        internal CancelItem(XmlTextReader xtr)
        {
            Parse(xtr);
        }

        /// <summary>
        /// Each pass looks at the current node. If it is a start element whose local name and
        /// Messages namespace match a known field, that field is read, either by ReadString for
        /// text values or by handing the same reader to a child type's constructor. The end check
        /// below runs from whatever position those reads leave the reader in. Unrecognised start
        /// elements are not skipped as a whole: the loop just moves one node on, so elements nested
        /// inside them are examined too.
        /// </summary>
        private void Parse(XmlTextReader xtr)
        {
            while (true)
            {
                if (xtr.IsStartElement())
                {
                    if (xtr.LocalName == Constants.WebServiceElements.ItemId && xtr.NamespaceURI == Constants.Namespaces.Messages)
                    {
                        base.itemId = new ItemId(xtr, Constants.WebServiceElements.ItemId);
                    }
                    else if (xtr.LocalName == Constants.WebServiceElements.FolderId && xtr.NamespaceURI == Constants.Namespaces.Messages)
                    {
                        base.folderId = new FolderId(xtr, Constants.WebServiceElements.FolderId);
                    }
                    else if (xtr.LocalName == Constants.WebServiceElements.ChangeKey && xtr.NamespaceURI == Constants.Namespaces.Messages)
                    {
                        // ChangeKey, Subject and similar text fields take the element's text as
                        // is, without the empty check used for parsed values, so an empty element
                        // stores an empty string.
                        base.changeKey = xtr.ReadString();
                    }
                    else if (xtr.LocalName == Constants.WebServiceElements.Subject && xtr.NamespaceURI == Constants.Namespaces.Messages)
                    {
                        base.subject = xtr.ReadString();
                    }
                    else if (xtr.LocalName == Constants.WebServiceElements.MimeContent && xtr.NamespaceURI == Constants.Namespaces.Messages)
                    {
                        // The MIME content is handed to MimeContent as the raw text string; this
                        // method does not decode it.
                        base.mimeContent = new MimeContent(xtr.ReadString());
                    }
                    else if (xtr.LocalName == Constants.WebServiceElements.Sensitivity && xtr.NamespaceURI == Constants.Namespaces.Messages)
                    {
                        string value = xtr.ReadString();

                        // The length check means an empty value leaves the field as it was,
                        // instead of calling the enum parser with an empty string. The same guard
                        // is repeated for the other enum, number and Boolean fields below.
                        if (value != null && value.Length > 0)
                        {
                            base.sensitivity = EnumUtil.ParseSensitivity(value);
                        }
                    }
                    else if (xtr.LocalName == Constants.WebServiceElements.Body && xtr.NamespaceURI == Constants.Namespaces.Messages)
                    {
                        base.body = new Body(xtr);
                    }
                    else if (xtr.LocalName == Constants.WebServiceElements.Attachments && xtr.NamespaceURI == Constants.Namespaces.Messages)
                    {
                        // Collects attachments until the Attachments element closes. The end test
                        // runs before every Read, so an empty Attachments element breaks out on
                        // the first pass: IsStartElement is true, no child name matches,
                        // IsEmptyElement is true, and the loop stops without moving the reader. In
                        // a filled element, children other than FileAttachment and ItemAttachment
                        // are passed over one node at a time.
                        while (true)
                        {
                            if (xtr.IsStartElement())
                            {
                                if (xtr.LocalName == Constants.WebServiceElements.FileAttachment && xtr.NamespaceURI == Constants.Namespaces.Messages)
                                {
                                    FileAttachmentInfo fileAttachmentInfo = new FileAttachmentInfo(xtr);
                                    // File and item attachments share one list and keep the order
                                    // they appear in the reply.
                                    base.attachments.Add(fileAttachmentInfo);
                                }
                                else if (xtr.LocalName == Constants.WebServiceElements.ItemAttachment && xtr.NamespaceURI == Constants.Namespaces.Messages)
                                {
                                    ItemAttachmentInfo itemAttachmentInfo = new ItemAttachmentInfo(xtr);
                                    base.attachments.Add(itemAttachmentInfo);
                                }
                            }

                            if (xtr.LocalName == Constants.WebServiceElements.Attachments && xtr.NamespaceURI == Constants.Namespaces.Messages && (xtr.NodeType == XmlNodeType.EndElement || xtr.IsEmptyElement))
                            {
                                break;
                            }

                            xtr.Read();
                        }
                    }
                    else if (xtr.LocalName == Constants.WebServiceElements.Size && xtr.NamespaceURI == Constants.Namespaces.Messages)
                    {
                        string value = xtr.ReadString();

                        if (value != null && value.Length > 0)
                        {
                            // Int32.Parse throws a FormatException for text such as 12.5 and an
                            // OverflowException for a value above Int32.MaxValue, such as
                            // 3000000000, so a bad Size aborts the whole parse.
                            base.size = Int32.Parse(value);
                        }
                    }
                    else if (xtr.LocalName == Constants.WebServiceElements.Categories && xtr.NamespaceURI == Constants.Namespaces.Messages)
                    {
                        // Same walk as for attachments: only String children are added, an empty
                        // Categories element ends the loop at once, and an empty String element
                        // adds an empty string because ReadString returns one.
                        while (true)
                        {
                            if (xtr.IsStartElement())
                            {
                                if (xtr.LocalName == Constants.WebServiceElements.String && xtr.NamespaceURI == Constants.Namespaces.Messages)
                                {
                                    string category = xtr.ReadString();
                                    base.categories.Add(category);
                                }
                            }

                            if (xtr.LocalName == Constants.WebServiceElements.Categories && xtr.NamespaceURI == Constants.Namespaces.Messages && (xtr.NodeType == XmlNodeType.EndElement || xtr.IsEmptyElement))
                            {
                                break;
                            }

                            xtr.Read();
                        }
                    }
                    else if (xtr.LocalName == Constants.WebServiceElements.Importance && xtr.NamespaceURI == Constants.Namespaces.Messages)
                    {
                        string value = xtr.ReadString();

                        if (value != null && value.Length > 0)
                        {
                            base.importance = EnumUtil.ParseImportance(value);
                        }
                    }
                    else if (xtr.LocalName == Constants.WebServiceElements.DateTimeReceived && xtr.NamespaceURI == Constants.Namespaces.Messages)
                    {
                        string value = xtr.ReadString();
                        // There is no empty check before Util.ParseDateTime here, so whatever text
                        // the element holds, empty included, is passed straight to it. The same
                        // holds for the other date fields below.
                        base.dateTimeReceived = Util.ParseDateTime(value);
                    }
                    else if (xtr.LocalName == Constants.WebServiceElements.IsAssociated && xtr.NamespaceURI == Constants.Namespaces.Messages)
                    {
                        string value = xtr.ReadString();

                        if (value != null && value.Length > 0)
                        {
                            // Boolean.Parse accepts true or false in any letter case with
                            // surrounding white space, so True works, but 1 or 0 throws a
                            // FormatException and stops the parse.
                            base.associated = Boolean.Parse(value);
                        }
                    }
                    else if (xtr.LocalName == Constants.WebServiceElements.ReceivedRepresentingName && xtr.NamespaceURI == Constants.Namespaces.Messages)
                    {
                        base.receivedRepresentingName = xtr.ReadString();
                    }
                    else if (xtr.LocalName == Constants.WebServiceElements.ReceivedOrRenewTime && xtr.NamespaceURI == Constants.Namespaces.Messages)
                    {
                        string value = xtr.ReadString();
                        base.receivedOrRenewTime = Util.ParseDateTime(value);
                    }
                    else if (xtr.LocalName == Constants.WebServiceElements.IsFromStore && xtr.NamespaceURI == Constants.Namespaces.Messages)
                    {
                        string value = xtr.ReadString();

                        if (value != null && value.Length > 0)
                        {
                            base.fromStore = Boolean.Parse(value);
                        }
                    }
                    else if (xtr.LocalName == Constants.WebServiceElements.RetentionPeriod && xtr.NamespaceURI == Constants.Namespaces.Messages)
                    {
                        string value = xtr.ReadString();

                        if (value != null && value.Length > 0)
                        {
                            base.retentionPeriod = Int32.Parse(value);
                        }
                    }
                    else if (xtr.LocalName == Constants.WebServiceElements.CreatedBys && xtr.NamespaceURI == Constants.Namespaces.Messages)
                    {
                        // CreatedBys, ReceivedBys and InReplyTos each use the same loop: every
                        // Mailbox child is built from the reader and appended in order, and the
                        // loop ends on the closing or empty wrapper element.
                        while (true)
                        {
                            if (xtr.IsStartElement())
                            {
                                if (xtr.LocalName == Constants.WebServiceElements.Mailbox && xtr.NamespaceURI == Constants.Namespaces.Messages)
                                {
                                    Mailbox mailbox = new Mailbox(xtr);
                                    base.createdBys.Add(mailbox);
                                }
                            }

                            if (xtr.LocalName == Constants.WebServiceElements.CreatedBys && xtr.NamespaceURI == Constants.Namespaces.Messages && (xtr.NodeType == XmlNodeType.EndElement || xtr.IsEmptyElement))
                            {
                                break;
                            }

                            xtr.Read();
                        }
                    }
                    else if (xtr.LocalName == Constants.WebServiceElements.ReceivedBys && xtr.NamespaceURI == Constants.Namespaces.Messages)
                    {
                        // The break test names ReceivedBys rather than Mailbox, so the end tag of
                        // a Mailbox inside does not end the loop early.
                        while (true)
                        {
                            if (xtr.IsStartElement())
                            {
                                if (xtr.LocalName == Constants.WebServiceElements.Mailbox && xtr.NamespaceURI == Constants.Namespaces.Messages)
                                {
                                    Mailbox mailbox = new Mailbox(xtr);
                                    base.receivedBys.Add(mailbox);
                                }
                            }

                            if (xtr.LocalName == Constants.WebServiceElements.ReceivedBys && xtr.NamespaceURI == Constants.Namespaces.Messages && (xtr.NodeType == XmlNodeType.EndElement || xtr.IsEmptyElement))
                            {
                                break;
                            }

                            xtr.Read();
                        }
                    }
                    else if (xtr.LocalName == Constants.WebServiceElements.InReplyTos && xtr.NamespaceURI == Constants.Namespaces.Messages)
                    {
                        while (true)
                        {
                            if (xtr.IsStartElement())
                            {
                                if (xtr.LocalName == Constants.WebServiceElements.Mailbox && xtr.NamespaceURI == Constants.Namespaces.Messages)
                                {
                                    Mailbox mailbox = new Mailbox(xtr);
                                    base.inReplyTos.Add(mailbox);
                                }
                            }

                            if (xtr.LocalName == Constants.WebServiceElements.InReplyTos && xtr.NamespaceURI == Constants.Namespaces.Messages && (xtr.NodeType == XmlNodeType.EndElement || xtr.IsEmptyElement))
                            {
                                break;
                            }

                            xtr.Read();
                        }
                    }
                    else if (xtr.LocalName == Constants.WebServiceElements.IsReadReceiptRequested && xtr.NamespaceURI == Constants.Namespaces.Messages)
                    {
                        string value = xtr.ReadString();

                        if (value != null && value.Length > 0)
                        {
                            base.readReceiptRequested = Boolean.Parse(value);
                        }
                    }
                    else if (xtr.LocalName == Constants.WebServiceElements.IsDeliveryReceiptRequested && xtr.NamespaceURI == Constants.Namespaces.Messages)
                    {
                        string value = xtr.ReadString();

                        if (value != null && value.Length > 0)
                        {
                            base.deliveryReceiptRequested = Boolean.Parse(value);
                        }
                    }
                    else if (xtr.LocalName == Constants.WebServiceElements.NewBodyContent && xtr.NamespaceURI == Constants.Namespaces.Messages)
                    {
                        // NewBodyContent is parsed with the same Body reader as Body, but GetXml
                        // writes it back through GetNewBodyContentXml instead of GetXml.
                        base.newBodyContent = new Body(xtr);
                    }
                    else if (xtr.LocalName == Constants.WebServiceElements.Sender && xtr.NamespaceURI == Constants.Namespaces.Messages)
                    {
                        base.sender = new Mailbox(xtr);
                    }
                    else if (xtr.LocalName == Constants.WebServiceElements.From && xtr.NamespaceURI == Constants.Namespaces.Messages)
                    {
                        // From and Author are read here, but GetXml writes neither; only Sender is
                        // sent back.
                        from = new Mailbox(xtr);
                    }
                    else if (xtr.LocalName == Constants.WebServiceElements.Author && xtr.NamespaceURI == Constants.Namespaces.Messages)
                    {
                        author = new Mailbox(xtr);
                    }
                    else if (xtr.LocalName == Constants.WebServiceElements.ReferenceItemId && xtr.NamespaceURI == Constants.Namespaces.Messages)
                    {
                        // This is the field GetXml emits as ReferenceItemId, so a parsed item that
                        // is written back keeps pointing at the same item.
                        referenceItemId = new ItemId(xtr, Constants.WebServiceElements.ReferenceItemId);
                    }
                    else if (xtr.LocalName == Constants.WebServiceElements.ResponseType && xtr.NamespaceURI == Constants.Namespaces.Messages)
                    {
                        string value = xtr.ReadString();

                        if (value != null && value.Length > 0)
                        {
                            // ResponseType is stored as a Boolean, so its text must be true or
                            // false; any other word makes Boolean.Parse throw.
                            responseType = Boolean.Parse(value);
                        }
                    }
                    else if (xtr.LocalName == Constants.WebServiceElements.WebClientReadFormQueryString && xtr.NamespaceURI == Constants.Namespaces.Messages)
                    {
                        webClientReadFormQueryString = xtr.ReadString();
                    }
                    else if (xtr.LocalName == Constants.WebServiceElements.WebClientEditFormQueryString && xtr.NamespaceURI == Constants.Namespaces.Messages)
                    {
                        webClientEditFormQueryString = xtr.ReadString();
                    }
                    else if (xtr.LocalName == Constants.WebServiceElements.ConversationId && xtr.NamespaceURI == Constants.Namespaces.Messages)
                    {
                        // The conversation ID reuses the ItemId reader, told which element name to
                        // expect.
                        base.conversationId = new ItemId(xtr, Constants.WebServiceElements.ConversationId);
                    }
                    else if (xtr.LocalName == Constants.WebServiceElements.Culture && xtr.NamespaceURI == Constants.Namespaces.Messages)
                    {
                        culture = xtr.ReadString();
                    }
                    else if (xtr.LocalName == Constants.WebServiceElements.UniqueBody && xtr.NamespaceURI == Constants.Namespaces.Messages)
                    {
                        // UniqueBody and TextBody use the Body constructor that takes an element
                        // name, unlike Body and NewBodyContent above, which use the reader-only
                        // one.
                        uniqueBody = new Body(xtr, Constants.WebServiceElements.UniqueBody);
                    }
                    else if (xtr.LocalName == Constants.WebServiceElements.EffectiveRights && xtr.NamespaceURI == Constants.Namespaces.Messages)
                    {
                        base.effectiveRights = new EffectiveRights(xtr);
                    }
                    else if (xtr.LocalName == Constants.WebServiceElements.LastModifierName && xtr.NamespaceURI == Constants.Namespaces.Messages)
                    {
                        base.lastModifierName = xtr.ReadString();
                    }
                    else if (xtr.LocalName == Constants.WebServiceElements.LastModifiedTime && xtr.NamespaceURI == Constants.Namespaces.Messages)
                    {
                        string value = xtr.ReadString();
                        base.lastModifiedTime = Util.ParseDateTime(value);
                    }
                    else if (xtr.LocalName == Constants.WebServiceElements.Flag && xtr.NamespaceURI == Constants.Namespaces.Messages)
                    {
                        // Flag, ArchiveTag and PolicyTag are parsed into objects that GetXml
                        // writes back with their own GetXml methods.
                        flag = new Flag(xtr);
                    }
                    else if (xtr.LocalName == Constants.WebServiceElements.StoreEntryId && xtr.NamespaceURI == Constants.Namespaces.Messages)
                    {
                        storeEntryId = xtr.ReadString();
                    }
                    else if (xtr.LocalName == Constants.WebServiceElements.ArchiveTag && xtr.NamespaceURI == Constants.Namespaces.Messages)
                    {
                        archiveTag = new RetentionTag(xtr);
                    }
                    else if (xtr.LocalName == Constants.WebServiceElements.PolicyTag && xtr.NamespaceURI == Constants.Namespaces.Messages)
                    {
                        policyTag = new RetentionTag(xtr);
                    }
                    else if (xtr.LocalName == Constants.WebServiceElements.RetentionDate && xtr.NamespaceURI == Constants.Namespaces.Messages)
                    {
                        string value = xtr.ReadString();
                        retentionDate = Util.ParseDateTime(value);
                    }
                    else if (xtr.LocalName == Constants.WebServiceElements.Preview && xtr.NamespaceURI == Constants.Namespaces.Messages)
                    {
                        preview = xtr.ReadString();
                    }
                    else if (xtr.LocalName == Constants.WebServiceElements.BlockStatus && xtr.NamespaceURI == Constants.Namespaces.Messages)
                    {
                        string value = xtr.ReadString();

                        if (value != null && value.Length > 0)
                        {
                            // BlockStatus and ImageBlockStatus share one enum parser.
                            blockStatus = EnumUtil.ParseBlockStatus(value);
                        }
                    }
                    else if (xtr.LocalName == Constants.WebServiceElements.ImageBlockStatus && xtr.NamespaceURI == Constants.Namespaces.Messages)
                    {
                        string value = xtr.ReadString();

                        if (value != null && value.Length > 0)
                        {
                            imageBlockStatus = EnumUtil.ParseBlockStatus(value);
                        }
                    }
                    else if (xtr.LocalName == Constants.WebServiceElements.IsClutter && xtr.NamespaceURI == Constants.Namespaces.Messages)
                    {
                        string value = xtr.ReadString();

                        if (value != null && value.Length > 0)
                        {
                            clutter = Boolean.Parse(value);
                        }
                    }
                    else if (xtr.LocalName == Constants.WebServiceElements.HasBlockedImages && xtr.NamespaceURI == Constants.Namespaces.Messages)
                    {
                        string value = xtr.ReadString();

                        if (value != null && value.Length > 0)
                        {
                            hasBlockedImages = Boolean.Parse(value);
                        }
                    }
                    else if (xtr.LocalName == Constants.WebServiceElements.TextBody && xtr.NamespaceURI == Constants.Namespaces.Messages)
                    {
                        textBody = new Body(xtr, Constants.WebServiceElements.TextBody);
                    }
                    else if (xtr.LocalName == Constants.WebServiceElements.IconIndex && xtr.NamespaceURI == Constants.Namespaces.Messages)
                    {
                        string value = xtr.ReadString();

                        if (value != null && value.Length > 0)
                        {
                            iconIndex = EnumUtil.ParseIconIndex(value);
                        }
                    }
                    else if (xtr.LocalName == Constants.WebServiceElements.ExtendedProperty && xtr.NamespaceURI == Constants.Namespaces.Messages)
                    {
                        // Each extended property is parsed in full first. A few known MAPI tags
                        // are also copied into dedicated fields, and then the property is kept in
                        // extendedProperties whichever branch ran.
                        ExtendedProperty extendedProperty = new ExtendedProperty(xtr);

                        // Only properties addressed by a property tag are matched here; other
                        // property path kinds go straight to the list.
                        if (extendedProperty.PropertyPath is PropertyTag)
                        {
                            PropertyTag propertyTag = (PropertyTag)extendedProperty.PropertyPath;

                            // A match needs both the tag number and the type to equal those of the
                            // known tag, so the same tag number with another type is not treated
                            // as the display name.
                            if (propertyTag.Tag == MapiPropertyTag.PR_DISPLAY_NAME.Tag && propertyTag.Type == MapiPropertyTag.PR_DISPLAY_NAME.Type)
                            {
                                displayName = extendedProperty.Value;
                            }
                            else if (propertyTag.Tag == MapiPropertyTag.PR_HTML.Tag && propertyTag.Type == MapiPropertyTag.PR_HTML.Type)
                            {
                                // When the Body element came back as something other than plain
                                // text, its text is taken as the HTML body and the PR_HTML property
                                // value is ignored. The Body element must come before this property
                                // in the reply, or body is still null here and the property value
                                // is used instead.
                                if (body != null && body.Type != BodyType.Text)
                                {
                                    htmlBody = body.Text;
                                }
                                else if (extendedProperty.Value != null && extendedProperty.Value.Length > 0)
                                {
                                    // The PR_HTML value arrives as base64 text; it is decoded to
                                    // bytes and read as UTF-8. Text that is not valid base64 makes
                                    // Convert.FromBase64String throw a FormatException.
                                    byte[] data = Convert.FromBase64String(extendedProperty.Value);
                                    htmlBody = Encoding.UTF8.GetString(data, 0, data.Length);
                                }
                            }
                            else if (propertyTag.Tag == MapiPropertyTag.PR_BODY.Tag && propertyTag.Type == MapiPropertyTag.PR_BODY.Type)
                            {
                                // PR_BODY, PR_COMMENT, PR_ENTRYID and PR_SEARCH_KEY values are
                                // stored exactly as they came, with none of the base64 decoding
                                // done for PR_HTML.
                                plainTextBody = extendedProperty.Value;
                            }
                            else if (propertyTag.Tag == MapiPropertyTag.PR_COMMENT.Tag && propertyTag.Type == MapiPropertyTag.PR_COMMENT.Type)
                            {
                                comment = extendedProperty.Value;
                            }
                            else if (propertyTag.Tag == MapiPropertyTag.PR_ENTRYID.Tag && propertyTag.Type == MapiPropertyTag.PR_ENTRYID.Type)
                            {
                                entryId = extendedProperty.Value;
                            }
                            else if (propertyTag.Tag == MapiPropertyTag.PR_SEARCH_KEY.Tag && propertyTag.Type == MapiPropertyTag.PR_SEARCH_KEY.Type)
                            {
                                searchKey = extendedProperty.Value;
                            }
                        }

                        // Added after the tag checks so the list holds every extended property,
                        // mapped or not. GetXml writes the whole list back, alongside the display
                        // name and comment properties it builds from the fields.
                        extendedProperties.Add(extendedProperty);
                    }
                }

                // Parsing ends only at the end tag or the empty form of a Message element in the
                // Messages namespace. For a Message element with no children, the first pass
                // matches no field, this test is true, and the loop breaks. The break comes before
                // Read, so the reader is left on that Message node.
                if (!(xtr.LocalName == Constants.WebServiceElements.Message && xtr.NamespaceURI == Constants.Namespaces.Messages && (xtr.NodeType == XmlNodeType.EndElement || xtr.IsEmptyElement)))
                {
                    xtr.Read();
                }
                else
                {
                    break;
                }
            }
        }

        /// <summary>
        /// Builds the request element by string concatenation, one child at a time in a fixed
        /// order. The m: and t: prefixes are written literally, so the enclosing request must
        /// declare them. Text values go through Util.EncodeXml and enum values through EnumUtil's
        /// string methods. The parsed fields itemId, folderId, mimeContent, attachments, size and
        /// several others are never written here.
        /// </summary>
        internal override string GetXml()
        {
            string xml = "<m:CancelItem>";

            if (changeKey != null)
            {
                xml += "<t:ChangeKey>" + Util.EncodeXml(changeKey) + "</t:ChangeKey>";
            }

            if (subject != null)
            {
                xml += "<t:Subject>" + Util.EncodeXml(subject) + "</t:Subject>";
            }

            // None means unset: the Sensitivity and Importance elements are written only for any
            // other value.
            if (sensitivity != Sensitivity.None)
            {
                xml += "<t:Sensitivity>" + EnumUtil.GetSensitivityString(sensitivity) + "</t:Sensitivity>";
            }

            if (body != null)
            {
                // Body writes its own element, so no wrapper is added here.
                xml += body.GetXml();
            }

            // The wrapper depends on Count, not on how many entries are non-null. A list holding A
            // and null writes one String element, and a list holding only null writes an empty
            // Categories element.
            if (categories.Count > 0)
            {
                xml += "<t:Categories>";

                for (int i = 0; i < categories.Count; i++)
                {
                    if (categories[i] != null)
                    {
                        xml += "<t:String>" + Util.EncodeXml(categories[i]) + "</t:String>";
                    }
                }

                xml += "</t:Categories>";
            }

            if (importance != Importance.None)
            {
                xml += "<t:Importance>" + EnumUtil.GetImportanceString(importance) + "</t:Importance>";
            }

            if (displayName != null)
            {
                // The display name goes out as a PR_DISPLAY_NAME extended property rather than as
                // a named element, and the comment below does the same with PR_COMMENT.
                ExtendedProperty displayNameProp = new ExtendedProperty(MapiPropertyTag.PR_DISPLAY_NAME, displayName);
                xml += displayNameProp.ToString();
            }

            if (comment != null)
            {
                ExtendedProperty commentProp = new ExtendedProperty(MapiPropertyTag.PR_COMMENT, comment);
                xml += commentProp.ToString();
            }

            // Each mailbox is written as a Mailbox element inside its wrapper, and a wrapper is
            // written only when its list has entries; ReceivedBys and InReplyTos below follow the
            // same rule.
            if (createdBys.Count > 0)
            {
                xml += "<t:CreatedBys>";

                for (int i = 0; i < createdBys.Count; i++)
                {
                    xml += createdBys[i].GetXml(Constants.WebServiceElements.Mailbox);
                }

                xml += "</t:CreatedBys>";
            }

            if (receivedBys.Count > 0)
            {
                xml += "<t:ReceivedBys>";

                for (int i = 0; i < receivedBys.Count; i++)
                {
                    xml += receivedBys[i].GetXml(Constants.WebServiceElements.Mailbox);
                }

                xml += "</t:ReceivedBys>";
            }

            if (inReplyTos.Count > 0)
            {
                xml += "<t:InReplyTos>";

                for (int i = 0; i < inReplyTos.Count; i++)
                {
                    xml += inReplyTos[i].GetXml(Constants.WebServiceElements.Mailbox);
                }

                xml += "</t:InReplyTos>";
            }

            // Receipt flags are written only when true; false produces no element at all.
            if (readReceiptRequested)
            {
                xml += "<t:IsReadReceiptRequested>true</t:IsReadReceiptRequested>";
            }

            if (deliveryReceiptRequested)
            {
                xml += "<t:IsDeliveryReceiptRequested>true</t:IsDeliveryReceiptRequested>";
            }

            if (sender != null)
            {
                // Sender, unlike the mailbox lists, is written as a Mailbox element wrapped in
                // t:Sender.
                xml += "<t:Sender>" + sender.GetXml(Constants.WebServiceElements.Mailbox) + "</t:Sender>";
            }

            if (referenceItemId != null)
            {
                // The reference item ID ties this response to the item it refers to, whether it
                // was supplied to the constructor or read by Parse.
                xml += referenceItemId.GetXml(Constants.WebServiceElements.ReferenceItemId);
            }

            if (newBodyContent != null)
            {
                xml += newBodyContent.GetNewBodyContentXml();
            }

            // Every stored extended property is appended, including any that Parse also mapped to
            // displayName or comment.
            for (int i = 0; i < extendedProperties.Count; i++)
            {
                xml += extendedProperties[i].ToString();
            }

            if (flag != null)
            {
                xml += flag.GetXml();
            }

            if (archiveTag != null)
            {
                xml += archiveTag.GetXml(Constants.WebServiceElements.ArchiveTag);
            }

            if (policyTag != null)
            {
                xml += policyTag.GetXml(Constants.WebServiceElements.PolicyTag);
            }

            // new DateTime(DateTime.MinValue.Ticks) equals DateTime.MinValue, so an unset
            // retentionDate writes nothing. A set value is converted to UTC and formatted with the
            // sortable s pattern yyyy-MM-ddTHH:mm:ss, which drops fractions of a second, and then
            // Z is appended. ToUniversalTime treats a value of Unspecified kind as local time.
            if (retentionDate > new DateTime(DateTime.MinValue.Ticks))
            {
                xml += "<t:RetentionDate>" + retentionDate.ToUniversalTime().ToString("s", CultureInfo.InvariantCulture) + "Z" + "</t:RetentionDate>";
            }

            xml += "</m:CancelItem>";

            return xml;
        }

        /// <summary>
        /// Returns the subject of the current CancelItem, if set.
        /// </summary>
        /// <returns>A string that represents the current CancelItem</returns>
        public override string ToString()
        {
            // An empty subject is returned as the empty string; only a null subject falls back to
            // the base ToString.
            if (subject != null)
            {
                return subject;
            }

            return base.ToString();
        }
    }
}
