/*
 * Models a post item as a set of fields, most of them inherited from Item, and moves them between
 * objects and XML in both directions. The internal constructor walks an XmlTextReader node by
 * node. It matches each start element by local name and the Types namespace, stores its text or a
 * nested object, and stops at the end of the Post element. ToXml goes the other way, concatenating
 * only the fields that hold a non-default value into one string wrapped in a CreateItem element.
 * Some fields read from XML, namely the conversation index and topic, the internet message id and
 * the posted time, have only getters and are never written by ToXml.
 */
namespace Independentsoft.Exchange
{
    using System;
    using System.Xml;

    /// <summary>
    /// Represents a post item.
    /// </summary>
    public class Post : Item
    {
        /// <summary>
        /// Raw text of the ConversationIndex element, kept as a string with no decoding; only the
        /// XML-reading constructor fills it.
        /// </summary>
        private string conversationIndex;
        /// <summary>
        /// Filled only while parsing; there is no setter, and ToXml leaves it out.
        /// </summary>
        private string conversationTopic;
        /// <summary>
        /// Mailbox parsed from the From element; ToXml writes it back as a Mailbox element inside
        /// From, and a null value writes nothing.
        /// </summary>
        private Mailbox from;
        /// <summary>
        /// Text of the InternetMessageID element; read-only to callers and not serialized.
        /// </summary>
        private string internetMessageId;
        /// <summary>
        /// Defaults to false; ToXml emits IsRead only when this is true, so false is never sent
        /// explicitly.
        /// </summary>
        private bool isRead;
        /// <summary>
        /// Stays DateTime.MinValue unless a PostedTime element is parsed; there is no setter and
        /// ToXml does not write it.
        /// </summary>
        private DateTime postedTime;
        /// <summary>
        /// Text of the ReferencesValue element, kept unparsed; StringEscaper escapes it when it is
        /// serialized.
        /// </summary>
        private string references;
        /// <summary>
        /// Mailbox from the Sender element, serialized in the same shape as from but inside a
        /// Sender element.
        /// </summary>
        private Mailbox sender;

        #region Constructors

        /// <summary>
        /// Initializes an unsaved local instance of Post.
        /// </summary>
        public Post()
            : base()
        {
        }

