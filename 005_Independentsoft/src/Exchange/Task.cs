/*
 * Models a task item that can be read from an XML stream and written back out as a Task XML
 * fragment. The internal constructor walks the stream element by element, matching on local name
 * plus the message namespace. It fills both the fields inherited from Item and the task fields
 * declared here. Extended properties whose tag or id/set/type it recognises are also copied into
 * fields, and every extended property is kept in the extendedProperties list. ToXml builds the
 * outgoing fragment by string concatenation and omits values it treats as unset: null strings,
 * MinValue dates, non-positive numbers, None enums, false flags and empty lists. The public
 * properties expose the fields, and several are read-only because only the parsing constructor
 * fills them.
 */
namespace Independentsoft.Exchange
{
	/// <summary>
	/// Represents a task.
	/// </summary>
	public class Task : Item
	{
		/// <summary>
		/// Whole number parsed with int.Parse; ToXml writes it only when it is greater than zero,
		/// so zero and negative values never leave the object.
		/// </summary>
		int actualWork;
		/// <summary>
		/// Filled only by the parsing constructor; the AssignedTime property has no setter and
		/// ToXml has no block for it.
		/// </summary>
		System.DateTime assignedTime;
		string billingInformation;
		/// <summary>
		/// Read-only count taken from the ChangeCount element; non-numeric text makes int.Parse
		/// throw and aborts parsing.
		/// </summary>
		int changeCount;
		/// <summary>
		/// Created empty at construction so the parser can Add to it and ToXml can test Count
		/// without null checks; the Companies getter hands out this same instance.
		/// </summary>
		System.Collections.Generic.IList<string> companies = new System.Collections.Generic.List<string>();
		System.DateTime completeDate;
		/// <summary>
		/// Same arrangement as companies: never null, filled in document order by the parser, and
		/// open to callers through the Contacts getter.
		/// </summary>
		System.Collections.Generic.IList<string> contacts = new System.Collections.Generic.List<string>();
		/// <summary>
		/// Defaults to None and stays None when the DelegationState element is missing or has empty
		/// text.
		/// </summary>
		TaskDelegateState delegationState = TaskDelegateState.None;
		string delegator;
		System.DateTime dueDate;
		bool isAssignmentEditable;
		bool isComplete;
		bool isRecurring;
		bool isTeamTask;
		string mileage;
		string owner;
		/// <summary>
		/// Held as a double; the public setter limits it to 0 through 100, but the parsing
		/// constructor stores whatever number the stream carries.
		/// </summary>
		double percentComplete;
		/// <summary>
		/// Null until set or parsed; ToXml appends it only when not null.
		/// </summary>
		TaskRecurrence recurrence;
		System.DateTime startDate;
        /// <summary>
        /// None is the "unset" marker: ToXml writes a Status element only for other values.
        /// </summary>
        TaskStatus status = TaskStatus.None;
        string statusDescription;
		int totalWork;
		/// <summary>
		/// This field and the six after it have no element of their own; they are read from and
		/// written to the stream only as extended properties.
		/// </summary>
		bool isPrivate;
		System.DateTime commonStartDate;
		System.DateTime commonEndDate;
		bool reminderOverrideDefault;
		bool reminderPlaySound;
		string reminderSoundFile;
		System.DateTime reminderTime;
        /// <summary>
        /// Filled only from the PR_PRIORITY extended property during parsing; stays None otherwise.
        /// </summary>
        Priority priority = Priority.None;

        /// <summary>
        /// Creates a new Task object.
        /// </summary>
        public Task()
        {

        }

        /// <summary>
        /// Creates a new task object with subject.
        /// </summary>
        /// <param name="subject">Subject.</param>
        public Task(string subject)
        {
            // The inherited subject field also feeds ToString, so a task built this way prints as
            // its subject.
            this.subject = subject;
        }

        /// <summary>
        /// Creates a new Task object.
        /// </summary>
        /// <param name="mimeContent">MIME stream.</param>
        public Task(MimeContent mimeContent)
        {
            // ToXml writes the MIME content first inside the Task element, before any other field.
            this.mimeContent = mimeContent;
        }
    
