/*
 * Represents an Exchange store item as a set of fields that an XML reply fills in and that ToXml
 * turns back into request markup. The internal reader constructor calls ReadXml, which walks the
 * reader until the closing Item tag and parses the child elements it recognises into fields.
 * ReadXml keeps every ExtendedProperty element it meets in a list, first copying the tags and ids
 * it recognises into matching fields. ToXml writes a fixed subset of the fields and then that
 * list, using WrittenAbove so that a kept display name or comment property is not written twice.
 * BodyRtf wraps raw RTF bytes in an uncompressed header when set and passes the stored bytes to
 * Util.DecompressRtf when read.
 */
using System;
using System.Text;
using System.Xml;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

namespace Independentsoft.Exchange
{
    /// <summary>
    /// Represents an item in a Microsoft Exchange store.
    /// </summary>
    public class Item
    {
        /// <summary>
        /// Within this class only ReadXml assigns this, from the ItemId element, so an item built
        /// by a public constructor returns null from ItemId.
        /// </summary>
        internal ItemId itemId;
        /// <summary>
        /// Within this class only ReadXml assigns this, from the ParentFolderId element; ToXml
        /// never writes it.
        /// </summary>
        internal FolderId parentId;
        /// <summary>
        /// None is the default, and ToXml treats it as unset and leaves the Sensitivity element
        /// out; an empty Sensitivity element in a reply leaves this at None.
        /// </summary>
        internal Sensitivity sensitivity = Sensitivity.None;
        /// <summary>
        /// ReadXml fills this in document order with FileAttachmentInfo and ItemAttachmentInfo
        /// entries; ToXml writes none of them back.
        /// </summary>
        internal IList<AttachmentInfo> attachments = new List<AttachmentInfo>();
        internal string itemClass;
        /// <summary>
        /// Filled from the String children of a Categories element and written back by ToXml, which
        /// skips null entries.
        /// </summary>
        internal IList<string> categories = new List<string>();
        /// <summary>
        /// As with sensitivity, None means ToXml omits the Importance element.
        /// </summary>
        internal Importance importance = Importance.None;
        internal MimeContent mimeContent;
        internal string subject;
        /// <summary>
        /// ReadXml uses this when it meets a PR_HTML property, so whether bodyHtmlText copies
        /// Body.Text depends on the Body element coming before that property in the reply.
        /// </summary>
        internal Body body;     
        /// <summary>
        /// Stays zero unless ReadXml parses a non-empty Size element.
        /// </summary>
        internal int size;        
        internal DateTime createdTime;        
        internal bool hasAttachments;        
        internal string culture;        
        internal EffectiveRights effectiveRights;       
        internal string displayName;      
        internal string entryId;        
        internal string lastModifierName;        
        internal DateTime lastModifiedTime;       
        internal string searchKey;       
        /// <summary>
        /// Set either from Body.Text or from a base64-decoded PR_HTML property value, depending on
        /// the body type at the moment the property is read.
        /// </summary>
        internal string bodyHtmlText;        
        /// <summary>
        /// Taken unchanged from the value of a PR_BODY extended property.
        /// </summary>
        internal string bodyPlainText;        
        internal bool isHidden;       
        internal bool isAssociated;       
        internal string webClientReadFormQueryString;        
        internal string webClientEditFormQueryString;        
        internal ItemId conversationId;        
        internal string storeEntryId;        
        internal Body uniqueBody;        
        /// <summary>
        /// Holds the bytes behind both RtfCompressed and BodyRtf; the BodyRtf setter replaces it
        /// with a freshly built array.
        /// </summary>
        internal byte[] rtfCompressed;        
        internal DateTime reminderDueBy;       
        internal bool reminderIsSet;       
        /// <summary>
        /// Holds -1 until a reply supplies a non-empty ReminderMinutesBeforeStart element or a
        /// caller sets the property.
        /// </summary>
        internal int reminderMinutesBeforeStart = -1;       
        internal string comment;      
        internal Flag flag;        
        internal string instanceKey;       
        internal RetentionTag retentionTag;       
        internal RetentionTag archiveTag;        
        /// <summary>
        /// DateTime.MinValue is the default, and ToXml writes RetentionDate only for a value later
        /// than that.
        /// </summary>
        internal DateTime retentionDate;       
        internal string preview;        
        internal PredictedMessageAction nextPredictedAction;        
        internal PredictedMessageAction groupingAction;              
        internal bool blockStatus;       
        internal bool hasBlockedImages;      
        internal Body textBody;        
        internal IconIndex iconIndex = IconIndex.None;        
        /// <summary>
        /// This list and cpidFoundWords are appended to, not replaced, so two matching properties
        /// in one read give the combined values.
        /// </summary>
        internal IList<string> cpidMissingWords = new List<string>();        
        internal IList<string> cpidFoundWords = new List<string>();        
        internal DateTime infoPathTime;
        internal DateTime infoPathOtherTime;
        internal string outlookStoreEntryId;        
        internal string infoPathText;
        internal NoteColor noteColor = NoteColor.None;        
        internal IList<string> inferenceClassificationOverrideCategories = new List<string>();       
        /// <summary>
        /// Set from a PR_ACTION property after 768 is subtracted from its integer value.
        /// </summary>
        internal NoteColor inferenceClassificationOverrideColor = NoteColor.None;       
        internal bool isResponseRequested;       
        internal DateTime responseRequestedTime;       
        internal DateTime responseRequestedTimeInUtc;       
        internal int dayOfWeekIndex;        
        internal int timeZoneOffset;        
        internal int sendTimeMinuteOverride;        
        internal int orderMinuteOverride;        
        internal int experimentalValue;
        internal EntityExtractionResult entityExtractionResult;       
        /// <summary>
        /// Every ExtendedProperty element read is appended here, whether or not it also set a
        /// field, and ToXml writes the whole list back.
        /// </summary>
        internal ExtendedPropertyList extendedProperties = new ExtendedPropertyList();        


