/*
 * Models a cancel response item by reading a CancelItem element from an XmlTextReader into fields
 * that are mostly inherited from MessageResponse, and by writing a CancelItem element back out as
 * an XML string. Parsing walks the reader one node at a time. It matches start elements in the
 * types namespace and hands complex children to their own parsing constructors. Serialization
 * joins a fixed sequence of child elements and skips any that are unset, so ToXml writes fewer
 * elements than Parse accepts. Extended properties link the two directions: Parse maps some MAPI
 * tags onto fields and also keeps every property in a list, and ToXml replays that list.
 */
using System;
using System.Xml;
using System.Globalization;

namespace Independentsoft.Exchange
{
    /// <summary> 
    /// Specifies Cancel action.
    /// </summary>
    public class CancelItem : MessageResponse
    {
        /// <summary>
        /// Wall-clock start and end times are set only by Parse, and only when the element has
        /// non-empty text; otherwise they stay at DateTime.MinValue. ToXml does not write either of
        /// them.
        /// </summary>
        internal System.DateTime startWallClock;
        internal System.DateTime endWallClock;
        /// <summary>
        /// Holds raw header strings in document order, one per InternetMessageHeader child. The
        /// list is created eagerly so Parse can call Add and ToXml can read Count without a null
        /// check; null entries are skipped on output.
        /// </summary>
        internal System.Collections.Generic.IList<string> internetMessageHeaders = new System.Collections.Generic.List<string>();

        /// <summary>
        /// These three fields are filled only by Parse from their elements, and ToXml never emits
        /// them.
        /// </summary>
        internal string conversationIndex;
        internal System.DateTime dateTimeSent;
        internal string inReplyTo;

        /// <summary>
        /// Initializes a new instance of the CancelItem class.
        /// </summary>
        public CancelItem()
        {

        }

        /// <summary>
        /// Initializes a new instance of the CancelItem class.
        /// </summary>
        /// <param name="referenceItemId">Reference item ID.</param>
        public CancelItem( ItemId referenceItemId )
        {
            // Stores the identifier of the answered item in the inherited field; ToXml writes it
            // as a ReferenceItemId element, and only when it is not null.
            this.referenceItemId = referenceItemId;
        }

