/*
 * Represents a task item that is read from and written back to the server's XML. The internal
 * reader constructor runs Parse, which walks a Task element one node at a time and copies each
 * recognised child into fields of this class or into inherited item state. ToXml turns those same
 * fields back into a t:Task fragment. Extended properties are matched either by property tag or by
 * id, set and type. Several of them fill the same fields as plain elements, so whichever comes
 * later in the XML wins. Every extended property read is also kept in extendedProperties, and
 * ToXml writes that whole list after the typed ones.
 */
using System;
using System.Xml;
using System.Collections.Generic;
using System.Globalization;

namespace Independentsoft.Exchange
{
    /// <summary>
    /// Task item that adds scheduling, work tracking and reminder fields to the shared item state.
    /// Fields that have no setter are filled only by Parse and read back through properties.
    /// </summary>
    public class Task : Item
    {
        /// <summary>
        /// Assigned by Parse only when the RetentionClass element has non-empty text, so an empty
        /// element keeps the earlier value, which is null on a new instance.
        /// </summary>
        internal string retentionClass;
        /// <summary>
        /// Parsed with int.Parse and stays 0 when the element is missing or empty. Non-numeric text
        /// throws FormatException out of Parse.
        /// </summary>
        internal int retentionPeriod;
        internal string wunderBarLink;
        /// <summary>
        /// Copied verbatim from the DisplayCc text. An empty element yields an empty string rather
        /// than null, because ReadString returns empty text for it.
        /// </summary>
        internal string displayCc;

        /// <summary>
        /// canBeDeleted and canDelete are filled with Boolean.Parse. It accepts only true or false
        /// in any letter case, so text such as 1 throws FormatException.
        /// </summary>
        internal bool canBeDeleted;
        internal bool canDelete;
        internal bool isDraft;
        /// <summary>
        /// Stays DateTime.MinValue when the ReceivedTime element is absent.
        /// </summary>
        internal System.DateTime receivedTime;

        /// <summary>
        /// The work counters and dates below default to 0 or DateTime.MinValue. ToXml treats those
        /// defaults as unset and leaves the matching elements out.
        /// </summary>
        private int actualWork;
        private DateTime assignedTime;
        private string  billingInformation;
        private int changeCount;
        /// <summary>
        /// The lists start empty rather than null, so Parse can append to them and ToXml can test
        /// Count without a null check.
        /// </summary>
        private IList<string> companies = new List<string>();
        private DateTime completeDate;
        private IList<string> contacts = new List<string>();
        /// <summary>
        /// Enum fields start at None. DelegationState is changed only by Parse, and ToXml skips
        /// Status while it is None.
        /// </summary>
        private TaskDelegateState delegationState = TaskDelegateState.None;
        private string delegator;
        private DateTime dueDate;
        private bool isAssignmentEditable;
        private bool isComplete;
        private bool isRecurring;
        private bool isTeamTask;
        private string mileage;
        private string owner;
        /// <summary>
        /// Kept within 0 to 100 when set through PercentComplete. Parse assigns the field directly,
        /// so it holds whatever number the XML carried.
        /// </summary>
        private double percentComplete;
        private TaskRecurrence recurrence;
        private DateTime startDate;
        private TaskStatus status = TaskStatus.None;
        private string statusDescription;
        private int totalWork;
        /// <summary>
        /// The fields from here down are filled from extended properties rather than plain
        /// elements. Named ids in the Common set feed the privacy, common date and reminder fields,
        /// and PR_PRIORITY feeds priority.
        /// </summary>
        private bool isPrivate;
        private DateTime commonStartDate;
        private DateTime commonEndDate;
        private bool reminderOverrideDefault;
        private bool reminderPlaySound;
        private string reminderSoundFile;
        private DateTime reminderTime;
        /// <summary>
        /// Filled in Parse through EnumUtil.ParsePriority when a PR_PRIORITY property with
        /// non-empty text is read. Otherwise it stays None.
        /// </summary>
        private Priority priority = Priority.None;
        
        /// <summary>
        /// Empty task: every field keeps its default until it is set through a property.
        /// </summary>
        public Task()
        {

        }

        /// <summary>
        /// Sets only the inherited subject, which ToString then returns.
        /// </summary>
        public Task(string subject)
        {
            this.subject = subject;
        }

        /// <summary>
        /// Wraps existing MIME content, which ToXml writes first inside t:Task.
        /// </summary>
        public Task(MimeContent mimeContent)
        {
            this.mimeContent = mimeContent;
        }
        
        /// <summary>
        /// Builds a task from XML. The reader should sit on the Task element or inside it, and when
        /// this returns it is left on the closing Task tag or on the empty Task element.
        /// </summary>
        internal Task(XmlTextReader xmlTextReader)
        {
            Parse(xmlTextReader);
        }