        /// <summary>
        /// Gets the item identifier.
        /// </summary>
        public ItemId ItemId
        {
            get
            {
                return itemId;
            }
        }

        /// <summary>
        /// Gets the identifier of the parent folder.
        /// </summary>
        public FolderId ParentId
        {
            get
            {
                return parentId;
            }
        }

        /// <summary>
        /// Gets or sets the item's class.
        /// </summary>
        public string ItemClass
        {
            get
            {
                return itemClass;
            }
            // ToXml writes the ItemClass element whenever this is not null, escaping the text
            // first.
            set
            {
                itemClass = value;
            }
        }

        /// <summary>
        /// Gets or sets the item's subject.
        /// </summary>
        public string Subject
        {
            get
            {
                return subject;
            }
            // ToXml writes a non-null subject as an escaped Subject element, and ToString returns
            // it.
            set
            {
                subject = value;
            }
        }

        /// <summary>
        /// Gets or sets the MIME content of the item.
        /// </summary>
        public MimeContent MimeContent
        {
            get
            {
                return mimeContent;
            }
            // ToXml writes a non-null MIME content before every other element of the item.
            set
            {
                mimeContent = value;
            }
        }

        /// <summary>
        /// Gets or sets the item's sensitivity.
        /// </summary>
        public Sensitivity Sensitivity
        {
            get
            {
                return sensitivity;
            }
            set
            {
                sensitivity = value;
            }
        }

        /// <summary>
        /// Gets or sets the item's body.
        /// </summary>
        public Body Body
        {
            get
            {
                return body;
            }
            // ToXml delegates to Body.ToXml when this is not null.
            set
            {
                body = value;
            }
        }

        /// <summary>
        /// Gets or sets the item's html content in rtf compressed form.
        /// </summary>
        public byte[] RtfCompressed
        {
            get
            {
                return rtfCompressed;
            }
            // Stores the given array itself without checking its header, and BodyRtf's getter
            // later reads that same array.
            set
            {
                rtfCompressed = value;
            }
        }

        /// <summary>
        /// Gets or sets the item's html content in rtf form.
        /// </summary>
        public byte[] BodyRtf
        {
            get
            {
                // A buffer of 16 bytes or fewer, the size of the four header fields the setter
                // writes, is treated as holding no RTF, and null is returned without calling the
                // decompressor.
                if(rtfCompressed != null && rtfCompressed.Length > 16)
                {
                    // The helper runs again on every read, so callers that read this repeatedly
                    // pay for decompression each time.
                    return Util.DecompressRtf(rtfCompressed);
                }
                else
                {
                    return null;
                }
            }
            set
            {
                // A null value clears the stored bytes, so both RtfCompressed and BodyRtf then
                // return null.
                if (value != null)
                {
                    // The constructor argument only sets the initial capacity; the stream grows as
                    // the header is written before the data.
                    using (System.IO.MemoryStream inputStream = new System.IO.MemoryStream(value.Length))
                    {
                        System.IO.BinaryWriter writer = new System.IO.BinaryWriter(inputStream);
                        // The 12 counts the three 4-byte header fields after this one; for a
                        // 10-byte input this field holds 22 and the next holds 10.
                        writer.Write((uint)value.Length + 12); //Specifies total size of comp, excluding this field 
                        writer.Write((uint)value.Length); //Specifies number of bytes in un-comp data
                        writer.Write(0x414C454D); //Specifies comp data is not compressed

                        //32 bits Specifies CRC32 of comp data
                        Crc32 crc = new Crc32();
                        // The checksum covers the payload bytes only, not the header written
                        // before them.
                        crc.Update(value, 0, value.Length);
                        writer.Write(crc.Value); 

                        //Specifies un-comp data
                        writer.Write(value); 
                        
                        rtfCompressed = new byte[inputStream.Length];
                        // GetBuffer exposes the stream's whole internal array, which can be longer
                        // than what was written, so only Length bytes are copied: 26 bytes for a
                        // 10-byte input, 16 of header plus 10 of data.
                        Array.Copy(inputStream.GetBuffer(), 0, rtfCompressed, 0, rtfCompressed.Length);
                    }
                }
                else
                {
                    rtfCompressed = null;
                }
            }
        }

        /// <summary>
        /// Gets or sets the date when the reminder is due.
        /// </summary>
        public DateTime ReminderDueBy
        {
            get
            {
                return reminderDueBy;
            }
            set
            {
                reminderDueBy = value;
            }
        }

        /// <summary>
        /// Gets or sets a value that indicates whether the reminder is set.
        /// </summary>
        public bool ReminderIsSet
        {
            get
            {
                return reminderIsSet;
            }
            set
            {
                reminderIsSet = value;
            }
        }

        /// <summary>
        /// Gets or sets the number of minutes before the event starts that the reminder is due.
        /// </summary>
        public int ReminderMinutesBeforeStart
        {
            get
            {
                return reminderMinutesBeforeStart;
            }
            set
            {
                // Any integer is stored as given, including negatives; only ReadXml parses this
                // from text.
                reminderMinutesBeforeStart = value;
            }
        }

        /// <summary>
        /// Gets a list of attachments.
        /// </summary>
        public IList<AttachmentInfo> Attachments
        {
            get
            {
                // Returns the list object held by this item, so changes a caller makes to it are
                // seen by this item.
                return attachments;
            }
        }

        /// <summary>
        /// Gets the size of the item.
        /// </summary>
        public int Size
        {
            get
            {
                // Read-only: the value comes only from a reply's Size element.
                return size;
            }
        }

        /// <summary>
        /// Gets a list of categories to which the item has been added.
        /// </summary>
        public IList<string> Categories
        {
            get
            {
                // Returns the list object held by this item, so categories added here are written
                // by the next ToXml call.
                return categories;
            }
        }