        /// <summary>
        /// Used when reading a response. The reader should sit on the CancelItem element; on return
        /// it rests on that element's end tag, or on the CancelItem element itself when it is
        /// empty.
        /// </summary>
        internal CancelItem(XmlTextReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Moves forward one node per iteration until the CancelItem element ends, dispatching on
        /// the local name of each start element in the types namespace. Unknown elements match no
        /// branch and are stepped over by the Read at the bottom. The loop starts on the current
        /// node, so an empty &lt;CancelItem/&gt; ends it at once with nothing filled in. A repeated
        /// single-valued element overwrites the earlier value, while collection elements append.
        /// </summary>
        private void Parse(XmlTextReader reader)
        {
            while (true)
            {
                // Each branch tests IsStartElement first, so end tags and text nodes never match;
                // ItemId receives the reader together with the element name.
                if (reader.IsStartElement() && reader.LocalName == Constants.ItemId && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    this.itemId = new ItemId(reader, Constants.ItemId);
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.ParentFolderId && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    this.parentId = new FolderId(reader, Constants.ParentFolderId);
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.ItemClass && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    // ReadString returns the element's text, and an empty string for an empty
                    // element, so string fields like this one become empty rather than null when
                    // the element carries no text.
                    this.itemClass = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.Subject && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    this.subject = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.MimeContent && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    this.mimeContent = (new MimeContent(reader.ReadString()));
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.Sensitivity && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    // The length check keeps an empty Sensitivity element away from the parser; in
                    // that case the field keeps its previous value.
                    string id = reader.ReadString();
                    if (id != null && id.Length > 0)
                    {
                        this.sensitivity = EnumConverter.ParseSensitivity(id);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.Body && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    // Body reads its own subtree from the reader.
                    this.body = (new Body(reader));
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.Attachments && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    // Inner loop over the Attachments children: file and item attachments are
                    // added in document order to the inherited attachments list, and any other
                    // child is stepped over.
                    while (true)
                    {
                        if (reader.IsStartElement() && reader.LocalName == Constants.FileAttachment && reader.NamespaceURI == Constants.TypesNamespace)
                        {
                            FileAttachmentInfo attachment = new FileAttachmentInfo(reader);
                            attachments.Add(attachment);
                        }
                        else if (reader.IsStartElement() && reader.LocalName == Constants.ItemAttachment && reader.NamespaceURI == Constants.TypesNamespace)
                        {
                            ItemAttachmentInfo attachment = new ItemAttachmentInfo(reader);
                            attachments.Add(attachment);
                        }

                        // Stops on the closing Attachments tag, or at once when the element is
                        // written empty as <Attachments/>, because an empty element produces no
                        // end tag to wait for. The same two-way test closes every collection loop
                        // below and the outer loop.
                        if (reader.LocalName == Constants.Attachments && reader.NamespaceURI == Constants.TypesNamespace && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                        {
                            break;
                        }
                        // Advances one node so the next child, or the closing tag, is examined on
                        // the following pass.
                        reader.Read();
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.Size && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    string id = reader.ReadString();
                    if (id != null && id.Length > 0)
                    {
                        // int.Parse uses the current culture and throws FormatException on text
                        // such as "12KB"; an empty element is skipped and leaves size unchanged.
                        this.size = int.Parse(id);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.InternetMessageHeaders && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    // Each InternetMessageHeader child adds its text as one string, appended in
                    // document order to internetMessageHeaders.
                    while (true)
                    {
                        if (reader.IsStartElement() && reader.LocalName == Constants.InternetMessageHeader && reader.NamespaceURI == Constants.TypesNamespace)
                        {
                            string header = reader.ReadString();
                            this.internetMessageHeaders.Add(header);
                        }

                        if (reader.LocalName == Constants.InternetMessageHeaders && reader.NamespaceURI == Constants.TypesNamespace && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                        {
                            break;
                        }
                        reader.Read();
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.Importance && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    string id = reader.ReadString();
                    if (id != null && id.Length > 0)
                    {
                        this.importance = EnumConverter.ParseImportance(id);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.DateTimeSent && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    // This date is parsed through PropertyHelper, unlike the other date elements
                    // here, which go through Util.
                    this.dateTimeSent = PropertyHelper.ParseDateTime(reader.ReadString());
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.HasAttachments && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    string hasAttachments = reader.ReadString();
                    if (hasAttachments != null && hasAttachments.Length > 0)
                    {
                        // bool.Parse accepts "true" or "false" in any letter case, with
                        // surrounding white space, and throws FormatException on other text such
                        // as "1"; empty text leaves the field unchanged.
                        this.hasAttachments = bool.Parse(hasAttachments);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.InReplyTo && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    this.inReplyTo = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.ReminderDueBy && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    // No length check comes first, so the text, empty or not, goes to
                    // Util.ParseDateTime as it is.
                    this.reminderDueBy = Util.ParseDateTime(reader.ReadString());
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.ReminderIsSet && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    string reminderIsSet = reader.ReadString();
                    if (reminderIsSet != null && reminderIsSet.Length > 0)
                    {
                        this.reminderIsSet = bool.Parse(reminderIsSet);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.ReminderMinutesBeforeStart && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    string id = reader.ReadString();
                    if (id != null && id.Length > 0)
                    {
                        this.reminderMinutesBeforeStart = int.Parse(id);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.ToRecipients && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    // Mailbox children become recipients appended to toRecipients; the
                    // CcRecipients and BccRecipients branches below follow the same pattern, each
                    // with its own list and closing element name.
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
                    string isReadReceiptRequested = reader.ReadString();
                    if (isReadReceiptRequested != null && isReadReceiptRequested.Length > 0)
                    {
                        this.isReadReceiptRequested = bool.Parse(isReadReceiptRequested);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.IsDeliveryReceiptRequested && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    string isDeliveryReceiptRequested = reader.ReadString();
                    if (isDeliveryReceiptRequested != null && isDeliveryReceiptRequested.Length > 0)
                    {
                        this.isDeliveryReceiptRequested = bool.Parse(isDeliveryReceiptRequested);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.NewBodyContent && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    // NewBodyContent is stored apart from body, and ToXml writes it after the
                    // reference item ID.
                    this.newBody = new Body(reader);
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.From && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    // From, ReceivedBy and ReceivedRepresenting each build one Mailbox from the
                    // reader; ToXml writes back only from.
                    this.from = new Mailbox(reader);
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.ReceivedBy && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    this.receivedBy = new Mailbox(reader);
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.ReceivedRepresenting && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    this.receivedRepresenting = new Mailbox(reader);
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.ReferenceItemId && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    // This is the same field the public constructor sets; for a parsed instance it
                    // comes from the response instead.
                    this.referenceItemId = new ItemId(reader, Constants.ReferenceItemId);
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.IsAssociated && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    string id = reader.ReadString();
                    if (id != null && id.Length > 0)
                    {
                        this.isAssociated = bool.Parse(id);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.WebClientReadFormQueryString && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    this.webClientReadFormQueryString = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.WebClientEditFormQueryString && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    this.webClientEditFormQueryString = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.ConversationId && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    // ConversationId reuses the ItemId type, given the ConversationId element
                    // name.
                    this.conversationId = new ItemId(reader, Constants.ConversationId);
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.ConversationIndex && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    this.conversationIndex = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.UniqueBody && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    // UniqueBody and TextBody use the Body overload that takes the element name,
                    // while the plain Body element uses the reader-only constructor.
                    this.uniqueBody = new Body(reader, Constants.UniqueBody);
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.EffectiveRights && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    this.effectiveRights = new EffectiveRights(reader);
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.LastModifiedName && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    // The element is matched by Constants.LastModifiedName and stored in
                    // lastModifierName.
                    this.lastModifierName = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.LastModifiedTime && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    string id = reader.ReadString();
                    // As with RetentionDate below, the text is parsed without an empty check.
                    this.lastModifiedTime = Util.ParseDateTime(id);
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.Flag && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    this.flag = new Flag(reader);
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.InstanceKey && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    this.instanceKey = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.PolicyTag && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    // PolicyTag fills retentionTag and ArchiveTag fills archiveTag; ToXml writes
                    // both back under the same element names.
                    this.retentionTag = new RetentionTag(reader);
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.ArchiveTag && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    this.archiveTag = new RetentionTag(reader);
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.RetentionDate && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    string id = reader.ReadString();
                    this.retentionDate = Util.ParseDateTime(id);
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.Preview && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    this.preview = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.StartWallClock && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    // The wall-clock times are guarded against empty text, so an empty element
                    // leaves them at DateTime.MinValue.
                    string id = reader.ReadString();
                    if (id != null && id.Length > 0)
                    {
                        this.startWallClock = Util.ParseDateTime(id);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.EndWallClock && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    string id = reader.ReadString();
                    if (id != null && id.Length > 0)
                    {
                        this.endWallClock = Util.ParseDateTime(id);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.BlockStatus && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    string id = reader.ReadString();
                    if (id != null && id.Length > 0)
                    {
                        this.blockStatus = bool.Parse(id);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.HasBlockedImages && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    string id = reader.ReadString();
                    if (id != null && id.Length > 0)
                    {
                        this.hasBlockedImages = bool.Parse(id);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.TextBody && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    this.textBody = new Body(reader, Constants.TextBody);
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.IconIndex && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    string id = reader.ReadString();
                    if (id != null && id.Length > 0)
                    {
                        // Icon index text is converted by ExchangeEnumStrings rather than
                        // EnumConverter, and only when non-empty.
                        this.iconIndex = ExchangeEnumStrings.ParseIconIndex(id);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.ExtendedProperty && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    // Each extended property ends up in extendedProperties. Before that, a
                    // property addressed by a PropertyTag is also copied into a dedicated field
                    // when both its tag number and its type equal those of a known MAPI tag.
                    ExtendedProperty extendedProperty = new ExtendedProperty(reader);

                    // Properties identified by something other than a PropertyTag are only added
                    // to the list.
                    if (extendedProperty.PropertyPath is PropertyTag)
                    {
                        PropertyTag propertyTag = (PropertyTag)extendedProperty.PropertyPath;

                        // Because both Tag and Type must match, a property with the right tag but
                        // a different type is kept only in the list.
                        if (propertyTag.Tag == MapiPropertyTag.PR_DISPLAY_NAME.Tag && propertyTag.Type == MapiPropertyTag.PR_DISPLAY_NAME.Type)
                        {
                            this.displayName = extendedProperty.Value;
                        }
                        else if (propertyTag.Tag == MapiPropertyTag.PR_ENTRYID.Tag && propertyTag.Type == MapiPropertyTag.PR_ENTRYID.Type)
                        {
                            this.entryId = extendedProperty.Value;
                        }
                        else if (propertyTag.Tag == MapiPropertyTag.PR_SEARCH_KEY.Tag && propertyTag.Type == MapiPropertyTag.PR_SEARCH_KEY.Type)
                        {
                            this.searchKey = extendedProperty.Value;
                        }
                        else if (propertyTag.Tag == MapiPropertyTag.PR_HTML.Tag && propertyTag.Type == MapiPropertyTag.PR_HTML.Type)
                        {
                            // When the Body element was already parsed as HTML, its text wins and
                            // the property value is ignored. This depends on Body coming before
                            // the extended property in the stream; if it comes later, the decoded
                            // property value is used.
                            if (this.body != null && this.body.Type == BodyType.HTML)
                            {
                                bodyHtmlText = this.body.Text;
                            }
                            else
                            {
                                string html = extendedProperty.Value;

                                if (html != null && html.Length > 0)
                                {
                                    // The property value is base64 text whose bytes are read as
                                    // UTF-8; invalid base64 makes Convert.FromBase64String throw
                                    // FormatException, which ends the parse.
                                    byte[] decodedHtml = Convert.FromBase64String(html);
                                    bodyHtmlText = System.Text.Encoding.UTF8.GetString(decodedHtml, 0, decodedHtml.Length);
                                }
                            }
                        }
                        else if (propertyTag.Tag == MapiPropertyTag.PR_BODY.Tag && propertyTag.Type == MapiPropertyTag.PR_BODY.Type)
                        {
                            this.bodyPlainText = extendedProperty.Value;
                        }
                        else if (propertyTag.Tag == MapiPropertyTag.PR_COMMENT.Tag && propertyTag.Type == MapiPropertyTag.PR_COMMENT.Type)
                        {
                            this.comment = extendedProperty.Value;
                        }
                    }

                    // The property is added whether or not it was mapped, so mapped properties
                    // stay in the list that ToXml replays.
                    extendedProperties.Add(extendedProperty);
                }

                // The outer loop exits on the CancelItem end tag, or on the element itself when it
                // is empty; otherwise Read moves to the next node and dispatch repeats.
                if (reader.LocalName == Constants.CancelItem && reader.NamespaceURI == Constants.TypesNamespace && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                {
                    break;
                }
                reader.Read();
            }
        }

        /// <summary>
        /// Builds the request XML by string concatenation in a fixed element order: item class,
        /// subject, sensitivity, body, headers, importance, display name and comment properties,
        /// recipients, receipt flags, from, reference item ID, new body, remaining extended
        /// properties, flag, tags and retention date. Unset values are left out rather than written
        /// empty.
        /// </summary>
        internal override string ToXml()
        {
            // Element names come straight from Constants, and text is escaped with Util.EscapeXml;
            // enum values and nested objects format themselves.
            string xml = "<" + Constants.CancelItem + ">";

            if (itemClass != null)
            {
                xml += "<" + Constants.ItemClass + ">" + Util.EscapeXml(itemClass) + "</" + Constants.ItemClass + ">";
            }

            if (subject != null)
            {
                xml += "<" + Constants.Subject + ">" + Util.EscapeXml(subject) + "</" + Constants.Subject + ">";
            }

            // Sensitivity.None, like Importance.None below, means not set and produces no element.
            if (sensitivity != Sensitivity.None)
            {
                xml += "<" + Constants.Sensitivity + ">" + EnumConverter.FormatSensitivity(sensitivity) + "</" + Constants.Sensitivity + ">";
            }

            if (body != null)
            {
                xml += body.ToXml();
            }

            // The wrapper is written whenever the list has entries; null entries are skipped
            // inside it, so a list holding only nulls still yields an empty InternetMessageHeaders
            // element.
            if (internetMessageHeaders.Count > 0)
            {
                xml += "<" + Constants.InternetMessageHeaders + ">";
                for (int i = 0; i < internetMessageHeaders.Count; i++)
                {
                    if (internetMessageHeaders[i] != null)
                    {
                        xml += "<" + Constants.InternetMessageHeader + ">" + Util.EscapeXml(internetMessageHeaders[i]) + "</" + Constants.InternetMessageHeader + ">";
                    }
                }
                xml += "</" + Constants.InternetMessageHeaders + ">";
            }

            if (importance != Importance.None)
            {
                xml += "<" + Constants.Importance + ">" + EnumConverter.FormatImportance(importance) + "</" + Constants.Importance + ">";
            }

            // displayName and comment are written as extended properties built from their MAPI
            // tags, not as plain elements.
            if (displayName != null)
            {
                ExtendedProperty extentedProperty = new ExtendedProperty(MapiPropertyTag.PR_DISPLAY_NAME, displayName);
                xml += extentedProperty.ToString();
            }

            if (comment != null)
            {
                ExtendedProperty extentedProperty = new ExtendedProperty(MapiPropertyTag.PR_COMMENT, comment);
                xml += extentedProperty.ToString();
            }

            // Each recipient list is wrapped only when it is non-empty, and every recipient is
            // written as a Mailbox element.
            if (toRecipients.Count > 0)
            {
                xml += "<" + Constants.ToRecipients + ">";
                for (int i = 0; i < toRecipients.Count; i++)
                {
                    xml += toRecipients[i].ToXml(Constants.Mailbox);
                }
                xml += "</" + Constants.ToRecipients + ">";
            }

            if (ccRecipients.Count > 0)
            {
                xml += "<" + Constants.CcRecipients + ">";
                for (int i = 0; i < ccRecipients.Count; i++)
                {
                    xml += ccRecipients[i].ToXml(Constants.Mailbox);
                }
                xml += "</" + Constants.CcRecipients + ">";
            }

            if (bccRecipients.Count > 0)
            {
                xml += "<" + Constants.BccRecipients + ">";
                for (int i = 0; i < bccRecipients.Count; i++)
                {
                    xml += bccRecipients[i].ToXml(Constants.Mailbox);
                }
                xml += "</" + Constants.BccRecipients + ">";
            }

            // Only true is written, so false cannot be told apart from unset and these flags never
            // appear as false.
            if (isReadReceiptRequested != false)
            {
                xml += "<" + Constants.IsReadReceiptRequested + ">true</" + Constants.IsReadReceiptRequested + ">";
            }

            if (isDeliveryReceiptRequested != false)
            {
                xml += "<" + Constants.IsDeliveryReceiptRequested + ">true</" + Constants.IsDeliveryReceiptRequested + ">";
            }

            if (from != null)
            {
                // The sender Mailbox is nested inside a From element.
                xml += "<" + Constants.From + ">" + from.ToXml(Constants.Mailbox) + "</" + Constants.From + ">";
            }

            if (referenceItemId != null)
            {
                // GetItemString receives the element name, so the ID is written as
                // ReferenceItemId.
                xml += referenceItemId.GetItemString(Constants.ReferenceItemId);
            }

            if (newBody != null)
            {
                xml += newBody.ToXml();
            }

            // Every parsed or added extended property is written back unchanged, including PR_HTML
            // and PR_BODY as the server gave them.
            // The display name and comment properties are skipped when they were written above.
            for (int i = 0; i < extendedProperties.Count; i++)
            {
                // For example, after parsing a response that carried PR_DISPLAY_NAME, displayName
                // is set and already written above, so the same property in the list is skipped
                // here instead of appearing twice.
                if (WrittenAbove(extendedProperties[i], displayName, comment))
                {
                    continue;
                }

                xml += extendedProperties[i].ToString();
            }

            if (flag != null)
            {
                // Flag and the retention tags produce their own XML; the tags are given the
                // element name to use.
                xml += flag.ToXml();
            }

            if (retentionTag != null)
            {
                xml += retentionTag.ToXml(Constants.PolicyTag);
            }

            if (archiveTag != null)
            {
                xml += archiveTag.ToXml(Constants.ArchiveTag);
            }

            // DateTime.MinValue means unset. Any later value is converted to UTC and formatted
            // with Constants.UTCDateFormat and the invariant culture, so the output does not
            // depend on the machine's locale; a value of Unspecified kind is treated as local time
            // by ToUniversalTime.
            if (retentionDate.CompareTo(DateTime.MinValue) > 0)
            {
                xml += "<" + Constants.RetentionDate + ">" + retentionDate.ToUniversalTime().ToString(Constants.UTCDateFormat, CultureInfo.InvariantCulture) + "</" + Constants.RetentionDate + ">";
            }

            xml += "</" + Constants.CancelItem + ">";

            return xml;
        }

        /// <summary> 
        /// Returns a String that represents the current Object.
        /// </summary>
        /// <returns>Returns a String that represents the current Object.</returns>
        public override string ToString()
        {
            // Returns the subject whenever it is not null, even if it is empty, and otherwise the
            // base type's text.
            if (subject != null)
            {
                return subject;
            }
            return base.ToString();
        }
    }
}