        /// <summary>
        /// Expects a reader at or inside a Task element in the message namespace, and leaves it on
        /// the Task end tag, or on the start tag when the element is empty. Each field element
        /// present overwrites the default; elements not named here are stepped over without effect.
        /// </summary>
        internal Task(System.Xml.XmlTextReader reader)
        {
            // Each pass tests the current node against the known elements, then checks for the end
            // of Task, then advances one node; sub-objects such as ItemId or Body consume their
            // own subtree before control returns here.
            while (true)
            {
                // All three tests are required: a start tag with the right local name but another
                // namespace falls through to Read and is skipped.
                if (reader.IsStartElement() && reader.LocalName == "ItemId" && reader.NamespaceURI == Wellknown.MessageNamespace)
                {
                    // The element name is passed in so the ItemId parser knows which end tag
                    // closes its subtree; ParentItemId below reuses the same type that way.
                    itemId = new ItemId(reader, "ItemId");
                }
                else if (reader.IsStartElement() && reader.LocalName == "ParentFolderId" && reader.NamespaceURI == Wellknown.MessageNamespace)
                {
                    parentFolderId = new FolderId(reader, "ParentFolderId");
                }
                else if (reader.IsStartElement() && reader.LocalName == "ItemClass" && reader.NamespaceURI == Wellknown.MessageNamespace)
                {
                    // ReadString consumes the element's text; an empty element yields an empty
                    // string, not null.
                    itemClass = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == "Subject" && reader.NamespaceURI == Wellknown.MessageNamespace)
                {
                    subject = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == "MimeContent" && reader.NamespaceURI == Wellknown.MessageNamespace)
                {
                    mimeContent = new MimeContent(reader);
                }
                else if (reader.IsStartElement() && reader.LocalName == "Size" && reader.NamespaceURI == Wellknown.MessageNamespace)
                {
                    // Empty text leaves size at its default. Non-numeric text such as "12k" makes
                    // int.Parse throw FormatException and the whole constructor fails.
                    string text = reader.ReadString();
                    if (text != null && text.Length > 0)
                    {
                        size = int.Parse(text);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "Sensitivity" && reader.NamespaceURI == Wellknown.MessageNamespace)
                {
                    string text = reader.ReadString();
                    if (text != null && text.Length > 0)
                    {
                        // Parsing is delegated to EnumUtil and runs only when text is present, so
                        // a missing value keeps the inherited default.
                        sensitivity = EnumUtil.ParseSensitivity(text);
                    }
                }

                else if (reader.IsStartElement() && reader.LocalName == "Body" && reader.NamespaceURI == Wellknown.MessageNamespace)
                {
                    body = new Body(reader);
                }
                else if (reader.IsStartElement() && reader.LocalName == "Attachments" && reader.NamespaceURI == Wellknown.MessageNamespace)
                {
                    // Inner loop over the Attachments container: each FileAttachment or
                    // ItemAttachment child is parsed and added in document order; other children
                    // are skipped.
                    while (true)
                    {
                        if (reader.IsStartElement() && reader.LocalName == "FileAttachment" && reader.NamespaceURI == Wellknown.MessageNamespace)
                        {
                            FileAttachmentInfo attachment = new FileAttachmentInfo(reader);
                            attachments.Add(attachment);
                        }
                        else if (reader.IsStartElement() && reader.LocalName == "ItemAttachment" && reader.NamespaceURI == Wellknown.MessageNamespace)
                        {
                            ItemAttachmentInfo attachment = new ItemAttachmentInfo(reader);
                            attachments.Add(attachment);
                        }

                        // Checking IsEmptyElement as well as EndElement lets a self-closing
                        // <Attachments/> end the inner loop at once instead of reading past it.
                        if (reader.LocalName == "Attachments" && reader.NamespaceURI == Wellknown.MessageNamespace && (reader.NodeType == System.Xml.XmlNodeType.EndElement || reader.IsEmptyElement))
                        {
                            break;
                        }

                        // Advances inside the container; without it the inner loop would test the
                        // same node forever.
                        reader.Read();
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "Importance" && reader.NamespaceURI == Wellknown.MessageNamespace)
                {
                    string text = reader.ReadString();
                    if (text != null && text.Length > 0)
                    {
                        importance = EnumUtil.ParseImportance(text);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "DateTimeSent" && reader.NamespaceURI == Wellknown.MessageNamespace)
                {
                    // The raw text goes to DateTimeParser with no emptiness check, unlike the
                    // numeric and boolean elements.
                    dateTimeSent = DateTimeParser.Parse(reader.ReadString());
                }
                else if (reader.IsStartElement() && reader.LocalName == "HasAttachments" && reader.NamespaceURI == Wellknown.MessageNamespace)
                {
                    string text = reader.ReadString();
                    if (text != null && text.Length > 0)
                    {
                        // bool.Parse accepts "true" or "false" in any letter case; a value such as
                        // "1" throws FormatException.
                        hasAttachments = bool.Parse(text);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "InReplyTo" && reader.NamespaceURI == Wellknown.MessageNamespace)
                {
                    inReplyTo = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == "ReminderDueBy" && reader.NamespaceURI == Wellknown.MessageNamespace)
                {
                    reminderDueBy = DateTimeParser.Parse(reader.ReadString());
                }
                else if (reader.IsStartElement() && reader.LocalName == "IsReminderSet" && reader.NamespaceURI == Wellknown.MessageNamespace)
                {
                    string text = reader.ReadString();
                    if (text != null && text.Length > 0)
                    {
                        // Same guarded bool.Parse pattern: empty text keeps the inherited default
                        // rather than forcing false.
                        reminderIsSet = bool.Parse(text);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "ReminderMinutesBeforeStart" && reader.NamespaceURI == Wellknown.MessageNamespace)
                {
                    string text = reader.ReadString();
                    if (text != null && text.Length > 0)
                    {
                        reminderMinutesBeforeStart = int.Parse(text);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "Categories" && reader.NamespaceURI == Wellknown.MessageNamespace)
                {
                    while (true)
                    {
                        // Each String child adds one entry; an empty String element adds an empty
                        // string, and repeated values are kept as duplicates.
                        if (reader.IsStartElement() && reader.LocalName == "String" && reader.NamespaceURI == Wellknown.MessageNamespace)
                        {
                            string category = reader.ReadString();
                            categories.Add(category);
                        }

                        // Same end test as Attachments, so <Categories/> adds nothing and ends the
                        // inner loop at once.
                        if (reader.LocalName == "Categories" && reader.NamespaceURI == Wellknown.MessageNamespace && (reader.NodeType == System.Xml.XmlNodeType.EndElement || reader.IsEmptyElement))
                        {
                            break;
                        }

                        reader.Read();
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "ActualWork" && reader.NamespaceURI == Wellknown.MessageNamespace)
                {
                    string text = reader.ReadString();
                    if (text != null && text.Length > 0)
                    {
                        // Same guarded int.Parse as Size: empty keeps zero, non-numeric throws.
                        actualWork = int.Parse(text);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "AssignedTime" && reader.NamespaceURI == Wellknown.MessageNamespace)
                {
                    assignedTime = DateTimeParser.Parse(reader.ReadString());
                }
                else if (reader.IsStartElement() && reader.LocalName == "BillingInformation" && reader.NamespaceURI == Wellknown.MessageNamespace)
                {
                    billingInformation = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == "ChangeCount" && reader.NamespaceURI == Wellknown.MessageNamespace)
                {
                    string text = reader.ReadString();
                    if (text != null && text.Length > 0)
                    {
                        changeCount = int.Parse(text);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "Companies" && reader.NamespaceURI == Wellknown.MessageNamespace)
                {
                    // Appends to the list created at field initialisation, so a stream with two
                    // Companies elements ends with both sets of strings.
                    while (true)
                    {
                        if (reader.IsStartElement() && reader.LocalName == "String" && reader.NamespaceURI == Wellknown.MessageNamespace)
                        {
                            string company = reader.ReadString();
                            companies.Add(company);
                        }

                        if (reader.LocalName == "Companies" && reader.NamespaceURI == Wellknown.MessageNamespace && (reader.NodeType == System.Xml.XmlNodeType.EndElement || reader.IsEmptyElement))
                        {
                            break;
                        }

                        reader.Read();
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "CompleteDate" && reader.NamespaceURI == Wellknown.MessageNamespace)
                {
                    completeDate = DateTimeParser.Parse(reader.ReadString());
                }
                else if (reader.IsStartElement() && reader.LocalName == "Contacts" && reader.NamespaceURI == Wellknown.MessageNamespace)
                {
                    // Same container pattern as Companies, filling the contacts list.
                    while (true)
                    {
                        if (reader.IsStartElement() && reader.LocalName == "String" && reader.NamespaceURI == Wellknown.MessageNamespace)
                        {
                            string contact = reader.ReadString();
                            contacts.Add(contact);
                        }

                        if (reader.LocalName == "Contacts" && reader.NamespaceURI == Wellknown.MessageNamespace && (reader.NodeType == System.Xml.XmlNodeType.EndElement || reader.IsEmptyElement))
                        {
                            break;
                        }

                        reader.Read();
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "DelegationState" && reader.NamespaceURI == Wellknown.MessageNamespace)
                {
                    string text = reader.ReadString();
                    if (text != null && text.Length > 0)
                    {
                        // Parsing is left to EnumUtil; empty text leaves delegationState at None.
                        delegationState = EnumUtil.ParseTaskDelegateState(text);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "Delegator" && reader.NamespaceURI == Wellknown.MessageNamespace)
                {
                    delegator = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == "DueDate" && reader.NamespaceURI == Wellknown.MessageNamespace)
                {
                    dueDate = DateTimeParser.Parse(reader.ReadString());
                }
                else if (reader.IsStartElement() && reader.LocalName == "IsAssignmentEditable" && reader.NamespaceURI == Wellknown.MessageNamespace)
                {
                    string text = reader.ReadString();
                    // Only the exact text "true" sets the flag. "True", "1" or empty text leave it
                    // false, unlike the bool.Parse fields around it.
                    if (text == "true")
                    {
                        isAssignmentEditable = true;
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "IsComplete" && reader.NamespaceURI == Wellknown.MessageNamespace)
                {
                    string text = reader.ReadString();
                    if (text != null && text.Length > 0)
                    {
                        // IsComplete can also be set by an extended property further down;
                        // whichever occurrence comes later in the stream wins.
                        isComplete = bool.Parse(text);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "IsRecurring" && reader.NamespaceURI == Wellknown.MessageNamespace)
                {
                    string text = reader.ReadString();
                    if (text != null && text.Length > 0)
                    {
                        isRecurring = bool.Parse(text);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "IsTeamTask" && reader.NamespaceURI == Wellknown.MessageNamespace)
                {
                    string text = reader.ReadString();
                    if (text != null && text.Length > 0)
                    {
                        isTeamTask = bool.Parse(text);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "Mileage" && reader.NamespaceURI == Wellknown.MessageNamespace)
                {
                    mileage = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == "Owner" && reader.NamespaceURI == Wellknown.MessageNamespace)
                {
                    owner = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == "PercentComplete" && reader.NamespaceURI == Wellknown.MessageNamespace)
                {
                    string text = reader.ReadString();
                    if (text != null && text.Length > 0)
                    {
                        // Invariant culture makes "37.5" parse as thirty-seven and a half whatever
                        // the thread culture is. The 0–100 range is not checked here, so 150 from
                        // the stream is stored as is.
                        percentComplete = double.Parse(text, System.Globalization.CultureInfo.InvariantCulture);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "Recurrence" && reader.NamespaceURI == Wellknown.MessageNamespace)
                {
                    // TaskRecurrence reads the whole Recurrence subtree itself.
                    recurrence = new TaskRecurrence(reader);
                }
                else if (reader.IsStartElement() && reader.LocalName == "StartDate" && reader.NamespaceURI == Wellknown.MessageNamespace)
                {
                    startDate = DateTimeParser.Parse(reader.ReadString());
                }
                else if (reader.IsStartElement() && reader.LocalName == "Status" && reader.NamespaceURI == Wellknown.MessageNamespace)
                {
                    string text = reader.ReadString();
                    if (text != null && text.Length > 0)
                    {
                        status = EnumUtil.ParseTaskStatus(text);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "StatusDescription" && reader.NamespaceURI == Wellknown.MessageNamespace)
                {
                    statusDescription = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == "TotalWork" && reader.NamespaceURI == Wellknown.MessageNamespace)
                {
                    string text = reader.ReadString();
                    if (text != null && text.Length > 0)
                    {
                        totalWork = int.Parse(text);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "IsSubmitted" && reader.NamespaceURI == Wellknown.MessageNamespace)
                {
                    string text = reader.ReadString();
                    if (text != null && text.Length > 0)
                    {
                        // isSubmitted, displayCc, displayTo and the other fields in the following
                        // branches are inherited from Item; they are parsed here but this class
                        // does not write them back out.
                        isSubmitted = bool.Parse(text);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "DisplayCc" && reader.NamespaceURI == Wellknown.MessageNamespace)
                {
                    displayCc = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == "DisplayTo" && reader.NamespaceURI == Wellknown.MessageNamespace)
                {
                    displayTo = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == "ParentItemId" && reader.NamespaceURI == Wellknown.MessageNamespace)
                {
                    parentItemId = new ItemId(reader, "ParentItemId");
                }
                else if (reader.IsStartElement() && reader.LocalName == "ParentItemSubject" && reader.NamespaceURI == Wellknown.MessageNamespace)
                {
                    parentItemSubject = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == "ParentItemBody" && reader.NamespaceURI == Wellknown.MessageNamespace)
                {
                    // Body is given the element name so the same type can read ParentItemBody and
                    // TextBody.
                    parentItemBody = new Body(reader, "ParentItemBody");
                }
                else if (reader.IsStartElement() && reader.LocalName == "EffectiveRights" && reader.NamespaceURI == Wellknown.MessageNamespace)
                {
                    effectiveRights = new EffectiveRights(reader);
                }
                else if (reader.IsStartElement() && reader.LocalName == "ClientCategories" && reader.NamespaceURI == Wellknown.MessageNamespace)
                {
                    clientCategories = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == "DateTimeCreated" && reader.NamespaceURI == Wellknown.MessageNamespace)
                {
                    dateTimeCreated = DateTimeParser.Parse(reader.ReadString());
                }
                else if (reader.IsStartElement() && reader.LocalName == "Flag" && reader.NamespaceURI == Wellknown.MessageNamespace)
                {
                    flag = new Flag(reader);
                }
                else if (reader.IsStartElement() && reader.LocalName == "StartDateEtc" && reader.NamespaceURI == Wellknown.MessageNamespace)
                {
                    startDateEtc = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == "RetentionTag" && reader.NamespaceURI == Wellknown.MessageNamespace)
                {
                    retentionTag = new RetentionTag(reader);
                }
                else if (reader.IsStartElement() && reader.LocalName == "ArchiveTag" && reader.NamespaceURI == Wellknown.MessageNamespace)
                {
                    // RetentionTag serves both retention and archive tags; the element name
                    // matched here decides which field receives it.
                    archiveTag = new RetentionTag(reader);
                }
                else if (reader.IsStartElement() && reader.LocalName == "ExpiryDate" && reader.NamespaceURI == Wellknown.MessageNamespace)
                {
                    expiryDate = DateTimeParser.Parse(reader.ReadString());
                }
                else if (reader.IsStartElement() && reader.LocalName == "Preview" && reader.NamespaceURI == Wellknown.MessageNamespace)
                {
                    preview = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == "InferenceClassification" && reader.NamespaceURI == Wellknown.MessageNamespace)
                {
                    string text = reader.ReadString();
                    if (text != null && text.Length > 0)
                    {
                        inferenceClassification = EnumUtil.ParseInferenceClassification(text);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "ConversationClassification" && reader.NamespaceURI == Wellknown.MessageNamespace)
                {
                    string text = reader.ReadString();
                    if (text != null && text.Length > 0)
                    {
                        // ConversationClassification text is parsed with the same EnumUtil method
                        // as InferenceClassification.
                        conversationClassification = EnumUtil.ParseInferenceClassification(text);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "IsClutter" && reader.NamespaceURI == Wellknown.MessageNamespace)
                {
                    string text = reader.ReadString();
                    if (text != null && text.Length > 0)
                    {
                        isClutter = bool.Parse(text);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "IsFromMe" && reader.NamespaceURI == Wellknown.MessageNamespace)
                {
                    string text = reader.ReadString();
                    if (text != null && text.Length > 0)
                    {
                        isFromMe = bool.Parse(text);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "TextBody" && reader.NamespaceURI == Wellknown.MessageNamespace)
                {
                    textBody = new Body(reader, "TextBody");
                }
                else if (reader.IsStartElement() && reader.LocalName == "IconIndex" && reader.NamespaceURI == Wellknown.MessageNamespace)
                {
                    string text = reader.ReadString();
                    if (text != null && text.Length > 0)
                    {
                        iconIndex = EnumUtil.ParseIconIndex(text);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "ExtendedProperty" && reader.NamespaceURI == Wellknown.MessageNamespace)
                {
                    // The ExtendedProperty constructor consumes the element. What happens next
                    // depends on the runtime type of its PropertyPath: a MAPI tag or a named id
                    // within a property set.
                    ExtendedProperty extendedProperty = new ExtendedProperty(reader);
                    if (extendedProperty.PropertyPath is PropertyTag)
                    {
                        PropertyTag tag = (PropertyTag)extendedProperty.PropertyPath;

                        // A tag matches only when both the numeric tag and its type equal those of
                        // the known MapiPropertyTag constant; the same tag with a different type
                        // is not copied into a field.
                        if (tag.Tag == MapiPropertyTag.PR_DISPLAY_NAME.Tag && tag.Type == MapiPropertyTag.PR_DISPLAY_NAME.Type)
                        {
                            displayName = extendedProperty.Value;
                        }
                        else if (tag.Tag == MapiPropertyTag.PR_ENTRYID.Tag && tag.Type == MapiPropertyTag.PR_ENTRYID.Type)
                        {
                            entryId = extendedProperty.Value;
                        }
                        else if (tag.Tag == MapiPropertyTag.PR_SEARCH_KEY.Tag && tag.Type == MapiPropertyTag.PR_SEARCH_KEY.Type)
                        {
                            searchKey = extendedProperty.Value;
                        }
                        else if (tag.Tag == MapiPropertyTag.PR_HTML.Tag && tag.Type == MapiPropertyTag.PR_HTML.Type)
                        {
                            // This uses the Body only if it was already read. If the Body element
                            // comes after this ExtendedProperty in the stream, body is still null
                            // here and the base64 branch runs instead.
                            if (body != null && body.Type == BodyType.HTML)
                            {
                                htmlBody = body.Text;
                            }
                            else
                            {
                                string value = extendedProperty.Value;
                                if (value != null && value.Length > 0)
                                {
                                    // The value is taken as base64-encoded UTF-8 bytes; text that
                                    // is not valid base64 makes FromBase64String throw
                                    // FormatException.
                                    byte[] encodedBytes = System.Convert.FromBase64String(value);
                                    htmlBody = System.Text.Encoding.UTF8.GetString(encodedBytes, 0, encodedBytes.Length);
                                }
                            }
                        }
                        else if (tag.Tag == MapiPropertyTag.PR_BODY.Tag && tag.Type == MapiPropertyTag.PR_BODY.Type)
                        {
                            bodyPlainText = extendedProperty.Value;
                        }
                        else if (tag.Tag == MapiPropertyTag.PR_COMMENT.Tag && tag.Type == MapiPropertyTag.PR_COMMENT.Type)
                        {
                            outlookComments = extendedProperty.Value;
                        }
                        else if (tag.Tag == MapiPropertyTag.PR_PRIORITY.Tag && tag.Type == MapiPropertyTag.PR_PRIORITY.Type)
                        {
                            // Priority is parsed only when the value is non-empty, so an empty
                            // property keeps None.
                            if (extendedProperty.Value != null && extendedProperty.Value.Length > 0)
                            {
                                this.priority = EnumUtil.ParsePriority(extendedProperty.Value);
                            }
                        }
                    }
                    else if (extendedProperty.PropertyPath is PropertyId)
                    {
                        PropertyId id = (PropertyId)extendedProperty.PropertyPath;

                        // Named properties match on id, property set and MAPI type together. This
                        // id in the Common set, typed Boolean, is the one whose value feeds
                        // isPrivate.
                        if (id.Id == 34054 && id.Set == StandardPropertySet.Common && id.Type == MapiPropertyType.Boolean)
                        {
                            if (extendedProperty.Value != null && extendedProperty.Value.Length > 0)
                            {
                                isPrivate = bool.Parse(extendedProperty.Value);
                            }
                        }
                        else if (id.Id == 34070 && id.Set == StandardPropertySet.Common && id.Type == MapiPropertyType.SystemTime)
                        {
                            // Date values go straight to DateTimeParser with no emptiness check,
                            // unlike the boolean branches.
                            this.commonStartDate = DateTimeParser.Parse(extendedProperty.Value);
                        }
                        else if (id.Id == 34071 && id.Set == StandardPropertySet.Common && id.Type == MapiPropertyType.SystemTime)
                        {
                            this.commonEndDate = DateTimeParser.Parse(extendedProperty.Value);
                        }
                        else if (id.Id == 34076 && id.Set == StandardPropertySet.Common && id.Type == MapiPropertyType.Boolean)
                        {
                            if (extendedProperty.Value != null && extendedProperty.Value.Length > 0)
                            {
                                reminderOverrideDefault = bool.Parse(extendedProperty.Value);
                            }
                        }
                        else if (id.Id == 34078 && id.Set == StandardPropertySet.Common && id.Type == MapiPropertyType.Boolean)
                        {
                            if (extendedProperty.Value != null && extendedProperty.Value.Length > 0)
                            {
                                reminderPlaySound = bool.Parse(extendedProperty.Value);
                            }
                        }
                        else if (id.Id == 34079 && id.Set == StandardPropertySet.Common && id.Type == MapiPropertyType.String)
                        {
                            // The sound file name is stored as received; ToXml encodes it again
                            // when it writes the property.
                            reminderSoundFile = extendedProperty.Value;
                        }
                        else if (id.Id == 34050 && id.Set == StandardPropertySet.Common && id.Type == MapiPropertyType.SystemTime)
                        {
                            reminderTime = DateTimeParser.Parse(extendedProperty.Value);
                        }
                        else if (id.Id == 33055 && id.Set == StandardPropertySet.Task && id.Type == MapiPropertyType.String)
                        {
                            // Owner can arrive both as an Owner element and as this Task-set
                            // property; the one later in the stream overwrites the earlier.
                            owner = extendedProperty.Value;
                        }
                        else if (id.Id == 33027 && id.Set == StandardPropertySet.Task && id.Type == MapiPropertyType.Boolean)
                        {
                            if (extendedProperty.Value != null && extendedProperty.Value.Length > 0)
                            {
                                // Boolean task properties keep their field unchanged when the
                                // value is empty, the same rule as the Common-set booleans above.
                                isTeamTask = bool.Parse(extendedProperty.Value);
                            }

                        }
                        else if (id.Id == 33052 && id.Set == StandardPropertySet.Task && id.Type == MapiPropertyType.Boolean)
                        {
                            if (extendedProperty.Value != null && extendedProperty.Value.Length > 0)
                            {
                                isComplete = bool.Parse(extendedProperty.Value);
                            }
                        }
                        else if (id.Id == 33062 && id.Set == StandardPropertySet.Task && id.Type == MapiPropertyType.Boolean)
                        {
                            if (extendedProperty.Value != null && extendedProperty.Value.Length > 0)
                            {
                                isRecurring = bool.Parse(extendedProperty.Value);
                            }
                        }
                    }

                    // Every extended property is kept here, whether or not a branch above copied
                    // it into a field, so callers can read unrecognised ones and ToXml writes them
                    // all back.
                    extendedProperties.Add(extendedProperty);
                }

                // Checked after every branch, so it also fires straight away for a self-closing
                // <Task/> on the first pass.
                if (reader.LocalName == "Task" && reader.NamespaceURI == Wellknown.MessageNamespace && (reader.NodeType == System.Xml.XmlNodeType.EndElement || reader.IsEmptyElement))
                {
                    break;
                }

                // Advances one node; sub-parsers above have already moved past their own subtrees.
                reader.Read();
            }
        }
    
		/// <summary>
		/// Builds the Task element by string concatenation and returns it whole. The opening tag
		/// carries no attributes. Values are written only when they differ from their "unset"
		/// default.
		/// </summary>
		internal override string ToXml()
		{
			string xml = "<Task>";

            if (mimeContent != null)
            {
                xml += mimeContent.ToXml();
            }

			// Xml.Encode escapes the free text so characters such as & or < in the class name do
			// not break the markup.
			if (itemClass != null)
			{
				xml += "<ItemClass>" + Xml.Encode(itemClass) + "</ItemClass>";
			}

			if (subject != null)
			{
				xml += "<Subject>" + Xml.Encode(subject) + "</Subject>";
			}

			// None means unset, so a task never given a sensitivity writes no Sensitivity element.
			if (sensitivity != Sensitivity.None)
			{
				xml += "<Sensitivity>" + EnumUtil.ConvertSensitivityToString(sensitivity) + "</Sensitivity>";
			}

			if (body != null)
			{
				xml += body.ToXml();
			}

			// An empty list writes nothing. Null entries are skipped, so a list holding only nulls
			// still writes an empty Categories pair.
			if (categories.Count > 0)
			{
				xml += "<Categories>";

				for (int i = 0; i < categories.Count; i++)
				{
					if (categories[i] != null)
					{
						xml += "<String>" + Xml.Encode(categories[i]) + "</String>";
					}
				}

				xml += "</Categories>";
			}

			if (importance != Importance.None)
			{
				xml += "<Importance>" + EnumUtil.ConvertImportanceToString(importance) + "</Importance>";
			}

			// DateTime.MinValue, the default for an unassigned field, counts as "not set"; any
			// later value is written.
			if (reminderDueBy.CompareTo(System.DateTime.MinValue) > 0)
			{
				// ToUniversalTime converts local or Unspecified times to UTC, and the format drops
				// fractions of a second. A local 09:15:30.900 on a UTC+1 machine becomes
				// T08:15:30Z.
				xml += "<ReminderDueBy>" + reminderDueBy.ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ssZ", System.Globalization.CultureInfo.InvariantCulture) + "</ReminderDueBy>";
			}

			// Unlike the other flags, IsReminderSet is always written, as true or false.
			if (reminderIsSet)
			{
				xml += "<IsReminderSet>true</IsReminderSet>";
			}
			else
			{
				xml += "<IsReminderSet>false</IsReminderSet>";
			}

			if (displayName != null)
			{
                // The display name has no element of its own here; it travels as the
                // PR_DISPLAY_NAME extended property, appended as the property's ToString text.
                ExtendedProperty property = new ExtendedProperty(MapiPropertyTag.PR_DISPLAY_NAME, displayName);
                xml += property.ToString();
			}

			if (outlookComments != null)
			{
                ExtendedProperty property = new ExtendedProperty(MapiPropertyTag.PR_COMMENT, outlookComments);
                xml += property.ToString();
			}

			// Boolean extended properties are written only when true; a false value produces no
			// property at all.
			if (isPrivate)
			{
                ExtendedProperty property = new ExtendedProperty(TaskPropertyPath.IsPrivate, "true");
                xml += property.ToString();

			}

			if (commonStartDate.CompareTo(System.DateTime.MinValue) > 0)
			{
                // The DateTime goes to ExtendedProperty as is; how it is formatted depends on that
                // class, not on the UTC format used for the elements here.
                ExtendedProperty property = new ExtendedProperty(TaskPropertyPath.CommonStartDate, commonStartDate);
                xml += property.ToString();
			}

			if (commonEndDate.CompareTo(System.DateTime.MinValue) > 0)
			{
                ExtendedProperty property = new ExtendedProperty(TaskPropertyPath.CommonEndDate, commonEndDate);
                xml += property.ToString();
			}

			if (reminderOverrideDefault)
			{
                ExtendedProperty property = new ExtendedProperty(TaskPropertyPath.ReminderOverrideDefault, "true");
                xml += property.ToString();
			}

			if (reminderPlaySound)
			{
                ExtendedProperty property = new ExtendedProperty(TaskPropertyPath.ReminderPlaySound, "true");
                xml += property.ToString();
			}

			if (reminderSoundFile != null)
			{
                // The file name is passed through Xml.Encode before it goes to the
                // ExtendedProperty.
                ExtendedProperty property = new ExtendedProperty(TaskPropertyPath.ReminderSoundFile, Xml.Encode(reminderSoundFile));
                xml += property.ToString();
			}

			if (owner != null)
			{
                // Owner is encoded the same way as the sound file before it becomes a Task-set
                // property.
                ExtendedProperty property = new ExtendedProperty(TaskPropertyPath.Owner, Xml.Encode(owner));
				xml += property.ToString();
			}

			if (isTeamTask)
			{
                ExtendedProperty property = new ExtendedProperty(TaskPropertyPath.IsTeamTask, "true");
				xml += property.ToString();
			}

			if (isComplete)
			{
                ExtendedProperty property = new ExtendedProperty(TaskPropertyPath.IsComplete, "true");
				xml += property.ToString();
			}

			if (isRecurring)
			{
                ExtendedProperty property = new ExtendedProperty(TaskPropertyPath.IsRecurring, "true");
				xml += property.ToString();
			}

			// Stored properties come after the ones built from fields above. For a task that was
			// parsed, this includes the properties the constructor already copied into fields, and
			// entries added by callers go out here too.
			for (int i = 0; i < extendedProperties.Count; i++)
			{
				xml += extendedProperties[i].ToString();
			}
            
			// The remaining item-level elements come before the task-specific ones starting at
			// ActualWork; new blocks should go where they fit in that sequence.
			if (flag != null)
			{
				xml += flag.ToXml();
			}

			if (retentionTag != null)
			{
				// The element name is passed in because one RetentionTag type serialises both the
				// retention and the archive tag.
				xml += retentionTag.ToXml("RetentionTag");
			}

			if (archiveTag != null)
			{
				xml += archiveTag.ToXml("ArchiveTag");
			}

			if (expiryDate.CompareTo(System.DateTime.MinValue) > 0)
			{
				// Same MinValue test and UTC second-precision format as ReminderDueBy.
				xml += "<ExpiryDate>" + expiryDate.ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ssZ", System.Globalization.CultureInfo.InvariantCulture) + "</ExpiryDate>";
			}

			if (actualWork > 0)
			{
				// The int is turned into text by the + operator; only positive counts are written.
				xml += "<ActualWork>" + actualWork + "</ActualWork>";
			}

			if (billingInformation != null)
			{
				xml += "<BillingInformation>" + Xml.Encode(billingInformation) + "</BillingInformation>";
			}

            if (companies.Count > 0)
            {
                // Same rules as Categories: empty list omitted, null entries skipped, each string
                // encoded.
                xml += "<Companies>";

                for (int i = 0; i < companies.Count; i++)
                {
                    if (companies[i] != null)
                    {
                        xml += "<String>" + Xml.Encode(companies[i]) + "</String>";
                    }
                }

                xml += "</Companies>";
            }

			if (completeDate.CompareTo(System.DateTime.MinValue) > 0)
			{
                // CompleteDate uses the same unset test and UTC format as the other dates.
                xml += "<CompleteDate>" + completeDate.ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ssZ", System.Globalization.CultureInfo.InvariantCulture) + "</CompleteDate>"; 
			}

            if (contacts.Count > 0)
			{
				xml += "<Contacts>";

				for (int i = 0; i < contacts.Count; i++)
				{
					if (contacts[i] != null)
					{
						xml += "<String>" + Xml.Encode(contacts[i]) + "</String>";
					}
				}

				xml += "</Contacts>";
			}

			// A DueDate never assigned stays MinValue and is left out; any assigned value is
			// converted to UTC first.
			if (dueDate.CompareTo(System.DateTime.MinValue) > 0)
			{
                xml += "<DueDate>" + dueDate.ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ssZ", System.Globalization.CultureInfo.InvariantCulture) + "</DueDate>";
			}

			if (mileage != null)
			{
				xml += "<Mileage>" + Xml.Encode(mileage) + "</Mileage>";
			}


            // Zero is treated as unset and not written. Invariant culture makes 12.5 come out as
            // "12.5", never "12,5".
            if (percentComplete > 0.0)
			{
				xml += "<PercentComplete>" + percentComplete.ToString(System.Globalization.CultureInfo.InvariantCulture) + "</PercentComplete>";
			}

            if (recurrence != null)
            {
                // The recurrence's ToString output is inserted as its XML, with no wrapper added
                // here.
                xml += recurrence.ToString();
            }

            if (startDate.CompareTo(System.DateTime.MinValue) > 0)
			{
                xml += "<StartDate>" + startDate.ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ssZ", System.Globalization.CultureInfo.InvariantCulture) + "</StartDate>";
			}

			if (status != TaskStatus.None)
			{
				// EnumUtil maps the enum back to its element text; None was excluded above.
				xml += "<Status>" + EnumUtil.ConvertTaskStatusToString(status) + "</Status>";
			}

			if (totalWork > 0)
			{
				xml += "<TotalWork>" + totalWork + "</TotalWork>";
			}
            
			// Closes the element opened at the top; every block before it only appends.
			xml += "</Task>";

			return xml;
		}

        /// <summary>
        /// Is assignment editable.
        /// </summary>
        public bool IsAssignmentEditable
        {
            // Read-only: false unless the parser met an IsAssignmentEditable element whose text
            // was exactly "true".
            get
            {
                return isAssignmentEditable;
            }
        }

        /// <summary>
        /// Task is mark as private.
        /// </summary>
        public bool IsPrivate
        {
            get
            {
                // Setting it to false means ToXml writes no private property at all, rather than
                // writing false.
                return isPrivate;
            }

            set
            {
                isPrivate = value;
            }
        }

        /// <summary>
        /// Common start date.
        /// </summary>
        public System.DateTime CommonStartDate
        {
            get
            {
                // Left at MinValue, it produces no extended property in ToXml.
                return commonStartDate;
            }

            set
            {
                commonStartDate = value;
            }
        }

        /// <summary>
        /// Common end date.
        /// </summary>
        public System.DateTime CommonEndDate
        {
            get
            {
                return commonEndDate;
            }

            set
            {
                commonEndDate = value;
            }
        }

        /// <summary>
        /// True to override default reminder behavior.
        /// </summary>
        public bool ReminderOverrideDefault
        {
            get
            {
                // Like the other boolean extended properties, only true is written out.
                return reminderOverrideDefault;
            }

            set
            {
                reminderOverrideDefault = value;
            }
        }

        /// <summary>
        /// True to play a sound to remind the user.
        /// </summary>
        public bool ReminderPlaySound
        {
            get
            {
                return reminderPlaySound;
            }

            set
            {
                reminderPlaySound = value;
            }
        }

        /// <summary>
        /// The sound file that is played when the reminder is displayed.
        /// </summary>
        public string ReminderSoundFile
        {
            get
            {
                // Holds the name without encoding; encoding happens only when ToXml builds the
                // property.
                return reminderSoundFile;
            }

            set
            {
                reminderSoundFile = value;
            }
        }

        /// <summary>
        /// The time when the reminder is displayed.
        /// </summary>
        public System.DateTime ReminderTime
        {
            get
            {
                // Filled during parsing from the Common-set SystemTime property matched in the
                // constructor.
                return reminderTime;
            }

            set
            {
                reminderTime = value;
            }
        }

        /// <summary>
        /// Priority of task.
        /// </summary>
        public Priority Priority
        {
            get
            {
                // Set during parsing from PR_PRIORITY; None when that property was absent or
                // empty.
                return priority;
            }

            set
            {
                priority = value;
            }
        }

        /// <summary>
        /// Actual work hours.
        /// </summary>
        public int ActualWork
        {
            get
            {
                return actualWork;
            }

            set
            {
                // Any int is accepted, but ToXml writes only positive values.
                actualWork = value;
            }
        }

        /// <summary>
        /// Assigned time.
        /// </summary>
        public System.DateTime AssignedTime
        {
            get
            {
                // Read-only: set only by the parsing constructor; MinValue when the stream had no
                // AssignedTime.
                return assignedTime;
            }
        }

        /// <summary>
        /// Billing information.
        /// </summary>
        public string BillingInformation
        {
            get
            {
                return billingInformation;
            }

            set
            {
                billingInformation = value;
            }
        }

        /// <summary>
        /// The number of changes made to this task since it was created.
        /// </summary>
        public int ChangeCount
        {
            get
            {
                // Read-only; zero unless parsed from the stream.
                return changeCount;
            }
        }

        /// <summary>
        /// Gets list of companies.
        /// </summary>
        public System.Collections.Generic.IList<string> Companies
        {
            get
            {
                // Returns the live list, not a copy, so items added or removed through it show up
                // in the next ToXml call.
                return companies;
            }
        }

        /// <summary>
        /// Complete date.
        /// </summary>
        public System.DateTime CompleteDate
        {
            get
            {
                return completeDate;
            }

            set
            {
                completeDate = value;
            }
        }

        /// <summary>
        /// Gets list of contacts.
        /// </summary>
        public System.Collections.Generic.IList<string> Contacts
        {
            get
            {
                // Same live list behaviour as Companies.
                return contacts;
            }
        }

        /// <summary>
        /// Delegation state.
        /// </summary>
        public TaskDelegateState DelegationState
        {
            get
            {
                // Read-only; None unless the parser found a non-empty DelegationState.
                return delegationState;
            }
        }

        /// <summary>
        /// Delegator.
        /// </summary>
        public string Delegator
        {
            get
            {
                // Read-only; null unless the stream contained a Delegator element.
                return delegator;
            }
        }

        /// <summary>
        /// Due date.
        /// </summary>
        public System.DateTime DueDate
        {
            get
            {
                return dueDate;
            }

            set
            {
                // Assigning DateTime.MinValue is the way to keep DueDate out of the output.
                dueDate = value;
            }
        }

        /// <summary>
        /// Is complete.
        /// </summary>
        public bool IsComplete
        {
            get
            {
                // The parser can set this from either the IsComplete element or the matching
                // Task-set extended property.
                return isComplete;
            }

            set
            {
                isComplete = value;
            }
        }

        /// <summary>
        /// Task is recurring.
        /// </summary>
        public bool IsRecurring
        {
            get
            {
                // Set from the IsRecurring element or its extended property; ToXml writes it back
                // only as an extended property, and only when true.
                return isRecurring;
            }

            set
            {
                isRecurring = value;
            }
        }

        /// <summary>
        /// Is team task.
        /// </summary>
        public bool IsTeamTask
        {
            get
            {
                // ToXml writes this only as an extended property when true, not as an IsTeamTask
                // element.
                return isTeamTask;
            }

            set
            {
                isTeamTask = value;
            }
        }

        /// <summary>
        /// Mileage.
        /// </summary>
        public string Mileage
        {
            get
            {
                return mileage;
            }

            set
            {
                // Free text, encoded with Xml.Encode when ToXml writes it.
                mileage = value;
            }
        }

        /// <summary>
        /// Owner.
        /// </summary>
        public string Owner
        {
            get
            {
                return owner;
            }

            set
            {
                // ToXml writes a non-null owner only as the encoded Task-set extended property.
                owner = value;
            }
        }

        /// <summary>
        /// Percent complete.
        /// </summary>
        public double PercentComplete
        {
            get
            {
                return percentComplete;
            }

            set
            {
                // The bounds are inclusive: 0 and 100 are accepted, 100.1 or -1 throws. Values
                // from the parsing constructor do not pass through here.
                if (value < 0 || value > 100)
                {
                    throw new System.ArgumentException("Argument out of range.");
                }

                percentComplete = value;
            }
        }

        /// <summary>
        /// Recurrence.
        /// </summary>
        public TaskRecurrence Recurrence
        {
            get
            {
                return recurrence;
            }

            set
            {
                // Null removes the recurrence from the ToXml output.
                recurrence = value;
            }
        }

        /// <summary>
        /// Start date.
        /// </summary>
        public System.DateTime StartDate
        {
            get
            {
                return startDate;
            }

            set
            {
                // Like the other dates, MinValue keeps StartDate out of the output.
                startDate = value;
            }
        }

        /// <summary>
        /// Task status.
        /// </summary>
        public TaskStatus Status
        {
            get
            {
                return status;
            }

            set
            {
                // Assigning TaskStatus.None keeps the Status element out of the output.
                status = value;
            }
        }

        /// <summary>
        /// Status description.
        /// </summary>
        public string StatusDescription
        {
            get
            {
                // Read-only; filled only from a StatusDescription element while parsing.
                return statusDescription;
            }
        }

        /// <summary>
        /// Total work hours.
        /// </summary>
        public int TotalWork
        {
            get
            {
                return totalWork;
            }

            set
            {
                // Any int is accepted; ToXml writes only positive values.
                totalWork = value;
            }
        }

        /// <summary>
        /// Subject of item.
        /// </summary>
        public override string ToString()
        {
            // A task with a subject prints as that subject; otherwise the base class's ToString is
            // used.
            if (subject != null)
            {
                return subject;
            }

            return base.ToString();
        }
    }
}