        /// <summary>
        /// Gets or sets the importance of an e-mail message or calendar item.
        /// </summary>
        public Importance Importance
        {
            get
            {
                return importance;
            }
            set
            {
                importance = value;
            }
        }

        /// <summary>
        /// The date when the item was created.
        /// </summary>
        public DateTime CreatedTime
        {
            get
            {
                // DateTime.MinValue until ReadXml parses a DateTimeCreated element.
                return createdTime;
            }
        }

        /// <summary>
        /// Gets a value that indicates whether the item has attachments.
        /// </summary>
        public bool HasAttachments
        {
            get
            {
                return hasAttachments;
            }
        }

        /// <summary>
        /// The culture name. Its format is "culturecode-regioncode"; for example: en-GB.
        /// </summary>
        public string Culture
        {
            get
            {
                return culture;
            }
        }

        /// <summary>
        /// Gets or sets a list containing the effective rights on the object.
        /// </summary>
        public EffectiveRights EffectiveRights
        {
            get
            {
                return effectiveRights;
            }
            set
            {
                effectiveRights = value;
            }
        }

        /// <summary>
        /// Gets or sets the item's display name.
        /// </summary>
        public string DisplayName
        {
            get
            {
                return displayName;
            }
            // A non-null value makes ToXml write a PR_DISPLAY_NAME extended property and skip any
            // kept one; setting null lets a kept one be written again.
            set
            {
                displayName = value;
            }
        }

        /// <summary>
        /// Gets the item's entry identifier.
        /// </summary>
        public string EntryId
        {
            get
            {
                // Filled only from a PR_ENTRYID extended property met during ReadXml.
                return entryId;
            }
        }

        /// <summary>
        /// The login name of the user who last modified the item. 
        /// </summary>
        public string LastModifierName
        {
            get
            {
                return lastModifierName;
            }
        }

        /// <summary>
        /// The date when the item was last modified. 
        /// </summary>
        public DateTime LastModifiedTime
        {
            get
            {
                return lastModifiedTime;
            }
        }

        /// <summary>
        /// Gets the item's search key.
        /// </summary>
        public string SearchKey
        {
            get
            {
                // Filled only from a PR_SEARCH_KEY extended property met during ReadXml.
                return searchKey;
            }
        }

        /// <summary>
        /// Gets the body of an item as HTML. 
        /// </summary>
        public string BodyHtmlText
        {
            get
            {
                // Holds Body.Text when the body read before the PR_HTML property was HTML;
                // otherwise it holds that property's value decoded from base64 as UTF-8.
                return bodyHtmlText;
            }   
        }

        /// <summary>
        /// Gets the body of an item in a plain-text message from the PR_BODY.
        /// </summary>
        public string BodyPlainText
        {
            get
            {
                // Filled only from a PR_BODY extended property met during ReadXml.
                return bodyPlainText;
            }
        }

        /// <summary>
        /// Gets or sets a value that indicates whether an item is hidden from view in the Microsoft Outlook client.
        /// </summary>
        public bool IsHidden
        {
            get
            {
                return isHidden;
            }
            set
            {
                // ToXml writes no element for this flag.
                isHidden = value;
            }
        }

        /// <summary>
        /// Gets a value that indicates whether a Message object is an associated message.
        /// </summary>
        public bool IsAssociated
        {
            get
            {
                return isAssociated;
            }
        }

        /// <summary>
        /// Gets a URL query string used to open the associated item in Reading view. 
        /// </summary>
        public string WebClientReadFormQueryString
        {
            get
            {
                return webClientReadFormQueryString;
            }   
        }

        /// <summary>
        /// Gets a URL query string used to open the associated item in Edit view.
        /// </summary>
        public string WebClientEditFormQueryString
        {
            get
            {
                return webClientEditFormQueryString;
            }
        }

        /// <summary>
        /// A unique identifier for the conversation thread that the item is a part of. 
        /// </summary>
        public ItemId ConversationId
        {
            get
            {
                // Parsed from the ConversationId element by the ItemId reader constructor.
                return conversationId;
            }
        }

        /// <summary>
        /// Gets a persistent entry identifier.
        /// </summary>
        public string StoreEntryId
        {
            get
            {
                return storeEntryId;
            }
        }

        /// <summary>
        /// Gets the item’s unique body.
        /// </summary>
        public Body UniqueBody
        {
            get
            {
                // Read with the element name UniqueBody passed to the Body constructor, unlike
                // Body, which uses the one-argument form.
                return uniqueBody;
            }
        }

        /// <summary>
        /// Gets or sets comment. 
        /// </summary>
        public string Comment
        {
            get
            {
                return comment;
            }
            set
            {
                // Like DisplayName, a non-null value is written as a PR_COMMENT extended property
                // and suppresses any kept copy of that property.
                comment = value;
            }
        }

        /// <summary>
        /// Gets or sets flag.
        /// </summary>
        public Flag Flag
        {
            get
            {
                return flag;
            }
            set
            {
                // ToXml writes a non-null flag through Flag.ToXml, after the extended properties.
                flag = value;
            }
        }

        /// <summary>
        /// Gets the corresponding message in the folder that a search folder maps to. 
        /// </summary>
        public string InstanceKey
        {
            get
            {
                return instanceKey;
            }
        }

        /// <summary>
        /// Gets or sets retention tag. 
        /// </summary>
        public RetentionTag RetentionTag
        {
            get
            {
                return retentionTag;
            }
            set
            {
                // ToXml writes a non-null tag with the element name RetentionTag; ArchiveTag
                // shares the same RetentionTag type under another element name.
                retentionTag = value;
            }
        }

        /// <summary>
        /// Gets or sets archive tag.
        /// </summary>
        public RetentionTag ArchiveTag
        {
            get
            {
                return archiveTag;
            }
            set
            {
                archiveTag = value;
            }
        }