    	/// <summary>
    	/// Loops over nodes. On each pass at most one branch matches the current start element by
    	/// local name and namespace and consumes its content; then the end test runs and the reader
    	/// advances one node. Leaf elements use ReadString, which leaves the reader on the
    	/// element's end tag, so the following Read moves past it. Elements not listed fall through
    	/// and are stepped over node by node. Because matching uses names only, a known name nested
    	/// inside an unlisted element is picked up as well.
    	/// </summary>
    	private void Parse(XmlTextReader xmlTextReader)
		{
            while (true)
            {
                if(xmlTextReader.IsStartElement() && xmlTextReader.LocalName == "ItemId" && xmlTextReader.NamespaceURI == ExchangeConstant.NamespaceUri)
                {
                    // ItemId, ParentFolderId and ConversationId are each built from the reader
                    // together with the element name being read.
                    itemId = new ItemId(xmlTextReader, "ItemId");
                }
                else if(xmlTextReader.IsStartElement() && xmlTextReader.LocalName == "ParentFolderId" && xmlTextReader.NamespaceURI == ExchangeConstant.NamespaceUri)
                {
                    parentId = new FolderId(xmlTextReader, "ParentFolderId");
                }		
				else if(xmlTextReader.IsStartElement() && xmlTextReader.LocalName == "ItemClass" && xmlTextReader.NamespaceURI == ExchangeConstant.NamespaceUri)
		        {
					itemClass = xmlTextReader.ReadString();
		        }	
				else if(xmlTextReader.IsStartElement() && xmlTextReader.LocalName == "Subject" && xmlTextReader.NamespaceURI == ExchangeConstant.NamespaceUri)
		        {
					subject = xmlTextReader.ReadString();
		        }	
				else if(xmlTextReader.IsStartElement() && xmlTextReader.LocalName == "MimeContent" && xmlTextReader.NamespaceURI == ExchangeConstant.NamespaceUri)
		        {
					mimeContent = new MimeContent(xmlTextReader);
		        }	
				else if(xmlTextReader.IsStartElement() && xmlTextReader.LocalName == "Sensitivity" && xmlTextReader.NamespaceURI == ExchangeConstant.NamespaceUri)
		        {
					string text = xmlTextReader.ReadString();
					// Enums, numbers and flags are parsed only when the text is non-empty. An
					// empty element therefore keeps the field's previous value instead of
					// throwing.
					if(text != null && text.Length > 0)
					{
						sensitivity = EnumConverter.ParseSensitivity(text);
					}
		        }	
				else if(xmlTextReader.IsStartElement() && xmlTextReader.LocalName == "Body" && xmlTextReader.NamespaceURI == ExchangeConstant.NamespaceUri)
		        {
					body = new Body(xmlTextReader);
		        }		
				else if(xmlTextReader.IsStartElement() && xmlTextReader.LocalName == "Attachments" && xmlTextReader.NamespaceURI == ExchangeConstant.NamespaceUri)
		        {
					// Inner loop over the Attachments subtree. Each FileAttachment or
					// ItemAttachment start element becomes an info object appended in document
					// order. Other children are stepped over.
					while(true)
					{
                        if (xmlTextReader.IsStartElement() && xmlTextReader.LocalName == "FileAttachment" && xmlTextReader.NamespaceURI == ExchangeConstant.NamespaceUri)
						{
							FileAttachmentInfo fileAttachmentInfo = new FileAttachmentInfo(xmlTextReader);
							attachments.Add(fileAttachmentInfo);
						}
                        else if (xmlTextReader.IsStartElement() && xmlTextReader.LocalName == "ItemAttachment" && xmlTextReader.NamespaceURI == ExchangeConstant.NamespaceUri)
						{
							ItemAttachmentInfo itemAttachmentInfo = new ItemAttachmentInfo(xmlTextReader);
							attachments.Add(itemAttachmentInfo);
						}	

						// This test runs after the match on each pass. An empty Attachments
						// element, where IsEmptyElement is true on the start node, leaves on the
						// first pass without reading past it.
						if(xmlTextReader.LocalName == "Attachments" && xmlTextReader.NamespaceURI == ExchangeConstant.NamespaceUri && (xmlTextReader.NodeType == XmlNodeType.EndElement || xmlTextReader.IsEmptyElement))
						{
							break;
						}

						xmlTextReader.Read();
					}
		        }	
				else if(xmlTextReader.IsStartElement() && xmlTextReader.LocalName == "Size" && xmlTextReader.NamespaceURI == ExchangeConstant.NamespaceUri)
		        {
					string text = xmlTextReader.ReadString();
					if(text != null && text.Length > 0)
					{
						// Int32.Parse throws OverflowException for a size above int.MaxValue and
						// FormatException for non-digits.
						size = Int32.Parse(text);
					}
		        }		
				else if(xmlTextReader.IsStartElement() && xmlTextReader.LocalName == "Categories" && xmlTextReader.NamespaceURI == ExchangeConstant.NamespaceUri)
		        {
					// Each String child's text is appended. Duplicates are kept, and a second
					// Categories element adds to the list rather than replacing it.
					while(true)
					{
						if(xmlTextReader.IsStartElement() && xmlTextReader.LocalName == "String" && xmlTextReader.NamespaceURI == ExchangeConstant.NamespaceUri)
						{
							string category = xmlTextReader.ReadString();
							categories.Add(category);
						}
						
						if(xmlTextReader.LocalName == "Categories" && xmlTextReader.NamespaceURI == ExchangeConstant.NamespaceUri && (xmlTextReader.NodeType == XmlNodeType.EndElement || xmlTextReader.IsEmptyElement))
						{
							break;
						}

						xmlTextReader.Read();
					}
		        }	
				else if(xmlTextReader.IsStartElement() && xmlTextReader.LocalName == "Importance" && xmlTextReader.NamespaceURI == ExchangeConstant.NamespaceUri)
		        {
					string text = xmlTextReader.ReadString();
					if(text != null && text.Length > 0)
					{
						importance = EnumConverter.ParseImportance(text);
					}
		        }	
				else if(xmlTextReader.IsStartElement() && xmlTextReader.LocalName == "ReceivedTime" && xmlTextReader.NamespaceURI == ExchangeConstant.NamespaceUri)
		        {
					string text = xmlTextReader.ReadString();
					// Date text goes to Util.ParseDateTime without the emptiness check that the
					// numeric branches use.
					receivedTime = Util.ParseDateTime(text);
		        }	
				else if(xmlTextReader.IsStartElement() && xmlTextReader.LocalName == "IsDraft" && xmlTextReader.NamespaceURI == ExchangeConstant.NamespaceUri)
		        {
					string text = xmlTextReader.ReadString();
					if(text != null && text.Length > 0)
					{
						isDraft = Boolean.Parse(text);
					}
		        }	
				else if(xmlTextReader.IsStartElement() && xmlTextReader.LocalName == "DisplayCc" && xmlTextReader.NamespaceURI == ExchangeConstant.NamespaceUri)
		        {
					displayCc = xmlTextReader.ReadString();
		        }	
				else if(xmlTextReader.IsStartElement() && xmlTextReader.LocalName == "ReminderDueBy" && xmlTextReader.NamespaceURI == ExchangeConstant.NamespaceUri)
		        {
					string text = xmlTextReader.ReadString();
					reminderDueBy = Util.ParseDateTime(text);
		        }	
				else if(xmlTextReader.IsStartElement() && xmlTextReader.LocalName == "ReminderIsSet" && xmlTextReader.NamespaceURI == ExchangeConstant.NamespaceUri)
		        {
					string text = xmlTextReader.ReadString();
					if(text != null && text.Length > 0)
					{
                        reminderIsSet = Boolean.Parse(text);
					}
		        }	
				else if(xmlTextReader.IsStartElement() && xmlTextReader.LocalName == "ReminderMinutesBeforeStart" && xmlTextReader.NamespaceURI == ExchangeConstant.NamespaceUri)
		        {
					string text = xmlTextReader.ReadString();
					if(text != null && text.Length > 0)
					{
                        reminderMinutesBeforeStart = Int32.Parse(text);
					}
		        }		
				else if(xmlTextReader.IsStartElement() && xmlTextReader.LocalName == "ActualWork" && xmlTextReader.NamespaceURI == ExchangeConstant.NamespaceUri)
		        {
					string text = xmlTextReader.ReadString();
					if(text != null && text.Length > 0)
					{
						actualWork = Int32.Parse(text);
					}
                }	
				else if(xmlTextReader.IsStartElement() && xmlTextReader.LocalName == "AssignedTime" && xmlTextReader.NamespaceURI == ExchangeConstant.NamespaceUri)
		        {
					string text = xmlTextReader.ReadString();
					assignedTime = Util.ParseDateTime(text);
		        }	
				else if(xmlTextReader.IsStartElement() && xmlTextReader.LocalName == "BillingInformation" && xmlTextReader.NamespaceURI == ExchangeConstant.NamespaceUri)
		        {
					billingInformation = xmlTextReader.ReadString();
		        }
				else if(xmlTextReader.IsStartElement() && xmlTextReader.LocalName == "ChangeCount" && xmlTextReader.NamespaceURI == ExchangeConstant.NamespaceUri)
		        {
					string text = xmlTextReader.ReadString();
					if(text != null && text.Length > 0)
					{
						changeCount = Int32.Parse(text);
					}
		        }		
				else if(xmlTextReader.IsStartElement() && xmlTextReader.LocalName == "Companies" && xmlTextReader.NamespaceURI == ExchangeConstant.NamespaceUri)
		        {
					// Same walk as Categories. Company names are appended to the list that the
					// Companies property hands out.
					while(true)
					{
						if(xmlTextReader.IsStartElement() && xmlTextReader.LocalName == "String" && xmlTextReader.NamespaceURI == ExchangeConstant.NamespaceUri)
						{
							string company = xmlTextReader.ReadString();
							companies.Add(company);
						}
						
						if(xmlTextReader.LocalName == "Companies" && xmlTextReader.NamespaceURI == ExchangeConstant.NamespaceUri && (xmlTextReader.NodeType == XmlNodeType.EndElement || xmlTextReader.IsEmptyElement))
						{
							break;
						}

						xmlTextReader.Read();
					}
		        }	
				else if(xmlTextReader.IsStartElement() && xmlTextReader.LocalName == "CompleteDate" && xmlTextReader.NamespaceURI == ExchangeConstant.NamespaceUri)
		        {
					string text = xmlTextReader.ReadString();
					completeDate = Util.ParseDateTime(text);
		        }	
				else if(xmlTextReader.IsStartElement() && xmlTextReader.LocalName == "Contacts" && xmlTextReader.NamespaceURI == ExchangeConstant.NamespaceUri)
		        {
					// Contacts are collected the same way, stopping at the Contacts end tag or at
					// an empty Contacts element.
					while(true)
					{
						if(xmlTextReader.IsStartElement() && xmlTextReader.LocalName == "String" && xmlTextReader.NamespaceURI == ExchangeConstant.NamespaceUri)
						{
							string contact = xmlTextReader.ReadString();
							contacts.Add(contact);
						}
						
						if(xmlTextReader.LocalName == "Contacts" && xmlTextReader.NamespaceURI == ExchangeConstant.NamespaceUri && (xmlTextReader.NodeType == XmlNodeType.EndElement || xmlTextReader.IsEmptyElement))
						{
							break;
						}

						xmlTextReader.Read();
					}
		        }	
				else if(xmlTextReader.IsStartElement() && xmlTextReader.LocalName == "DelegationState" && xmlTextReader.NamespaceURI == ExchangeConstant.NamespaceUri)
		        {
					string text = xmlTextReader.ReadString();
					if(text != null && text.Length > 0)
					{
						// DelegationState has no setter, so this branch is the only way the field
						// leaves None.
						delegationState = EnumConverter.ParseTaskDelegateState(text);
					}
		        }		
				else if(xmlTextReader.IsStartElement() && xmlTextReader.LocalName == "Delegator" && xmlTextReader.NamespaceURI == ExchangeConstant.NamespaceUri)
		        {
					delegator = xmlTextReader.ReadString();
		        }		
				else if(xmlTextReader.IsStartElement() && xmlTextReader.LocalName == "DueDate" && xmlTextReader.NamespaceURI == ExchangeConstant.NamespaceUri)
		        {
					string text = xmlTextReader.ReadString();
					dueDate = Util.ParseDateTime(text);
		        }	
				else if(xmlTextReader.IsStartElement() && xmlTextReader.LocalName == "IsAssignmentEditable" && xmlTextReader.NamespaceURI == ExchangeConstant.NamespaceUri)
		        {
					string text = xmlTextReader.ReadString();
					// Set only when the text equals ExchangeConstant.True under ordinal
					// comparison. Any other text, including a differently cased one, leaves the
					// field false instead of throwing as Boolean.Parse would.
					if(text == ExchangeConstant.True)
					{
						isAssignmentEditable = true;
                    }
		        }	
				else if(xmlTextReader.IsStartElement() && xmlTextReader.LocalName == "IsComplete" && xmlTextReader.NamespaceURI == ExchangeConstant.NamespaceUri)
		        {
					string text = xmlTextReader.ReadString();
					if(text != null && text.Length > 0)
					{
						isComplete = Boolean.Parse(text);
					}
		        }	
				else if(xmlTextReader.IsStartElement() && xmlTextReader.LocalName == "IsRecurring" && xmlTextReader.NamespaceURI == ExchangeConstant.NamespaceUri)
		        {
					string text = xmlTextReader.ReadString();
					if(text != null && text.Length > 0)
					{
                        isRecurring = Boolean.Parse(text);
					}
		        }  
				else if(xmlTextReader.IsStartElement() && xmlTextReader.LocalName == "IsTeamTask" && xmlTextReader.NamespaceURI == ExchangeConstant.NamespaceUri)
		        {
					string text = xmlTextReader.ReadString();
					if(text != null && text.Length > 0)
					{
						isTeamTask = Boolean.Parse(text);
					}
		        }		
				else if(xmlTextReader.IsStartElement() && xmlTextReader.LocalName == "Mileage" && xmlTextReader.NamespaceURI == ExchangeConstant.NamespaceUri)
		        {
					mileage = xmlTextReader.ReadString();
		        }	
				else if(xmlTextReader.IsStartElement() && xmlTextReader.LocalName == "Owner" && xmlTextReader.NamespaceURI == ExchangeConstant.NamespaceUri)
		        {
					// A later Task-set extended property with id 33055 overwrites this value, and
					// the reverse holds if the element comes after it.
					owner = xmlTextReader.ReadString();
		        }	
				else if(xmlTextReader.IsStartElement() && xmlTextReader.LocalName == "PercentComplete" && xmlTextReader.NamespaceURI == ExchangeConstant.NamespaceUri)
		        {
					string text = xmlTextReader.ReadString();
					if(text != null && text.Length > 0)
					{
						// Invariant culture makes 50.5 parse as fifty and a half even where the
						// current culture uses a comma as its decimal separator.
						percentComplete = Double.Parse(text, CultureInfo.InvariantCulture);
					}
		        }	
				else if(xmlTextReader.IsStartElement() && xmlTextReader.LocalName == "Recurrence" && xmlTextReader.NamespaceURI == ExchangeConstant.NamespaceUri)
		        {
					// TaskRecurrence reads its own subtree. ToXml writes it back through
					// recurrence.ToString.
					recurrence = new TaskRecurrence(xmlTextReader);
		        }				
				else if(xmlTextReader.IsStartElement() && xmlTextReader.LocalName == "StartDate" && xmlTextReader.NamespaceURI == ExchangeConstant.NamespaceUri)
		        {
					string text = xmlTextReader.ReadString();
					startDate = Util.ParseDateTime(text);
		        }	
				else if(xmlTextReader.IsStartElement() && xmlTextReader.LocalName == "Status" && xmlTextReader.NamespaceURI == ExchangeConstant.NamespaceUri)
		        {
					string text = xmlTextReader.ReadString();
					if(text != null && text.Length > 0)
					{
						status = EnumConverter.ParseTaskStatus(text);
					}
		        }	
				else if(xmlTextReader.IsStartElement() && xmlTextReader.LocalName == "StatusDescription" && xmlTextReader.NamespaceURI == ExchangeConstant.NamespaceUri)
		        {
					statusDescription = xmlTextReader.ReadString();
		        }		
				else if(xmlTextReader.IsStartElement() && xmlTextReader.LocalName == "TotalWork" && xmlTextReader.NamespaceURI == ExchangeConstant.NamespaceUri)
		        {
					string text = xmlTextReader.ReadString();
					if(text != null && text.Length > 0)
					{
						totalWork = Int32.Parse(text);
					}
		        }	
				else if(xmlTextReader.IsStartElement() && xmlTextReader.LocalName == "IsAssociated" && xmlTextReader.NamespaceURI == ExchangeConstant.NamespaceUri)
		        {
					string text = xmlTextReader.ReadString();
					if(text != null && text.Length > 0)
					{
						isAssociated = Boolean.Parse(text);
					}
		        }	
				else if(xmlTextReader.IsStartElement() && xmlTextReader.LocalName == "WebClientReadFormQueryString" && xmlTextReader.NamespaceURI == ExchangeConstant.NamespaceUri)
		        {
					webClientReadFormQueryString = xmlTextReader.ReadString();
		        }	
				else if(xmlTextReader.IsStartElement() && xmlTextReader.LocalName == "WebClientEditFormQueryString" && xmlTextReader.NamespaceURI == ExchangeConstant.NamespaceUri)
		        {
					webClientEditFormQueryString = xmlTextReader.ReadString();
		        }	
				else if(xmlTextReader.IsStartElement() && xmlTextReader.LocalName == "ConversationId" && xmlTextReader.NamespaceURI == ExchangeConstant.NamespaceUri)
		        {
                    conversationId = new ItemId(xmlTextReader, "ConversationId");
		        }		
				else if(xmlTextReader.IsStartElement() && xmlTextReader.LocalName == "WunderBarLink" && xmlTextReader.NamespaceURI == ExchangeConstant.NamespaceUri)
		        {
					wunderBarLink = xmlTextReader.ReadString();
		        }	
				else if(xmlTextReader.IsStartElement() && xmlTextReader.LocalName == "UniqueBody" && xmlTextReader.NamespaceURI == ExchangeConstant.NamespaceUri)
		        {
					uniqueBody = new Body(xmlTextReader, "UniqueBody");
		        }	
				else if(xmlTextReader.IsStartElement() && xmlTextReader.LocalName == "EffectiveRights" && xmlTextReader.NamespaceURI == ExchangeConstant.NamespaceUri)
		        {
					effectiveRights = new EffectiveRights(xmlTextReader);
		        }                
				else if(xmlTextReader.IsStartElement() && xmlTextReader.LocalName == "LastModifiedName" && xmlTextReader.NamespaceURI == ExchangeConstant.NamespaceUri)
		        {
					// The LastModifiedName element fills the inherited lastModifierName field.
					lastModifierName = xmlTextReader.ReadString();
		        }	
				else if(xmlTextReader.IsStartElement() && xmlTextReader.LocalName == "LastModifiedTime" && xmlTextReader.NamespaceURI == ExchangeConstant.NamespaceUri)
		        {
					string text = xmlTextReader.ReadString();
					lastModifiedTime = Util.ParseDateTime(text);
		        }	
				else if(xmlTextReader.IsStartElement() && xmlTextReader.LocalName == "Flag" && xmlTextReader.NamespaceURI == ExchangeConstant.NamespaceUri)
		        {
					flag = new Flag(xmlTextReader);
		        }
				else if(xmlTextReader.IsStartElement() && xmlTextReader.LocalName == "StoreEntryId" && xmlTextReader.NamespaceURI == ExchangeConstant.NamespaceUri)
		        {
					storeEntryId = xmlTextReader.ReadString();
		        }	
				else if(xmlTextReader.IsStartElement() && xmlTextReader.LocalName == "RetentionTag" && xmlTextReader.NamespaceURI == ExchangeConstant.NamespaceUri)
				{
					// RetentionTag and ArchiveTag are parsed by the same type. ToXml passes the
					// element name back in to tell them apart.
					retentionTag = new RetentionTag(xmlTextReader);
				}
				else if(xmlTextReader.IsStartElement() && xmlTextReader.LocalName == "ArchiveTag" && xmlTextReader.NamespaceURI == ExchangeConstant.NamespaceUri)
				{
					archiveTag = new RetentionTag(xmlTextReader);
				}
				else if(xmlTextReader.IsStartElement() && xmlTextReader.LocalName == "RetentionDate" && xmlTextReader.NamespaceURI == ExchangeConstant.NamespaceUri)
		        {
					string text = xmlTextReader.ReadString();
					retentionDate = Util.ParseDateTime(text);
		        }	
				else if(xmlTextReader.IsStartElement() && xmlTextReader.LocalName == "Preview" && xmlTextReader.NamespaceURI == ExchangeConstant.NamespaceUri)
		        {
					preview = xmlTextReader.ReadString();
		        }	
				else if(xmlTextReader.IsStartElement() && xmlTextReader.LocalName == "RetentionClass" && xmlTextReader.NamespaceURI == ExchangeConstant.NamespaceUri)
		        {
					string text = xmlTextReader.ReadString();
					if(text != null && text.Length > 0)
					{
						retentionClass = text;
					}
		        }	
				else if(xmlTextReader.IsStartElement() && xmlTextReader.LocalName == "RetentionPeriod" && xmlTextReader.NamespaceURI == ExchangeConstant.NamespaceUri)
		        {
					string text = xmlTextReader.ReadString();
					if(text != null && text.Length > 0)
					{
						retentionPeriod = int.Parse(text);
					}
		        }	
				else if(xmlTextReader.IsStartElement() && xmlTextReader.LocalName == "CanDelete" && xmlTextReader.NamespaceURI == ExchangeConstant.NamespaceUri)
		        {
					string text = xmlTextReader.ReadString();
					if(text != null && text.Length > 0)
					{
                        canDelete = Boolean.Parse(text);
					}
		        }	
				else if(xmlTextReader.IsStartElement() && xmlTextReader.LocalName == "CanBeDeleted" && xmlTextReader.NamespaceURI == ExchangeConstant.NamespaceUri)
		        {
					string text = xmlTextReader.ReadString();
					if(text != null && text.Length > 0)
					{
                        canBeDeleted = Boolean.Parse(text);
					}
		        }	
				else if(xmlTextReader.IsStartElement() && xmlTextReader.LocalName == "TextBody" && xmlTextReader.NamespaceURI == ExchangeConstant.NamespaceUri)
		        {
					// TextBody and UniqueBody reuse Body with their own element names, while the
					// plain Body branch uses the default.
					textBody = new Body(xmlTextReader, "TextBody");
		        }	
				else if(xmlTextReader.IsStartElement() && xmlTextReader.LocalName == "IconIndex" && xmlTextReader.NamespaceURI == ExchangeConstant.NamespaceUri)
		        {
					string text = xmlTextReader.ReadString();
					if(text != null && text.Length > 0)
					{
						iconIndex = ExchangeEnumStrings.ParseIconIndex(text);
					}
		        }	
				else if (xmlTextReader.IsStartElement() && xmlTextReader.LocalName == "ExtendedProperty" && xmlTextReader.NamespaceURI == ExchangeConstant.NamespaceUri)
		        {
					// The property is parsed once, and its path then decides whether a typed field
					// is also filled. The property itself is appended to extendedProperties at the
					// end of this branch whether or not anything matched.
					ExtendedProperty property = new ExtendedProperty(xmlTextReader);

					if(property.PropertyPath is PropertyTag)
					{
						PropertyTag propertyPath = (PropertyTag)property.PropertyPath;

						// Tag and type must both match. A property with the right tag but another
						// type is kept only in extendedProperties.
						if(propertyPath.Tag == MapiPropertyTag.PR_DISPLAY_NAME.Tag && propertyPath.Type == MapiPropertyTag.PR_DISPLAY_NAME.Type)
						{
							displayName = property.Value;
						}						
						else if(propertyPath.Tag == MapiPropertyTag.PR_ENTRYID.Tag && propertyPath.Type == MapiPropertyTag.PR_ENTRYID.Type)
						{
							entryId = property.Value;
						}
						else if(propertyPath.Tag == MapiPropertyTag.PR_SEARCH_KEY.Tag && propertyPath.Type == MapiPropertyTag.PR_SEARCH_KEY.Type)
						{
							searchKey = property.Value;
						}						
						else if(propertyPath.Tag == MapiPropertyTag.PR_HTML.Tag && propertyPath.Type == MapiPropertyTag.PR_HTML.Type)
						{
							// Depends on element order. If an Html Body was read earlier, its text
							// is reused; otherwise the property value is read as base64.
							if(body != null && body.Type == BodyType.Html)
							{
								bodyHtmlText = this.body.Text;
							}
							else
							{
								string propertyValue = property.Value;

								if(propertyValue != null && propertyValue.Length > 0)
								{
									// For example, the value PGI+ decodes to the three bytes of
									// <b>, which UTF-8 turns back into that text. Invalid base64
									// throws FormatException out of Parse.
									byte[] data = System.Convert.FromBase64String(propertyValue);
									bodyHtmlText = System.Text.Encoding.UTF8.GetString(data, 0, data.Length);
								}
							}                            
						}
						else if(propertyPath.Tag == MapiPropertyTag.PR_BODY.Tag && propertyPath.Type == MapiPropertyTag.PR_BODY.Type)
						{
							bodyPlainText = property.Value;
						}  
						else if(propertyPath.Tag == MapiPropertyTag.PR_COMMENT.Tag && propertyPath.Type == MapiPropertyTag.PR_COMMENT.Type)
						{
							comment = property.Value;
						}
						else if(propertyPath.Tag == MapiPropertyTag.PR_PRIORITY.Tag && propertyPath.Type == MapiPropertyTag.PR_PRIORITY.Type)
						{
							string propertyValue = property.Value;

							if(propertyValue != null && propertyValue.Length > 0)
							{
								priority = EnumUtil.ParsePriority(propertyValue);
							}	
						}
					}
					else if(property.PropertyPath is PropertyId)
					{
						PropertyId propertyID = (PropertyId)property.PropertyPath;
						
						// Named properties are matched on id, property set and type together. For
						// example, id 34054 in the Common set with Boolean type fills isPrivate,
						// while the same id with a different type fills nothing.
						if(propertyID.Id == 34054 && propertyID.Set == StandardPropertySet.Common && propertyID.Type == MapiPropertyType.Boolean)
						{
							string propertyValue = property.Value;

							if(propertyValue != null && propertyValue.Length > 0)
							{
								isPrivate = Boolean.Parse(propertyValue);
							}	
						}
						else if(propertyID.Id == 34070 && propertyID.Set == StandardPropertySet.Common && propertyID.Type == MapiPropertyType.SystemTime)
						{
							// A SystemTime value is parsed with the same Util.ParseDateTime used
							// for plain date elements.
							commonStartDate = Util.ParseDateTime(property.Value);
						}
						else if(propertyID.Id == 34071 && propertyID.Set == StandardPropertySet.Common && propertyID.Type == MapiPropertyType.SystemTime)
						{
							commonEndDate = Util.ParseDateTime(property.Value);
						}	
						else if(propertyID.Id == 34076 && propertyID.Set == StandardPropertySet.Common && propertyID.Type == MapiPropertyType.Boolean)
						{
							string propertyValue = property.Value;

							if(propertyValue != null && propertyValue.Length > 0)
							{
								reminderOverrideDefault = Boolean.Parse(propertyValue);
							}	
						}
						else if(propertyID.Id == 34078 && propertyID.Set == StandardPropertySet.Common && propertyID.Type == MapiPropertyType.Boolean)
						{
							string propertyValue = property.Value;

							if(propertyValue != null && propertyValue.Length > 0)
							{
								reminderPlaySound = Boolean.Parse(propertyValue);
							}
						}
						else if(propertyID.Id == 34079 && propertyID.Set == StandardPropertySet.Common && propertyID.Type == MapiPropertyType.String)
						{
							reminderSoundFile = property.Value;
						}
						else if(propertyID.Id == 34050 && propertyID.Set == StandardPropertySet.Common && propertyID.Type == MapiPropertyType.SystemTime)
						{
							reminderTime = Util.ParseDateTime(property.Value);
						}					
						else if(propertyID.Id == 33055 && propertyID.Set == StandardPropertySet.Task && propertyID.Type == MapiPropertyType.String)
						{
							// The Task-set ids repeat fields that are also read from plain
							// elements (Owner, IsTeamTask, IsComplete, IsRecurring), so whichever
							// is read last wins.
							owner = property.Value;
						}						
						else if(propertyID.Id == 33027 && propertyID.Set == StandardPropertySet.Task && propertyID.Type == MapiPropertyType.Boolean)
						{
							string propertyValue = property.Value;

							if(propertyValue != null && propertyValue.Length > 0)
							{
								isTeamTask = Boolean.Parse(propertyValue);
							}	
						}
						else if(propertyID.Id == 33052 && propertyID.Set == StandardPropertySet.Task && propertyID.Type == MapiPropertyType.Boolean)
						{
							string propertyValue = property.Value;

							if(propertyValue != null && propertyValue.Length > 0)
							{
								isComplete = Boolean.Parse(propertyValue);
							}
						}	
						else if(propertyID.Id == 33062 && propertyID.Set == StandardPropertySet.Task && propertyID.Type == MapiPropertyType.Boolean)
						{
							string propertyValue = property.Value;

							if(propertyValue != null && propertyValue.Length > 0)
							{
								isRecurring = Boolean.Parse(propertyValue);
							}
						}
					}
					
					// Every extended property read is kept here. ToXml writes this whole list
					// after the typed properties.
					extendedProperties.Add(property);
				}			

				// The only exit: the Task end tag, or a Task element that is itself empty. On the
				// empty case the loop returns before any Read, so nothing after the element is
				// consumed.
				if(xmlTextReader.LocalName == "Task" && xmlTextReader.NamespaceURI == ExchangeConstant.NamespaceUri && (xmlTextReader.NodeType == XmlNodeType.EndElement || xmlTextReader.IsEmptyElement))
				{
					return;
				}

				// Advances one node per pass. After a leaf branch this steps off that element's
				// end tag.
				xmlTextReader.Read();		
			}
		}

