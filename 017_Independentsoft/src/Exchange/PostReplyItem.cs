/*
 * Converts a post reply item between its XML form in the Exchange types namespace and a set of
 * fields. The internal constructor reads an XmlTextReader forward, one node at a time, until it
 * reaches the closing or self-closing PostReplyItem element. Each recognised child element fills
 * an inherited field or the new-body field declared here. ToXml works the other way: it builds the
 * element as one string from a subset of those fields, in a fixed order. Extended properties that
 * are read in are copied onto dedicated fields and also kept in a list. ToXml writes display name
 * and comment from their fields, then the list, and sends each list entry through WrittenAbove
 * first.
 */
using System;
using System.Text;
using System.Xml;
using System.Globalization;

namespace Independentsoft.Exchange
{ 
	/// <summary>
	/// Apart from newBody, every field it reads or writes is inherited; only NewBody and the
	/// constructors add to the public surface.
	/// </summary>
	public class PostReplyItem : ResponseItem
    {
		
        /// <summary>
        /// This is the reply text, kept apart from the inherited body field. It is filled from the
        /// NewBody element and written after ReferenceItemId, so an item can carry both the
        /// original body and the new one.
        /// </summary>
        private Body newBody = null;        

        /// <summary>
        /// Leaves every field at its default. ToXml then emits only the opening and closing
        /// PostReplyItem tags unless fields are set later.
        /// </summary>
        public PostReplyItem()
		{	
		}

        /// <summary>
        /// Stores the id that ToXml writes as the ReferenceItemId element; nothing else is set.
        /// </summary>
        public PostReplyItem(ItemId referenceItemId)
		{
            this.referenceItemId = referenceItemId;
		}

		/// <summary>
		/// The reader is expected at, or ahead of, the PostReplyItem start element in the types
		/// namespace. Parsing consumes input up to that element's end tag, or stops on it at once
		/// if it is self-closing.
		/// </summary>
		internal PostReplyItem(XmlTextReader reader)
		{
            ParseStartElement(reader);
		}

