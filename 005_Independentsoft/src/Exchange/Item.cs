/*
 * Represents a mail-store item. The calling code can build one and turn it into request XML, or
 * one can be filled from a response. The internal reader constructor hands off to Parse. Parse
 * walks a shared XmlTextReader forward one node at a time and branches on the element's local name
 * in the Types namespace. It stops at the closing or self-closing Item element. Nested objects
 * such as Body, Flag, ItemId and ExtendedProperty read their own subtrees from the same reader.
 * GetElementString goes the other way and joins XML fragments for the settable fields that hold
 * non-default values, plus every stored extended property. Most properties wrap a field directly,
 * but BodyRtf converts between raw RTF and the header-prefixed bytes kept in rtfCompressed.
 */
using System;
using System.Xml;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Independentsoft.Exchange
{
	public class Item
	{
		/// <summary>
		/// Set only by Parse from an ItemId element and exposed read-only; GetElementString never
		/// writes it, so an item built in code has a null identifier.
		/// </summary>
		internal ItemId id;
		internal FolderId parentId;
		internal string itemClass;
		internal string subject;
		internal MimeContent mimeContent;
		/// <summary>
		/// None acts as "not set". GetElementString skips the Sensitivity element while it holds
		/// None, and Parse leaves it unchanged when the element's text is empty.
		/// </summary>
		internal Sensitivity sensitivity = Sensitivity.None;
		internal Body body;
		/// <summary>
		/// Stays 0 unless Parse reads a non-empty Size element.
		/// </summary>
		internal int size;
		/// <summary>
		/// Created empty so Parse can append to it directly. It holds FileAttachmentInfo and
		/// ItemAttachmentInfo entries in document order. GetElementString does not serialize it.
		/// </summary>
		internal IList<AttachmentInfo> attachments = new List<AttachmentInfo>();
		/// <summary>
		/// Never null. Parse appends one entry per String child, keeping duplicates, and
		/// GetElementString writes the list only when it has at least one entry.
		/// </summary>
		internal IList<string> categories = new List<string>();
		/// <summary>
		/// None acts as "not set", the same way as sensitivity, both when parsing and when writing.
		/// </summary>
		internal Importance importance = Importance.None;
		/// <summary>
		/// Holds DateTime.MinValue until a DateTimeCreated element is parsed.
		/// </summary>
		internal DateTime createdTime;
		internal bool hasAttachments;
		internal string culture;
		internal EffectiveRights effectiveRights;
		/// <summary>
		/// Parse never reads this from an element of its own. It copies it from an extended
		/// property whose tag and type both match PR_DISPLAY_NAME, and GetElementString writes it
		/// back as that extended property when it is non-null.
		/// </summary>
		internal string displayName;
		/// <summary>
		/// Filled only from a PR_ENTRYID extended property; read-only to callers.
		/// </summary>
		internal string entryId;
		internal string lastModifierName;
		internal DateTime lastModifiedTime;
		/// <summary>
		/// Filled only from a PR_SEARCH_KEY extended property.
		/// </summary>
		internal string searchKey;
		/// <summary>
		/// Derived in Parse when a PR_HTML extended property arrives: either copied from an HTML
		/// Body already parsed, or base64-decoded from the property value as UTF-8.
		/// </summary>
		internal string bodyHtmlText;
		/// <summary>
		/// Copied as-is from a PR_BODY extended property.
		/// </summary>
		internal string bodyPlainText;   
		internal bool isHidden;
		internal bool isAssociated;
        internal string webClientReadFormQueryString;
        internal string webClientEditFormQueryString;
		internal ItemId conversationId;
		internal string storeEntryId;
		/// <summary>
		/// Holds the stored RTF byte form. BodyRtf reads it by decompressing and writes it by
		/// prefixing a header to raw RTF.
		/// </summary>
		internal byte[] rtfCompressed;
		internal Body uniqueBody;
		/// <summary>
		/// Read from a PR_COMMENT extended property and written back as one by GetElementString
		/// when non-null.
		/// </summary>
		internal string comment;
		internal DateTime reminderDueBy;
		internal bool reminderIsSet;
		/// <summary>
		/// Starts at -1 and is replaced only by a non-empty ReminderMinutesBeforeStart element or
		/// by the property setter; GetElementString does not write it.
		/// </summary>
		internal int reminderMinutesBeforeStart = -1;
		internal Flag flag;
		internal string instanceKey;
		internal RetentionTag retentionTag;
		internal RetentionTag archiveTag;
		/// <summary>
		/// Written by GetElementString only when later than DateTime.MinValue, so the default value
		/// produces no RetentionDate element.
		/// </summary>
		internal DateTime retentionDate;
		internal string preview;
        internal PredictedMessageAction nextPredictedAction;
        internal PredictedMessageAction groupingAction;
        internal bool blockStatus;
        internal bool hasBlockedImages;
        internal Body textBody;
        /// <summary>
        /// None stays until a non-empty IconIndex element is parsed.
        /// </summary>
        internal IconIndex iconIndex = IconIndex.None;
        /// <summary>
        /// This and the four fields after it come only from custom extended properties in the
        /// "PSETID_AirSync" set, each picked by its numeric id and property type.
        /// </summary>
        internal DateTime nextPredictedActionTime;
        internal DateTime groupingActionTime;
        internal string airSyncPreview;
        internal string displayToEntryId;
        internal int airSyncBlockStatus;
        /// <summary>
        /// Both category lists below are filled from string-array extended properties in the Common
        /// set. Every value is appended, so repeated properties add to the list rather than replace
        /// it.
        /// </summary>
        internal IList<string> outlookInternalCategories = new List<string>();
        internal IList<string> outlookCategories = new List<string>();
        internal bool isFavorite;
        internal DateTime flagStartDate;
        internal DateTime flagDueDate;
        /// <summary>
        /// Parsed from the integer text of the "Mobile" set property with id 0x8C00.
        /// </summary>
        internal NoteColor noteColor = NoteColor.None;
        internal IList<string> searchFolders = new List<string>();
        /// <summary>
        /// Derived from a PR_ACTION extended property by subtracting 768 from its integer value
        /// before converting it to a NoteColor.
        /// </summary>
        internal NoteColor glanceableInboxColor = NoteColor.None;
        /// <summary>
        /// These four integers come from "Mobile" set custom properties 0x8C02 to 0x8C05 and keep 0
        /// when the value is empty.
        /// </summary>
        internal int glanceableInboxLineSpace;
        internal int glanceableInboxImportance;
        internal int glanceableInboxDueDate;
        internal int glanceableInboxTextFormat;
        internal EntityExtractionResult entityExtractionResult;
        /// <summary>
        /// Each extended property Parse meets is appended here, including ones also copied into
        /// dedicated fields above. GetElementString writes every entry back out.
        /// </summary>
        internal ExtendedPropertyList extendedProperties = new ExtendedPropertyList();

        /// <summary>
        /// Leaves every field at its initializer: enums at None, lists empty,
        /// reminderMinutesBeforeStart at -1.
        /// </summary>
        public Item()
        {
        }

        public Item(string subject)
        {
            this.subject = subject;
        }

        /// <summary>
        /// Both values are serialized by GetElementString when non-null, itemClass first and then
        /// subject.
        /// </summary>
        public Item(string subject, string itemClass)
        {
            this.subject = subject;
            this.itemClass = itemClass;
        }

        /// <summary>
        /// Initializes a new instance of the Item class.
        /// </summary>
        /// <param name="mimeContent">The mime content of the message</param> 
        public Item(MimeContent mimeContent)
        {
            this.mimeContent = mimeContent;
        }    

        /// <summary>
        /// Used when reading a response. The reader must be inside or at the start of the item
        /// element, and on return it sits on the closing or empty Item element.
        /// </summary>
        internal Item(XmlTextReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Each pass tests the current node against the known start elements. A matched branch
        /// either takes the element's text with ReadString or passes the reader to a child
        /// constructor that consumes the subtree. Then comes the end-of-item test, and then Read
        /// advances one node. Unrecognized elements match no branch, so their nodes are stepped
        /// over one Read at a time. Fields whose element never appears keep their defaults. Enum,
        /// bool and int branches ignore empty text rather than parse it.
        /// </summary>
        private void Parse(XmlTextReader reader)
        {
            while (true)
            {
                if (reader.IsStartElement() && reader.LocalName == XmlElementNames.ItemId && reader.NamespaceURI == Namespaces.Types)
                {
                    // The element name is passed so the ItemId reader knows which closing tag ends
                    // its subtree; ConversationId reuses the same type with a different name.
                    this.id = new ItemId(reader, XmlElementNames.ItemId);
                }
                else if (reader.IsStartElement() && reader.LocalName == XmlElementNames.ParentFolderId && reader.NamespaceURI == Namespaces.Types)
                {
                    this.parentId = new FolderId(reader, XmlElementNames.ParentFolderId);
                }
                else if (reader.IsStartElement() && reader.LocalName == XmlElementNames.ItemClass && reader.NamespaceURI == Namespaces.Types)
                {
                    this.itemClass = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == XmlElementNames.Subject && reader.NamespaceURI == Namespaces.Types)
                {
                    this.subject = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == XmlElementNames.MimeContent && reader.NamespaceURI == Namespaces.Types)
                {
                    // The element's whole text is wrapped as MimeContent without decoding;
                    // MimeContent receives it as a string.
                    this.mimeContent = new MimeContent(reader.ReadString());
                }
                else if (reader.IsStartElement() && reader.LocalName == XmlElementNames.Sensitivity && reader.NamespaceURI == Namespaces.Types)
                {
                    string sensitivityString = reader.ReadString();

                    // An empty Sensitivity element keeps the current value, None by default,
                    // instead of passing an empty string to EnumUtil.
                    if (sensitivityString != null && sensitivityString.Length > 0)
                    {
                        this.sensitivity = EnumUtil.ParseSensitivity(sensitivityString);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == XmlElementNames.Body && reader.NamespaceURI == Namespaces.Types)
                {
                    // Body consumes its own element; keep it before the extended properties in the
                    // response if the PR_HTML branch below is to reuse its text.
                    this.body = new Body(reader);
                }
                else if(reader.IsStartElement() && reader.LocalName== XmlElementNames.Attachments && reader.NamespaceURI == Namespaces.Types)
                {
                    // Inner loop over the Attachments subtree. It adds each FileAttachment or
                    // ItemAttachment child and ignores any other nodes. It stops on the closing
                    // Attachments tag or on a self-closing one. For example, <t:Attachments/>
                    // matches no child and breaks on the first pass, because an empty element
                    // never yields an EndElement node.
                    while(true)
                    {
                        if (reader.IsStartElement() && reader.LocalName == XmlElementNames.FileAttachment && reader.NamespaceURI == Namespaces.Types)
                        {
                            FileAttachmentInfo fileAttachmentInfo = new FileAttachmentInfo(reader);
                            attachments.Add(fileAttachmentInfo);
                        }
                        else if (reader.IsStartElement() && reader.LocalName == XmlElementNames.ItemAttachment && reader.NamespaceURI == Namespaces.Types)
                        {
                            ItemAttachmentInfo itemAttachmentInfo = new ItemAttachmentInfo(reader);
                            attachments.Add(itemAttachmentInfo);
                        }

                        // This test runs after the child constructors, so a child that leaves the
                        // reader on the closing Attachments tag is caught before Read moves past
                        // it.
                        if (reader.LocalName == XmlElementNames.Attachments && reader.NamespaceURI == Namespaces.Types && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                        {
                            break;
                        }

                        // Advances one node within the attachments subtree; the outer loop's own
                        // Read follows only after this loop breaks.
                        reader.Read();
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == XmlElementNames.Size && reader.NamespaceURI == Namespaces.Types)
                {
                    string sizeString = reader.ReadString();

                    if (sizeString != null && sizeString.Length > 0)
                    {
                        // int.Parse throws FormatException for non-numeric text and
                        // OverflowException above Int32.MaxValue; only empty text is guarded.
                        this.size = int.Parse(sizeString);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == XmlElementNames.Categories && reader.NamespaceURI == Namespaces.Types)
                {
                    // Same loop shape as the attachments loop: each String child's text is
                    // appended, and a self-closing Categories element ends it at once.
                    while (true)
                    {
                        if (reader.IsStartElement() && reader.LocalName == XmlElementNames.String && reader.NamespaceURI == Namespaces.Types)
                        {
                            string category = reader.ReadString();
                            this.categories.Add(category);
                        }

                        // The IsEmptyElement check is what lets <t:Categories/> end the loop
                        // without waiting for an end tag that never comes.
                        if (reader.LocalName == XmlElementNames.Categories && reader.NamespaceURI == Namespaces.Types && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                        {
                            break;
                        }

                        reader.Read();
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == XmlElementNames.Importance && reader.NamespaceURI == Namespaces.Types)
                {
                    string importanceString = reader.ReadString();

                    if (importanceString != null && importanceString.Length > 0)
                    {
                        this.importance = EnumUtil.ParseImportance(importanceString);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == XmlElementNames.DateTimeCreated && reader.NamespaceURI == Namespaces.Types)
                {
                    string createdTimeString = reader.ReadString();
                    // Unlike the enum and number branches, the date branches pass the text to
                    // DateTimeUtil.Parse with no empty check.
                    this.createdTime = DateTimeUtil.Parse(createdTimeString);
                }
                else if (reader.IsStartElement() && reader.LocalName == XmlElementNames.HasAttachments && reader.NamespaceURI == Namespaces.Types)
                {
                    string hasAttachmentsString = reader.ReadString();

                    if (hasAttachmentsString != null && hasAttachmentsString.Length > 0)
                    {
                        // bool.Parse accepts "true" or "false" in any letter case and throws
                        // FormatException for anything else, such as "1".
                        this.hasAttachments = bool.Parse(hasAttachmentsString);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == XmlElementNames.Culture && reader.NamespaceURI == Namespaces.Types)
                {
                    this.culture = reader.ReadString();
                }

                else if (reader.IsStartElement() && reader.LocalName == XmlElementNames.ReminderDueBy && reader.NamespaceURI == Namespaces.Types)
                {
                    string reminderDueByString = reader.ReadString();
                    this.reminderDueBy = DateTimeUtil.Parse(reminderDueByString);
                }

                else if (reader.IsStartElement() && reader.LocalName == XmlElementNames.ReminderIsSet && reader.NamespaceURI == Namespaces.Types)
                {
                    string reminderIsSetString = reader.ReadString();

                    if (reminderIsSetString != null && reminderIsSetString.Length > 0)
                    {
                        this.reminderIsSet = bool.Parse(reminderIsSetString);
                    }
                }

                else if (reader.IsStartElement() && reader.LocalName == XmlElementNames.ReminderMinutesBeforeStart && reader.NamespaceURI == Namespaces.Types)
                {
                    string reminderMinutesString = reader.ReadString();

                    if (reminderMinutesString != null && reminderMinutesString.Length > 0)
                    {
                        // A non-empty value replaces the -1 default; the value is taken as given,
                        // with no range check.
                        this.reminderMinutesBeforeStart = int.Parse(reminderMinutesString);
                    }
                }

                else if (reader.IsStartElement() && reader.LocalName == XmlElementNames.EffectiveRights && reader.NamespaceURI == Namespaces.Types)
                {
                    // EffectiveRights reads its own subtree from the shared reader and returns
                    // with the reader on its end.
                    this.effectiveRights = new EffectiveRights(reader);
                }

                else if (reader.IsStartElement() && reader.LocalName == XmlElementNames.LastModifierName && reader.NamespaceURI == Namespaces.Types)
                {
                    this.lastModifierName = reader.ReadString();
                }

                else if (reader.IsStartElement() && reader.LocalName == XmlElementNames.LastModifiedTime && reader.NamespaceURI == Namespaces.Types)
                {
                    string lastModifiedTimeString = reader.ReadString();
                    this.lastModifiedTime = DateTimeUtil.Parse(lastModifiedTimeString);
                }

                else if (reader.IsStartElement() && reader.LocalName == XmlElementNames.IsAssociated && reader.NamespaceURI == Namespaces.Types)
                {
                    string isAssociatedString = reader.ReadString();

                    if (isAssociatedString != null && isAssociatedString.Length > 0)
                    {
                        this.isAssociated = bool.Parse(isAssociatedString);
                    }
                }

                else if (reader.IsStartElement() && reader.LocalName == XmlElementNames.WebClientReadFormQueryString && reader.NamespaceURI == Namespaces.Types)
                {
                    this.webClientReadFormQueryString = reader.ReadString();
                }

                else if (reader.IsStartElement() && reader.LocalName == XmlElementNames.WebClientEditFormQueryString && reader.NamespaceURI == Namespaces.Types)
                {
                    this.webClientEditFormQueryString = reader.ReadString();
                }

                else if (reader.IsStartElement() && reader.LocalName == XmlElementNames.ConversationId && reader.NamespaceURI == Namespaces.Types)
                {
                    // Same ItemId type as the item identifier, told to stop at the ConversationId
                    // closing tag.
                    this.conversationId = new ItemId(reader, XmlElementNames.ConversationId);
                }

                else if (reader.IsStartElement() && reader.LocalName == XmlElementNames.StoreEntryId && reader.NamespaceURI == Namespaces.Types)
                {
                    this.storeEntryId = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == XmlElementNames.UniqueBody && reader.NamespaceURI == Namespaces.Types)
                {
                    // The same Body type is reused, given UniqueBody as its element name so it
                    // stops at the right closing tag; TextBody below works the same way.
                    this.uniqueBody = new Body(reader, XmlElementNames.UniqueBody);
                }
                else if (reader.IsStartElement() && reader.LocalName == XmlElementNames.Flag && reader.NamespaceURI == Namespaces.Types)
                {
                    this.flag = new Flag(reader);
                }
                else if (reader.IsStartElement() && reader.LocalName == XmlElementNames.InstanceKey && reader.NamespaceURI == Namespaces.Types)
                {
                    this.instanceKey = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == XmlElementNames.RetentionTag && reader.NamespaceURI == Namespaces.Types)
                {
                    // RetentionTag and ArchiveTag share the RetentionTag type. The element name
                    // only decides which field receives the result.
                    this.retentionTag = new RetentionTag(reader);
                }
                else if (reader.IsStartElement() && reader.LocalName == XmlElementNames.ArchiveTag && reader.NamespaceURI == Namespaces.Types)
                {
                    this.archiveTag = new RetentionTag(reader);
                }
                else if (reader.IsStartElement() && reader.LocalName == XmlElementNames.RetentionDate && reader.NamespaceURI == Namespaces.Types)
                {
                    string retentionDateString = reader.ReadString();
                    this.retentionDate = DateTimeUtil.Parse(retentionDateString);
                }
                else if (reader.IsStartElement() && reader.LocalName == XmlElementNames.Preview && reader.NamespaceURI == Namespaces.Types)
                {
                    this.preview = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == XmlElementNames.NextPredictedAction && reader.NamespaceURI == Namespaces.Types)
                {
                    string valueString = reader.ReadString();

                    if (valueString != null && valueString.Length > 0)
                    {
                        // Empty text leaves nextPredictedAction at its enum default;
                        // groupingAction below follows the same rule.
                        this.nextPredictedAction = EnumUtil.ParsePredictedMessageAction(valueString);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == XmlElementNames.GroupingAction && reader.NamespaceURI == Namespaces.Types)
                {
                    string valueString = reader.ReadString();

                    if (valueString != null && valueString.Length > 0)
                    {
                        this.groupingAction = EnumUtil.ParsePredictedMessageAction(valueString);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == XmlElementNames.BlockStatus && reader.NamespaceURI == Namespaces.Types)
                {
                    string valueString = reader.ReadString();

                    if (valueString != null && valueString.Length > 0)
                    {
                        this.blockStatus = bool.Parse(valueString);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == XmlElementNames.HasBlockedImages && reader.NamespaceURI == Namespaces.Types)
                {
                    string valueString = reader.ReadString();

                    if (valueString != null && valueString.Length > 0)
                    {
                        this.hasBlockedImages = bool.Parse(valueString);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == XmlElementNames.TextBody && reader.NamespaceURI == Namespaces.Types)
                {
                    this.textBody = new Body(reader, XmlElementNames.TextBody);
                }
                else if (reader.IsStartElement() && reader.LocalName == XmlElementNames.IconIndex && reader.NamespaceURI == Namespaces.Types)
                {
                    string valueString = reader.ReadString();

                    if (valueString != null && valueString.Length > 0)
                    {
                        this.iconIndex = EnumUtil.ParseIconIndex(valueString);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == XmlElementNames.EntityExtractionResult && reader.NamespaceURI == Namespaces.Types)
                {
                    this.entityExtractionResult = new EntityExtractionResult(reader);
                }
                else if (reader.IsStartElement() && reader.LocalName == XmlElementNames.ExtendedProperty && reader.NamespaceURI == Namespaces.Types)
                {
                    // The ExtendedProperty constructor consumes the element. What follows only
                    // copies selected values into fields, chosen by the kind of PropertyPath. The
                    // property is stored in extendedProperties in every case.
                    ExtendedProperty extendedProperty = new ExtendedProperty(reader);

                    if (extendedProperty.PropertyPath is PropertyTag)
                    {
                        PropertyTag propertyTag = (PropertyTag)extendedProperty.PropertyPath;

                        // A tag matches only when both the numeric Tag and the Type agree with the
                        // known MapiPropertyTag, so the same tag with another type is not copied.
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
                            // If an HTML Body was already parsed, its text wins and the property
                            // value is ignored. If the Body comes later, or is not HTML, the value
                            // is base64-decoded instead, so the result depends on element order.
                            if (body != null && body.Type == BodyType.HTML)
                            {
                                this.bodyHtmlText = body.Text;
                            }
                            else
                            {
                                string valueString = extendedProperty.Value;

                                if (valueString != null && valueString.Length > 0)
                                {
                                    // Convert.FromBase64String throws FormatException when the
                                    // value is not valid base64; only null or empty values are
                                    // skipped.
                                    byte[] data = Convert.FromBase64String(valueString);
                                    this.bodyHtmlText = System.Text.Encoding.UTF8.GetString(data, 0, data.Length);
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
                        else if (propertyTag.Tag == MapiPropertyTag.PR_ACTION.Tag && propertyTag.Type == MapiPropertyTag.PR_ACTION.Type)
                        {
                            string value = extendedProperty.Value;

                            if (value != null && value.Length > 0)
                            {
                                // For example, a value of "770" gives 770 - 768 = 2, and
                                // ParseNoteColor then receives "2". int.Parse still throws on
                                // non-numeric text.
                                int iconIndex = int.Parse(value);
                                iconIndex -= 768;
                                this.glanceableInboxColor = EnumUtil.ParseNoteColor(iconIndex.ToString());
                            }
                        }
                    }
                    else if (extendedProperty.PropertyPath is PropertyId)
                    {
                        PropertyId propertyId = (PropertyId)extendedProperty.PropertyPath;
                        
                        // Matching needs id, property set and type all equal; a Common-set 0x8539
                        // property of another type is stored but not copied into the list.
                        if(propertyId.Id == 0x8539 && propertyId.Set == StandardPropertySet.Common && propertyId.Type == MapiPropertyType.StringArray)
                        {
                            // A null Values list adds nothing; otherwise each string is appended
                            // in order, after any added by an earlier matching property.
                            if(extendedProperty.Values != null)
                            {
                                for(int i = 0; i < extendedProperty.Values.Count; i++)
                                {
                                    outlookInternalCategories.Add(extendedProperty.Values[i]);
                                }
                            }
                        }
                        else if (propertyId.Id == 0x853A && propertyId.Set == StandardPropertySet.Common && propertyId.Type == MapiPropertyType.StringArray)
                        {
                            if (extendedProperty.Values != null)
                            {
                                for (int i = 0; i < extendedProperty.Values.Count; i++)
                                {
                                    outlookCategories.Add(extendedProperty.Values[i]);
                                }
                            }
                        }
                        else if (propertyId.Id == 0x8506 && propertyId.Set == StandardPropertySet.Common && propertyId.Type == MapiPropertyType.Boolean)
                        {
                            // Boolean extended properties are parsed with bool.Parse, so the value
                            // must be "true" or "false".
                            if (extendedProperty.Value != null && extendedProperty.Value.Length > 0)
                            {
                                this.isFavorite = bool.Parse(extendedProperty.Value);
                            }
                        }
                        else if (propertyId.Id == 0x8516 && propertyId.Set == StandardPropertySet.Common && propertyId.Type == MapiPropertyType.SystemTime)
                        {
                            // Both flag dates go to DateTimeUtil.Parse without an empty check,
                            // unlike the boolean and integer properties.
                            this.flagStartDate = DateTimeUtil.Parse(extendedProperty.Value);
                        }
                        else if (propertyId.Id == 0x8517 && propertyId.Set == StandardPropertySet.Common && propertyId.Type == MapiPropertyType.SystemTime)
                        {
                            this.flagDueDate = DateTimeUtil.Parse(extendedProperty.Value);
                        }
                    }
                    else if (extendedProperty.PropertyPath is CustomPropertyId)
                    {
                        CustomPropertyId propertyId = (CustomPropertyId)extendedProperty.PropertyPath;
                        
                        // The set is matched as a string with ==, an exact, case-sensitive ordinal
                        // compare, so "psetid_airsync" would not match.
                        if (propertyId.Id == 0x8706 && propertyId.Set == "PSETID_AirSync" && propertyId.Type == MapiPropertyType.SystemTime)
                        {
                            this.nextPredictedActionTime = DateTimeUtil.Parse(extendedProperty.Value);
                        }
                        else if (propertyId.Id == 0x8708 && propertyId.Set == "PSETID_AirSync" && propertyId.Type == MapiPropertyType.SystemTime)
                        {
                            this.groupingActionTime = DateTimeUtil.Parse(extendedProperty.Value);
                        }
                        else if (propertyId.Id == 0x8700 && propertyId.Set == "PSETID_AirSync" && propertyId.Type == MapiPropertyType.String)
                        {
                            this.airSyncPreview = extendedProperty.Value;
                        }
                        else if (propertyId.Id == 0x8712 && propertyId.Set == "PSETID_AirSync" && propertyId.Type == MapiPropertyType.String)
                        {
                            this.displayToEntryId = extendedProperty.Value;
                        }
                        else if (propertyId.Id == 0x8707 && propertyId.Set == "PSETID_AirSync" && propertyId.Type == MapiPropertyType.Integer)
                        {
                            if(extendedProperty.Value != null && extendedProperty.Value.Length > 0)
                            {
                                // An empty value leaves airSyncBlockStatus at 0; non-numeric text
                                // throws from int.Parse.
                                this.airSyncBlockStatus = int.Parse(extendedProperty.Value);
                            }
                        }
                        else if (propertyId.Id == 0x8C02 && propertyId.Set == "Mobile" && propertyId.Type == MapiPropertyType.Integer)
                        {
                            if (extendedProperty.Value != null && extendedProperty.Value.Length > 0)
                            {
                                this.glanceableInboxLineSpace = int.Parse(extendedProperty.Value);
                            }
                        }
                        else if (propertyId.Id == 0x8C03 && propertyId.Set == "Mobile" && propertyId.Type == MapiPropertyType.Integer)
                        {
                            if (extendedProperty.Value != null && extendedProperty.Value.Length > 0)
                            {
                                this.glanceableInboxImportance = int.Parse(extendedProperty.Value);
                            }
                        }
                        else if (propertyId.Id == 0x8C04 && propertyId.Set == "Mobile" && propertyId.Type == MapiPropertyType.Integer)
                        {
                            if (extendedProperty.Value != null && extendedProperty.Value.Length > 0)
                            {
                                this.glanceableInboxDueDate = int.Parse(extendedProperty.Value);
                            }
                        }
                        else if (propertyId.Id == 0x8C05 && propertyId.Set == "Mobile" && propertyId.Type == MapiPropertyType.Integer)
                        {
                            if (extendedProperty.Value != null && extendedProperty.Value.Length > 0)
                            {
                                this.glanceableInboxTextFormat = int.Parse(extendedProperty.Value);
                            }
                        }
                        else if (propertyId.Id == 0x8C00 && propertyId.Set == "Mobile" && propertyId.Type == MapiPropertyType.Integer)
                        {
                            if (extendedProperty.Value != null && extendedProperty.Value.Length > 0)
                            {
                                // The integer text goes straight to ParseNoteColor, with no
                                // offset, unlike the PR_ACTION case above.
                                this.noteColor = EnumUtil.ParseNoteColor(extendedProperty.Value);
                            }
                        }
                    }
                    
                    // Added after any field copy, so the list keeps every extended property in
                    // response order, matched or not.
                    extendedProperties.Add(extendedProperty);                 
                }   
                
                // Outer end test, run after the branch for this node. A self-closing Item element
                // ends parsing on its first node.
                if(reader.LocalName == XmlElementNames.Item && reader.NamespaceURI == Namespaces.Types && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
		        {
			        break;
		        }

                // Moves to the next node; a branch that consumed a subtree leaves the reader at
                // that subtree's end, and this step moves past it.
                reader.Read();		        
	        }		
        }

        /// <summary>
        /// Builds the item's request XML by plain string concatenation in a fixed order: MIME
        /// content, class, subject, sensitivity, body, categories, importance, then display name,
        /// comment and stored extended properties, then flag, retention tag, archive tag and
        /// retention date. A new field added here appears at the position where it is inserted.
        /// Null references and None enums are left out. The method is virtual, so derived types can
        /// change the output.
        /// </summary>
        internal virtual string GetElementString()
        {
            string xml = "";
                
            if (mimeContent != null)
            {
                xml = xml + mimeContent.GetElementString();
            }

            if (itemClass != null)
            {
                // Free-text values pass through XmlStringUtil.ConvertEncoding before going between
                // tags, while enum values are written as EnumUtil returns them.
                xml = xml + "<m:ItemClass>" + XmlStringUtil.ConvertEncoding(itemClass) + "</m:ItemClass>";
            }

            if (subject != null)
            {
                xml = xml + "<m:Subject>" + XmlStringUtil.ConvertEncoding(subject) + "</m:Subject>";
            }

            if (sensitivity != Sensitivity.None)
            {
                // This ParseSensitivity overload goes from enum to text, the reverse of the one
                // Parse uses.
                xml = xml + "<m:Sensitivity>" + EnumUtil.ParseSensitivity(sensitivity) + "</m:Sensitivity>";
            }

            if (body != null)
            {
                xml = xml + body.GetElementString();
            }

            // An empty list writes nothing. Null entries are skipped inside the loop, so a list
            // holding only nulls writes an empty <t:Categories></t:Categories> pair.
            if (categories.Count > 0)
            {
                xml = xml + "<t:Categories>";

                for (int i = 0; i < categories.Count; i++)
                {
                    if (categories[i] != null)
                    {
                        xml = xml + "<t:String>" + XmlStringUtil.ConvertEncoding(categories[i]) + "</t:String>";
                    }
                }

                xml = xml + "</t:Categories>";
            }

            if (importance != Importance.None)
            {
                xml = xml + "<t:Importance>" + EnumUtil.ParseImportance(importance) + "</t:Importance>";
            }

            if (displayName != null)
            {
                // displayName has no element of its own here and is sent as a PR_DISPLAY_NAME
                // extended property built from the field.
                ExtendedProperty extendedProperty = new ExtendedProperty(MapiPropertyTag.PR_DISPLAY_NAME, displayName);
                xml = xml + extendedProperty.ToString();
            }

            if (comment != null)
            {
                ExtendedProperty extendedProperty = new ExtendedProperty(MapiPropertyTag.PR_COMMENT, comment);
                xml = xml + extendedProperty.ToString();
            }

            // Each stored extended property is written through its ToString, including any that
            // Parse added from a response.
            for (int i = 0; i < extendedProperties.Count; i++)
            {
                xml = xml + extendedProperties[i].ToString();
            }

            if (flag != null)
            {
                xml = xml + flag.GetElementString();
            }

            if(retentionTag != null)
            {
                xml = xml + retentionTag.GetElementString("RetentionTag");
            }

            if (archiveTag != null)
            {
                xml = xml + archiveTag.GetElementString("ArchiveTag");
            }

            // CompareTo against MinValue excludes only the unset default; any later date is
            // written.
            if (retentionDate.CompareTo(DateTime.MinValue) > 0)
            {
                // ToUniversalTime treats a value of Unspecified kind as local time. The invariant
                // culture keeps the DateFormat.Default output the same on every machine culture.
                xml = xml + "<t:RetentionDate>" + retentionDate.ToUniversalTime().ToString(DateFormat.Default, System.Globalization.CultureInfo.InvariantCulture) + "</t:RetentionDate>";
            }

            return xml;
        }

        /// <summary>
        /// Returns the subject when set; otherwise object.ToString, which gives the type's full
        /// name.
        /// </summary>
        public override string ToString()
        {
            if(subject != null)
            {
                return subject;
            }

            return base.ToString();
        }

        /// <summary>
        /// Identifier of the item.
        /// </summary>
        public ItemId ItemId
        {
            get
            {
                // Null for items created in code, since only Parse fills the identifier.
                return id;
            }
        }

        /// <summary>
        /// Identifier of the folder that contains item.
        /// </summary>
        public FolderId ParentId
        {
            get
            {
                return parentId;
            }
        }

        /// <summary>
        /// A string value that requests a specific message class for an item.
        /// </summary>
        public string ItemClass
        {
            get
            {
                // Read directly from the field; any non-null value set here is sent as ItemClass
                // by GetElementString.
                return itemClass;
            }
            set
            {
                itemClass = value;
            }
        }


        /// <summary>
        /// Gets or sets the subject of the message.
        /// </summary>
        public string Subject
        {
            get
            {
                return subject;
            }
            set
            {
                subject = value;
            }
        }

        /// <summary>
        /// Contains all the MIME elements of the item. 
        /// </summary>
        public MimeContent MimeContent
        {
            get
            {
                return mimeContent;
            }
            set
            {
                mimeContent = value;
            }
        }

        /// <summary>
        /// Gets or sets the sensitivity of the item.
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
        /// Gets or sets the body of the item.
        /// </summary>
        public Body Body
        {
            get
            {
                return body;
            }
            set
            {
                body = value;
            }
        }

        /// <summary>
        /// Gets or sets the compressed rich-text format (RTF) representation of the message body, which is an alternative to the native representation of the message body as HTML.
        /// </summary>
        public byte[] RtfCompressed
        {
            get
            {
                return rtfCompressed;
            }
            set
            {
                rtfCompressed = value;
            }
        }

        /// <summary>
        /// Gets or sets the rich-text format (RTF) representation of the message body, which is an alternative to the native representation of the message body as HTML.
        /// </summary>
        public byte[] BodyRtf
        {
            get
            {
                // Arrays of 16 bytes or fewer are treated as having no body and give null. Longer
                // ones are decompressed again on every read, with no caching.
                if (rtfCompressed != null && rtfCompressed.Length > 16)
                {
                    return RtfDecompression.DecompressRtf(rtfCompressed);
                }

                return null;
            }
            set
            {
                // Null clears rtfCompressed. Otherwise the raw RTF is stored after a header of
                // little-endian values: a uint size, a uint raw length, a fixed 4-byte constant
                // and a CRC of the raw bytes.
                if (value != null)
                {
                    using (MemoryStream memoryStream = new MemoryStream(value.Length))
                    {
                        BinaryWriter writer = new BinaryWriter(memoryStream);
                        // The first field counts the data plus 12; for a 100-byte RTF input it
                        // holds 112, and the next field holds 100.
                        writer.Write((uint)(value.Length + 12));
                        writer.Write((uint)value.Length);
                        writer.Write(0x414C454D);

                        Crc32 crc = new Crc32();
                        // The CRC covers only the raw RTF bytes, not the header values written
                        // before it.
                        crc.Update(value, 0, value.Length);
                        writer.Write(crc.Value);

                        writer.Write(value);

                        // GetBuffer can return more bytes than were written, so only
                        // memoryStream.Length bytes are copied into the new array.
                        rtfCompressed = new byte[memoryStream.Length];
                        Array.Copy(memoryStream.GetBuffer(), 0, rtfCompressed, 0, rtfCompressed.Length);
                    }
                }
                else
                {
                    rtfCompressed = null;
                }
            }
        }

        /// <summary>
        /// Gets or sets the reminder due-by time.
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
        /// Gets or sets if a reminder is set on the item.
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
        /// Gets or sets the number of minutes a client should be reminded of the event.
        /// </summary>
        public int ReminderMinutesBeforeStart
        {
            get
            {
                // Reads -1 until Parse or this setter provides a value.
                return reminderMinutesBeforeStart;
            }
            set
            {
                reminderMinutesBeforeStart = value;
            }
        }

        /// <summary>
        /// Gets the attachment of the item.
        /// </summary>
        public IList<AttachmentInfo> Attachments
        {
            get
            {
                // Returns the live list, not a copy; Parse adds entries here, and GetElementString
                // does not send them.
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
                // Reads 0 for items that were not parsed or whose Size element was empty.
                return size;
            }
        }

        /// <summary>
        /// Gets the categories associated with the item.
        /// </summary>
        public IList<string> Categories
        {
            get
            {
                // The returned list is the same instance GetElementString serializes, so adding or
                // removing entries changes the request XML.
                return categories;
            }
        }

        /// <summary>
        /// Gets or sets the importance of the item.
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
        /// Gets the date and time the item was created.
        /// </summary>
        public DateTime CreatedTime
        {
            get
            {
                // Reads DateTime.MinValue until Parse has read a DateTimeCreated element.
                return createdTime;
            }
        }

        /// <summary>
        /// Gets if the item has an attachment.
        /// </summary>
        public bool HasAttachments
        {
            get
            {
                return hasAttachments;
            }
        }

        /// <summary>
        /// Gets the locale of the item.
        /// </summary>
        public string Culture
        {
            get
            {
                return culture;
            }
        }

        /// <summary>
        /// Gets or sets the effective rights of the item.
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
        /// Gets or sets the display name of the item.
        /// </summary>
        public string DisplayName
        {
            get
            {
                // Anything set here reaches the server only as the PR_DISPLAY_NAME extended
                // property written by GetElementString.
                return displayName;
            }
            set
            {
                displayName = value;
            }
        }

        /// <summary>
        /// Gets the entry identifier of the item.
        /// </summary>
        public string EntryId
        {
            get
            {
                return entryId;
            }
        }

        /// <summary>
        /// Gets the name of the user who most recently modified the item.
        /// </summary>
        public string LastModifierName
        {
            get
            {
                return lastModifierName;
            }
        }

        /// <summary>
        /// Gets the date and time the item was most recently modified.
        /// </summary>
        public DateTime LastModifiedTime
        {
            get
            {
                return lastModifiedTime;
            }
        }

        /// <summary>
        /// Gets the search key of the item.
        /// </summary>
        public string SearchKey
        {
            get
            {
                return searchKey;
            }
        }

        /// <summary>
        /// Gets the HTML body text of the item.
        /// </summary>
        public string BodyHtmlText
        {
            get
            {
                // Filled only by Parse from a PR_HTML extended property, so it is null unless the
                // response included that property.
                return bodyHtmlText;
            }
        }

        /// <summary>
        /// Gets the plain text body text of the item.
        /// </summary>
        public string BodyPlainText
        {
            get
            {
                return bodyPlainText;
            }
        }
        
        /// <summary>
        /// Gets or sets a value indicating whether the item is exposed to the EWS clients.
        /// </summary>
        public bool IsHidden
        {
            get
            {
                return isHidden;
            }
            set
            {
                isHidden = value;
            }
        }

        /// <summary>
        /// Gets wheather the item is associated with a folder.
        /// </summary>
        public bool IsAssociated
        {
            get
            {
                return isAssociated;
            }
        }
        
        /// <summary>
        /// Gets the querystring parameters used for a read item view web client URL.
        /// </summary>
		public string WebClientReadFormQueryString
        {
			get
            {
                return webClientReadFormQueryString;
            }
        }

        /// <summary>
        /// Gets the querystring parameters used for an edit item view web client URL.
        /// </summary>
        public string WebClientEditFormQueryString
        {
			get
            {
				return webClientEditFormQueryString;
            }
        }

	
        /// <summary>
        /// Gets the conversation identifier of the item.
        /// </summary>
        public ItemId ConversationId
        {
			get
            {
				// Shares the ItemId type with ItemId but is parsed from the ConversationId
				// element.
				return conversationId;
            }
        }

        /// <summary>
        /// Gets the store entry identifier of the item.
        /// </summary>
        public string StoreEntryId
        {
			get
            {
				return storeEntryId;
            }
        }
		
        /// <summary>
        /// Gets the body property of the item.
        /// Client applications can use this to access the body property from a conversation.
        /// </summary>
        public Body UniqueBody
        {
			get
            {
				// Filled by Parse from the UniqueBody element and never serialized.
				return uniqueBody;
            }
        }

        /// <summary>
        /// Gets or sets the comment text of the item.
        /// </summary>
        public string Comment
        {
			get
            {
				// A non-null comment is serialized as a PR_COMMENT extended property.
				return comment;
            }
			set
            {
				comment= value;
            }
        }

        /// <summary>
        /// Gets or sets the flag object properties.
        /// </summary>
        public Flag Flag
        {
			get
            {
				// A non-null flag is serialized through its own GetElementString, after the
				// extended properties.
				return flag;
            }
			set
            {
				flag= value;
            }
		}	
					
        /// <summary>
        /// Gets the item instance key of the item.
        /// </summary>
        public string InstanceKey
        {
            get
            {
                return instanceKey;
            }
        }

        /// <summary>
        /// Gets or sets the retention tag identifier.
        /// </summary>
        public RetentionTag RetentionTag
        {
            get
            {
                return retentionTag;
            }
            set
            {
                // Written under the RetentionTag element name; ArchiveTag uses the same type with
                // the ArchiveTag name.
                retentionTag = value;
            }
        }

        /// <summary>
        /// Gets or sets the archive tag identifier.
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
        /// Gets or sets the  retention date.
        /// </summary>
        public DateTime RetentionDate
        {
            get
            {
                return retentionDate;
            }
            set
            {
                // Setting DateTime.MinValue keeps the RetentionDate element out of the request
                // XML.
                retentionDate = value;
            }
        }

        /// <summary>
        /// Gets the preview text of the item.
        /// </summary>
        public string Preview
        {
            get
            {
                return preview;
            }
        }

        /// <summary>
        /// Gets the next predicted action of the item.
        /// </summary>
        public PredictedMessageAction NextPredictedAction
        {
            get
            {
                return nextPredictedAction;
            }
        }

        /// <summary>
        /// Gets the grouping action of the item.
        /// </summary>
        public PredictedMessageAction GroupingAction
        {
            get
            {
                return groupingAction;
            }
        }

        /// <summary>
        /// Gets a value indicating the level that a client should save remote content.
        /// </summary>
        public bool BlockStatus
        {
            get
            {
                return blockStatus;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the item contains blocked images.
        /// </summary>
        public bool HasBlockedImages
        {
            get
            {
                return hasBlockedImages;
            }
        }

        /// <summary>
        /// Gets the text body of the item.
        /// </summary>
        public Body TextBody
        {
            get
            {
                // Filled from the TextBody element during Parse; not serialized.
                return textBody;
            }
        }

        /// <summary>
        /// Gets the icon index of the item.
        /// </summary>
        public IconIndex IconIndex
        {
            get
            {
                // Stays None unless Parse read a non-empty IconIndex element.
                return iconIndex;
            }
        }

        /// <summary>
        /// Gets the extracted entities.
        /// </summary>
        public EntityExtractionResult EntityExtractionResult
        {
            get
            {
                return entityExtractionResult;
            }
        }

        /// <summary>
        /// Gets the extended properties of the item.
        /// </summary>
        public ExtendedPropertyList ExtendedProperties
        {
            get
            {
                // The live list: entries added by callers are serialized along with those Parse
                // collected.
                return extendedProperties;
            }
        }
    }
}