		/// <summary>
		/// Builds the t:Task fragment by string concatenation in a fixed child order. Each optional
		/// part is emitted only when set: strings when non-null, enums when not None, dates when
		/// later than DateTime.MinValue, numbers when above 0 and flags when true. Plain string
		/// values pass through Util.EscapeXml, while nested objects write themselves through their
		/// own ToString or ToXml.
		/// </summary>
		internal override string ToXml()
        {
			string result = "<t:Task>";

			if(mimeContent != null)
			{
				// MIME content comes first, followed by the item-level elements and then the
				// task-specific ones near the end.
				result = result + mimeContent.ToString();
			}

			if(itemClass != null)
			{
				result = result + "<t:ItemClass>" + Util.EscapeXml(itemClass) + "</t:ItemClass>";
			}

			if(subject != null)
			{
				result = result + "<t:Subject>" + Util.EscapeXml(subject) + "</t:Subject>";
			}

			if(sensitivity != Sensitivity.None)
			{
				result = result + "<t:Sensitivity>" + EnumConverter.FormatSensitivity(sensitivity) + "</t:Sensitivity>";
			}

			if(body != null)
			{
				result = result + body.ToString();
			}

			if(categories.Count > 0)
			{
				result = result + "<t:Categories>";

				for(int i = 0; i < categories.Count; i++)
				{
					// Null entries are skipped. When Count is above 0 the wrapper is still
					// written, so a list of only nulls yields an empty t:Categories element.
					if(categories[i] != null)
					{
						result = result + "<t:String>" + Util.EscapeXml(categories[i]) + "</t:String>";
					}
				}

				result = result + "</t:Categories>";
			}

			if(importance != Exchange.Importance.None)
			{
				result = result + "<t:Importance>" + EnumConverter.FormatImportance(importance) + "</t:Importance>";
			}

			// Dates are converted to UTC and written with a literal Z. A Local value one hour
			// ahead of UTC comes out one hour earlier, and an Unspecified value is treated as
			// local by ToUniversalTime.
			if(reminderDueBy.CompareTo(DateTime.MinValue) > 0)
			{
				result = result + "<t:ReminderDueBy>" + reminderDueBy.ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ssZ",CultureInfo.InvariantCulture) + "</t:ReminderDueBy>";
			}

			// ReminderIsSet is the only element written in both states, so every fragment carries
			// it, false by default.
			if(reminderIsSet)
			{
				result = result + "<t:ReminderIsSet>true</t:ReminderIsSet>";
			}
			else
			{
				result = result + "<t:ReminderIsSet>false</t:ReminderIsSet>";
			}

			if(displayName != null)
			{
				// Display name and comment go out as extended properties built from the same PR_
				// tags Parse reads them from.
				ExtendedProperty displayNameProperty = new ExtendedProperty(MapiPropertyTag.PR_DISPLAY_NAME, displayName);
				result = result + displayNameProperty.ToString();
			}

			if(comment != null)
			{
				ExtendedProperty commentProperty = new ExtendedProperty(MapiPropertyTag.PR_COMMENT, comment);
				result = result + commentProperty.ToString();
			}

			// Boolean named properties are written only when true, as the text true. A false value
			// is left out rather than sent as false.
			if(isPrivate)
			{
				ExtendedProperty commentProperty = new ExtendedProperty(TaskPropertyPath.IsPrivate, "true");
				result = result + commentProperty.ToString();
			}

			if(commonStartDate.CompareTo(DateTime.MinValue) > 0)
			{
				// The DateTime goes to ExtendedProperty unchanged. The MinValue test keeps an
				// unset date out of the output.
				ExtendedProperty commentProperty = new ExtendedProperty(TaskPropertyPath.CommonStartDate, commonStartDate);
				result = result + commentProperty.ToString();
			}

			if(commonEndDate.CompareTo(DateTime.MinValue) > 0)
			{
				ExtendedProperty commentProperty = new ExtendedProperty(TaskPropertyPath.CommonEndDate, commonEndDate);
				result = result + commentProperty.ToString();
			}

			if(reminderOverrideDefault)
			{
				ExtendedProperty commentProperty = new ExtendedProperty(TaskPropertyPath.ReminderOverrideDefault, "true");
				result = result + commentProperty.ToString();
			}

			if(reminderPlaySound)
			{
				ExtendedProperty commentProperty = new ExtendedProperty(TaskPropertyPath.ReminderPlaySound, "true");
				result = result + commentProperty.ToString();
			}

			if(reminderSoundFile != null)
			{
				ExtendedProperty commentProperty = new ExtendedProperty(TaskPropertyPath.ReminderSoundFile, Util.EscapeXml(reminderSoundFile));
				result = result + commentProperty.ToString();
			}

			// Owner is sent only as the Task-set extended property, even though Parse also accepts
			// a plain Owner element.
			if(owner != null)
			{
				ExtendedProperty property = new ExtendedProperty(TaskPropertyPath.Owner, Util.EscapeXml(owner));
				result = result + property.ToString();
			}

			if(isTeamTask)
			{
				ExtendedProperty property = new ExtendedProperty(TaskPropertyPath.IsTeamTask, "true");
				result = result + property.ToString();
			}

			if(isComplete)
			{
				ExtendedProperty property = new ExtendedProperty(TaskPropertyPath.IsComplete, "true");
				result = result + property.ToString();
			}

			if(isRecurring)
			{
				ExtendedProperty property = new ExtendedProperty(TaskPropertyPath.IsRecurring, "true");
				result = result + property.ToString();
			}

			// Every stored extended property follows, including those Parse has already mapped to
			// typed fields.
			for(int i = 0; i < extendedProperties.Count; i++)
			{
				result = result + extendedProperties[i].ToString();
			}

			if(flag != null)
			{
				result = result + flag.ToString();
			}

			if(retentionTag != null)
			{
				result = result + retentionTag.ToXml("RetentionTag");
			}

			if(archiveTag != null)
			{
				result = result + archiveTag.ToXml("ArchiveTag");
			}

			if(retentionDate.CompareTo(DateTime.MinValue) > 0)
			{
				result = result + "<t:RetentionDate>" + retentionDate.ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ssZ",CultureInfo.InvariantCulture) + "</t:RetentionDate>";
			}

			// Zero and negative work values are left out.
			if(actualWork > 0)
			{
				result = result + "<t:ActualWork>" + actualWork + "</t:ActualWork>";
			}

			if(billingInformation != null)
			{
				result = result + "<t:BillingInformation>" + Util.EscapeXml(billingInformation) + "</t:BillingInformation>";
			}
			
			// Same null handling as categories: entries that are null are dropped while the
			// wrapper stays.
			if(companies.Count > 0)
			{
				result = result + "<t:Companies>";

				for(int i = 0; i < companies.Count; i++)
				{
					if(companies[i] != null)
					{
						result = result + "<t:String>" + Util.EscapeXml(companies[i]) + "</t:String>";
					}
				}

				result = result + "</t:Companies>";
			}

			if(completeDate.CompareTo(DateTime.MinValue) > 0)
			{
				result = result + "<t:CompleteDate>" + completeDate.ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ssZ",CultureInfo.InvariantCulture) + "</t:CompleteDate>";
			}

			if(contacts.Count > 0)
			{
				result = result + "<t:Contacts>";

				for(int i = 0; i < contacts.Count; i++)
				{
					if(contacts[i] != null)
					{
						result = result + "<t:String>" + Util.EscapeXml(contacts[i]) + "</t:String>";
					}
				}

				result = result + "</t:Contacts>";
			}

			if(dueDate.CompareTo(DateTime.MinValue) > 0)
			{                    
                // Same UTC conversion and format as ReminderDueBy.
                result = result + "<t:DueDate>" + dueDate.ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ssZ", CultureInfo.InvariantCulture) + "</t:DueDate>";
			}

			if(mileage != null)
			{
				result = result + "<t:Mileage>" + Util.EscapeXml(mileage) + "</t:Mileage>";
			}

			// Zero is left out, so a task reset to 0 percent sends no PercentComplete element. The
			// invariant culture keeps a dot as the decimal separator.
			if(percentComplete > 0)
			{
				result = result + "<t:PercentComplete>" + percentComplete.ToString(CultureInfo.InvariantCulture) + "</t:PercentComplete>";
			}

			if(recurrence != null)
			{
				// A null recurrence writes nothing.
				result = result + recurrence.ToString();
			}
			
			if(startDate.CompareTo(DateTime.MinValue) > 0)
			{
                result = result + "<t:StartDate>" + startDate.ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ssZ", CultureInfo.InvariantCulture) + "</t:StartDate>";
			}
			
			if(status != TaskStatus.None)
			{
				// Written through TaskStatusToString, the formatter paired with ParseTaskStatus in
				// Parse.
				result = result + "<t:Status>" + EnumConverter.TaskStatusToString(status) + "</t:Status>";
			}

			if(totalWork > 0)
			{
				result = result + "<t:TotalWork>" + totalWork + "</t:TotalWork>";
			}
						
			result = result + "</t:Task>";

			return result;
		}  