        /// <summary>
        /// Initializes an unsaved local instance of Post.
        /// </summary>
        /// <param name="subject">The subject.</param>
        public Post(string subject)
            : base()
        {
            // Stores into the inherited subject field, which ToXml emits and ToString returns.
            this.subject = subject;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Post"/> class.
        /// </summary>
        /// <param name="reader">The reader.</param>
        internal Post(XmlTextReader reader)
            : base()
        {
            // Each pass looks at the node the reader is on now and handles it if it is a known
            // start element in the Types namespace. It then either stops at the Post end tag or
            // advances one node. Handlers that call ReadString or hand the reader to a nested
            // constructor move it further along, and the next pass continues from wherever they
            // leave it. Nodes that match no handler are stepped over one at a time.
            while (true)
            {
                if (reader.IsStartElement() && 
                    reader.LocalName == XmlElementNames.ItemId && reader.NamespaceURI == Independentsoft.Exchange.XmlNamespace.Types)
                {
                    // The element name is passed along with the reader; the same ItemId type is
                    // reused for ConversationId further down under a different name.
                    this.itemId = new ItemId(reader, XmlElementNames.ItemId);
                }
                else if (reader.IsStartElement() &&  reader.LocalName == XmlElementNames.ParentFolderId && reader.NamespaceURI == Independentsoft.Exchange.XmlNamespace.Types)
                {
                    this.parentFolderId = new FolderId(reader, XmlElementNames.ParentFolderId);
                }
                else if (reader.IsStartElement() && reader.LocalName == XmlElementNames.ItemClass && reader.NamespaceURI == Independentsoft.Exchange.XmlNamespace.Types)
                {
                    // ReadString returns the element's text content, or an empty string when there
                    // is none; plain string fields store that text as is, with no empty check.
                    this.itemClass = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == XmlElementNames.Subject && reader.NamespaceURI == Independentsoft.Exchange.XmlNamespace.Types)
                {
                    this.subject = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == XmlElementNames.MimeContent && reader.NamespaceURI == Independentsoft.Exchange.XmlNamespace.Types)
                {
                    this.mimeContent = new MimeContent(reader);
                }
                else if (reader.IsStartElement() && reader.LocalName == XmlElementNames.Sensitivity && reader.NamespaceURI == Independentsoft.Exchange.XmlNamespace.Types)
                {
                    // Enum, number and Boolean fields read the text first and parse it only when
                    // it is non-empty.
                    string val = reader.ReadString();

                    // The guard keeps the current value when the element is empty, so an empty
                    // Sensitivity element never reaches the converter.
                    if (val != null && val.Length > 0)
                    {
                        sensitivity = SensitivityConverter.ParseSensitivity(val);
                    }
                }
                else if (reader.IsStartElement() &&
                     reader.LocalName == XmlElementNames.Body && reader.NamespaceURI == Independentsoft.Exchange.XmlNamespace.Types)
                {
                    // The whole Body element, including its type, goes to Body; the PR_HTML branch
                    // further down reads this field if Body appeared earlier in the XML.
                    body = new Body(reader);
                }
                else if (reader.IsStartElement() &&
                         reader.LocalName == XmlElementNames.Attachments && reader.NamespaceURI == Independentsoft.Exchange.XmlNamespace.Types)
                {
                    // Inner loop collects attachment entries until the reader is on the closing
                    // Attachments tag or on an Attachments element written empty; in the empty
                    // case nothing is added and the loop ends on its first pass.
                    while (true)
                    {
                        if (reader.IsStartElement() && reader.LocalName == XmlElementNames.FileAttachment && reader.NamespaceURI == Independentsoft.Exchange.XmlNamespace.Types)
                        {
                            // File and item attachments both go into the one inherited attachments
                            // list, in document order.
                            FileAttachmentInfo attachment = new FileAttachmentInfo(reader);
                            attachments.Add(attachment);
                        }
                        else if (reader.IsStartElement() && reader.LocalName == XmlElementNames.ItemAttachment && reader.NamespaceURI == Independentsoft.Exchange.XmlNamespace.Types)
                        {
                            ItemAttachmentInfo attachment = new ItemAttachmentInfo(reader);
                            attachments.Add(attachment);
                        }

                        // The exit test runs after the handlers and matches only the Attachments
                        // name in the Types namespace, so end tags of the nested attachment
                        // elements do not end the loop.
                        if (reader.LocalName == XmlElementNames.Attachments && reader.NamespaceURI == Independentsoft.Exchange.XmlNamespace.Types && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                        {
                            break;
                        }

                        // Step to the next node inside Attachments; anything other than the two
                        // attachment kinds is passed over this way.
                        reader.Read();
                    } 
                }
                else if (reader.IsStartElement() &&
                     reader.LocalName == XmlElementNames.Size && reader.NamespaceURI == Independentsoft.Exchange.XmlNamespace.Types)
                {
                    // Int32.Parse throws FormatException for non-numeric text and
                    // OverflowException for values beyond the Int32 range; an empty element leaves
                    // size as it was.
                    string val = reader.ReadString();

                    if (val != null && val.Length > 0)
                    {
                        size = Int32.Parse(val);
                    }
                }
                else if (reader.IsStartElement() &&
        reader.LocalName == XmlElementNames.Categories && reader.NamespaceURI == Independentsoft.Exchange.XmlNamespace.Types)
                {
                    // Each String child becomes one category, in order; an empty String element
                    // adds an empty string, because ReadString returns empty text rather than
                    // null.
                    while (true)
                    {
                        if (reader.IsStartElement() && reader.LocalName == XmlElementNames.String && reader.NamespaceURI == Independentsoft.Exchange.XmlNamespace.Types)
                        {
                            string val = reader.ReadString();
                            categories.Add(val);
                        }

                        // An empty Categories element ends this loop on its first pass with no
                        // categories added.
                        if (reader.LocalName == XmlElementNames.Categories && reader.NamespaceURI == Independentsoft.Exchange.XmlNamespace.Types && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                        {
                            break;
                        }

                        reader.Read();
                    }
                }
                else if (reader.IsStartElement() &&
                         reader.LocalName == XmlElementNames.ImportanceAttributeName && reader.NamespaceURI == Independentsoft.Exchange.XmlNamespace.Types)
                {
                    string val = reader.ReadString();

                    if (val != null && val.Length > 0)
                    {
                        // The converter maps the element text to the Importance enum; ToXml later
                        // skips the None value.
                        importance = ImportanceConverter.ParseImportance(val);
                    }
                }
                else if (reader.IsStartElement() &&
                     reader.LocalName == XmlElementNames.DateTimeReceived && reader.NamespaceURI == Independentsoft.Exchange.XmlNamespace.Types)
                {
                    // Date values go to DateTimeConverter.Parse directly, without the empty-text
                    // check used for the enum, number and Boolean fields.
                    string val = reader.ReadString();
                    this.receivedTime = DateTimeConverter.Parse(val);
                } 
                else if (reader.IsStartElement() &&
                     reader.LocalName == XmlElementNames.HasAttachments && reader.NamespaceURI == Independentsoft.Exchange.XmlNamespace.Types)
                {
                    string val = reader.ReadString();

                    if (val != null && val.Length > 0)
                    {
                        // Boolean.Parse accepts true or false in any letter case, ignoring
                        // surrounding white space, and throws FormatException for anything else,
                        // such as 1 or 0.
                        hasAttachments = Boolean.Parse(val);
                    }
                }
                else if (reader.IsStartElement() &&
                             reader.LocalName == XmlElementNames.InReplyTo && reader.NamespaceURI == Independentsoft.Exchange.XmlNamespace.Types)
                {
                    // Stored as raw text; ToXml does not write inReplyTo back.
                    this.inReplyTo = reader.ReadString();
                }
                else if (reader.IsStartElement() &&
                     reader.LocalName == XmlElementNames.DateTimeSent && reader.NamespaceURI == Independentsoft.Exchange.XmlNamespace.Types)
                {
                    string val = reader.ReadString();
                    // Same pattern as the received time: the text goes to DateTimeConverter.Parse
                    // with no empty check.
                    this.sentTime = DateTimeConverter.Parse(val);
                } 
                else if (reader.IsStartElement() &&
                     reader.LocalName == XmlElementNames.IsSubmitted && reader.NamespaceURI == Independentsoft.Exchange.XmlNamespace.Types)
                {
                    string val = reader.ReadString();

                    if (val != null && val.Length > 0)
                    {
                         // Same guarded Boolean parse as hasAttachments; an empty element keeps
                         // the current value.
                         isSubmitted = Boolean.Parse(val);
                    }
                }
                else if (reader.IsStartElement() &&
                     reader.LocalName == XmlElementNames.ReminderMinutesBeforeStart && reader.NamespaceURI == Independentsoft.Exchange.XmlNamespace.Types)
                {
                    string val = reader.ReadString();

                    if (val != null && val.Length > 0)
                    {
                        // Minutes are parsed as Int32, so text such as 15 gives 15, and
                        // non-numeric text throws.
                        reminderMinutesBeforeStart = Int32.Parse(val);
                    }
                }
                else if (reader.IsStartElement() &&
                     reader.LocalName == XmlElementNames.ConversationIndex && reader.NamespaceURI == Independentsoft.Exchange.XmlNamespace.Types)
                {
                    // This field and the next belong to Post itself rather than Item and are
                    // exposed through read-only properties.
                    this.conversationIndex = reader.ReadString();
                }
                else if (reader.IsStartElement() &&
                     reader.LocalName == XmlElementNames.ConversationTopic && reader.NamespaceURI == Independentsoft.Exchange.XmlNamespace.Types)
                {
                    this.conversationTopic = reader.ReadString();
                }
                else if (reader.IsStartElement() &&
                         reader.LocalName == XmlElementNames.From && reader.NamespaceURI == Independentsoft.Exchange.XmlNamespace.Types)
                {
                    // Mailbox is given the reader while it is on the From start element; the same
                    // type reads Sender below.
                    this.from = new Mailbox(reader);
                }
                else if (reader.IsStartElement() &&
                 reader.LocalName == XmlElementNames.InternetMessageID && reader.NamespaceURI == Independentsoft.Exchange.XmlNamespace.Types)
                {
                    // Kept as raw text and exposed through a getter only.
                    this.internetMessageId = reader.ReadString();
                }
                else if (reader.IsStartElement() &&
                         reader.LocalName == XmlElementNames.IsRead && reader.NamespaceURI == Independentsoft.Exchange.XmlNamespace.Types)
                {
                    string val = reader.ReadString();

                    if (val != null && val.Length > 0)
                    {
                        // Stores the server's read state; ToXml emits it again only when true.
                        isRead = Boolean.Parse(val);
                    }
                }
                else if (reader.IsStartElement() &&
                         reader.LocalName == XmlElementNames.PostedTime && reader.NamespaceURI == Independentsoft.Exchange.XmlNamespace.Types)
                {
                    string val = reader.ReadString();
                    // Text goes to DateTimeConverter.Parse; this is the only place postedTime is
                    // assigned.
                    this.postedTime = DateTimeConverter.Parse(val);
                }
                else if (reader.IsStartElement() &&
                         reader.LocalName == XmlElementNames.ReferencesValue && reader.NamespaceURI == Independentsoft.Exchange.XmlNamespace.Types)
                {
                    // The whole element text is kept as one string.
                    this.references = reader.ReadString();
                }
                else if (reader.IsStartElement() &&
                         reader.LocalName == XmlElementNames.Sender && reader.NamespaceURI == Independentsoft.Exchange.XmlNamespace.Types)
                {
                    // Parsed the same way as from, into a separate field.
                    this.sender = new Mailbox(reader);
                }
                else if (reader.IsStartElement() &&
                 reader.LocalName == XmlElementNames.ReminderIsSet && reader.NamespaceURI == Independentsoft.Exchange.XmlNamespace.Types)
                {
                    string val = reader.ReadString();

                    if (val != null && val.Length > 0)
                    {
                        // Guarded Boolean parse, like the other flags above.
                        isReminderSet = Boolean.Parse(val);
                    }
                }
                else if (reader.IsStartElement() &&
                         reader.LocalName == XmlElementNames.DisplayCc && reader.NamespaceURI == Independentsoft.Exchange.XmlNamespace.Types)
                {
                    // Display strings for Cc and To are stored as plain text and not serialized by
                    // ToXml.
                    this.displayCc = reader.ReadString();
                }
                else if (reader.IsStartElement() &&
                         reader.LocalName == XmlElementNames.DisplayTo && reader.NamespaceURI == Independentsoft.Exchange.XmlNamespace.Types)
                {
                    this.displayTo = reader.ReadString();
                }
                else if (reader.IsStartElement() &&
                 reader.LocalName == XmlElementNames.ConversationId && reader.NamespaceURI == Independentsoft.Exchange.XmlNamespace.Types)
                {
                    // ConversationId reuses the ItemId type, with the element name telling it
                    // which element it is reading.
                    this.conversationId = new ItemId(reader, XmlElementNames.ConversationId);
                }
                else if (reader.IsStartElement() &&
                         reader.LocalName == XmlElementNames.Culture && reader.NamespaceURI == Independentsoft.Exchange.XmlNamespace.Types)
                {
                    this.culture = reader.ReadString();
                }
                else if (reader.IsStartElement() &&
                 reader.LocalName == XmlElementNames.UniqueBody && reader.NamespaceURI == Independentsoft.Exchange.XmlNamespace.Types)
                {
                    // UniqueBody and TextBody reuse Body with an explicit element name, while the
                    // main Body element above uses the single-argument constructor.
                    this.uniqueBody = new Body(reader, XmlElementNames.UniqueBody);
                }
                else if (reader.IsStartElement() &&
                 reader.LocalName == XmlElementNames.EffectiveRights && reader.NamespaceURI == Independentsoft.Exchange.XmlNamespace.Types)
                {
                    // EffectiveRights is given the reader while it is on the EffectiveRights start
                    // element.
                    this.effectiveRights = new EffectiveRights(reader);
                }
                else if (reader.IsStartElement() &&
                         reader.LocalName == XmlElementNames.LastModifiedName && reader.NamespaceURI == Independentsoft.Exchange.XmlNamespace.Types)
                {
                    this.lastModifiedName = reader.ReadString();
                }
                else if (reader.IsStartElement() &&
                 reader.LocalName == XmlElementNames.LastModifiedTime && reader.NamespaceURI == Independentsoft.Exchange.XmlNamespace.Types)
                {
                    string val = reader.ReadString();
                    // Same date handling as the other time fields.
                    this.lastModifiedTime = DateTimeConverter.Parse(val);
                } 
                else if (reader.IsStartElement() &&
                 reader.LocalName == XmlElementNames.Flag && reader.NamespaceURI == Independentsoft.Exchange.XmlNamespace.Types)
                {
                    // ToXml writes this back through Flag.ToExchangeString.
                    this.flag = new Flag(reader);
                }
                else if (reader.IsStartElement() &&
                     reader.LocalName == XmlElementNames.WebClientReadFormQueryString && reader.NamespaceURI == Independentsoft.Exchange.XmlNamespace.Types)
                {
                    this.webClientReadFormQueryString = reader.ReadString();
                }
                else if (reader.IsStartElement() &&
                 reader.LocalName == XmlElementNames.PolicyTag && reader.NamespaceURI == Independentsoft.Exchange.XmlNamespace.Types)
                {
                    // PolicyTag and ArchiveTag share the RetentionTag type; ToXml passes the
                    // matching element name back when it writes each one.
                    this.policyTag = new RetentionTag(reader);
                }
                else if (reader.IsStartElement() &&
                 reader.LocalName == XmlElementNames.ArchiveTag && reader.NamespaceURI == Independentsoft.Exchange.XmlNamespace.Types)
                {
                    this.archiveTag = new RetentionTag(reader);
                }
                else if (reader.IsStartElement() &&
                 reader.LocalName == XmlElementNames.RetentionDate && reader.NamespaceURI == Independentsoft.Exchange.XmlNamespace.Types)
                {
                    string val = reader.ReadString();
                    // ToXml writes this back only when it is later than DateTime.MinValue.
                    this.retentionDate = DateTimeConverter.Parse(val);
                } 
                else if (reader.IsStartElement() &&
                         reader.LocalName == XmlElementNames.Preview && reader.NamespaceURI == Independentsoft.Exchange.XmlNamespace.Types)
                {
                    this.preview = reader.ReadString();
                }
                else if (reader.IsStartElement() &&
                         reader.LocalName == XmlElementNames.IconIndex && reader.NamespaceURI == Independentsoft.Exchange.XmlNamespace.Types)
                {
                    string val = reader.ReadString();

                    if (val != null && val.Length > 0)
                    {
                        // Both icon index elements go through the same converter into separate
                        // fields.
                        iconIndex = IconIndexConverter.ParseIconIndex(val);
                    }
                }
                else if (reader.IsStartElement() &&
                         reader.LocalName == XmlElementNames.SecondaryIconIndex && reader.NamespaceURI == Independentsoft.Exchange.XmlNamespace.Types)
                {
                    string val = reader.ReadString();

                    if (val != null && val.Length > 0)
                    {
                        secondaryIconIndex = IconIndexConverter.ParseIconIndex(val);
                    }
                }
                else if (reader.IsStartElement() &&
                         reader.LocalName == XmlElementNames.IsClutter && reader.NamespaceURI == Independentsoft.Exchange.XmlNamespace.Types)
                {
                    string val = reader.ReadString();

                    if (val != null && val.Length > 0)
                    {
                        // Guarded Boolean parse; empty text leaves isClutter as it was.
                        isClutter = Boolean.Parse(val);
                    }
                }
                else if (reader.IsStartElement() &&
                         reader.LocalName == XmlElementNames.HasBlockedImages && reader.NamespaceURI == Independentsoft.Exchange.XmlNamespace.Types)
                {
                    string val = reader.ReadString();

                    if (val != null && val.Length > 0)
                    {
                        hasBlockedImages = Boolean.Parse(val);
                    }
                }
                else if (reader.IsStartElement() &&
                 reader.LocalName == XmlElementNames.TextBody && reader.NamespaceURI == Independentsoft.Exchange.XmlNamespace.Types)
                {
                    // Read with the TextBody element name, like UniqueBody above.
                    this.textBody = new Body(reader, XmlElementNames.TextBody);
                }
                else if (reader.IsStartElement() &&
                         reader.LocalName == XmlElementNames.BlockStatus && reader.NamespaceURI == Independentsoft.Exchange.XmlNamespace.Types)
                {
                    string val = reader.ReadString();

                    if (val != null && val.Length > 0)
                    {
                        // Converted only when the text is non-empty, like the other enum fields.
                        blockStatus = BlockStatusConverter.ParseBlockStatus(val);
                    }
                }
                else if (reader.IsStartElement() &&
                     reader.LocalName == XmlElementNames.ExtendedProperty && reader.NamespaceURI == Independentsoft.Exchange.XmlNamespace.Types)
                {
                    // Every ExtendedProperty ends up in extendedProperties whatever its path; the
                    // tag checks below copy certain MAPI values into dedicated fields as well.
                    ExtendedProperty extendedProperty = new ExtendedProperty(reader);

                    // Only tag-based paths are matched; any other path kind goes straight to the
                    // list.
                    if (extendedProperty.PropertyPath is PropertyTag)
                    {
                        PropertyTag propertyTag = (PropertyTag)extendedProperty.PropertyPath;

                        // A match needs both the tag number and the property type to equal the
                        // known PR_ constant, so the same tag with a different type is not copied.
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
                            // Depends on element order. If the Body element was already read and
                            // is HTML, its text is used and this property's value is ignored. If
                            // Body comes later, is missing or is not HTML, the value is treated as
                            // Base64 and decoded.
                            if (this.body != null && this.body.Type == BodyType.Html)
                            {
                                this.htmlBody = this.body.Text;
                            }
                            else
                            {
                                string val = extendedProperty.Value;

                                if (val != null && val.Length > 0)
                                {
                                    // FromBase64String throws FormatException on text that is not
                                    // valid Base64; the bytes are then read as UTF-8, so the value
                                    // PGI+ decodes to the three bytes of <b>.
                                    byte[] buffer = System.Convert.FromBase64String(val);
                                    this.htmlBody = System.Text.Encoding.UTF8.GetString(buffer, 0, buffer.Length);
                                }
                            }
                        }
                        else if (propertyTag.Tag == MapiPropertyTag.PR_BODY.Tag && propertyTag.Type == MapiPropertyTag.PR_BODY.Type)
                        {
                            // The plain-text body is copied from the property value as is, without
                            // decoding.
                            this.bodyPlainText = extendedProperty.Value;
                        }
                        else if (propertyTag.Tag == MapiPropertyTag.PR_COMMENT.Tag && propertyTag.Type == MapiPropertyTag.PR_COMMENT.Type)
                        {
                            this.comment = extendedProperty.Value;
                        }
                    }

                    // Added after any field copy, so matched and unmatched properties alike are
                    // kept in document order.
                    extendedProperties.Add(extendedProperty);
                }

                // Loop exit: the closing Post tag in the Types namespace, or a Post element
                // written empty. Because this runs after the handlers, an empty Post stops on the
                // first pass with only default values.
                if (reader.LocalName == XmlElementNames.Post && reader.NamespaceURI == Independentsoft.Exchange.XmlNamespace.Types && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                {
                    break;
                }

                // Advance one node before the next pass.
                reader.Read();
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Converts to an XML string.
        /// </summary>
        /// <returns>String.</returns>
        internal override string ToXml()
        {
            // Output is built by string concatenation in a fixed element order. Each optional part
            // is added only when its field holds a non-default value, so unset fields leave no
            // trace in the result.
            string retval = "<" + XmlElementNames.CreateItem + ">";

            if (this.mimeContent != null)
            {
                // MimeContent and Body supply their own markup through ToString, so they are
                // appended as is rather than escaped.
                retval += this.mimeContent.ToString();
            }

            if (this.itemClass != null)
            {
                // Text values pass through StringEscaper so that characters with XML meaning in
                // the item class or subject do not break the markup.
                retval += "<" + XmlElementNames.ItemClass + ">" + StringEscaper.Escape(this.itemClass) + "</" + XmlElementNames.ItemClass + ">";
            }

            if (this.subject != null)
            {
                retval += "<" + XmlElementNames.Subject + ">" + StringEscaper.Escape(this.subject) + "</" + XmlElementNames.Subject + ">";
            }

            // None stands for unset, so it is never written.
            if (this.sensitivity != Sensitivity.None)
            {
                retval += "<" + XmlElementNames.Sensitivity + ">" + SensitivityConverter.ToString(this.sensitivity) + "</" + XmlElementNames.Sensitivity + ">";
            }

            if (this.body != null)
            {
                retval += this.body.ToString();
            }

            // The Categories wrapper is written whenever the list is non-empty; null entries are
            // skipped one by one, so a list holding only nulls still yields an empty Categories
            // element.
            if (this.categories.Count > 0)
            {
                retval += "<" + XmlElementNames.Categories + ">";

                for (int i = 0; i < this.categories.Count; i++)
                {
                    if (this.categories[i] != null)
                    {
                        retval += "<" + XmlElementNames.Category + ">" + StringEscaper.Escape(this.categories[i]) + "</" + XmlElementNames.Category + ">";
                    }
                }

                retval += "</" + XmlElementNames.Categories + ">";
            }

            // Importance follows the same rule as sensitivity: None is omitted.
            if (importance != Importance.None)
            {
                retval += "<" + XmlElementNames.ImportanceAttributeName + ">" + ImportanceConverter.ToString(this.importance) + "</" + XmlElementNames.ImportanceAttributeName + ">";
            }

            if (this.displayName != null)
            {
                // displayName and comment go out as extended properties built from their MAPI
                // tags, ahead of the entries held in extendedProperties.
                ExtendedProperty displayName = new ExtendedProperty(MapiPropertyTag.PR_DISPLAY_NAME, this.displayName);
                retval += displayName.ToString();
            }

            if (this.comment != null)
            {
                ExtendedProperty comment = new ExtendedProperty(MapiPropertyTag.PR_COMMENT, this.comment);
                retval += comment.ToString();
            }

            // Every stored extended property is appended in list order, including ones filled
            // while reading XML.
            for (int i = 0; i < this.extendedProperties.Count; i++)
            {
                retval += this.extendedProperties[i].ToString();
            }

            if (this.flag != null)
            {
                // Flag writes its own element through ToExchangeString.
                retval += this.flag.ToExchangeString();
            }

            if (this.policyTag != null)
            {
                // The element name passed here decides whether the RetentionTag is written as
                // PolicyTag or as ArchiveTag.
                retval += this.policyTag.ToString(XmlElementNames.PolicyTag);
            }

            if (this.archiveTag != null)
            {
                retval += this.archiveTag.ToString(XmlElementNames.ArchiveTag);
            }

            // MinValue means unset. Any later value is converted to UTC and written with the
            // invariant culture and no fraction or offset, so a local 14:30 in a zone two hours
            // ahead of UTC is written with 12:30 as its time part.
            if (this.retentionDate.CompareTo(DateTime.MinValue) > 0)
            {
                retval += "<" + XmlElementNames.RetentionDate + ">" + this.retentionDate.ToUniversalTime().ToString("yyyy-MM-dd'T'HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture) + "</" + XmlElementNames.RetentionDate + ">";
            }

            if (this.from != null)
            {
                // The mailbox is written with the Mailbox element name and wrapped in From; Sender
                // below follows the same shape.
                retval += "<" + XmlElementNames.From + ">" + this.from.ToString(XmlElementNames.Mailbox) + "</" + XmlElementNames.From + ">";
            }

            if (this.isRead == true)
            {
                // Only true is written; false is the default and is omitted.
                retval += "<" + XmlElementNames.IsRead + ">" + "true" + "</" + XmlElementNames.IsRead + ">";
            }

            if (this.references != null)
            {
                retval += "<" + XmlElementNames.ReferencesValue + ">" + StringEscaper.Escape(this.references) + "</" + XmlElementNames.ReferencesValue + ">";
            }

            if (this.sender != null)
            {
                retval += "<" + XmlElementNames.Sender + ">" + this.sender.ToString(XmlElementNames.Mailbox) + "</" + XmlElementNames.Sender + ">";
            }

            // Closes the same CreateItem element opened at the start, so the result is one wrapped
            // fragment.
            retval += "</" + XmlElementNames.CreateItem + ">";
            
            return retval;
        }

        /// <summary>
        /// Returns the subject, if set.
        /// </summary>
        /// <returns>String.</returns>
        public override string ToString()
        {
            // Any non-null subject, even an empty one, is returned; only a null subject falls back
            // to base.ToString.
            if (this.subject != null)
            {
                return this.subject;
            }

            return base.ToString();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the conversation index.
        /// </summary>
        public string ConversationIndex
        {
            // No setter: the value comes only from parsing server XML.
            get
            {
                return this.conversationIndex;
            }
        }

        /// <summary>
        /// Gets the conversation topic.
        /// </summary>
        public string ConversationTopic
        {
            // Read-only, like ConversationIndex; null unless a ConversationTopic element was
            // parsed.
            get
            {
                return this.conversationTopic;
            }
        }

        /// <summary>
        /// Gets or sets the from.
        /// </summary>
        public Mailbox From
        {
            get
            {
                return this.from;
            }
            // A value set here is serialized by ToXml; null removes the From element from the
            // output.
            set
            {
                this.from = value;
            }
        }

        /// <summary>
        /// Gets the internet message identifier.
        /// </summary>
        public string InternetMessageId
        {
            // Null unless an InternetMessageID element was parsed.
            get
            {
                return this.internetMessageId;
            }
        }

        /// <summary>
        /// Gets or sets the is read.
        /// </summary>
        public bool IsRead
        {
            get
            {
                return this.isRead;
            }
            // Setting false has no effect on ToXml output, since only true is written.
            set
            {
                this.isRead = value;
            }
        }

        /// <summary>
        /// Gets the posted time.
        /// </summary>
        public DateTime PostedTime
        {
            // Returns DateTime.MinValue when no PostedTime element was parsed.
            get
            {
                return this.postedTime;
            }
        }

        /// <summary>
        /// Gets or sets the references.
        /// </summary>
        public string References
        {
            get
            {
                return this.references;
            }
            // The string is escaped when written, so it can be passed in unescaped.
            set
            {
                this.references = value;
            }
        }

        /// <summary>
        /// Gets or sets the sender.
        /// </summary>
        public Mailbox Sender
        {
            get
            {
                return this.sender;
            }
            // Replaces the parsed Sender mailbox; null removes the Sender element from the output.
            set
            {
                this.sender = value;
            }
        }

        #endregion
    }
}
