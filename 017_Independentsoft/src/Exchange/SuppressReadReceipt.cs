/*
 * Reads and writes an Exchange SuppressReadReceipt response item. The internal reader constructor
 * walks the server's XML node by node until the ResponseObjects end tag, and fills both the
 * inherited item fields and the extra fields declared here. The public constructors let a caller
 * build the item, normally with a reference item identifier. ToXml builds the request fragment in
 * a fixed element order. It writes only some of the fields the parser fills.
 */
using System;
using System.Globalization;
using System.Text;
using System.Xml;

namespace Independentsoft.Exchange
{
    /// <summary>
    /// Sends a response item to indicate that the associated item does not require a read receipt. 
    /// </summary>
	public class SuppressReadReceipt : ResponseItem
	{

        /// <summary>
        /// ParseElements sets these eleven fields from the server XML, and ToXml writes none of
        /// them, so changing them on an instance has no effect on what is sent.
        /// </summary>
        internal Body aggregatedBody;
        internal bool draft;
        internal bool allDayEvent;
        /// <summary>
        /// When the element is absent or its text is empty, startDateTime and endDateTime keep the
        /// DateTime default, DateTime.MinValue.
        /// </summary>
        internal System.DateTime endDateTime;
        internal System.DateTime startDateTime;
        internal string conversationTopic;
        internal string references;
        internal string internetMessageId;
        internal bool expired;
        internal bool submitted;
        /// <summary>
        /// Unlike startDateTime and endDateTime, this field is passed to Util.ParseDateTime without
        /// an empty-text check, so its value for empty text depends on that helper.
        /// </summary>
        internal System.DateTime dateTimeReceived;

        /// <summary>
        /// Initializes a new instance.
        /// </summary>
        public SuppressReadReceipt()
        {
        }

        /// <summary>
        /// Initializes a new instance with specified reference item identifier.
        /// </summary>
        /// <param name="referenceItemId">A reference item identifier.</param>
        public SuppressReadReceipt(ItemId referenceItemId)
        {
            // referenceItemId is inherited. ToXml writes it as a ReferenceItemId element only when
            // it is not null, so passing null leaves that element out.
            this.referenceItemId = referenceItemId;
        }

        /// <summary>
        /// The reader must already be inside the item's elements. Parsing consumes nodes up to the
        /// ResponseObjects end tag, or an empty ResponseObjects element, and leaves the reader on
        /// that node.
        /// </summary>
        internal SuppressReadReceipt(XmlTextReader reader)
        {
            ParseElements(reader);
        }