        /// <summary>
        /// Returns the subject whenever it is non-null, including an empty subject. Only a null
        /// subject falls back to the base class text.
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
		/// No range check. Values of 0 or below are stored but never written by ToXml.
		/// </summary>
		public int ActualWork
		{
			get
			{
				return actualWork;
			}
			set
			{
				actualWork = value;
			}
        }

        /// <summary>
        /// Read-only. It is filled only when Parse sees AssignedTime, and is DateTime.MinValue
        /// otherwise.
        /// </summary>
        public DateTime AssignedTime
        {
            get
            {
                return assignedTime;
            }
        }

        public string  BillingInformation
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
        /// Read-only counter from the ChangeCount element, 0 when absent.
        /// </summary>
        public int ChangeCount
        {
            get
            {
                return changeCount;
            }
        }

        /// <summary>
        /// Returns the live list with no setter. Callers add or remove names in place, and ToXml
        /// reads the same list.
        /// </summary>
        public IList<string> Companies
        {
            get
            {
                return companies;
            }
        }

        public DateTime CompleteDate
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
        /// Live list like Companies. Entries set to null are dropped when the XML is written.
        /// </summary>
        public IList<string> Contacts
        {
            get
            {
                return contacts;
            }
        }

        /// <summary>
        /// Read-only. It stays None unless Parse read a non-empty DelegationState element.
        /// </summary>
        public TaskDelegateState DelegationState
        {
            get
            {
                return delegationState;
            }
        }