        /// <summary>
        /// Gets or sets retention date. 
        /// </summary>
        public DateTime RetentionDate
        {
            get
            {
                return retentionDate;
            }
            set
            {
                // Written only when later than DateTime.MinValue, and converted to UTC first.
                retentionDate = value;
            }
        }

        /// <summary>
        /// Gets a preview of the message. 
        /// </summary>
        public string Preview
        {
            get
            {
                return preview;
            }
        }

        /// <summary>
        /// Gets predicted message action. 
        /// </summary>
        public PredictedMessageAction NextPredictedAction
        {
            get
            {
                return nextPredictedAction;
            }
        }

        /// <summary>
        /// Gets grouping action.
        /// </summary>
        public PredictedMessageAction GroupingAction
        {
            get
            {
                return groupingAction;
            }
        }

        /// <summary>
        /// Gets a value that indicates whether the Exchange information store is blocking the client from downloading the message.
        /// </summary>
        public bool BlockStatus
        {
            get
            {
                return blockStatus;
            }
        }

        /// <summary>
        /// Gets a value that indicates whether a rich-text version of the message body has images and the information store is blocking downloads of them to the client. 
        /// </summary>
        public bool HasBlockedImages
        {
            get
            {
                return hasBlockedImages;
            }
        }

        /// <summary>
        /// Gets text body.
        /// </summary>
        public Body TextBody
        {
            get
            {
                return textBody;
            }
        }

        /// <summary>
        /// Gets the index of the icon for this item.
        /// </summary>
        public IconIndex IconIndex
        {
            get
            {
                return iconIndex;
            }
        }

        /// <summary>
        /// Gets entity extraction result.
        /// </summary>
        public EntityExtractionResult EntityExtractionResult
        {
            get
            {
                return entityExtractionResult;
            }
        }
          
        /// <summary>
        /// Gets the collection of extended properties for the item.
        /// </summary>
        public ExtendedPropertyList ExtendedProperties
        {
            get
            {
                // Returns the list object held by this item; properties a caller adds are written
                // by ToXml after the display name and comment.
                return extendedProperties;
            }
        }

        /// <summary>
        /// Creates a new instance of the <see cref="Item"/> class.
        /// </summary>
        public Item()
        { 
        }

        /// <summary>
        /// Creates a new instance of the <see cref="Item"/> class.
        /// </summary>
        /// <param name="subject">The subject of the item.</param>
        public Item(string subject)
        {
            // Only the subject is set; every other field keeps its declared default.
            this.subject = subject;
        }

        /// <summary>
        /// Creates a new instance of the <see cref="Item"/> class.
        /// </summary>
        /// <param name="subject">The subject of the item.</param>
        /// <param name="itemClass">The item's class.</param>
        public Item(string subject, string itemClass)
        {
            this.subject = subject;
            this.itemClass = itemClass;
        }

        /// <summary>
        /// Creates a new instance of the <see cref="Item"/> class from MIME content.
        /// </summary>
        /// <param name="mimeContent">Mime content of the item.</param>
        public Item(MimeContent mimeContent)
        {
            // ToXml writes this content first, before the class and subject.
            this.mimeContent = mimeContent;
        }

        internal Item(XmlTextReader reader)
        {
            // Parsing happens at once, so the reader must already sit at the item's XML; on return
            // it rests on the closing Item tag or on a self-closing Item element.
            ReadXml(reader);
        }