        /// <summary>
        /// Each pass tests the current node against the known element names, stores a match, then
        /// checks for the stop node and advances one node. Elements with no matching branch are
        /// simply stepped over.
        /// </summary>
        void ParseElements(XmlTextReader reader)
        {
            // The only exit from this loop is the ResponseObjects check at the bottom of the loop
            // body.
            while (true)
            {
                // Every match needs both the local name and the messages namespace, so an element
                // with the same name in another namespace is skipped.
                if (reader.IsStartElement() && reader.LocalName == ItemElement.ItemId && reader.NamespaceURI == Constants.MessagesNamespace)
                {
                    itemId = new ItemId(reader, ItemElement.ItemId);
                }
                else if (reader.IsStartElement() && reader.LocalName == ItemElement.ParentFolderId && reader.NamespaceURI == Constants.MessagesNamespace)
                {
                    parentId = new FolderId(reader, ItemElement.ParentFolderId);
                }
                else if (reader.IsStartElement() && reader.LocalName == ItemElement.ItemClass && reader.NamespaceURI == Constants.MessagesNamespace)
                {
                    // ReadString returns the element's text and leaves the reader on its end tag,
                    // so the Read at the bottom of the loop moves past it.
                    itemClass = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == ItemElement.Subject && reader.NamespaceURI == Constants.MessagesNamespace)
                {
                    subject = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == ItemElement.MimeContent && reader.NamespaceURI == Constants.MessagesNamespace)
                {
                    mimeContent = new MimeContent(reader.ReadString());
                }
                else if (reader.IsStartElement() && reader.LocalName == ItemElement.Sensitivity && reader.NamespaceURI == Constants.MessagesNamespace)
                {
                    // Empty text leaves sensitivity unchanged instead of calling the enum parser.
                    // Size, Importance and the boolean fields follow the same pattern.
                    string stringValue = reader.ReadString();

                    if (stringValue != null && stringValue.Length > 0)
                    {
                        sensitivity = EnumConverter.ParseSensitivity(stringValue);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == ItemElement.Body && reader.NamespaceURI == Constants.MessagesNamespace)
                {
                    body = new Body(reader);
                }
                else if (reader.IsStartElement() && reader.LocalName == ItemElement.Attachments && reader.NamespaceURI == Constants.MessagesNamespace)
                {
                    // The inner loop walks the children of Attachments until the Attachments end
                    // tag. When it breaks, the outer check does not match that node, because its
                    // name is Attachments rather than ResponseObjects, so parsing carries on.
                    while (true)
                    {
                        if (reader.IsStartElement() && reader.LocalName == ItemElement.FileAttachment && reader.NamespaceURI == Constants.MessagesNamespace)
                        {
                            // File and item attachments go into the same attachments list, in
                            // document order.
                            AttachmentInfo attachment = new FileAttachmentInfo(reader);
                            attachments.Add(attachment);
                        }
                        else if (reader.IsStartElement() && reader.LocalName == ItemElement.ItemAttachment && reader.NamespaceURI == Constants.MessagesNamespace)
                        {
                            AttachmentInfo attachment = new ItemAttachmentInfo(reader);
                            attachments.Add(attachment);
                        }

                        // This runs on the first pass too: for an empty Attachments element, the
                        // start tag itself has IsEmptyElement set, so the loop ends without
                        // reading past it.
                        if (reader.LocalName == ItemElement.Attachments && reader.NamespaceURI == Constants.MessagesNamespace)
                        {
                            if (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement)
                            {
                                break;
                            }
                        }

                        // Moves to the next child node of Attachments.
                        reader.Read();
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == ItemElement.Size && reader.NamespaceURI == Constants.MessagesNamespace)
                {
                    string stringValue = reader.ReadString();

                    if (stringValue != null && stringValue.Length > 0)
                    {
                        // int.Parse uses the current culture. Non-numeric text throws
                        // FormatException and a value outside int range throws OverflowException,
                        // and either one ends the whole parse.
                        size = int.Parse(stringValue);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == ItemElement.Categories && reader.NamespaceURI == Constants.MessagesNamespace)
                {
                    // The inner loop has the same shape as the Attachments loop. Each String
                    // child's text is appended to categories in order, and duplicates are kept.
                    while (true)
                    {
                        if (reader.IsStartElement() && reader.LocalName == ItemElement.String && reader.NamespaceURI == Constants.MessagesNamespace)
                        {
                            string value = reader.ReadString();
                            categories.Add(value);
                        }

                        if (reader.LocalName == ItemElement.Categories && reader.NamespaceURI == Constants.MessagesNamespace)
                        {
                            if (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement)
                            {
                                break;
                            }
                        }

                        reader.Read();
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == ItemElement.Importance && reader.NamespaceURI == Constants.MessagesNamespace)
                {
                    string stringValue = reader.ReadString();

                    if (stringValue != null && stringValue.Length > 0)
                    {
                        importance = EnumConverter.ParseImportance(stringValue);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == ItemElement.DateTimeReceived && reader.NamespaceURI == Constants.MessagesNamespace)
                {
                    string stringValue = reader.ReadString();
                    dateTimeReceived = Util.ParseDateTime(stringValue);
                }
                else if (reader.IsStartElement() && reader.LocalName == ItemElement.HasAttachments && reader.NamespaceURI == Constants.MessagesNamespace)
                {
                    string stringValue = reader.ReadString();

                    if (stringValue != null && stringValue.Length > 0)
                    {
                        // bool.Parse accepts "true" or "false" in any letter case. Any other text
                        // throws FormatException.
                        hasAttachments = bool.Parse(stringValue);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == ItemElement.Culture && reader.NamespaceURI == Constants.MessagesNamespace)
                {
                    culture = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == ItemElement.DateTimeCreated && reader.NamespaceURI == Constants.MessagesNamespace)
                {
                    string stringValue = reader.ReadString();
                    createdTime = Util.ParseDateTime(stringValue);
                }
                else if (reader.IsStartElement() && reader.LocalName == ItemElement.IsSubmitted && reader.NamespaceURI == Constants.MessagesNamespace)
                {
                    string stringValue = reader.ReadString();

                    if (stringValue != null && stringValue.Length > 0)
                    {
                        submitted = bool.Parse(stringValue);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == ItemElement.ReminderMinutesBeforeStart && reader.NamespaceURI == Constants.MessagesNamespace)
                {
                    string stringValue = reader.ReadString();

                    if (stringValue != null && stringValue.Length > 0)
                    {
                        reminderMinutesBeforeStart = int.Parse(stringValue);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == ItemElement.ReferenceItemId && reader.NamespaceURI == Constants.MessagesNamespace)
                {
                    // A reference item id read here is also the one ToXml writes back, because
                    // both use the same inherited field.
                    referenceItemId = new ItemId(reader, ItemElement.ReferenceItemId);
                }
                else if (reader.IsStartElement() && reader.LocalName == ItemElement.IsExpired && reader.NamespaceURI == Constants.MessagesNamespace)
                {
                    string stringValue = reader.ReadString();

                    if (stringValue != null && stringValue.Length > 0)
                    {
                        expired = bool.Parse(stringValue);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == ItemElement.InternetMessageId && reader.NamespaceURI == Constants.MessagesNamespace)
                {
                    internetMessageId = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == ItemElement.References && reader.NamespaceURI == Constants.MessagesNamespace)
                {
                    references = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == ItemElement.ConversationId && reader.NamespaceURI == Constants.MessagesNamespace)
                {
                    conversationId = new ItemId(reader, ItemElement.ConversationId);
                }
                else if (reader.IsStartElement() && reader.LocalName == ItemElement.ConversationTopic && reader.NamespaceURI == Constants.MessagesNamespace)
                {
                    conversationTopic = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == ItemElement.UniqueBody && reader.NamespaceURI == Constants.MessagesNamespace)
                {
                    uniqueBody = new Body(reader, ItemElement.UniqueBody);
                }
                else if (reader.IsStartElement() && reader.LocalName == ItemElement.EffectiveRights && reader.NamespaceURI == Constants.MessagesNamespace)
                {
                    effectiveRights = new EffectiveRights(reader);
                }
                else if (reader.IsStartElement() && reader.LocalName == ItemElement.LastModifiedName && reader.NamespaceURI == Constants.MessagesNamespace)
                {
                    lastModifierName = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == ItemElement.LastModifiedTime && reader.NamespaceURI == Constants.MessagesNamespace)
                {
                    string stringValue = reader.ReadString();
                    lastModifiedTime = Util.ParseDateTime(stringValue);
                }
                else if (reader.IsStartElement() && reader.LocalName == ItemElement.Flag && reader.NamespaceURI == Constants.MessagesNamespace)
                {
                    flag = new Flag(reader);
                }
                else if (reader.IsStartElement() && reader.LocalName == ItemElement.StoreEntryId && reader.NamespaceURI == Constants.MessagesNamespace)
                {
                    storeEntryId = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == ItemElement.PolicyTag && reader.NamespaceURI == Constants.MessagesNamespace)
                {
                    retentionTag = new RetentionTag(reader);
                }
                else if (reader.IsStartElement() && reader.LocalName == ItemElement.ArchiveTag && reader.NamespaceURI == Constants.MessagesNamespace)
                {
                    archiveTag = new RetentionTag(reader);
                }
                else if (reader.IsStartElement() && reader.LocalName == ItemElement.RetentionDate && reader.NamespaceURI == Constants.MessagesNamespace)
                {
                    string stringValue = reader.ReadString();
                    retentionDate = Util.ParseDateTime(stringValue);
                }
                else if (reader.IsStartElement() && reader.LocalName == ItemElement.Preview && reader.NamespaceURI == Constants.MessagesNamespace)
                {
                    preview = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == ItemElement.StartDateTime && reader.NamespaceURI == Constants.MessagesNamespace)
                {
                    string stringValue = reader.ReadString();

                    if (stringValue != null && stringValue.Length > 0)
                    {
                        startDateTime = Util.ParseDateTime(stringValue);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == ItemElement.EndDateTime && reader.NamespaceURI == Constants.MessagesNamespace)
                {
                    string stringValue = reader.ReadString();

                    if (stringValue != null && stringValue.Length > 0)
                    {
                        endDateTime = Util.ParseDateTime(stringValue);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == ItemElement.IsAllDayEvent && reader.NamespaceURI == Constants.MessagesNamespace)
                {
                    string stringValue = reader.ReadString();

                    if (stringValue != null && stringValue.Length > 0)
                    {
                        allDayEvent = bool.Parse(stringValue);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == ItemElement.IsDraft && reader.NamespaceURI == Constants.MessagesNamespace)
                {
                    string stringValue = reader.ReadString();

                    if (stringValue != null && stringValue.Length > 0)
                    {
                        draft = bool.Parse(stringValue);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == ItemElement.AggregatedBody && reader.NamespaceURI == Constants.MessagesNamespace)
                {
                    aggregatedBody = new Body(reader, ItemElement.AggregatedBody);
                }
                else if (reader.IsStartElement() && reader.LocalName == ItemElement.IconIndex && reader.NamespaceURI == Constants.MessagesNamespace)
                {
                    string stringValue = reader.ReadString();

                    if (stringValue != null && stringValue.Length > 0)
                    {
                        iconIndex = ExchangeEnumStrings.ParseIconIndex(stringValue);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "Item" && reader.NamespaceURI == Constants.MessagesNamespace)
                {
                    // Extended properties arrive as elements named Item in the messages namespace.
                    // ExtendedProperty parses the property path and the value from the reader.
                    ExtendedProperty extendedProperty = new ExtendedProperty(reader);

                    // Only tag-based extended properties are mapped onto named fields. Every
                    // extended property, mapped or not, is still added to extendedProperties
                    // below, so the list keeps the full set the server returned.
                    if (extendedProperty.PropertyPath is PropertyTag)
                    {
                        PropertyTag propertyTag = (PropertyTag)extendedProperty.PropertyPath;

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
                            // If a Body element of HTML type came earlier in the stream, its text
                            // takes precedence. If the property comes first, the base64 value is
                            // decoded instead, so the result depends on element order.
                            if (body != null && body.Type == BodyType.Html)
                            {
                                bodyHtmlText = body.Text;
                            }
                            else
                            {
                                string value = extendedProperty.Value;

                                if (value != null && value.Length > 0)
                                {
                                    // The value is base64, decoded to bytes and then read as
                                    // UTF-8. For example, "PGI+" becomes the bytes 3C 62 3E, which
                                    // is "<b>". Invalid base64 makes Convert.FromBase64String
                                    // throw FormatException.
                                    Byte[] bytes = Convert.FromBase64String(value);
                                    bodyHtmlText = Encoding.UTF8.GetString(bytes, 0, bytes.Length);
                                }
                            }
                        }
                        else if (propertyTag.Tag == MapiPropertyTag.PR_BODY.Tag && propertyTag.Type == MapiPropertyTag.PR_BODY.Type)
                        {
                            bodyPlainText = extendedProperty.Value;
                        }
                        else if (propertyTag.Tag == MapiPropertyTag.PR_COMMENT.Tag && propertyTag.Type == MapiPropertyTag.PR_COMMENT.Type)
                        {
                            comment = extendedProperty.Value;
                        }
                    }

                    extendedProperties.Add(extendedProperty);
                }

                // This is the stop condition. It matches either the ResponseObjects end tag or a
                // self-closing ResponseObjects element.
                if (reader.LocalName == "ResponseObjects" && reader.NamespaceURI == Constants.MessagesNamespace)
                {
                    if (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement)
                    {
                        break;
                    }
                }

                // Advances one node on every pass, including after ReadString, which left the
                // reader on an end tag.
                reader.Read();
            }
        }

        internal override string ToXml()
        {
            // The XML is built by string concatenation. The root element is written with no
            // prefix, while each child uses the t: prefix.
            string xml = "<SuppressReadReceipt>";

            if (itemClass != null)
            {
                xml += "<t:ItemClass>" + Util.EscapeXml(itemClass) + "</t:ItemClass>";
            }

            if (subject != null)
            {
                xml += "<t:Subject>" + Util.EscapeXml(subject) + "</t:Subject>";
            }

            // Sensitivity.None is treated as unset, so the element is left out. Importance follows
            // the same rule.
            if (sensitivity != Independentsoft.Exchange.Sensitivity.None)
            {
                xml += "<t:Sensitivity>" + EnumConverter.FormatSensitivity(sensitivity) + "</t:Sensitivity>";
            }

            if (body != null)
            {
                xml += body.ToXml();
            }

            // Null entries are skipped, so a list that holds only nulls still produces an empty
            // Categories element.
            if (categories.Count > 0)
            {
                xml += "<t:Categories>";

                for (int i = 0; i < categories.Count; i++)
                {
                    if (categories[i] != null)
                    {
                        xml += "<t:String>" + Util.EscapeXml(categories[i]) + "</t:String>";
                    }
                }

                xml += "</t:Categories>";
            }

            if (importance != Independentsoft.Exchange.Importance.None)
            {
                xml += "<t:Importance>" + EnumConverter.FormatImportance(importance) + "</t:Importance>";
            }

            // Display name and comment go out as MAPI extended properties. If the same tags are
            // also in extendedProperties, the loop below writes them a second time.
            if (displayName != null)
            {
                // ExtendedProperty is built from the MAPI tag and the string value, and its
                // ToString gives the XML that is added here.
                ExtendedProperty displayNameProperty = new ExtendedProperty(MapiPropertyTag.PR_DISPLAY_NAME, displayName);
                xml += displayNameProperty.ToString();
            }

            if (comment != null)
            {
                ExtendedProperty commentProperty = new ExtendedProperty(MapiPropertyTag.PR_COMMENT, comment);
                xml += commentProperty.ToString();
            }

            // ReferenceItemId is written between the display name and comment properties and the
            // rest of the extended properties, and this order is kept on every call.
            if (referenceItemId != null)
            {
                xml += referenceItemId.GetItemString(MessageElement.ReferenceItemId);
            }

            // The display name and comment properties are skipped when they were written above.
            for (int i = 0; i < extendedProperties.Count; i++)
            {
                if (WrittenAbove(extendedProperties[i], displayName, comment))
                {
                    continue;
                }

                xml += extendedProperties[i].ToString();
            }

            // Flag and the two retention tags serialize themselves. The two tags share the
            // RetentionTag type and differ only in the element name passed in.
            if (flag != null)
            {
                xml += flag.ToXml();
            }

            if (retentionTag != null)
            {
                xml += retentionTag.ToXml(ItemElement.PolicyTag);
            }

            if (archiveTag != null)
            {
                xml += archiveTag.ToXml(ItemElement.ArchiveTag);
            }

            // DateTime.MinValue means unset. Otherwise the value is converted to UTC and written
            // with a Z suffix. For example, 14:30 local time in a UTC+2 zone is written as
            // T12:30:00Z. A value of Unspecified kind is treated as local by ToUniversalTime.
            if (retentionDate.CompareTo(DateTime.MinValue) > 0)
            {
                xml += "<t:RetentionDate>" + retentionDate.ToUniversalTime().ToString("yyyy-MM-dd'T'HH:mm:ss'Z'", CultureInfo.InvariantCulture) + "</t:RetentionDate>";
            }

            xml += "</SuppressReadReceipt>";

            return xml;
        }
        
        /// <summary>
        /// Returns the subject whenever it is not null, even an empty string. Only a null subject
        /// falls back to the base ToString.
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