        /// <summary>
        /// Read-only text from the Delegator element, null when absent.
        /// </summary>
        public string Delegator
        {
            get
            {
                return delegator;
            }
        }

        /// <summary>
        /// A value left at DateTime.MinValue is not written. Any later value is sent as UTC.
        /// </summary>
        public DateTime DueDate
        {
            get
            {
                return dueDate;
            }
            set
            {
                dueDate = value;
            }
        }

        /// <summary>
        /// Read-only. It is true only when the parsed text matched ExchangeConstant.True.
        /// </summary>
        public bool IsAssignmentEditable
        {
            get
            {
                return isAssignmentEditable;
            }
        }

        /// <summary>
        /// Sent by ToXml as a Task-set extended property when true. Parse accepts both that
        /// property and the plain IsComplete element.
        /// </summary>
        public bool IsComplete
        {
            get
            {
                return isComplete;
            }
            set
            {
                isComplete = value;
            }
        }

        public bool IsRecurring
        {
            get
            {
                return isRecurring;
            }
            set
            {
                isRecurring = value;
            }
        }

        public bool IsTeamTask
        {
            get
            {
                return isTeamTask;
            }
            set
            {
                isTeamTask = value;
            }
        }

        public string Mileage
        {
            get
            {
                return mileage;
            }
            set
            {
                mileage = value;
            }
        }