        /// <summary>
        /// Each pass tests the current node against the known element names, handles at most one of
        /// them, then checks for the PostReplyItem end and advances by one node. Unlisted elements
        /// are not skipped whole: the reader steps into them, so their children are tested against
        /// the same list.
        /// </summary>
        private void ParseStartElement(XmlTextReader reader)
        {           
            while (true)
            {
                // Every branch also checks NamespaceURI. An element with a matching local name in
                // another namespace falls through and is stepped over like an unknown element.
                if (reader.IsStartElement() && reader.LocalName == Constants.ItemIdStart && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    itemId = new ItemId(reader, Constants.ItemIdStart);
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.ParentFolderIdStart && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    parentId = new FolderId(reader, Constants.ParentFolderIdStart);
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.ItemClassStart && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    // For a simple text element, ReadString collects its text and leaves the
                    // reader on the end tag. The Read at the bottom of the loop then moves past
                    // that tag.
                    itemClass = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.SubjectStart && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    subject = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.MimeContentStart && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    mimeContent = new MimeContent(reader.ReadString());
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.SensitivityStart && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    string value = reader.ReadString();

                    // An empty Sensitivity element is ignored, so the field keeps its prior value
                    // rather than going to the enum parser.
                    if (value != null && value.Length > 0)
                    {
                        sensitivity = EnumConverter.ParseSensitivity(value);
                    }                
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.BodyStart && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    // Body parses itself from the reader. If the body is HTML, later PR_HTML
                    // handling reuses its text, which only works when Body appears before that
                    // extended property in the stream.
                    body = new Body(reader);                   
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.AttachmentsStart && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    // This inner loop collects file and item attachments in document order and
                    // ignores other children. Both attachment kinds go into the same attachments
                    // list.
                    while (true)
                    {
                        if (reader.IsStartElement() && reader.LocalName == Constants.FileAttachmentStart && reader.NamespaceURI == Constants.TypesNamespace)
                        {
                            FileAttachmentInfo attachment = new FileAttachmentInfo(reader);
                            attachments.Add(attachment);
                        }
                        else if (reader.IsStartElement() && reader.LocalName == Constants.ItemAttachmentStart && reader.NamespaceURI == Constants.TypesNamespace)
                        {
                            ItemAttachmentInfo attachment = new ItemAttachmentInfo(reader);
                            attachments.Add(attachment);
                        } 

                        // A self-closing Attachments element satisfies this test on the first
                        // pass, so an empty attachment list breaks out without reading further.
                        // Otherwise the loop runs until the Attachments end tag.
                        if (reader.LocalName == Constants.AttachmentsStart && reader.NamespaceURI == Constants.TypesNamespace && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                        {
                            break;
                        }
                        
                        reader.Read();
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.SizeStart && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    string value = reader.ReadString();
                  
                    if (value != null && value.Length > 0)
                    {          
                        // Int32.Parse throws on non-numeric or out-of-range text such as "12a" or
                        // "99999999999". Only the empty string is guarded.
                        size = Int32.Parse(value);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.CategoriesStart && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    // Works like the attachments loop: each String child in the types namespace is
                    // added to categories, and the loop ends at the Categories end tag or at a
                    // self-closing Categories element.
                    while (true)
                    {
                        if (reader.IsStartElement() && reader.LocalName == Constants.StringStart && reader.NamespaceURI == Constants.TypesNamespace)
                        {
                            string category = reader.ReadString();
                            categories.Add(category);
                        }

                        if (reader.LocalName == Constants.CategoriesStart && reader.NamespaceURI == Constants.TypesNamespace && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                        {
                            break;
                        }

                        reader.Read();
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.ImportanceStart && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    string value = reader.ReadString();

                    if (value != null && value.Length > 0)
                    {
                        importance = EnumConverter.ParseImportance(value);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.DateTimeCreatedStart && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    string value = reader.ReadString();
                    // Unlike the enum and number fields, the date fields call Util.ParseDateTime
                    // even when the text is empty. What that yields comes from Util.
                    createdTime = Util.ParseDateTime(value);
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.HasAttachmentsStart && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    string value = reader.ReadString();

                    if (value != null && value.Length > 0)
                    {
                        // Boolean.Parse accepts "true" or "false" in any letter case, with
                        // surrounding whitespace. Other text, such as "1", throws FormatException.
                        hasAttachments = Boolean.Parse(value);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.CultureStart && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    culture = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.ReminderDueByStart && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    string value = reader.ReadString();
                    reminderDueBy = Util.ParseDateTime(value);
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.ReminderIsSetStart && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    string value = reader.ReadString();

                    if (value != null && value.Length > 0)
                    {
                        reminderIsSet = Boolean.Parse(value);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.ReminderMinutesBeforeStartStart && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    string value = reader.ReadString();

                    if (value != null && value.Length > 0)
                    {
                        reminderMinutesBeforeStart = Int32.Parse(value);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.NewBodyStart && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    // The NewBody element fills this class's own field rather than the inherited
                    // body.
                    newBody = new Body(reader);
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.ReferenceItemIdStart && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    // ReferenceItemId is read with its own element name, so ItemId stops at the
                    // matching end tag.
                    referenceItemId = new ItemId(reader, Constants.ReferenceItemIdStart);
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.IsAssociatedStart && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    string value = reader.ReadString();

                    if (value != null && value.Length > 0)
                    {
                        isAssociated = Boolean.Parse(value);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.WebClientReadFormQueryStringStart && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    webClientReadFormQueryString = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.WebClientEditFormQueryStringStart && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    webClientEditFormQueryString = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.ConversationIdStart && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    conversationId = new ItemId(reader, Constants.ConversationIdStart); 
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.StoreEntryIdStart && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    storeEntryId = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.UniqueBodyStart && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    uniqueBody = new Body(reader, Constants.UniqueBodyStart);
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.EffectiveRightsStart && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    effectiveRights = new EffectiveRights(reader);
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.LastModifiedNameStart && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    lastModifierName = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.LastModifiedTimeStart && reader.NamespaceURI == Constants.TypesNamespace)
                {                    
                    string value = reader.ReadString();
                    lastModifiedTime = Util.ParseDateTime(value);
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.FlagStart && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    flag = new Flag(reader);
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.InstanceKeyStart && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    instanceKey = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.PolicyTagStart && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    retentionTag = new RetentionTag(reader);                    
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.ArchiveTagStart && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    archiveTag = new RetentionTag(reader);
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.RetentionDateStart && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    string value = reader.ReadString();
                    retentionDate = Util.ParseDateTime(value);
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.PreviewStart && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    preview = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.NextPredictedActionStart && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    string value = reader.ReadString();

                    if (value != null && value.Length > 0)
                    {
                        // The NextPredictedAction and GroupingAction branches use the same parser,
                        // so both fields take values of the same enum type.
                        nextPredictedAction = global::EnumUtil.ParsePredictedMessageAction(value);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.GroupingActionStart && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    string value = reader.ReadString();

                    if (value != null && value.Length > 0)
                    {
                        groupingAction = global::EnumUtil.ParsePredictedMessageAction(value);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.BlockStatusStart && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    string value = reader.ReadString();

                    if (value != null && value.Length > 0)
                    {
                        blockStatus = Boolean.Parse(value);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.HasBlockedImagesStart && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    string value = reader.ReadString();

                    if (value != null && value.Length > 0)
                    {
                        hasBlockedImages = Boolean.Parse(value);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.TextBodyStart && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    textBody = new Body(reader, Constants.TextBodyStart);
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.IconIndexStart && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    string value = reader.ReadString();

                    if (value != null && value.Length > 0)
                    {
                        iconIndex = ExchangeEnumStrings.ParseIconIndex(value);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.ExtendedPropertyStart && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    // The property is parsed once; the branches below only look at it when its
                    // path is a PropertyTag. Named or other path kinds go straight to the list.
                    ExtendedProperty extendedProperty = new ExtendedProperty(reader);

                    if (extendedProperty.PropertyPath is PropertyTag)
                    {
                        PropertyTag propertyTag = (PropertyTag)extendedProperty.PropertyPath;

                        // A match needs both the tag number and the property type. A property with
                        // the right tag but a different type is stored only in the list.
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
                            // An HTML body parsed earlier wins over the property value. In that
                            // case the base64 payload is never decoded.
                            if (body != null && body.Type == BodyType.HTML)
                            {
                                bodyHtmlText = body.Text;
                            }
                            else 
                            {
                                string base64String = extendedProperty.Value;

                                // An empty or missing payload leaves bodyHtmlText unchanged.
                                // Convert.FromBase64String throws FormatException on text that is
                                // not valid base64.
                                if (base64String != null && base64String.Length > 0)
                                {
                                    byte[] data = Convert.FromBase64String(base64String);
                                    // The decoded bytes are read as UTF-8. For example, base64
                                    // "PGI+" decodes to the three bytes of "<b>".
                                    bodyHtmlText = System.Text.Encoding.UTF8.GetString(data, 0, data.Length);       	 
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

                    // Every extended property is kept in the list, including the ones just copied
                    // into dedicated fields. ToXmlString skips the list copies of PR_DISPLAY_NAME
                    // and PR_COMMENT while the matching field is set, so each is written once.
                    extendedProperties.Add(extendedProperty);
                }

                // This is the only exit from the outer loop. The end test comes after the
                // branches, so a self-closing PostReplyItem on the first node ends parsing before
                // any Read.
                if (reader.LocalName == Constants.PostReplyItemStart && reader.NamespaceURI == Constants.TypesNamespace && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                {
                    break;
                }

                reader.Read();
            }
        }

        /// <summary>
        /// Builds the XML by string concatenation in the order of the blocks below, so moving a
        /// block changes the element order in the output. Values that only come in from parsing,
        /// such as the item id, size, timestamps and attachments, are not written; RetentionDate is
        /// the one date that is.
        /// </summary>
        internal override string ToXml()
        {
            // The tag constants open and close the element. Every child here uses the t: prefix,
            // so the surrounding document must bind that prefix.
            string xml = Constants.PostReplyItemStartTag;

            if (itemClass != null)
            {
                xml += "<t:ItemClass>" + Util.EscapeXml(itemClass) + "</t:ItemClass>";
            }

            if (subject != null)
            {
                xml += "<t:Subject>" + Util.EscapeXml(subject) + "</t:Subject>";
            }

            // Sensitivity.None and, below, Importance.None mean the value is unset, so the element
            // is left out rather than written with that value.
            if (sensitivity != Sensitivity.None)
            {
                xml += "<t:Sensitivity>" + EnumConverter.FormatSensitivity(sensitivity) + "</t:Sensitivity>";
            }

            if (body != null)
            {
                xml += body.ToXml();
            }

            // An empty list writes no Categories element. A list holding only nulls still writes
            // an empty Categories pair: with two null entries the output is just the open and
            // close tags.
            if (categories.Count > 0)
            {
                xml += "<t:Categories>";

                for (int i = 0; i < categories.Count; i++)
                {
                    if (categories[i] != null)
                    {
                        // Category text is escaped. A category "R&D", for example, goes through
                        // Util.EscapeXml before being placed between the String tags.
                        xml += "<t:String>" + Util.EscapeXml(categories[i]) + "</t:String>";
                    }
                }

                xml += "</t:Categories>";
            }

            if (importance != Importance.None)
            {
                xml += "<t:Importance>" + EnumConverter.FormatImportance(importance) + "</t:Importance>";
            }

            if (displayName != null)
            {
                // Display name and comment are rebuilt from their fields as new extended
                // properties. Any value set through those fields is written even if the list held
                // no such property.
                ExtendedProperty displyNameProperty = new ExtendedProperty(MapiPropertyTag.PR_DISPLAY_NAME, displayName);
                xml += displyNameProperty.ToString();
            }

            if (comment != null)
            {                    
                ExtendedProperty commentProperty = new ExtendedProperty(MapiPropertyTag.PR_COMMENT, comment);
                xml += commentProperty.ToString();
            }

            if (referenceItemId != null)
            {
                xml += referenceItemId.GetItemString(Constants.ReferenceItemIdTag);
            }

            // The new body is written after ReferenceItemId and before the stored extended
            // properties.
            if (newBody != null)
            {
                xml += newBody.ToXml();
            }

            foreach (ExtendedProperty extendedProperty in extendedProperties)
            {
                // Each stored property is tested by WrittenAbove against the current displayName
                // and comment values before being written. Any property for which it returns true
                // is left out here.
                if (WrittenAbove(extendedProperty, displayName, comment))
                {
                    continue;
                }

                xml += extendedProperty.ToString();
            }

            if (flag != null)
            {
                xml += flag.ToXml();
            }

            if (retentionTag != null)
            {
                xml += retentionTag.ToXml(Constants.PolicyTagStart);
            }

            if (archiveTag != null)
            {
                xml += archiveTag.ToXml(Constants.ArchiveTagStart);
            }

            // DateTime.MinValue stands for an unset retention date, so only a later value is
            // written.
            if (retentionDate.CompareTo(DateTime.MinValue) > 0)
            {
                DateTime utcDateTime = retentionDate.ToUniversalTime();
                // The time is converted to UTC, formatted with the invariant culture and given a
                // literal Z, and fractional seconds are dropped. For example, a local 14:30:15.750
                // at UTC+2 comes out with the time part 12:30:15Z.
                xml += "<t:RetentionDate>" + utcDateTime.ToString("yyyy-MM-ddTHH:mm:ssZ", CultureInfo.InvariantCulture) + "</t:RetentionDate>";
            }

            xml += Constants.PostReplyItemEndTag;

            return xml;
		}
                
        /// <summary>
        /// Returns the subject when one is set, even an empty one; only a null subject falls back
        /// to the base ToString.
        /// </summary>
        public override string ToString()
        {
            if (subject != null)
            {
                return subject;
            }

            return base.ToString();
        }	

		/// <summary>
		/// Gets or sets the reply text that ToXml writes after ReferenceItemId. Setting it to null
		/// leaves the NewBody element out.
		/// </summary>
		public Body NewBody
		{
			get 
			{
				return newBody;
			}
			set 
			{
				newBody = value;
			}
		}
    }
}