        private void ReadXml(XmlTextReader reader)
        {
            // Each pass dispatches the current node if it is a start element, stops at the end of
            // Item, and otherwise advances one node with Read.
            while (true)
            {
                // Unrecognised elements are stepped into rather than skipped, so a recognised name
                // nested below them is parsed as if it were a direct child of Item.
                if (reader.IsStartElement())
                {
                    // Every match requires the types namespace as well as the local name, so an
                    // element with the same name in another namespace is ignored.
                    if (reader.LocalName == "ItemId" && reader.NamespaceURI == Namespaces.Types)
                    {
                        this.itemId = new ItemId(reader, "ItemId");
                    }
                    else if (reader.LocalName == "ParentFolderId" && reader.NamespaceURI == Namespaces.Types)
                    {
                        this.parentId = new FolderId(reader, "ParentFolderId");
                    }
                    else if (reader.LocalName == "ItemClass" && reader.NamespaceURI == Namespaces.Types)
                    {
                        // ReadString leaves the reader on the element's end tag, so the end check
                        // below fails and the following Read moves past it.
                        this.itemClass = reader.ReadString();
                    }
                    else if (reader.LocalName == "Subject" && reader.NamespaceURI == Namespaces.Types)
                    {
                        this.subject = reader.ReadString();
                    }
                    else if (reader.LocalName == "MimeContent" && reader.NamespaceURI == Namespaces.Types)
                    {
                        mimeContent = new MimeContent(reader.ReadString());
                    }
                    else if (reader.LocalName == "Sensitivity" && reader.NamespaceURI == Namespaces.Types)
                    {
                        string theSensitivity = reader.ReadString();

                        // An empty element leaves the default in place, so the value stays None.
                        if (theSensitivity != null && theSensitivity.Length > 0)
                        {
                            sensitivity = EnumConverter.ParseSensitivity(theSensitivity);
                        }
                    }
                    else if (reader.LocalName == "Body" && reader.NamespaceURI == Namespaces.Types)
                    {
                        body = new Body(reader);
                    }
                    else if (reader.LocalName == "Attachments" && reader.NamespaceURI == Namespaces.Types)
                    {
                        // Walks the Attachments subtree node by node; the first pass is on
                        // Attachments itself, which matches neither branch.
                        while (true)
                        {
                            if (reader.IsStartElement() && reader.LocalName == "FileAttachment" && reader.NamespaceURI == Namespaces.Types)
                            {
                                FileAttachmentInfo fileAttachment = new FileAttachmentInfo(reader);
                                // Entries are kept in document order, whichever kind they are.
                                attachments.Add(fileAttachment);
                            }
                            else if (reader.IsStartElement() && reader.LocalName == "ItemAttachment" && reader.NamespaceURI == Namespaces.Types)
                            {
                                ItemAttachmentInfo itemAttachment = new ItemAttachmentInfo(reader);
                                attachments.Add(itemAttachment);
                            }

                            // The loop ends on the closing tag, or at once for a self-closing
                            // Attachments element, leaving the reader there for the outer Read.
                            if (reader.LocalName == "Attachments" && reader.NamespaceURI == Namespaces.Types && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                            {
                                break;
                            }
                            reader.Read();
                        }
                    }
                    else if (reader.LocalName == "Size" && reader.NamespaceURI == Namespaces.Types)
                    {
                        string theSize = reader.ReadString();

                        if (theSize != null && theSize.Length > 0)
                        {
                            // Int32.Parse throws FormatException for non-numeric text and
                            // OverflowException beyond the Int32 range, and either one escapes the
                            // constructor.
                            size = Int32.Parse(theSize); 
                        }
                    }
                    else if (reader.LocalName == "Categories" && reader.NamespaceURI == Namespaces.Types)
                    {
                        // Same walk as for attachments; start elements other than String are
                        // ignored.
                        while (true)
                        {
                            if (reader.IsStartElement())
                            {
                                if (reader.LocalName == "String" && reader.NamespaceURI == Namespaces.Types)
                                {
                                    string theCategory = reader.ReadString();
                                    // An empty String element adds an empty string, not null,
                                    // because ReadString returns an empty string for it.
                                    this.categories.Add(theCategory);
                                }
                            }
                            if (reader.LocalName == "Categories" && reader.NamespaceURI == Namespaces.Types && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                            {
                                break;
                            }
                            reader.Read();
                        }
                    }
                    else if (reader.LocalName == "Importance" && reader.NamespaceURI == Namespaces.Types)
                    {
                        string theImportance = reader.ReadString();

                        if (theImportance != null && theImportance.Length > 0)
                        {
                            importance = EnumConverter.ParseImportance(theImportance);
                        }
                    }
                    else if (reader.LocalName == "DateTimeCreated" && reader.NamespaceURI == Namespaces.Types)
                    {
                        string theXml = reader.ReadString();
                        // Passed to Util.ParseDateTime without the empty-text check used for other
                        // fields.
                        createdTime = Util.ParseDateTime(theXml);
                    }
                    else if (reader.LocalName == "HasAttachments" && reader.NamespaceURI == Namespaces.Types)
                    {
                        string theAttachments = reader.ReadString();

                        if (theAttachments != null && theAttachments.Length > 0)
                        {
                            // Boolean.Parse accepts true or false in any letter case but throws
                            // FormatException for text such as 1 or 0.
                            hasAttachments = Boolean.Parse(theAttachments);
                        }
                    }
                    else if (reader.LocalName == "Culture" && reader.NamespaceURI == Namespaces.Types)
                    {
                        culture = reader.ReadString();
                    }
                    else if (reader.LocalName == "ReminderDueBy" && reader.NamespaceURI == Namespaces.Types)
                    {
                        string theXml = reader.ReadString();
                        reminderDueBy = Util.ParseDateTime(theXml);
                    }
                    else if (reader.LocalName == "ReminderIsSet" && reader.NamespaceURI == Namespaces.Types)
                    {
                        string theIsSet = reader.ReadString();

                        if (theIsSet != null && theIsSet.Length > 0)
                        {
                            reminderIsSet = Boolean.Parse(theIsSet);
                        }
                    }
                    else if (reader.LocalName == "ReminderMinutesBeforeStart" && reader.NamespaceURI == Namespaces.Types)
                    {
                        string theMinutes = reader.ReadString();

                        if (theMinutes != null && theMinutes.Length > 0)
                        {
                            // Replaces the -1 default only when the element has text.
                            reminderMinutesBeforeStart = Int32.Parse(theMinutes);
                        }
                    }
                    else if (reader.LocalName == "IsAssociated" && reader.NamespaceURI == Namespaces.Types)
                    {
                        string text = reader.ReadString();

                        if (text != null && text.Length > 0)
                        {
                            this.isAssociated = Boolean.Parse(text);
                        }
                    }
                    else if (reader.LocalName == "WebClientEditFormQueryString" && reader.NamespaceURI == Namespaces.Types)
                    {
                        this.webClientEditFormQueryString = reader.ReadString();
                    }
                    else if (reader.LocalName == "WebClientReadFormQueryString" && reader.NamespaceURI == Namespaces.Types)
                    {
                        this.webClientReadFormQueryString = reader.ReadString();
                    }
                    else if (reader.LocalName == "ConversationId" && reader.NamespaceURI == Namespaces.Types)
                    {
                        // The element name is passed in so that the ItemId reader knows which
                        // closing tag ends it.
                        conversationId = new ItemId(reader, "ConversationId");
                    }
                    else if (reader.LocalName == "StoreEntryId" && reader.NamespaceURI == Namespaces.Types)
                    {
                        storeEntryId = reader.ReadString();
                    }
                    else if (reader.LocalName == "UniqueBody" && reader.NamespaceURI == Namespaces.Types)
                    {
                        // Read with its own element name so that the Body reader stops at the
                        // closing UniqueBody tag.
                        uniqueBody = new Body(reader, "UniqueBody");
                    }
                    else if (reader.LocalName == "EffectiveRights" && reader.NamespaceURI == Namespaces.Types)
                    {
                        this.effectiveRights = new EffectiveRights(reader);
                    }
                    else if (reader.LocalName == "LastModifierName" && reader.NamespaceURI == Namespaces.Types)
                    {
                        this.lastModifierName = reader.ReadString();
                    }
                    else if (reader.LocalName == "LastModifiedTime" && reader.NamespaceURI == Namespaces.Types)
                    {
                        string theXml = reader.ReadString();
                        lastModifiedTime = Util.ParseDateTime(theXml);
                    }
                    else if (reader.LocalName == "UNREADABLE_1" && reader.NamespaceURI == Namespaces.Types)
                    {
                        this.flag = new Flag(reader);
                    }
                    else if (reader.LocalName == "UNREADABLE_2" && reader.NamespaceURI == Namespaces.Types)
                    {
                        this.instanceKey = reader.ReadString();
                    }
                    else if (reader.LocalName == "RetentionTag" && reader.NamespaceURI == Namespaces.Types)
                    {
                        this.retentionTag = new RetentionTag(reader);
                    }
                    else if (reader.LocalName == "ArchiveTag" && reader.NamespaceURI == Namespaces.Types)
                    {
                        this.archiveTag = new RetentionTag(reader);
                    }
                    else if (reader.LocalName == "UNREADABLE_3" && reader.NamespaceURI == Namespaces.Types)
                    {
                        string theXml = reader.ReadString();
                        retentionDate = Util.ParseDateTime(theXml);
                    }
                    else if (reader.LocalName == "Preview" && reader.NamespaceURI == Namespaces.Types)
                    {
                        this.preview = reader.ReadString();
                    }
                    else if (reader.LocalName == "NextPredictedAction" && reader.NamespaceURI == Namespaces.Types)
                    {
                        string predictedMessageAction = reader.ReadString();

                        if (predictedMessageAction != null && predictedMessageAction.Length > 0)
                        {
                            // Both predicted-action elements share one parser and the same
                            // empty-text guard.
                            nextPredictedAction = global::EnumUtil.ParsePredictedMessageAction(predictedMessageAction);
                        }
                    }
                    else if (reader.LocalName == "GroupingAction" && reader.NamespaceURI == Namespaces.Types)
                    {
                        string predictedMessageAction = reader.ReadString();

                        if (predictedMessageAction != null && predictedMessageAction.Length > 0)
                        {
                            groupingAction = global::EnumUtil.ParsePredictedMessageAction(predictedMessageAction);
                        }
                    }
                    else if (reader.LocalName == "BlockStatus" && reader.NamespaceURI == Namespaces.Types)
                    {
                        string text = reader.ReadString();

                        if (text != null && text.Length > 0)
                        {
                            this.blockStatus = Boolean.Parse(text);
                        }
                    }
                    else if (reader.LocalName == "HasBlockedImages" && reader.NamespaceURI == Namespaces.Types)
                    {
                        string text = reader.ReadString();

                        if (text != null && text.Length > 0)
                        {
                            this.hasBlockedImages = Boolean.Parse(text);
                        }
                    }
                    else if (reader.LocalName == "TextBody" && reader.NamespaceURI == Namespaces.Types)
                    {
                        // Read like UniqueBody, with the element name passed to the Body
                        // constructor.
                        textBody = new Body(reader, "TextBody");
                    }
                    else if (reader.LocalName == "IconIndex" && reader.NamespaceURI == Namespaces.Types)
                    {
                        string text = reader.ReadString();

                        if (text != null && text.Length > 0)
                        {
                            // Left at IconIndex.None when the element is empty.
                            this.iconIndex = ExchangeEnumStrings.ParseIconIndex(text);
                        }
                    }
                    else if (reader.LocalName == "EntityExtractionResult" && reader.NamespaceURI == Namespaces.Types)
                    {
                        this.entityExtractionResult = new EntityExtractionResult(reader);
                    }
                    else if (reader.LocalName == "ExtendedProperty" && reader.NamespaceURI == Namespaces.Types)
                    {
                        // The parsed property is matched by the kind of its PropertyPath:
                        // tag-based, id-based within a standard set, or id-based within a named
                        // custom set.
                        ExtendedProperty extendedProperty = new ExtendedProperty(reader);

                        if (extendedProperty.PropertyPath is PropertyTag)
                        {
                            PropertyTag tag = (PropertyTag)extendedProperty.PropertyPath;

                            // Both tag and type must match, so a property with the same tag but
                            // another type sets no field and is only kept in the list.
                            if (tag.Tag == MapiPropertyTag.PR_DISPLAY_NAME.Tag && tag.Type == MapiPropertyTag.PR_DISPLAY_NAME.Type)
                            {
                                this.displayName = extendedProperty.Value;
                            }
                            else if (tag.Tag == MapiPropertyTag.PR_ENTRYID.Tag && tag.Type == MapiPropertyTag.PR_ENTRYID.Type)
                            {
                                this.entryId = extendedProperty.Value;
                            }
                            else if (tag.Tag == MapiPropertyTag.PR_SEARCH_KEY.Tag && tag.Type == MapiPropertyTag.PR_SEARCH_KEY.Type)
                            {
                                this.searchKey = extendedProperty.Value;
                            }
                            else if (tag.Tag == MapiPropertyTag.PR_HTML.Tag && tag.Type == MapiPropertyTag.PR_HTML.Type)
                            {
                                // Body.Text is preferred when the body already read is HTML; if
                                // the Body element comes later in the reply, body is still null
                                // here and the property value is decoded instead.
                                if (body != null && body.Type == BodyType.Html)
                                {
                                    this.bodyHtmlText = body.Text;
                                }
                                else
                                {
                                    string text = extendedProperty.Value;

                                    if (text != null && text.Length > 0)
                                    {
                                        // Convert.FromBase64String throws FormatException for text
                                        // that is not valid base64.
                                        byte[] bytes = Convert.FromBase64String(text);
                                        this.bodyHtmlText = Encoding.UTF8.GetString(bytes, 0, bytes.Length);
                                    }
                                }
                            }
                            else if (tag.Tag == MapiPropertyTag.PR_BODY.Tag && tag.Type == MapiPropertyTag.PR_BODY.Type)
                            {
                                this.bodyPlainText = extendedProperty.Value;
                            }
                            else if (tag.Tag == MapiPropertyTag.PR_COMMENT.Tag && tag.Type == MapiPropertyTag.PR_COMMENT.Type)
                            {
                                this.comment = extendedProperty.Value;
                            }
                            else if (tag.Tag == MapiPropertyTag.PR_ACTION.Tag && tag.Type == MapiPropertyTag.PR_ACTION.Type)
                            {
                                string text = extendedProperty.Value;

                                if (text != null && text.Length > 0)
                                {
                                    int intValue = int.Parse(extendedProperty.Value);
                                    // The stored value is offset before conversion: a property
                                    // value of 770 becomes 2, and the text "2" goes to
                                    // ParseNoteColor.
                                    intValue = intValue - 768;
                                    this.inferenceClassificationOverrideColor = EnumUtil.ParseNoteColor(intValue.ToString());
                                }
                            }
                        }
                        else if (extendedProperty.PropertyPath is PropertyId)
                        {
                            PropertyId id = (PropertyId)extendedProperty.PropertyPath;

                            // Id, property set and type must all match; a match on id alone sets
                            // no field.
                            if (id.Id == 0x8539 && id.Set == StandardPropertySet.Common && id.Type == MapiPropertyType.StringArray)
                            {
                                if (extendedProperty.Values != null)
                                {
                                    // A null Values list adds nothing; each string is appended to
                                    // what earlier properties added.
                                    for (int i = 0; i < extendedProperty.Values.Count; i++)
                                    {
                                        cpidMissingWords.Add(extendedProperty.Values[i]);
                                    }
                                }
                            }
                            else if (id.Id == 0x853A && id.Set == StandardPropertySet.Common && id.Type == MapiPropertyType.StringArray)
                            {
                                if (extendedProperty.Values != null)
                                {
                                    for (int i = 0; i < extendedProperty.Values.Count; i++)
                                    {
                                        cpidFoundWords.Add(extendedProperty.Values[i]);
                                    }
                                }
                            }
                            else if (id.Id == 0x8506 && id.Set == StandardPropertySet.Common && id.Type == MapiPropertyType.Boolean)
                            {
                                string text = extendedProperty.Value;

                                if (text != null && text.Length > 0)
                                {
                                    // Same Boolean.Parse rules as the element fields: true or
                                    // false only.
                                    isResponseRequested = Boolean.Parse(text);
                                } 
                            }
                            else if (id.Id == 0x8516 && id.Set == StandardPropertySet.Common && id.Type == MapiPropertyType.SystemTime)
                            {
                                // Unlike the integer properties, the value goes to
                                // Util.ParseDateTime with no empty check.
                                responseRequestedTimeInUtc = Util.ParseDateTime(extendedProperty.Value);
                            }
                            else if (id.Id == 0x8517 && id.Set == StandardPropertySet.Common && id.Type == MapiPropertyType.SystemTime)
                            {
                                responseRequestedTime = Util.ParseDateTime(extendedProperty.Value);
                            }
                        }
                        else if (extendedProperty.PropertyPath is CustomPropertyId)
                        {
                            CustomPropertyId id = (CustomPropertyId)extendedProperty.PropertyPath;

                            // The set is compared with string equality, which is ordinal and
                            // case-sensitive, so a set name in any other case matches nothing.
                            if (id.Id == 0x8706 && id.Set == "InfoPathForms" && id.Type == MapiPropertyType.SystemTime)
                            {
                                infoPathTime = Util.ParseDateTime(extendedProperty.Value);
                            }
                            else if (id.Id == 0x8708 && id.Set == "InfoPathForms" && id.Type == MapiPropertyType.SystemTime)
                            {
                                infoPathOtherTime = Util.ParseDateTime(extendedProperty.Value);
                            }
                            else if (id.Id == 0x8700 && id.Set == "InfoPathForms" && id.Type == MapiPropertyType.String)
                            {
                                outlookStoreEntryId = extendedProperty.Value;
                            }
                            else if (id.Id == 0x8712 && id.Set == "InfoPathForms" && id.Type == MapiPropertyType.String)
                            {
                                infoPathText = extendedProperty.Value;
                            }
                            else if (id.Id == 0x8707 && id.Set == "InfoPathForms" && id.Type == MapiPropertyType.Integer)
                            {
                                string text = extendedProperty.Value;

                                if (text != null && text.Length > 0)
                                {
                                    // Int32.Parse throws for non-numeric text, as for Size.
                                    dayOfWeekIndex = int.Parse(text);
                                }
                            }
                            else if (id.Id == 0x8B02 && id.Set == "Experimental" && id.Type == MapiPropertyType.Integer)
                            {
                                string text = extendedProperty.Value;

                                if (text != null && text.Length > 0)
                                {
                                    // The integer properties in the Experimental set below are
                                    // stored as plain integers, with no conversion.
                                    timeZoneOffset = int.Parse(text);
                                }                                    
                            }
                            else if (id.Id == 0x8B03 && id.Set == "Experimental" && id.Type == MapiPropertyType.Integer)
                            {
                                string text = extendedProperty.Value;

                                if (text != null && text.Length > 0)
                                {
                                    sendTimeMinuteOverride = int.Parse(text);
                                }     
                            }
                            else if (id.Id == 0x8B04 && id.Set == "Experimental" && id.Type == MapiPropertyType.Integer)
                            {
                                string text = extendedProperty.Value;

                                if (text != null && text.Length > 0)
                                {
                                    orderMinuteOverride = int.Parse(text);
                                }     
                            }
                            else if (id.Id == 0x8B05 && id.Set == "Experimental" && id.Type == MapiPropertyType.Integer)
                            {
                                string text = extendedProperty.Value;

                                if (text != null && text.Length > 0)
                                {
                                    experimentalValue = int.Parse(text);
                                }   
                            }
                            else if (id.Id == 0x8B00 && id.Set == "Experimental" && id.Type == MapiPropertyType.Integer)
                            {
                                string text = extendedProperty.Value;

                                if (text != null && text.Length > 0)
                                {
                                    // Parsed from the raw text, without the 768 offset applied to
                                    // PR_ACTION.
                                    noteColor = EnumUtil.ParseNoteColor(text);
                                }  
                            }
                        }
                        // Reached for every ExtendedProperty, matched or not, which is what lets
                        // ToXml write the list back.
                        this.extendedProperties.Add(extendedProperty);
                    }
                }   

                // The self-closing case matters: for an empty Item element the loop stops on its
                // first pass instead of reading past the item.
                if (reader.LocalName == "Item" && reader.NamespaceURI == Namespaces.Types && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                {
                    break;
                }
                // Advances one node; when the reader reaches the end of input without meeting the
                // Item end, this loop does not stop by itself.
                reader.Read();
            }
        }

        /// <summary>
        /// Builds the markup by string concatenation in a fixed order: MIME content, class,
        /// subject, sensitivity, body, categories, importance, display name, comment, kept
        /// properties, flag, retention tag, archive tag, retention date. Fields that are null or at
        /// their defaults are left out, and no reminder, IsHidden or EffectiveRights element is
        /// written.
        /// </summary>
        internal virtual string ToXml()
        { 
            string theXmlText = "<t:Item>";

            if (mimeContent != null)
            {
                theXmlText += mimeContent.ToXml();
            }

            if (itemClass != null)
            {
                // Text values go through Util.EscapeXml before being placed between tags.
                theXmlText += "<t:ItemClass>" + Util.EscapeXml(itemClass) + "</t:ItemClass>";
            }
            
            if (subject != null)
            {
                theXmlText += "<t:Subject>" + Util.EscapeXml(subject) + "</t:Subject>";
            } 

            // Default enum values are omitted instead of being written out.
            if (sensitivity != Sensitivity.None)
            {
                theXmlText += "<t:Sensitivity>" + EnumConverter.FormatSensitivity(sensitivity) + "</t:Sensitivity>";
            }

            if (body != null)
            {
                theXmlText += body.ToXml();
            }                      

            // An empty list writes nothing, while a list holding only null entries writes an empty
            // Categories element.
            if (categories.Count > 0)
            {
                theXmlText += "<t:Categories>";

                for (int i = 0; i < categories.Count; i++)
                {
                    if (categories[i] != null)
                    {
                        theXmlText += "<t:String>" + Util.EscapeXml(categories[i]) + "</t:String>";
                    }
                }
                theXmlText += "</t:Categories>";
            }

            if (importance != Importance.None)
            {
                theXmlText += "<t:Importance>" + EnumConverter.FormatImportance(importance) + "</t:Importance>";
            }

            if (displayName != null)
            {

                // The property is built from the field instead of reusing a kept one, so a value
                // set by the caller goes out even if the item was read with a different display
                // name.
                ExtendedProperty property = new ExtendedProperty(MapiPropertyTag.PR_DISPLAY_NAME, displayName);
                theXmlText += property.ToString();
            }

            if (comment != null)
            {
                ExtendedProperty property = new ExtendedProperty(MapiPropertyTag.PR_COMMENT, comment);
                theXmlText += property.ToString();
            }

            // Properties kept from a read, or added by the caller, are written back in list order.
            // The display name and comment properties are skipped when they were written above.
            for (int i = 0; i < extendedProperties.Count; i++)
            {
                // WrittenAbove is given the current field values, so what it skips depends on what
                // was just written above.
                if (WrittenAbove(extendedProperties[i], displayName, comment))
                {
                    continue;
                }

                theXmlText += extendedProperties[i].ToString();
            }

            if (flag != null)
            {
                theXmlText += flag.ToXml();
            }

            if (retentionTag != null)
            {
                theXmlText += retentionTag.ToXml("RetentionTag");
            }

            if (archiveTag != null)
            {
                theXmlText += archiveTag.ToXml("ArchiveTag");
            }

            // CompareTo greater than zero keeps only dates strictly after DateTime.MinValue.
            if (retentionDate.CompareTo(DateTime.MinValue) > 0)
            {
                // ToUniversalTime treats a value of unspecified kind as local time; the format has
                // a literal Z, drops fractional seconds, and uses the invariant culture so the
                // output does not vary with the current culture.
                theXmlText += "<t:RetentionDate>" + retentionDate.ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ssZ", CultureInfo.InvariantCulture) + "</t:RetentionDate>";
            }

            theXmlText += "</t:Item>";
            // The closing tag is appended last, after every optional element.
            return theXmlText;
        }

        /// <summary>
        /// Returns the subject name that represents the Item.
        /// </summary>
        /// <returns>A String that represents the Item.</returns>
        public override string ToString()
        {
            if (subject != null)
            {
                // An empty subject is returned as an empty string, not replaced by the type name.
                return subject;
            }
            else
            {
                // With no subject, object.ToString gives the full name of the runtime type.
                return base.ToString();
            }
        }

        // A display name or comment property kept from a read is skipped by ToXml while its field, written
        // above, holds the value, so the property goes out once.
        internal static bool WrittenAbove(ExtendedProperty property, string displayName, string comment)
        {
            // The as cast gives null for id-based and custom paths, so those properties are never
            // skipped.
            PropertyTag tag = property.PropertyPath as PropertyTag;

            // Worked case: an item read with display name A that the caller changes to B writes
            // one PR_DISPLAY_NAME property with B, and the kept one holding A is skipped; if the
            // caller sets the name to null, the kept A is written from the list instead.
            return tag != null && ((displayName != null && tag.Tag == MapiPropertyTag.PR_DISPLAY_NAME.Tag && tag.Type == MapiPropertyTag.PR_DISPLAY_NAME.Type) ||
                (comment != null && tag.Tag == MapiPropertyTag.PR_COMMENT.Tag && tag.Type == MapiPropertyTag.PR_COMMENT.Type));
        }
    }
}