        /// <summary>
        /// Null means no owner property is written.
        /// </summary>
        public string Owner
        {
            get
            {
                return owner;
            }
            set
            {
                owner = value;
            }
        }
        
        /// <summary>
        /// Both bounds are inclusive, so 0 and 100 are accepted. A value such as -1 or 100.5 throws
        /// ArgumentException and leaves the field unchanged. NaN fails both comparisons and is
        /// stored.
        /// </summary>
        public double PercentComplete
        {
            get
            {
                return percentComplete;
            }
            set
            {
				if(value < 0 || value > 100)
				{
					throw new ArgumentException("percent");
				}
				else
				{
					percentComplete = value;
				}
            }
        }

        /// <summary>
        /// Null means no Recurrence element is written.
        /// </summary>
        public TaskRecurrence Recurrence
        {
            get
            {
                return recurrence;
            }
            set
            {
                recurrence = value;
            }
        }

        /// <summary>
        /// Written as UTC when later than DateTime.MinValue.
        /// </summary>
        public DateTime StartDate
        {
            get
            {
                return startDate;
            }
            set
            {
                startDate = value;
            }
        }

        public TaskStatus Status
        {
            get
            {
                return status;
            }
            set
            {
                status = value;
            }
        }

        /// <summary>
        /// Read-only text from the StatusDescription element.
        /// </summary>
        public string StatusDescription
        {
            get
            {
                return statusDescription;
            }
        }

        public int TotalWork
        {
            get
            {
                return totalWork;
            }
            set
            {
                totalWork = value;
            }
        }

        /// <summary>
        /// Written as a Common-set Boolean extended property only when true.
        /// </summary>
        public bool IsPrivate
        {
            get
            {
                return isPrivate;
            }
            set
            {
                isPrivate = value;
            }
        }

        /// <summary>
        /// Sent as a Common-set extended property only when later than DateTime.MinValue.
        /// CommonEndDate behaves the same way.
        /// </summary>
        public DateTime CommonStartDate
        {
            get
            {
                return commonStartDate;
            }
            set
            {
                commonStartDate = value;
            }
        }

        public DateTime CommonEndDate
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
        /// Both reminder flags are sent only when true. Parse reads them from Common-set Boolean
        /// ids.
        /// </summary>
        public bool ReminderOverrideDefault
        {
            get
            {
                return reminderOverrideDefault;
            }
            set
            {
                reminderOverrideDefault = value;
            }
        }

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
        /// Null means no sound file property. The value is escaped before it is passed to
        /// ExtendedProperty.
        /// </summary>
        public string ReminderSoundFile
        {
            get
            {
                return reminderSoundFile;
            }
            set
            {
                reminderSoundFile = value;
            }
        }

        /// <summary>
        /// Filled by Parse from the Common-set SystemTime property with id 34050.
        /// </summary>
        public DateTime ReminderTime
        {
            get
            {
                return reminderTime;
            }
            set
            {
                reminderTime = value;
            }
        }

        /// <summary>
        /// Filled by Parse from PR_PRIORITY and None otherwise.
        /// </summary>
        public Priority Priority
        {
            get
            {
                return priority;
            }
            set
            {
                priority = value;
            }
        }         
    }
}
